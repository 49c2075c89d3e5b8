/*
 * Converts between positions and squares of a grid laid out by RasteringHelper. It maps a vertex
 * or Vector3 to its square index, and an index to the square's center or its min and max corners.
 * The origin can be replaced later.
 */
using System.Runtime.CompilerServices;
using Shared.Geo.Interfaces;
using Shared.Formats.Common;
using SlimMath;
using Shared.Geo;

namespace Shared.Formats.Utils
{
	public class SquareRasteringHelper:RasteringHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SquareRasteringHelper( IVertex origin, decimal blockDimension, bool bRightHandCoordinateSystem):base(origin,blockDimension,1, bRightHandCoordinateSystem)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IVertex GetSquareCenter(GlobalSquareIdx idx)
		{
			return this.GetRasterCenterInOriginalCoordinatesystem(idx.X, idx.Y);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetSquareRegion(GlobalSquareIdx idx, out Vector3 min, out Vector3 max)
		{
			this.GetRasterRegionInModelCoordinatesystem(idx.X, idx.Y, false, out min, out max);
		}
		/// <summary>
		/// Replaces the inherited origin field, so later base-class conversions that read it use
		/// the new origin.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNewOrigin(IVertex newOrigin)
		{
			origin = newOrigin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalSquareIdx GetIndex(IVertex v)
		{
			int returnX;
			int returnY;
			this.VertexToGlobalIndex(v, out returnX, out returnY);
			return new GlobalSquareIdx(returnX, returnY);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalSquareIdx GetIndex(Vector3 v)
		{
			int returnX;
			int returnY;
			this.VertexToGlobalIndex(v, out returnX, out returnY);
			return new GlobalSquareIdx(returnX, returnY);
		}
	}
}
