// Stand-in for BruTile's ITileSource and its tile schema: the spherical-mercator tile grid
// (EPSG:3857, 256 pixel tiles, level 0 = one tile for the world) that the tile sources share.
using System;

namespace BruTile
{
    /// <summary>
    /// A source of map tiles on the spherical-mercator grid.
    /// </summary>
    public interface ITileSource
    {
        /// <summary>Name of the source.</summary>
        string Name { get; }

        /// <summary>Returns the encoded image of a tile, or null where the source has none.</summary>
        byte[] GetTile(TileInfo tileInfo);
    }

    /// <summary>
    /// Position of a tile on the grid; Row counts from the top (north) down.
    /// </summary>
    public class TileInfo
    {
        public int Level { get; set; }
        public int Col { get; set; }
        public int Row { get; set; }

        /// <summary>World extent of the tile: MinX, MinY, MaxX, MaxY.</summary>
        public double[] Extent
        {
            get
            {
                double dSize = TileSchema.TileWorldSize(Level);
                double dMinX = TileSchema.OriginX + Col * dSize;
                double dMaxY = TileSchema.OriginY - Row * dSize;
                return new[] { dMinX, dMaxY - dSize, dMinX + dSize, dMaxY };
            }
        }
    }

    /// <summary>
    /// The spherical-mercator tile grid.
    /// </summary>
    public static class TileSchema
    {
        public const double OriginX = -20037508.342789244;
        public const double OriginY = 20037508.342789244;
        public const int TileSize = 256;
        public const int MaxLevel = 19;

        /// <summary>World width of one tile at a level.</summary>
        public static double TileWorldSize(int iLevel)
        {
            return 2 * OriginY / (1 << iLevel);
        }

        /// <summary>World units per pixel at a level.</summary>
        public static double Resolution(int iLevel)
        {
            return TileWorldSize(iLevel) / TileSize;
        }

        /// <summary>The coarsest level whose pixels are not larger than the given size.</summary>
        public static int LevelFor(double dUnitsPerPixel)
        {
            for (int i = 0; i <= MaxLevel; i++)
            {
                if (Resolution(i) <= dUnitsPerPixel * 1.0001)
                {
                    return i;
                }
            }

            return MaxLevel;
        }

        /// <summary>Column or row of a tile holding the position, clamped to the grid.</summary>
        public static int Clamp(double dIndex, int iLevel)
        {
            return Math.Max(0, Math.Min((1 << iLevel) - 1, (int)Math.Floor(dIndex)));
        }
    }
}
