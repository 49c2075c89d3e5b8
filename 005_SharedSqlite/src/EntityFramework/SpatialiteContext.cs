/*
 * Context variant whose connections come from the same helper as the base context, but with that
 * helper's boolean argument set to true, while reusing the inherited lock pair.
 */
using Shared.Core;
using Shared.Sqlite.Utils;

namespace Shared.Sqlite.EntityFramework
{
	public class SpatialiteContext : SqliteContext
	{
		public SpatialiteContext(string strConnection, DbMapping dbMapping = null, int iDefaultSrid = -1) : base(strConnection, dbMapping, iDefaultSrid)
		{
		}

	    protected override DbConnection CreateConnection()
	    {
		    if(Disposed)
			    throw new System.ObjectDisposedException("this");

		    this.GetLogger().DebugFormat("Creating new connection: {0}", ConnectionString);
			return new DbConnection(SqliteHelper.GetSqliteConnection(ConnectionString, true), _lck);
	    }
	}
}
