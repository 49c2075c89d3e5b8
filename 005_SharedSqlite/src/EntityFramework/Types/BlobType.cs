/*
 * Column handler for byte arrays: values go out as a command parameter and come back as whatever
 * object the reader returns for the column, without conversion.
 */
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
    public class BlobType : DataType
    {
        public BlobType() : base(DbType.BLOB)
        {
        }

        protected override string ToSqlInternal(IDbCommand cmd, object value)
        {
            var strParam = AddParameter(cmd, value);
            return strParam.ParameterName;
        }

        protected override object FromSqlInternal(IDataReader reader, int ordinal)
        {
            return reader.GetValue(ordinal);
        }
    }
}
