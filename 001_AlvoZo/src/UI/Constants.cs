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
    }
}
