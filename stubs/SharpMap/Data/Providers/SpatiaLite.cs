// Stand-in for SharpMap.Data.Providers.SpatiaLite (as customised to open its connections through a
// factory): the features of a spatial table of a SpatiaLite or GeoPackage file, with their
// attributes, read through ADO.NET; geometries are decoded from SpatiaLite or GeoPackage blobs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.IO;

using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace SharpMap.Data.Providers
{
    /// <summary>
    /// A spatial table of an SQLite file.
    /// </summary>
    public class SpatiaLite : PreparedGeometryProvider
    {
        private readonly Func<DbConnection> _connectionFactory;
        private string _strConnectionId;

        public SpatiaLite(Func<DbConnection> connectionFactory, string tableName, string geometryColumnName, int srid)
        {
            _connectionFactory = connectionFactory;
            Table = tableName;
            GeometryColumn = geometryColumnName;
            SRID = srid;
        }

        public string Table { get; private set; }
        public string GeometryColumn { get; private set; }

        /// <summary>A condition (SQL) the features must meet; empty for all.</summary>
        public string DefinitionQuery { get; set; }

        public override string ConnectionID
        {
            get
            {
                if (_strConnectionId == null)
                {
                    using (var conn = _connectionFactory())
                    {
                        _strConnectionId = conn.ConnectionString;
                    }
                }
                return _strConnectionId;
            }
        }

        /// <summary>The spatial tables of a SpatiaLite (geometry_columns) or GeoPackage (gpkg_geometry_columns) file.</summary>
        public static IEnumerable<SpatiaLite> GetSpatialTables(Func<DbConnection> connectionFactory)
        {
            var list = new List<SpatiaLite>();
            using (var conn = connectionFactory())
            {
                conn.Open();
                foreach (var strQuery in new[]
                {
                    "SELECT f_table_name, f_geometry_column, srid FROM geometry_columns",
                    "SELECT table_name, column_name, srs_id FROM gpkg_geometry_columns"
                })
                {
                    try
                    {
                        using (var cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = strQuery;
                            using (var reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    list.Add(new SpatiaLite(connectionFactory, reader.GetString(0), reader.GetString(1), Convert.ToInt32(reader.GetValue(2))));
                                }
                            }
                        }
                    }
                    catch (DbException)
                    {
                        // the file has no such metadata table
                    }
                }
            }
            return list;
        }

        #region Reading

        /// <summary>Reads the features that pass the test, as rows with their geometry.</summary>
        private FeatureDataTable Read(Func<Geometry, bool> test)
        {
            return Read(null, test);
        }

        /// <summary>
        /// Reads the features that pass the test, as rows with their geometry; with a box, blobs
        /// whose stored extent lies outside it are not decoded.
        /// </summary>
        private FeatureDataTable Read(Envelope box, Func<Geometry, bool> test)
        {
            var table = new FeatureDataTable { TableName = Table };
            using (var conn = _connectionFactory())
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    // Every query reads the whole table (narrowed only by DefinitionQuery) and
                    // filters in memory, skipping only blobs whose stored extent misses the box,
                    // while SharpMap's SpatiaLite narrows the rows in SQL, through the spatial
                    // index when there is one.
                    cmd.CommandText = "SELECT * FROM \"" + Table.Replace("\"", "\"\"") + "\"" +
                                      (string.IsNullOrEmpty(DefinitionQuery) ? "" : " WHERE " + DefinitionQuery);
                    using (var reader = cmd.ExecuteReader())
                    {
                        int iGeometry = -1;
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (string.Equals(reader.GetName(i), GeometryColumn, StringComparison.OrdinalIgnoreCase))
                            {
                                iGeometry = i;
                                continue;
                            }
                            var type = reader.GetFieldType(i);
                            table.Columns.Add(reader.GetName(i), type == typeof(DBNull) || type == null ? typeof(object) : type);
                        }
                        var values = new object[reader.FieldCount];
                        while (reader.Read())
                        {
                            byte[] blob = iGeometry >= 0 && !reader.IsDBNull(iGeometry) ? (byte[])reader.GetValue(iGeometry) : null;
                            var envBlob = box != null ? ReadExtent(blob) : null;
                            if (envBlob != null && !box.Intersects(envBlob))
                            {
                                continue;
                            }
                            Geometry geom = ReadGeometry(blob);
                            if (geom == null || !test(geom))
                            {
                                continue;
                            }
                            var row = table.NewRow();
                            for (int i = 0, j = 0; i < reader.FieldCount; i++)
                            {
                                if (i == iGeometry)
                                {
                                    continue;
                                }
                                object value = reader.GetValue(i);
                                if (value != DBNull.Value && !table.Columns[j].DataType.IsInstanceOfType(value))
                                {
                                    value = table.Columns[j].DataType == typeof(object) ? value : Convert.ChangeType(value, table.Columns[j].DataType);
                                }
                                row[j++] = value;
                            }
                            row.Geometry = geom;
                            table.Rows.Add(row);
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>Decodes a GeoPackage, SpatiaLite or plain WKB geometry blob.</summary>
        internal static Geometry ReadGeometry(byte[] blob)
        {
            if (blob == null || blob.Length < 5)
            {
                return null;
            }
            if (blob[0] == 'G' && blob[1] == 'P')
            {
                // GeoPackage: magic, version, flags, srs id, envelope, then WKB
                int[] envelopeSizes = { 0, 32, 48, 48, 64 };
                int iOffset = 8 + envelopeSizes[Math.Min(4, (blob[3] >> 1) & 7)];
                return new WKBReader().Read(SubArray(blob, iOffset, blob.Length - iOffset));
            }
            if (blob[0] == 0x00 && blob.Length > 43 && blob[38] == 0x7C && blob[blob.Length - 1] == 0xFE)
            {
                // SpatiaLite: start, byte order, srid, mbr, 0x7C, class and body, 0xFE
                var wkb = new MemoryStream();
                int iPos = 39;
                ConvertSpatiaLite(blob, ref iPos, blob[1] == 0x01, wkb);
                return new WKBReader().Read(wkb.ToArray());
            }
            return new WKBReader().Read(blob);
        }

        /// <summary>The extent stored in a SpatiaLite or GeoPackage blob's header, or null.</summary>
        private static Envelope ReadExtent(byte[] blob)
        {
            if (blob == null || blob.Length < 40)
            {
                return null;
            }
            if (blob[0] == 'G' && blob[1] == 'P' && ((blob[3] >> 1) & 7) != 0)
            {
                bool bLittle = (blob[3] & 1) != 0;
                return new Envelope(ReadDouble(blob, 8, bLittle), ReadDouble(blob, 16, bLittle), ReadDouble(blob, 24, bLittle), ReadDouble(blob, 32, bLittle));
            }
            if (blob[0] == 0x00 && blob[38] == 0x7C)
            {
                bool bLittle = blob[1] == 0x01;
                return new Envelope(ReadDouble(blob, 6, bLittle), ReadDouble(blob, 22, bLittle), ReadDouble(blob, 14, bLittle), ReadDouble(blob, 30, bLittle));
            }
            return null;
        }

        private static double ReadDouble(byte[] blob, int iPos, bool bLittle)
        {
            var bytes = SubArray(blob, iPos, 8);
            if (bLittle != BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return BitConverter.ToDouble(bytes, 0);
        }

        private static byte[] SubArray(byte[] data, int iOffset, int iLength)
        {
            var result = new byte[iLength];
            Buffer.BlockCopy(data, iOffset, result, 0, iLength);
            return result;
        }

        /// <summary>
        /// Writes one SpatiaLite geometry (class type and body, parts marked 0x69) as ISO WKB; the
        /// uncompressed classes have the same numbers and bodies as WKB.
        /// </summary>
        private static void ConvertSpatiaLite(byte[] blob, ref int iPos, bool bLittle, Stream wkb)
        {
            int iType = ReadInt(blob, iPos, bLittle);
            wkb.WriteByte(bLittle ? (byte)1 : (byte)0);
            wkb.Write(blob, iPos, 4);
            iPos += 4;
            int iDims = iType >= 3000 ? 4 : iType >= 1000 ? 3 : 2;
            int iBase = iType % 1000;
            if (iType >= 1000000)
            {
                throw new NotSupportedException("Compressed SpatiaLite geometries are not read");
            }
            switch (iBase)
            {
                case 1:
                    Copy(blob, ref iPos, 8 * iDims, wkb);
                    break;
                case 2:
                    int iPoints = ReadInt(blob, iPos, bLittle);
                    Copy(blob, ref iPos, 4 + 8 * iDims * iPoints, wkb);
                    break;
                case 3:
                    int iRings = ReadInt(blob, iPos, bLittle);
                    Copy(blob, ref iPos, 4, wkb);
                    for (int r = 0; r < iRings; r++)
                    {
                        int iRingPoints = ReadInt(blob, iPos, bLittle);
                        Copy(blob, ref iPos, 4 + 8 * iDims * iRingPoints, wkb);
                    }
                    break;
                default:
                    int iParts = ReadInt(blob, iPos, bLittle);
                    Copy(blob, ref iPos, 4, wkb);
                    for (int p = 0; p < iParts; p++)
                    {
                        iPos++; // 0x69
                        ConvertSpatiaLite(blob, ref iPos, bLittle, wkb);
                    }
                    break;
            }
        }

        private static void Copy(byte[] blob, ref int iPos, int iCount, Stream wkb)
        {
            wkb.Write(blob, iPos, iCount);
            iPos += iCount;
        }

        private static int ReadInt(byte[] blob, int iPos, bool bLittle)
        {
            var bytes = SubArray(blob, iPos, 4);
            if (bLittle != BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return BitConverter.ToInt32(bytes, 0);
        }

        #endregion

        #region IProvider

        public override Envelope GetExtents()
        {
            var env = new Envelope();
            foreach (var row in Read(g => true))
            {
                env.ExpandToInclude(row.Geometry.EnvelopeInternal);
            }
            return env;
        }

        public override Collection<Geometry> GetGeometriesInView(Envelope bbox)
        {
            var result = new Collection<Geometry>();
            foreach (var row in Read(bbox, g => bbox.Intersects(g.EnvelopeInternal)))
            {
                result.Add(row.Geometry);
            }
            return result;
        }

        /// <summary>
        /// The IDs returned are positions in the order this unfiltered read returns rows, so they
        /// shift when rows are added or removed; SharpMap's SpatiaLite returns the values of its
        /// object id column instead.
        /// </summary>
        public override Collection<uint> GetObjectIDsInView(Envelope bbox)
        {
            var result = new Collection<uint>();
            var table = Read(g => true);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (bbox.Intersects(table[i].Geometry.EnvelopeInternal))
                {
                    result.Add((uint)i);
                }
            }
            return result;
        }

        public override Geometry GetGeometryByID(uint oid)
        {
            return GetFeature(oid)?.Geometry;
        }

        /// <summary>
        /// rowId is taken as a position in a full read of the table, not looked up as a value of an
        /// object id column as SharpMap's SpatiaLite does.
        /// </summary>
        public override FeatureDataRow GetFeature(uint rowId)
        {
            var table = Read(g => true);
            return rowId < table.Rows.Count ? table[(int)rowId] : null;
        }

        public override int GetFeatureCount()
        {
            return Read(g => true).Rows.Count;
        }

        public override void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            ds.Tables.Add(Read(box, g => box.Intersects(g.EnvelopeInternal)));
        }

        protected override void OnExecuteIntersectionQuery(Geometry geom, FeatureDataSet ds)
        {
            var env = geom.EnvelopeInternal;
            ds.Tables.Add(Read(env, g => env.Intersects(g.EnvelopeInternal) && geom.Intersects(g)));
        }

        #endregion
    }
}
