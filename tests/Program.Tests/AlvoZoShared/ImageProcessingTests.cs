/*
 * Draws a blue bitmap in memory and shrinks it with ImageProcessing.ResizeImage. It saves the
 * result through SaveImage under a .png name, then reloads the file to check its size, its format
 * and its colour.
 */
using System.Drawing;
using System.IO;
using AlvoZo.Shared.Classes;
using Xunit;

namespace Program.Tests.AlvoZoShared
{
    public class ImageProcessingTests
    {
        [Fact]
        public void AnImageMadeInMemoryIsResizedAndSavedInTheFormatOfItsExtension()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var source = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(source))
                    g.Clear(Color.Blue);
                // 40x20 becomes 10x5, a quarter of each side, so the 2:1 ratio is kept and the
                // size can be compared exactly.
                using (Bitmap resized = ImageProcessing.ResizeImage(source, 10, 5))
                    ImageProcessing.SaveImage(file, resized);
            }

            using (var stream = File.OpenRead(file))
            using (var image = Image.FromStream(stream))
            {
                Assert.Equal(new Size(10, 5), image.Size);
                // The only thing that asks for PNG is the file's extension, so the format Guid
                // shows SaveImage chose the format from it.
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)image).GetPixel(5, 2).ToArgb());
            }
            File.Delete(file);
        }
    }
}
