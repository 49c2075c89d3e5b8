/*
 * Maps a "files" table for a SQLite context. Each File row holds a string id as its primary key, a
 * size and the raw bytes. FileDatabase exposes the table through the Files property, whose Table
 * attribute supplies the table name.
 */
using Shared.Sqlite.EntityFramework;
using Shared.Sqlite.EntityFramework.Annotations;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.Database.FileDatabase
{
    public class File
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public File()
        {
        }

        [Column("id", false, -1), PrimaryKey]
        public string Id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Size is declared not-null and is stored separately from Data, so it is not derived from
        /// the byte array's length here.
        /// </summary>
        [Column("size", true, 255)]
        public long Size { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [Column("data", true, 255)]
        public byte[] Data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    public class FileDatabase : SqliteContext
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileDatabase(string strConnection, DbMapping mapping = null) : base(strConnection, mapping, -1)
        {
        }

        /// <summary>
        /// The attribute binds this property to the table named "files", not to the property name.
        /// </summary>
        [Table("files")]
        public DbTable<File> Files
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
