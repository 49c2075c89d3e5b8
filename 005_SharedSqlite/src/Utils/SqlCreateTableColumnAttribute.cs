using System;

namespace Shared.Sqlite.Utils
{
    /// <summary>
    /// Marks a member as a column of a table that is created from it; eDataType names the SQLite
    /// column types such a column is created with (the declared type that
    /// SqliteHelper.GetTableColumns reads back).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SqlCreateTableColumnAttribute : Attribute
    {
        /// <summary>
        /// Declared SQLite column types.
        /// </summary>
        public static class eDataType
        {
            /// <summary>Text, stored as UTF-8.</summary>
            public const string TEXT_UTF8 = "TEXT";
            /// <summary>A 64-bit integer.</summary>
            public const string LONG = "INTEGER";
        }
    }
}
