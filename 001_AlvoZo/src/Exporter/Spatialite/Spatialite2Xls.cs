using System;
using System.Data.Common;
using System.IO;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;
using OfficeOpenXml;
using Shared.Sqlite.Utils;
using AlvoZo.XML.Tools;

namespace AlvoZo.Exporter.Spatialite
{
    /// <summary>
    /// Exports a SpatiaLite table to an Excel workbook (the sibling of <see cref="Spatialite2Shp"/>):
    /// one sheet named after the layer, a header row with the table's columns, one row a record;
    /// the geometry as WKT, rounded like the shapefile export and with its height only in 3D.
    /// </summary>
    public static class Spatialite2Xls
    {
        /// <summary>
        /// Writes up to iMaxFeatures rows of the table into strFilename (replaced if there).
        /// Returns false when the table has no rows.
        /// </summary>
        public static bool Convert(string strFilename, DbConnection conn, string tableName, int iRoundDigits, bool b3D, IDataSettingsShared layer, int iMaxFeatures = Int32.MaxValue)
        {
            string geomCol, geomType, geomDim;
            SqliteHelper.GetGeometryInfo(conn, tableName, out geomCol, out geomType, out geomDim);

            if (File.Exists(strFilename)) File.Delete(strFilename);

            int iRow = 1;
            using (var package = new ExcelPackage(new FileInfo(strFilename)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add(string.IsNullOrEmpty(layer?.Title) ? tableName : layer.Title);

                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM \"" + tableName?.Replace("\"", "\"\"") + "\"";
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            sheet.Cells[1, i + 1].Value = reader.GetName(i);

                        var geomReader = new GaiaGeoReader { HandleOrdinates = b3D ? Ordinates.XYZ : Ordinates.XY };
                        while (iRow - 1 < iMaxFeatures && reader.Read())
                        {
                            iRow++;
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                                if (value is byte[] blob && string.Equals(reader.GetName(i), geomCol, StringComparison.OrdinalIgnoreCase))
                                {
                                    IGeometry geom = geomReader.Read(blob);
                                    if (iRoundDigits >= 0) geom = new GeometryEditor().Edit(geom, new Spatialite2Shp.RoundingOperation(iRoundDigits));
                                    value = new WKTWriter(b3D ? 3 : 2).Write(geom);
                                }
                                else if (value is byte[])
                                {
                                    value = null;
                                }
                                sheet.Cells[iRow, i + 1].Value = value;
                            }
                        }
                    }
                }

                package.Save();
            }

            return iRow > 1;
        }
    }
}
