/*
 * Gives each test its own empty folder with a database path and connection string, and removes the
 * folder on dispose.
 */
using System;
using System.IO;
using Shared.Sqlite.EntityFramework;

namespace Program.Tests.SharedSqlite
{
    /// <summary>A database file in a fresh temporary folder, deleted with the folder.</summary>
    public sealed class SqliteTestDb : IDisposable
    {
        public string Directory { get; } = Path.Combine(Path.GetTempPath(), "sqlite-tests-" + Guid.NewGuid().ToString("N"));

        public string File => Path.Combine(Directory, "test.sqlite");

        public string ConnectionString => SqliteContext.CreateConnectionStringBuilder(File, false).ConnectionString;

        public SqliteTestDb()
        {
            System.IO.Directory.CreateDirectory(Directory);
        }

        public void Dispose()
        {
            // Lets finalizers run for objects still holding the file before deleting it. A
            // remaining IOException is swallowed, so cleanup never fails a test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { System.IO.Directory.Delete(Directory, true); } catch (IOException) { }
        }
    }
}
