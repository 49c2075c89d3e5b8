// Stands in for the MbTiler library's tile download (MbTiler.ProcessToDirectory): fetches the
// tiles of a URL template ({z}, {x}, {y}, {s}) covering a box given in degrees at the asked levels
// into a folder as TIFF images, each with a world file (.tfw, EPSG:3857), and reports each step as
// a message.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using Shared.Core.Common;

namespace MbTiler
{
    /// <summary>
    /// Downloads map tiles.
    /// </summary>
    public class MbTiler : IDisposable
    {
        private const int TileSize = 256;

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
        }
    }
}
