/*
 * Binds a value as a command parameter without changing it, declares no column type (DbType.NONE),
 * and reads values back with GetGuid.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class GuidType : DataType
	{
		public GuidType()
			: base( DbType.NONE)
		{
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			return AddParameter( cmd, value).ParameterName;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			return reader.GetGuid(ordinal);
		}
	}
}
