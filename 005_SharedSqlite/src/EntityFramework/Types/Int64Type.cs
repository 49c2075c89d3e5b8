/*
 * Binds a value as a command parameter without changing it under an INTEGER column type, and reads
 * values back as 64-bit integers with GetInt64.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class Int64Type : DataType
	{
		public Int64Type()
			: base( DbType.INTEGER)
		{
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			return AddParameter( cmd, value).ParameterName;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			return reader.GetInt64(ordinal);
		}
	}
}
