// Stand-in for SharpMap.Layers.WmsLayer: a layer drawn from the images that a WMS server gives for
// the map's view (GetMap), with the layers and styles chosen from its capabilities.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Net;

using NetTopologySuite.Geometries;

using SharpMap.Web.Wms.Capabilities;
using SharpMap.Web.Wms.Client;

namespace SharpMap.Layers
{
    /// <summary>
    /// Layers of a WMS server.
    /// </summary>
    public class WmsLayer : Layer
    {
        private readonly Client _client;
        private readonly IWebProxy _proxy;
        private readonly ICredentials _credentials;
        private readonly List<string> _listLayers = new List<string>();
        private readonly List<string> _listStyles = new List<string>();

        public WmsLayer(string layername, string url, TimeSpan cacheTime, IWebProxy proxy, ICredentials credentials)
        {
            LayerName = layername;
            _proxy = proxy;
            _credentials = credentials;
            TimeOut = 10000;
            Opacity = 1f;
            BgColor = Color.White;
            _client = new Client(url, proxy, credentials, TimeOut);
            SRID = 4326;
            ImageFormat = _client.GetMapOutputFormats.Length > 0 ? _client.GetMapOutputFormats[0] : "image/png";
            AddChildLayers(_client.Layer);
        }

        private void AddChildLayers(WmsServerLayer layer)
        {
            if (layer.ChildLayers != null && layer.ChildLayers.Length > 0)
            {
                foreach (var child in layer.ChildLayers)
                {
                    AddChildLayers(child);
                }
            }
            else if (!string.IsNullOrEmpty(layer.Name))
            {
                _listLayers.Add(layer.Name);
            }
        }

        public string BaseUrl
        {
            get { return _client.GetMapRequestUrl; }
        }

        public string Version
        {
            get { return _client.Version; }
        }

        public WmsServerLayer RootLayer
        {
            get { return _client.Layer; }
        }

        public WmsServiceDescription ServiceDescription
        {
            get { return _client.ServiceDescription; }
        }

        public IEnumerable<string> OutputFormats
        {
            get { return _client.GetMapOutputFormats; }
        }

        public List<string> LayerList
        {
            get { return _listLayers; }
        }

        public string ImageFormat { get; private set; }
        public Color BgColor { get; set; }
        public bool Transparent { get; set; }
        public bool ContinueOnError { get; set; }
        public int TimeOut { get; set; }
        public float Opacity { get; set; }

        /// <summary>Adds a layer that the capabilities name.</summary>
        public void AddLayer(string name)
        {
            if (!FindLayer(_client.Layer, name))
            {
                throw new ArgumentException("Layer not found in the capabilities: " + name);
            }
            _listLayers.Add(name);
        }

        private static bool FindLayer(WmsServerLayer layer, string name)
        {
            if (layer.Name == name)
            {
                return true;
            }
            if (layer.ChildLayers != null)
            {
                foreach (var child in layer.ChildLayers)
                {
                    if (FindLayer(child, name))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void AddStyle(string name)
        {
            // Any name is accepted here, whereas SharpMap's WmsLayer throws for a style that the
            // capabilities don't list.
            _listStyles.Add(name);
        }

        public void RemoveAllLayers()
        {
            _listLayers.Clear();
            _listStyles.Clear();
        }

        public void SetImageFormat(string mimeType)
        {
            if (Array.IndexOf(_client.GetMapOutputFormats, mimeType) < 0)
            {
                throw new ArgumentException("Format not offered by the server: " + mimeType);
            }
            ImageFormat = mimeType;
        }

        public override Envelope Envelope
        {
            // This is always null, whereas SharpMap's WmsLayer gives the extent of the root layer
            // from the capabilities.
            get { return null; }
        }

        /// <summary>The GetMap request for a view.</summary>
        private string GetRequestUrl(Envelope box, Size size)
        {
            var ci = CultureInfo.InvariantCulture;
            bool b13 = Version == "1.3.0";
            string strBox = b13 && SRID == 4326
                ? string.Format(ci, "{0},{1},{2},{3}", box.MinY, box.MinX, box.MaxY, box.MaxX)
                : string.Format(ci, "{0},{1},{2},{3}", box.MinX, box.MinY, box.MaxX, box.MaxY);
            string strUrl = BaseUrl;
            strUrl += strUrl.Contains("?") ? (strUrl.EndsWith("?") || strUrl.EndsWith("&") ? "" : "&") : "?";
            strUrl += "SERVICE=WMS&VERSION=" + Version + "&REQUEST=GetMap" +
                      "&LAYERS=" + Uri.EscapeDataString(string.Join(",", _listLayers)) +
                      "&STYLES=" + Uri.EscapeDataString(string.Join(",", _listStyles)) +
                      (b13 ? "&CRS=EPSG:" : "&SRS=EPSG:") + SRID +
                      "&BBOX=" + strBox +
                      "&WIDTH=" + size.Width + "&HEIGHT=" + size.Height +
                      "&FORMAT=" + Uri.EscapeDataString(ImageFormat) +
                      "&TRANSPARENT=" + (Transparent ? "TRUE" : "FALSE");
            if (!BgColor.IsEmpty)
            {
                strUrl += "&BGCOLOR=0x" + (BgColor.ToArgb() & 0xFFFFFF).ToString("X6");
            }
            return strUrl;
        }

        public override void Render(Graphics g, Map map)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(GetRequestUrl(map.Envelope, map.Size));
                if (_proxy != null)
                {
                    request.Proxy = _proxy;
                }
                request.Credentials = _credentials;
                request.Timeout = TimeOut;
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var img = Image.FromStream(stream))
                using (var attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(new ColorMatrix { Matrix33 = Opacity });
                    g.DrawImage(img, new Rectangle(0, 0, map.Size.Width, map.Size.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            catch (Exception)
            {
                if (!ContinueOnError)
                {
                    throw;
                }
            }
        }
    }
}
