// Stand-in for the SpatiaLite helper that came with the program's System.Data.SQLite build:
// after Init, the connections opened load Debian's mod_spatialite (libsqlite3-mod-spatialite) and offer the
// SQL function LoadSpatialiteExtension() that the program calls; Cleanup withdraws both.
using Microsoft.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// Loads the SpatiaLite extension into SQLite connections.
    /// </summary>
    public static class Spatialite
    {
        private static volatile bool _bInitialized;

        /// <summary>
        /// True between <see cref="Init"/> and <see cref="Cleanup"/>.
        /// </summary>
        public static bool IsInitialized
        {
            get { return _bInitialized; }
        }

        /// <summary>
        /// Makes SpatiaLite available to the connections opened from now on.
        /// </summary>
        public static void Init(int iFlags)
        {
            _bInitialized = true;
        }

        /// <summary>
        /// Withdraws SpatiaLite from the connections opened from now on.
        /// </summary>
        public static void Cleanup()
        {
            _bInitialized = false;
        }

        /// <summary>
        /// Loads mod_spatialite into an open connection.
        /// </summary>
        internal static void Load(SqliteConnection conn)
        {
            conn.EnableExtensions(true);
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT load_extension('mod_spatialite')";
                cmd.ExecuteNonQuery();
            }
            conn.EnableExtensions(false);
        }
    }
}
