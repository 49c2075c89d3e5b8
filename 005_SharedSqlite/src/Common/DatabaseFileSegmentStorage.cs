/*
 * Stores named files as ordered rows of byte segments in a SQLite table and reads them back as one
 * concatenated stream. The constructor takes the next segment id from the highest id already
 * stored. Read and Write open one shared transaction on first use, under _lckConnection, and run
 * their queries on its connection. Dispose commits that transaction and then releases the
 * transaction and the database.
 */
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Shared.Sqlite.Database.FileSegmentDatabase;
using System.Runtime.CompilerServices;
using Shared.Sqlite.EntityFramework;

namespace Shared.Sqlite.Common
{
    public class DatabaseFileSegmentStorage : IFileSegmentStorage, IDisposable
    {
        /// <summary>
        /// The single transaction used by both Read and Write. It is created lazily and lives until
        /// Dispose commits it.
        /// </summary>
        private IDbTransaction _dbTransaction;
        private FileSegmentDatabase _db;
        /// <summary>
        /// Id for the next written segment. It starts at the stored maximum plus one (max 41 gives
        /// 42), or at 0 when the table is empty.
        /// </summary>
        private long _iNextId;
        private readonly object _lckConnection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDbConnection GetConnection()
        {
            // Prefers the shared transaction's connection so queries see uncommitted writes. A
            // transaction whose connection is gone is released first, so a connection is taken
            // from the database instead.
            lock(_lckConnection)
		    {
			    if(_dbTransaction != null)
			    {
				    if(_dbTransaction.Connection != null)
				    {
					    return _dbTransaction.Connection;
				    }
				    else
				    {
					    CoreTools.SaveDispose(ref _dbTransaction);
				    }
			    }

			    return _db.GetConnection();
		    }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatabaseFileSegmentStorage(string strFile, bool bIsReadonly)
        {
            _lckConnection = new object();

			var strBuilder = SqliteContext.CreateConnectionStringBuilder(strFile, bIsReadonly);

            _db = new FileSegmentDatabase(strBuilder.ConnectionString, null);

            _iNextId = 0;

			//find max id

			var query = _db.FileSegments.Select();

			query.Select(x =>
			             x.Id);

            query.OrderBy(Shared.Sqlite.EntityFramework.EDbOrderBy.Descending,
                     x =>
                     x.Id);

			// After the descending sort by id, the first row holds the maximum id, so one row is
			// enough.
			query.SetLimit(1);

            using (var conHandle = GetConnection())
            {
                var segment = query.ExecuteQuery(conHandle).FirstOrDefault();

                if(segment != null)
                {
                    _iNextId = segment.Id + 1;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream Read(string strName)
        {
            var query = _db.FileSegments.Select();

            query.Select(x => x.Data);
            query.Where(x => x.Filename == strName);

            //order by id
            query.OrderBy(EDbOrderBy.Ascending, x => x.Id);

            var lstStreams = new List<Stream>();

            // The lock spans both opening the transaction and the whole enumeration, so a
            // concurrent Write cannot swap _dbTransaction mid-query.
            lock(_lckConnection)
			{
				if(_dbTransaction == null)
				{
					_dbTransaction = GetConnection().BeginTransaction();
				}

                // Segments arrive in ascending id order, which is the order Write handed out ids.
                // Concatenating them therefore rebuilds the data in write order.
                foreach (var segment in query.ExecuteQuery(_dbTransaction.Connection))
                {
                    lstStreams.Add(new MemoryStream(segment.Data));
                }
			}

            // A name with no segments is reported as missing, not returned as an empty stream.
            if(lstStreams.IsEmpty())
            {
                throw new FileNotFoundException();
            }
            else
            {
                return new Shared.Core.Common.ConcatenatedStream(lstStreams);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(string strName, byte[] arrData)
        {
            var segment = new FileSegment()
			{
				Filename = strName,
				Data = arrData
			};

			lock(_lckConnection)
			{
				if(_dbTransaction == null)
				{
					_dbTransaction = GetConnection().BeginTransaction();
				}

				// Post-increment assigns the current counter and then advances it, inside the
				// lock, so concurrent writes get distinct ids.
				segment.Id = _iNextId++;
				_db.FileSegments.Add(segment, _dbTransaction.Connection);
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            lock(_lckConnection)
		    {
			    // The finally block releases the transaction and database even when Commit throws.
			    try
			    {
			    if(_dbTransaction != null)
			    {
				    _dbTransaction.Commit();
			    }
			    }
			    finally
			    {
			    CoreTools.SaveDispose(ref _dbTransaction);
                CoreTools.SaveDispose(ref _db);
			    }
            }
        }
    }
}
