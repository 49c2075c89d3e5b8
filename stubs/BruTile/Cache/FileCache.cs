// Stand-in for BruTile.Cache.FileCache: keeps fetched tiles as files, one folder a level and column.
using System.IO;

namespace BruTile.Cache
{
    /// <summary>
    /// Keeps tiles on disk under directory/level/col/row.format.
    /// </summary>
    public class FileCache
    {
        private readonly string _strDirectory;
        private readonly string _strFormat;

        public FileCache(string directory, string format)
        {
            _strDirectory = directory;
            _strFormat = format;
        }

        private string GetFileName(TileInfo tileInfo)
        {
            return Path.Combine(_strDirectory, tileInfo.Level.ToString(), tileInfo.Col.ToString(), tileInfo.Row + "." + _strFormat);
        }

        /// <summary>Returns the stored tile, or null.</summary>
        public byte[] Find(TileInfo tileInfo)
        {
            string strFile = GetFileName(tileInfo);
            return File.Exists(strFile) ? File.ReadAllBytes(strFile) : null;
        }

        /// <summary>Stores a tile.</summary>
        public void Add(TileInfo tileInfo, byte[] data)
        {
            string strFile = GetFileName(tileInfo);
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            File.WriteAllBytes(strFile, data);
        }
    }
}
