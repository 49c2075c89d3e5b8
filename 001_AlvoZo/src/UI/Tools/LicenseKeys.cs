namespace AlvoZo.UI.Tools
{
    #region Licence features of the tools

    /// <summary>
    /// The licence features that the measurement tool asks the licence client for.
    /// </summary>
    internal static class LicenseFeatures
    {
        /// <summary>The standard feature set (snapping a measurement to the nearest vector feature).</summary>
        public const string CalleToStandard = "CalleToStandard";

        /// <summary>The data-arithmetic feature the vector tool's Datenart import needs.</summary>
        public const string DataArithmetic = "DataArithmetic";

        /// <summary>The vector-data feature adding and removing features needs.</summary>
        public const string VectorDataPoint = "VectorDataPoint";

        /// <summary>The feature the vector tool's Excel and Shapefile exports need.</summary>
        public const string VectorExport = "VectorExport";
    }

    /// <summary>
    /// The licence keys whose features the objects tool asks for by number.
    /// </summary>
    internal static class LicenseKeys
    {
        public enum SolrizoLicenseKey
        {
            PDBObjects,
            MeshObjects
        }
    }

    /// <summary>
    /// The feature keys of the objects tool's mast and cabinet types.
    /// </summary>
    internal enum FeatureConstants
    {
        TALLAVEL
    }

    #endregion
}
