/*
 * Writes a file through a segmented directory storage, reopens the folder with a new instance and
 * reads it back, which proves the data is on disk rather than cached. Also checks that
 * MasqueradedZipStream disguises only the leading bytes of a zip and restores them on read from
 * any position.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Core.IO;
using Xunit;

namespace Program.Tests.SharedCore
{
    public class StorageAndStreamTests
    {
        [Fact]
        public void SegmentedDirectoryStorageReadsWhatItWrote()
        {
            string strDir = CoreTools.CreateTempDirectory();
            try
            {
                using (ISegmentedFileStorage storage = new SegmentedDirectoryFileStorage(strDir, new[] { ".cpc" }, true, false))
                {
                    // With false, a missing segment is not created and null is returned. With
                    // true, it is created.
                    Assert.Null(storage.GetSegment("3", false));
                    IFileStorage segment = storage.GetSegment("3", true);
                    // The name carries a backslash subfolder. The reader below uses GetFiles
                    // rather than this literal.
                    segment.Write(@"sub\0_1.cpc", s => s.Write(new byte[] { 1, 2, 3 }, 0, 3));
                }

                // A second instance on the same folder has to find the segment on disk.
                using (ISegmentedFileStorage storage = new SegmentedDirectoryFileStorage(strDir, new[] { ".cpc" }, true, false))
                {
                    Assert.Equal(new[] { "3" }, storage.SegmentDirectories);
                    IFileStorage segment = storage.GetSegment("3", false);
                    string strName = segment.GetFiles().Single();
                    Assert.True(segment.Exists(strName));
                    long lSize = 0;
                    Assert.True(segment.TryGetSize(strName, ref lSize));
                    Assert.Equal(3, lSize);
                    using (Stream s = segment.Read(strName))
                        Assert.Equal(new byte[] { 1, 2, 3 }, new BinaryReader(s).ReadBytes(10));
                }
                // The static lookup finds the segment by its .cpc files and nothing when looking
                // for .db.
                Assert.Single(AbstractSegmentedFileStorage.GetSegmentDirectories(strDir, new[] { ".cpc" }, true));
                Assert.Empty(AbstractSegmentedFileStorage.GetSegmentDirectories(strDir, new[] { ".db" }, true));
            }
            finally
            {
                CoreTools.SaveDeleteDirectory(strDir, true);
            }
        }

        [Fact]
        public void MasqueradedZipStreamReadsWhatItWrote()
        {
            // Starts with the standard zip local-header signature, which is the part the stream
            // disguises.
            byte[] archive = Encoding.ASCII.GetBytes("PK\u0003\u0004 archive body");
            var baseStream = new MemoryStream();
            using (var writer = new MasqueradedZipStream(baseStream))
            {
                // Splitting the write inside the masked area checks that masking carries across
                // separate Write calls.
                writer.Write(archive, 0, 3);
                writer.Write(archive, 3, archive.Length - 3);
                byte[] stored = baseStream.ToArray();
                // the signature is disguised, the rest is stored as it is
                Assert.NotEqual(archive.Take(4), stored.Take(4));
                // Bytes past MaskLength are stored unchanged.
                Assert.Equal(archive.Skip(MasqueradedZipStream.MaskLength), stored.Skip(MasqueradedZipStream.MaskLength));

                var reader = new MasqueradedZipStream(new MemoryStream(stored));
                // Seeking into the masked area must still unmask the bytes from that offset on.
                reader.Position = 2;
                Assert.Equal(archive.Skip(2), new BinaryReader(reader).ReadBytes(100));
                reader.Position = 0;
                Assert.Equal(archive, new BinaryReader(reader).ReadBytes(100));
            }
        }
    }
}
