/*
 * Handles DateTime columns, storing values as UTC text in the "yyyy-MM-dd HH:mm:ss.fff" pattern
 * and converting them back to local time on read.
 */
using System;
using System.Data;
using System.Globalization;

namespace Shared.Sqlite.EntityFramework.Types
{
    public class DateTimeType : DataType
    {
        public const string PATTERN = "yyyy-MM-dd HH:mm:ss.fff";

        public DateTimeType() : base(DbType.DATETIME)
        {
        }

        /// <summary>
        /// A TEXT column switches this instance to TEXT mode, which changes how later writes and
        /// reads format the value; any other declared type goes through the base check.
        /// </summary>
        public override void Validate(Pragma.TableInfo info, IDbConnection connection)
        {
            switch (info.DbType)
            {
                case "TEXT":
                    DbType = DbType.TEXT;
                    break;
                default:
                    base.Validate(info, connection);
                    break;
            }
        }

        protected override string ToSqlInternal(IDbCommand cmd, object value)
        {
            if (value == null)
                return null;
        
            // The value is inlined as a quoted literal, not a parameter; in DATETIME mode it is
            // wrapped in a DATETIME() call.
            var strValue = @"'" + ((DateTime)value).ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss.fff") + @"'";
            if (DbType == DbType.TEXT)
                return strValue;

            return $"DATETIME({strValue})";
        }

        protected override object FromSqlInternal(IDataReader reader, int ordinal)
        {
            DateTime? date = null;
            if (DbType == DbType.TEXT)
            {
                var data = reader.GetString(ordinal);
                // Parsing assumes UTC, matching the write side, and ToLocalTime below then
                // converts the value for the caller.
                date = DateTime.ParseExact(data, "yyyy-MM-dd HH:mm:ss.fff", null, DateTimeStyles.AssumeUniversal);
            } else
                date = reader.GetDateTime(ordinal);

            return date?.ToLocalTime();
        }
    }
}
