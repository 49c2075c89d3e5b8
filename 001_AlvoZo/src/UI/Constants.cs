namespace AlvoZo.UI
{
    /// <summary>
    /// Names the vector tool's feature databases and the engine share: the internal columns of a feature
    /// table (the ones CreateFeatureLayer's strInternal*Attribute arguments name; VectorLayerTools writes
    /// "visible" and "time_stamp" under these names) and the category of the tool's feature layers.
    /// </summary>
    public static class Constants
    {
        #region Feature table columns

        public const string sGEODATABASE_VISIBLE_COLUMN = "visible";

        public const string sGEODATABASE_COLOR_COLUMN = "color";

        public const string sGEODATABASE_TIMESTAMP_COLUMN = "time_stamp";

        public const string sGEODATABASE_TYPE_COLUMN = "type";

        public const string sGEODATABASE_MEASURE_COLUMN = "measure";

        #endregion

        /// <summary>
        /// The category of the vector tool's feature layers (VectorDataForm.CategoryName).
        /// </summary>
        public const string sTEMPLATE_LAYER_CATEGORY_ = "#VectorDataTool#";

        #region New database layers

        /// <summary>
        /// The category a new database layer is made and updated in (NewDbLayerForm): the tool's.
        /// </summary>
        public const string SQLITE_DBMS_TYPE = sTEMPLATE_LAYER_CATEGORY_;

        /// <summary>
        /// The driver name handed to the engine with a new database layer.
        /// </summary>
        public const string SQLITE_DRIVER = "SQLite";

        #endregion

        #region Extra panoramas

        /// <summary>The panorama tool's category: its own (extra) panoramas' feature layer is made in it.</summary>
        public const string cstrPanorama = global::AlvoZo.NET.AlvoZoNET.FC_PANORAMA_EXTRA;

        /// <summary>The database of the extra panoramas under the project's data path, its table and columns.</summary>
        public const string cstrFileExtraPanoramas = "panoramas_extra.sqlite";
        public const string cstrExtraPanoramaTable = global::AlvoZo.NET.AlvoZoNET.TABLE_NAME_PANORAMAS_EXTRA;
        public const string cstrId = "ID";
        public const string cstrGeometry = "geometry";

        /// <summary>
        /// The statements that set a new extra-panorama database up, in this order: the spatial metadata table
        /// dropped and made anew, the point geometry registered (cstrPointInsertInfo + SRID + cstrRightBraceSemi),
        /// the table made.
        /// </summary>
        public const string cstrDropGeometryColumns = "DROP TABLE IF EXISTS geometry_columns;";
        public const string cstrCreateSpatialMetadata = "CREATE TABLE geometry_columns (f_table_name TEXT NOT NULL, f_geometry_column TEXT NOT NULL, geometry_type INTEGER NOT NULL, coord_dimension TEXT NOT NULL, srid INTEGER NOT NULL, spatial_index_enabled INTEGER NOT NULL);";
        public const string cstrPointInsertInfo = "INSERT INTO geometry_columns (f_table_name, f_geometry_column, geometry_type, coord_dimension, spatial_index_enabled, srid) VALUES ('" + cstrExtraPanoramaTable + "', '" + cstrGeometry + "', 1001, 'XYZ', 0, ";
        public const string cstrRightBraceSemi = ");";
        public const string cstrExtraPanoramaTableInfo = "CREATE TABLE " + cstrExtraPanoramaTable + " (" + cstrId + " INTEGER PRIMARY KEY AUTOINCREMENT, caption TEXT, filename TEXT, notes TEXT, " + cstrGeometry + " BLOB);";

        #endregion
    }
}
