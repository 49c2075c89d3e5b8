/*
 * Checks that archives written by CompressionHelper read back intact. A round trip writes two
 * files to zip or 7z, checks the returned length and detected format, and extracts them unchanged.
 * A zip written through a MasqueradedZipStream is read back through a second wrapper. A folder
 * compressed with a volume size splits into segments. Each test works inside a TempFolder that is
 * disposed at the end of its using block.
 */
using System.IO;
using System.Text;
using Shared.Classes;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>Zip and 7z archives of 003's CompressionHelper.</summary>
    public class CompressionHelperTests
    {
        /// <summary>
        /// Shared by ZipRoundTrip and SevenZipRoundTrip; bUse7Zip picks the archive format, and
        /// IsSevenZip must report that same choice back.
        /// </summary>
        private static void RoundTrip(bool bUse7Zip)
        {
            using (var dir = new TempFolder())
            {
                File.WriteAllText(dir.File("a.txt"), "first file");
                // The bytes 0 and 255 cover both ends of the byte range, so any text-style
                // conversion of binary content would show up in the comparison at the end.
                File.WriteAllBytes(dir.File("b.bin"), new byte[] { 0, 1, 2, 255 });

                // The returned length must equal the archive's size on disk, which the next line
                // checks.
                long length = CompressionHelper.Compress(bUse7Zip, new[] { dir.File("a.txt"), dir.File("b.bin") }, dir.File("archive"));
                Assert.Equal(new FileInfo(dir.File("archive")).Length, length);
                // The using block closes this read stream before Extract opens the same file.
                using (var fs = File.OpenRead(dir.File("archive")))
                    Assert.Equal(bUse7Zip, CompressionHelper.IsSevenZip(fs));

                // Extract gets no format flag, so it must tell zip from 7z by reading the file
                // itself.
                CompressionHelper.Extract(dir.File("archive"), dir.File("out"));

                Assert.Equal("first file", File.ReadAllText(Path.Combine(dir.File("out"), "a.txt")));
                Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(dir.File("out"), "b.bin")));
            }
        }

        [Fact]
        public void ZipRoundTrip() => RoundTrip(false);

        [Fact]
        public void SevenZipRoundTrip() => RoundTrip(true);

        [Fact]
        public void MasqueradedZipIsExtracted()
        {
            using (var dir = new TempFolder())
            {
                File.WriteAllText(dir.File("a.txt"), "first file");
                CompressionHelper.Compress(false, new[] { dir.File("a.txt") }, dir.File("archive"));
                // The disguised bytes go into memory, and a second wrapper over the same stream
                // reads them back.
                var disguised = new MemoryStream();
                byte[] zip = File.ReadAllBytes(dir.File("archive"));
                new Shared.Core.IO.MasqueradedZipStream(disguised).Write(zip, 0, zip.Length);
                // Without rewinding, reading would start at the end of the data just written and
                // find nothing.
                disguised.Position = 0;

                CompressionHelper.Extract(new Shared.Core.IO.MasqueradedZipStream(disguised), dir.File("out"), null, false);

                Assert.Equal("first file", File.ReadAllText(Path.Combine(dir.File("out"), "a.txt")));
            }
        }

        [Fact]
        public void ZipOfAFolderWithAVolumeSizeIsSavedInSegments()
        {
            using (var dir = new TempFolder())
            {
                Directory.CreateDirectory(dir.File("in"));
                // A fixed seed gives the same 200000 bytes each run, and random data hardly
                // compresses, so the archive stays well above the 65536-byte volume size and must
                // be split.
                var data = new byte[200000];
                new System.Random(1).NextBytes(data);
                File.WriteAllBytes(Path.Combine(dir.File("in"), "big.bin"), data);

                // 65536 is the volume size; a zip that exceeds it is written as numbered segments
                // beside archive.zip.
                long length = CompressionHelper.CompressDirectory(false, dir.File("in"), dir.File("archive.zip"), null, 65536, false);

                Assert.Equal(new FileInfo(dir.File("archive.zip")).Length, length);
                // The first extra segment takes the .z01 extension next to the .zip.
                Assert.True(File.Exists(dir.File("archive.z01")));
                var extracted = new MemoryStream();
                // Reads with DotNetZip directly rather than through CompressionHelper.Extract, so
                // the segmented output is checked by an independent reader.
                using (var zip = Ionic.Zip.ZipFile.Read(dir.File("archive.zip")))
                    zip["big.bin"].Extract(extracted);
                Assert.Equal(data, extracted.ToArray());
            }
        }
    }
}
