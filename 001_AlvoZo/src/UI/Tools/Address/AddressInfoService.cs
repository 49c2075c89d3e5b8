/*
 * Looks up address details for a geographic position, either in the background or on the calling
 * thread, by sending an HTTP request to one of two reverse-lookup back ends and turning the reply
 * into a list of key/value string pairs. AddressInfoService picks the searcher for the requested
 * provider and hands it the current AddressInfoReady subscribers. The shared AddressSearch base
 * builds the URL, sends the request through the proxy settings and lets the subclass parse the
 * JSON or XML reply. It then derives a city and, for the OSM providers, a combined address line.
 * TranslateOsmNames maps the raw keys onto a fixed set of keys, GetCityFromTranslatedOsmNames
 * picks the city from them, and each searcher remembers its last city and its last result list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.ProxyClient.XML;

namespace AlvoZo.UI.Tools.Address
{
	/// <summary>
	/// Routes each request to one of two long-lived searchers, so City and the last result list
	/// persist per searcher across lookups.
	/// </summary>
	public sealed class AddressInfoService
	{
		/// <summary>
		/// Carries one lookup's outcome to AddressInfoReady subscribers. On success Exception is
		/// null. On failure Info holds whatever had been parsed, possibly null, and LatLon is null
		/// when the failure came before the position was converted.
		/// </summary>
		public class AddressInfoArgs : EventArgs
		{
			public IList<Pair<string>> Info { get; private set; }

			public Pair<float> LatLon
			{
				get;
				private set;
			}

			public Exception Exception
			{
				get;
				private set;
			}

			public AddressInfoArgs(IList<Pair<string>> infos, Pair<float> latLon, Exception exception)
			{
				Info = infos;
				LatLon = latLon;
				Exception = exception;
			}
		}

		/// <summary>
		/// Subclasses supply the request URL and the reply parser, while this class runs the
		/// request, derives the city and keeps the last results. Lookups started by GetAddressInfo
		/// run on their own thread, so handlers and CityChanged subscribers are called from that
		/// thread.
		/// </summary>
		internal abstract class AddressSearch
		{
			/// <summary>
			/// Holds the list from the most recently finished lookup on this instance, failed ones
			/// included, where it may be null or only partly filled. With overlapping lookups, the
			/// one that finishes last wins.
			/// </summary>
			private List<Pair<string>> _listInfos;

			public event EventHandler<global::Shared.Core.Common.EventArgs<string>> CityChanged;

			/// <summary>
			/// Keeps the last non-empty city found; a lookup that finds no city leaves it
			/// unchanged. It is written by whichever thread runs the lookup.
			/// </summary>
			public string City
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				protected set;
			}

			/// <summary>
			/// Hands out the same list object that the last lookup passed to its handler and
			/// returned.
			/// </summary>
			public List<Pair<string>> Infos => _listInfos;

			/// <summary>
			/// Receives lat from the position's X and lon from its Y, as converted in
			/// GetAddressInfoSync.
			/// </summary>
			protected abstract string GenerateInfoRequestUrl(decimal lat, decimal lon, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string APIKey);

			/// <summary>
			/// Must always assign infos, because the caller walks the list straight away.
			/// Exceptions thrown here are caught by GetAddressInfoSync and reported to the handler.
			/// </summary>
			protected abstract void GetInfoResults(Stream inStream, out List<Pair<string>> infos);

			/// <summary>
			/// Starts a background lookup at the example position with the OSM provider and an
			/// empty handler, so City can be filled before the first real request. The call reaches
			/// the subclass's URL builder and parser, so the Google searcher sends its own request
			/// format here even though OSM is named, and the address line step runs on its results.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal AddressSearch(GeoVector3 vecExample)
			{
				GetAddressInfo(vecExample, EvAddressReady, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSM, null);
			}

			/// <summary>
			/// Does nothing; it lets the constructor's lookup run without a subscriber.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void EvAddressReady(object sender, AddressInfoArgs addressInfoArgs)
			{
			}

			/// <summary>
			/// Returns at once, and the lookup runs on a new thread started for each call. The four
			/// arguments are packed into an object array in the order GetAddressInfoResults unpacks
			/// them, so both must change together.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void GetAddressInfo(GeoVector3 vecLocation, EventHandler<AddressInfoArgs> evAddressReady, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string GoogleAPIKey)
			{
				Thread thread = new Thread(GetAddressInfoResults);
				thread.Name = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685380)";
				thread.Start(new object[4] { vecLocation, evAddressReady, provider, GoogleAPIKey });
			}

			/// <summary>
			/// Runs one complete lookup and, when a handler is given, reports it once whether it
			/// succeeds or fails. It then returns the parsed list, which on failure may be null or
			/// partial.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal List<Pair<string>> GetAddressInfoSync(GeoVector3 location, EventHandler<AddressInfoArgs> evAddressReady, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string GoogleAPIKey)
			{
				// Each lookup collects into its own list, so a failure before parsing reports null
				// Info instead of the previous lookup's results, and overlapping lookups on the
				// same instance do not overwrite each other's results.
				List<Pair<string>> infos = null;
				Pair<float> latLon = null;
				HttpWebResponse response = null;
				try
				{
					// The float pair is used only in what is reported through AddressInfoArgs; the
					// request itself uses the positions converted to decimal.
					latLon = new Pair<float>((float)location.X, (float)location.Y);
					string uri = GenerateInfoRequestUrl((decimal)location.X, (decimal)location.Y, provider, GoogleAPIKey);
					HttpWebRequest request = ProxySettings.GetInstance().GetWebRequest(uri);
					// Both limits are in milliseconds: 5000 caps the wait for the response and for
					// each read of the reply stream.
					request.Timeout = 5000;
					request.ReadWriteTimeout = 5000;
					request.UserAgent = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685424)";
					response = (HttpWebResponse)request.GetResponse();
					Stream responseStream = response.GetResponseStream();
					GetInfoResults(responseStream, out infos);
					Dictionary<string, string> dicInfos = new Dictionary<string, string>();
					foreach (Pair<string> info in infos)
					{
						if (!string.IsNullOrEmpty(info.V1) && !string.IsNullOrEmpty(info.V2) && !dicInfos.ContainsKey(info.V1.ToLower()))
						{
							dicInfos.Add(info.V1.ToLower(), info.V2);
						}
					}
					// Keys are normalised before the city is derived, so raw keys that map to the
					// same translated key count as one, and the first one listed is kept.
					IDictionary<string, string> result = TranslateOsmNames(infos);
					string cityFromTranslatedOsmNames = GetCityFromTranslatedOsmNames(result);
					if (!string.IsNullOrEmpty(cityFromTranslatedOsmNames))
					{
						// The comparison ignores case, but City is still overwritten with the new
						// spelling. With City "Springfield" and a new value "SPRINGFIELD", City
						// becomes "SPRINGFIELD" and CityChanged is not raised.
						bool isNewCity = City == null || City.ToLower() != cityFromTranslatedOsmNames.ToLower();
						City = cityFromTranslatedOsmNames;
						// The event is raised on the lookup's thread, before the handler receives
						// the results.
						if (isNewCity && this.CityChanged != null)
						{
							this.CityChanged(this, new global::Shared.Core.Common.EventArgs<string>(City));
						}
					}
					// The combined address line is built only for the OSM providers and is
					// appended to the list as one extra pair. Infos therefore contains one more
					// entry than the parser produced.
					if (provider == global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSM || provider == global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSMSearch)
					{
						string addressLine = "";
						// An empty parse adds no address pair at all.
						if (infos != null && infos.Count > 0)
						{
							// The second key's value is used only together with the first key's
							// value.
							if (result.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(29932)"))
							{
								addressLine = result["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(29932)"];
								if (result.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463512)"))
								{
									addressLine = addressLine + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202)" + result["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463512)"];
								}
							}
							// The joining string is added only when the line already holds
							// something, but the separator before each later value is always
							// added. So without the first key, the line starts with that
							// separator.
							if (result.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463730)") || !string.IsNullOrEmpty(City))
							{
								if (!string.IsNullOrEmpty(addressLine))
								{
									addressLine += "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2086)";
								}
								if (result.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463730)"))
								{
									addressLine = addressLine + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202)" + result["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463730)"];
								}
								// City here is the instance property, so a lookup that found no
								// city of its own still appends the one kept from an earlier
								// lookup.
								if (!string.IsNullOrEmpty(City))
								{
									addressLine = addressLine + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202)" + City;
								}
							}
							infos.Add(new Pair<string>("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685482)", addressLine));
						}
					}
					// The reply stream is closed only on the success path; the response itself is
					// closed in finally for every outcome.
					if (responseStream != null)
					{
						responseStream.Close();
					}
				}
				catch (WebException ex)
				{
					// Timeouts and failed HTTP statuses arrive here and are reported the same way
					// as any other failure, with the list parsed so far.
					if (evAddressReady != null)
					{
						evAddressReady(this, new AddressInfoArgs(infos, latLon, ex));
					}
					return infos;
				}
				catch (Exception ex2)
				{
					if (evAddressReady != null)
					{
						evAddressReady(this, new AddressInfoArgs(infos, latLon, ex2));
					}
					return infos;
				}
				finally
				{
					// Runs on the early returns from the catch blocks as well as before the
					// success handler call below, so Infos is updated for every outcome.
					_listInfos = infos;
					if (response != null)
					{
						response.Close();
					}
				}
				// Reached only on success, so the handler gets a null Exception.
				if (evAddressReady != null)
				{
					evAddressReady(this, new AddressInfoArgs(infos, latLon, null));
				}
				return infos;
			}

			/// <summary>
			/// Thread entry point for GetAddressInfo; it blocks its own thread until the request
			/// finishes.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void GetAddressInfoResults(object o)
			{
				GeoVector3 vecLocation = (GeoVector3)((object[])o)[0];
				EventHandler<AddressInfoArgs> evAddressReady = (EventHandler<AddressInfoArgs>)((object[])o)[1];
				global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider = (global::AlvoZo.XML.Tools.AddressSettings.SearchProvider)((object[])o)[2];
				string GoogleAPIKey = (string)((object[])o)[3];
				GetAddressInfoSync(vecLocation, evAddressReady, provider, GoogleAPIKey);
			}
		}

		/// <summary>
		/// Sends a JSON request and keeps only the components of the first result.
		/// </summary>
		internal class AddressSearchGoogle : AddressSearch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AddressSearchGoogle(GeoVector3 vecExample)
				: base(vecExample)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override string GenerateInfoRequestUrl(decimal lat, decimal lon, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string GoogleAPIKey)
			{
				// Coordinates are rounded to six decimal places, with ties to even, and printed
				// with the invariant culture so the decimal point is always '.'. For example,
				// 12.3456789 becomes "12.345679".
				string url = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685510)";
				url = url + Math.Round(lat, 6).ToString(CultureInfo.InvariantCulture) + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(2086)" + Math.Round(lon, 6).ToString(CultureInfo.InvariantCulture);
				// The key is appended only when one is given; without it the request goes out with
				// no key.
				if (!string.IsNullOrEmpty(GoogleAPIKey))
				{
					url = url + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685678)" + GoogleAPIKey;
				}
				return url;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void GetInfoResults(Stream inStream, out List<Pair<string>> infos)
			{
				// The list is created before anything is read, so a reply that fails the checks
				// below yields an empty list rather than null.
				infos = new List<Pair<string>>();
				using (JsonReader reader = new JsonTextReader(new StreamReader(inStream)))
				{
					// A root that is not a JSON container makes this cast throw, which the caller
					// reports as a failure.
					JContainer root = (JContainer)new JsonSerializer().Deserialize(reader);
					if (root["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685692)"] != null)
					{
						// A missing status, or any status other than the expected one, returns the
						// empty list.
						if (root["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685710)"] == null || root["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685710)"].ToString() != "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34048)")
						{
							return;
						}
						foreach (JToken result in root["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685692)"])
						{
							// Only the first result is read. A first result without components
							// ends the loop, and the break after the inner loop stops it after one
							// pass.
							if (result["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685726)"] == null)
							{
								break;
							}
							foreach (JToken component in result["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685726)"])
							{
								string key = null;
								string value = null;
								if (component["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685766)"] != null)
								{
									value = Extensions.Value<string>(component["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685766)"]);
								}
								if (component["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685788)"] != null)
								{
									// All type names of a component are joined with the separator
									// into one key. For example, types ["a", "b"] give "a" +
									// separator + "b".
									foreach (JToken typeToken in component["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685788)"].Children())
									{
										if (string.IsNullOrEmpty(key))
										{
											key = Extensions.Value<string>(typeToken);
											continue;
										}
										key = key + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34202)" + Extensions.Value<string>(typeToken);
									}
								}
								// Components missing a value or any type name are dropped.
								if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
								{
									infos.Add(new Pair<string>(key, value));
								}
							}
							break;
						}
						// Adds one extra pair taken from the first result. If the array is empty
						// or the field is missing, the exception is swallowed and the list simply
						// lacks that pair.
						try
						{
							string firstResultValue = root["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685692)"][0]["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685802)"].ToString();
							infos.Add(new Pair<string>("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685802)", firstResultValue));
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends an XML request, and the provider picks between two URL prefixes.
		/// </summary>
		internal class AddressSearchOsm : AddressSearch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AddressSearchOsm(GeoVector3 vecExample)
				: base(vecExample)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override string GenerateInfoRequestUrl(decimal lat, decimal lon, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string APIKey)
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Every provider other than OSM, Google included, gets the second prefix.
				if (provider == global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSM)
				{
					stringBuilder.Append("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685840)").Append("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(452096)");
				}
				else
				{
					stringBuilder.Append("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685912)").Append("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(452096)");
				}
				stringBuilder.Append("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(685990)");
				stringBuilder.Append("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(686014)");
				// Unlike the Google URL, these coordinates are not rounded: each decimal is
				// printed in full with the invariant culture.
				stringBuilder.Append(string.Format("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(686088)", lat.ToString(CultureInfo.InvariantCulture), lon.ToString(CultureInfo.InvariantCulture)));
				return stringBuilder.ToString();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void GetInfoResults(Stream inStream, out List<Pair<string>> infos)
			{
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, the document loads without fetching any external resources it
				// references.
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(inStream);
				infos = new List<Pair<string>>();
				// If the expected root element is missing, this is null and the loop throws, which
				// the caller reports as a failure.
				XmlNode xmlNode = xmlDocument["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(686124)"];
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					// Only children with one specific name are read. Each of their child nodes
					// becomes a pair of node name and inner text, duplicates included, and
					// TranslateOsmNames later keeps the first pair for each key.
					if (!(childNode.Name == "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(686156)"))
					{
						continue;
					}
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						infos.Add(new Pair<string>(childNode2.Name, childNode2.InnerText));
					}
				}
			}
		}

		/// <summary>
		/// Holds the subscriber list for AddressInfoReady. The accessors below replace it and never
		/// modify it.
		/// </summary>
		private EventHandler<AddressInfoArgs> _evAddressInfoReady;

		private readonly AddressSearchOsm _searchOsm;

		private readonly AddressSearchGoogle _searchGoogle;

		public event EventHandler<AddressInfoArgs> AddressInfoReady
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free update: the new list combines the value that was read and is published
				// only if the field still holds that value. If another thread changed it in
				// between, CompareExchange returns the newer list and the loop retries on it.
				EventHandler<AddressInfoArgs> current = _evAddressInfoReady;
				EventHandler<AddressInfoArgs> previous;
				do
				{
					previous = current;
					EventHandler<AddressInfoArgs> combined = (EventHandler<AddressInfoArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref _evAddressInfoReady, combined, previous);
				}
				while ((object)current != previous);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry loop as add; removing a handler that was never added leaves the list
				// unchanged.
				EventHandler<AddressInfoArgs> current = _evAddressInfoReady;
				EventHandler<AddressInfoArgs> previous;
				do
				{
					previous = current;
					EventHandler<AddressInfoArgs> remaining = (EventHandler<AddressInfoArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref _evAddressInfoReady, remaining, previous);
				}
				while ((object)current != previous);
			}
		}

		/// <summary>
		/// Subscribes only to the OSM searcher, so cities found by Google lookups raise no event
		/// through this service.
		/// </summary>
		public event EventHandler<global::Shared.Core.Common.EventArgs<string>> CityChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_searchOsm.CityChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_searchOsm.CityChanged -= value;
			}
		}

		public string City
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A non-empty Google city takes precedence. Otherwise the OSM searcher's city is
				// returned, which is null until a lookup has found one.
				if (!string.IsNullOrEmpty(_searchGoogle.City))
				{
					return _searchGoogle.City;
				}
				return _searchOsm.City;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddressInfoService(GeoVector3 vecExample)
		{
			// Each searcher's constructor already starts a background lookup at vecExample, so
			// constructing the service sends two requests.
			_searchOsm = new AddressSearchOsm(vecExample);
			_searchGoogle = new AddressSearchGoogle(vecExample);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetAddressInfo(GeoVector3 vecPosition, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string GoogleAPIKey)
		{
			// The handler list is read now and passed along, so handlers added after this call are
			// not told about this lookup. An unrecognised provider starts nothing and raises no
			// event.
			switch (provider)
			{
			case global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSMSearch:
			case global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSM:
				_searchOsm.GetAddressInfo(vecPosition, _evAddressInfoReady, provider, GoogleAPIKey);
				break;
			case global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.Google:
				_searchGoogle.GetAddressInfo(vecPosition, _evAddressInfoReady, provider, GoogleAPIKey);
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Pair<string>> GetAddressInfoSync(GeoVector3 vecPosition, global::AlvoZo.XML.Tools.AddressSettings.SearchProvider provider, string GoogleAPIKey)
		{
			AddressSearch addressSearch = null;
			switch (provider)
			{
			case global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSMSearch:
			case global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.OSM:
				addressSearch = _searchOsm;
				break;
			case global::AlvoZo.XML.Tools.AddressSettings.SearchProvider.Google:
				addressSearch = _searchGoogle;
				break;
			}
			// An unrecognised provider returns null without raising AddressInfoReady.
			if (addressSearch == null)
			{
				return null;
			}
			// This runs on the calling thread and blocks for the whole request. The handler still
			// fires before the list is returned.
			// This returns this lookup's own list, not the searcher's shared one.
			return addressSearch.GetAddressInfoSync(vecPosition, _evAddressInfoReady, provider, GoogleAPIKey);
		}

		/// <summary>
		/// Maps raw keys from either back end onto one set of translated keys, matching them after
		/// ToLower, and several raw names can share a translated key. Pairs with an empty key or
		/// value are skipped, and unknown keys are kept as given, without lowercasing. A null list
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDictionary<string, string> TranslateOsmNames(IList<Pair<string>> listResults)
		{
			Dictionary<string, string> dicTranslated = new Dictionary<string, string>();
			foreach (Pair<string> listResult in listResults)
			{
				if (string.IsNullOrEmpty(listResult.V1) || string.IsNullOrEmpty(listResult.V2))
				{
					continue;
				}
				string key;
				switch (listResult.V1.ToLower())
				{
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462778)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463356)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463494)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462798)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462828)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463512)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462856)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(294796)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462868)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(29932)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462884)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462914)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463536)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462930)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463556)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462948)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463576)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462964)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463598)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(462994)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463034)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463624)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463046)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463638)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463058)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463648)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463074)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463670)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463106)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463706)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463120)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463146)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463730)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463166)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463204)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463740)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463222)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463752)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463250)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463776)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463270)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463802)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463282)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463294)":
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463318)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(29964)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463336)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(29948)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463370)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463826)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463388)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463848)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463410)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463870)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463436)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463894)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463454)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463918)";
					break;
				case "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463470)":
					key = "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463934)";
					break;
				default:
					key = listResult.V1;
					break;
				}
				// The first value wins. If two raw names that share a translated key both occur,
				// the one earlier in the list is kept and the later one is dropped.
				if (!dicTranslated.ContainsKey(key))
				{
					dicTranslated.Add(key, listResult.V2);
				}
			}
			return dicTranslated;
		}

		/// <summary>
		/// Takes a place name from the first of three keys present, in the order checked. It takes
		/// an area name the same way from three other keys.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetCityFromTranslatedOsmNames(IDictionary<string, string> dicValues)
		{
			string placeName = string.Empty;
			if (dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463576)"))
			{
				placeName = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463576)"];
			}
			else if (dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463536)"))
			{
				placeName = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463536)"];
			}
			else if (dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463598)"))
			{
				placeName = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463598)"];
			}
			string areaName = string.Empty;
			if (dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463624)"))
			{
				areaName = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463624)"];
			}
			else if (dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463638)"))
			{
				areaName = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463638)"];
			}
			else if (dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463556)"))
			{
				areaName = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463556)"];
			}
			string city;
			// With no place name, the result is the area name. A different area gives the area, a
			// separator, the place and a closing string, and an equal or missing area gives the
			// place alone. For example, place "P" with area "A" gives "A" + separator + "P" +
			// closing string, while place "P" with area "P" gives "P". The equality test is
			// case-sensitive.
			if (string.IsNullOrEmpty(placeName))
			{
				city = areaName;
			}
			else if (!string.IsNullOrEmpty(areaName) && placeName != areaName)
			{
				city = areaName + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(175618)" + placeName + "e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(65992)";
			}
			else
			{
				city = placeName;
			}
			// Falls back to one more key only when nothing was found. With none of the keys
			// present, the result is an empty string.
			if (string.IsNullOrEmpty(city) && dicValues.ContainsKey("e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463648)"))
			{
				city = dicValues["e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(463648)"];
			}
			return city;
		}
	}
}
