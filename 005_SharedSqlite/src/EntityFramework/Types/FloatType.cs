/*
 * Maps float to a REAL column, binding writes as parameters and reading values back with GetFloat.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
    public class FloatType : DataType
    {
        public FloatType() : base(DbType.REAL)
        {
        }

        protected override string ToSqlInternal(IDbCommand cmd, object value)
        {
            return AddParameter(cmd, value).ParameterName;
        }

        protected override object FromSqlInternal(IDataReader reader, int ordinal)
        {
            return reader.GetFloat(ordinal);
        }
    }
}
