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
    }
}
