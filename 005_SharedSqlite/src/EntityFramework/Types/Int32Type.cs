/*
 * Binds a value as a command parameter without changing it under an INTEGER column type, and reads
 * values back as 32-bit integers with GetInt32.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class Int32Type : DataType
	{
		public Int32Type()
			: base( DbType.INTEGER)
		{
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			return AddParameter( cmd, value).ParameterName;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			return reader.GetInt32(ordinal);
		}
	}
}
