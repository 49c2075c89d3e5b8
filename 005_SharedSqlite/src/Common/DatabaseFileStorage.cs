/*
 * Keeps each named file as one row with its whole content and size. Write buffers the caller's
 * output and upserts it in a transaction. Read returns the stored bytes as a read-only stream.
 * Exists and TryGetSize share GetSize, which fetches only the size column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using Shared.Core;
using Shared.Core.Common;
using Shared.Sqlite.Database.FileDatabase;
using File = Shared.Sqlite.Database.FileDatabase.File;
using Shared.Sqlite.EntityFramework;

namespace Shared.Sqlite.Common
{
    /// <summary>
    /// The files of one segment, kept whole in the "files" table of a database file in the
    /// segment's folder. Names are kept as the callers give them.
    /// </summary>
    public class DatabaseFileStorage : AbstractFileStorage
    {
        #region Fields

        private readonly FileDatabase _db;

        #endregion

        /// <param name="createScheme">true if the database file is new: its folder is made first.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatabaseFileStorage(string strDirectory, string strSegment, string strDatabaseFilename, bool bPrependSegmentToKey, bool createScheme)
        {
            string strSegmentPath = GetSegmentPath(strDirectory, strSegment);
            if (createScheme)
            {
                CoreTools.CreateDirectory(strSegmentPath);
            }

            var builder = SqliteContext.CreateConnectionStringBuilder(Path.Combine(strSegmentPath, strDatabaseFilename), false);
            _db = new FileDatabase(builder.ConnectionString);
        }

        #region Public

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Stream Read(string strName)
        {
            // A File carrying only the Id serves as the lookup key; when no row has that name the
            // result is null.
            File file = _db.Files.Get(new File { Id = strName });
            if (file == null)
            {
                throw new FileNotFoundException(strName);
            }

            // A row with null Data reads as an empty stream, and writable false keeps callers from
            // changing the buffer through it.
            return new MemoryStream(file.Data ?? new byte[0], false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Exists(string strName)
        {
            return GetSize(strName).HasValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(string strName, Action<Stream> writer)
        {
            using (var ms = new MemoryStream())
            {
                // The writer runs before any database work, so if it throws nothing is stored and
                // an existing file keeps its old content.
                writer(ms);
                // Size comes from the buffer: writing 1024 bytes stores Size 1024 beside a
                // 1024-byte Data array.
                var file = new File { Id = strName, Size = ms.Length, Data = ms.ToArray() };

                using (DbConnection connection = _db.GetConnection())
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    // The row is only kept once Commit runs; an exception here disposes the
                    // transaction uncommitted.
                    _db.Files.AddOrUpdate(file, connection);
                    transaction.Commit();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TryGetSize(string strName, ref long lSize)
        {
            long? size = GetSize(strName);
            // On a missing name lSize is left as the caller passed it.
            if (!size.HasValue)
            {
                return false;
            }

            lSize = size.Value;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<string> GetFiles()
        {
            var query = _db.Files.Select();
            query.Select(x => x.Id);
            // ToList runs the query now, so the names are read before the method returns rather
            // than during later enumeration.
            return query.ExecuteQuery().Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Closes the database file; the store opens it again when it is used again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            _db.Disconnect();
        }

        #endregion

        #region Private

        [MethodImpl(MethodImplOptions.NoInlining)]
        private long? GetSize(string strName)
        {
            var query = _db.Files.Select();
            query.Select(x => x.Size);
            query.Where(x => x.Id == strName);
            // No matching row makes FirstOrDefault null, so the size is null and Exists reports
            // false.
            return query.ExecuteQuery().FirstOrDefault()?.Size;
        }

        #endregion
    }
}
