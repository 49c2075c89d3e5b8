/*
 * Measures the distance between two spatial-index items by turning each item's envelope bounds
 * into a polygon and taking the distance between those polygons with DistanceOp. Bounds that are
 * not envelopes are rejected.
 */
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.Operation.Distance;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Shared.Geo.Common
{
    public class ItemDistance2d<T, TItem> : IItemDistance<T, TItem> where T : IIntersectable<T>, IExpandable<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]        public double Distance(IBoundable<T,TItem> item1, IBoundable<T,TItem> item2)
        {
            var bounds1 = item1.Bounds as Envelope;
            var bounds2 = item2.Bounds as Envelope;
            if (bounds1 != null && bounds2 != null)
            {
                return DistanceOp.Distance(bounds1.ToPolygon(0),bounds2.ToPolygon(0));
            }

            // With a debugger attached, execution stops here before the NotSupportedException for
            // non-envelope bounds is thrown.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
            throw new NotSupportedException();
        }
    }
}
