/*
 * Handles decimal columns by binding the value as a command parameter and reading it back with the
 * reader's GetDecimal.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
    public class DecimalType : DataType
    {
        public DecimalType() : base(DbType.DECIMAL)
        {
        }

        protected override string ToSqlInternal(IDbCommand cmd, object value)
        {
            return AddParameter(cmd, value).ParameterName;
        }

        protected override object FromSqlInternal(IDataReader reader, int ordinal)
        {
            return reader.GetDecimal(ordinal);
        }
    }
}
