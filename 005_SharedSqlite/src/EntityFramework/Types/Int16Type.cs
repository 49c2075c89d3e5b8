/*
 * Binds a value as a command parameter without changing it under an INTEGER column type, and reads
 * values back with GetInt16, narrowing to 16 bits.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class Int16Type : DataType
	{
		public Int16Type()
			: base( DbType.INTEGER)
		{
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			return AddParameter( cmd, value).ParameterName;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			return reader.GetInt16(ordinal);
		}
	}
}
