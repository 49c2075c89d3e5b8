using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using AlvoZo.Shared.Panorama.Processing;
using Xunit;

namespace Program.Tests.AlvoZoShared
{
    /// <summary>Deep-zoom tiles and cube faces cut from generated images.</summary>
    public class PanoramaProcessingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public PanoramaProcessingTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        private static Bitmap Load(string file)
        {
            using (var stream = File.OpenRead(file))
            using (var image = Image.FromStream(stream))
                return new Bitmap(image);
        }

        [Fact]
        public void DeepZoomTilerWritesOverlappingTilesPerLevelUntilALevelFitsOneTile()
        {
            string file = Path.Combine(_dir, "pano.jpg");
            using (var bmp = new Bitmap(600, 300))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.Clear(Color.SteelBlue);
                bmp.Save(file, ImageFormat.Jpeg);
            }

            int count = new DeepZoomTiler().processImageFile(file, true, 256, 0);

            // level 10 (2^10 >= 600): 600x300 in 3x2 tiles, level 9: 300x150 in 2x1, level 8: 150x75 in one
            Assert.Equal(9, count);
            string tiles = Path.Combine(_dir, "pano");
            Assert.Equal(new[] { "10", "8", "9" }, Directory.GetDirectories(tiles).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(6, Directory.GetFiles(Path.Combine(tiles, "10")).Length);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(tiles, "9")).Length);
            // a tile is 256 pixels plus one of overlap on each inner side, clipped at the image's edge
            using (var first = Load(Path.Combine(tiles, "10", "pano10_0_0.jpg")))
                Assert.Equal(new Size(257, 257), first.Size);
            using (var last = Load(Path.Combine(tiles, "10", "pano10_2_1.jpg")))
                Assert.Equal(new Size(600 - 511, 300 - 255), last.Size);
            using (var top = Load(Path.Combine(tiles, "8", "pano8_0_0.jpg")))
                Assert.Equal(new Size(150, 75), top.Size);
        }

        [Fact]
        public void EquirectangularToCubicMakesSixFacesLookingTheirWay()
        {
            // 512x256: the quarters round the horizon are red (back, left edge), yellow (left),
            // green (front, the middle), blue (right), red; the top rows white, the bottom rows black
            string file = Path.Combine(_dir, "pano.jpg");
            using (var bmp = new Bitmap(512, 256))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                    g.FillRectangle(Brushes.Yellow, 64, 0, 128, 256);
                    g.FillRectangle(Brushes.Lime, 192, 0, 128, 256);
                    g.FillRectangle(Brushes.Blue, 320, 0, 128, 256);
                    g.FillRectangle(Brushes.White, 0, 0, 512, 40);
                    g.FillRectangle(Brushes.Black, 0, 216, 512, 40);
                }
                bmp.Save(file, ImageFormat.Jpeg);
            }
            string outDir = Path.Combine(_dir, "cube");

            EquirectangularToCubic.processImageFile(file, outDir, false, 0, 0, false, false);

            // 90 degrees and one pixel of overlap at 512 / 2pi pixels a radian: 2 * (81.5 + 1)
            var expected = new[] { ("_cpano.jpg", Color.Lime), ("_right_cpano.jpg", Color.Blue), ("_back_cpano.jpg", Color.Red),
                ("_left_cpano.jpg", Color.Yellow), ("_up_cpano.jpg", Color.White), ("_down_cpano.jpg", Color.Black) };
            Assert.Equal(6, Directory.GetFiles(outDir).Length);
            foreach (var (name, colour) in expected)
                using (var face = Load(Path.Combine(outDir, name)))
                {
                    Assert.Equal(new Size(164, 164), face.Size);
                    Color centre = face.GetPixel(82, 82);
                    Assert.True(Math.Abs(centre.R - colour.R) < 40 && Math.Abs(centre.G - colour.G) < 40 && Math.Abs(centre.B - colour.B) < 40, name + ": " + centre);
                }
        }

        [Fact]
        public void CubeFacesGivenANameAreTheFilesThePdfExportReads()
        {
            string file = Path.Combine(_dir, "Panorama.jpg");
            using (var bmp = new Bitmap(256, 128))
                bmp.Save(file, ImageFormat.Jpeg);

            // as the 3D PDF export calls it: into the panorama's own folder, faces named after "pano.jpg"
            EquirectangularToCubic.processImageFile(file, _dir, false, 2048, -1, true, true, "pano.jpg");

            foreach (string face in new[] { "front", "right", "back", "left", "up", "down" })
                Assert.True(File.Exists(Path.Combine(_dir, "pano_" + face + ".jpg")), face);
        }
    }
}
