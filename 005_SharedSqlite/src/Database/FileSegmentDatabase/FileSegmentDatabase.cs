/*
 * Maps file segments: each row has a long id primary key, a filename and one chunk of bytes. Rows
 * that share a filename together form one stored file. DatabaseFileSegmentStorage writes these
 * rows and reads them back ordered by id.
 */
using Shared.Sqlite.EntityFramework;
using Shared.Sqlite.EntityFramework.Annotations;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.Database.FileSegmentDatabase
{
    public class FileSegment
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileSegment()
        {

        }

        /// <summary>
        /// The id is not marked AutoIncrement. DatabaseFileSegmentStorage assigns it from its own
        /// counter before adding the row.
        /// </summary>
        [Column("id", false, 255), PrimaryKey]
        public long Id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } //primary key

        /// <summary>
        /// Groups segments into files. Read selects every row whose filename equals the requested
        /// name.
        /// </summary>
        [Column("filename", true, 255)]
        public string Filename { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [Column("data", true, 255)]
        public byte[] Data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    public class FileSegmentDatabase : SqliteContext
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileSegmentDatabase(string strConnection, DbMapping mapping = null) : base(strConnection, mapping, -1)
        {
        }

        public DbTable<FileSegment> FileSegments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
