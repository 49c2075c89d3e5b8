/*
 * Stores booleans in an INTEGER column, writing the literal 1 or 0 into the SQL text instead of a
 * parameter and reading back with GetBoolean.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
    public class BooleanType : DataType
    {
        public BooleanType() : base(DbType.INTEGER)
        {
        }
        protected override string ToSqlInternal(IDbCommand cmd, object value)
        {
            return (bool)value ? "1" : "0";
        }

        protected override object FromSqlInternal(IDataReader reader, int ordinal)
        {
            return reader.GetBoolean(ordinal);
        }
    }
}
