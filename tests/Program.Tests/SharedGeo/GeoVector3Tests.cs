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
        public void ChangeUpDirectionSwapsTheCallersVector()
        {
            var v = new Vector3(1, 2, 3);

            v.ChangeUpDirection(CoordinateSystemAxis.Y);

            Assert.Equal(new Vector3(1, 3, 2), v);
        }

        [Fact]
        public void ChangeEastingDirectionSwapsTheCallersVector()
        {
            var v = new Vector3(1, 2, 3);

            v.ChangeEastingDirection(CoordinateSystemAxis.Z);

            Assert.Equal(new Vector3(3, 2, 1), v);
        }
    }
}
