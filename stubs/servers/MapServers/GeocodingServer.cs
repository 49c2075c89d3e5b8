// Stands in for the geocoding services the address search calls (Google's Geocoding API,
// .../geocode/json?address=..., and OpenStreetMap's Nominatim, .../search?format=xml&q=...), which
// can't be had here: it answers from a small list of places (name, latitude, longitude), in each
// service's own reply format. A place matches when its name holds every word of the query.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;

namespace MapServers
{
    /// <summary>
    /// The geocoding stand-in: Google's JSON under /maps/api/geocode/json, Nominatim's XML under
    /// /nominatim/v1/search (and /search).
    /// </summary>
    public class GeocodingServer : HttpServer
    {
        /// <summary>
        /// A place of the list.
        /// </summary>
        public class Place
        {
            public string Name;
            public double Latitude;
            public double Longitude;
        }

        /// <summary>
        /// The list answered from when none is given.
        /// </summary>
        public static readonly Place[] DefaultPlaces =
        {
            new Place { Name = "Marienplatz 1, 80331 München, Deutschland", Latitude = 48.137154, Longitude = 11.575382 },
            new Place { Name = "Pariser Platz, 10117 Berlin, Deutschland", Latitude = 52.516275, Longitude = 13.377704 },
            new Place { Name = "Domkloster 4, 50667 Köln, Deutschland", Latitude = 50.941357, Longitude = 6.958307 },
            new Place { Name = "Römerberg, 60311 Frankfurt am Main, Deutschland", Latitude = 50.110644, Longitude = 8.682092 },
            new Place { Name = "Bundesplatz 3, 3005 Bern, Schweiz", Latitude = 46.946690, Longitude = 7.444030 },
        };

        private readonly IList<Place> _listPlaces;

        public GeocodingServer(int iPort = 0, IList<Place> listPlaces = null)
            : base(iPort)
        {
            _listPlaces = listPlaces ?? DefaultPlaces;
        }

        /// <summary>
        /// Reads a place list from a text file, one place a line: latitude;longitude;name.
        /// </summary>
        public static IList<Place> ReadPlaces(string strFile)
        {
            return File.ReadAllLines(strFile)
                .Where(l => l.Split(';').Length >= 3)
                .Select(l => l.Split(new[] { ';' }, 3))
                .Select(a => new Place { Latitude = double.Parse(a[0], CultureInfo.InvariantCulture), Longitude = double.Parse(a[1], CultureInfo.InvariantCulture), Name = a[2] })
                .ToList();
        }

        /// <summary>
        /// The places whose name holds every word of the query (case ignored).
        /// </summary>
        public IList<Place> Find(string strQuery)
        {
            string[] aWords = (strQuery ?? "").Split(new[] { ' ', '+', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (aWords.Length == 0)
            {
                return new List<Place>();
            }
            return _listPlaces.Where(p => aWords.All(w => p.Name.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
        }

        protected override void Handle(HttpListenerContext context)
        {
            string strPath = context.Request.Url.AbsolutePath;
            if (strPath.EndsWith("/geocode/json"))
            {
                IList<Place> list = Find(context.Request.QueryString["address"]);
                StringBuilder sb = new StringBuilder();
                sb.Append("{\"results\":[");
                sb.Append(string.Join(",", list.Select(p => string.Format(CultureInfo.InvariantCulture,
                    "{{\"formatted_address\":\"{0}\",\"geometry\":{{\"location\":{{\"lat\":{1},\"lng\":{2}}}}}}}",
                    p.Name.Replace("\\", "\\\\").Replace("\"", "\\\""), p.Latitude, p.Longitude))));
                sb.Append("],\"status\":\"").Append(list.Count > 0 ? "OK" : "ZERO_RESULTS").Append("\"}");
                Reply(context, 200, "application/json", sb.ToString());
            }
            else if (strPath.EndsWith("/search"))
            {
                IList<Place> list = Find(context.Request.QueryString["q"]);
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<searchresults querystring=\"")
                  .Append(SecurityElement.Escape(context.Request.QueryString["q"] ?? "")).Append("\">\n");
                int iId = 1;
                foreach (Place p in list)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "  <place place_id=\"{0}\" lat=\"{1}\" lon=\"{2}\" display_name=\"{3}\"/>\n",
                        iId++, p.Latitude, p.Longitude, SecurityElement.Escape(p.Name));
                }
                sb.Append("</searchresults>\n");
                Reply(context, 200, "text/xml", sb.ToString());
            }
            else
            {
                Reply(context, 404, "text/plain", "not found");
            }
        }
    }
}
