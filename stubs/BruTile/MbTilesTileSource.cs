// Stand-in for BruTile's MBTiles tile source: reads the tiles of an MBTiles (SQLite) file.
using System;
using System.Data;
using System.Data.Common;

using Microsoft.Data.Sqlite;

namespace BruTile
{
    /// <summary>
    /// How an MBTiles file is to be taken.
    /// </summary>
    public enum MbTilesType
    {
        None,
        BaseLayer,
        Overlay,
        Tms,
        Raster
    }

    /// <summary>
    /// Tiles out of the "tiles" table of an MBTiles file, whose rows count from the bottom (TMS).
    /// </summary>
    public class MbTilesTileSource : ITileSource
    {
        private readonly DbConnection _connection;

        public MbTilesTileSource(DbConnection connection, object schema, MbTilesType type)
        {
            _connection = connection;
            Type = type;
            Name = "MBTiles";
        }

        public MbTilesTileSource(string file, object schema, MbTilesType type)
            : this(new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadOnly }.ConnectionString), schema, type)
        {
        }

        public string Name { get; }

        public MbTilesType Type { get; }

        public byte[] GetTile(TileInfo tileInfo)
        {
            lock (_connection)
            {
                if (_connection.State != ConnectionState.Open)
                {
                    _connection.Open();
                }

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT tile_data FROM tiles WHERE zoom_level = @z AND tile_column = @x AND tile_row = @y";
                    AddParameter(cmd, "@z", tileInfo.Level);
                    AddParameter(cmd, "@x", tileInfo.Col);
                    AddParameter(cmd, "@y", (1 << tileInfo.Level) - 1 - tileInfo.Row);
                    return cmd.ExecuteScalar() as byte[];
                }
            }
        }

        private static void AddParameter(DbCommand cmd, string strName, int iValue)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = strName;
            p.Value = iValue;
            cmd.Parameters.Add(p);
        }
    }
}
