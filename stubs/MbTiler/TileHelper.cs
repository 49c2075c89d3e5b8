// Stands in for the MbTiler library's tile arithmetic (TileHelper, Coordinate<T>, Bounds<T>): the
// spherical-mercator (EPSG:3857) tile grid with its origin at the top left, tiles counted in
// columns from the west and rows from the north.
using System;

namespace MbTiler
{
    /// <summary>
    /// A pair of values, e.g. a tile's column and row.
    /// </summary>
    public struct Coordinate<T>
    {
        public T X;
        public T Y;

        public Coordinate(T x, T y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// A box, e.g. a tile's extent in meters.
    /// </summary>
    public struct Bounds<T>
    {
        public T XMin;
        public T YMin;
        public T XMax;
        public T YMax;

        public Bounds(T xMin, T yMin, T xMax, T yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }
    }

    /// <summary>
    /// Tiles of the spherical-mercator grid.
    /// </summary>
    public static class TileHelper
    {
        /// <summary>
        /// Half the extent of the grid in meters (2 pi R / 2).
        /// </summary>
        public const double OriginShift = Math.PI * 6378137.0;

        /// <summary>
        /// The size of a pixel in meters at the given level.
        /// </summary>
        public static double Resolution(int iLevel, int iTileSize)
        {
            return 2 * OriginShift / iTileSize / Math.Pow(2, iLevel);
        }

        /// <summary>
        /// The tile (column, row) holding the point given in meters.
        /// </summary>
        public static Coordinate<int> ConvertMetersToTile(double dX, double dY, int iLevel, int iTileSize)
        {
            double dTileMeters = Resolution(iLevel, iTileSize) * iTileSize;
            int iMax = (1 << iLevel) - 1;
            int iCol = (int)Math.Floor((dX + OriginShift) / dTileMeters);
            int iRow = (int)Math.Floor((OriginShift - dY) / dTileMeters);
            return new Coordinate<int>(Math.Max(0, Math.Min(iMax, iCol)), Math.Max(0, Math.Min(iMax, iRow)));
        }

        /// <summary>
        /// The extent of a tile in meters.
        /// </summary>
        public static Bounds<double> GetTileBounds(int iCol, int iRow, int iLevel, int iTileSize)
        {
            double dTileMeters = Resolution(iLevel, iTileSize) * iTileSize;
            double dXMin = iCol * dTileMeters - OriginShift;
            double dYMax = OriginShift - iRow * dTileMeters;
            return new Bounds<double>(dXMin, dYMax - dTileMeters, dXMin + dTileMeters, dYMax);
        }

        /// <summary>
        /// The tile (column, row) holding the point given in degrees (WGS 84).
        /// </summary>
        public static Coordinate<int> ConvertLatLonToTile(double dLon, double dLat, int iLevel, int iTileSize)
        {
            double dX = dLon * OriginShift / 180.0;
            double dY = Math.Log(Math.Tan((90.0 + dLat) * Math.PI / 360.0)) * 6378137.0;
            return ConvertMetersToTile(dX, dY, iLevel, iTileSize);
        }
    }
}
