// Stand-in for BruTile.Web's online tile sources (OsmTileSource, GoogleTileSource and their
// requests): each tile is looked up in the file cache, else fetched from the source's URL and kept.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

using BruTile.Cache;
using BruTile.Predefined;

namespace BruTile.Web
{
    /// <summary>
    /// Builds the URL of a tile from a template with {x}, {y}, {z}, {q} (quadkey) and {s} (server).
    /// The template of a source can be set in the application settings under "BruTile.Url.Name".
    /// </summary>
    public class TileRequest
    {
        private readonly string _strTemplate;

        protected TileRequest(string strName, string strDefaultTemplate)
        {
            // In this stub the template can be replaced from the application's appSettings under
            // the key "BruTile.Url." plus the name; the real BruTile reads no application
            // settings, so there the template is only what the code passes in.
            _strTemplate = ConfigurationManager.AppSettings["BruTile.Url." + strName] ?? strDefaultTemplate;
        }

        public Uri GetUri(TileInfo info)
        {
            var quadKey = new StringBuilder();
            for (int i = info.Level; i > 0; i--)
            {
                int iMask = 1 << (i - 1);
                quadKey.Append((char)('0' + ((info.Col & iMask) != 0 ? 1 : 0) + ((info.Row & iMask) != 0 ? 2 : 0)));
            }

            return new Uri(_strTemplate
                .Replace("{x}", info.Col.ToString())
                .Replace("{y}", info.Row.ToString())
                .Replace("{z}", info.Level.ToString())
                .Replace("{q}", quadKey.ToString())
                .Replace("{s}", ((info.Col + info.Row) % 3).ToString()));
        }
    }

    /// <summary>
    /// Request of a known tile service.
    /// </summary>
    public class OsmRequest : TileRequest
    {
        private static readonly Dictionary<KnownTileSource, string> _dicTemplates = new Dictionary<KnownTileSource, string>
        {
            { KnownTileSource.OpenStreetMap, "https://tile.openstreetmap.org/{z}/{x}/{y}.png" },
            { KnownTileSource.OpenCycleMap, "https://tile.thunderforest.com/cycle/{z}/{x}/{y}.png" },
            { KnownTileSource.OpenCycleMapTransport, "https://tile.thunderforest.com/transport/{z}/{x}/{y}.png" },
            { KnownTileSource.OpenCycleMapLandscape, "https://tile.thunderforest.com/landscape/{z}/{x}/{y}.png" },
            { KnownTileSource.ThunderForestSpinalMap, "https://tile.thunderforest.com/spinal-map/{z}/{x}/{y}.png" },
            { KnownTileSource.OpenTopoMap, "https://tile.opentopomap.org/{z}/{x}/{y}.png" },
            { KnownTileSource.StamenToner, "https://tiles.stadiamaps.com/tiles/stamen_toner/{z}/{x}/{y}.png" },
            { KnownTileSource.EsriWorldTopo, "https://server.arcgisonline.com/ArcGIS/rest/services/World_Topo_Map/MapServer/tile/{z}/{y}/{x}" },
            { KnownTileSource.EsriWorldShadedRelief, "https://server.arcgisonline.com/ArcGIS/rest/services/World_Shaded_Relief/MapServer/tile/{z}/{y}/{x}" },
            { KnownTileSource.MapQuest, "https://tile.openstreetmap.org/{z}/{x}/{y}.png" },
            { KnownTileSource.GoogleNormal, "https://mt{s}.google.com/vt/lyrs=m&x={x}&y={y}&z={z}" },
            { KnownTileSource.BingNormal, "https://t{s}.tiles.virtualearth.net/tiles/r{q}.jpeg?g=517" },
            { KnownTileSource.BingHybrid, "https://t{s}.tiles.virtualearth.net/tiles/h{q}.jpeg?g=517" },
            { KnownTileSource.BingSat, "https://t{s}.tiles.virtualearth.net/tiles/a{q}.jpeg?g=517" },
            { KnownTileSource.HereSatelliteDayMap, "https://{s}.aerial.maps.ls.hereapi.com/maptile/2.1/maptile/newest/satellite.day/{z}/{x}/{y}/256/jpg" }
        };

        public OsmRequest(KnownTileSource source)
            : base(source.ToString(), _dicTemplates[source])
        {
            Source = source;
        }

        public KnownTileSource Source { get; }
    }

    public enum GoogleMapType
    {
        GoogleMap,
        GoogleSatellite,
        GoogleSatelliteStreets,
        GoogleHybrid,
        GoogleTerrain
    }

    /// <summary>
    /// Request of a Google map layer.
    /// </summary>
    public class GoogleRequest : TileRequest
    {
        public enum LanguageType
        {
            English,
            German,
            Hungarian
        }

        private static string LayerCode(GoogleMapType type)
        {
            switch (type)
            {
                case GoogleMapType.GoogleSatellite: return "s";
                case GoogleMapType.GoogleSatelliteStreets: return "y";
                case GoogleMapType.GoogleHybrid: return "h";
                case GoogleMapType.GoogleTerrain: return "p";
                default: return "m";
            }
        }

        private static string LanguageCode(LanguageType language)
        {
            switch (language)
            {
                case LanguageType.German: return "de";
                case LanguageType.Hungarian: return "hu";
                default: return "en";
            }
        }

        public GoogleRequest(GoogleMapType type)
            : this(type, LanguageType.English)
        {
        }

        public GoogleRequest(GoogleMapType type, LanguageType language)
            : base(type.ToString(), "https://mt{s}.google.com/vt/lyrs=" + LayerCode(type) + "&hl=" + LanguageCode(language) + "&x={x}&y={y}&z={z}")
        {
        }
    }

    /// <summary>
    /// A tile source that fetches its tiles over HTTP through a proxy and keeps them in a file cache.
    /// </summary>
    public class HttpTileSource : ITileSource
    {
        private readonly TileRequest _request;
        private readonly FileCache _cache;
        private readonly string _strUserAgent;
        private readonly IWebProxy _proxy;
        private readonly ICredentials _credentials;

        public HttpTileSource(TileRequest request, FileCache cache, string userAgent, IWebProxy proxy, ICredentials credentials)
        {
            _request = request;
            _cache = cache;
            _strUserAgent = userAgent;
            _proxy = proxy;
            _credentials = credentials;
        }

        public string Name { get; set; }

        public byte[] GetTile(TileInfo tileInfo)
        {
            byte[] data = _cache?.Find(tileInfo);
            if (data != null)
            {
                return data;
            }

            var request = (HttpWebRequest)WebRequest.Create(_request.GetUri(tileInfo));
            if (_proxy != null)
            {
                request.Proxy = _proxy;
                request.Proxy.Credentials = _credentials;
            }
            request.UserAgent = _strUserAgent ?? "BruTile";
            request.Timeout = 10000;
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                data = buffer.ToArray();
            }

            _cache?.Add(tileInfo, data);
            return data;
        }
    }

    /// <summary>
    /// Tiles of a known tile service.
    /// </summary>
    public class OsmTileSource : HttpTileSource
    {
        public OsmTileSource(OsmRequest request, FileCache fileCache, string userAgent, IWebProxy proxy, ICredentials credentials)
            : base(request, fileCache, userAgent, proxy, credentials)
        {
            Name = request.Source.ToString();
        }
    }

    /// <summary>
    /// Tiles of a Google map layer.
    /// </summary>
    public class GoogleTileSource : HttpTileSource
    {
        public GoogleTileSource(GoogleRequest request, FileCache fileCache, IWebProxy proxy, ICredentials credentials)
            : base(request, fileCache, null, proxy, credentials)
        {
            Name = "Google";
        }
    }
}
