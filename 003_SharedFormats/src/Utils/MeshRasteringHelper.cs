/*
 * Wraps RasteringHelper, built with the given origin, the block dimension, a fixed 1 and the
 * handedness flag, to return the index of the global grid square that contains a vertex.
 */
using System.Runtime.CompilerServices;
using Shared.Geo.Interfaces;
using Shared.Formats.Common;
using Shared.Geo;

namespace Shared.Formats.Utils
{
	public class MeshRasteringHelper:RasteringHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MeshRasteringHelper( IVertex origin, decimal blockDimension, bool bRightHandCoordinateSystem):base(origin,blockDimension,1, bRightHandCoordinateSystem)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalSquareIdx GetIndex(IVertex v)
		{
			int returnX;
			int returnY;
			this.VertexToGlobalIndex(v, out returnX, out returnY);
			return new GlobalSquareIdx(returnX, returnY);
		}
	}
}
