/*
 * Wraps a provider connection and pairs it with a DbConnectionLock, the two monitors that the
 * commands and readers created from it share. Global guards each individual call into the
 * provider; SharedConnection is held for longer units of work, either a whole LockSharedGlobal
 * call or from BeginTransaction or ExecuteReader until a later release, so that work from other
 * threads waits until it ends. Where both are taken, SharedConnection is entered before Global,
 * and code holding only Global does not wait for SharedConnection, which keeps the order
 * consistent.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework
{
    public class DbConnection : IDbConnection
    {
        /// <summary>
        /// Holds the two monitor objects; connection, command and reader wrappers keep references
        /// to the same instance, so they all contend on the same locks.
        /// </summary>
        internal class DbConnectionLock
        {
			private readonly object _lckGlobal;
	        private readonly object _lckSharedConnection;

	        public object Global
	        {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get
		        {
			        return _lckGlobal;
		        }
	        }

	        public object SharedConnection
	        {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get
		        {
			        return _lckSharedConnection;
		        }
	        }

	        [MethodImpl(MethodImplOptions.NoInlining)]
			public DbConnectionLock(object lckGlobal, object lckSharedConnection) : base()
	        {
		        _lckGlobal = lckGlobal;
		        _lckSharedConnection = lckSharedConnection;
	        }

	        [MethodImpl(MethodImplOptions.NoInlining)]
	        public void LockSharedGlobal(System.Action cbAction)
	        {
		        // SharedConnection first, then Global; entering them in the other order anywhere
		        // could deadlock against this method.
		        lock (_lckSharedConnection)
		        {
			        lock (_lckGlobal)
			        {
				        cbAction();
			        }
		        }
	        }

	        [MethodImpl(MethodImplOptions.NoInlining)]
	        public T LockSharedGlobal<T>(System.Func<T> cbFunction)
	        {
		        lock(_lckSharedConnection)
		        {
			        lock (_lckGlobal)
			        {
				        return cbFunction();
			        }
		        }
	        }
        }

		private readonly DbConnectionLock _lck;
		private readonly IDbConnection _connection;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DbConnection(IDbConnection connection, DbConnectionLock lck)
		{
			_lck = lck;
			_connection = connection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DbConnection WrapConnection(IDbConnection connection, DbConnectionLock lck)
		{
			// Reuses an existing wrapper rather than nesting one inside another; a null connection
			// still gets a new wrapper around null.
			return connection as DbConnection ?? new DbConnection(connection, lck);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IDbConnection UnwrapConnection(IDbConnection connection)
		{
			var dbConnection = connection as DbConnection;
			if (dbConnection == null)
			{
				// Non-wrapper connections, including null, pass through unchanged.
				return connection;
			}
			else
			{
				return dbConnection._connection;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected IDbTransaction BeginDbTransaction(IsolationLevel? isolationLevel)
        {
			// Entered outside any lock block and left held on success, so other threads' shared
			// work waits; the lock travels with the new DbTransaction.
			System.Threading.Monitor.Enter(_lck.SharedConnection);
			
			try
			{
				IDbTransaction trans;
				lock (_lck.Global)
				{
					trans = isolationLevel == null ? _connection.BeginTransaction() : _connection.BeginTransaction(isolationLevel.Value);
				}

				return new DbTransaction(this, trans, _lck);
			}
			catch (System.Exception)
			{
				// Released only on failure, as no transaction object exists to carry the hold.
				System.Threading.Monitor.Exit(_lck.SharedConnection);
				throw;
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public IDbTransaction BeginTransaction()
        {
            return BeginDbTransaction(null);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
			return BeginDbTransaction(il);			
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
			
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeDatabase(string databaseName)
        {
			// The lambda captures databaseName, so the void overload of LockSharedGlobal runs it
			// under both monitors.
			_lck.LockSharedGlobal(() =>
			{
				_connection.ChangeDatabase(databaseName);
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public IDbCommand CreateCommand()
        {
			// Both monitors are held while the provider creates the command, and the wrapper
			// receives the same lock.
			return _lck.LockSharedGlobal(CreateCommandCore);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        DbCommand CreateCommandCore()
		{
			return new DbCommand(_connection.CreateCommand(), _lck);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Open()
        {
			
        }

        public string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Property reads take only Global, so they can proceed on another thread while a
                // reader or transaction keeps SharedConnection held.
                lock (_lck.Global)
                {
                    return _connection.ConnectionString;
                }
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public int ConnectionTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lck.Global)
                {
                    return _connection.ConnectionTimeout;
                }
            }
        }

        public string Database
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lck.Global)
                {
                    return _connection.Database;
                }
            }
        }

        public ConnectionState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lck.Global)
                {
                    return _connection.State;
                }
            }
        }
	}
}
