/*
 * Keeps one lazily created SQLite connection per context and hands out wrappers around it that
 * share this context's lock pair. Connection creation takes the shared-connection lock first, then
 * the global one. Disconnect and Dispose close the cached connection, and the next request then
 * builds a new one.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;
using Shared.Core;
using Shared.Sqlite.Utils;

namespace Shared.Sqlite.EntityFramework
{
	public partial class SqliteContext : DbContext
	{
	    private DbConnection m_connection;

	    /// <summary>
	    /// Static, so every context instance shares this global lock, while each instance gets its
	    /// own shared-connection lock.
	    /// </summary>
	    private static readonly object _lckGlobal = new object();
	    
		// Set here, not in the constructor: the base constructor validates the tables through this
		// context's connection, so the locks must stand before it runs.
		private protected readonly DbConnection.DbConnectionLock _lck = new DbConnection.DbConnectionLock(_lckGlobal, new object());

		public static SqliteConnectionStringBuilder CreateConnectionStringBuilder(string file, bool bIsReadOnly, DbMapping dbMapping = null, bool bUseForeignKeys = false)
		{
			return new SqliteConnectionStringBuilder
			{
				DataSource = file
			};
		}

		private void CloseSqliteConnection()
		{
			lock (_lck.SharedConnection)
			{
				CoreTools.SaveDispose(ref m_connection, ErrorHandling.LogAndDebug);
			}
			
			// see : https://github.com/aspnet/EntityFramework/issues/3505
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

	    protected virtual DbConnection CreateConnection()
	    {
		    if(Disposed)
			    throw new ObjectDisposedException("this");

		    this.GetLogger().DebugFormat("Creating new connection: {0}", ConnectionString);
			return new DbConnection(SqliteHelper.GetSqliteConnection(ConnectionString, false), _lck);
		}

		/// <summary>
		/// With reset true the cached connection is closed first, so a fresh one is created below.
		/// </summary>
		private DbConnection GetSQLiteConnection(bool reset)
		{
		    if (reset)
		    {
			    CloseSqliteConnection();
		    }
		    
			var lRet = m_connection;
			if (lRet == null)
			{
				lock (_lck.SharedConnection)
				{
					lock (_lck.Global)
					{
						lRet = m_connection; // if lock waited, double check
						if (lRet == null)
							m_connection = lRet = CreateConnection();
					}
			    }
			}

			return lRet;
		}

	    /// <summary>
	    /// Each call returns a new wrapper around the single cached connection, creating that
	    /// connection on first use.
	    /// </summary>
	    public override DbConnection GetConnection() => new DbConnection(GetSQLiteConnection(false), _lck);

	    internal override IDbCommand CreateUnboundCommand() => new DbCommand(new SqliteCommand(), _lck);

	    public override void Disconnect() => CloseSqliteConnection();
	    
	    /// <summary>
	    /// Holding the shared-connection lock keeps other threads from creating a connection during
	    /// teardown; Disconnect enters the same lock again, which Monitor allows on the owning
	    /// thread.
	    /// </summary>
	    public override void Dispose()
	    {
		    lock (_lck.SharedConnection)
		    {
			    Disconnect();
			    base.Dispose();
		    }
	    }
    }
}
