// Stand-in for System.Data.SQLite.SQLiteConnection: a Microsoft.Data.Sqlite connection that takes
// System.Data.SQLite's connection strings ("Data Source", "Read Only", "FailIfMissing", "Journal Mode", ...).
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// An SQLite connection opened from a System.Data.SQLite connection string.
    /// </summary>
    public class SQLiteConnection : SqliteConnection
    {
        #region Fields

        private readonly string _strJournalMode;

        #endregion

        #region Constructors

        public SQLiteConnection() { }

        public SQLiteConnection(string connectionString) : this(connectionString, false) { }

        public SQLiteConnection(string connectionString, bool parseViaFramework)
            : base(Translate(connectionString, out string strJournalMode))
        {
            _strJournalMode = strJournalMode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the connection and sets its journal mode where the connection string gives one. Once
        /// <see cref="Spatialite.Init"/> has run, SpatiaLite is loaded here (SQLite can't load an extension
        /// from inside a statement) and the SQL function LoadSpatialiteExtension() reports it loaded.
        /// </summary>
        public override void Open()
        {
            base.Open();
            if (!string.IsNullOrEmpty(_strJournalMode))
            {
                using (var cmd = CreateCommand())
                {
                    cmd.CommandText = "PRAGMA journal_mode=" + _strJournalMode;
                    cmd.ExecuteNonQuery();
                }
            }
            if (Spatialite.IsInitialized)
            {
                Spatialite.Load(this);
                CreateFunction("LoadSpatialiteExtension", () => 1);
            }
        }

        /// <summary>
        /// Turns a System.Data.SQLite connection string into one of Microsoft.Data.Sqlite.
        /// </summary>
        private static string Translate(string connectionString, out string strJournalMode)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            // System.Data.SQLite pools connections only where asked ("Pooling=True"): a file closed is let go.
            var target = new SqliteConnectionStringBuilder { Pooling = false };
            strJournalMode = null;
            bool bReadOnly = false, bFailIfMissing = false;
            foreach (string strKey in source.Keys)
            {
                string strValue = Convert.ToString(source[strKey]);
                switch (strKey.Replace(" ", string.Empty).ToLowerInvariant())
                {
                    case "datasource":
                    case "uri":
                    case "fulluri":
                        target.DataSource = strValue.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(strValue).LocalPath : strValue;
                        break;
                    case "readonly":
                        bReadOnly = bool.Parse(strValue);
                        break;
                    case "failifmissing":
                        bFailIfMissing = bool.Parse(strValue);
                        break;
                    case "journalmode":
                        strJournalMode = strValue;
                        break;
                    case "password":
                        target.Password = strValue;
                        break;
                    case "foreignkeys":
                        target.ForeignKeys = bool.Parse(strValue);
                        break;
                    case "pooling":
                        target.Pooling = bool.Parse(strValue);
                        break;
                    case "defaulttimeout":
                        target.DefaultTimeout = int.Parse(strValue);
                        break;
                }
            }
            target.Mode = bReadOnly ? SqliteOpenMode.ReadOnly : bFailIfMissing ? SqliteOpenMode.ReadWrite : SqliteOpenMode.ReadWriteCreate;
            return target.ConnectionString;
        }

        #endregion
    }
}
