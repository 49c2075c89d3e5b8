// Starts the map tools' web-service stand-ins by hand: MapServers.exe [geocoding port] [tile/WMS port] [place list file]
using System;

namespace MapServers
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int iGeoPort = args.Length > 0 ? int.Parse(args[0]) : 8091;
            int iMapPort = args.Length > 1 ? int.Parse(args[1]) : 8092;
            using (GeocodingServer geocoding = new GeocodingServer(iGeoPort, args.Length > 2 ? GeocodingServer.ReadPlaces(args[2]) : null))
            using (TileWmsServer map = new TileWmsServer(iMapPort))
            using (WfsServer wfs = new WfsServer(iMapPort + 1))
            {
                wfs.Start();
                Console.WriteLine("WFS: " + wfs.WfsUrl);
                geocoding.Start();
                map.Start();
                Console.WriteLine("Geocoding: " + geocoding.BaseUrl + "maps/api/geocode/json, " + geocoding.BaseUrl + "nominatim/v1/search");
                Console.WriteLine("Tiles: " + map.TileTemplate("<source>") + ", WMS: " + map.WmsUrl);
                Console.WriteLine("Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
