// Stands in for the MbTiler library's tile download: ProcessToDirectory fetches the tiles of a
// URL template ({z}, {x}, {y}, {s}) covering a box given in degrees at the asked levels into a
// folder as TIFF images, each with a world file (.tfw, EPSG:3857), and reports each step as a
// message; ProcessToDbAsync fetches them from a tile template or a WMS (GetMap in EPSG:3857, one
// 256 x 256 image a tile) into an MBTiles SQLite file, reporting progress, errors and the end.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Shared.Core.Common;

namespace MbTiler
{
    /// <summary>
    /// Downloads map tiles.
    /// </summary>
    public class MbTiler : IDisposable
    {
        private const int TileSize = 256;

        #region Fields

        private CancellationTokenSource _cts;
        private Task _task;

        #endregion

        #region Events

        public event EventHandler<EventArgs<string>> Error;
        public event EventHandler<EventArgs<bool>> Finished;
        public event EventHandler<EventArgs<int>> Progress;

        #endregion

        #region Properties

        /// <summary>
        /// True while a run is going.
        /// </summary>
        public bool Active { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches the tiles of the region at zoom levels iMinZoom..iMaxZoom into the MBTiles file
        /// strDbFile (made anew). strContentUrl is the tile URL template, or a WMS address (then
        /// strContentAgent is the WMS base URL and strBodyTexts its GetMap parameters); for a tile
        /// template strContentAgent is sent as referrer. Raises Progress, Message, Error and
        /// Finished (true when every tile was stored).
        /// </summary>
        public Task ProcessToDbAsync(string strDbFile, string strContentAgent, string strContentUrl, double dMinX, double dMinY, double dMaxX, double dMaxY,
            int iMinZoom, int iMaxZoom, string strBodyTexts, int iThreads, string strUser, string strPassword)
        {
            _cts = new CancellationTokenSource();
            Active = true;
            var token = _cts.Token;
            _task = Task.Run(() =>
            {
                bool bSuccess = false;
                try
                {
                    if (File.Exists(strDbFile)) File.Delete(strDbFile);
                    using (var con = new SqliteConnection("Data Source=" + strDbFile))
                    {
                        con.Open();
                        Execute(con, "CREATE TABLE metadata (name text, value text)");
                        Execute(con, "CREATE TABLE tiles (zoom_level integer, tile_column integer, tile_row integer, tile_data blob)");
                        Execute(con, "CREATE UNIQUE INDEX tile_index ON tiles (zoom_level, tile_column, tile_row)");
                        var meta = new Dictionary<string, string>
                        {
                            { "name", Path.GetFileNameWithoutExtension(strDbFile) }, { "type", "baselayer" }, { "version", "1.1" },
                            { "format", "png" }, { "minzoom", iMinZoom.ToString(CultureInfo.InvariantCulture) }, { "maxzoom", iMaxZoom.ToString(CultureInfo.InvariantCulture) },
                            { "bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", dMinX, dMinY, dMaxX, dMaxY) }
                        };
                        foreach (var kv in meta) Execute(con, "INSERT INTO metadata (name, value) VALUES ($a, $b)", kv.Key, kv.Value);

                        string strFormat = null;
                        {
                            bSuccess = Fetch(strContentAgent, strContentUrl, dMinX, dMinY, dMaxX, dMaxY, iMinZoom, iMaxZoom, strBodyTexts, iThreads, strUser, strPassword, token,
                                (z, x, y, data) =>
                                {
                                    lock (con)
                                    {
                                        if (strFormat == null) strFormat = IsJpeg(data) ? "jpg" : "png";
                                        // MBTiles counts rows from the south (TMS).
                                        Execute(con, "INSERT OR REPLACE INTO tiles (zoom_level, tile_column, tile_row, tile_data) VALUES ($a, $b, $c, $d)", z, x, (1 << z) - 1 - y, data);
                                    }
                                });
                        }
                        if (strFormat != null) Execute(con, "UPDATE metadata SET value = $a WHERE name = 'format'", strFormat);
                    }
                    SqliteConnection.ClearAllPools();
                }
                catch (Exception ex)
                {
                    Error?.Invoke(this, new EventArgs<string>(ex.Message));
                }
                finally
                {
                    Active = false;
                    Finished?.Invoke(this, new EventArgs<bool>(bSuccess));
                }
            });
            return _task;
        }

        /// <summary>
        /// Cancels the running fetch and waits for it to end.
        /// </summary>
        public async Task TerminateAsync()
        {
            _cts?.Cancel();
            if (_task != null) await _task.ConfigureAwait(false);
        }

        #endregion

        #region Helpers

        private bool Fetch(string strContentAgent, string strContentUrl, double dMinX, double dMinY, double dMaxX, double dMaxY, int iMinZoom, int iMaxZoom,
            string strBodyTexts, int iThreads, string strUser, string strPassword, CancellationToken token, Action<int, int, int, byte[]> store)
        {
            bool bWms = strContentUrl.IndexOf("wms", StringComparison.OrdinalIgnoreCase) >= 0 && !strContentUrl.Contains("{x}");
            var listTiles = new List<int[]>();
            for (int z = iMinZoom; z <= iMaxZoom; z++)
            {
                int x0 = LonToTile(Math.Min(dMinX, dMaxX), z), x1 = LonToTile(Math.Max(dMinX, dMaxX), z);
                int y0 = LatToTile(Math.Max(dMinY, dMaxY), z), y1 = LatToTile(Math.Min(dMinY, dMaxY), z);
                for (int x = x0; x <= x1; x++)
                    for (int y = y0; y <= y1; y++)
                        listTiles.Add(new[] { z, x, y });
            }
            Message?.Invoke(this, new EventArgs<string>(listTiles.Count + " tiles"));

            int iDone = 0, iFailed = 0;
            Parallel.ForEach(listTiles, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, iThreads), CancellationToken = token }, tile =>
            {
                int z = tile[0], x = tile[1], y = tile[2];
                string strUrl = bWms ? WmsUrl(strContentAgent, strBodyTexts, x, y, z) : strContentUrl
                    .Replace("{s}", "mt" + ((x + y) % 4)).Replace("{x}", x.ToString(CultureInfo.InvariantCulture))
                    .Replace("{y}", y.ToString(CultureInfo.InvariantCulture)).Replace("{z}", z.ToString(CultureInfo.InvariantCulture));
                try
                {
                    using (var client = new WebClient())
                    {
                        if (!string.IsNullOrEmpty(strUser)) client.Credentials = new NetworkCredential(strUser, strPassword);
                        if (!bWms && !string.IsNullOrEmpty(strContentAgent)) client.Headers[HttpRequestHeader.Referer] = strContentAgent;
                        store(z, x, y, client.DownloadData(strUrl));
                    }
                }
                catch (Exception ex)
                {
                    Interlocked.Increment(ref iFailed);
                    Error?.Invoke(this, new EventArgs<string>(strUrl + ": " + ex.Message));
                }
                int iNow = Interlocked.Increment(ref iDone);
                Progress?.Invoke(this, new EventArgs<int>(iNow * 100 / listTiles.Count));
            });
            return iFailed == 0 && !token.IsCancellationRequested;
        }

        private static string WmsUrl(string strBaseUrl, string strBodyTexts, int x, int y, int z)
        {
            const double dHalf = 20037508.342789244;
            double dSize = 2 * dHalf / (1 << z);
            double dMinX = -dHalf + x * dSize, dMaxY = dHalf - y * dSize;
            string strBox = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", dMinX, dMaxY - dSize, dMinX + dSize, dMaxY);
            return strBaseUrl + (strBaseUrl.Contains("?") ? "&" : "?") + "service=WMS&request=GetMap&styles=&srs=EPSG:3857&crs=EPSG:3857&width=256&height=256&bbox=" + strBox
                + (string.IsNullOrEmpty(strBodyTexts) ? "" : "&" + strBodyTexts);
        }

        private static int LonToTile(double dLon, int z) => Clamp((int)Math.Floor((dLon + 180.0) / 360.0 * (1 << z)), z);

        private static int LatToTile(double dLat, int z)
        {
            double dRad = dLat * Math.PI / 180.0;
            return Clamp((int)Math.Floor((1 - Math.Log(Math.Tan(dRad) + 1 / Math.Cos(dRad)) / Math.PI) / 2 * (1 << z)), z);
        }

        private static int Clamp(int i, int z) => Math.Max(0, Math.Min((1 << z) - 1, i));

        private static bool IsJpeg(byte[] data) => data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8;

        private static void Execute(SqliteConnection con, string strSql, params object[] values)
        {
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = strSql;
                string[] names = { "$a", "$b", "$c", "$d" };
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue(names[i], values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        public event EventHandler<EventArgs<string>> Message;

        /// <summary>
        /// Fetches the tiles covering the box (degrees) at levels iMinLevel..iMaxLevel from the URL
        /// template into strFolder as &lt;z&gt;_&lt;x&gt;_&lt;y&gt;.&lt;ext&gt; with a world file
        /// beside each; returns the image files. strColorSpace names the images' colour space
        /// (kept as fetched).
        /// </summary>
        public List<string> ProcessToDirectory(string strFolder, string strUrl, string strColorSpace, double dMinLon, double dMinLat, double dMaxLon, double dMaxLat,
                                               int iMinLevel, int iMaxLevel, string strUser, string strPassword)
        {
            List<string> listFiles = new List<string>();
            Directory.CreateDirectory(strFolder);
            for (int iLevel = iMinLevel; iLevel <= iMaxLevel; iLevel++)
            {
                Coordinate<int> start = TileHelper.ConvertLatLonToTile(dMinLon, dMaxLat, iLevel, TileSize);
                Coordinate<int> end = TileHelper.ConvertLatLonToTile(dMaxLon, dMinLat, iLevel, TileSize);
                for (int iRow = start.Y; iRow <= end.Y; iRow++)
                {
                    for (int iCol = start.X; iCol <= end.X; iCol++)
                    {
                        string strTileUrl = strUrl.Replace("{z}", iLevel.ToString()).Replace("{x}", iCol.ToString()).Replace("{y}", iRow.ToString())
                                                  .Replace("{s}", "abc"[(iCol + iRow) % 3].ToString());
                        OnMessage("Tile " + iLevel + "/" + iCol + "/" + iRow);
                        using (WebClient client = new WebClient())
                        {
                            if (!string.IsNullOrEmpty(strUser))
                            {
                                client.Credentials = new NetworkCredential(strUser, strPassword);
                            }
                            byte[] abData = client.DownloadData(strTileUrl);
                            string strFile = Path.Combine(strFolder, iLevel + "_" + iCol + "_" + iRow + ".tif");
                            using (MemoryStream stream = new MemoryStream(abData))
                            using (Image image = Image.FromStream(stream))
                            {
                                image.Save(strFile, ImageFormat.Tiff);
                            }

                            // World file: pixel size, rotations, pixel size (negative), centre of the top left pixel.
                            Bounds<double> bounds = TileHelper.GetTileBounds(iCol, iRow, iLevel, TileSize);
                            double dPixel = TileHelper.Resolution(iLevel, TileSize);
                            File.WriteAllLines(Path.ChangeExtension(strFile, ".tfw"), new[]
                            {
                                dPixel.ToString("R", CultureInfo.InvariantCulture), "0", "0", (-dPixel).ToString("R", CultureInfo.InvariantCulture),
                                (bounds.XMin + dPixel / 2).ToString("R", CultureInfo.InvariantCulture), (bounds.YMax - dPixel / 2).ToString("R", CultureInfo.InvariantCulture)
                            });
                            listFiles.Add(strFile);
                        }
                    }
                }
            }
            OnMessage(listFiles.Count + " tiles");
            return listFiles;
        }

        private void OnMessage(string strMessage)
        {
            Message?.Invoke(this, new EventArgs<string>(strMessage));
        }

        public void Dispose()
        {
            _cts?.Cancel();
        }
    }
}
