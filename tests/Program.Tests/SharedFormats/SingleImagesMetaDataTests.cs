/*
 * Writes two image records with SingleImagesMetaData.Save and reads them back with Load. It checks
 * that each field survives the round trip, that a bare file name is saved relative to the current
 * folder, and that a corrupted sensor count makes Load throw. Every test works in its own
 * TempFolder, which is disposed at the end of its using block.
 */
using System;
using System.IO;
using Shared.Formats.singleimages;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>Single-image metadata ("IMGPOS1.0") of 003.</summary>
    public class SingleImagesMetaDataTests
    {
        /// <summary>
        /// Builds two records that differ on purpose. The first fills every field, including a path
        /// with a backslash and three orientations. The second has a null sensor, an empty panorama
        /// index, and no position or orientation.
        /// </summary>
        private static SingleImagesMetaData TwoImages()
        {
            var meta = new SingleImagesMetaData();
            meta.Images.Add(new SingleImage { Name = @"cam1\img1.jpg", Sensor = "front", RouteNr = 2, PanoramaIndex = new[] { 4, 5 }, bUndistored = true,
                Timestamp = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc), PositionX = 1.5, PositionY = 2.5, PositionZ = 3.5, Orientations = new[] { 0.1f, 0.2f, 0.3f } });
            meta.Images.Add(new SingleImage { Name = "img2.jpg", Sensor = null, RouteNr = 0, PanoramaIndex = new int[0], Timestamp = new DateTime(2021, 3, 4, 5, 6, 8, DateTimeKind.Utc) });
            return meta;
        }

        [Fact]
        public void SavedMetadataLoadsBackEqual()
        {
            using (var dir = new TempFolder())
            {
                TwoImages().Save(dir.File("projectPhoto.dat"));

                var meta = new SingleImagesMetaData();
                // FindMetadataFilename finds the saved file from the folder alone, and Load
                // returns the path it read, which the next assert compares with the saved path.
                string read = meta.Load(SingleImagesMetaData.FindMetadataFilename(dir.Path));

                Assert.Equal(dir.File("projectPhoto.dat"), read);
                Assert.Equal(1.0, meta.LoadedMagicNumberDouble);
                // Only the first image's sensor is listed; the second image's null sensor adds no
                // entry.
                Assert.Equal(new[] { "front" }, meta.Sensors);
                SingleImage a = meta.Images[0], b = meta.Images[1];
                // The backslash saved in the first name comes back as a forward slash.
                Assert.Equal("cam1/img1.jpg", a.Name);
                Assert.Equal("front", a.Sensor);
                Assert.Equal(2, a.RouteNr);
                Assert.Equal(new[] { 4, 5 }, a.PanoramaIndex);
                Assert.True(a.bUndistored);
                // The expected value has no DateTimeKind, but DateTime equality compares ticks
                // only, so the UTC kind of the saved value does not matter.
                Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), a.Timestamp);
                Assert.Equal(new[] { 1.5, 2.5, 3.5 }, new[] { a.PositionX, a.PositionY, a.PositionZ });
                Assert.Equal(new[] { 0.1f, 0.2f, 0.3f }, a.Orientations);
                // An image without a sensor comes back with an empty one, and without orientations.
                Assert.Equal("", b.Sensor);
                Assert.Empty(b.Orientations);
            }
        }

        [Fact]
        public void SavedUnderABareFileNameInTheCurrentFolder()
        {
            using (var dir = new TempFolder())
            {
                string current = Environment.CurrentDirectory;
                // The current directory is process-wide, so the finally block restores it even
                // when Save throws.
                Environment.CurrentDirectory = dir.Path;
                try
                {
                    TwoImages().Save("projectPhoto.dat");
                }
                finally
                {
                    Environment.CurrentDirectory = current;
                }

                Assert.True(File.Exists(dir.File("projectPhoto.dat")));
            }
        }

        [Fact]
        public void CorruptCountIsRejected()
        {
            using (var dir = new TempFolder())
            {
                string file = dir.File("projectPhoto.dat");
                TwoImages().Save(file);
                byte[] bytes = File.ReadAllBytes(file);
                // The sensor count right after the magic number claims more sensors than the file holds.
                BitConverter.GetBytes(100000u).CopyTo(bytes, SingleImagesMetaData.MagicNumber1_0.Length);
                // The rewritten file has 100000 in the four bytes that follow the magic number,
                // and Load must refuse it with InvalidDataException.
                File.WriteAllBytes(file, bytes);

                Assert.Throws<InvalidDataException>(() => new SingleImagesMetaData().Load(file));
            }
        }
    }
}
