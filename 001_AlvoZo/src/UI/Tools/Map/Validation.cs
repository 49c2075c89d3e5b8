namespace AlvoZo.UI.Tools.Map
{
    /// <summary>
    /// The names the map tool gives its WMS and selection layers and the WMS image formats it
    /// prefers (written from the map tool's callers).
    /// </summary>
    internal static class Validation
    {
        /// <summary>
        /// Name of the WMS layer made for a service.
        /// </summary>
        internal const string MapServerLayer = "MapServer";

        /// <summary>
        /// Name of the layer that shows the selected geometries.
        /// </summary>
        internal const string NameOfSelectionLyr = "Selection";

        /// <summary>
        /// The WMS output formats, by MIME type.
        /// </summary>
        internal const string PngImageFormat = "image/png";
        internal const string JpegImageFormat = "image/jpeg";
        internal const string JpgImageFormat = "image/jpg";
    }
}
