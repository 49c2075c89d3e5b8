using Shared.Formats.Common;
using Shared.Formats.Utils;
using Shared.Geo.Common;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>Block, tile and square index math of 003.</summary>
    public class IdxTests
    {
        [Fact]
        public void KnownTiles()
        {
            // Names as the converters write them: "x_y" for a block, "bx_by_lx_ly" for a tile in it.
            var block = new BlockIdx("3_-2_5_6");
            var tile = new BlockTileIdx(block, "3_-2_5_6");
            Assert.Equal(new BlockIdx(3, -2), block);
            Assert.Equal(new LocalTileIdx(5, 6), tile.LocalIdx);
            Assert.Equal("3_-2_5_6", tile.ToString());
            Assert.Equal(new GlobalSquareIdx(7, -1), new GlobalSquareIdx(new GlobalSquareIdx(7, -1).ToString()));

            // 100 m squares from (1000, 2000): there is no index 0, so model position -30 lies in -1.
            var helper = new SquareRasteringHelper(new GeoVector3(1000m, 2000m, 0m), 100m, false);
            Assert.Equal(new GlobalSquareIdx(1, -1), helper.GetIndex(new GeoVector3(50m, -30m, 0m)));
            var center = helper.GetSquareCenter(new GlobalSquareIdx(2, -1));
            Assert.Equal(1150m, center.X);
            Assert.Equal(1950m, center.Y);
        }

        [Fact]
        public void RightHandedModelMapsBackToGeo()
        {
            // Right-handed: model X runs against geo X, so geo 1030 is model -30.
            var helper = new SquareRasteringHelper(new GeoVector3(1000m, 2000m, 0m), 100m, true);
            var geo = helper.TransformCoordinate_ModelToGeo(-30f, 50f, 0f);
            Assert.Equal(new[] { 1030m, 2050m }, new[] { geo.X, geo.Y });

            var min = new GeoVector3(-40m, 10m, 0m);
            var max = new GeoVector3(-20m, 30m, 0m);
            helper.TransformCoordinate_ModelToGeo(ref min, ref max);
            Assert.Equal(new[] { 1020m, 2010m, 1040m, 2030m }, new[] { min.X, min.Y, max.X, max.Y });

            // The square of model point -30 spans model X -100..0.
            helper.GetSquareRegion(helper.GetIndex(new GeoVector3(-30m, 50m, 0m)), out var regionMin, out var regionMax);
            Assert.Equal(new[] { -100f, 0f }, new[] { regionMin.X, regionMax.X });
        }
    }
}
