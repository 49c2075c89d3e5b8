// Stand-in for System.Data.SQLite.SQLiteParameter: a Microsoft.Data.Sqlite parameter.
using Microsoft.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// A named parameter of an SQLite command.
    /// </summary>
    public class SQLiteParameter : SqliteParameter
    {
        public SQLiteParameter(string parameterName, object value) : base(parameterName, value ?? DBNull.Value) { }
    }
}
