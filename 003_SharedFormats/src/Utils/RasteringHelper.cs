/*
 * Maps between geo coordinates and a signed integer raster around a fixed origin. Geo to model
 * subtracts the origin and, for right-hand systems, negates X. Model positions are bucketed into
 * cell indices that skip zero, so index k > 0 covers [(k-1)d, kd) and k < 0 covers [kd, (k+1)d).
 * Global cell indices are then split into a block index and a local index within that block, using
 * the same zero-free scheme. Subclasses choose the subdivision count and add their own index
 * types.
 */
using System;
using System.Runtime.CompilerServices;

using Shared.Geo.Common;
using Shared.Geo.Interfaces;

using SlimMath;

namespace Shared.Formats.Utils
{
    public abstract class RasteringHelper
    {
        protected readonly bool bRightHandCoordinateSystem;
        /// <summary>
        /// blockDimension is the side of one block and dRasterDimension the side of one
        /// subdivision. Their inverses are kept so that index lookups multiply instead of divide.
        /// </summary>
        protected readonly decimal blockDimension;
        protected readonly int blockSubdivisions;
        protected readonly decimal dRasterDimension;
        protected readonly decimal dRasterDimensionInverse;
        /// <summary>
        /// The float pair is derived from the whole block size, not from one subdivision, so float
        /// index lookups step by blocks.
        /// </summary>
        protected readonly float fRasterDimension;
        protected readonly float fRasterDimensionInverse;

        private IVertex _origin;
        public IVertex origin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _origin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { _origin = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RasteringHelper(IVertex origin, decimal blockDimension, int blockSubdivisions, bool bRightHandCoordinateSystem)
        {
            this.origin = origin;
            // Only a planar origin with Z equal to 0 is accepted, matching the Z of 0 given to
            // every box and centre built here.
            if (origin.Z != 0)
            {
                throw new Exception("Depth of coordinatesystem not supported by this data format");
            }

            this.bRightHandCoordinateSystem = bRightHandCoordinateSystem;

            this.blockDimension = blockDimension;
            this.fRasterDimension = (float)blockDimension;
            this.fRasterDimensionInverse = 1 / fRasterDimension;

            this.blockSubdivisions = blockSubdivisions;
            // Decimal division throws when blockSubdivisions is zero, and the inverse throws when
            // the resulting size is zero. A block of 10 with 4 subdivisions gives 2.5 and an
            // inverse of 0.4.
            this.dRasterDimension = blockDimension / blockSubdivisions;
            this.dRasterDimensionInverse = 1 / dRasterDimension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IVertex GetRasterCenterInOriginalCoordinatesystem(int indexX, int indexY)
        {
            if (bRightHandCoordinateSystem)
            {
                // Under a right-hand system model X runs opposite to geo X, so mirroring the index
                // lets the same offset formula place the cell on the geo side.
                indexX = -indexX;
            }

            // Subtracting 1 only for positive indices turns the zero-free index into a cell's low
            // edge. With origin (100,200) and block 10, index (2,-1) gives (110,190) and a centre
            // of (115,195). In a right-hand system X becomes -2, giving a centre X of 85.
            decimal x = origin.X + (indexX - (indexX > 0 ? 1 : 0)) * blockDimension;
            decimal y = origin.Y + (indexY - (indexY > 0 ? 1 : 0)) * blockDimension;
            
            decimal x2 = x + blockDimension / 2;
            decimal y2 = y + blockDimension / 2;

            return new GeoVector3(x2, y2, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetRasterRegionInModelCoordinatesystem(int indexX, int indexY, bool bWithDelta, out Vector3 min, out Vector3 max)
        {
            // Model-space boxes take no origin and no X mirror, because model coordinates are
            // already relative to the origin and mirrored.
            float minX = (float)blockDimension * (indexX - (indexX > 0 ? 1 : 0));
            float minY = (float)blockDimension * (indexY - (indexY > 0 ? 1 : 0));

            float maxX = minX + (float)blockDimension;
            float maxY = minY + (float)blockDimension;

            if (bWithDelta)
            {
                // The optional delta widens each side by 0.00001, so points lying exactly on an
                // edge fall inside the box.
                minX -= 0.00001f;
                minY -= 0.00001f;
                maxX += 0.00001f;
                maxY += 0.00001f;
            }

            // With Y as the up axis, the planar Y value goes into the vector's Z component and Y
            // stays 0.
            if (Location.UpAxis == CoordinateSystemAxis.Y)
            {
                min = new Vector3(minX, 0, minY);
                max = new Vector3(maxX, 0, maxY);
            }
            else
            {
                min = new Vector3(minX, minY, 0);
                max = new Vector3(maxX, maxY, 0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IGeoBox GetRasterRegionInOriginalCoordinatesystem(int indexX, int indexY, bool bWithDelta)
        {
            if (bRightHandCoordinateSystem)
            {
                indexX = -indexX;
            }

            // Uses the same low-edge formula as the centre lookup: origin X 100, block 10 and
            // index 3 give a box from 120 to 130 in X.
            decimal minX = origin.X + (indexX - (indexX > 0 ? 1 : 0)) * blockDimension;
            decimal minY = origin.Y + (indexY - (indexY > 0 ? 1 : 0)) * blockDimension;
            decimal maxX = minX + blockDimension;
            decimal maxY = minY + blockDimension;

            if (bWithDelta)
            {
                minX -= 0.00001m;
                minY -= 0.00001m;
                maxX += 0.00001m;
                maxY += 0.00001m;
            }

            GeoBox box = new GeoBox();
            box.LowerLeft = new GeoVector3(minX, minY, 0);
            box.UpperRight = new GeoVector3(maxX, maxY, 0);

            return box;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetRegionInfo(IGeoBox region, out int minBlockX, out int minBlockY, out int maxBlockX, out int maxBlockY, out int totalBlocks)
		{
			totalBlocks = 0;

            // The corners are copied into new vertices because the transform below changes its
            // arguments in place; this leaves the caller's region unchanged.
            IVertex ll = new GeoVector3(region.LowerLeft.X, region.LowerLeft.Y, region.LowerLeft.Z);
            IVertex ur = new GeoVector3(region.UpperRight.X, region.UpperRight.Y, region.UpperRight.Z);

			// After this call ll holds the lower model X even in a right-hand system, because the
			// pair transform swaps the X values.
			TransformCoordinate_GeoToModel(ll, ur);

			int llI, llJ;
			VertexToGlobalIndex(ll, out llI, out llJ);

			int urI, urJ;
			VertexToGlobalIndex(ur, out urI, out urJ);

			int llBlock, lliSegment, llBlockY, lljSegment;
			// With blockSubdivisions 4, a global index of 6 yields block 2.
			GlobalIndexToBlockAndIndex(llI, llJ, out llBlock, out llBlockY, out lliSegment, out lljSegment);

			int urBlock, uriSegment, urBlockY, urjSegment;
			GlobalIndexToBlockAndIndex(urI, urJ, out urBlock, out urBlockY, out uriSegment, out urjSegment);

			minBlockX = llBlock;
			minBlockY = llBlockY;
			maxBlockX = urBlock;
			maxBlockY = urBlockY;
			// Block index zero does not exist, so it is skipped: blocks -1 to 2 in X and 1 to 1 in
			// Y count 3 blocks, not 4.
			for (int x = minBlockX; x <= maxBlockX; ++x)
			{
				for (int y = minBlockY; y <= maxBlockY; ++y)
				{
					if (x != 0 && y != 0)
						++totalBlocks;
				}
			}
		}

		#region Coordinate transformation

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_GeoToModel(IGeoBox box)
        {
            // Works on the corner objects the box returns, so the box sees the change when those
            // are reference types.
            TransformCoordinate_GeoToModel(box.LowerLeft, box.UpperRight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_GeoToModel(IVertex BBmin, IVertex BBmax)
        {
            TransformCoordinate_GeoToModel<IVertex, IVertex>(ref BBmin, ref BBmax);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_GeoToModel<T1, T2>(ref T1 BBmin, ref T2 BBmax)
            where T1 : IVertex
            where T2 : IVertex
        {
            // Only the X order is checked; the Y order is not validated.
            if (BBmin.X > BBmax.X)
            {
                throw new Exception("Geobox LowerLeft and UpperRight coordinates not defining a valid box.");
            }

            TransformCoordinate_GeoToModel(BBmin);
            TransformCoordinate_GeoToModel(BBmax);

            // Negating X reverses the order of the two corners, and swapping restores min below
            // max. With origin X 100, corners 90 and 120 become 10 and -20, then -20 and 10.
            if (bRightHandCoordinateSystem)
            {
                decimal X = BBmin.X;
                BBmin.X = BBmax.X;
                BBmax.X = X;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_GeoToModel(IVertex v)
        {
            TransformCoordinate_GeoToModel(ref v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_GeoToModel<T>(ref T v) where T : IVertex
        {
            // Z is left unchanged, consistent with the origin's Z being required to be 0.
            v.X = v.X - origin.X;
            v.Y = v.Y - origin.Y;

            if (bRightHandCoordinateSystem)
            {
                v.X = -v.X;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_ModelToGeo<T1, T2>(ref T1 BBmin, ref T2 BBmax)
            where T1 : IVertex
            where T2 : IVertex
        {
            if (BBmin.X > BBmax.X)
            {
                throw new Exception("Geobox LowerLeft and UpperRight coordinates not defining a valid box.");
            }

            // The non-mutating overload computes each corner. Only X and Y are copied back, so the
            // corners' Z stays as given.
            IVertex geoMin = TransformCoordinate_ModelToGeo(BBmin);
            IVertex geoMax = TransformCoordinate_ModelToGeo(BBmax);
            BBmin.X = geoMin.X;
            BBmin.Y = geoMin.Y;
            BBmax.X = geoMax.X;
            BBmax.Y = geoMax.Y;

            // As in the forward pair transform, negating X reverses the corners, so they are
            // swapped back into order.
            if (bRightHandCoordinateSystem)
            {
                decimal X = BBmin.X;
                BBmin.X = BBmax.X;
                BBmax.X = X;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IVertex TransformCoordinate_ModelToGeo(IVertex model)
        {
            IVertex n = new GeoVector3(model);

            // Negation is applied before adding the origin here. This is the exact inverse of
            // GeoToModel, which subtracts the origin first.
            if (bRightHandCoordinateSystem)
            {
                n.X = -n.X;
            }

            // With origin X 100, model X 20 gives geo X 80, which GeoToModel maps back to -(80 -
            // 100) = 20.
            n.X += origin.X;
            n.Y += origin.Y;

            return n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IVertex TransformCoordinate_ModelToGeo(float X, float Y, float Z)
        {
            // Builds a vertex from the float inputs, then applies the same mirror and shift as the
            // IVertex overload.
            IVertex n = new GeoVector3(X, Y, Z);

            if (bRightHandCoordinateSystem)
            {
                n.X = -n.X;
            }

            n.X += origin.X;
            n.Y += origin.Y;

            return n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector3 TransformCoordinate_GeoToModel(decimal X, decimal Y, decimal Z)
        {
            X = X - origin.X;
            Y = Y - origin.Y;

            if (bRightHandCoordinateSystem)
            {
                X = -X;
            }

            // The origin is subtracted in decimal before narrowing to float. Z passes through with
            // no up-axis swap.
            return new Vector3((float)X, (float)Y, (float)Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformCoordinate_GeoToModel(decimal X, decimal Y, decimal Z, out decimal _x, out decimal _y, out decimal _z)
        {
            _x = X;
            _y = Y;
            _z = Z;

            // Same transform as the Vector3 overload, but kept in decimal so no float rounding
            // occurs.
            _x = _x - origin.X;
            _y = _y - origin.Y;

            if (bRightHandCoordinateSystem)
            {
                _x = -_x;
            }
        }

        #endregion Coordinate transformation

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void VertexToGlobalIndex(IVertex v, out int gIndexX, out int gIndexY)
        {
		    // Uses the decimal subdivision size, so the results are global subdivision indices.
		    gIndexX = GetIndexFromPos(v.X);
		    gIndexY = GetIndexFromPos(v.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected void VertexToGlobalIndex(Vector3 v, out int gIndexX, out int gIndexY)
		{
			gIndexX = GetIndexFromPos(v.X);
            // Uses the float block size, and reads the planar Y from Z when Y is the up axis.
            gIndexY = GetIndexFromPos(Location.UpAxis == CoordinateSystemAxis.Y ? v.Z : v.Y);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int GetIndexFromPos(decimal pos)
		{
			// The magnitude is bucketed and the sign restored, so indices mirror around zero and
			// never equal 0. With size 1, position 0 gives 1, 2.5 gives 3 and -2.5 gives -3.
			bool bNeg = false;
			if (pos < 0)
			{
				bNeg = true;
				pos = -pos;
			}

            // The cast truncates the non-negative product toward zero; a decimal outside int range
            // throws OverflowException.
            int res = 1 + (int)(pos * dRasterDimensionInverse);
			return bNeg ? -res : res;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int GetIndexFromPos(float pos)
		{
			bool bNeg = false;
			if (pos < 0)
			{
				bNeg = true;
				pos = -pos;
			}

			// Same mapping as the decimal overload, computed in float with the block-size inverse.
			int res = 1 + (int)(pos * fRasterDimensionInverse);
			return bNeg ? -res : res;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected void GlobalIndexToBlockAndIndex(int gTileX, int gTileY, out int blockX, out int blockY, out int X, out int Y)
		{
			GetBlockAndIndexFromGlobalIndex(gTileX, out blockX, out X);
			GetBlockAndIndexFromGlobalIndex(gTileY, out blockY, out Y);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected void GetBlockAndIndexFromGlobalIndex(int gTile, out int block, out int localIndex)
        {
            bool bNeg = false;
			if (gTile < 0)
			{
				bNeg = true;
				gTile = -gTile;
			}

			// Global indices start at 1, so subtracting 1 makes them zero-based before grouping by
			// blockSubdivisions. With 4 subdivisions, global 6 gives block 2 and local 1.
			block = (gTile - 1) / blockSubdivisions;
			block++;
			if (bNeg)
			{
				block = -block;
			}

			localIndex = (gTile - 1) % blockSubdivisions;
			if (bNeg)
			{
				// On the negative side the local index is mirrored so it still counts from the
				// block's low edge. Global -6 gives block -2, local 2. Global -1 gives block -1,
				// local 3, the cell next to zero.
				localIndex = blockSubdivisions - 1 - localIndex;
			}
		}
    }
}
