namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Folders of a project's data that the road-condition tool shares with the other tools.
    /// </summary>
    internal static class AlvoZoWin
    {
        internal static class DataFolders
        {
            /// <summary>
            /// The 3D symbol folder beside the project file, the one the vector-data tool uses
            /// (VectorLayerTools.GetSymbolPath).
            /// </summary>
            internal static readonly string Symbols3d = System.IO.Path.Combine("Layers", "SYMBOLS");
        }
    }

    /// <summary>
    /// The values Overlay.SetVisible collects for a batched visibility write.
    /// </summary>
    internal static class UpdateOverlaysControl
    {
        /// <summary>
        /// The value of a part that becomes visible ("true", as Overlay.SetVisible writes it).
        /// </summary>
        internal const string PropertyVisible = "true";
    }
}
