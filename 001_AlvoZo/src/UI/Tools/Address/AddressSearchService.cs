/*
 * Geocodes a free-text address by querying either a Nominatim-style XML endpoint or a Google-style
 * JSON endpoint, then reports the matches through the AddressResultReady event. StartSearch picks
 * a searcher by provider. That searcher starts a new thread, which builds the request URL, fetches
 * it with retries and parses the response into a per-thread list. The event is raised from that
 * worker thread. Each match is a SearchResult pairing a GeoVector3 position with the display name,
 * and it is delivered with any exception that ended the search. Endpoint addresses come from
 * application settings, with built-in fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json.Linq;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.ProxyClient.XML;
using JsonReader = Newtonsoft.Json.JsonReader;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;
using JsonTextReader = Newtonsoft.Json.JsonTextReader;
using JContainer = Newtonsoft.Json.Linq.JContainer;
using JToken = Newtonsoft.Json.Linq.JToken;






namespace AlvoZo.UI.Tools.Address
{
    public sealed class AddressSearchService
    {
        #region Service addresses

        /// <summary>
        /// The geocoding services' addresses, from the application settings
        /// (AddressSearch.Url.Google, AddressSearch.Url.Nominatim, AddressSearch.Url.NominatimOther).
        /// </summary>
        public static string GoogleUrl = System.Configuration.ConfigurationManager.AppSettings["AddressSearch.Url.Google"] ?? "https://maps.googleapis.com/maps/api/geocode/json";

        /// <summary>
        /// Endpoint used when the OpenStreetMap provider is requested (UseWWWNominatim true).
        /// </summary>
        public static string NominatimUrl = System.Configuration.ConfigurationManager.AppSettings["AddressSearch.Url.Nominatim"] ?? "https://open.mapquestapi.com/nominatim/v1/search";

        /// <summary>
        /// Endpoint used for the Any provider (UseWWWNominatim false).
        /// </summary>
        public static string NominatimOtherUrl = System.Configuration.ConfigurationManager.AppSettings["AddressSearch.Url.NominatimOther"] ?? "http://maps.googleapis.com/nominatim/v1/search";

        #endregion

        #region SearchResuly

        /// <summary>
        /// Outcome of one search. Results is null when the request failed before parsing began,
        /// holds a partial list when parsing threw, and may be empty on success.
        /// </summary>
        public class SearchResultArgs : EventArgs
        {
            public IList<SearchResult> Results { get; private set; }
            public Exception Exception { get; private set; }

            internal SearchResultArgs(IList<SearchResult> listResults, Exception exError)
            {
                this.Results = listResults;
                this.Exception = exError;
            }
        }

        /// <summary>
        /// V1 holds the position and V2 the address text; the altitude component is always zero
        /// here.
        /// </summary>
        public class SearchResult : Pair<GeoVector3, string>
        {

            public SearchResult() { }

            public SearchResult(GeoVector3 val1, string val2) : base(val1, val2)
            {
            }

            /// <summary>
            /// Returns only the address text, so the coordinates do not appear in the string form.
            /// </summary>
            public override string ToString()
            {
                return this.V2;
            }

        }

        #endregion
        /// <summary>
        /// Raised on the search's worker thread, not the caller's, with the internal searcher
        /// instance as sender rather than this service.
        /// </summary>
        public event EventHandler<SearchResultArgs> AddressResultReady = null;


        private readonly AddressSearchOsm _searchOsm = new AddressSearchOsm();
        private readonly AddressSearchGoogle _searchGoogle = new AddressSearchGoogle();


        /// <summary>
        /// Returns at once because the work runs on a new thread. The current AddressResultReady
        /// delegate is captured here, so handlers added afterwards are not told about this search.
        /// </summary>
        public void StartSearch(string strAddress, AddressSettings.SearchProvider provider = AddressSettings.SearchProvider.Any)
        {
            switch (provider)
            {
                case AddressSettings.SearchProvider.OpenStreetMap:
                    // The flag is read later, when the worker thread builds the URL, not at the
                    // time it is set here.
                    _searchOsm.UseWWWNominatim = true;
                    _searchOsm.GetResults(strAddress, this.AddressResultReady);
                    break;
                // Any goes to the alternative Nominatim endpoint, not to Google.
                case AddressSettings.SearchProvider.Any:
                    _searchOsm.UseWWWNominatim = false;
                    _searchOsm.GetResults(strAddress, this.AddressResultReady);
                    break;
                case AddressSettings.SearchProvider.Google:
                    _searchGoogle.GetResults(strAddress, this.AddressResultReady);
                    break;

                // An unknown provider value fails synchronously on the caller's thread, before any
                // thread is started.
                default:
                    throw new NotImplementedException(provider.ToString());
            }
        }


        #region Classes

        internal abstract class AddressSearch
        {
            [ThreadStatic]
            private static List<SearchResult> _listResult;


            protected abstract string GenerateRequestUrl(string strAddress);

            protected abstract void GetResults(Stream inStream);


            internal void GetResults(string strAddress, EventHandler<SearchResultArgs> evResultReady)
            {

                // A separate thread is created for each search. The address and handler travel as
                // an object array because the thread start method accepts a single object.
                Thread eventReadyThread = new Thread(this.GetResults);
                eventReadyThread.Name = "Search Address";

                eventReadyThread.Start(
                    new object[]
                    {
                        strAddress,
                        evResultReady
                    }
                    );
            }

            private void GetResults(object o)
            {
                var strAddress = (string)((object[])o)[0];
                var evResultReady = (EventHandler<SearchResultArgs>)((object[])o)[1];
                // Built on the worker thread, so it reflects the static URL fields and
                // UseWWWNominatim as they are at this moment.
                var urlRequest = GenerateRequestUrl(strAddress);
                try
                {
                    HttpWebResponse response = null;
                    var tries = 3;
                    // Up to three attempts. Each failure is swallowed and followed by a 1.5 s
                    // pause, including after the last one. With the 5 s timeouts a search can take
                    // about 3 × (5 + 5 + 1.5) s before giving up. If every attempt fails, the last
                    // error is passed to listeners.
                    Exception lastError = null;
                    while (tries-- > 0)
                        try
                        {
                            var webRequest = ProxySettings.GetInstance().GetWebRequest(urlRequest);
                            webRequest.UserAgent = " Osm";
                            webRequest.Timeout = 5000;
                            webRequest.ReadWriteTimeout = 5000;

                            response = (HttpWebResponse)webRequest.GetResponse();
                            break; //no Exception
                        }
                        catch (Exception exTry)
                        {
                            lastError = exTry;
                            Thread.Sleep(1500);
                        }

                    if (response == null && lastError != null)
                        throw lastError;

                    if (response != null)
                        try
                        {
                            using (var st = response.GetResponseStream())
                            {

                                // Created only after a response arrives. If every attempt fails,
                                // listeners therefore receive a null Results along with the error.
                                _listResult = new List<SearchResult>();
                                // Dispatches to the subclass parser, which fills the list through
                                // AddToResultList.
                                this.GetResults(st);
                            }
                        }
                        finally
                        {
                            // The response is released even if parsing throws. The exception then
                            // reaches the outer catch with whatever results were already added.
                            response.Close();
                        }

                }
                catch (Exception ex)
                {
                    // Errors are reported through the event instead of being thrown, because
                    // nothing on the starting thread could catch them.
                    if (evResultReady != null)
                        evResultReady(this, new SearchResultArgs(_listResult, ex));

                    return;
                }

                if (evResultReady != null)
                    evResultReady(this, new SearchResultArgs(_listResult, null));
            }


            protected void AddToResultList(string name, decimal lat, decimal lon)
            {
                SearchResult result = new SearchResult(new GeoVector3(lat, lon, 0), name);
                _listResult.Add(result);
            }

        }

        internal class AddressSearchGoogle : AddressSearch
        {

            protected override string GenerateRequestUrl(string strAddress)
            {
                // The address is percent-encoded for use as a query value.
                var adrEscaped = Uri.EscapeDataString(strAddress);
                return GoogleUrl + "?address=" + adrEscaped;
            }

            protected override void GetResults(Stream inStream)
            {
                using (JsonReader jsonReader = new JsonTextReader(new StreamReader(inStream)))
                {
                    var jsonSerializer = new JsonSerializer();
                    var jObject = (JContainer)jsonSerializer.Deserialize(jsonReader);
                    if (jObject["results"] == null)
                        return;
                    if (jObject["status"] == null)
                        return;

                    // Any status other than "OK" ends parsing quietly, which yields an empty list
                    // and no exception.
                    if (jObject["status"].ToString() != "OK")
                        return;

                    foreach (JToken item in jObject["results"])
                    {
                        // Entries without a name or location are skipped rather than aborting the
                        // whole result set.
                        if (item["formatted_address"]==null)
                            continue;

                        var strName = item["formatted_address"].ToString();

                        if (item["geometry"]==null || item["geometry"]["location"]==null)
                            continue;

                        var lat = item["geometry"]["location"]["lat"].Value<double>();
                        var lon = item["geometry"]["location"]["lng"].Value<double>();
                        // Values are read as double and then converted. For example, a lat of
                        // 52.52 becomes 52.52m.
                        AddToResultList(strName, Convert.ToDecimal(lat), Convert.ToDecimal(lon));
                    }
                }
            }
        }

        internal class AddressSearchOsm : AddressSearch
        {
            public bool UseWWWNominatim { get; set; }

            protected override string GenerateRequestUrl(string strAddress)
            {
                var url = new StringBuilder();
                if (this.UseWWWNominatim)
                {
                    url.Append(NominatimUrl);
                }
                else
                {
                    url.Append(NominatimOtherUrl);
                }

                url.Append("?format=xml");
                url.Append("&q=");
                string addressEscaped = Uri.EscapeDataString(strAddress);
                url.Append(addressEscaped);
                url.Append("&polygon=0&addressdetails=1");
                return url.ToString();
            }

            protected override void GetResults(Stream inStream)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Turns off resolution of external resources, such as DTDs referenced by the
                // response.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(inStream);

                // A response without a searchresults root leaves this null. The loop then throws,
                // and the error is reported to listeners.
                XmlNode nodeRoot = xmlDoc["searchresults"];
                foreach (XmlNode node in nodeRoot.ChildNodes)
                {
                    // Only place elements are treated as matches; other child nodes are ignored.
                    if (node.Name == "place")
                    {

                        string strName = node.Attributes["display_name"].Value;
                        string latitude = node.Attributes["lat"].Value;
                        string longitude = node.Attributes["lon"].Value;

                        // Invariant culture keeps "52.5" parsing as 52.5 even under locales that
                        // use a comma as the decimal separator.
                        decimal dLat = decimal.Parse(latitude, NumberFormatInfo.InvariantInfo);
                        decimal dLon = decimal.Parse(longitude, NumberFormatInfo.InvariantInfo);

                        AddToResultList(strName, dLat, dLon);
                    }
                }
            }

        }
        #endregion
    }
}
