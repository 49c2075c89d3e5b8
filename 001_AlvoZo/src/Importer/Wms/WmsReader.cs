/*
 * Downloads a Web Map Service area as a grid of 1024×1024-pixel image tiles into a directory, each
 * with a world file beside it. Process first turns the GetMap URL into a MapRequestBuilder, reads
 * the service capabilities and makes one test request; then InitRequests shifts the builder's
 * bounding box across the area to build one request URI per tile. The tiles are fetched in
 * parallel with retries, and each saved tile path is returned. The private helpers clean XML text
 * and parse bounding boxes; the Message event reports progress and failures to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Helper;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using System.Xml;
using Shared.ProxyClient.XML;

namespace AlvoZo.Importer.Wms
{
    public class WmsReader : IDisposable
    {
        #region Events
        /// <summary>
        /// evt_Message
        /// </summary>
        public event EventHandler<EventArgs<string>> Message;

        #endregion Events

        #region Members

        /// <summary>
        /// Capabilities read from the service URL in Process, used there only to pick the XML
        /// exception format when the service offers it.
        /// </summary>
        private Capabilities _caps;
        /// <summary>
        /// Shared by Process, InitRequests and the download tasks; InitRequests overwrites its
        /// BoundingBox for every tile, so its last value is the final tile's box.
        /// </summary>
        private MapRequestBuilder _requestBuilder = null;

        /// <summary>
        /// Obtained in the constructor and used by GetImageStream to create every web request.
        /// </summary>
        private readonly ProxySettings _proxySettings = null;

        #endregion Members

        #region Methods

        /// <summary>
        /// Trims leading CR, LF, tab, quote, double quote and space, but only CR, LF, tab and space
        /// at the end, so a closing quote survives: "\n 'Layer' \n" becomes "Layer'". Null or empty
        /// input is returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCleanValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var stop = false;
            while (!stop && value.Length > 0)
            {
                switch (value[0])
                {
                    case '\r':
                    case '\n':
                    case '\t':
                    case '\'':
                    case '"':
                    case ' ':
                        value = value.Substring(1, value.Length - 1);
                        break;
                    default:
                        stop = true;
                        break;
                }
            }

            stop = false;
            while (!stop && value.Length > 0)
            {
                switch (value[value.Length - 1])
                {
                    case '\r':
                    case '\n':
                    case '\t':
                    case ' ':
                        value = value.Substring(0, value.Length - 1);
                        break;
                    default:
                        stop = true;
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Only for EPSG codes 25828 through 25838 and x above 999999: strips the whole millions
        /// from x and returns the negative offset that was removed; otherwise leaves x unchanged,
        /// sets xOffset to 0 and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TestAndRepairIfNecessary(int epsgcode, ref decimal x, ref decimal y, out int xOffset)
        {
            //Geändertes 3 DGK Format
            if (epsgcode >= 25828 && epsgcode <= 25838 && x > 999999)
            {
                // Example: x = 32500000.5 gives (int)32.5000005 = 32, so xOffset = -32000000 and x
                // becomes 500000.5.
                xOffset = -(int)(x / 1000000) * 1000000;
                x += xOffset;
                return true;
            }
            xOffset = 0;
            return false;
        }

        /// <summary>
        /// Parses a "minX,minY,maxX,maxY" string into two vertices with Z = 0; numbers after the
        /// fourth are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetBBox(string strBBox, out IVertex min, out IVertex max)
        {
            var bbox = new decimal[4];
            decimal[] tmp = null;
            CoreTools.GetDecimals(strBBox, ref tmp, false);
            // Fewer than four numbers is rejected here rather than failing later on an index.
            if (tmp.Length < 4)
                throw new Exception("Invalid bounding box");

            for (var i = 0; i < 4; i++)
                bbox[i] = tmp[i];

            min = new GeoVector3(bbox[0], bbox[1], 0);
            max = new GeoVector3(bbox[2], bbox[3], 0);
        }
        #endregion Methods

        #region Exceptions

        /// <summary>
        /// Thrown by GetImage with the text read from a service's XML error response.
        /// </summary>
        private class WMSException : Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public WMSException(string msg) : base(msg)
            {
            }
        }

        #endregion Exceptions

        #region Construction
        /// <summary>
        /// Configures the proxy settings for NTLM single sign-on, applied when the proxy asks for
        /// authentication; every request in GetImageStream goes through these settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WmsReader()
        {
            _proxySettings = ProxySettings.GetInstance();
            _proxySettings.AuthenticationType = ProxySettings.ProxyAuthenticationType.ProxyNtlmSso;
            _proxySettings.SettingsType = ProxySettings.ProxySettingsType.OnProxyAuthentication;
        }
        #endregion Construction

        #region Destruction
        /// <summary>
        /// Only detaches subscribers of Message; no network or file resources are held between
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            EventHelper.RemoveAllEventHandlers(this);
        }
        #endregion Destruction
        /// <summary>
        /// Returns the paths of tiles that exist in strOutputDirectory at the end, including files
        /// already present before the call. Any failure before the download phase, such as a URL
        /// without '?', an unreachable capabilities document or a failed test image, ends with the
        /// list as it stands, which is then empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> Process(string strOutputDirectory, string strSource, double dMinX, double dMinY, double dMaxX, double dMaxY, double dResolution, string strUser, string strPassword)
        {
            var grabbingCompleted = false;
            var ctsGrabbing = new CancellationTokenSource();
            var listTextures = new List<string>();
            try
            {
                // The part before '?' is the service base address for the capabilities request;
                // without '?' IndexOf gives -1 and Substring throws into the outer catch.
                var strFeatures = strSource.Substring(0, strSource.IndexOf('?'));
                _requestBuilder = GetMapRequestBuilder(strSource);

                var minX = dMinX;
                var minY = dMinY;
                // The first tile covers 1024 pixels at the given resolution: with dResolution 0.5
                // and dMinX 1000 the box runs from 1000 to 1512. InitRequests later uses this box
                // size as the grid step.
                var maxX = minX + (dResolution * 1024);
                var maxY = minY + (dResolution * 1024);

                var bbox = new StringBuilder();
                bbox.Append(minX.ToString(CultureInfo.InvariantCulture)).Append(',')
                    .Append(minY.ToString(CultureInfo.InvariantCulture)).Append(',');

                bbox.Append(maxX.ToString(CultureInfo.InvariantCulture)).Append(',')
                    .Append(maxY.ToString(CultureInfo.InvariantCulture));

                _requestBuilder.BoundingBox = bbox.ToString();
                _requestBuilder.Width = _requestBuilder.Height = 1024;

                _caps = WMSParser.GetCapabilities(strFeatures);

                // Prefers XML error responses so a failed download can be parsed into readable
                // text; the builder's value stays unchanged if the service does not list XML.
                if (_requestBuilder.Exceptions != "XML")
                {
                    foreach (var format in _caps.ExceptionFormats)
                    {
                        if (format == "XML")
                        {
                            _requestBuilder.Exceptions = format;
                            break;
                        }
                    }
                }

                // A single trial request with the first tile box; if the service cannot return a
                // decodable image, nothing is downloaded at all.
                try
                {
                    var image = GetImage(_requestBuilder.Uri, strUser, strPassword);
                    image.Dispose();
                }
                catch (Exception)
                {
                    return listTextures;
                }

                var requests = InitRequests(Convert.ToDecimal(dMinX), Convert.ToDecimal(dMinY), Convert.ToDecimal(dMaxX), Convert.ToDecimal(dMaxY), Convert.ToDecimal(dResolution));

                string fileext;
                // The extension picks the file name suffix and, through
                // GetWorldExtensionFromTexture, the world file extension; an unlisted format
                // throws before any tile is fetched.
                switch (_requestBuilder.Format)
                {
                    case "image/png":
                        fileext = ".png";
                        break;
                    case "image/png8":
                        fileext = "-8.png";
                        break;
                    case "image/jpeg":
                        fileext = ".jpg";
                        break;
                    case "image/geotiff":
                        fileext = "_geoTiff.tif";
                        break;
                    case "image/gif":
                        fileext = "-8.gif";
                        break;
                    default:
                        throw new NotSupportedException("An unknown image format was specified: " + _requestBuilder.Format);
                }

                var numRequests = requests.Count;

                // Retry budget shared by all tasks: each new download starts with the current
                // value, every failed attempt lowers it by one (not below 1) and every success
                // resets it to 20. After five failures in a row, the next new tile starts with 15
                // attempts.
                var curTries = 20;
                var queueSize = requests.Count;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var po = new ParallelOptions();
                        // At most three tiles are fetched at once; cancelling ctsGrabbing stops
                        // tiles that have not yet started.
                        po.MaxDegreeOfParallelism = 3;
                        po.CancellationToken = ctsGrabbing.Token;
                        Parallel.ForEach(requests, po, textureRequest =>
                        {
                            po.CancellationToken.ThrowIfCancellationRequested();

                            // Counts down the tiles still to start; the progress message reads
                            // this shared counter.
                            var iNumRequests = Interlocked.Decrement(ref numRequests);

                            var wf = textureRequest.V2;
                            // Tile names come from the integer parts of the world file's E and F
                            // values, so two tiles whose values share an integer part map to the
                            // same file.
                            var fileName = ((int)wf.E) + "_" + ((int)wf.F);
                            var strFileName = Path.Combine(strOutputDirectory, fileName + fileext);

                            var success = false;
                            var cached = false;
                            MemoryStream ms = null;
                            // A tile file that already exists counts as done without a request, so
                            // a rerun into the same directory only fetches what is missing.
                            if (File.Exists(strFileName))
                            {
                                success = true;
                                cached = true;
                            }
                            else
                            {
                                // This tile's own attempt counter; when it reaches zero the last
                                // exception is rethrown to the handler below.
                                var curWmsTry = curTries;
                                try
                                {
                                    while (!success)
                                    {
                                        try
                                        {
                                            if (Message != null)
                                                Message(this, new EventArgs<string>("Executing request " + numRequests + ". Queue positions: " + queueSize));

                                            using (var s = GetImageStream(textureRequest.V1, strUser, strPassword))
                                            {
                                                ms = new MemoryStream();
                                                CoreTools.CopyStream(s, ms);
                                                ms.Position = 0;
                                            }

                                            ms.Position = 0;
                                            // Decoding the stream checks that the response really
                                            // is an image; an XML error page fails here and is
                                            // retried like a network error.
                                            using (var check = Image.FromStream(ms))
                                            {
                                            }
                                            ms.Position = 0;
                                            success = true;
                                            // The memory stream from this attempt stays open and
                                            // positioned at 0 for the file write below.
                                            curTries = 20;
                                        }
                                        catch (Exception)
                                        {
                                            // Rethrowing ends the retry loop only for this tile;
                                            // the catch below handles it, so other tiles keep
                                            // going.
                                            if (--curWmsTry == 0)
                                                throw;

                                            curTries = Math.Max(1, curTries - 1);
                                            Thread.Sleep(250);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    var exceptions = new List<KeyValuePair<string, string>>();
                                    // ms holds the body of the last attempt, which for a WMS error
                                    // is the XML exception report.
                                    if (_requestBuilder.Exceptions == "XML" && ms != null)
                                    {
                                        var ex_text = new StringBuilder();
                                        ms.Position = 0;
                                        // parse exception XML to be more user readable
                                        try
                                        {
                                            var doc = new XmlDocument();
                                            doc.XmlResolver = null;
                                            doc.Load(ms);
                                            // Selects every text node in the document and pairs
                                            // the node name, or the first attribute's text when
                                            // there are attributes, with its cleaned text.
                                            var nodes = doc.SelectNodes("//*/text()");
                                            if (nodes != null)
                                            {
                                                foreach (XmlNode node in nodes)
                                                {
                                                    var innerXml = node.Name;
                                                    var value = WmsReader.GetCleanValue(node.InnerText);
                                                    if (node.Attributes != null && node.Attributes.Count > 0)
                                                    {
                                                        innerXml = node.Attributes[0].InnerText;
                                                    }

                                                    exceptions.Add(new KeyValuePair<string, string>(innerXml, value));
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // ignored
                                        }
                                    }

                                    if (Message != null)
                                        Message(this, new EventArgs<string>("Error downloading. Url:" + textureRequest.V1?.ToString()));
                                }
                            }

                            // A tile that failed all attempts is left out of the list and gets no
                            // world file.
                            if (success)
                            {
                                if (!cached)
                                {
                                    var strFolder = Path.GetDirectoryName(strFileName);
                                    if (!Directory.Exists(strFolder))
                                        Directory.CreateDirectory(strFolder);

                                    using (var fs = new FileStream(strFileName, FileMode.Create))
                                    {
                                        CoreTools.CopyStream(ms, fs);
                                        ms.Close();
                                    }
                                }

                                // additional world file
                                var strWorldFile = Path.Combine(Path.GetDirectoryName(strFileName), Path.GetFileNameWithoutExtension(strFileName) + WorldFile.GetWorldExtensionFromTexture(strFileName));
                                // Written for new and cached tiles alike, so a tile file found
                                // without its world file gets one, while an existing world file is
                                // kept.
                                if (!File.Exists(strWorldFile))
                                {
                                    wf.SaveWorldFile(strWorldFile);
                                }

                                // listTextures is shared by up to three download tasks at once, so
                                // additions are serialised.
                                lock (listTextures)
                                {
                                    listTextures.Add(strFileName);
                                }
                            }
                        });
                    }
                    catch(Exception ex)
                    {
                    }
                }, ctsGrabbing.Token).Wait();

                // Set only when the parallel run returned; exceptions inside it are caught in the
                // task and do not stop Wait from returning.
                grabbingCompleted = true;

            }
            catch (Exception ex)
            {
                // Any error in Process is swallowed here; the caller only sees a shorter or empty
                // list.
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                // Cancels the token when Process left early, so tiles not yet started in the
                // download task are not begun.
                if (!grabbingCompleted)
                {
                    try
                    {
                        ctsGrabbing.Cancel();
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
            }

            return listTextures;
        }

        /// <summary>
        /// Copies each key=value pair of the query string into a new builder through SetParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MapRequestBuilder GetMapRequestBuilder(string getMapUrl)
        {
            var url = new Uri(getMapUrl);
            var builder = new MapRequestBuilder(url);

            // Throws IndexOutOfRangeException when the URL has no '?', because there is no second
            // element.
            var url_version = getMapUrl.Split('?');
            var param_string = url_version[1];
            var paramA = param_string.Split('&');
            foreach (var ad in paramA)
            {
                var kv = ad.Split('=');

                // A pair whose value contains '=' splits into more than two parts and is skipped:
                // in "a=1&b&c=x=y" only a is set.
                if (kv.Length == 2)
                {
                    var key = kv[0];
                    var value = kv[1];

                    builder.SetParam(key, value);
                }
                else if (paramA.Length == 1)
                {
                    // A part without '=' is kept, with an empty value, only when it is the whole
                    // query.
                    var key = kv[0];
                    var value = "";
                    builder.SetParam(key, value);
                }

            }

            return builder;
        }

        /// <summary>
        /// Walks the area row by row from the lower-left corner in steps of the current box size
        /// and returns one URI and world file per tile. Tiles start while x &lt; decMaxX, so the
        /// last column may go past the area: from 1000 to 2000 with step 512 gives columns at 1000
        /// and 1512, the second ending at 2024.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Queue<Triple<Uri, WorldFile, WorldFile>> InitRequests(decimal decMinX, decimal decMinY, decimal decMaxX, decimal decMaxY, decimal decResolution)
        {
            var q = new Queue<Triple<Uri, WorldFile, WorldFile>>();
            IVertex min, max;
            // Must run after Process has set the first tile box, because its width and height
            // become the grid step.
            GetBBox(_requestBuilder.BoundingBox, out min, out max);
            var width = max.X - min.X;
            var height = max.Y - min.Y;
            var y = decMinY;
            while (y < decMaxY)
            {
                var x = decMinX;
                while (x < decMaxX)
                {
                    // do request
                    var curMinX = x;
                    var curMinY = y;
                    var curMaxX = curMinX + width;
                    var curMaxY = curMinY + height;
                    var curWidth = curMaxX - curMinX;
                    // Anchors the world file at the tile's top-left corner with square pixels of
                    // decResolution and a negative Y step, so pixel rows run downward from
                    // curMaxY.
                    var wf = new WorldFile(decResolution, 0, 0, -decResolution, curMinX, curMaxY);

                    var bbox = new StringBuilder();
                    bbox.Append(curMinX.ToString(CultureInfo.InvariantCulture)).Append(',')
                        .Append(curMinY.ToString(CultureInfo.InvariantCulture)).Append(',');

                    bbox.Append(curMaxX.ToString(CultureInfo.InvariantCulture)).Append(',')
                        .Append(curMaxY.ToString(CultureInfo.InvariantCulture));

                    // Uri is read right after this assignment, so each queued URI carries its own
                    // tile box.
                    _requestBuilder.BoundingBox = bbox.ToString();

                    // The third element of the triple is always null here.
                    var oldUri = _requestBuilder.Uri;

                    q.Enqueue(new Triple<Uri, WorldFile, WorldFile>(oldUri, wf, null));
                    x += width;
                }

                y += height;
            }

            return q;
        }

        /// <summary>
        /// Fetches one image into memory and decodes it; when decoding fails, the response is read
        /// as XML and a WMSException is thrown with one "name -- text" line per text node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image GetImage(Uri requestUrl, string strUser, string strPassword)
        {
            using (var stream = GetImageStream(requestUrl, strUser, strPassword))
            {
                MemoryStream ms;
                // Presizes the buffer only when the response reports its length.
                if (stream.CanSeek)
                    ms = new MemoryStream((int)stream.Length);
                else
                    ms = new MemoryStream();

                CoreTools.CopyStream(stream, ms);
                ms.Position = 0;

                try
                {
                    // The returned image keeps using ms, so the stream is not disposed here.
                    return Image.FromStream(ms);
                }
                catch (Exception)
                {
                    // For the text nodes selected below, XmlNode.Name is "#text" and Attributes is
                    // null, so each line starts with "#text".
                    var ex_text = new StringBuilder();
                    ms.Position = 0;
                    // parse exception XML to be more user readable
                    try
                    {
                        var doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(ms);
                        var nodes = doc.SelectNodes("//*/text()");
                        if (nodes != null)
                        {
                            foreach (XmlNode node in nodes)
                            {
                                var innerXml = node.Name;
                                var value = WmsReader.GetCleanValue(node.InnerText);
                                if (node.Attributes != null && node.Attributes.Count > 0)
                                {
                                    innerXml = node.Attributes[0].InnerText;
                                }

                                ex_text.AppendLine(innerXml + " -- " + value);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                    // If the body is not valid XML the builder is still empty, and the exception
                    // carries an empty message.
                    throw new WMSException(ex_text.ToString());
                }
            }
        }

        /// <summary>
        /// Sends a request through the proxy settings and returns the open response stream, which
        /// the caller disposes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Stream GetImageStream(Uri requestUrl, string strUser, string strPassword)
        {
            var request = _proxySettings.GetWebRequest(requestUrl.ToString());

            // Credentials are set only when both user name and password are non-empty; otherwise
            // the request goes without them.
            if (!string.IsNullOrEmpty(strUser) && !string.IsNullOrEmpty(strPassword))
            {
                request.Credentials = new NetworkCredential(strUser, strPassword);
            }

            var response = request.GetResponse();

            var s = response.GetResponseStream();

            return s;
        }
    }
}
