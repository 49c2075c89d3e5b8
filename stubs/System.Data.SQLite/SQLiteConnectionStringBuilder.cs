// Stand-in for System.Data.SQLite.SQLiteConnectionStringBuilder: the keys of System.Data.SQLite's
// connection strings that the callers set and read.
using System;
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>
    /// Journal modes of an SQLite database.
    /// </summary>
    public enum SQLiteJournalModeEnum
    {
        Default = -1,
        Delete = 0,
        Persist = 1,
        Off = 2,
        Truncate = 3,
        Memory = 4,
        Wal = 5
    }

    /// <summary>
    /// Builds a System.Data.SQLite connection string.
    /// </summary>
    public class SQLiteConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SQLiteConnectionStringBuilder() { }

        public SQLiteConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Only these four keys get typed properties in this stub; the System.Data.SQLite builder
        /// has many more, such as Pooling and Password, reachable here only through the base
        /// indexer.
        /// </summary>
        public string DataSource
        {
            get { return TryGetValue("Data Source", out object value) ? Convert.ToString(value) : string.Empty; }
            set { this["Data Source"] = value; }
        }

        public bool ReadOnly
        {
            get { return TryGetValue("Read Only", out object value) && Convert.ToBoolean(value); }
            set { this["Read Only"] = value; }
        }

        public bool FailIfMissing
        {
            get { return TryGetValue("FailIfMissing", out object value) && Convert.ToBoolean(value); }
            set { this["FailIfMissing"] = value; }
        }

        public SQLiteJournalModeEnum JournalMode
        {
            get { return TryGetValue("Journal Mode", out object value) ? (SQLiteJournalModeEnum)Enum.Parse(typeof(SQLiteJournalModeEnum), Convert.ToString(value), true) : SQLiteJournalModeEnum.Default; }
            set { this["Journal Mode"] = value; }
        }
    }
}
