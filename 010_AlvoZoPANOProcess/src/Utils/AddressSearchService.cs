using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.ProxyClient.XML;
using Shared.Geo.Common;
using Shared.Core.Common;

namespace AlvoZo.PANOProcess.Utils
{
    #region AddressSearchService
    public sealed class AddressSearchService
    {
        public enum SearchProvider
        {
            Google,
            OpenStreetMap,
        }

        #region Events

        public event EventHandler<SearchResultArgs> AddressResultReady;

        #endregion
        #region Fields

        private readonly AddressSearchOsm _searchOsm;
        private readonly AddressSearchGoogle _searchGoogle;
        #endregion

        #region Costructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AddressSearchService()
        {
            _searchOsm = new AddressSearchOsm();
            _searchGoogle = new AddressSearchGoogle();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Erstellt eine Anfrage und leitet diese an den von AddressSearchService
        /// registrierten Event weiter
        /// </summary>
        /// <param name="strAddress">Suchstring</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartSearch(string strAddress, SearchProvider provider = SearchProvider.Google)
        {
            switch (provider)
            {
                case SearchProvider.OpenStreetMap:
                    _searchOsm.GetResults(strAddress, AddressResultReady);
                    break;
                case SearchProvider.Google:
                    _searchGoogle.GetResults(strAddress, AddressResultReady);
                    break;
            }
        }


        #endregion

        #region Definitions
        public class SearchResultArgs : EventArgs
        {
            public IList<SearchResult> Results { get; private set; }

            public Exception Exception { get; private set; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal SearchResultArgs(IList<SearchResult> listResults, Exception exError)
            {
                Results = listResults;
                Exception = exError;
            }
        }

        /// <summary>
        /// Ergebnis der Suche
        /// </summary>
        public class SearchResult : Pair<GeoVector3, string>
        {
            public SearchResult()
            { }

            public SearchResult(GeoVector3 val1, string val2)
                : base(val1, val2)
            { }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return V2;
            }
        }
        #endregion
        #region AddressSearchGoogle

        internal class AddressSearchGoogle : AddressSearch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override string GenerateRequestUrl(string strAddress)
            {
                string strAddressModified = strAddress.Replace(' ', '+');

                string strRequestUrl = Properties.Settings.Default.AddressSearchGoogleUrl + strAddressModified;

                return strRequestUrl;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void GetResults(Stream inStream)
            {
#if DEBUG
                return;
#endif

                using (JsonReader jsonReader = new JsonTextReader(new StreamReader(inStream)))
                {
                    JsonSerializer jsonSerializer = new JsonSerializer();
                    JContainer results = (JContainer)jsonSerializer.Deserialize(jsonReader);

                    if (results["results"] == null)
                        return;

                    if (results["status"] == null)
                        return;

                    if (results["status"].ToString() != "OK")
                        return;

                    foreach (var result in results["results"])
                    {
                        if (result["formatted_address"] == null)
                            continue;

                        string address = result["formatted_address"].ToString();

                        if (result["geometry"] == null || result["geometry"]["location"] == null)
                            continue;

                        double lat = result["geometry"]["location"]["lat"].Value<double>();
                        double lng = result["geometry"]["location"]["lng"].Value<double>();

                        AddToResultList(address, Convert.ToDecimal(lat), Convert.ToDecimal(lng));
                    }
                }
            }
        }
        #endregion


        #region AddressSearchOsm

        internal class AddressSearchOsm : AddressSearch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override string GenerateRequestUrl(string strAddress)
            {
                StringBuilder requestUrl = new StringBuilder();

                requestUrl.Append(Properties.Settings.Default.AddressSearchOsmUrl).Append("/search?format=xml"); ;
                requestUrl.Append("&limit=50&q=");

                string strParameter = strAddress.Replace(' ', '+');
                requestUrl.Append(strParameter);

                requestUrl.Append("&addressdetails=1");

                return requestUrl.ToString();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void GetResults(Stream inStream)
            {
#if DEBUG
                return;
#endif

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(inStream);

                XmlNode xmlSearchResults = xmlDocument["searchresults"];

                foreach (XmlNode xmlSearchResult in xmlSearchResults.ChildNodes)
                {
                    if (xmlSearchResult.Name == "place")
                    {
                        string strName = xmlSearchResult.Attributes["display_name"].Value;

                        string strLat = xmlSearchResult.Attributes["lat"].Value;
                        string strLon = xmlSearchResult.Attributes["lon"].Value;

                        decimal dLat = decimal.Parse(strLat, CultureInfo.InvariantCulture);
                        decimal dLon = decimal.Parse(strLon, CultureInfo.InvariantCulture);

                        AddToResultList(strName, dLat, dLon);
                    }

                }

            }
        }
        #endregion

        #region AddressSearch
        internal abstract class AddressSearch
        {
            #region Fields
            private List<SearchResult> _listResult;
            private readonly object _syncRoot = new object();
            #endregion
            #region Public methods
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void GetResults(string strAddress, EventHandler<SearchResultArgs> evResultReady)
            {
                Thread t = new Thread(GetResults);
                t.Name = "AddressSearchService";
                t.Start(new object[] { strAddress, evResultReady });
            }
            #endregion
            #region Private methods
            /// <summary>
            /// Hauptmethode : startet Anfrage, erhält Antwort, generiert Ergebniss
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void GetResults(object o)
            {
#if DEBUG
                return;
#endif

                var values = (object[])o;

                string strAddress = (string)values[0];
                EventHandler<SearchResultArgs> evHandler = (EventHandler<SearchResultArgs>)values[1];

                string strRequestUrl = GenerateRequestUrl(strAddress);

                lock (_syncRoot)
                {
                _listResult = null;
                try
                {
                    HttpWebResponse webResponse = null;
                    Exception lastError = null;

                    int attempts = 3;
                    while (attempts-- > 0)
                    {
                        try
                        {
                            HttpWebRequest webRequest = ProxySettings.GetInstance().GetWebRequest(strRequestUrl);
                            webRequest.UserAgent = "AlvoZo Data Builder";

                            webResponse = (HttpWebResponse)webRequest.GetResponse();
                            break;
                        }
                        catch (Exception exAttempt)
                        {
                            lastError = exAttempt;
                            Thread.Sleep(1500);
                        }
                    }

                    if (webResponse == null)
                        throw lastError;

                    if (webResponse != null)
                    {
                        try
                        {
                            using (var inStream = webResponse.GetResponseStream())
                            {
                                _listResult = new List<SearchResult>();

                                GetResults(inStream);
                            }
                        }
                        finally
                        {
                            webResponse.Close();
                        }
                    }


                }
                catch (Exception ex)
                {
                    if (evHandler != null)
                        evHandler(this, new SearchResultArgs(_listResult, ex));
                    return;
                }

                if (evHandler != null)
                    evHandler(this, new SearchResultArgs(_listResult, null));
                }
            }

            protected abstract string GenerateRequestUrl(string strAddress);
            protected abstract void GetResults(Stream inStream);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected void AddToResultList(string name, decimal lat, decimal lon)
            {
                var searchResult = new SearchResult(new GeoVector3(lat, lon, 0), name);
                _listResult.Add(searchResult);
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
