namespace AlvoZo.UI.Tools.GeoImager
{
    /// <summary>
    /// The geo-imager's photo layer in its SpatiaLite database (FbHelper.DB_FILENAME): one row a
    /// photo with its caption, file name, time taken, visibility, the image itself and its 3D
    /// position (a point in the model's SRID).
    /// </summary>
    internal static class PhotoLayer
    {
        #region Constants

        /// <summary>
        /// The spatial table the engine, the map and the grid read the photos from.
        /// </summary>
        internal const string LayerName = "photos";

        /// <summary>
        /// The table holding the photos' images (the same table).
        /// </summary>
        internal const string TablePhotos = LayerName;

        internal const string F_ID = "id";

        internal const string F_CAPTION = "caption";

        internal const string F_VISIBLE = "visible";

        internal const string SqlCreatePhotoTable = "CREATE TABLE " + LayerName + " (" + F_ID + " INTEGER PRIMARY KEY AUTOINCREMENT, " + F_CAPTION + " TEXT, filename TEXT, timestamp TEXT, "
                                                    + F_VISIBLE + " INTEGER NOT NULL DEFAULT 1, bin BLOB)";

        internal const string SqlCreatePhotoIndices = "CREATE INDEX idx_" + LayerName + "_filename ON " + LayerName + " (filename)";

        /// <summary>
        /// Adds the point column; the caller appends the model's SRID and ");".
        /// </summary>
        internal const string SqlCreateGeometry = "SELECT AddGeometryColumn('" + LayerName + "', 'geometry', srid, 'POINT', 'XYZ') FROM spatial_ref_sys WHERE srid IN (";

        /// <summary>
        /// The layer's default style (FbHelper.CreateCoreTable makes the table).
        /// </summary>
        internal const string SqlInsertStyle = "INSERT INTO " + FbHelper.TableStyles + " (layer, style) VALUES ('" + LayerName + "', 'default')";

        #endregion
    }

    /// <summary>
    /// The routes between the photos, a second layer of the same database.
    /// </summary>
    internal static class RouteLayer
    {
        internal const string LayerName = "routes";

        internal const string TableRoutes = "route_points";
    }
}
