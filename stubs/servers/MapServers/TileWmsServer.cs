// Stands in for the tile servers (OpenStreetMap, OpenCycleMap, Stamen, Esri, Google, ...) and the
// WMS servers the map tools fetch from, which can't be had here: tiles under
// /tiles/<source>/<z>/<x>/<y>.png are generated 256 x 256 images showing their address; /wms
// answers GetCapabilities (WMS 1.1.1 or 1.3.0, two layers with their CRS, styles and legends, and
// a default style with a legend of both at the root),
// GetMap (an image of the asked size and format showing the layers and box asked for) and
// GetLegendGraphic (a small legend image).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace MapServers
{
    /// <summary>
    /// The tile and WMS stand-in.
    /// </summary>
    public class TileWmsServer : HttpServer
    {
        /// <summary>
        /// The layers the WMS offers, with their titles.
        /// </summary>
        public static readonly string[][] Layers =
        {
            new[] { "streets", "Streets" },
            new[] { "parcels", "Parcels" },
        };

        /// <summary>
        /// The CRS every layer is offered in.
        /// </summary>
        public static readonly string[] Crs = { "EPSG:4326", "EPSG:3857", "EPSG:25832" };

        public TileWmsServer(int iPort = 0)
            : base(iPort)
        {
        }

        /// <summary>
        /// The WMS address (for the map settings).
        /// </summary>
        public string WmsUrl
        {
            get { return BaseUrl + "wms"; }
        }

        /// <summary>
        /// The tile URL template of a source, as BruTile reads it from BruTile.Url.&lt;name&gt;.
        /// </summary>
        public string TileTemplate(string strSource)
        {
            return BaseUrl + "tiles/" + strSource + "/{z}/{x}/{y}.png";
        }

        protected override void Handle(HttpListenerContext context)
        {
            string strPath = context.Request.Url.AbsolutePath;
            if (strPath.StartsWith("/tiles/"))
            {
                string[] aParts = strPath.Substring(7).Split('/');
                // Any path under /tiles/ gets a 256 x 256 PNG, whatever its zoom, column and row,
                // even ones out of range or not numbers, where real tile servers answer such
                // requests with an error.
                Reply(context, 200, "image/png", Draw(256, 256, ImageFormat.Png, Color.FromArgb(230, 236, 220), string.Join("/", aParts)));
                return;
            }
            if (!strPath.StartsWith("/wms"))
            {
                Reply(context, 404, "text/plain", "not found");
                return;
            }

            string strRequest = Param(context, "REQUEST");
            if (string.Equals(strRequest, "GetCapabilities", StringComparison.OrdinalIgnoreCase))
            {
                // Any VERSION but 1.3.0 gets the 1.1.1 document, and both are sent as
                // application/vnd.ogc.wms_xml, where WMS 1.3.0 servers answer with text/xml.
                Reply(context, 200, "application/vnd.ogc.wms_xml", Capabilities(Param(context, "VERSION") == "1.3.0" ? "1.3.0" : "1.1.1"));
            }
            else if (string.Equals(strRequest, "GetMap", StringComparison.OrdinalIgnoreCase))
            {
                int iWidth = int.Parse(Param(context, "WIDTH") ?? "256", CultureInfo.InvariantCulture);
                int iHeight = int.Parse(Param(context, "HEIGHT") ?? "256", CultureInfo.InvariantCulture);
                string strFormat = Param(context, "FORMAT") ?? "image/png";
                // Every format without "jp" in it is drawn as PNG, where a WMS answers a format it
                // doesn't list with an InvalidFormat exception; SRS or CRS, STYLES and TRANSPARENT
                // are ignored, and unknown layers or a missing BBOX still give an image.
                bool bJpeg = strFormat.Contains("jp");
                Reply(context, 200, bJpeg ? "image/jpeg" : "image/png",
                    Draw(iWidth, iHeight, bJpeg ? ImageFormat.Jpeg : ImageFormat.Png, Color.FromArgb(210, 225, 240), Param(context, "LAYERS") + "\n" + Param(context, "BBOX")));
            }
            else if (string.Equals(strRequest, "GetLegendGraphic", StringComparison.OrdinalIgnoreCase))
            {
                Reply(context, 200, "image/png", Draw(120, 30, ImageFormat.Png, Color.White, Param(context, "LAYER")));
            }
            else
            {
                // Always a version 1.1.1 report sent with status 200, even to 1.3.0 clients.
                Reply(context, 200, "application/vnd.ogc.se_xml",
                    "<?xml version=\"1.0\"?><ServiceExceptionReport version=\"1.1.1\"><ServiceException code=\"OperationNotSupported\">" + strRequest + "</ServiceException></ServiceExceptionReport>");
            }
        }

        private static string Param(HttpListenerContext context, string strName)
        {
            foreach (string strKey in context.Request.QueryString.AllKeys)
            {
                if (string.Equals(strKey, strName, StringComparison.OrdinalIgnoreCase))
                {
                    return context.Request.QueryString[strKey];
                }
            }
            return null;
        }

        private string Capabilities(string strVersion)
        {
            bool b130 = strVersion == "1.3.0";
            string strCrsTag = b130 ? "CRS" : "SRS";
            string strResource = "<OnlineResource xmlns:xlink=\"http://www.w3.org/1999/xlink\" xlink:type=\"simple\" xlink:href=\"" + WmsUrl + "?\"/>";
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
            sb.Append(b130 ? "<WMS_Capabilities version=\"1.3.0\" xmlns=\"http://www.opengis.net/wms\">\n" : "<WMT_MS_Capabilities version=\"1.1.1\">\n");
            sb.Append("<Service><Name>").Append(b130 ? "WMS" : "OGC:WMS").Append("</Name><Title>Stand-in WMS</Title><Abstract>Generated maps on 127.0.0.1</Abstract>")
              .Append(strResource).Append("<AccessConstraints>none</AccessConstraints></Service>\n");
            sb.Append("<Capability><Request>");
            sb.Append("<GetCapabilities><Format>").Append(b130 ? "text/xml" : "application/vnd.ogc.wms_xml").Append("</Format><DCPType><HTTP><Get>").Append(strResource).Append("</Get></HTTP></DCPType></GetCapabilities>");
            sb.Append("<GetMap><Format>image/png</Format><Format>image/jpeg</Format><DCPType><HTTP><Get>").Append(strResource).Append("</Get></HTTP></DCPType></GetMap>");
            sb.Append("</Request><Exception><Format>application/vnd.ogc.se_xml</Format></Exception>\n");
            sb.Append("<Layer><Title>Stand-in WMS</Title>");
            foreach (string strCrs in Crs)
            {
                sb.Append('<').Append(strCrsTag).Append('>').Append(strCrs).Append("</").Append(strCrsTag).Append('>');
            }
            sb.Append(b130
                ? "<EX_GeographicBoundingBox><westBoundLongitude>-180</westBoundLongitude><eastBoundLongitude>180</eastBoundLongitude><southBoundLatitude>-85</southBoundLatitude><northBoundLatitude>85</northBoundLatitude></EX_GeographicBoundingBox>"
                : "<LatLonBoundingBox minx=\"-180\" miny=\"-85\" maxx=\"180\" maxy=\"85\"/>");
            sb.Append(Style(string.Join(",", Layers.Select(a => a[0])))).Append('\n');
            foreach (string[] aLayer in Layers)
            {
                sb.Append("<Layer queryable=\"0\"><Name>").Append(aLayer[0]).Append("</Name><Title>").Append(aLayer[1]).Append("</Title>");
                foreach (string strCrs in Crs)
                {
                    sb.Append('<').Append(strCrsTag).Append('>').Append(strCrs).Append("</").Append(strCrsTag).Append('>');
                }
                sb.Append(Style(aLayer[0])).Append("</Layer>\n");
            }
            sb.Append("</Layer></Capability>\n");
            sb.Append(b130 ? "</WMS_Capabilities>\n" : "</WMT_MS_Capabilities>\n");
            return sb.ToString();
        }

        /// <summary>
        /// The default style of a layer (or of the root, for all its layers), with its legend.
        /// </summary>
        private string Style(string strLayers)
        {
            return "<Style><Name>default</Name><Title>Default</Title><LegendURL width=\"120\" height=\"30\"><Format>image/png</Format>"
                   + "<OnlineResource xmlns:xlink=\"http://www.w3.org/1999/xlink\" xlink:type=\"simple\" xlink:href=\""
                   + WmsUrl + "?SERVICE=WMS&amp;REQUEST=GetLegendGraphic&amp;FORMAT=image/png&amp;LAYER=" + strLayers + "\"/></LegendURL></Style>";
        }

        private static byte[] Draw(int iWidth, int iHeight, ImageFormat format, Color colBack, string strText)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, iWidth), Math.Max(1, iHeight)))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(colBack);
                g.DrawRectangle(Pens.Gray, 0, 0, bmp.Width - 1, bmp.Height - 1);
                using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
                {
                    g.DrawString(strText ?? "", font, Brushes.DimGray, 4, 4);
                }
                bmp.Save(ms, format);
                return ms.ToArray();
            }
        }
    }
}
