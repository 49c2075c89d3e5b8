/*
 * Checks bounding-box arithmetic with small hand-picked numbers. The tests cover the overlap of 2D
 * boxes, a 3D intersection test, combining GeoEnvelopes, and growing a min/max pair of vectors
 * passed by reference.
 */
using NetTopologySuite.Geometries;
using Shared.Geo;
using Shared.Geo.Common;
using SharpDX;
using SlimMath;
using Xunit;

namespace Program.Tests.SharedGeo
{
    public class BoundingBoxTests
    {
        [Fact]
        public void IntersectOfOverlappingRectanglesIsTheirOverlap()
        {
            // Y is the default up axis.
            var a = new BoundingBox2D(new Vector2(0, 0), new Vector2(10, 10));
            var b = new BoundingBox2D(new Vector2(4, 2), new Vector2(20, 6));

            // The x ranges 0..10 and 4..20 overlap in 4..10, giving left 4 and width 6; the y
            // ranges 0..10 and 2..6 overlap in 2..6, giving height 4.
            var r = BoundingBox2D.intersect(a, b);

            Assert.Equal(4f, r.left);
            Assert.Equal(6f, r.Width);
            Assert.Equal(4f, r.Height);
        }

        [Fact]
        public void BoxesApartOnOneAxisDoNotIntersect()
        {
            var a = new BoundingBox3D(new Vector3(0, 0, 0), new Vector3(1, 1, 1));
            // The boxes share their y and z ranges, but their x ranges 0..1 and 2..3 are disjoint,
            // and one separated axis is enough for Intersects to return false.
            var b = new BoundingBox3D(new Vector3(2, 0, 0), new Vector3(3, 1, 1));

            Assert.False(a.Intersects(b));
        }

        [Fact]
        public void CombineLeavesTheFirstEnvelopeUnchanged()
        {
            var first = new GeoEnvelope(new Envelope(0, 10, 0, 10), 25832);
            var second = new GeoEnvelope(new Envelope(20, 30, 20, 30), 25832);

            // Covering x 0..10 and 20..30 gives 0..30, and the same on y.
            var combined = new[] { first, second }.Combine();

            Assert.Equal(new Envelope(0, 30, 0, 30), combined.Envelope);
            // The first element must keep its own extent, so Combine may not grow it in place.
            Assert.Equal(new Envelope(0, 10, 0, 10), first.Envelope);
        }

        [Fact]
        public void UpdateBoundingBoxSizeGrowsTheCallersVectors()
        {
            var min = new Vector3d(0, 0, 0);
            var max = new Vector3d(1, 1, 1);

            // x = -1 lies below min.x, so min.x drops to -1; y = 0.5 is inside 0..1 and changes
            // nothing; z = 2 lies above max.z, so max.z rises to 2. True is expected because the
            // box grew.
            Assert.True(GeoTools.UpdateBoundingBoxSize(ref min, ref max, -1, 0.5, 2));

            Assert.Equal(new Vector3d(-1, 0, 0), min);
            Assert.Equal(new Vector3d(1, 1, 2), max);
        }
    }
}
