/*
 * Reads every row of a SpatiaLite table and writes its features into up to four shapefiles, one
 * each for points, line strings, polygons and multipolygons. A public Convert overload first sets
 * the output paths through SetOutputPath, then the private Convert decodes each row's geometry
 * blob, optionally drops Z and truncates coordinates, and sorts the row into the list for its
 * geometry type. Non-geometry columns are normalized into dBase-friendly attributes, image blobs
 * are written as files beside the shapefile, and an optional provider adds computed columns.
 * Sample values gathered across all rows form the attribute template from which each shapefile
 * header is built, and a .prj is written from the model SRID.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Data.SQLite;

using NetTopologySuite.IO;

using Shared.Core;
using Shared.Core.Common;
using Shared.Sqlite.Utils;

using GeoAPI.Geometries;
using GeoAPI.IO;

using NetTopologySuite.Features;

using System.Drawing;
using System.Drawing.Imaging;
using Shared.UI.Forms;
using Shared.Geo.Common;
using NetTopologySuite.Geometries.Utilities;
using Shared.Formats.Utils;
using AlvoZo.NET;

namespace AlvoZo.Exporter.Spatialite
{
    /// <summary>
    /// The output path fields are shared between SetOutputPath and the private Convert, and each
    /// public Convert call overwrites them before exporting, so one instance should carry out one
    /// export at a time.
    /// </summary>
    public class Spatialite2Shp
    {

        #region public methods

        #region additional columns provider

        /// <summary>
        /// Supplies computed attribute columns. Convert passes each row's normalized values indexed
        /// by reader column ordinal, with the geometry column left null, and adds the returned
        /// values under ColumnNames; source columns with those same names are dropped so the
        /// provider's values take their place.
        /// </summary>
        public interface IAdditionalColumnsProvider
        {
            /// <summary>
            /// Sizes the sample array and the loop over returned values, so ColumnNames and the
            /// array from GetAdditionalValues need at least this many entries.
            /// </summary>
            int AdditionalColumnCount { get; }
            string[] ColumnNames { get; }
            /// <summary>
            /// May return null, in which case every additional column is left empty for that row.
            /// </summary>
            object[] GetAdditionalValues(object[] row);
        }

        #endregion

        #region ThreeDee2TwoDeeOperation

        /// <summary>
        /// Rebuilds each coordinate from X and Y alone, so any Z or M value is dropped; it runs
        /// when Export3D is false, before any rounding.
        /// </summary>
        public class ThreeDee2TwoDeeOperation : GeometryEditor.CoordinateOperation
        {
            public override Coordinate[] Edit(Coordinate[] coordinates, IGeometry geometry)
            {
                List<Coordinate> coords = new List<Coordinate>();
                foreach (Coordinate coord in coordinates)
                    coords.Add(new Coordinate(coord.X, coord.Y));
                return coords.ToArray();
            }
        }
        #endregion

        #region RoundingOperation

        /// <summary>
        /// Cuts coordinates to a fixed number of decimal places by truncation toward zero, not by
        /// rounding to nearest; Z is cut the same way when it is present.
        /// </summary>
        public class RoundingOperation : GeometryEditor.CoordinateOperation
        {
            #region private members

            /// <summary>
            /// Power of ten for the requested digit count, e.g. 3 digits gives 1000.
            /// </summary>
            private int _iFactor;

            #endregion


            public RoundingOperation(int iDigits)
            {
                // For 0 digits the factor is 1, so coordinates become whole numbers.
                _iFactor = System.Convert.ToInt32(Math.Pow(10, iDigits));
            }

            #region public methods

            /// <summary>
            /// Example with factor 100: X 12.3456 becomes 1234.56, truncates to 1234 and divides
            /// back to 12.34; X -7.899 becomes -789.9, truncates to -789 and gives -7.89.
            /// </summary>
            public override Coordinate[] Edit(Coordinate[] coordinates, IGeometry geometry)
            {
                List<Coordinate> coords = new List<Coordinate>();
                foreach (Coordinate coord in coordinates)
                {
                    // A NaN Z marks a 2D coordinate, which stays 2D instead of gaining a Z.
                    if (!Double.IsNaN(coord.Z))
                    {
                        coords.Add(new CoordinateZ(
                        Math.Truncate(coord.X * _iFactor) / _iFactor,
                        Math.Truncate(coord.Y * _iFactor) / _iFactor,
                        Math.Truncate(coord.Z * _iFactor) / _iFactor));
                    }
                    else
                    {
                        coords.Add(new Coordinate(
                        Math.Truncate(coord.X * _iFactor) / _iFactor,
                        Math.Truncate(coord.Y * _iFactor) / _iFactor));
                    }

                }
                return coords.ToArray();
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// When false, every decoded geometry is flattened to XY before rounding; the default keeps
        /// Z.
        /// </summary>
        public bool Export3D { get; set; } = true;

        /// <summary>
        /// Single-path form: the four output paths are derived from path with a type suffix, and
        /// path itself is remembered so that a lone geometry type can be written under it. Returns
        /// false when any string value was cut to 255 characters; rows that fail go to listWarnings
        /// instead, so it must not be null. iRoundDigits below 0 turns truncation off, and
        /// iMaxFeatures caps how many rows are read.
        /// </summary>
        public bool Convert(string path, DbConnection conn, string tableName, List<string> listWarnings, IAdditionalColumnsProvider additionalColumnsProvider = null, int iRoundDigits = -1, int iMaxFeatures = Int32.MaxValue)
        {
            SetOutputPath(path);
            return Convert(conn, tableName, additionalColumnsProvider, iRoundDigits, iMaxFeatures, listWarnings);
        }

        /// <summary>
        /// Explicit-path form: a null or empty path turns off that geometry type entirely, so its
        /// rows are skipped. Result and warnings behave as in the single-path form.
        /// </summary>
        public bool Convert(string strPointPath, string strLinePath, string strPolygontPath, string strMPolygontPath, DbConnection conn, string tableName, List<string> listWarnings, IAdditionalColumnsProvider additionalColumnsProvider = null, int iRoundDigits = -1, int iMaxFeatures = Int32.MaxValue)
        {
            SetOutputPath(strPointPath, strLinePath, strPolygontPath, strMPolygontPath);
            return Convert(conn, tableName, additionalColumnsProvider, iRoundDigits, iMaxFeatures, listWarnings);
        }

        /// <summary>
        /// When set, receives the number of rows read so far before each row, and its own Maximum
        /// once reading ends.
        /// </summary>
        public ProgressForm ProgressForm = null;

        /// <summary>
        /// Raw source column names, matched case-sensitively, that are left out of the shapefile
        /// attributes; excluded values still reach the additional columns provider.
        /// </summary>
        public List<string> ExcludeColumns { get; set; }

        #endregion

        #region protected or private methods

        /// <summary>
        /// Example: "C:\out\data.shp" gives "C:\out\data_points.shp", "C:\out\data_lines.shp",
        /// "C:\out\data_polygons.shp" and "C:\out\data_mpolygons.shp".
        /// </summary>
        void SetOutputPath(string path)
        {
            _strPath = path;
            string dir = Path.Combine(Path.GetDirectoryName(_strPath), Path.GetFileNameWithoutExtension(_strPath));
            string ext = Path.GetExtension(_strPath);
            _strPointPath = dir + "_points" + ext;
            _strLinePath = dir + "_lines" + ext;
            _strPolygontPath = dir + "_polygons" + ext;
            _strMPolygontPath = dir + "_mpolygons" + ext;
        }

        /// <summary>
        /// Resolves both paths to full form and checks by prefix, ignoring case, that path lies
        /// below folder. The trailing separator added to baseDir keeps a sibling such as "C:\out2"
        /// from passing as inside "C:\out".
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Clearing _strPath stops Convert from merging a single geometry type into one unsuffixed
        /// file, since the caller chose each path.
        /// </summary>
        void SetOutputPath(string strPointPath, string strLinePath, string strPolygontPath, string strMPolygontPath)
        {
            _strPointPath = strPointPath;
            _strLinePath = strLinePath;
            _strPolygontPath = strPolygontPath;
            _strMPolygontPath = strMPolygontPath;
            _strPath = null;
        }

        /// <summary>
        /// Works in two stages: one loop over the reader builds the features and the per-column
        /// samples, then each non-empty list is written with a header derived from those samples. A
        /// row that throws is skipped with a warning naming its 1-based count; only string
        /// truncation affects the return value.
        /// </summary>
        bool Convert(DbConnection conn, string tableName, IAdditionalColumnsProvider additionalColumnsProvider, int iRoundDigits, int iMaxFeatures, List<string> listWarnings)
        {
            string geomCol = null, dummy1 = null, dummy2 = null;
            // Only the geometry column name is needed here; the other two outputs are ignored.
            SqliteHelper.GetGeometryInfo(conn, tableName, out geomCol, out dummy1, out dummy2);

            // A null list marks a geometry type with no output path, so rows of that type fall out
            // at the features check further down.
            IList<IFeature> pointFeatures = !String.IsNullOrEmpty(_strPointPath) ? new List<IFeature>() : null;
            IList<IFeature> lineStringFeatures = !String.IsNullOrEmpty(_strLinePath) ? new List<IFeature>() : null;
            IList<IFeature> polygonFeatures = !String.IsNullOrEmpty(_strPolygontPath) ? new List<IFeature>() : null;
            IList<IFeature> multiPolygonFeatures = !String.IsNullOrEmpty(_strMPolygontPath) ? new List<IFeature>() : null;


            // Becomes false only when a string value is truncated; it is the method's result.
            bool _bPassed = true;

            // Stays empty while rows are read and is filled only after the loop, from the
            // collected samples, to serve as the attribute template for every header.
            SortedAttributesTable dataTypeTable = new SortedAttributesTable();

            using (DbCommand cmd = conn.CreateCommand())
            {
                // Embedded double quotes in the table name are doubled so the name stays one
                // quoted identifier.
                cmd.CommandText = "SELECT * FROM \"" + tableName?.Replace("\"", "\"\"") + "\"";
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // One entry per reader column, created on first use: V1 holds the cleaned
                    // field name, V2 a sample value used to type the field. Entries stay null for
                    // the geometry column and for excluded columns.
                    Pair<string, object>[] columns = new Pair<string, object>[reader.FieldCount];

                    Pair<string, object>[] additionalColumns = null;
                    HashSet<string> excludeColumns = null;
                    if (additionalColumnsProvider != null)
                    {
                        additionalColumns = new Pair<string, object>[additionalColumnsProvider.AdditionalColumnCount];

                        // Source columns sharing a name with an additional column are dropped, so
                        // the Exists check does not block the computed value when additional
                        // columns are added.
                        excludeColumns = new HashSet<string>(additionalColumnsProvider.ColumnNames);
                    }



                    // read one line

                    // while read
                    int iFeature = 0;
                    while (reader.Read())
                    {

                        // The progress shows rows read before this one, so the first row reports
                        // 0.
                        if (ProgressForm != null)
                            ProgressForm.SetProgress(iFeature);
                        iFeature++;
                        // Counting before the check limits the loop to iMaxFeatures rows: with 5,
                        // rows 1 to 5 are processed and the sixth Read ends the loop.
                        if (iFeature > iMaxFeatures)
                            break;

                        // Any exception in a row, including a second decode failure or an
                        // unreadable image, is caught at the end of the loop body, so one bad row
                        // does not stop the export.
                        try
                        {

                            // make type short
                            IAttributesTable dataTable = new SortedAttributesTable(dataTypeTable);
                            // Stays null unless the geometry maps to one of the four handled types
                            // that has an output path.
                            IList<IFeature> features = null;
                            IGeometry geom = null;
                            // Directory of the shapefile the row goes to; image blobs are written
                            // below it.
                            string folder = String.Empty;
                            // Indexed by reader ordinal and filled with normalized values for the
                            // provider.
                            object[] additionalRow = null;
                            if (additionalColumnsProvider != null)
                                additionalRow = new object[reader.FieldCount];

                            // get attribute field entries from table row
                            int iGeom = reader.GetOrdinal(geomCol);
                            // geom entry is not null or empty with field name equals geometry column name
                            if (iGeom >= 0)
                            {

                                object geomObject = reader.GetValue(iGeom);

                                // A blob value is decoded directly from the array.
                                if (geomObject is byte[])
                                {
                                    byte[] bGeom = ((byte[])geomObject);

                                    GaiaGeoReader geomReader = new GaiaGeoReader();
                                    geomReader.HandleOrdinates = Ordinates.XYZ;
                                    // If decoding throws, one retry is made with ring repair
                                    // turned on; if that also throws, the row is reported and
                                    // skipped.
                                    try
                                    {
                                        geom = geomReader.Read(bGeom);
                                    }
                                    catch (Exception)
                                    {
                                        // now let us try to repair this
                                        geomReader = new GaiaGeoReader();
                                        geomReader.HandleOrdinates = Ordinates.XYZ;
                                        geomReader.RepairRings = true;
                                        geom = geomReader.Read(bGeom);
                                    }

                                    // Flattening runs before truncation, so Z is already gone when
                                    // coordinates are cut.
                                    if (!Export3D)
                                    {
                                        geom = new GeometryEditor().Edit(geom, new ThreeDee2TwoDeeOperation());
                                    }

                                    if (iRoundDigits >= 0)
                                    {
                                        geom = new GeometryEditor().Edit(geom, new RoundingOperation(iRoundDigits));
                                    }
                                }
                                else if (geomObject != null && geomObject != DBNull.Value)
                                {
                                    // Other non-null values are read as bytes through GetBytes
                                    // into a 1 MiB buffer; this path has no ring-repair retry.
                                    byte[] bBuffer = new byte[1024 * 1024];
                                    long lBytesRead = reader.GetBytes(iGeom, 0, bBuffer, 0, 1024 * 1024);
                                    // Only the bytes actually read are wrapped, e.g. 2,048 bytes
                                    // read give a 2,048-byte stream.
                                    using (MemoryStream ms = new MemoryStream(bBuffer, 0, (int)lBytesRead))
                                    {
                                        GaiaGeoReader geomReader = new GaiaGeoReader();
                                        geomReader.HandleOrdinates = Ordinates.XYZ;
                                        geom = geomReader.Read(ms);

                                        if (!Export3D)
                                        {
                                            geom = new GeometryEditor().Edit(geom, new ThreeDee2TwoDeeOperation());
                                        }

                                        if (iRoundDigits >= 0)
                                        {
                                            geom = new GeometryEditor().Edit(geom, new RoundingOperation(iRoundDigits));
                                        }
                                    }
                                }
                                // A null or missing geometry value skips the whole row, attributes
                                // included.
                                if (geom == null)
                                    continue;

                                // MultiPoint, MultiLineString and collections match no case, so
                                // features stays null and the row is skipped.
                                switch (geom.OgcGeometryType)
                                {
                                    case OgcGeometryType.Point:
                                        features = pointFeatures;
                                        // Path.GetDirectoryName gives an empty string for a bare
                                        // file name, which later keeps image blobs from being
                                        // written to disk.
                                        if (!String.IsNullOrEmpty(_strPointPath)) folder = Path.GetDirectoryName(_strPointPath);
                                        break;
                                    case OgcGeometryType.LineString:
                                        features = lineStringFeatures;
                                        if (!String.IsNullOrEmpty(_strLinePath)) folder = Path.GetDirectoryName(_strLinePath);
                                        break;
                                    case OgcGeometryType.Polygon:
                                        features = polygonFeatures;
                                        if (!String.IsNullOrEmpty(_strPolygontPath)) folder = Path.GetDirectoryName(_strPolygontPath);
                                        break;
                                    case OgcGeometryType.MultiPolygon:
                                        features = multiPolygonFeatures;
                                        if (!String.IsNullOrEmpty(_strMPolygontPath)) folder = Path.GetDirectoryName(_strMPolygontPath);
                                        break;
                                }
                            }
                            if (features == null)
                                continue;

                            // Reset for each row; CameraId is only known once its column has been
                            // passed, so image columns before it get random names.
                            int cameraIdPos = -1;
                            string cameraId = null;
                            // loop through columns
                            for (int ii = 0; ii < reader.FieldCount; ii++)
                            {
                                string strAttribName = reader.GetName(ii);
                                // SpatiaLite keeps the geometry column's name in lower case; SQLite names ignore case.
                                if (strAttribName.Equals(geomCol, StringComparison.OrdinalIgnoreCase))
                                    continue;
                                object oTmpValue = reader.GetValue(ii);
                                // The match is exact and case-sensitive, and only the first such
                                // column counts. A null CameraId falls back to a GUID name.
                                if (cameraIdPos == -1 && strAttribName == "CameraId")
                                {
                                    cameraIdPos = ii;
                                    cameraId = oTmpValue != null && oTmpValue != DBNull.Value ? oTmpValue.ToString() : null;
                                }
                                // Missing values, NaN and infinities all become null. Checks for
                                // both double and float are needed because a boxed double never
                                // equals a boxed float.
                                if (oTmpValue == DBNull.Value || oTmpValue == null)
                                    oTmpValue = null;
                                else if (oTmpValue.Equals(Double.NaN) || oTmpValue.Equals(Double.NegativeInfinity) || oTmpValue.Equals(Double.PositiveInfinity) ||
                                        oTmpValue.Equals(Single.NaN) || oTmpValue.Equals(Single.NegativeInfinity) || oTmpValue.Equals(Single.PositiveInfinity))
                                    oTmpValue = null;

                                // Zero ticks and years below 1000 are treated as missing dates.
                                if (oTmpValue is DateTime)
                                {
                                    DateTime dt = (DateTime)oTmpValue;
                                    if (dt.Ticks == 0 || dt.Year < 1000)
                                        oTmpValue = null;
                                }
                                else if (oTmpValue is bool)
                                {
                                    // Booleans are stored as the integers 1 or 0.
                                    oTmpValue = (bool)oTmpValue ? 1 : 0;
                                }
                                else if (oTmpValue is string)
                                {
                                    string s = (string)oTmpValue;
                                    // Example: a 300-character text keeps its first 255 characters
                                    // and the export returns false.
                                    if (s.Length > 255)
                                    {
                                        oTmpValue = s.Substring(0, 255);
                                        _bPassed = false;
                                    }
                                }
                                else if (oTmpValue is byte[])
                                {
                                    // Image blobs are saved as files and the attribute keeps just
                                    // the file name.
                                    string filename = "";
                                    if (cameraIdPos != -1 && cameraId != null)
                                    {
                                        filename = cameraId;
                                    }
                                    else
                                    {
                                        filename = Guid.NewGuid().ToString();
                                    }
                                    // With an empty folder no file is written, yet the name still
                                    // becomes the attribute value.
                                    if (!String.IsNullOrEmpty(folder))
                                    {
                                        using (MemoryStream mem = new MemoryStream((byte[])oTmpValue))
                                        {
                                            // Image.FromStream throws on bytes that are not an
                                            // image, which sends the row to the warning catch.
                                            using (Image img = Image.FromStream(mem))
                                            {
                                                // Formats not listed leave the name without an
                                                // extension.
                                                if (img.RawFormat.Equals(ImageFormat.Jpeg))
                                                {
                                                    filename += ".jpg";
                                                }
                                                else if (img.RawFormat.Equals(ImageFormat.Bmp))
                                                {
                                                    filename += ".bmp";
                                                }
                                                else if (img.RawFormat.Equals(ImageFormat.Gif))
                                                {
                                                    filename += ".gif";
                                                }
                                                else if (img.RawFormat.Equals(ImageFormat.Png))
                                                {
                                                    filename += ".png";
                                                }
                                                else if (img.RawFormat.Equals(ImageFormat.Wmf))
                                                {
                                                    filename += ".wmf";
                                                }
                                                else if (img.RawFormat.Equals(ImageFormat.Tiff))
                                                {
                                                    filename += ".tif";
                                                }

                                            }
                                            // Reading the image moved the stream, so it is rewound
                                            // before the bytes are copied out.
                                            mem.Position = 0;
                                            // Files go to a subfolder named after the column, e.g.
                                            // folder "C:\out", column "Photo" and CameraId "17" of
                                            // a JPEG give "C:\out\Photo\17.jpg".
                                            string path = Path.Combine(folder, strAttribName, filename);
                                            // A column name or CameraId holding ".." or a rooted
                                            // path could resolve outside folder; such a row fails
                                            // with this exception and is reported.
                                            if (!IsInsideFolder(folder, path))
                                                throw new InvalidDataException("Image path of column '" + strAttribName + "' lies outside the export folder: " + filename);

                                            if (!Directory.Exists(Path.GetDirectoryName(path)))
                                                Directory.CreateDirectory(Path.GetDirectoryName(path));

                                            // FileMode.Create overwrites an existing file, so rows
                                            // sharing a CameraId and image format leave only the
                                            // last image.
                                            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                                            {
                                                CoreTools.CopyStream(mem, fs);
                                            }
                                        }
                                    }
                                    oTmpValue = filename;
                                }

                                // The provider sees values after normalization but before
                                // exclusion, so excluded columns still feed it.
                                if (additionalColumns != null)
                                    additionalRow[ii] = oTmpValue;

                                if (ExcludeColumns != null && ExcludeColumns.Contains(strAttribName))
                                    continue;

                                if (excludeColumns != null && excludeColumns.Contains(strAttribName))
                                    continue;

                                // The field name is derived once per column and reused for later
                                // rows.
                                if (columns[ii] == null)
                                {
                                    columns[ii] = new Pair<string, object>(CoreTools.MakeValidFilenameWithoutUmlauts(strAttribName), null);
                                    // dBase field names are limited to 10 characters. Columns such
                                    // as "Measurement1" and "Measurement2" both become
                                    // "Measuremen", and the later one is dropped by the Exists
                                    // check.
                                    if (columns[ii].V1.Length > 10)
                                        columns[ii].V1 = columns[ii].V1.Substring(0, 10);
                                }
                                string attribName = columns[ii].V1;


                                if (dataTable.Exists(attribName))
                                    continue;


                                try
                                {
                                    // Null values add no attribute, so the field is absent from
                                    // this row's table.
                                    if (oTmpValue != null)
                                        dataTable.Add(attribName, oTmpValue);
                                }
                                catch (Exception)
                                {
                                    // If the table rejects the value, its string form is stored
                                    // instead, and the provider row is updated to match.
                                    string sValue = oTmpValue.ToString();
                                    if (additionalRow != null)
                                        additionalRow[ii] = sValue;
                                    dataTable.Add(attribName, sValue);
                                }

                                // The sample types the field in the header. The first non-null
                                // value is kept, except that a string sample is replaced by any
                                // longer value, e.g. "ab" then "abcd" keeps "abcd", so the header
                                // sees the widest text.
                                if (oTmpValue != null)
                                {
                                    if (columns[ii].V2 == null)
                                        columns[ii].V2 = oTmpValue;
                                    else if (columns[ii].V2 is string)
                                    {
                                        string sTmpAlt = (string)columns[ii].V2;
                                        string sTmpNew = oTmpValue.ToString();
                                        if (sTmpNew.Length > sTmpAlt.Length)
                                            columns[ii].V2 = oTmpValue;
                                    }

                                }
                            }

                            // Attributes, and any image files, are handled before this check, so a
                            // row with an empty geometry still leaves its image files written.
                            if (geom == null || geom.IsEmpty)
                                continue;

                            if (additionalColumnsProvider != null)
                            {
                                // The provider receives the row built above; its result is indexed
                                // by additional column position.
                                object[] v = additionalColumnsProvider.GetAdditionalValues(additionalRow);
                                for (int ii = 0; ii < additionalColumnsProvider.AdditionalColumnCount; ii++)
                                {
                                    if (additionalColumns[ii] == null)
                                    {
                                        // Names are cleaned and cut to 10 characters the same way
                                        // as source columns, once per column.
                                        additionalColumns[ii] = new Pair<string, object>(additionalColumnsProvider.ColumnNames[ii], null);
                                        additionalColumns[ii].V1 = CoreTools.MakeValidFilenameWithoutUmlauts(additionalColumns[ii].V1);
                                        if (additionalColumns[ii].V1.Length > 10)
                                            additionalColumns[ii].V1 = additionalColumns[ii].V1.Substring(0, 10);
                                    }

                                    string attribName = additionalColumns[ii].V1;

                                    // A name already present, from a source column or an earlier
                                    // additional column, keeps its first value.
                                    if (dataTable.Exists(attribName))
                                        continue;

                                    // Values go through the same normalization as source columns.
                                    object oTmpValue = v != null ? v[ii] : null;
                                    if (oTmpValue == DBNull.Value || oTmpValue == null)
                                        oTmpValue = null;
                                    else if (oTmpValue.Equals(Double.NaN) || oTmpValue.Equals(Double.NegativeInfinity) || oTmpValue.Equals(Double.PositiveInfinity) ||
                                            oTmpValue.Equals(Single.NaN) || oTmpValue.Equals(Single.NegativeInfinity) || oTmpValue.Equals(Single.PositiveInfinity))
                                        oTmpValue = null;

                                    if (oTmpValue is DateTime)
                                    {
                                        DateTime dt = (DateTime)oTmpValue;
                                        if (dt.Ticks == 0 || dt.Year < 1000)
                                            oTmpValue = null;
                                    }
                                    else if (oTmpValue is bool)
                                    {
                                        oTmpValue = (bool)oTmpValue ? 1 : 0;
                                    }
                                    else if (oTmpValue is string)
                                    {
                                        string s = (string)oTmpValue;
                                        if (s.Length > 255)
                                        {
                                            oTmpValue = s.Substring(0, 255);
                                            _bPassed = false;
                                        }
                                    }

                                    try
                                    {
                                        if (oTmpValue != null)
                                            dataTable.Add(attribName, oTmpValue);
                                    }
                                    catch (Exception)
                                    {
                                        // A rejected value is stored as its string form, as for
                                        // source columns.
                                        dataTable.Add(attribName, oTmpValue.ToString());
                                    }

                                    // Same sampling rule as for source columns.
                                    if (oTmpValue != null)
                                    {
                                        if (additionalColumns[ii].V2 == null)
                                            additionalColumns[ii].V2 = oTmpValue;
                                        else if (additionalColumns[ii].V2 is string)
                                        {
                                            string sTmpAlt = (string)additionalColumns[ii].V2;
                                            string sTmpNew = oTmpValue.ToString();
                                            if (sTmpNew.Length > sTmpAlt.Length)
                                                additionalColumns[ii].V2 = oTmpValue;
                                        }
                                    }
                                }
                            }


                            if (features != null && geom != null)
                                features.Add(new Feature(geom, dataTable));
                        }
                        catch (Exception e)
                        {
                            // iFeature is the 1-based number of the failed row.
                            listWarnings.Add("Error reading row: " + iFeature + ", error is " + e.Message);
                        }
                    }


                    // for all data columns
                    for (int i = 0; i < columns.Length; i++)
                    {
                        // Null entries, such as the geometry or excluded columns, are skipped; a
                        // column that never held a value is typed by an empty string.
                        if (columns[i] != null && !dataTypeTable.Exists(columns[i].V1))
                        {
                            object value = columns[i].V2 != null ? columns[i].V2 : String.Empty;
                            dataTypeTable.Add(columns[i].V1, value);
                        }
                    }

                    // Additional fields follow the source fields in the template; a name already
                    // present keeps the source entry.
                    if (additionalColumns != null)
                    {
                        for (int i = 0; i < additionalColumns.Length; i++)
                        {
                            if (additionalColumns[i] != null && !dataTypeTable.Exists(additionalColumns[i].V1))
                            {
                                object value = additionalColumns[i].V2 != null ? additionalColumns[i].V2 : String.Empty;
                                dataTypeTable.Add(additionalColumns[i].V1, value);
                            }
                        }
                    }
                }
            }

            if (ProgressForm != null)
                ProgressForm.SetProgress(ProgressForm.Maximum);

            // save to file
            int n = (pointFeatures != null && pointFeatures.Count > 0 ? 1 : 0) +
                        (lineStringFeatures != null && lineStringFeatures.Count > 0 ? 1 : 0) +
                        (polygonFeatures != null && polygonFeatures.Count > 0 ? 1 : 0) +
                        (multiPolygonFeatures != null && multiPolygonFeatures.Count > 0 ? 1 : 0);
            // Example: with path "C:\out\roads.shp" and only line features, the lines go to
            // "C:\out\roads.shp" instead of "C:\out\roads_lines.shp".
            if (n == 1 && _strPath != null)
            {
                _strPointPath = _strLinePath = _strPolygontPath = _strMPolygontPath = _strPath;
            }

            if (pointFeatures != null && pointFeatures.Count > 0)
            {
                // The writer takes the path without its extension.
                string strPath = Path.Combine(Path.GetDirectoryName(_strPointPath), Path.GetFileNameWithoutExtension(_strPointPath));

                ShapefileDataWriter writer = new ShapefileDataWriter(strPath);
                // GetOptimizedHeader receives a feature with an empty point and the template
                // attributes, together with the collected features.
                Feature dummy = new Feature(NetTopologySuite.Geometries.Point.Empty, dataTypeTable);
                writer.Header = ShapeHelper.GetOptimizedHeader(dummy, pointFeatures, false);
                writer.Write(pointFeatures);
                // write .prj

                string prjPath = Path.ChangeExtension(strPath, ".prj");
                // The .prj comes from the model SRID; when no projection is resolved, the
                // shapefile is written without one.
                var pi = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
                if (pi != null)
                {
                    pi.SaveAs(prjPath);
                }
            }

            if (lineStringFeatures != null && lineStringFeatures.Count > 0)
            {
                // Same steps as for points, with an empty line string for the header feature.
                string strPath = Path.Combine(Path.GetDirectoryName(_strLinePath), Path.GetFileNameWithoutExtension(_strLinePath));

                ShapefileDataWriter writer = new ShapefileDataWriter(strPath);
                Feature dummy = new Feature(NetTopologySuite.Geometries.LineString.Empty, dataTypeTable);
                writer.Header = ShapeHelper.GetOptimizedHeader(dummy, lineStringFeatures, false);
                writer.Write(lineStringFeatures);
                // write .prj

                string prjPath = Path.ChangeExtension(strPath, ".prj");
                var pi = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
                if (pi != null)
                {
                    pi.SaveAs(prjPath);
                }
            }

            if (polygonFeatures != null && polygonFeatures.Count > 0)
            {
                // Same steps as for points, with an empty polygon for the header feature.
                string strPath = Path.Combine(Path.GetDirectoryName(_strPolygontPath), Path.GetFileNameWithoutExtension(_strPolygontPath));

                ShapefileDataWriter writer = new ShapefileDataWriter(strPath);
                Feature dummy = new Feature(NetTopologySuite.Geometries.Polygon.Empty, dataTypeTable);
                writer.Header = ShapeHelper.GetOptimizedHeader(dummy, polygonFeatures, false);
                writer.Write(polygonFeatures);

                string prjPath = Path.ChangeExtension(strPath, ".prj");
                var pi = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
                if (pi != null)
                {
                    pi.SaveAs(prjPath);
                }
            }

            if (multiPolygonFeatures != null && multiPolygonFeatures.Count > 0)
            {
                // Same steps as for points, with an empty multipolygon for the header feature.
                string strPath = Path.Combine(Path.GetDirectoryName(_strMPolygontPath), Path.GetFileNameWithoutExtension(_strMPolygontPath));

                ShapefileDataWriter writer = new ShapefileDataWriter(strPath);
                Feature dummy = new Feature(NetTopologySuite.Geometries.MultiPolygon.Empty, dataTypeTable);
                writer.Header = ShapeHelper.GetOptimizedHeader(dummy, multiPolygonFeatures, false);
                writer.Write(multiPolygonFeatures);

                string prjPath = Path.ChangeExtension(strPath, ".prj");
                var pi = CoordinateConverter.ResolveProjectionInfo(AlvoZoNET.GetModelSrid());
                if (pi != null)
                {
                    pi.SaveAs(prjPath);
                }
            }

            // True unless some string was truncated; row failures show only in listWarnings.
            return _bPassed;
        }
        #endregion
        #region private member

        /// <summary>
        /// Set only by the single-path overload and null otherwise; it enables writing a lone
        /// geometry type under the unsuffixed path.
        /// </summary>
        private string _strPath;
        private string _strPointPath;
        private string _strLinePath;
        private string _strPolygontPath;
        private string _strMPolygontPath;

        #endregion

    }
}
