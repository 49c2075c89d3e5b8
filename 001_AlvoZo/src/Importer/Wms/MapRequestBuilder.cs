using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Shared.ProxyClient.XML;

namespace AlvoZo.Importer.Wms
{
    /// <summary>
    /// A WMS GetMap request: the parameters of the address it was made from, the ones the reader
    /// sets (box, size, format, exception format) by name, and the address they make.
    /// </summary>
    public class MapRequestBuilder
    {
        #region Members

        private readonly string _strBase;

        private readonly List<KeyValuePair<string, string>> _listParams = new List<KeyValuePair<string, string>>();

        #endregion Members

        #region Construction

        public MapRequestBuilder(Uri url)
        {
            _strBase = url.GetLeftPart(UriPartial.Path);
        }

        #endregion Construction

        #region Properties

        public string BoundingBox
        {
            get { return GetParam("BBOX"); }
            set { SetParam("BBOX", value); }
        }

        public string Format
        {
            get { return GetParam("FORMAT"); }
            set { SetParam("FORMAT", value); }
        }

        public string Exceptions
        {
            get { return GetParam("EXCEPTIONS"); }
            set { SetParam("EXCEPTIONS", value); }
        }

        public int Width
        {
            get { return Convert.ToInt32(GetParam("WIDTH") ?? "0", CultureInfo.InvariantCulture); }
            set { SetParam("WIDTH", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int Height
        {
            get { return Convert.ToInt32(GetParam("HEIGHT") ?? "0", CultureInfo.InvariantCulture); }
            set { SetParam("HEIGHT", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// The request's address: the service address with every parameter.
        /// </summary>
        public Uri Uri
        {
            get
            {
                StringBuilder sb = new StringBuilder(_strBase);
                sb.Append('?');
                sb.Append(string.Join("&", _listParams.Select(p => p.Key + "=" + p.Value)));
                return new Uri(sb.ToString());
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets a parameter (names without regard to case), replacing one of the same name.
        /// </summary>
        public void SetParam(string strKey, string strValue)
        {
            int iIndex = _listParams.FindIndex(p => string.Equals(p.Key, strKey, StringComparison.OrdinalIgnoreCase));
            if (iIndex >= 0)
            {
                _listParams[iIndex] = new KeyValuePair<string, string>(_listParams[iIndex].Key, strValue);
            }
            else
            {
                _listParams.Add(new KeyValuePair<string, string>(strKey, strValue));
            }
        }

        private string GetParam(string strKey)
        {
            int iIndex = _listParams.FindIndex(p => string.Equals(p.Key, strKey, StringComparison.OrdinalIgnoreCase));
            return iIndex >= 0 ? Uri.UnescapeDataString(_listParams[iIndex].Value) : null;
        }

        #endregion Methods
    }

    /// <summary>
    /// What a WMS's capabilities document says that the reader uses: its exception formats.
    /// </summary>
    public class Capabilities
    {
        public IEnumerable<string> ExceptionFormats { get; internal set; }
    }

    /// <summary>
    /// Reads a WMS's capabilities.
    /// </summary>
    public static class WMSParser
    {
        /// <summary>
        /// Asks the service at the address for its capabilities (through the proxy settings).
        /// </summary>
        public static Capabilities GetCapabilities(string strServiceUrl)
        {
            HttpWebRequest request = ProxySettings.GetInstance().GetWebRequest(strServiceUrl + "?SERVICE=WMS&REQUEST=GetCapabilities");
            using (WebResponse response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                XDocument doc = XDocument.Load(stream);
                return new Capabilities
                {
                    ExceptionFormats = doc.Descendants().Where(e => e.Name.LocalName == "Exception")
                                          .SelectMany(e => e.Elements().Where(f => f.Name.LocalName == "Format").Select(f => f.Value.Trim())).ToList()
                };
            }
        }
    }
}
