using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;
using Shared.Core;

namespace Shared.Sqlite.Utils
{
    public static class SqliteHelper
    {
        /// <summary>
        /// The only static state in the class. It stays null until CustomSqliteConnectionBuilder
        /// stores a builder. From then on, every GetSqliteConnection call that passes the argument
        /// check goes to that builder and skips its own StateChange hookup and Open.
        /// </summary>
        private static Func<(string ConnectionString, bool UseSpatialite), DbConnection> _connectionBuilder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CustomSqliteConnectionBuilder(Func<(string ConnectionString, bool UseSpatialite), DbConnection> builder)
        {
            // Only the first non-null builder is kept, and a later call throws. Passing null
            // leaves the field null, so a later call may still register one.
            if(_connectionBuilder != null)
            {
                throw new InvalidOperationException("The connection builder already exists.");
            }
            _connectionBuilder = builder;
        }

        /// <summary>
        /// Creates and opens a connection.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="bUseSpatialite">true to spatialite... Simply use <code>connectionString.Contains("Spatialite=true")</code></param>
        /// <returns>An opened <see cref="DbConnection"/>. Don't forget to close/dispose it. </returns>
        /// <exception cref="System.ArgumentException">Argument must not be null or empty.</exception>
        /// <exception cref="System.Exception">The connection could no be opened.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbConnection GetSqliteConnection(string connectionString, bool bUseSpatialite)
        {
            // Whitespace-only strings are rejected too, before the builder is consulted, so a
            // registered builder never sees an empty connection string.
            if(string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentException("Argument must not be null or empty.");
            }

            if(_connectionBuilder != null)
            {
                // The tuple carries both arguments. Whatever the builder returns is handed back as
                // is, without the StateChange hookup or the Open call below, so opening the
                // connection and loading SpatiaLite are up to the builder.
                return _connectionBuilder((connectionString, bUseSpatialite));
            }

            SqliteConnection conn = new SqliteConnection(connectionString);

            if(bUseSpatialite)
            {
                // The handler is subscribed before Open so that it runs on the very first
                // transition to Open. It stays attached and runs again if the connection is later
                // closed and reopened, loading the extension and registering the functions anew
                // each time.
                conn.StateChange += OnStateChange;
            }

            try
            {
                // An exception thrown by OnStateChange while the state changes, such as
                // mod_spatialite not being found, surfaces from this call as well.
                conn.Open();
            }
            catch(Exception)
            {
                // Execution breaks only when a debugger is attached. `throw;` then rethrows the
                // same exception with its stack trace, so callers see the original failure.
                if(Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                throw;
            }
            return conn;
        }

        /// <summary>
        /// GetSqliteConnection attaches this handler when SpatiaLite is requested. Because it is
        /// internal, other code in the same assembly can attach it to connections made elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnStateChange(object sender, StateChangeEventArgs e)
        {
            // Every other transition, such as to Closed, is ignored.
            if(e.CurrentState != ConnectionState.Open)
            {
                return;
            }

            try
            {
                // A sender that is not a SqliteConnection makes the handler do nothing, since
                // EnableExtensions and CreateFunction exist only on that type.
                SqliteConnection conn = sender as SqliteConnection;
                if(conn != null)
                {
                    // Extension loading is switched on only for the load_extension call below and
                    // switched off again right after it. Later SQL on this connection therefore
                    // cannot call load_extension itself.
                    conn.EnableExtensions(true);

                    using(var cmd = conn.CreateCommand())
                    {
                        // The bare name, with no path or file extension, is resolved by SQLite's
                        // usual library search.
                        cmd.CommandText = $"SELECT load_extension('mod_spatialite')";
                        cmd.ExecuteNonQuery();
                    }

                    conn.EnableExtensions(false);

                    // setGeomTypeFromEWKT(dimension, geometry), which GeometryType writes with, is
                    // no SpatiaLite function: it casts the geometry to the column's dimension model
                    // through SpatiaLite's CastToXY/XYZ/XYM/XYZM.
                    conn.CreateFunction("setGeomTypeFromEWKT", (string strDimension, byte[] arrGeometry) => CastGeometry(conn, strDimension, arrGeometry));

                    // ForceSfRhr(geometry) and ForceXyz(geometry), which CleanupDatabase repairs and
                    // flattens with, are no SpatiaLite functions either: they orient polygon rings by the
                    // right-hand rule (exterior clockwise) through SpatiaLite's ST_ForcePolygonCW, and
                    // reduce an XYZM geometry to XYZ (SpatiaLite's CoordDimension gives 'XY', 'XYZ', ...,
                    // and CleanupDatabase hands over only 'XYZM'; the others stay as they are).
                    // Its RecoverGeometryColumn(table, column, srid) takes the geometry type and
                    // dimension from the stored data.
                    conn.CreateFunction("ForceSfRhr", (byte[] arrGeometry) => CallGeometryFunction(conn, "ST_ForcePolygonCW", arrGeometry));
                    conn.CreateFunction("ForceXyz", (byte[] arrGeometry) => ReduceToXyz(conn, arrGeometry));
                    // SQLite tells functions apart by name and argument count, so this
                    // three-argument registration only catches three-argument calls, such as the
                    // one in CleanupDatabase. The four-argument call inside the C#
                    // RecoverGeometryColumn and the five-argument calls in RenameColumn,
                    // DropColumn and ChangeSrid still reach SpatiaLite's own function.
                    conn.CreateFunction("RecoverGeometryColumn", (string strTable, string strColumn, long lSrid) => RecoverGeometryColumn(conn, strTable, strColumn, lSrid));
                }
            }
            catch(Exception)
            {
                // Same handling as in GetSqliteConnection: break under a debugger, then rethrow.
                if(Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                throw;
            }
        }

        /// <summary>
        /// Maps the dimension model name to a SpatiaLite cast by exact, case-sensitive match; for
        /// example, "XYM" runs CastToXYM on the geometry. Any other text, including "xyz" or null,
        /// throws ArgumentException, which fails the SQL statement that called setGeomTypeFromEWKT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] CastGeometry(SqliteConnection conn, string strDimension, byte[] arrGeometry)
        {
            string strCast;
            switch(strDimension)
            {
                case "XY": strCast = "CastToXY"; break;
                case "XYZ": strCast = "CastToXYZ"; break;
                case "XYM": strCast = "CastToXYM"; break;
                case "XYZM": strCast = "CastToXYZM"; break;
                default: throw new ArgumentException("Unknown dimension model: " + strDimension);
            }

            return CallGeometryFunction(conn, strCast, arrGeometry);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] CallGeometryFunction(SqliteConnection conn, string strFunction, byte[] arrGeometry)
        {
            using(var cmd = conn.CreateCommand())
            {
                // The function name goes into the SQL text, so it must be a plain SpatiaLite
                // function name; the callers in this class pass only fixed ones. The geometry goes
                // in as a parameter, and a null array becomes SQL NULL.
                cmd.CommandText = $"SELECT {strFunction}(@geometry)";
                cmd.AddParameter("@geometry", (object)arrGeometry ?? DBNull.Value);
                // A NULL or non-blob result turns into null through the as-cast.
                return cmd.ExecuteScalar() as byte[];
            }
        }

        /// <summary>
        /// The dimension test and the cast run in one statement on the same parameter. A geometry
        /// that is not XYZM comes back unchanged, and null stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ReduceToXyz(SqliteConnection conn, byte[] arrGeometry)
        {
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT CASE WHEN CoordDimension(@geometry) = 'XYZM' THEN CastToXYZ(@geometry) ELSE @geometry END";
                cmd.AddParameter("@geometry", (object)arrGeometry ?? DBNull.Value);
                return cmd.ExecuteScalar() as byte[];
            }
        }

        /// <summary>
        /// Registers the column with SpatiaLite's RecoverGeometryColumn under the SRID given and
        /// the type and dimension of its first geometry ("POINT Z" is given as POINTZ).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long RecoverGeometryColumn(SqliteConnection conn, string strTable, string strColumn, long lSrid)
        {
            using(var cmd = conn.CreateCommand())
            {
                // The type subquery needs the table and column as quoted identifiers, while
                // SpatiaLite's function takes them as text values, so each name is passed both
                // ways. For example, a first non-null value of type "MULTIPOLYGON Z" becomes
                // "MULTIPOLYGONZ". If the column holds no non-null value, the subquery gives NULL
                // as the type. The scalar result is converted to long and returned to SQL.
                cmd.CommandText = $"SELECT RecoverGeometryColumn(@table, @geometry, @srid, (SELECT Replace(GeometryType({QuoteIdentifier(strColumn)}), ' ', '') FROM {QuoteIdentifier(strTable)} WHERE {QuoteIdentifier(strColumn)} IS NOT NULL LIMIT 1))";
                cmd.AddParameter("@table", strTable);
                cmd.AddParameter("@geometry", strColumn);
                cmd.AddParameter("@srid", lSrid);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Runs SpatiaLite's InitSpatialMetadata, which creates metadata tables such as
        /// spatial_ref_sys and geometry_columns; IsSridSupported, GetGeometryInfo and the cleanup
        /// methods query these. The connection must already have the extension loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeSpatialiteDb(DbConnection connection)
        {
            using(var cmd = connection.CreateCommand())
            {
                cmd.CommandText = $"SELECT InitSpatialMetadata()";
                cmd.ExecuteNonQuery();
            }
        }

        private static string QuoteIdentifier(string strName)
        {
            // Wraps the name in double quotes and doubles any quote inside, so my"col becomes
            // "my""col" and any name goes into SQL text as a single identifier. A null name throws
            // NullReferenceException.
            return "\"" + strName.Replace("\"", "\"\"") + "\"";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddParameter(this IDbCommand cmd, string strName, object value)
        {
            // Works on any IDbCommand through the provider's own parameter object. The value is
            // stored as given, so callers that may pass null must convert it to DBNull.Value
            // themselves, as CallGeometryFunction does.
            IDbDataParameter para = cmd.CreateParameter();
            para.ParameterName = strName;
            para.Value = value;
            cmd.Parameters.Add(para);
        }

        /// <summary>
        /// The result column is looked up by name; SQLite names an unaliased expression column
        /// after its text, here "spatialite_version()". The loop returns on the first row, and null
        /// comes back only if the query yields no row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpatialiteDbVersion(IDbConnection conn)
        {
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"SELECT spatialite_version()";
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        return reader.GetString(reader.GetOrdinal("spatialite_version()"));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same query as GetSpatialiteDbVersion but reads the value by position 0 instead
        /// of by column name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpatialiteExtensionVersion(IDbConnection conn)
        {
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"SELECT spatialite_version()";
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        return reader.GetString(0);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Compares dot-separated versions part by part as integers, with an absent part counting
        /// as 0. So "4.3" and "4.3.0" give 0, "4.10" against "4.9" gives a positive value (10 &gt;
        /// 9, not a text comparison), and "4.3" against "5.0" gives a negative one. A non-numeric
        /// part such as "3a" throws FormatException, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CompareVersion(string a, string b)
        {
            string[] partsA = a.Split('.');
            string[] partsB = b.Split('.');

            if(partsA.Length == 0 || partsB.Length == 0)
            {
                throw new InvalidDataException("Invalid version");
            }

            int i = 0;
            while(true)
            {
                // The loop ends here once both part lists are used up; until then, the shorter
                // list supplies zeros.
                if(partsA.Length == i && partsB.Length == i)
                {
                    return 0;
                }

                var x = partsA.Length <= i ? 0 : Convert.ToInt32(partsA[i], CultureInfo.InvariantCulture);
                var y = partsB.Length <= i ? 0 : Convert.ToInt32(partsB[i], CultureInfo.InvariantCulture);

                int r = x.CompareTo(y);
                if(r != 0)
                {
                    return r;
                }
                if(partsA.Length <= i && partsB.Length <= i)
                {
                    return 0;
                }

                i += 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSridSupported(IDbConnection conn, int iSrid)
        {
            using(var cmd = conn.CreateCommand())
            {
                // The SRID is an int, so formatting it into the SQL text adds nothing but digits
                // and a possible minus sign. The result is true when spatial_ref_sys holds at
                // least one row for that SRID.
                cmd.CommandText = $"SELECT * FROM spatial_ref_sys WHERE srid={iSrid.ToString()}";
                using(var reader = cmd.ExecuteReader())
                {
                    return reader.Read();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ShiftGeometries(IDbConnection conn, string strTable, string strGeometry, double dX, double dY, double dZ)
        {
            bool result = false;
            using(var cmd = conn.CreateCommand())
            {
                // ShiftCoords is applied to every row of the table. The offsets are written with
                // the invariant culture, so 1.5 goes into the SQL as 1.5; under a comma-decimal
                // culture it would become 1,5, which SQL would read as two arguments.
                cmd.CommandText = $"UPDATE {QuoteIdentifier(strTable)} SET {QuoteIdentifier(strGeometry)} = ShiftCoords({QuoteIdentifier(strGeometry)},{dX.ToString(CultureInfo.InvariantCulture)},{dY.ToString(CultureInfo.InvariantCulture)})";
                cmd.ExecuteScalar();
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<string> GetTablesWithGeometryColumn(IDbConnection conn)
        {
            List<string> vTables = new List<string>();
            using(var cmd = conn.CreateCommand())
            {
                // A table with several geometry columns has several rows in geometry_columns. The
                // Contains check below keeps each table name once, in the order read.
                cmd.CommandText = $"SELECT f_table_name FROM  geometry_columns";
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        string table = reader.GetString(0);
                        if(!vTables.Contains(table))
                        {
                            vTables.Add(table);
                        }
                    }
                }
            }
            return vTables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakeValidColumnName(string strColumnName)
        {
            // A name that already passes the test is returned untouched, even with leading or
            // trailing spaces, because trimming happens only on the repair path.
            if(TestValidColumnName(strColumnName))
            {
                return strColumnName;
            }
            strColumnName = strColumnName.Trim();
            // Only the first character is replaced, so "3D_Hoehe" becomes "_D_Hoehe". An empty
            // string fails the test, reaches this index and throws IndexOutOfRangeException.
            if(char.IsDigit(strColumnName[0]))
            {
                char[] name = strColumnName.ToCharArray();
                name[0] = '_';
                strColumnName = new string(name);
            }
            strColumnName = CoreTools.MakeValidFilename(strColumnName);
            // These replacements run on the text MakeValidFilename returns. Each '-' and each
            // space becomes "__", while '.', '=' and an apostrophe become '_', and the
            // superscripts and degree sign are spelled out; text "a-b c" at this point becomes
            // "a__b__c".
            strColumnName = strColumnName.Replace("-", "__");
            strColumnName = strColumnName.Replace(".", "_");
            strColumnName = strColumnName.Replace("=", "_");
            strColumnName = strColumnName.Replace("'", "_");
            strColumnName = strColumnName.Replace(" ", "__");
            strColumnName = strColumnName.Replace("²", "_hoch2");
            strColumnName = strColumnName.Replace("³", "_hoch3");
            strColumnName = strColumnName.Replace("°", "_Grad");
            return strColumnName;
        }

        /// <summary>
        /// A name is valid when it is non-empty, does not start with a digit, and contains none of
        /// the platform's invalid file-name and path characters nor ä, ü, ö or ß. Characters are
        /// lowercased first, so Ä, Ü and Ö are caught as well. The invalid-character sets come from
        /// System.IO.Path and differ by operating system; characters such as '-', '.' and space
        /// pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TestValidColumnName(string strColumnName)
        {
            if(string.IsNullOrEmpty(strColumnName))
            {
                return false;
            }
            if(char.IsDigit(strColumnName[0]))
            {
                return false;
            }
            List<char> chars = new List<char>();
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            char[] invalidPathChars = System.IO.Path.GetInvalidPathChars();
            chars.AddRange(invalidFileNameChars);
            chars.AddRange(invalidPathChars);
            chars.AddRange(new char[] { 'ä', 'ü', 'ö', 'ß' });
            foreach(char c in strColumnName)
            {
                char normal = char.ToLower(c);
                if(chars.Contains(normal))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Several names share one value; TEXT, FieldTypeString and Text are all 1, so comparisons
        /// treat them as one member, and ToString on such a value may print any of the names. Only
        /// FLOAT (7) and GEOMETRY (8) have values of their own, and NormalizeTypeName never returns
        /// them.
        /// </summary>
        public enum FieldDataType
        {
            Unknown = 0,
            Text = 1,
            Integer = 2,
            Double = 3,
            Binary = 4,
            DateTime = 5,
            Boolean = 6,
            // The names the vector tool's schema form uses for the same types.
            FieldTypeString = Text, FieldTypeInt32 = Integer, FieldTypeDouble = Double, FieldTypeBlob = Binary,
            FieldTypeDateTime = DateTime, FieldTypeBoolean = Boolean,
            // The column types its new-field dialog offers, under their SQL names (an icon is kept as a blob);
            // FLOAT and GEOMETRY have no column type of their own here.
            TEXT = Text, REAL = Double, DATE = DateTime, ICON = Binary, FLOAT = 7, GEOMETRY = 8
        }

        /// <summary>
        /// The SQL column types the schema form adds columns with (each reads back as its
        /// <see cref="FieldDataType"/> through <see cref="NormalizeTypeName"/>).
        /// </summary>
        public const string FieldTypeString = "TEXT", FieldTypeInt32 = "INTEGER", FieldTypeDouble = "NUMERIC",
            FieldTypeDateTime = "DATETIME", FieldTypeBoolean = "BOOLEAN", FieldTypeBlob = "BLOB";

        /// <summary>
        /// The type name is lowercased and tested by substring, and the first matching branch wins,
        /// so branch order decides. "VARCHAR(20)" gives Text, "NUMERIC" Double, "BIGINT" Integer,
        /// "BLOB" Binary, "BOOLEAN" Boolean and "DATETIME" DateTime. A name matching none gives
        /// Unknown, and a null type throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FieldDataType NormalizeTypeName(string strType)
        {
            strType = strType.ToLower();
            if(strType.Contains("varchar") || strType.Contains("char") || strType.Contains("text"))
            {
                return FieldDataType.Text;
            }
            else if(strType.Contains("numeric") || strType.Contains("decimal"))
            {
                return FieldDataType.Double;
            }
            else if(strType.Contains("int") || strType.Contains("tinyint") || strType.Contains("smallint"))
            {
                return FieldDataType.Integer;
            }
            else if(strType.Contains("blob") || strType.Contains("bin") || strType.Contains("feature_"))
            {
                return FieldDataType.Binary;
            }
            else if(strType.Contains("boolean"))
            {
                return FieldDataType.Boolean;
            }
            else if(strType.Contains("date"))
            {
                return FieldDataType.DateTime;
            }
            return FieldDataType.Unknown;
        }

        /// <summary>
        /// Declared geometry type names count regardless of the table. Blob-like declarations count
        /// only if the column is the table's registered geometry column, and any other type gives
        /// false. conn and strTable are used only on the blob path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsGeomType(IDbConnection conn, string strTable, string strName, string strColumnType)
        {
            switch(strColumnType.ToUpper())
            {
                case "POINT":
                case "LINESTRING":
                case "POLYGON":
                case "MULTIPOINT":
                case "MULTILINESTRING":
                case "MULTIPOLYGON":
                case "GEOMETRYCOLLECTION":
                case "CIRCULARSTRING":
                case "COMPOUNDCURVE":
                case "CURVEPOLYGON":
                case "MULTICURVE":
                case "MULTISURFACE":
                case "CURVE":
                case "SURFACE":
                case "POLYHEDRALSURFACE":
                case "TIN":
                case "TRIANGLE":
                case "GEOMCOLLECTION":
                case "GEOMETRY":
                    return true;
                case "BLOB":
                case "BINARY":
                case "VARBINARY":
                    {
                        string col, dim, type;
                        // GetGeometryInfo reports only the table's first geometry_columns row, so
                        // only that column's name is compared, ignoring case.
                        if(GetGeometryInfo(conn, strTable, out col, out type, out dim))
                        {
                            if(col.Equals(strName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                default:
                    break;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBinaryType(string strColumnType)
        {
            // Exact match after lowercasing: "BLOB" and "VarBinary" count, but a sized declaration
            // such as "BINARY(16)" does not.
            switch(strColumnType.ToLower())
            {
                case "blob":
                case "binary":
                case "varbinary":
                    return true;
                default:
                    break;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<(string Name, string Type)> GetTableColumns(this IDbConnection conn, string strTable, bool bFilterGeo = false, bool bFilterBinary = false, bool bFilterPrimaryKey = false)
        {
            List<(string Name, string Type)> vResult = new List<(string Name, string Type)>();
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"PRAGMA table_info({QuoteIdentifier(strTable)})";
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        string name = reader.GetString(1);
                        string type = reader.GetString(2);
                        int pk = reader.GetInt32(5);

                        // The three filters are independent, and a column is left out as soon as
                        // any enabled filter matches. With bFilterGeo, a blob column triggers
                        // further queries on the same connection while this reader is still open.
                        if(bFilterGeo)
                        {
                            if(IsGeomType(conn, strTable, name, type))
                            {
                                continue;
                            }
                        }

                        if(bFilterBinary)
                        {
                            if(IsBinaryType(type))
                            {
                                continue;
                            }
                        }

                        if(bFilterPrimaryKey)
                        {
                            if(pk > 0)
                            {
                                continue;
                            }
                        }

                        vResult.Add((name, type));
                    }
                }
            }
            return vResult;
        }

        /// <summary>
        /// Every row is scanned and the last column with pk &gt; 0 wins. For a composite key, this
        /// returns whichever key column comes last in the table's column order; a table without a
        /// declared primary key gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPrimaryKeyName(this IDbConnection conn, string strTable)
        {
            string result = null;
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"PRAGMA table_info({QuoteIdentifier(strTable)})";
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        string name = reader.GetString(1);
                        string type = reader.GetString(2);
                        int pk = reader.GetInt32(5);
                        if(pk > 0)
                        {
                            result = name;
                        }
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetGeometryInfo(IDbConnection conn, string strTable, out string strGeometryColumn, out string strGeometryType, out string strGeometryDimension)
        {
            // The out parameters are set to empty strings up front, so callers get "" rather than
            // null whenever false is returned.
            strGeometryColumn = strGeometryType = strGeometryDimension = string.Empty;

            // Without SpatiaLite metadata there is no geometry_columns table and the query below
            // would fail, so the method returns false first.
            if(!HasTable(conn, "geometry_columns"))
            {
                return false;
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM geometry_columns WHERE f_table_name=@table";
                cmd.AddParameter("@table", strTable);
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        // Columns are read by position in SpatiaLite's geometry_columns layout:
                        // table name, geometry column, geometry type, coordinate dimension, srid.
                        // Type and dimension go through GetValue().ToString() because they may be
                        // stored as integers, such as 1001 instead of a type name. Only the first
                        // matching row is used.
                        strGeometryColumn = reader.GetString(1);
                        strGeometryType = reader.GetValue(2).ToString();
                        strGeometryDimension = reader.GetValue(3).ToString();
                        return true;
                    }
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetGeometryInfoEx(this IDbConnection conn, string strTable, out string strGeometryColumn, out string strGeometryType, out string strGeometryDimension, out int iSrid)
        {
            strGeometryColumn = strGeometryType = strGeometryDimension = string.Empty;
            iSrid = 0;

            if(!HasTable(conn, "geometry_columns"))
            {
                return false;
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM geometry_columns WHERE f_table_name=@table";
                cmd.AddParameter("@table", strTable);
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        strGeometryColumn = reader.GetString(1);
                        strGeometryType = reader.GetValue(2).ToString();
                        strGeometryDimension = reader.GetValue(3).ToString();
                        // Convert.ToInt32 accepts the srid whether the provider returns it as a
                        // long or another numeric type.
                        iSrid = Convert.ToInt32(reader.GetValue(4));
                        return true;
                    }
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasTable(IDbConnection conn, string strTable)
        {
            // Only real tables match; views and indexes in sqlite_master are excluded. The method
            // returns true as soon as one row exists.
            var cmdText = "SELECT name FROM sqlite_master WHERE type= 'table' AND name = @name";
            using(var c = conn.CreateCommand())
            {
                c.CommandText = cmdText;
                c.AddParameter("@name", strTable);
                using(IDataReader reader = c.ExecuteReader())
                {
                    return reader.Read();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DropTables(IEnumerable<string> tables, IDbConnection conn)
        {
            // For each table, only its rows in SpatiaLite's four per-table metadata tables are
            // deleted; the table itself and its data are not touched here. Each delete runs as a
            // separate statement with no transaction, so if one fails, for example because a
            // metadata table does not exist, the earlier deletes stay done and the rest are
            // skipped.
            foreach(var table in tables)
            {
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "delete from geometry_columns where f_table_name = @table";
                    cmd.AddParameter("@table", table);
                    cmd.ExecuteNonQuery();
                }
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "delete from geometry_columns_auth where f_table_name = @table";
                    cmd.AddParameter("@table", table);
                    cmd.ExecuteNonQuery();
                }
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "delete from geometry_columns_field_infos where f_table_name = @table";
                    cmd.AddParameter("@table", table);
                    cmd.ExecuteNonQuery();
                }
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "delete from geometry_columns_statistics where f_table_name = @table";
                    cmd.AddParameter("@table", table);
                    cmd.ExecuteNonQuery();
                }
            }
            using(var cmd = conn.CreateCommand())
            {
                // This clears all of views_geometry_columns for every view, not only views over
                // the listed tables, and it runs even when the list is empty.
                cmd.CommandText = $"delete from views_geometry_columns";
                cmd.ExecuteNonQuery();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddColumn(this IDbConnection conn, string strTableName, string strColumnName, string strType, object oDefault)
        {
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"PRAGMA table_info({QuoteIdentifier(strTableName)})";
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        // A column counts as existing only if both its name and its declared type
                        // match exactly and case-sensitively. A column with the same name but
                        // another type goes on to the ALTER TABLE, which SQLite then rejects as a
                        // duplicate column.
                        if(strColumnName.Equals(reader.GetValue(1)) && strType.Equals(reader.GetValue(2)))
                        {
                            return false;
                        }
                    }
                }
            }
            using(var cmd = conn.CreateCommand())
            {
                if(oDefault != null)
                {
                    // strType and the default go into the SQL text as they are, so a text default
                    // must arrive already quoted, such as "'none'", while 0 becomes DEFAULT 0. The
                    // default's ToString uses the current culture.
                    cmd.CommandText = $"ALTER TABLE {QuoteIdentifier(strTableName)} ADD COLUMN {QuoteIdentifier(strColumnName)} {strType} DEFAULT {(oDefault != null ? oDefault.ToString() : null)}";
                }
                else
                {
                    cmd.CommandText = $"ALTER TABLE {QuoteIdentifier(strTableName)} ADD COLUMN {QuoteIdentifier(strColumnName)} {strType}";
                }
                cmd.ExecuteNonQuery();
            }
            // true means the column was added; false only means it already existed with the same
            // type.
            return true;
        }

        /// <summary>
        /// Renames a table column with Sqlite. But, it's important to note, there is no native support at this time to perform the rename. It is not a bug in the Sqlite, or the provider but rather in the Sqlite engine itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RenameColumn(IDbConnection conn, string strTableName, string strOldName, string strNewName)
        {
            // Recreates the table as "<table>_Back" from its stored CREATE statement with the
            // column renamed, copies the rows, drops the original, renames the copy back, and
            // re-registers the geometry column and spatial index. Anything thrown from the row
            // copy onward makes the method return false.
            string strBackupName = strTableName + "_Back";
            string strSql = string.Empty;

            using(var cmd = conn.CreateCommand())
            {
                // sqlite_master keeps the CREATE statement text as it was written. If the table
                // does not exist, strSql stays empty and the IndexOf below throws
                // ArgumentOutOfRangeException.
                cmd.CommandText = "select sql from sqlite_master where tbl_name = @table and type='table'";
                cmd.AddParameter("@table", strTableName);
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        strSql = reader.GetString(0);
                    }
                }
            }

            // Only the table's own name, the first after "CREATE TABLE", becomes the copy's: a column's name may hold it.
            int iName = strSql.IndexOf(strTableName, "CREATE TABLE".Length, StringComparison.Ordinal);
            // For "CREATE TABLE roads (id INTEGER, "roads_len" REAL)", the first "roads" found
            // after position 12 is the table name, giving "CREATE TABLE roads_Back (...)". Quotes
            // around the name stay in place.
            strSql = strSql.Substring(0, iName) + strBackupName + strSql.Substring(iName + strTableName.Length);
            // The old column name is renamed in the copy's definition as the stored CREATE statement writes it:
            // [old], "old" (AddColumn, the text import) or 'old' (ogr2ogr).
            foreach(string strQuotedOld in new[] { "[" + strOldName + "]", QuoteIdentifier(strOldName), "'" + strOldName + "'" })
                strSql = strSql.Replace(strQuotedOld, QuoteIdentifier(strNewName));

            // Creates the empty copy with the renamed column before any rows move.
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }
            // Primary key columns are left out of the copy, so the copy assigns their values
            // itself; an INTEGER PRIMARY KEY gets fresh rowids.
            List<(string Name, string Type)> vCols = GetTableColumns(conn, strTableName, false, false, true);
            string strColSql = string.Empty;
            List<string> vNewCols = new List<string>();
            foreach((string Name, string Type) vCol in vCols)
            {
                if(vCol.Name == strNewName)
                {
                    return false; // new col name already exists.
                }

                if(string.IsNullOrEmpty(strColSql))
                {
                    strColSql = QuoteIdentifier(vCol.Name);
                }
                else
                {
                    strColSql += "," + QuoteIdentifier(vCol.Name);
                }

                // The select list keeps the original names and the insert list takes the new ones,
                // in the same positions. With columns id (key), name and old, renaming old to
                // height gives select "name","old" into "name","height".
                vNewCols.Add(vCol.Name.Equals(strOldName, StringComparison.Ordinal) ? strNewName : vCol.Name);
            }

            string strNewColSql = string.Empty;
            foreach(string col in vNewCols)
            {
                if(string.IsNullOrEmpty(strNewColSql))
                {
                    strNewColSql = QuoteIdentifier(col);
                }
                else
                {
                    strNewColSql += "," + QuoteIdentifier(col);
                }
            }

            try
            {
                string strRun = "insert into " + QuoteIdentifier(strBackupName) + "(" + strNewColSql + ") select " + strColSql + " FROM " + QuoteIdentifier(strTableName);
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strRun;
                    cmd.ExecuteNonQuery();
                }

                // The geometry registration is read while the original table still exists, to be
                // handed to RecoverGeometryColumn after the rename. For a table without a
                // registration, the outs stay empty and 0, and those values are what is passed on.
                GetGeometryInfoEx(conn, strTableName, out string strGeometry, out string type, out string dim, out int srid);

                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = $"DROP TABLE {QuoteIdentifier(strTableName)}";
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = $"ALTER TABLE {QuoteIdentifier(strBackupName)} RENAME TO {QuoteIdentifier(strTableName)}";
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    // This call has five arguments, so it reaches SpatiaLite's own function, not
                    // the three-argument one that OnStateChange registers.
                    cmd.CommandText = "SELECT RecoverGeometryColumn(@table, @geometry, @srid, @type, @dim);";
                    cmd.AddParameter("@table", strTableName);
                    cmd.AddParameter("@geometry", strGeometry);
                    cmd.AddParameter("@srid", srid);
                    cmd.AddParameter("@type", type);
                    cmd.AddParameter("@dim", dim);
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    // The spatial index is created again for the renamed table's geometry column.
                    cmd.CommandText = "SELECT CreateSpatialIndex(@table, @geometry)";
                    cmd.AddParameter("@table", strTableName);
                    cmd.AddParameter("@geometry", strGeometry);
                    cmd.ExecuteNonQuery();
                }
            }
            catch(Exception)
            {
                if(Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DropColumn(IDbConnection conn, string strTableName, string strDropColumn)
        {
            // Follows the same copy, drop and rename procedure as RenameColumn, but cuts the
            // column definition out of the copy's CREATE statement. Errors from the row copy
            // onward are rethrown instead of turned into false.
            string strBackupName = $"{strTableName}_Back";
            string strSql = string.Empty;

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "select sql from sqlite_master where tbl_name = @table and type='table'";
                cmd.AddParameter("@table", strTableName);
                using(var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        strSql = reader.GetString(0);
                    }
                }
            }

            // Only the table's own name, the first after "CREATE TABLE", becomes the copy's: a column's name may hold it.
            int iName = strSql.IndexOf(strTableName, "CREATE TABLE".Length, StringComparison.Ordinal);
            strSql = strSql.Substring(0, iName) + strBackupName + strSql.Substring(iName + strTableName.Length);
            strSql = strSql.Replace(", CONSTRAINT[sqlite_autoindex_Parcelles_1] PRIMARY KEY([ROWID])", "");
            strSql = strSql.Replace("PRIMARY KEY AUTOINCREMENT NOT NULL,", "");

            // The column is searched as [name], then "name", then 'name', each ignoring case. A
            // name written without quotes is not found, so nothing is cut and the copy keeps that
            // column, which then gets no values copied into it.
            string drop = $"[{strDropColumn}]";
            // SQLite names are caseless; ogr2ogr writes its geometry column as "GEOMETRY" and its other columns as 'name'
            int p = strSql.IndexOf(drop, StringComparison.OrdinalIgnoreCase);
            if(p < 0) p = strSql.IndexOf(QuoteIdentifier(strDropColumn), StringComparison.OrdinalIgnoreCase);
            if(p < 0) p = strSql.IndexOf($"'{strDropColumn}'", StringComparison.OrdinalIgnoreCase);
            if(p >= 0)
            {
                // The definition is removed from the comma before it up to the next comma, or up
                // to the closing parenthesis for the last column. So "(a INT, [b] TEXT, c REAL)"
                // loses ", [b] TEXT" and becomes "(a INT, c REAL)", and "(a INT, [c] REAL)"
                // becomes "(a INT)".
                int pi = strSql.LastIndexOf(',', p, p);
                int p2 = strSql.IndexOf(',', p);
                if(p2 < 0)
                {
                    p2 = strSql.IndexOf(')', p);
                }

                // With no comma before it, the column is the first one, so the cut starts at the
                // name and includes the comma after it; "([a] INT, b TEXT)" becomes "( b TEXT)".
                if(pi < 0)
                {
                    pi = p;
                    if(p2 >= 0 && strSql[p2] == ',')
                    {
                        p2 += 1;
                    }
                }

                strSql = strSql.Remove(pi, p2 - pi);
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }
            // The kept columns are the non-key columns other than the dropped one, compared
            // ignoring case. Their names are the same in both tables, so one list serves as both
            // insert and select list.
            List<(string Name, string Type)> vCols = GetTableColumns(conn, strTableName, false, false, true);
            List<string> vKeptCols = new List<string>();
            foreach((string Name, string Type) vCol in vCols)
            {
                if(vCol.Name.Equals(strDropColumn, StringComparison.OrdinalIgnoreCase) == false)
                {
                    vKeptCols.Add(vCol.Name);
                }
            }

            string strColSql = string.Empty;
            foreach(string col in vKeptCols)
            {
                if(string.IsNullOrEmpty(strColSql))
                {
                    strColSql = QuoteIdentifier(col);
                }
                else
                {
                    strColSql += "," + QuoteIdentifier(col);
                }
            }

            try
            {
                string strRun = "insert into " + QuoteIdentifier(strBackupName) + "(" + strColSql + ") select " + strColSql + " FROM " + QuoteIdentifier(strTableName);
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strRun;
                    cmd.ExecuteNonQuery();
                }

                // As in RenameColumn, the registration is read before the original table is
                // dropped.
                GetGeometryInfoEx(conn, strTableName, out string strGeo, out string type, out string dim, out int srid);

                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = $"DROP TABLE {QuoteIdentifier(strTableName)}";
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = $"ALTER TABLE {QuoteIdentifier(strBackupName)} RENAME TO {QuoteIdentifier(strTableName)}";
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT RecoverGeometryColumn(@table, @geometry, @srid, @type, @dim);";
                    cmd.AddParameter("@table", strTableName);
                    cmd.AddParameter("@geometry", strGeo);
                    cmd.AddParameter("@srid", srid);
                    cmd.AddParameter("@type", type);
                    cmd.AddParameter("@dim", dim);
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT CreateSpatialIndex(@table, @geometry)";
                    cmd.AddParameter("@table", strTableName);
                    cmd.AddParameter("@geometry", strGeo);
                    cmd.ExecuteNonQuery();
                }
            }
            catch(Exception)
            {
                if(Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                // The exception is rethrown after any debugger break, and steps already run are
                // not undone.
                throw;
            }
        }

        /// <summary>
        /// Updates the srid of every geometry_columns row for the table, whatever the column, then
        /// relabels each stored geometry with SpatiaLite's SetSrid, which changes only the SRID tag
        /// and not the coordinates. The metadata and the data are changed by two separate
        /// statements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSrid(int iSrid, IDbConnection conn, string strTableName, string strGeometryColumn)
        {
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"UPDATE geometry_columns SET srid = {iSrid.ToString()} WHERE f_table_name = @table";
                cmd.AddParameter("@table", strTableName);
                cmd.ExecuteNonQuery();
            }
            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"UPDATE {QuoteIdentifier(strTableName)} SET {QuoteIdentifier(strGeometryColumn)} = SetSrid({QuoteIdentifier(strGeometryColumn)}, {iSrid.ToString()})";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reprojects into a new column "&lt;column&gt;_temp" (geom becomes geom_temp) with
        /// Transform, which uses each geometry's own stored SRID as its source. It then registers
        /// and indexes the new column, disables and discards the old one, and drops it with
        /// DropColumn. The returned name is the table's geometry column from then on, so callers
        /// must switch to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ChangeSrid(int iModelSrid, int iSourceSrid, IDbConnection conn, string strTableName, string strGeometryColumn, string strGeometryType, string strDimension)
        {
            string geoColNew = strGeometryColumn + "_temp";

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"ALTER TABLE {QuoteIdentifier(strTableName)} ADD COLUMN {QuoteIdentifier(geoColNew)} BLOB";
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"UPDATE {QuoteIdentifier(strTableName)} SET {QuoteIdentifier(geoColNew)} = Transform({QuoteIdentifier(strGeometryColumn)}, {iModelSrid.ToString()})";
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                // The metadata may hold SpatiaLite 4's numeric codes (1001 = POINT XYZ), which
                // RecoverGeometryColumn refuses: it takes the names.
                int iCode;
                if (int.TryParse(strGeometryType, out iCode))
                {
                    // The thousands digit gives the dimension and the remainder gives the type:
                    // 2006 yields MULTIPOLYGON with XYM, and 2 yields LINESTRING with XY. A code
                    // of 4000 or more, or one whose remainder is above 7, throws
                    // IndexOutOfRangeException.
                    strGeometryType = new[] { "GEOMETRY", "POINT", "LINESTRING", "POLYGON", "MULTIPOINT", "MULTILINESTRING", "MULTIPOLYGON", "GEOMETRYCOLLECTION" }[iCode % 1000];
                    strDimension = new[] { "XY", "XYZ", "XYM", "XYZM" }[iCode / 1000];
                }
                // The new column is registered under the target SRID, with type and dimension
                // passed as text.
                cmd.CommandText = $"SELECT RecoverGeometryColumn(@table, @geometry, {iModelSrid.ToString()}, @type, @dim)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", geoColNew);
                cmd.AddParameter("@type", strGeometryType);
                cmd.AddParameter("@dim", strDimension);
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT CreateSpatialIndex(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", geoColNew);
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                // The old column's index is disabled before its registration is discarded;
                // DropColumn then removes the column itself.
                cmd.CommandText = "SELECT DisableSpatialIndex(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                // The original column is no longer registered once the new one holds the data.
                cmd.CommandText = "SELECT DiscardGeometryColumn(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            // The original column's index and registration are given up above, and DropColumn
            // rebuilds the whole table, only after the new column holds the reprojected data.
            DropColumn(conn, strTableName, strGeometryColumn);

            strGeometryColumn = geoColNew;
            return strGeometryColumn;
        }

        /// <summary>
        /// Runs a fixed sequence of SpatiaLite statements on one table: optional repair, index
        /// disabling and pruning, optional reduction to XYZ, re-registration through the
        /// three-argument RecoverGeometryColumn, and index creation. After that come optional
        /// casting to single geometries, index creation again, optional removal of the DXF column,
        /// and VACUUM. ForceSfRhr, ForceXyz and the three-argument RecoverGeometryColumn exist only
        /// on a connection set up by OnStateChange. Each statement runs on its own, without a
        /// transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CleanupDatabase(this IDbConnection conn, string strTableName, string strGeometryColumn, int iModelSrid, bool bCastToXyz, bool bCastToSingle, bool bDxfCleanup, bool bRepairGeometry)
        {
            // The quoted forms go into the SQL text, while the raw names go into SpatiaLite's
            // functions as parameter values.
            string strTable = QuoteIdentifier(strTableName);
            string strGeometry = QuoteIdentifier(strGeometryColumn);

            if(bRepairGeometry)
            {
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = $"UPDATE {strTable} SET {strGeometry} = MakeValid({strGeometry}) WHERE NOT {strGeometry} IS IsValid({strGeometry})";
                    cmd.ExecuteNonQuery();
                }

                using(var cmd = conn.CreateCommand())
                {
                    // This runs on every row, not only on the rows just repaired.
                    cmd.CommandText = $"UPDATE {strTable} SET {strGeometry} = ForceSfRhr({strGeometry})";
                    cmd.ExecuteNonQuery();
                }
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT DisableSpatialIndex(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                // The index table name follows SpatiaLite's idx_<table>_<column> naming, such as
                // idx_roads_geom, and is quoted as a whole.
                cmd.CommandText = $"DELETE FROM {QuoteIdentifier("idx_" + strTableName + "_" + strGeometryColumn)} WHERE pkid not in (select pkid FROM {strTable})";
                cmd.ExecuteNonQuery();
            }

            if(bCastToXyz)
            {
                using(var cmd = conn.CreateCommand())
                {
                    // The WHERE clause limits the rewrite to XYZM rows, and ForceXyz checks the
                    // dimension again itself.
                    cmd.CommandText = $"UPDATE {strTable} SET {strGeometry} = ForceXyz({strGeometry}) WHERE CoordDimension({strGeometry}) = 'XYZM'";
                    cmd.ExecuteNonQuery();
                }
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT DisableSpatialIndex(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                // This call has three arguments, so it reaches the C# RecoverGeometryColumn, which
                // takes type and dimension from the first non-null geometry. The model SRID is
                // written into the SQL as an int.
                cmd.CommandText = $"SELECT RecoverGeometryColumn(@table, @geometry, {iModelSrid.ToString()})";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            using(var cmd = conn.CreateCommand())
            {
                // The spatial index is rebuilt after the column is registered again.
                cmd.CommandText = "SELECT CreateSpatialIndex(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            if(bCastToSingle)
            {
                using(var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = $"UPDATE {strTable} SET {strGeometry} = CastToSingle({strGeometry}) WHERE CoordDimension({strGeometry}) = 3";
                    cmd.ExecuteNonQuery();
                }
            }

            using(var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT CreateSpatialIndex(@table, @geometry)";
                cmd.AddParameter("@table", strTableName);
                cmd.AddParameter("@geometry", strGeometryColumn);
                cmd.ExecuteNonQuery();
            }

            if(bDxfCleanup)
            {
                // Geometry and binary columns are filtered out first. The match on AcDbEntityPtr
                // is exact and case-sensitive, and the column is removed with SQLite's own DROP
                // COLUMN rather than the copy procedure of DropColumn.
                var columns = GetTableColumns(conn, strTableName, true, true, false);
                foreach(var col in columns)
                {
                    if(col.Name == "AcDbEntityPtr")
                    {
                        using(var cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = $"ALTER TABLE {strTable} DROP COLUMN AcDbEntityPtr";
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }

            try
            {
                using(var cmd = conn.CreateCommand())
                {
                    // VACUUM rebuilds the database file to reclaim space, and SQLite refuses it
                    // inside an open transaction. Any failure here is swallowed after the debugger
                    // break, so the method still returns normally.
                    cmd.CommandText = $"VACUUM";
                    cmd.ExecuteNonQuery();
                }
            }
            catch(Exception)
            {
                if(Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }
    }
}
