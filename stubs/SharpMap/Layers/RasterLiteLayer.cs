// Stand-in for the RasterLiteLayer of the customised SharpMap: draws the raster tiles of a
// GeoPackage file (gpkg_contents, gpkg_tile_matrix and the tiles table), at the zoom level nearest
// the map's scale.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;

using NetTopologySuite.Geometries;

namespace SharpMap.Layers
{
    /// <summary>
    /// A layer of the raster tiles of a GeoPackage.
    /// </summary>
    public class RasterLiteLayer : Layer
    {
        private class TileMatrix
        {
            public int Zoom;
            public int Width;
            public int Height;
            public double PixelX;
            public double PixelY;
            public int TileWidth;
            public int TileHeight;
        }

        private readonly Func<DbConnection> _connectionFactory;
        private string _strTable;
        private Envelope _envMatrixSet;
        private readonly List<TileMatrix> _listMatrices = new List<TileMatrix>();

        public RasterLiteLayer(string layerName, Func<DbConnection> connectionFactory)
        {
            LayerName = layerName;
            _connectionFactory = connectionFactory;
        }

        private void Open(DbConnection conn)
        {
            if (_strTable != null)
            {
                return;
            }
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT s.table_name, s.min_x, s.min_y, s.max_x, s.max_y, s.srs_id FROM gpkg_tile_matrix_set s " +
                                  "JOIN gpkg_contents c ON c.table_name = s.table_name WHERE c.data_type = 'tiles' LIMIT 1";
                using (var reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        throw new InvalidDataException("No tiles in the GeoPackage");
                    }
                    _strTable = reader.GetString(0);
                    _envMatrixSet = new Envelope(reader.GetDouble(1), reader.GetDouble(3), reader.GetDouble(2), reader.GetDouble(4));
                    SRID = Convert.ToInt32(reader.GetValue(5));
                }
            }
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT zoom_level, matrix_width, matrix_height, tile_width, tile_height, pixel_x_size, pixel_y_size " +
                                  "FROM gpkg_tile_matrix WHERE table_name = @table ORDER BY zoom_level";
                var p = cmd.CreateParameter();
                p.ParameterName = "@table";
                p.Value = _strTable;
                cmd.Parameters.Add(p);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        _listMatrices.Add(new TileMatrix
                        {
                            Zoom = Convert.ToInt32(reader.GetValue(0)),
                            Width = Convert.ToInt32(reader.GetValue(1)),
                            Height = Convert.ToInt32(reader.GetValue(2)),
                            TileWidth = Convert.ToInt32(reader.GetValue(3)),
                            TileHeight = Convert.ToInt32(reader.GetValue(4)),
                            PixelX = reader.GetDouble(5),
                            PixelY = reader.GetDouble(6)
                        });
                    }
                }
            }
        }

        public override Envelope Envelope
        {
            get
            {
                using (var conn = _connectionFactory())
                {
                    conn.Open();
                    Open(conn);
                }
                return _envMatrixSet;
            }
        }

        public override void Render(Graphics g, Map map)
        {
            using (var conn = _connectionFactory())
            {
                conn.Open();
                Open(conn);
                if (_listMatrices.Count == 0)
                {
                    return;
                }

                // the coarsest level whose pixels are not larger than the map's
                TileMatrix matrix = _listMatrices[_listMatrices.Count - 1];
                foreach (var m in _listMatrices)
                {
                    if (m.PixelX <= map.PixelSize * 1.0001)
                    {
                        matrix = m;
                        break;
                    }
                }

                double dTileW = matrix.PixelX * matrix.TileWidth, dTileH = matrix.PixelY * matrix.TileHeight;
                var env = map.Envelope;
                int iColMin = Math.Max(0, (int)Math.Floor((env.MinX - _envMatrixSet.MinX) / dTileW));
                int iColMax = Math.Min(matrix.Width - 1, (int)Math.Floor((env.MaxX - _envMatrixSet.MinX) / dTileW));
                int iRowMin = Math.Max(0, (int)Math.Floor((_envMatrixSet.MaxY - env.MaxY) / dTileH));
                int iRowMax = Math.Min(matrix.Height - 1, (int)Math.Floor((_envMatrixSet.MaxY - env.MinY) / dTileH));
                if (iColMin > iColMax || iRowMin > iRowMax)
                {
                    return;
                }

                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT tile_column, tile_row, tile_data FROM \"" + _strTable.Replace("\"", "\"\"") + "\" " +
                                      "WHERE zoom_level = @z AND tile_column BETWEEN @c0 AND @c1 AND tile_row BETWEEN @r0 AND @r1";
                    foreach (var kv in new Dictionary<string, int> { { "@z", matrix.Zoom }, { "@c0", iColMin }, { "@c1", iColMax }, { "@r0", iRowMin }, { "@r1", iRowMax } })
                    {
                        var p = cmd.CreateParameter();
                        p.ParameterName = kv.Key;
                        p.Value = kv.Value;
                        cmd.Parameters.Add(p);
                    }
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int col = Convert.ToInt32(reader.GetValue(0)), row = Convert.ToInt32(reader.GetValue(1));
                            using (var stream = new MemoryStream((byte[])reader.GetValue(2)))
                            using (var img = Image.FromStream(stream))
                            {
                                double x = _envMatrixSet.MinX + col * dTileW, y = _envMatrixSet.MaxY - row * dTileH;
                                var ptMin = map.WorldToImage(new Coordinate(x, y));
                                var ptMax = map.WorldToImage(new Coordinate(x + dTileW, y - dTileH));
                                g.DrawImage(img, new RectangleF(ptMin.X, ptMin.Y, ptMax.X - ptMin.X, ptMax.Y - ptMin.Y));
                            }
                        }
                    }
                }
            }
        }
    }
}
