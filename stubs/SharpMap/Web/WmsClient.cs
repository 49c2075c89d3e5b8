// Stand-in for SharpMap.Web.Wms.Client and SharpMap.Web.Wms.Capabilities: what a WMS server's
// capabilities document says about the service, its layers, their CRS and styles, and the formats
// and address of its GetMap requests (WMS 1.1.1 and 1.3.0).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

using SharpMap.Web.Wms.Capabilities;

namespace SharpMap.Web.Wms.Capabilities
{
    /// <summary>
    /// The Service section of the capabilities.
    /// </summary>
    public struct WmsServiceDescription
    {
        public string Title;
        public string Abstract;
        public string AccessConstraints;
        public string OnlineResource;
    }
}

namespace SharpMap.Web.Wms.Client
{
    public struct WmsOnlineResource
    {
        public string Type;
        public string OnlineResource;
    }

    public struct WmsStyleLegend
    {
        public string Format;
        public WmsOnlineResource OnlineResource;
    }

    public struct WmsLayerStyle
    {
        public string Name;
        public string Title;
        public string Abstract;
        public WmsStyleLegend LegendUrl;
    }

    /// <summary>
    /// This holds no bounding boxes, whereas SharpMap's WmsServerLayer also carries the layer's
    /// LatLonBoundingBox, which this stub neither declares nor reads from the capabilities.
    /// </summary>
    public struct WmsServerLayer
    {
        public string Name;
        public string Title;
        public string Abstract;
        public bool Queryable;
        public string[] CRS;
        public WmsLayerStyle[] Style;
        public WmsServerLayer[] ChildLayers;
    }

    /// <summary>
    /// Reads the capabilities of a WMS server.
    /// </summary>
    public class Client
    {
        public Client(string url, IWebProxy proxy, ICredentials credentials, int timeOut)
        {
            // Only the parameters that the address doesn't give yet are appended.
            string strQuery = url.Contains("?") ? url.Substring(url.IndexOf('?')).Replace('?', '&').ToUpperInvariant() : "";
            string strMissing = string.Join("&", new[] { "SERVICE=WMS", "REQUEST=GetCapabilities" }.Where(p => !strQuery.Contains("&" + p.Substring(0, p.IndexOf('=') + 1))));
            string strUrl = strMissing.Length == 0 ? url : url + (url.Contains("?") ? (url.EndsWith("?") || url.EndsWith("&") ? "" : "&") : "?") + strMissing;
            var request = (HttpWebRequest)WebRequest.Create(strUrl);
            if (proxy != null)
            {
                request.Proxy = proxy;
            }
            request.Credentials = credentials;
            request.Timeout = timeOut;
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                Parse(XDocument.Load(stream), url);
            }
        }

        public string Version { get; private set; }
        public WmsServiceDescription ServiceDescription { get; private set; }
        public WmsServerLayer Layer { get; private set; }
        public string[] GetMapOutputFormats { get; private set; }
        public string GetMapRequestUrl { get; private set; }

        private static IEnumerable<XElement> Children(XElement e, string strName)
        {
            return e == null ? Enumerable.Empty<XElement>() : e.Elements().Where(c => c.Name.LocalName == strName);
        }

        private static XElement Child(XElement e, string strName)
        {
            return Children(e, strName).FirstOrDefault();
        }

        private static string Text(XElement e, string strName)
        {
            return Child(e, strName)?.Value.Trim();
        }

        private static string Href(XElement e)
        {
            return e?.Attributes().FirstOrDefault(a => a.Name.LocalName == "href")?.Value;
        }

        private void Parse(XDocument doc, string url)
        {
            var root = doc.Root;
            Version = (string)root.Attribute("version");
            var service = Child(root, "Service");
            // As SharpMap's client: a document without them is no capabilities document.
            if (Version == null)
            {
                throw new ApplicationException("No service version number found!");
            }
            if (service == null)
            {
                throw new ApplicationException("No service tag found!");
            }
            ServiceDescription = new WmsServiceDescription
            {
                Title = Text(service, "Title"),
                Abstract = Text(service, "Abstract"),
                AccessConstraints = Text(service, "AccessConstraints"),
                OnlineResource = Href(Child(service, "OnlineResource"))
            };
            var capability = Child(root, "Capability");
            var getMap = Child(Child(capability, "Request"), "GetMap");
            GetMapOutputFormats = Children(getMap, "Format").Select(f => f.Value.Trim()).ToArray();
            GetMapRequestUrl = Href(Child(Child(Child(Child(getMap, "DCPType"), "HTTP"), "Get"), "OnlineResource")) ?? url;
            var layer = Child(capability, "Layer");
            Layer = layer != null ? ParseLayer(layer) : new WmsServerLayer { CRS = new string[0], Style = new WmsLayerStyle[0], ChildLayers = new WmsServerLayer[0] };
        }

        private static WmsServerLayer ParseLayer(XElement e)
        {
            return new WmsServerLayer
            {
                Name = Text(e, "Name"),
                Title = Text(e, "Title"),
                Abstract = Text(e, "Abstract"),
                Queryable = (string)e.Attribute("queryable") == "1",
                CRS = Children(e, "CRS").Concat(Children(e, "SRS")).SelectMany(c => c.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray(),
                Style = Children(e, "Style").Select(s => new WmsLayerStyle
                {
                    Name = Text(s, "Name"),
                    Title = Text(s, "Title"),
                    Abstract = Text(s, "Abstract"),
                    LegendUrl = new WmsStyleLegend
                    {
                        Format = Text(Child(s, "LegendURL"), "Format"),
                        OnlineResource = new WmsOnlineResource { Type = "simple", OnlineResource = Href(Child(Child(s, "LegendURL"), "OnlineResource")) }
                    }
                }).ToArray(),
                ChildLayers = Children(e, "Layer").Select(ParseLayer).ToArray()
            };
        }
    }
}
