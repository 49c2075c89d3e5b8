/*
 * Writes the literal NULL whatever the value and adds no parameter; reading any column with this
 * type returns null.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class NullType : DataType
	{
		public NullType()
			: base( DbType.NONE)
		{
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			return "NULL";
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			return null;
		}
	}
}
