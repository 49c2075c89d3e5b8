/*
 * Writes a 40 × 24 TIFF with one red pixel and checks that ImageDimensionGetter reads its height
 * and width. It then converts the TIFF with ConvertImageToPNG and checks the resulting PNG's
 * format, its size and that red pixel. Each test instance gets its own temporary folder, deleted
 * with its contents in Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MELLAZO.MellaZoImageLib;
using Xunit;

namespace Program.Tests.MELLAZO
{
    public class ImageConverterTests : IDisposable
    {
        private readonly string _strDir;

        public ImageConverterTests()
        {
            _strDir = Path.Combine(Path.GetTempPath(), "imgconv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        [Fact]
        public void TiffBecomesAPngOfTheSameSize()
        {
            string strTiff = Path.Combine(_strDir, "scan.tif");
            // Every pixel except (3, 5) keeps the new Bitmap's default value, so the single red
            // pixel shows whether the conversion keeps pixels in place.
            using (var bmp = new Bitmap(40, 24))
            {
                bmp.SetPixel(3, 5, Color.Red);
                bmp.Save(strTiff, ImageFormat.Tiff);
            }

            int iHeight, iWidth;
            Assert.True(ImageDimensionGetter.GetDimensions(strTiff, out iHeight, out iWidth));
            Assert.Equal(24, iHeight);
            Assert.Equal(40, iWidth);

            string strPng;
            int iResult = global::MELLAZO.MellaZoImageLib.ImageConverter.ConvertImageToPNG(strTiff, _strDir + Path.DirectorySeparatorChar, out strPng);

            // For this input the converter's result is pinned at 3; the atlas helper only requires
            // it to be non-zero.
            Assert.Equal(3, iResult);
            // The output name is the whole input file name, extension included, plus ".png",
            // inside the given folder.
            Assert.Equal(Path.Combine(_strDir, "scan.tif.png"), strPng);
            using (var png = new Bitmap(strPng))
            {
                Assert.Equal(ImageFormat.Png, png.RawFormat);
                // Equal sizes show the conversion did not rescale, so pixel (3, 5) can be compared
                // directly.
                Assert.Equal(new Size(40, 24), png.Size);
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(3, 5).ToArgb());
            }
        }
    }
}
