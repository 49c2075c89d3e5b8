/*
 * Round-trip tests for the point-cloud metadata file. Each test writes metadata into a throwaway
 * folder, loads it into a fresh PointCloudMetaData and checks the header, the derived totals and
 * the per-tile records. A further test resaves a version 1.5 file as 1.6, and another rejects an
 * unknown magic number.
 */
using System.IO;
using System.Text;
using Shared.Formats.Pointcloud;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>Point-cloud metadata ("PCGRID1.x") of 003.</summary>
    public class PointCloudMetaDataTests
    {
        [Fact]
        public void SavedMetadataLoadsBackEqual()
        {
            using (var dir = new TempFolder())
            {
                // SquareLength is 50, but each Square's centre is set by hand, so this test does
                // not check how centres follow from indices.
                var meta = new PointCloudMetaData { SRID = 25832, OriginX = 500000, OriginY = 5400000, SquareLength = 50,
                    ColorMode = ColorMode.BGRA, VariantNames = new[] { "route A", "route B" } };
                meta.AddVertexMetadata(VertexFieldDescription.BGRAType());
                // The two tiles have different minimum and maximum indices and heights, so each
                // loaded extreme comes from a specific tile.
                meta.Squares = new[]
                {
                    new Square { RouteNr = 0, IndexX = 1, IndexY = -2, PositionCenterX = 25, PositionCenterY = -75, PointCount = 100, MinHeight = 10, MaxHeight = 20, TerrainLevel = 11 },
                    new Square { RouteNr = 1, IndexX = 3, IndexY = 4, PositionCenterX = 125, PositionCenterY = 175, PointCount = 50, MinHeight = 5, MaxHeight = 30, OffsetX = -250, OffsetY = 130 },
                };
                // The file is saved by its full name but loaded below by its folder, so Load finds
                // info.bin inside the folder it is given.
                meta.Save(dir.File("info.bin"));

                var loaded = new PointCloudMetaData();
                loaded.Load(dir.Path);

                // Save with no version argument writes the 1.6 magic number.
                Assert.Equal(PointCloudMetaData.MagicNumber_1_6, loaded.LoadedMagicNumber);
                Assert.Equal(25832, loaded.SRID);
                Assert.Equal(ColorMode.BGRA, loaded.ColorMode);
                // TotalPointCount is summed over the tiles: 100 + 50 = 150.
                Assert.Equal(150UL, loaded.TotalPointCount);
                // The extremes are taken per axis over all tiles: X from 1 and 3, Y from -2 and 4.
                Assert.Equal(new[] { 1, -2, 3, 4 }, new[] { loaded.MinIndexX, loaded.MinIndexY, loaded.MaxIndexX, loaded.MaxIndexY });
                // The heights come from different tiles: minimum 5 from the second tile, maximum
                // 30 from the same tile, against 10..20 on the first.
                Assert.Equal(new[] { 5.0, 30.0 }, new[] { loaded.MinHeight, loaded.MaxHeight });
                Assert.Equal(new[] { "route A", "route B" }, loaded.VariantNames);
                Assert.Equal(16, loaded.CPCBytesPerVertexTotal);
                // The colour field, and the marker telling readers that tile offsets are corrected.
                Assert.Equal(new[] { VertexFieldType.BGRA, VertexFieldType.SkipTileOffsetCorrectionHack }, loaded._listMeta.ConvertAll(f => f.Type).ToArray());
                // The second tile is checked field by field because it carries route 1 and
                // negative tile offsets.
                Square s = loaded.Squares[1];
                Assert.Equal(new[] { 1, 3, 4, 50, -250, 130 }, new[] { s.RouteNr, s.IndexX, s.IndexY, s.PointCount, s.OffsetX, s.OffsetY });
                Assert.Equal(175, s.PositionCenterY);
                Assert.Equal(11f, loaded.Squares[0].TerrainLevel);
                // A tile without a terrain level is stored with its minimum height.
                Assert.Equal(5f, s.TerrainLevel);
            }
        }

        [Fact]
        public void Version15FileSavesAs16()
        {
            using (var dir = new TempFolder())
            {
                // VariantNames is left unset here, and the 1.6 reload below expects an empty list.
                var meta = new PointCloudMetaData { SquareLength = 10 };
                meta.Squares = new[] { new Square { IndexX = 1, IndexY = 1, PointCount = 5 } };
                // The second argument chooses the format version written, here the older 1.5
                // layout.
                meta.Save(dir.File("info.bin"), 1.5);
                var loaded = new PointCloudMetaData();
                loaded.Load(dir.File("info.bin"));

                // Resaving what was read from 1.5 must yield a valid 1.6 file, including the
                // variant-name section that 1.5 lacks.
                loaded.Save(dir.File("info.bin"), 1.6);

                var again = new PointCloudMetaData();
                again.Load(dir.File("info.bin"));
                Assert.Equal(PointCloudMetaData.MagicNumber_1_6, again.LoadedMagicNumber);
                Assert.Empty(again.VariantNames);
                Assert.Equal(5, again.Squares[0].PointCount);
            }
        }

        [Fact]
        public void UnknownMagicNumberIsRejected()
        {
            using (var dir = new TempFolder())
            {
                // The 64 zero bytes after the header text make sure the file is long enough to
                // reach the version check.
                File.WriteAllBytes(dir.File("info.bin"), Encoding.ASCII.GetBytes("PCGRID9.9" + new string('\0', 64)));

                var ex = Assert.ThrowsAny<System.Exception>(() => new PointCloudMetaData().Load(dir.File("info.bin")));
                // The error message must name the magic number it found.
                Assert.Contains("PCGRID9.9", ex.Message);
            }
        }
    }
}
