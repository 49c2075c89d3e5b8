/*
 * Wraps a provider transaction so that commit, rollback and disposal each run inside the global
 * lock, and releases the shared-connection monitor when the transaction ends. Whoever creates it
 * must already hold that monitor on the same thread, because Dispose calls Monitor.Exit on it.
 */
using System.Data;
using Shared.Core;

namespace Shared.Sqlite.EntityFramework
{
    public class DbTransaction : IDbTransaction
    {
	    private bool _bIsOpen;
	    private readonly IDbConnection _connection;
	    internal readonly IDbTransaction _transaction;
	    private readonly DbConnection.DbConnectionLock _lck;

		internal DbTransaction(IDbConnection connection, IDbTransaction transaction, DbConnection.DbConnectionLock lck)
		{
			_connection = connection;
			_transaction = transaction;
			_lck = lck;
			_bIsOpen = true;
		}

	    public void Commit()
		{
			if(!_bIsOpen)
				return;

		    lock (_lck.Global)
			    _transaction.Commit();

			// Commit and Rollback both end here, so the monitor is released once and any later
			// call returns early.
			Dispose();
		}

	    public void Rollback()
		{
			if (!_bIsOpen)
				return;

			lock (_lck.Global)
				_transaction.Rollback();

			Dispose();
		}

		public IDbConnection Connection => _connection;

	    public IsolationLevel IsolationLevel => _transaction.IsolationLevel;

	    public void Dispose()
	    {
		    if (!_bIsOpen)
			    return;

		    try
		    {
			    lock (_lck.Global)
				    _transaction.DisposeSafely(ErrorHandling.Log);
		    }
		    finally
		    {
			    System.Threading.Monitor.Exit(_lck.SharedConnection);
			    _bIsOpen = false;
		    }
	    }
    }
}
