namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Settings of the export of a workspace's sections and parts.
    /// </summary>
    internal static class DataExportSettings
    {
        /// <summary>
        /// The text that stands in an exported column or section name for a character the
        /// target format does not allow; matching names drops it again.
        /// </summary>
        internal const string ColumnInvalidCharReplacement = "#";
    }
}
