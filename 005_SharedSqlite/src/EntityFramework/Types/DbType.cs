namespace Shared.Sqlite.EntityFramework.Types
{
    /// <summary>
    /// Represents generic SQLite database datatypes
    /// </summary>
    public enum DbType
    {
        /// <summary>
        /// Represents an invalid SQLite datatype
        /// </summary>
        NONE,
        /// <summary>
        /// Represents a database TEXT column
        /// </summary>
        TEXT,
        /// <summary>
        /// Represents a database NUMERIC column
        /// </summary>
        NUMERIC,
        /// <summary>
        /// Represents a database INTEGER column
        /// </summary>
        INTEGER,
        /// <summary>
        /// Represents a database REAL column
        /// </summary>
        REAL,
        /// <summary>
        /// Represents a database GEOMETRY column.
        /// </summary>
        GEOMETRY,
        /// <summary>
        /// Represents a database BLOB column
        /// </summary>
        BLOB,
        /// <summary>
        /// Represents a database DATETIME column
        /// </summary>
        DATETIME,
        /// <summary>
        /// Represents a database DECIMAL column
        /// </summary>
        DECIMAL,
    }
}
