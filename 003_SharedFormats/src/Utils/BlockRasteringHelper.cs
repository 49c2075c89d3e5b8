/*
 * Treats each block as a single raster cell (one subdivision) and maps a block index to its box in
 * the original geo coordinates.
 */
using Shared.Formats.Common;
using Shared.Geo.Interfaces;

using System.Runtime.CompilerServices;

namespace Shared.Formats.Utils
{
    public class BlockRasteringHelper : RasteringHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockRasteringHelper(IVertex origin, decimal blockDimension, bool bRightHandCoordinateSystem)
            : base(origin, blockDimension, 1, bRightHandCoordinateSystem)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IGeoBox GetBlockRegionInOriginalCoordinatesystemForInputSource(BlockIdx idx, bool bWithDelta)
        {
            // Passes the block's X and Y through unchanged; the base applies the right-hand X
            // mirror.
            return GetRasterRegionInOriginalCoordinatesystem(idx.X, idx.Y, bWithDelta);
        }
    }
}
