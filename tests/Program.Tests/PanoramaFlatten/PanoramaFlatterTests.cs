/*
 * Tests PanoramaFlatter against a synthetic 720 x 360 equirectangular panorama whose colours show
 * where a view was cut from. The tests check output image sizes, the order of the per-file and end
 * callbacks, a window that wraps across 0°, and failure reporting for an unreadable input. xUnit
 * makes a new instance for each test, so each test gets its own temporary folder, created in the
 * constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using PanoramaFlatten;
using Xunit;

namespace Program.Tests.PanoramaFlatten
{
    /// <summary>Cuts views out of a generated equirectangular panorama through Debian's nona.</summary>
    public class PanoramaFlatterTests : IDisposable
    {
        /// <summary>
        /// A random folder name per instance keeps the input and output files of concurrently
        /// running tests apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public PanoramaFlatterTests() => Directory.CreateDirectory(_dir);

        /// <summary>
        /// The recursive delete removes the generated panorama and every output image with the
        /// folder.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>720 x 360 panorama: green within 30° of angle 0 (the middle column), red elsewhere.</summary>
        private string MakePanorama()
        {
            string file = Path.Combine(_dir, "pano.jpg");
            using (var bmp = new Bitmap(720, 360))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                    // 720 px cover 360°, so there are 2 px per degree. Columns 300 to 420 are 120
                    // px, which is 60°, centred on column 360, giving ±30° of green.
                    g.FillRectangle(Brushes.Lime, 300, 0, 120, 360);
                }
                bmp.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        /// <summary>
        /// Only outputWidth is given. The tests expect the height to follow from the ratio of the
        /// vertical to the horizontal angle span.
        /// </summary>
        private static OutputParameter View(float left, float right, float top, float bottom, string file, OutputFormat format, int width) =>
            new OutputParameter { leftAngle = left, rightAngle = right, topAngle = top, bottomAngle = bottom, outputFile = file, format = format, outputWidth = width };

        [Fact]
        public void TwoViewsGiveImagesOfTheAskedSizeAndTheCallbacksReportEachFileAndTheEnd()
        {
            // View a spans 40° by 40° at width 120, so it should be 120 x 120. View b spans 40° by
            // 20° at width 80, so it should be 80 x 40.
            string a = Path.Combine(_dir, "a.jpg"), b = Path.Combine(_dir, "b.png");
            // The list is locked because the per-file callback may run on a worker thread.
            var reported = new List<string>();
            bool? ended = null;
            // The end callback sets this event, and the test thread waits on it for up to 60 s.
            var done = new ManualResetEvent(false);

            new PanoramaFlatter(MakePanorama()).GenerateFlattenedImagesAsync(
                new List<OutputParameter> { View(10, 50, -20, 20, a, OutputFormat.JPEGQ95, 120), View(100, 140, 0, 20, b, OutputFormat.PNG, 80) },
                (ok, file) => { lock (reported) reported.Add((ok ? "ok " : "failed ") + file); },
                ok => { ended = ok; done.Set(); });

            Assert.True(done.WaitOne(60000));
            Assert.True(ended);
            // Both files must be reported as successful, in the order the views were listed.
            Assert.Equal(new[] { "ok " + a, "ok " + b }, reported);
            using (var img = Image.FromFile(a)) Assert.Equal(new Size(120, 120), img.Size);
            using (var img = Image.FromFile(b)) Assert.Equal(new Size(80, 40), img.Size);
        }

        [Fact]
        public void AWindowAcrossZeroDegreesIsCutAroundZero()
        {
            string file = Path.Combine(_dir, "zero.jpg");

            // Left 340 and right 20 give a 40° window that crosses 360/0. Every sampled column
            // lies within 20° of 0, so it must fall inside the ±30° green band.
            Assert.True(new PanoramaFlatter(MakePanorama()).GenerateFlattenedImages(
                new List<OutputParameter> { View(340, 20, -20, 20, file, OutputFormat.JPEGQ100, 100) }));

            using (var img = new Bitmap(file))
            {
                Assert.Equal(new Size(100, 100), img.Size);
                foreach (int x in new[] { 2, 50, 97 })
                {
                    Color c = img.GetPixel(x, 50);
                    // The loose thresholds leave room for JPEG colour shifts while still telling
                    // green from red.
                    Assert.True(c.G > 200 && c.R < 60, $"pixel {x}: {c}");
                }
            }
        }

        [Fact]
        public void AnUnreadableInputReportsFailureThroughTheCallback()
        {
            string input = Path.Combine(_dir, "broken.jpg");
            // Plain text under a .jpg name, so reading the panorama fails.
            File.WriteAllText(input, "no image");
            var reported = new List<string>();
            bool? ended = null;
            var done = new ManualResetEvent(false);

            new PanoramaFlatter(input).GenerateFlattenedImagesAsync(
                new List<OutputParameter> { View(10, 50, -20, 20, Path.Combine(_dir, "x.jpg"), OutputFormat.JPEGQ95, 100) },
                (ok, file) => reported.Add(file),
                ok => { ended = ok; done.Set(); });

            Assert.True(done.WaitOne(60000));
            Assert.False(ended);
            // The failure arrives only through the end callback with false, and no file is
            // reported at all.
            Assert.Empty(reported);
        }
    }
}
