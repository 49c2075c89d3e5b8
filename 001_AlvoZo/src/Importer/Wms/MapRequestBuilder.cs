using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml;

namespace AlvoZo.Importer.Wms
{
    /// <summary>
    /// Builds a WMS GetMap request from the parameters of a given GetMap URL; the box, size, format
    /// and exception format are read and set through their WMS parameters.
    /// </summary>
    public class MapRequestBuilder
    {
        #region Fields

        private readonly Uri _uriBase;
        private readonly Dictionary<string, string> _dicParams = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Construction

        public MapRequestBuilder(Uri uri)
        {
            _uriBase = uri;
        }

        #endregion

        #region Properties

        public string BoundingBox { get => Get("BBOX"); set => SetParam("BBOX", value); }

        public string Format { get => Get("FORMAT"); set => SetParam("FORMAT", value); }

        public string Exceptions { get => Get("EXCEPTIONS"); set => SetParam("EXCEPTIONS", value); }

        public int Width { get => int.TryParse(Get("WIDTH"), out int i) ? i : 0; set => SetParam("WIDTH", value.ToString(CultureInfo.InvariantCulture)); }

        public int Height { get => int.TryParse(Get("HEIGHT"), out int i) ? i : 0; set => SetParam("HEIGHT", value.ToString(CultureInfo.InvariantCulture)); }

        /// <summary>
        /// The request: the URL's path with every parameter set.
        /// </summary>
        public Uri Uri => new Uri(_uriBase.GetLeftPart(UriPartial.Path) + "?" + string.Join("&", _dicParams.Select(kv => kv.Key + "=" + kv.Value)));

        #endregion

        #region Methods

        public void SetParam(string strKey, string strValue)
        {
            // A parameter given again under another case replaces the first, keeping its name.
            string strName = _dicParams.Keys.FirstOrDefault(k => string.Equals(k, strKey, StringComparison.OrdinalIgnoreCase)) ?? strKey;
            _dicParams[strName] = strValue;
        }

        private string Get(string strKey) => _dicParams.TryGetValue(strKey, out string strValue) ? strValue : null;

        #endregion
    }

    /// <summary>
    /// The parts of a WMS capabilities document that the reader uses.
    /// </summary>
    public class Capabilities
    {
        public IList<string> ExceptionFormats { get; } = new List<string>();
    }

    /// <summary>
    /// Reads the capabilities of a WMS.
    /// </summary>
    public static class WMSParser
    {
        /// <summary>
        /// Asks the service at strServiceUrl (without query) for its capabilities and reads the
        /// exception formats it offers.
        /// </summary>
        public static Capabilities GetCapabilities(string strServiceUrl)
        {
            var caps = new Capabilities();
            var doc = new XmlDocument();
            using (var client = new WebClient())
            {
                doc.LoadXml(client.DownloadString(strServiceUrl + "?SERVICE=WMS&REQUEST=GetCapabilities"));
            }

            foreach (XmlNode node in doc.SelectNodes("//*[local-name()='Exception']/*[local-name()='Format']"))
            {
                caps.ExceptionFormats.Add(node.InnerText.Trim());
            }

            return caps;
        }
    }
}
