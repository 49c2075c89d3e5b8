/*
 * Generates distinct gradient PNGs and packs them with AtlasGenerator, then reads the atlas back
 * through the PNG converter. It checks that each mapped rectangle lies inside the atlas, overlaps
 * no other and holds the source pixels unchanged, and that an oversized image stops the packing.
 * The helpers MakeImage, Dimensions and ReadAtlas are internal static so the 3D atlas tests reuse
 * them. Each test instance works in its own temporary folder, which the constructor creates and
 * Dispose deletes with everything in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using MELLAZO.AtlasGeneratorDevIL;
using MELLAZO.AtlasGeneratorDevIL.XML;
using MELLAZO.MellaZoImageLib;
using Shared.Core.Common;
using Xunit;

namespace Program.Tests.MELLAZO
{
    public class AtlasGeneratorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own unique folder and
        /// no two runs share files.
        /// </summary>
        private readonly string _strDir;

        public AtlasGeneratorTests()
        {
            _strDir = Path.Combine(Path.GetTempPath(), "atlas_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            // The recursive delete removes the images, atlases and mapping XML; it throws if a
            // file is still open, so every Bitmap opened on these files sits in a using block.
            Directory.Delete(_strDir, true);
        }

        /// <summary>An opaque PNG whose every pixel differs (a gradient, tinted per image).</summary>
        internal static string MakeImage(string strDir, string strName, int iWidth, int iHeight, int iTint)
        {
            string strFile = Path.Combine(strDir, strName);
            using (var bmp = new Bitmap(iWidth, iHeight, PixelFormat.Format32bppArgb))
            {
                // Red rises by 2 per column and green by 4 per row, wrapping at 256, so at x = 130
                // red is 260 % 256 = 4. Up to 128 wide and 64 tall no two pixels share a colour,
                // and the blue tint tells the images apart; alpha is always 255.
                for (int y = 0; y < iHeight; y++)
                    for (int x = 0; x < iWidth; x++)
                        bmp.SetPixel(x, y, Color.FromArgb(255, x * 2 % 256, y * 4 % 256, iTint));
                bmp.Save(strFile, ImageFormat.Png);
            }
            return strFile;
        }

        /// <summary>The heights and widths of the files, as the atlas generator takes them.</summary>
        internal static Pair<int>[] Dimensions(IEnumerable<string> files)
        {
            // Each pair holds height then width, the order GetDimensions gives them out. Select
            // keeps the file order, so pair i belongs to file i.
            return files.Select(f =>
            {
                int iHeight, iWidth;
                // If the getter reports false, the test fails here rather than passing unread
                // sizes to the generator.
                Assert.True(ImageDimensionGetter.GetDimensions(f, out iHeight, out iWidth));
                return new Pair<int>(iHeight, iWidth);
            }).ToArray();
        }

        /// <summary>Reads an atlas file (TGA or DDS) through the PNG conversion.</summary>
        internal static Bitmap ReadAtlas(string strAtlas, string strOutDir)
        {
            string strPng;
            // A zero result counts as failure. The folder is passed with a trailing separator
            // because the converter puts the PNG there under the input file name plus ".png".
            Assert.NotEqual(0, global::MELLAZO.MellaZoImageLib.ImageConverter.ConvertImageToPNG(strAtlas, strOutDir + Path.DirectorySeparatorChar, out strPng));
            // A Bitmap loaded from a file keeps that file open until it is disposed, so callers
            // wrap the result in using.
            return new Bitmap(strPng);
        }

        private AtlasOptions Options(int iAtlasSize)
        {
            // Builds a square atlas of the given side. MaxTextureSize, the ".tga" extension and
            // ScalingMode.Up are the same for both tests, and OutputFile is the mapping XML whose
            // presence they check.
            return new AtlasOptions
            {
                AtlasWidth = iAtlasSize,
                AtlasHeight = iAtlasSize,
                MaxTextureSize = 256,
                AtlasFileExtension = ".tga",
                Scaling = AtlasOptions.ScalingMode.Up,
                OutputFile = Path.Combine(_strDir, "mapping.xml"),
            };
        }

        /// <summary>
        /// Runs once with image data read up front and once with KeepImageDataLazy; both must give
        /// the same pixel-exact result.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ImagesPackedIntoAnAtlasKeepTheirPixelsWithoutOverlap(bool bKeepImageDataLazy)
        {
            // Together these cover 4096 + 2048 + 1024 + 8192 = 15360 pixels, under a quarter of a
            // 256 × 256 atlas, so all four fit on one atlas. The tints 10, 90, 170 and 250 keep
            // their blue channels apart.
            var files = new List<string>
            {
                MakeImage(_strDir, "a.png", 64, 64, 10),
                MakeImage(_strDir, "b.png", 64, 32, 90),
                MakeImage(_strDir, "c.png", 32, 32, 170),
                MakeImage(_strDir, "d.png", 128, 64, 250),
            };
            AtlasOptions options = Options(256);
            options.KeepImageDataLazy = bKeepImageDataLazy;

            AtlasTextureMapping mapping;
            using (var gen = new AtlasGenerator())
                mapping = gen.CreateTextureAtlases(files, Dimensions(files), options);

            Assert.True(File.Exists(options.OutputFile));
            // The names are sorted, so the check does not depend on the order in which the packer
            // lists its mappings.
            Assert.Equal(new[] { "a.png", "b.png", "c.png", "d.png" }, mapping.Mappings.Select(m => m.name).OrderBy(n => n));
            string strAtlas = mapping.Mappings[0].atlas;
            // Every image must land in the same atlas file as the first.
            Assert.All(mapping.Mappings, m => Assert.Equal(strAtlas, m.atlas));

            var listRects = new List<Rectangle>();
            using (Bitmap atlas = ReadAtlas(Path.Combine(_strDir, strAtlas), _strDir))
            {
                foreach (AtlasTextureMappingTexture m in mapping.Mappings)
                {
                    // Mapping offsets and sizes are fractions of the atlas size. For example,
                    // woffset 0.25 in a 256-wide atlas gives x = 64. The truncating casts recover
                    // whole pixels only when the fractions are exact, as they are for these
                    // power-of-two sizes over 256.
                    var rect = new Rectangle((int)(m.woffset * atlas.Width), (int)(m.hoffset * atlas.Height),
                        (int)(m.width * atlas.Width), (int)(m.height * atlas.Height));
                    Assert.True(new Rectangle(0, 0, atlas.Width, atlas.Height).Contains(rect));
                    // Each new rectangle is checked against the earlier ones before it is added,
                    // so every pair is compared once and no rectangle is tested against itself.
                    Assert.DoesNotContain(listRects, r => r.IntersectsWith(rect));
                    listRects.Add(rect);

                    using (var source = new Bitmap(Path.Combine(_strDir, m.name)))
                    {
                        // Equal sizes show that no image was resized. After that, every pixel is
                        // compared by its ARGB value at the same spot inside the rectangle.
                        Assert.Equal(source.Size, rect.Size);
                        for (int y = 0; y < source.Height; y++)
                            for (int x = 0; x < source.Width; x++)
                                Assert.Equal(source.GetPixel(x, y).ToArgb(), atlas.GetPixel(rect.X + x, rect.Y + y).ToArgb());
                    }
                }
            }
        }

        /// <summary>
        /// A 128 × 128 image cannot fit a 64 × 64 atlas.
        /// </summary>
        [Fact]
        public void AnImageLargerThanTheAtlasStopsThePacking()
        {
            var files = new List<string> { MakeImage(_strDir, "big.png", 128, 128, 0) };
            AtlasOptions options = Options(64);

            using (var gen = new AtlasGenerator())
            {
                // ThrowsAny accepts any exception type, so only the "does not fit" wording ties
                // the failure to this cause.
                Exception e = Assert.ThrowsAny<Exception>(() => gen.CreateTextureAtlases(files, Dimensions(files), options));
                Assert.Contains("does not fit", e.Message);
            }
            // The failed packing must leave no mapping XML behind.
            Assert.False(File.Exists(options.OutputFile));
        }
    }
}
