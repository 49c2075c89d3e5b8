/*
 * Wraps a provider command so its execution runs under the DbConnectionLock shared with the
 * connection that created it. ExecuteNonQuery and ExecuteScalar hold SharedConnection and then
 * Global for the length of the call and release both on return. ExecuteReader enters
 * SharedConnection and, on success, leaves it held for the returned DataReader, whose Dispose
 * exits it; on failure it exits at once and rethrows. Prepare, Cancel and Dispose take only
 * Global, while CreateParameter and the property accessors forward without any lock. Connection
 * and Transaction translate between wrappers and the inner provider objects.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework
{
    public class DbCommand : IDbCommand
    {
        /// <summary>
        /// Inner provider command that each member forwards to.
        /// </summary>
        private readonly IDbCommand _dbCommand;
        private readonly DbConnection.DbConnectionLock _lck;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DbCommand(IDbCommand dbCommand, DbConnection.DbConnectionLock lck) : base()
        {
            _dbCommand = dbCommand;
            _lck = lck;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            lock (_lck.Global)
            {
                _dbCommand.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Prepare()
        {
            lock (_lck.Global)
            {
                _dbCommand.Prepare();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel()
        {
            lock (_lck.Global)
            {
                _dbCommand.Cancel();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDbDataParameter CreateParameter()
        {
            return _dbCommand.CreateParameter();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteNonQuery()
        {
            // LockSharedGlobal holds both monitors while ExecuteNonQueryCore runs, so no other
            // call through these wrappers can interleave with the statement.
            return _lck.LockSharedGlobal(ExecuteNonQueryCore);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int ExecuteNonQueryCore()
        {
            return _dbCommand.ExecuteNonQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IDataReader ExecuteDbReader(CommandBehavior? behavior)
        {
            // Entered without a lock block because the hold must outlive this method; the returned
            // DataReader owns it from here on.
            System.Threading.Monitor.Enter(_lck.SharedConnection);
            try
            {
                // Global is held only while the provider executes and the wrapper is built; the
                // reader's later calls retake it one at a time.
                lock (_lck.Global)
                {
                    return new DataReader(behavior.HasValue ? _dbCommand.ExecuteReader(behavior.Value) : _dbCommand.ExecuteReader(), _lck);
                }
            }
            catch (System.Exception)
            {
                // Released here on any failure, including the provider throwing, because no
                // DataReader exists yet to release it.
                System.Threading.Monitor.Exit(_lck.SharedConnection);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDataReader ExecuteReader()
        {
            // null selects the provider's parameterless ExecuteReader rather than passing a
            // default CommandBehavior.
            return ExecuteDbReader(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return ExecuteDbReader(behavior);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ExecuteScalar()
        {
            return _lck.LockSharedGlobal(ExecuteScalarCore);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ExecuteScalarCore()
        {
            return _dbCommand.ExecuteScalar();
        }

        public IDbConnection Connection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the inner connection itself when it is already a DbConnection, otherwise
                // a new wrapper sharing this command's lock, so separate calls may return separate
                // instances.
                return DbConnection.WrapConnection(_dbCommand.Connection, _lck);
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A DbConnection wrapper is stripped to its inner connection; any other value is
                // stored as given.
                _dbCommand.Connection = DbConnection.UnwrapConnection(value);
            }
        }

        /// <summary>
        /// The setter stores the inner transaction of a wrapper, as Connection does.
        /// </summary>
        public IDbTransaction Transaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns what the inner command holds, which is the provider transaction rather
                // than the DbTransaction wrapper that was set.
                return _dbCommand.Transaction;
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _dbCommand.Transaction = value is DbTransaction dbTransaction ? dbTransaction._transaction : value;
            }
        }

        public string CommandText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dbCommand.CommandText;
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _dbCommand.CommandText = value;
            }
        }

        public int CommandTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dbCommand.CommandTimeout;
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _dbCommand.CommandTimeout = value;
            }
        }

        public CommandType CommandType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dbCommand.CommandType;
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _dbCommand.CommandType = value;
            }
        }

        public IDataParameterCollection Parameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dbCommand.Parameters;
            }
        }

        public UpdateRowSource UpdatedRowSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dbCommand.UpdatedRowSource;
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _dbCommand.UpdatedRowSource = value;
            }
        }
    }
}
