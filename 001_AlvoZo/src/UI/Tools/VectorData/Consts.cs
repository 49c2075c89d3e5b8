namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// The names the vector file import (ImportVectorLayerForm) hands to ogr2ogr and reads back from
    /// the SpatiaLite database it makes: the program, file extensions, EPSG codes, the geometry type
    /// codes of SpatiaLite's geometry_columns (as text), and the user columns added to an imported layer.
    /// </summary>
    internal static class Consts
    {
        #region Program and formats

        /// <summary>ogr2ogr of GDAL (Debian's gdal-bin), found on PATH.</summary>
        public const string EXE_OGR2OGR = "ogr2ogr";

        /// <summary>The OGR driver of the database ogr2ogr writes.</summary>
        public const string CONST_DB_FORMAT = "SQLite";

        /// <summary>
        /// The environment variables that point GDAL at its libraries.
        /// </summary>
        public static class GDAL
        {
            public const string LibraryPathLinux = "LD_LIBRARY_PATH";
            public const string LibraryPathWin = "PATH";
        }

        #endregion

        #region File extensions (lower case, as compared)

        public const string EXT_SHP = ".shp";
        public const string EXT_CPG = ".cpg";
        public const string EXT_OSM = ".osm";
        public const string EXT_SER = ".ser";
        public const string EXT_KML = ".kml";
        public const string EXT_GEOJSON = ".geojson";
        public const string EXT_DB = ".db";

        #endregion

        #region EPSG codes

        public const int CONST_EPSG_4326 = 4326;
        public const int CONST_EPSG_25831 = 25831;
        public const int CONST_EPSG_25832 = 25832;
        public const int CONST_EPSG_25833 = 25833;

        #endregion

        #region Geometry types (geometry_columns.geometry_type)

        public const string CONST_LAYER_TYPE_STR_POINT = "1";
        public const string CONST_LAYER_TYPE_STR_LINESTRING = "2";
        public const string CONST_LAYER_TYPE_STR_POLYGON = "3";
        public const string CONST_LAYER_TYPE_STR_MULTIPOINT = "4";
        public const string CONST_LAYER_TYPE_STR_POINTZ = "1001";
        public const string CONST_LAYER_TYPE_STR_LINESTRINGZ = "1002";
        public const string CONST_LAYER_TYPE_STR_POLYGONZ = "1003";
        public const string CONST_LAYER_TYPE_STR_MULTIPOINTZ = "1004";
        public const string CONST_LAYER_TYPE_STR_POINTM = "2001";
        public const string CONST_LAYER_TYPE_STR_LINESTRINGM = "2002";
        public const string CONST_LAYER_TYPE_STR_POLYGONM = "2003";
        public const string CONST_LAYER_TYPE_STR_MULTIPOINTM = "2004";
        public const string CONST_LAYER_TYPE_STR_POINTZM = "3001";
        public const string CONST_LAYER_TYPE_STR_LINESTRINGZM = "3002";
        public const string CONST_LAYER_TYPE_STR_POLYGONZM = "3003";
        public const string CONST_LAYER_TYPE_STR_MULTIPOINTZM = "3004";

        #endregion

        #region User columns of an imported layer

        public const string CONST_COL_USERLABEL = "userlabel";
        public const string CONST_COL_USERSCALE = "userscale";
        public const string CONST_COL_USERCOLOR = "usercolor";
        public const string CONST_COL_USERACTION = "useraction";

        public const string CONST_COL_INTEGER = "INTEGER";
        public const string CONST_COL_REAL = "REAL";
        public const string CONST_COL_MEMO = "TEXT";

        public const double CONST_COL_DEFAULT_USERSCALE = 1.0;
        /// <summary>Yellow (ARGB), the colour new layers get.</summary>
        public const int CONST_COL_DEFAULT_USERCOLOR = -256;
        /// <summary>No action: an empty SQL text literal, as AddColumn writes the default into the column's SQL.</summary>
        public const string CONST_COL_DEFAULT_USERACTION = "''";
        /// <summary>No height attribute.</summary>
        public const string CONST_COL_DEFAULT_USERHEIGHT = "";

        #endregion
    }

    /// <summary>
    /// Folders of the program.
    /// </summary>
    internal static class ProgramConstants
    {
        /// <summary>
        /// The folder below the program's that holds GDAL's data (osmconf.ini); GDAL's own is used where it is missing.
        /// </summary>
        public const string BIN_FOLDER = "gdal";
    }
}
