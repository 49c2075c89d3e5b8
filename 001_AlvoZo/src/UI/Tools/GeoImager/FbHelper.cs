namespace AlvoZo.UI.Tools.GeoImager
{
    /// <summary>
    /// The geo-imager's database file: SpatiaLite's metadata, the layer styles and the file store
    /// (Files: Id, Filedata) the image viewer reads a photo's image from.
    /// </summary>
    internal static class FbHelper
    {
        internal const string DB_FILENAME = "photos.sqlite";

        internal const string TableStyles = "layer_styles";

        internal const string CreateCoreTable = "SELECT InitSpatialMetadata(1); "
                                                + "CREATE TABLE " + TableStyles + " (layer TEXT PRIMARY KEY, style TEXT); "
                                                + "CREATE TABLE Files (Id INTEGER PRIMARY KEY, Filedata BLOB);";
    }
}
