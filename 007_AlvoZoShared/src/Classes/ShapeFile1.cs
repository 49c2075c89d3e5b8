/*
 * Writes geometries and attribute rows to shapefiles through the native shapelib wrapper, and
 * reads geometries and DBF values back through an instance's open handles. The static writers turn
 * each row of (CLR type, name, value) triples into DBF triples with ConvertDataToDbf. They then
 * size and create the DBF columns from all rows with InitializeDbfFields, write one SHP object and
 * one DBF record per index with WriteToDbf, and close both handles in finally. WriteShape instead
 * lets NetTopologySuite write the geometry and reuses WritePolygonShape with no polygons, so that
 * only the DBF is rewritten. On the read side, instance methods share the _shp and _dbf handles, a
 * lazily filled column type cache and a reusable native string buffer, all released by Dispose.
 */
namespace AlvoZo.Shared.Classes
{
    using MapTools;
    using GeoAPI.Geometries;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using global::Shared.Core.Common;
    using Ionic.Zip;
    using System.Linq;
    using NetTopologySuite.Geometries;
    /// <summary>
    /// Holds native SHP and DBF handles plus an unmanaged string buffer, so an instance must be
    /// disposed to release them; the static writer methods need no instance and open and close
    /// their own handles.
    /// </summary>
    public class ShapeFile1 : IDisposable
    {
        /// <summary>
        /// Coarse geometry family used on the read side; GetShapeType folds the shapelib types into
        /// these values, and any type it does not map stays None.
        /// </summary>
        public enum ShapeType
        {
            None,
            Point,
            Line,
            Polygon,
        }
        /// <summary>
        /// Backs the Type property that GetGeometryCollection dispatches on; it starts as None,
        /// which that dispatch treats like Polygon.
        /// </summary>
        ShapeType _shapeType = ShapeType.None;
        string _fileName;
        /// <summary>
        /// Native SHP and DBF handles, where IntPtr.Zero means not open; RecordCount, FieldCount,
        /// CheckDbf and Dispose each test for it.
        /// </summary>
        IntPtr _shp = IntPtr.Zero;
        IntPtr _dbf = IntPtr.Zero;
        /// <summary>
        /// Unmanaged buffer that GetValue reuses across string reads and enlarges on demand; it is
        /// freed only in Dispose.
        /// </summary>
        protected IntPtr _ptrStringBuf = IntPtr.Zero;
        /// <summary>
        /// Per-column DBF types, filled once by FillTypes on first use and indexed by column
        /// number.
        /// </summary>
        ShapeLib.DBFFieldType[] _arrTypes = null;
        /// <summary>
        /// This is Encoding.Default reached through ASCIIEncoding, so strings decode with the
        /// platform default encoding rather than strict ASCII.
        /// </summary>
        readonly System.Text.Encoding _FileEncoding = System.Text.ASCIIEncoding.Default;
        /// <summary>
        /// Writes one record. The position of each triple in the row is its DBF field index, so
        /// every row must list its columns in the same order as the first row, from which
        /// InitializeDbfFields created the fields. Values are unboxed by cast, so Int needs a boxed
        /// int, Date a boxed DateTime and Logical a boxed bool; a null value becomes a DBF NULL
        /// whatever its declared type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteToDbf(IntPtr dbf, int iShape, IList<Triple<ShapeLib.DBFFieldType, string, object>> listData)
        {
            int attributeCount = 0;
            int result = 0;
            foreach (Triple<ShapeLib.DBFFieldType, string, object> triple in listData)
            {
                if (triple.V3 == null)
                {
                    // attributeCount advances on null values too, which keeps later values aligned
                    // with their fields.
                    result = ShapeLib.DBFWriteNULLAttribute(dbf, iShape, attributeCount++);
                }
                else
                {
                    switch (triple.V1)
                    {
                        case ShapeLib.DBFFieldType.Date:
                            result = ShapeLib.DBFWriteDateAttribute(dbf, iShape, attributeCount++, (DateTime)triple.V3);
                            break;
                        case ShapeLib.DBFFieldType.Double:
                            result = ShapeLib.DBFWriteDoubleAttribute(dbf, iShape, attributeCount++, Convert.ToDouble(triple.V3));
                            break;
                        case ShapeLib.DBFFieldType.Int:
                            // A direct unbox; ConvertDataToDbf has already converted uint and
                            // short values to int, so only boxed ints arrive here from that path.
                            result = ShapeLib.DBFWriteIntegerAttribute(dbf, iShape, attributeCount++, (int)triple.V3);
                            break;
                        case ShapeLib.DBFFieldType.Logical:
                            result = ShapeLib.DBFWriteLogicalAttribute(dbf, iShape, attributeCount++, (bool)triple.V3);
                            break;
                        case ShapeLib.DBFFieldType.String:
                            result = ShapeLib.DBFWriteStringAttribute(dbf, iShape, attributeCount++, (string)triple.V3);
                            break;
                    }
                }
                // The shapelib write calls report failure as 0; the debugger break stops on the
                // offending value before the exception unwinds.
                if (result == 0)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    throw new Exception("Error writing to DBF field, value: " + (triple.V3 != null ? triple.V3.ToString() : "NULL"));
                }
            }
        }
        /// <summary>
        /// Defines the DBF columns from the first row's types and names and sizes them by scanning
        /// every row's values. It must run before any WriteToDbf call, because a record's fields
        /// must exist before values are written into them. With no rows it adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeDbfFields(IntPtr dbf, IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> listData)
        {
            if (listData.Count == 0)
                return;
            //init arrays
            IList<Triple<ShapeLib.DBFFieldType, string, object>> firstRow = listData[0];
            // The running max and min arrays start at zero, so every range includes 0. For
            // example, a column whose values all lie between 5 and 9 is sized as if its minimum
            // were 0.
            int[] arrMaxLength = new int[firstRow.Count];
            double[] arrDoubleMax = new double[firstRow.Count];
            double[] arrDoubleMin = new double[firstRow.Count];
            int[] arrIntMax = new int[firstRow.Count];
            int[] arrIntMin = new int[firstRow.Count];
            foreach (IList<Triple<ShapeLib.DBFFieldType, string, object>> row in listData)
            {
                // iColumn counts positions, null values included, so it follows the field order of
                // the first row.
                int iColumn = 0;
                foreach (Triple<ShapeLib.DBFFieldType, string, object> column in row)
                {
                    if (column.V3 != null)
                    {
                        switch (column.V1)
                        {
                            case ShapeLib.DBFFieldType.Date:
                                break;

                            case ShapeLib.DBFFieldType.Double:
                                double dbl = Convert.ToDouble(column.V3);
                                arrDoubleMax[iColumn] = Math.Max(arrDoubleMax[iColumn], dbl);
                                arrDoubleMin[iColumn] = Math.Min(arrDoubleMin[iColumn], dbl);
                                break;

                            case ShapeLib.DBFFieldType.Int:
                                arrIntMax[iColumn] = Math.Max(arrIntMax[iColumn], Convert.ToInt32(column.V3));
                                arrIntMin[iColumn] = Math.Min(arrIntMin[iColumn], Convert.ToInt32(column.V3));
                                break;

                            case ShapeLib.DBFFieldType.Logical:
                                break;

                            case ShapeLib.DBFFieldType.String:
                                int length = ((string)column.V3).Length;
                                if (arrMaxLength[iColumn] < length)
                                    arrMaxLength[iColumn] = length;
                                break;

                            // A type outside the five DBF kinds aborts the method before any field
                            // is added.
                            default:
                                throw new Exception("Unhandled field type: " + column.V1);
                        }
                    }
                    ++iColumn;
                }
            }
            // Second pass: width and decimals for each column, chosen only from the first row's
            // types.
            int iCol = 0;
            int[] arrWidth = new int[firstRow.Count];
            int[] arrDecimals = new int[firstRow.Count];
            foreach (Triple<ShapeLib.DBFFieldType, string, object> triple in firstRow)
            {
                switch (triple.V1)
                {
                    case ShapeLib.DBFFieldType.Date:
                        arrWidth[iCol] = 8;
                        arrDecimals[iCol] = 0;
                        break;

                    // Doubles get a fixed width of 15, and the integer digits are taken from the
                    // rounded range. For example, a max of 1234.5 ceils to 1235 (4 chars) and a
                    // min of -7.2 floors to -8 (2 chars), so decimals = 15 - 4 - 1 = 10, the 1
                    // leaving room for the decimal point.
                    case ShapeLib.DBFFieldType.Double:
                        int rounded = (int)Math.Ceiling(arrDoubleMax[iCol]);
                        int length1 = rounded.ToString().Length;
                        rounded = (int)Math.Floor(arrDoubleMin[iCol]);
                        int length2 = rounded.ToString().Length;
                        arrWidth[iCol] = 15;
                        arrDecimals[iCol] = 15 - Math.Max(length1, length2) - 1;
                        break;

                    // The width is the longer printed form of the two range ends, sign included. A
                    // max of 999 and a min of -50 give "999" and "-50", width 3; an all-null
                    // column gives "0", width 1.
                    case ShapeLib.DBFFieldType.Int:
                        int length3 = arrIntMax[iCol].ToString().Length;
                        int length4 = arrIntMin[iCol].ToString().Length;
                        arrWidth[iCol] = Math.Max(length3, length4);
                        arrDecimals[iCol] = 0;
                        break;

                    case ShapeLib.DBFFieldType.Logical:
                        arrWidth[iCol] = arrDecimals[iCol] = 0;
                        break;

                    // Strings are at least 1 wide, so an all-null or all-empty column is still
                    // created with width 1.
                    case ShapeLib.DBFFieldType.String:
                        arrWidth[iCol] = Math.Max(1, arrMaxLength[iCol]);
                        arrDecimals[iCol] = 0;
                        break;
                }
                ++iCol;
            }
            // Third pass: adds the fields in first-row order; every switch branch makes the same
            // DBFAddField call with that column's width and decimals.
            iCol = 0;
            int fieldIndex = 0;
            foreach (Triple<ShapeLib.DBFFieldType, string, object> triple in firstRow)
            {
                string strName = triple.V2;
                // DBF field names hold at most 10 characters, so longer names are cut; two names
                // that share their first 10 characters end up identical.
                if (strName.Length > 10)
                    strName = strName.Substring(0, 10);
                switch (triple.V1)
                {
                    case ShapeLib.DBFFieldType.Date:
                        fieldIndex = ShapeLib.DBFAddField(dbf, strName, triple.V1, arrWidth[iCol], arrDecimals[iCol]);
                        break;

                    case ShapeLib.DBFFieldType.Double:
                        fieldIndex = ShapeLib.DBFAddField(dbf, strName, triple.V1, arrWidth[iCol], arrDecimals[iCol]);
                        break;

                    case ShapeLib.DBFFieldType.Int:
                        fieldIndex = ShapeLib.DBFAddField(dbf, strName, triple.V1, arrWidth[iCol], arrDecimals[iCol]);
                        break;

                    case ShapeLib.DBFFieldType.Logical:
                        fieldIndex = ShapeLib.DBFAddField(dbf, strName, triple.V1, arrWidth[iCol], arrDecimals[iCol]);
                        break;

                    case ShapeLib.DBFFieldType.String:
                        fieldIndex = ShapeLib.DBFAddField(dbf, strName, triple.V1, arrWidth[iCol], arrDecimals[iCol]);
                        break;
                }
                // DBFAddField returns a negative index on failure; the exception stops the method
                // there, so later columns are not added.
                if (fieldIndex < 0)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    throw new Exception("Failed to create field #" + iCol + " : " + triple.V2 + "\nFailed to set remaining spatial columns\n" + "One idea :\nMaybe a column contains commas, replace commas with semicolon\n");
                }
                ++iCol;
            }
        }
        /// <summary>
        /// Maps each row of (CLR type, name, value) triples to DBF triples and returns null when
        /// listData is null or empty. int, uint and short become Int, with uint and short passed
        /// through Convert.ToInt32, which throws OverflowException for a uint above int.MaxValue.
        /// decimal, long and double become Double, and string, DateTime and bool map to String,
        /// Date and Logical. A column of any other type is dropped from its row, which shifts the
        /// positions of the columns after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> ConvertDataToDbf(IList<IList<Triple<Type, string, object>>> listData)
        {
            IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> dbfRows = new List<IList<Triple<ShapeLib.DBFFieldType, string, object>>>();
            if (listData != null && listData.Count > 0)
            {
                foreach (IList<Triple<Type, string, object>> row in listData)
                {
                    IList<Triple<ShapeLib.DBFFieldType, string, object>> dbfRow = new List<Triple<ShapeLib.DBFFieldType, string, object>>();
                    foreach (Triple<Type, string, object> column in row)
                    {
                        Triple<ShapeLib.DBFFieldType, string, object> dbfColumn = new Triple<ShapeLib.DBFFieldType, string, object>();
                        // The cut to 10 characters also changes the caller's triple, since the
                        // input column is modified in place.
                        if (column.V2.Length > 10)
                            column.V2 = column.V2.Substring(0, 10);
                        dbfColumn.V2 = column.V2;
                        if (column.V1 == typeof(int))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Int;
                            if (column.V3 != null)
                                dbfColumn.V3 = column.V3;
                        }
                        else if (column.V1 == typeof(uint) || column.V1 == typeof(short))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Int;
                            if (column.V3 != null)
                                dbfColumn.V3 = Convert.ToInt32(column.V3);
                        }
                        else if (column.V1 == typeof(System.Decimal))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Double;
                            dbfColumn.V3 = column.V3;
                        }
                        else if (column.V1 == typeof(long))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Double;
                            dbfColumn.V3 = column.V3;
                        }
                        else if (column.V1 == typeof(double))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Double;
                            if (column.V3 != null)
                                dbfColumn.V3 = column.V3;
                        }
                        else if (column.V1 == typeof(string))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.String;
                            dbfColumn.V3 = column.V3;
                        }
                        else if (column.V1 == typeof(DateTime))
                        {
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Date;
                            dbfColumn.V3 = column.V3;
                        }
                        else
                        {
                            // Reached only by types that none of the branches above matched; bool
                            // goes on to Logical, and every other type skips the column via
                            // continue.
                            if (!(column.V1 == typeof(bool)))
                                continue;
                            dbfColumn.V1 = ShapeLib.DBFFieldType.Logical;
                            dbfColumn.V3 = column.V3;
                        }
                        dbfRow.Add(dbfColumn);
                    }
                    // A row left with no supported columns is still added, so every row keeps
                    // the DBF record number of its geometry.
                    dbfRows.Add(dbfRow);
                }
                return dbfRows;
            }
            return null;
        }

        /// <summary>
        /// Writes any geometry list through NetTopologySuite's shapefile writer and then replaces
        /// the attribute table. strFilename is used without an extension, since the DBF is
        /// addressed as strFilename + ".dbf". An empty list writes nothing at all, and a null
        /// listData keeps whatever DBF the writer produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteShape(string strFilename, IList<IGeometry> listPolygons, IList<IList<Triple<Type, string, object>>> listData)
        {
            if (listPolygons.Count == 0)
                return;
            // An array input is used as is; any other IList is copied into a new array for the
            // GeometryCollection constructor.
            IGeometry[] geometries = listPolygons as IGeometry[];
            if (geometries == null)
                geometries = new List<IGeometry>((IEnumerable<IGeometry>)listPolygons).ToArray();
            GeometryCollection geometryCollection = new GeometryCollection(geometries);
            NetTopologySuite.IO.ShapefileWriter.WriteGeometryCollection(strFilename, geometryCollection);
            if (listData == null)
                return;
            // The existing .dbf is removed before WritePolygonShape creates its own. Passing null
            // polygons makes that call skip SHP creation and write only DBF records, which match
            // the geometries by index.
            if (System.IO.File.Exists(strFilename + ".dbf"))
                System.IO.File.Delete(strFilename + ".dbf");
            WritePolygonShape(strFilename, null, false, listData);
        }

        /// <summary>
        /// Writes polygons (PolygonZ when bUseZ is set) and their attribute rows, and returns false
        /// only when the SHP file cannot be created. With listPolygons null, no SHP is opened and
        /// only the DBF is written, which is how WriteShape uses it. Both handles are closed in
        /// finally, even when a DBF write throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WritePolygonShape(string strFilename, IList<IPolygon> listPolygons, bool bUseZ, IList<IList<Triple<Type, string, object>>> listData)
        {
            IntPtr hSHP = IntPtr.Zero;
            IntPtr hDBF = IntPtr.Zero;
            try
            {
                if (listPolygons != null)
                {
                    hSHP = ShapeLib.SHPCreate(strFilename, bUseZ ? ShapeLib.ShapeType.PolygonZ : ShapeLib.ShapeType.Polygon);
                    if (hSHP == IntPtr.Zero)
                        return false;
                }
                // The DBF sits beside the shape file with the same base name; ConvertDataToDbf
                // returns null for null or empty data, and then no DBF is created.
                IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> dbfRows = ConvertDataToDbf(listData);
                if (dbfRows != null && dbfRows.Count > 0)
                {
                    string directoryName = Path.GetDirectoryName(strFilename);
                    // strFilename is reused for the DBF name only after SHPCreate has already used
                    // the original path.
                    strFilename = Path.GetFileNameWithoutExtension(strFilename) + ".dbf";
                    hDBF = ShapeLib.DBFCreate(Path.Combine(directoryName, strFilename));
                    InitializeDbfFields(hDBF, dbfRows);
                }
                int iRecord = 0;
                if (listPolygons != null)
                {
                    foreach (IPolygon iPolygon in listPolygons)
                    {
                        IGeometry geometry = (IGeometry)((IPolygon)iPolygon).Shell;
                        // length comes from the shell ring and sets both the list capacities and
                        // the vertex count handed to SHPCreateSimpleObject.
                        int length = ((IGeometry)geometry).Coordinates.Length;
                        List<double> xs = new List<double>(length);
                        List<double> ys = new List<double>(length);
                        List<double> zs = new List<double>(length);
                        foreach (Coordinate coordinate in ((IGeometry)iPolygon).Coordinates)
                        {
                            xs.Add(coordinate.X);
                            ys.Add(coordinate.Y);
                            // Without bUseZ, every Z is written as 0.0 instead of the coordinate's
                            // Z.
                            zs.Add(bUseZ ? coordinate.Z : 0.0);
                        }
                        IntPtr safeIntPtr = ShapeLib.SHPCreateSimpleObject(bUseZ ? ShapeLib.ShapeType.PolygonZ : ShapeLib.ShapeType.Polygon, length, xs.ToArray(), ys.ToArray(), zs.ToArray());
                        // Shape index -1 makes shapelib append a new record; the native object is
                        // destroyed right after it has been written.
                        ShapeLib.SHPWriteObject(hSHP, -1, safeIntPtr);
                        ShapeLib.SHPDestroyObject(safeIntPtr);
                        ++iRecord;
                    }
                }
                if (dbfRows != null)
                {
                    // DBF rows are written after all geometries and numbered from 0, so row i
                    // belongs to the i-th polygon; iRecord is reset because the geometry loop
                    // advanced it.
                    iRecord = 0;
                    foreach (IList<Triple<ShapeLib.DBFFieldType, string, object>> row in dbfRows)
                        WriteToDbf(hDBF, iRecord++, row);
                }
                return true;
            }
            finally
            {
                if (hSHP != IntPtr.Zero)
                    ShapeLib.SHPClose(hSHP);
                if (hDBF != IntPtr.Zero)
                    ShapeLib.DBFClose(hDBF);
            }
        }
        /// <summary>
        /// Writes points (PointZ when bUseZ is set) with one DBF record per point, interleaved with
        /// the geometry writes. When data is given, dbfRows must have at least as many rows as
        /// listPoints has points, since row iRecord is read for each point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WritePointShape(string strFilename, IList<IPoint> listPoints, bool bUseZ, IList<IList<Triple<Type, string, object>>> listData)
        {
            IntPtr hSHP = IntPtr.Zero;
            IntPtr hDBF = IntPtr.Zero;
            try
            {
                ShapeLib.ShapeType nShapeType = bUseZ ? ShapeLib.ShapeType.PointZ : ShapeLib.ShapeType.Point;
                hSHP = ShapeLib.SHPCreate(strFilename, nShapeType);
                if (hSHP == IntPtr.Zero)
                    return false;
                IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> dbfRows = ConvertDataToDbf(listData);
                if (dbfRows != null && dbfRows.Count > 0)
                {
                    string directoryName = Path.GetDirectoryName(strFilename);
                    strFilename = Path.GetFileNameWithoutExtension(strFilename) + ".dbf";
                    hDBF = ShapeLib.DBFCreate(Path.Combine(directoryName, strFilename));
                    InitializeDbfFields(hDBF, dbfRows);
                }
                int iRecord = 0;
                foreach (IPoint iPoint in (IEnumerable<IPoint>)listPoints)
                {
                    int length = ((IGeometry)iPoint).Coordinates.Length;
                    List<double> xs = new List<double>(length);
                    List<double> ys = new List<double>(length);
                    List<double> zs = new List<double>(length);
                    foreach (Coordinate coordinate in ((IGeometry)iPoint).Coordinates)
                    {
                        xs.Add(coordinate.X);
                        ys.Add(coordinate.Y);
                        // Z is copied from every coordinate whether or not bUseZ is set; the shape
                        // type chosen above decides the record type.
                        zs.Add(coordinate.Z);
                    }
                    IntPtr safeIntPtr = ShapeLib.SHPCreateSimpleObject(nShapeType, length, xs.ToArray(), ys.ToArray(), zs.ToArray());
                    ShapeLib.SHPWriteObject(hSHP, -1, safeIntPtr);
                    ShapeLib.SHPDestroyObject(safeIntPtr);
                    if (dbfRows != null)
                        WriteToDbf(hDBF, iRecord, dbfRows[iRecord]);
                    ++iRecord;
                }
                return true;
            }
            finally
            {
                if (hSHP != IntPtr.Zero)
                    ShapeLib.SHPClose(hSHP);
                if (hDBF != IntPtr.Zero)
                    ShapeLib.DBFClose(hDBF);
            }
        }
        /// <summary>
        /// Writes line strings as shapelib Arc records (ArcZ when bUseZ is set). Otherwise it
        /// follows the same steps as WritePointShape: one SHP object and the matching DBF row per
        /// line, in list order, with listData needing at least one row per line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WriteLineShape(string strFilename, IList<ILineString> listLines, bool bUseZ, IList<IList<Triple<Type, string, object>>> listData)
        {
            IntPtr hSHP = IntPtr.Zero;
            IntPtr hDBF = IntPtr.Zero;
            try
            {
                ShapeLib.ShapeType nShapeType = bUseZ ? ShapeLib.ShapeType.ArcZ : ShapeLib.ShapeType.Arc;
                hSHP = ShapeLib.SHPCreate(strFilename, nShapeType);
                if (hSHP == IntPtr.Zero)
                    return false;
                IList<IList<Triple<ShapeLib.DBFFieldType, string, object>>> dbfRows =
                    listData != null ? ConvertDataToDbf(listData) : null;
                if (dbfRows != null && dbfRows.Count > 0)
                {
                    string directoryName = Path.GetDirectoryName(strFilename);
                    strFilename = Path.GetFileNameWithoutExtension(strFilename) + ".dbf";
                    hDBF = ShapeLib.DBFCreate(Path.Combine(directoryName, strFilename));
                    InitializeDbfFields(hDBF, dbfRows);
                }
                int iRecord = 0;
                foreach (ILineString iLineString in (IEnumerable<ILineString>)listLines)
                {
                    int length = ((IGeometry)iLineString).Coordinates.Length;
                    List<double> xs = new List<double>(length);
                    List<double> ys = new List<double>(length);
                    List<double> zs = new List<double>(length);
                    foreach (Coordinate coordinate in ((IGeometry)iLineString).Coordinates)
                    {
                        xs.Add(coordinate.X);
                        ys.Add(coordinate.Y);
                        zs.Add(coordinate.Z);
                    }
                    IntPtr safeIntPtr = ShapeLib.SHPCreateSimpleObject(nShapeType, length, xs.ToArray(), ys.ToArray(), zs.ToArray());
                    ShapeLib.SHPWriteObject(hSHP, -1, safeIntPtr);
                    ShapeLib.SHPDestroyObject(safeIntPtr);
                    if (dbfRows != null)
                        WriteToDbf(hDBF, iRecord, dbfRows[iRecord]);
                    ++iRecord;
                }
                return true;
            }
            finally
            {
                if (hSHP != IntPtr.Zero)
                    ShapeLib.SHPClose(hSHP);
                if (hDBF != IntPtr.Zero)
                    ShapeLib.DBFClose(hDBF);
            }
        }
        /// <summary>
        /// Exposes _shapeType; the setter is private, so only this class can change it.
        /// </summary>
        public ShapeType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._shapeType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._shapeType = value;
            }
        }

        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._fileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._fileName = value;
            }
        }
        /// <summary>
        /// Counts records from the DBF when one is open, and otherwise from the SHP header via
        /// SHPGetInfo; the null bound arrays mean no extents are requested.
        /// </summary>
        public int RecordCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._dbf == IntPtr.Zero)
                {
                    int pnEntities = 0;
                    // This is only an initial value for the ref argument, which SHPGetInfo fills
                    // in.
                    ShapeLib.ShapeType pnShapeType = ShapeLib.ShapeType.PointM;
                    double[] padfMinBoundIn = (double[])null;
                    double[] padfMaxBoundIn = (double[])null;
                    ShapeLib.SHPGetInfo(this._shp, ref pnEntities, ref pnShapeType, padfMinBoundIn, padfMaxBoundIn);
                    return pnEntities;
                }
                else
                    return ShapeLib.DBFGetRecordCount(this._dbf);
            }
        }
        /// <summary>
        /// Returns 0 when no DBF is open, instead of throwing the way CheckDbf does.
        /// </summary>
        public int FieldCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._dbf == IntPtr.Zero)
                    return 0;
                else
                    return ShapeLib.DBFGetFieldCount(this._dbf);
            }
        }
        /// <summary>
        /// Closes each native handle and sets it back to zero, so a second Dispose call finds
        /// nothing to close; the string buffer from GetValue is freed last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (this._shp != IntPtr.Zero)
            {
                ShapeLib.SHPClose(this._shp);
                this._shp = IntPtr.Zero;
            }
            if (this._dbf != IntPtr.Zero)
            {
                ShapeLib.DBFClose(this._dbf);
                this._dbf = IntPtr.Zero;
            }
            if (!(this._ptrStringBuf != IntPtr.Zero))
                return;
            Marshal.FreeHGlobal(this._ptrStringBuf);
            this._ptrStringBuf = IntPtr.Zero;
        }
        /// <summary>
        /// Reads shape i, copies its X and Y vertex arrays into managed arrays and then destroys
        /// the native object. The copies are needed because padfX and padfY point into memory that
        /// SHPDestroyObject releases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetGeomCoordinates(int i, out double[] x, out double[] y)
        {
            IntPtr ptrObject = ShapeLib.SHPReadObject(this._shp, i);
            ShapeLib.SHPObject shpObject = new ShapeLib.SHPObject();
            Marshal.PtrToStructure(ptrObject, (object)shpObject);
            x = new double[shpObject.nVertices];
            y = new double[shpObject.nVertices];
            Marshal.Copy(shpObject.padfX, x, 0, shpObject.nVertices);
            Marshal.Copy(shpObject.padfY, y, 0, shpObject.nVertices);
            ShapeLib.SHPDestroyObject(ptrObject);
        }
        /// <summary>
        /// Works like the two-array overload and also copies the Z array; the Create* helpers use
        /// this overload so that every coordinate sequence carries three ordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetGeomCoordinates(int i, out double[] x, out double[] y, out double[] z)
        {
            IntPtr ptrObject = ShapeLib.SHPReadObject(this._shp, i);
            ShapeLib.SHPObject shpObject = new ShapeLib.SHPObject();
            Marshal.PtrToStructure(ptrObject, (object)shpObject);
            x = new double[shpObject.nVertices];
            y = new double[shpObject.nVertices];
            z = new double[shpObject.nVertices];
            Marshal.Copy(shpObject.padfX, x, 0, shpObject.nVertices);
            Marshal.Copy(shpObject.padfY, y, 0, shpObject.nVertices);
            Marshal.Copy(shpObject.padfZ, z, 0, shpObject.nVertices);
            ShapeLib.SHPDestroyObject(ptrObject);
        }
        /// <summary>
        /// Guard used by the column and value methods to throw when no DBF handle is open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckDbf()
        {
            if (this._dbf == IntPtr.Zero)
                throw new Exception("Invalid File: No DBF in file");
        }

        /// <summary>
        /// Reads the value at record index and column columnIndex, using the cached column types.
        /// Date, Double, Int and Logical values come straight from the matching shapelib reader. A
        /// NULL string yields null, as does any type not listed in the switch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetValue(int index, int columnIndex)
        {
            this.CheckDbf();
            if (this._arrTypes == null)
                this.FillTypes();
            ShapeLib.DBFFieldType arrType = this._arrTypes[columnIndex];
            object value = null;
            switch (arrType)
            {
                case ShapeLib.DBFFieldType.Date:
                    value = ShapeLib.DBFReadDateAttribute(this._dbf, index, columnIndex);
                    break;
                case ShapeLib.DBFFieldType.Double:
                    value = ShapeLib.DBFReadDoubleAttribute(this._dbf, index, columnIndex);
                    break;
                case ShapeLib.DBFFieldType.Int:
                    value = ShapeLib.DBFReadIntegerAttribute(this._dbf, index, columnIndex);
                    break;
                case ShapeLib.DBFFieldType.String:
                    // A nonzero result means the attribute is NULL, which leaves value null.
                    if (ShapeLib.DBFIsAttributeNULL(this._dbf, index, columnIndex) != 0)
                        break;
                    // Strings go through the shared native buffer in four steps: read, copy back,
                    // decode up to the first zero byte, and retry at double the size if the text
                    // may have been cut off.
                    int bufferSize = 256;
                    byte[] buffer = new byte[bufferSize];
                    bool complete;
                    string s;
                    do
                    {
                        complete = true;
                        if (this._ptrStringBuf == IntPtr.Zero)
                            this._ptrStringBuf = Marshal.AllocHGlobal(bufferSize);
                        ShapeLib.DBFReadStringAttribute(this._dbf, index, columnIndex, this._ptrStringBuf, bufferSize);
                        if (this._ptrStringBuf != IntPtr.Zero)
                            Marshal.Copy(this._ptrStringBuf, buffer, 0, bufferSize);
                        else
                            buffer[0] = 0;
                        int length = 0;
                        // Stops at the first zero byte, or at the end of the buffer if no
                        // terminator was copied.
                        while (length < buffer.Length && buffer[length] != 0)
                            ++length;
                        s = this._FileEncoding.GetString(buffer, 0, length);
                        // A decoded length of bufferSize - 1 or more is taken to mean the text
                        // filled the buffer. If the first read returns 255 or more characters,
                        // bufferSize becomes 512 and the read repeats; a result shorter than 511
                        // ends the loop.
                        if (s != null && s.Length >= bufferSize - 1)
                        {
                            bufferSize *= 2;
                            // The old buffer is freed before the larger one is allocated;
                            // _ptrStringBuf keeps the larger size for later calls, which still
                            // start with bufferSize at 256.
                            Marshal.FreeHGlobal(this._ptrStringBuf);
                            this._ptrStringBuf = IntPtr.Zero;
                            this._ptrStringBuf = Marshal.AllocHGlobal(bufferSize);
                            buffer = new byte[bufferSize];
                            complete = false;
                        }
                    }
                    while (!complete);
                    value = s;
                    break;
                case ShapeLib.DBFFieldType.Logical:
                    value = ShapeLib.DBFReadLogicalAttribute(this._dbf, index, columnIndex);
                    break;
            }
            return value;
        }
        /// <summary>
        /// Runs a linear search for an exact, case-sensitive name match over all fields and returns
        /// -1 when no field matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetColumnIndex(string columnName)
        {
            this.CheckDbf();
            int result = -1;
            StringBuilder pszFieldName = new StringBuilder();
            int pnWidth = -1;
            int pnDecimals = -1;
            for (int iField = 0; iField < ShapeLib.DBFGetFieldCount(this._dbf); ++iField)
            {
                ShapeLib.DBFGetFieldInfo(this._dbf, iField, pszFieldName, ref pnWidth, ref pnDecimals);
                if (pszFieldName.ToString() == columnName)
                {
                    result = iField;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Served from the type cache, which is filled on the first call; FillTypes throws first
        /// when no DBF is open, and an index outside the field range throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeLib.DBFFieldType GetColumnDataType(int ColumnIndex)
        {
            if (this._arrTypes == null)
                this.FillTypes();
            return this._arrTypes[ColumnIndex];
        }
        /// <summary>
        /// Builds _arrTypes from each field's native type letter. C, D and L map directly to
        /// String, Date and Logical, while N and any other letter take the type that
        /// DBFGetFieldInfo reports for that field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillTypes()
        {
            this.CheckDbf();
            this._arrTypes = new ShapeLib.DBFFieldType[ShapeLib.DBFGetFieldCount(this._dbf)];
            for (int index = 0; index < ShapeLib.DBFGetFieldCount(this._dbf); ++index)
            {
                ShapeLib.DBFFieldType dbfFieldType;
                
                StringBuilder strFieldNameOut = new StringBuilder();
                int nWidthOut = -1;
                int nDecimalsOut = -1;
                // The native type is converted to char so that the switch can match the type
                // letters.
                switch (Convert.ToChar(ShapeLib.DBFGetNativeFieldType(this._dbf, index)))
                {
                    case 'C':
                        dbfFieldType = ShapeLib.DBFFieldType.String;
                        break;
                    case 'D':
                        dbfFieldType = ShapeLib.DBFFieldType.Date;
                        break;
                    case 'L':
                        dbfFieldType = ShapeLib.DBFFieldType.Logical;
                        break;
                    case 'N':
                        dbfFieldType = ShapeLib.DBFGetFieldInfo(this._dbf, index, strFieldNameOut, ref nWidthOut, ref nDecimalsOut);
                        break;
                    default:
                        dbfFieldType = ShapeLib.DBFGetFieldInfo(this._dbf, index, strFieldNameOut, ref nWidthOut, ref nDecimalsOut);
                        break;
                }
                this._arrTypes[index] = dbfFieldType;
            }
        }
        /// <summary>
        /// Returns the type of the first field named ColumnName. If no field matches, the loop ends
        /// on the last field and that field's type is returned, or String when the DBF has no
        /// fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeLib.DBFFieldType GetColumnDataType(string ColumnName)
        {
            this.CheckDbf();
            StringBuilder pszFieldName = new StringBuilder();
            int pnWidth = -1;
            int pnDecimals = -1;
            ShapeLib.DBFFieldType dbfFieldType = ShapeLib.DBFFieldType.String;
            for (int index = 0; index < ShapeLib.DBFGetFieldCount(this._dbf); ++index)
            {
                dbfFieldType = ShapeLib.DBFGetFieldInfo(this._dbf, index, pszFieldName, ref pnWidth, ref pnDecimals);
                if (pszFieldName.ToString() == ColumnName)
                    break;
            }
            return dbfFieldType;
        }
        /// <summary>
        /// Walks the fields up to columnIndex and returns that field's name. An index past the end
        /// returns the last field's name, and an empty string is returned when there are no fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetColumnName(int columnIndex)
        {
            this.CheckDbf();
            StringBuilder pszFieldName = new StringBuilder();
            int pnWidth = -1;
            int pnDecimals = -1;
            for (int index = 0; index < ShapeLib.DBFGetFieldCount(this._dbf); ++index)
            {
                ShapeLib.DBFGetFieldInfo(this._dbf, index, pszFieldName, ref pnWidth, ref pnDecimals);
                if (index == columnIndex)
                    break;
            }
            return pszFieldName.ToString();
        }
        /// <summary>
        /// Returns the name and type of every field in order, or null when no DBF is open, instead
        /// of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Pair<string, ShapeLib.DBFFieldType>> GetAllColumns()
        {
            if (this._dbf == IntPtr.Zero)
                return (List<Pair<string, ShapeLib.DBFFieldType>>)null;
            int fieldCount = this.FieldCount;
            List<Pair<string, ShapeLib.DBFFieldType>> list = new List<Pair<string, ShapeLib.DBFFieldType>>(fieldCount);
            for (int index = 0; index < fieldCount; ++index)
            {
                StringBuilder pszFieldName = new StringBuilder();
                int pnWidth = -1;
                int pnDecimals = -1;
                ShapeLib.DBFFieldType dbfFieldInfo = ShapeLib.DBFGetFieldInfo(this._dbf, index, pszFieldName, ref pnWidth, ref pnDecimals);
                list.Add(new Pair<string, ShapeLib.DBFFieldType>(pszFieldName.ToString(), dbfFieldInfo));
            }
            return list;
        }
        /// <summary>
        /// Returns the raw shapelib type from the SHP header without folding it into ShapeType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeLib.ShapeType GetShapeLibShapeType()
        {
            int pnEntities = -1;
            ShapeLib.ShapeType pnShapeType = ShapeLib.ShapeType.NullShape;
            double[] padfMinBoundIn = (double[])null;
            double[] padfMaxBoundIn = (double[])null;
            ShapeLib.SHPGetInfo(this._shp, ref pnEntities, ref pnShapeType, padfMinBoundIn, padfMaxBoundIn);
            return pnShapeType;
        }
        /// <summary>
        /// Folds shapelib types into the three families. Point and MultiPoint, with or without Z,
        /// become Point; Arc and ArcZ become Line; Polygon and PolygonZ become Polygon. Every other
        /// type, such as the M variants or NullShape, returns None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeType GetShapeType()
        {
            ShapeLib.ShapeType pnShapeType1;
            
            int pnEntities = -1;
            pnShapeType1 = ShapeLib.ShapeType.NullShape;
            double[] padfMinBoundIn = (double[])null;
            double[] padfMaxBoundIn = (double[])null;
            ShapeType shapeType = ShapeType.None;
            ShapeLib.SHPGetInfo(this._shp, ref pnEntities, ref pnShapeType1, padfMinBoundIn, padfMaxBoundIn);//get layer type
            switch (pnShapeType1)
            {
                case ShapeLib.ShapeType.Point:
                case ShapeLib.ShapeType.MultiPoint:
                case ShapeLib.ShapeType.PointZ:
                case ShapeLib.ShapeType.MultiPointZ:
                    shapeType = ShapeType.Point;
                    break;
                case ShapeLib.ShapeType.Arc:
                case ShapeLib.ShapeType.ArcZ:
                    shapeType = ShapeType.Line;
                    break;
                case ShapeLib.ShapeType.Polygon:
                case ShapeLib.ShapeType.PolygonZ:
                    shapeType = ShapeType.Polygon;
                    break;
            }
            return shapeType;
        }
        /// <summary>
        /// Builds a one-element collection for shape i. The path is chosen by the Type property,
        /// not by reading the file's header, and None takes the polygon path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IGeometryCollection GetGeometryCollection(int i)
        {
            IGeometryCollection geometryCollection = (IGeometryCollection)null;
            switch (this.Type)
            {
                case ShapeType.Point:
                    geometryCollection = this.CreateGeometryCollectionFromPoint(i);
                    break;
                case ShapeType.Line:
                    geometryCollection = this.CreateGeometryCollectionFromLineString(i);
                    break;
                case ShapeType.None:
                case ShapeType.Polygon:
                    geometryCollection = this.CreateGeometryCollectionFromPolygon(i);
                    break;
            }
            return geometryCollection;
        }
        /// <summary>
        /// Every vertex of the record goes into one MultiPoint, so a single point yields a
        /// one-point MultiPoint; the sequence is created with three ordinates to carry Z.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IGeometryCollection CreateGeometryCollectionFromPoint(int index)
        {
            double[] x = (double[])null;
            double[] y = (double[])null;
            double[] z = (double[])null;
            this.GetGeomCoordinates(index, out x, out y, out z);
            ICoordinateSequence coordinates = (ICoordinateSequence)NetTopologySuite.Geometries.Geometry.DefaultFactory.CoordinateSequenceFactory.Create(x.Length, 3);
            for (int index1 = 0; index1 < x.Length; ++index1)
            {
                coordinates.SetOrdinate(index1, Ordinate.X, x[index1]);
                coordinates.SetOrdinate(index1, Ordinate.Y, y[index1]);
                coordinates.SetOrdinate(index1, Ordinate.Z, z[index1]);
            }
            IMultiPoint point = (IMultiPoint)NetTopologySuite.Geometries.Geometry.DefaultFactory.CreateMultiPoint(coordinates);
            return (IGeometryCollection)NetTopologySuite.Geometries.Geometry.DefaultFactory.CreateGeometryCollection(new IGeometry[1]
      {
        point
      });
        }
        /// <summary>
        /// Every vertex of the record goes into a single LineString, in file order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IGeometryCollection CreateGeometryCollectionFromLineString(int iIndex)
        {
            double[] x = (double[])null;
            double[] y = (double[])null;
            double[] z = (double[])null;
            this.GetGeomCoordinates(iIndex, out x, out y, out z);
            ICoordinateSequence coordinates = (ICoordinateSequence)NetTopologySuite.Geometries.Geometry.DefaultFactory.CoordinateSequenceFactory.Create(x.Length, 3);
            for (int index = 0; index < x.Length; ++index)
            {
                coordinates.SetOrdinate(index, Ordinate.X, x[index]);
                coordinates.SetOrdinate(index, Ordinate.Y, y[index]);
                coordinates.SetOrdinate(index, Ordinate.Z, z[index]);
            }
            ILineString lineString = (ILineString)NetTopologySuite.Geometries.Geometry.DefaultFactory.CreateLineString(coordinates);
            return (IGeometryCollection)NetTopologySuite.Geometries.Geometry.DefaultFactory.CreateGeometryCollection((IGeometry[])new ILineString[1]
      {
        lineString
      });
        }
        /// <summary>
        /// Every vertex of the record forms one linear ring, which becomes the shell of a polygon
        /// without holes. NetTopologySuite rejects a ring whose first and last points differ, so
        /// the record's vertices must close the ring.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IGeometryCollection CreateGeometryCollectionFromPolygon(int iIndex)
        {
            double[] x = (double[])null;
            double[] y = (double[])null;
            double[] z = (double[])null;
            this.GetGeomCoordinates(iIndex, out x, out y, out z);
            ICoordinateSequence coordinates = (ICoordinateSequence)NetTopologySuite.Geometries.Geometry.DefaultFactory.CoordinateSequenceFactory.Create(x.Length, 3);
            for (int index = 0; index < x.Length; ++index)
            {
                coordinates.SetOrdinate(index, Ordinate.X, x[index]);
                coordinates.SetOrdinate(index, Ordinate.Y, y[index]);
                coordinates.SetOrdinate(index, Ordinate.Z, z[index]);
            }
            ILinearRing linearRing = NetTopologySuite.Geometries.Geometry.DefaultFactory.CreateLinearRing(coordinates);
            IPolygon polygon = (IPolygon)NetTopologySuite.Geometries.Geometry.DefaultFactory.CreatePolygon((ILinearRing)linearRing, (ILinearRing[])null);
            return (IGeometryCollection)NetTopologySuite.Geometries.Geometry.DefaultFactory.CreateGeometryCollection((IGeometry[])new IPolygon[1]
      {
        polygon
      });
        }
    }
}
