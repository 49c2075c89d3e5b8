/*
 * Covers GeoVector3 division of a scalar by a vector, the text form of a GeoVector3n, and axis
 * swaps applied to a Vector3 variable.
 */
using Shared.Geo;
using Shared.Geo.Common;
using SharpDX;
using Xunit;

namespace Program.Tests.SharedGeo
{
    public class GeoVector3Tests
    {
        [Fact]
        public void ScalarDividedByVectorDividesByEachComponent()
        {
            // Each component divides the scalar: 12/2 = 6, 12/3 = 4, 12/4 = 3.
            var r = 12m / new GeoVector3(2m, 3m, 4m);

            Assert.Equal(6m, r.X);
            Assert.Equal(4m, r.Y);
            Assert.Equal(3m, r.Z);
        }

        [Fact]
        public void PointWithoutNormalPrintsItsPosition()
        {
            Assert.Equal("{ 1 | 2.5 | 3 }", new GeoVector3n(1m, 2.5m, 3m).ToString());
        }

        [Fact]
        public void AxisChangesSwapTheCallersVector()
        {
            var up = new Vector3(1, 2, 3);
            var east = new Vector3(1, 2, 3);

            // The asserts read these local variables, so both calls must change the caller's copy:
            // (1,2,3) has y and z swapped to (1,3,2), and x and z swapped to (3,2,1).
            up.ChangeUpDirection(CoordinateSystemAxis.Y);
            east.ChangeEastingDirection(CoordinateSystemAxis.Z);

            Assert.Equal(new Vector3(1, 3, 2), up);
            Assert.Equal(new Vector3(3, 2, 1), east);
        }
    }
}
