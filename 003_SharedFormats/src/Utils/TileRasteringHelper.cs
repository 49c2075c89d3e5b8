/*
 * Divides each block into blockSubdivisions tiles per axis and turns a block-plus-tile index into
 * its box in the original geo coordinates. Uses the base's subdivision size and count.
 */
using Shared.Formats.Common;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

using System.Runtime.CompilerServices;

namespace Shared.Formats.Utils
{
    public class TileRasteringHelper : RasteringHelper
	{
		public decimal TileDimension
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return dRasterDimension; }
		}

        public int TileCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return blockSubdivisions; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TileRasteringHelper(IVertex origin, decimal blockDimension, int blockSubdivisions, bool bRightHandCoordinateSystem)
            : base(origin, blockDimension, blockSubdivisions, bRightHandCoordinateSystem)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IGeoBox GetTileRegionInOriginalCoordinatesystem(BlockTileIdx idx)
        {
            int indexX;
            int indexY;
            int tileIndexX;
            int tileIndexY;

            indexX = idx.Block.X;
            indexY = idx.Block.Y;
            tileIndexX = idx.X;
            tileIndexY = idx.Y;

            if (bRightHandCoordinateSystem)
            {
                indexX = -indexX;
                // Right-hand systems mirror the block index and count the local tile from the
                // opposite edge, because geo X runs against model X.
                tileIndexX = blockSubdivisions - tileIndexX - 1;
            }

            // The box starts at the block's low edge plus the tile offset: origin X 0, block 10, 5
            // tiles, block 1 and tile 4 give X from 8 to 10. No delta widening is offered here.
            decimal minX = origin.X + (indexX - (indexX > 0 ? 1 : 0)) * blockDimension + tileIndexX * dRasterDimension;
            decimal minY = origin.Y + (indexY - (indexY > 0 ? 1 : 0)) * blockDimension + tileIndexY * dRasterDimension;
            decimal maxX = minX + dRasterDimension;
            decimal maxY = minY + dRasterDimension;

            GeoBox box = new GeoBox();
            box.LowerLeft = new GeoVector3(minX, minY, 0);
            box.UpperRight = new GeoVector3(maxX, maxY, 0);

            return box;
        }
    }
}
