/*
 * Saves panorama metadata with two linked pictures and loads it back. The tests check which format
 * a sphere type is saved in, that file names, positions and neighbour links survive, how missing
 * stamps are filled with distance travelled, and that a truncated file throws.
 */
using System;
using System.IO;
using Shared.Formats.Panorama;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>Panorama metadata ("PANPOS1.x") of 003.</summary>
    public class PanoramaMetaDataTests
    {
        /// <summary>
        /// Two pictures on one route, 5 m apart in X, with b stamped 10 and a second yaw set on
        /// both.
        /// </summary>
        private static PanoramaMetaData TwoPictures(PanoramaMetaData.SphereType type)
        {
            var a = new PictureMeta(0) { FileName = @"0\a.jpg", Date = new DateTime(2020, 5, 1, 10, 0, 0, DateTimeKind.Utc), Timestamp = 0, RouteNr = 0,
                PositionX = 500000.25, PositionY = 5400000.5, PositionZ = 120.75, Yaw = 0.5f, Pitch = 0.1f, Roll = -0.2f, Yaw2 = 1.5f };
            var b = new PictureMeta(1) { FileName = @"0\b.jpg", Date = new DateTime(2020, 5, 1, 10, 0, 2, DateTimeKind.Utc), Timestamp = 10, RouteNr = 0,
                PositionX = 500005.25, PositionY = 5400000.5, PositionZ = 121.0, Yaw = 0.6f, Pitch = 0.0f, Roll = 0.0f, Yaw2 = 1.6f };
            // Links the pair, after which b's previous neighbour is a.
            a.MaintainNeighbourHood(b);
            return new PanoramaMetaData { _SphereType = type, OriginalWidth = 8192, TileSize = 512, ZoomLevels = 3, SRID = 25832,
                CameraHeightAboveGround = 2.5f, VariantNames = new[] { "route A" }, _Pictures = new[] { a, b } };
        }

        [Fact]
        public void SavedMetadataLoadsBackEqual()
        {
            using (var dir = new TempFolder())
            {
                TwoPictures(PanoramaMetaData.SphereType.Pano).Save(dir.File("Images.panometa"));

                var meta = new PanoramaMetaData();
                // Load is given the folder here and the file itself in the next test. Both must
                // find the metadata.
                meta.Load(dir.Path);

                // The plain Pano type is saved in the 1.5 format.
                Assert.Equal(PanoramaMetaData.MagicNumber1_5, meta.LoadedMagicNumber);
                Assert.Equal(PanoramaMetaData.SphereType.Pano, meta._SphereType);
                Assert.Equal(new object[] { 8192, 512, 3, 25832, 2.5f }, new object[] { meta.OriginalWidth, meta.TileSize, meta.ZoomLevels, meta.SRID, meta.CameraHeightAboveGround });
                Assert.Equal(new[] { "route A" }, meta.VariantNames);
                Assert.Equal(2, meta._Pictures.Length);
                var b = meta._Pictures[1];
                // The backslash path comes back with a forward slash.
                Assert.Equal("0/b.jpg", b.FileName);
                Assert.Equal(new DateTime(2020, 5, 1, 10, 0, 2), b.Date);
                Assert.Equal(10, b.Timestamp);
                Assert.Equal(new[] { 500005.25, 5400000.5, 121.0 }, new[] { b.PositionX, b.PositionY, b.PositionZ });
                Assert.Equal(0.6f, b.Yaw);
                // Links are restored as references to the loaded picture objects.
                Assert.Same(meta._Pictures[0], b.PrevNeighbour);
                Assert.Null(b.NextNeighbour);
                // The 1.5 format does not keep Yaw2, so it loads as 0 even though 1.6 was saved.
                Assert.Equal(0f, b.Yaw2);
            }
        }

        [Fact]
        public void DualCameraSphereKeepsTheSecondYaw()
        {
            using (var dir = new TempFolder())
            {
                TwoPictures(PanoramaMetaData.SphereType.Trueview).Save(dir.File("Images.panometa"));

                var meta = new PanoramaMetaData();
                meta.Load(dir.File("Images.panometa"));

                // Trueview is saved in the 1.6 format, loads as DUAL_FISH_EYE, and keeps Yaw2.
                Assert.Equal(PanoramaMetaData.MagicNumber1_6, meta.LoadedMagicNumber);
                Assert.Equal(PanoramaMetaData.SphereType.DUAL_FISH_EYE, meta._SphereType);
                Assert.Equal(1.6f, meta._Pictures[1].Yaw2);
            }
        }

        [Fact]
        public void LoadedVersion16SavesAgain()
        {
            using (var dir = new TempFolder())
            {
                string file = dir.File("Images.panometa");
                TwoPictures(PanoramaMetaData.SphereType.Trueview).Save(file);
                var meta = new PanoramaMetaData();
                meta.Load(file);

                // Saving metadata that was loaded from 1.6 must write 1.6 again, with Yaw2 intact.
                meta.Save(file);

                var again = new PanoramaMetaData();
                again.Load(file);
                Assert.Equal(PanoramaMetaData.MagicNumber1_6, again.LoadedMagicNumber);
                Assert.Equal(1.6f, again._Pictures[1].Yaw2);
            }
        }

        [Fact]
        public void PicturesWithoutStampGetTheDistanceTravelled()
        {
            using (var dir = new TempFolder())
            {
                var meta = TwoPictures(PanoramaMetaData.SphereType.Pano);
                // -1 marks a picture without a stamp.
                meta._Pictures[0].Timestamp = meta._Pictures[1].Timestamp = -1;
                meta.Save(dir.File("Images.panometa"));

                var loaded = new PanoramaMetaData();
                loaded.Load(dir.File("Images.panometa"));

                // Stamps are metres along the route (never 0): the second picture is 5 m on.
                Assert.Equal(new[] { 1, 5 }, new[] { loaded._Pictures[0].Timestamp, loaded._Pictures[1].Timestamp });
            }
        }

        [Fact]
        public void TruncatedFileThrows()
        {
            using (var dir = new TempFolder())
            {
                string file = dir.File("Images.panometa");
                TwoPictures(PanoramaMetaData.SphereType.Pano).Save(file);
                byte[] bytes = File.ReadAllBytes(file);
                // Cutting 20 bytes off the end leaves picture data incomplete, so reading runs
                // past the end of the stream.
                Array.Resize(ref bytes, bytes.Length - 20);
                File.WriteAllBytes(file, bytes);

                Assert.Throws<EndOfStreamException>(() => new PanoramaMetaData().Load(file));
            }
        }
    }
}
