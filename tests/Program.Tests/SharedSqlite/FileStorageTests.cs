/*
 * Stores a short byte array in three SQLite-backed file stores and reads it back. FileDatabase
 * keeps it in its Files table. SegmentedDatabaseFileStorage keeps one database file per segment
 * folder. DatabaseFileSegmentStorage returns repeated writes under one name joined together.
 * Reading from a second instance, opened after the first is disposed, checks that the data reached
 * the database file and not just the open object.
 */
using System.IO;
using System.Linq;
using System.Text;
using Shared.Sqlite.Common;
using Shared.Sqlite.Database.FileDatabase;
using Xunit;

namespace Program.Tests.SharedSqlite
{
    /// <summary>Files kept inside SQLite databases by 005.</summary>
    public class FileStorageTests
    {
        private static readonly byte[] Content = Encoding.UTF8.GetBytes("panorama tile bytes");

        /// <summary>
        /// Copies the stream to its end and returns the bytes. It disposes the stream it receives,
        /// so callers pass the results of Read straight in.
        /// </summary>
        private static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        [Fact]
        public void FileDatabaseKeepsAFile()
        {
            using (var file = new SqliteTestDb())
            {
                using (var db = new FileDatabase(file.ConnectionString))
                    db.Files.Add(new Shared.Sqlite.Database.FileDatabase.File { Id = "a/b.jpg", Size = Content.Length, Data = Content });

                using (var db = new FileDatabase(file.ConnectionString))
                {
                    // Get looks up the row by the Id of the entity passed in, so the entity's
                    // other fields can stay unset.
                    var stored = db.Files.Get(new Shared.Sqlite.Database.FileDatabase.File { Id = "a/b.jpg" });
                    Assert.Equal(Content, stored.Data);
                    Assert.Equal(Content.Length, stored.Size);
                }
            }
        }

        [Fact]
        public void SegmentedStorageKeepsAFileInItsSegment()
        {
            using (var file = new SqliteTestDb())
            {
                using (var storage = new SegmentedDatabaseFileStorage(file.Directory, "files.db", true, false))
                    storage.GetSegment("7", true).Write("tile.jpg", s => s.Write(Content, 0, Content.Length));

                Assert.True(System.IO.File.Exists(Path.Combine(file.Directory, "7", "files.db")));
                using (var storage = new SegmentedDatabaseFileStorage(file.Directory, "files.db", true, false))
                {
                    // With false, a segment that does not exist returns null instead of being
                    // created.
                    Assert.Null(storage.GetSegment("8", false));
                    var segment = storage.GetSegment("7", false);
                    long lSize = 0;
                    Assert.True(segment.TryGetSize("tile.jpg", ref lSize));
                    Assert.Equal(Content.Length, lSize);
                    Assert.Equal(new[] { "tile.jpg" }, segment.GetFiles());
                    Assert.Equal(Content, ReadAll(segment.Read("tile.jpg")));
                    // Reading a name that does not exist throws FileNotFoundException.
                    Assert.Throws<FileNotFoundException>(() => segment.Read("missing.jpg"));
                }
            }
        }

        [Fact]
        public void SegmentStorageJoinsTheSegmentsOfAFile()
        {
            using (var file = new SqliteTestDb())
            {
                using (var storage = new DatabaseFileSegmentStorage(file.File, false))
                {
                    storage.Write("cloud.bin", Content.Take(5).ToArray());
                    // A second Write under the same name adds to the file instead of replacing it,
                    // so the first 5 bytes and then the rest read back as the whole content.
                    storage.Write("cloud.bin", Content.Skip(5).ToArray());
                }

                using (var storage = new DatabaseFileSegmentStorage(file.File, false))
                    Assert.Equal(Content, ReadAll(storage.Read("cloud.bin")));
            }
        }

        [Fact]
        public void SegmentStorageReadsOnlyTheNamedFile()
        {
            using (var file = new SqliteTestDb())
            {
                using (var storage = new DatabaseFileSegmentStorage(file.File, false))
                {
                    storage.Write("cloud.bin", Content.Take(5).ToArray());
                    // A write to another name between the two parts of cloud.bin must not end up
                    // in cloud.bin, and it must read back on its own.
                    storage.Write("colors.bin", new byte[] { 1, 2, 3 });
                    storage.Write("cloud.bin", Content.Skip(5).ToArray());
                }

                using (var storage = new DatabaseFileSegmentStorage(file.File, false))
                {
                    Assert.Equal(Content, ReadAll(storage.Read("cloud.bin")));
                    Assert.Equal(new byte[] { 1, 2, 3 }, ReadAll(storage.Read("colors.bin")));
                }
            }
        }
    }
}
