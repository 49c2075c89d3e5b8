/*
 * Splits each block into blockSubdivisions segments per axis. Converts a vertex to a global
 * segment index or a block-plus-segment pair, and converts such a pair back to a geo box. The
 * exposed size and count are the base's subdivision values.
 */
using Shared.Formats.Common;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

using System.Runtime.CompilerServices;

namespace Shared.Formats.Utils
{
    public class SegmentRasteringHelper : RasteringHelper
    {
        public decimal SegmentDimension
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return dRasterDimension; }
		}

		public int SegmentCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return blockSubdivisions; }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public SegmentRasteringHelper(IVertex origin, decimal blockDimension, int blockSubdivisions, bool bRightHandCoordinateSystem)
			: base(origin, blockDimension, blockSubdivisions, bRightHandCoordinateSystem)
		{ }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IGeoBox GetSegmentRegionInOriginalCoordinatesystem(BlockSegmentIdx idx)
        {
            int indexX;
            int indexY;
            int Y;
            int X;

            indexX = idx.Block.X;
            indexY = idx.Block.Y;
            X = idx.X;
            Y = idx.Y;

            // In a right-hand system the block index is mirrored and the local X is counted from
            // the other edge, since geo X runs against model X.
            if (bRightHandCoordinateSystem)
            {
                indexX = -indexX;
                X = blockSubdivisions - X - 1;
            }

            // With origin 0, block 10 and 4 segments, block (2,1) and segment (1,3) give a box
            // from (12.5,7.5) to (15,10). In a right-hand system X runs from -15 to -12.5.
            decimal minX = origin.X + (indexX - (indexX > 0 ? 1 : 0)) * blockDimension + X * dRasterDimension;
            decimal minY = origin.Y + (indexY - (indexY > 0 ? 1 : 0)) * blockDimension + Y * dRasterDimension;
            decimal maxX = minX + dRasterDimension;
            decimal maxY = minY + dRasterDimension;

            GeoBox box = new GeoBox();
            box.LowerLeft = new GeoVector3(minX, minY, 0);
            box.UpperRight = new GeoVector3(maxX, maxY, 0);

            return box;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VertexToBlockAndSegment(IVertex v, out int blockX, out int blockY, out int X, out int Y)
        {
            // No origin shift or X mirror is applied here, so the vertex is read as model
            // coordinates.
            int xi = GetIndexFromPos(v.X);
            GetBlockAndIndexFromGlobalIndex(xi, out blockX, out X);

		    int yi = GetIndexFromPos(v.Y);
			GetBlockAndIndexFromGlobalIndex(yi, out blockY, out Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void VertexToGlobalSegmentIndex(IVertex v, out int gX, out int gY)
		{
			gX = GetIndexFromPos(v.X);
			gY = GetIndexFromPos(v.Y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GlobalSegmentToBlockAndSegment(int gX, int gY, out int blockX, out int blockY, out int X, out int Y)
		{
			// Same split as the base helper, for global indices the caller already holds.
			GetBlockAndIndexFromGlobalIndex(gX, out blockX, out X);
			GetBlockAndIndexFromGlobalIndex(gY, out blockY, out Y);
		}
	}
}
