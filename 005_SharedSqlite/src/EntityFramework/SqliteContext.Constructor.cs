using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework
{
	/// <summary>
	/// A context over one SQLite database file, reached through one shared connection.
	/// </summary>
	public partial class SqliteContext
	{
		/// <summary>
		/// Opens the context on the connection string (see <see cref="CreateConnectionStringBuilder"/>)
		/// and validates its tables, creating those that are missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqliteContext(string strConnection, DbMapping dbMapping = null, int iDefaultSrid = -1)
			: base(false, strConnection, dbMapping, EDbValidationStrategy.Validate, iDefaultSrid)
		{
		}
	}
}
