// Stand-in for SharpMap.Layers.TileLayer: draws the tiles of a BruTile tile source (spherical
// mercator) that cover the map's view, at the level nearest the map's scale.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

using BruTile;
using NetTopologySuite.Geometries;

namespace SharpMap.Layers
{
    /// <summary>
    /// A layer of map tiles.
    /// </summary>
    public class TileLayer : Layer
    {
        private readonly ITileSource _source;
        private readonly ConcurrentDictionary<string, byte[]> _dicTiles = new ConcurrentDictionary<string, byte[]>();

        public TileLayer(ITileSource tileSource, string layerName)
        {
            _source = tileSource;
            LayerName = layerName;
            SRID = 3857;
        }

        /// <summary>
        /// The extent, the levels and the tile grid all come from the fixed TileSchema and never
        /// from the tile source's own Schema, which SharpMap's TileLayer reads, so a source with
        /// another schema is still drawn on this grid.
        /// </summary>
        public override Envelope Envelope
        {
            get { return new Envelope(TileSchema.OriginX, -TileSchema.OriginX, -TileSchema.OriginY, TileSchema.OriginY); }
        }

        public override void Render(Graphics g, Map map)
        {
            var env = map.Envelope;
            int iLevel = TileSchema.LevelFor(map.PixelSize);
            double dSize = TileSchema.TileWorldSize(iLevel);
            int iColMin = TileSchema.Clamp((env.MinX - TileSchema.OriginX) / dSize, iLevel);
            int iColMax = TileSchema.Clamp((env.MaxX - TileSchema.OriginX) / dSize, iLevel);
            int iRowMin = TileSchema.Clamp((TileSchema.OriginY - env.MaxY) / dSize, iLevel);
            int iRowMax = TileSchema.Clamp((TileSchema.OriginY - env.MinY) / dSize, iLevel);

            var tiles = new List<TileInfo>();
            for (int col = iColMin; col <= iColMax; col++)
            {
                for (int row = iRowMin; row <= iRowMax; row++)
                {
                    tiles.Add(new TileInfo { Level = iLevel, Col = col, Row = row });
                }
            }

            // fetch what is missing side by side; a tile that fails stays empty
            Parallel.ForEach(tiles, new ParallelOptions { MaxDegreeOfParallelism = 4 }, info =>
            {
                string strKey = info.Level + "/" + info.Col + "/" + info.Row;
                if (!_dicTiles.ContainsKey(strKey))
                {
                    byte[] data = null;
                    try
                    {
                        data = _source.GetTile(info);
                    }
                    catch (Exception)
                    {
                    }
                    _dicTiles[strKey] = data;
                }
            });

            foreach (var info in tiles)
            {
                byte[] data;
                if (!_dicTiles.TryGetValue(info.Level + "/" + info.Col + "/" + info.Row, out data) || data == null)
                {
                    continue;
                }
                try
                {
                    using (var stream = new MemoryStream(data))
                    using (var img = Image.FromStream(stream))
                    {
                        double[] ext = info.Extent;
                        var ptMin = map.WorldToImage(new Coordinate(ext[0], ext[3]));
                        var ptMax = map.WorldToImage(new Coordinate(ext[2], ext[1]));
                        g.DrawImage(img, new RectangleF(ptMin.X, ptMin.Y, ptMax.X - ptMin.X, ptMax.Y - ptMin.Y));
                    }
                }
                catch (ArgumentException)
                {
                    // not an image
                }
            }
        }
    }
}
