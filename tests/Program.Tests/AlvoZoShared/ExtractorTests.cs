/*
 * Builds a zip archive in memory with a root text entry and a nested binary entry, extracts it
 * through Extractor.Extract into a fresh temporary folder, and checks that both files come back
 * byte for byte, with their subfolder, and nothing else.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using AlvoZo.Shared.Classes;
using Xunit;

namespace Program.Tests.AlvoZoShared
{
    public class ExtractorTests
    {
        [Fact]
        public void AnArchiveIsExtractedWholeWithItsFolders()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var zip = new MemoryStream();
            // The third argument leaves the MemoryStream open, so disposing the archive writes its
            // directory without closing the stream that Extract reads next.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("a.txt").Open()))
                    writer.Write("alpha");
                using (var stream = archive.CreateEntry("sub/b.bin").Open())
                    stream.Write(new byte[] { 1, 2, 3, 250 }, 0, 4);
            }
            // Writing left the position at the end, so the stream is rewound before it is
            // extracted.
            zip.Position = 0;

            Assert.True(Extractor.Extract(zip, dir));

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "a.txt"), Encoding.UTF8));
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(Path.Combine(dir, "sub", "b.bin")));
            Assert.Equal(2, Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Length);
            Directory.Delete(dir, true);
        }
    }
}
