// Stand-in for GeoUtility's GeoSystem.UTM: a WGS 84 UTM position with zone and latitude band.
using System;
using GeoUtility.GeoSystem.Base;
using ProjNet.CoordinateSystems;

namespace GeoUtility.GeoSystem
{
    /// <summary>
    /// A UTM position on WGS 84.
    /// </summary>
    public class UTM : BaseSystem
    {
        private const string Bands = "CDEFGHJKLMNPQRSTUVWXX";

        public UTM(int zone, string band, double east, double north)
        {
            Zone = zone;
            Band = band;
            East = east;
            North = north;
        }

        public int Zone { get; set; }

        public string Band { get; set; }

        public double East { get; set; }

        public double North { get; set; }

        /// <summary>
        /// The zone's system; bands below N lie on the southern hemisphere.
        /// </summary>
        private static ProjectedCoordinateSystem GetZone(int iZone, bool bSouth)
        {
            return CreateTransverseMercator(GeographicCoordinateSystem.WGS84, iZone * 6 - 183, 0.9996, 500000, bSouth ? 10000000 : 0);
        }

        protected override void ToWgs84(out double dLon, out double dLat)
        {
            dLon = East;
            dLat = North;
            Transform(GetZone(Zone, string.CompareOrdinal(Band.ToUpperInvariant(), "N") < 0), GeographicCoordinateSystem.WGS84, ref dLon, ref dLat);
        }

        internal static UTM FromWgs84(double dLon, double dLat, int? forceZone)
        {
            int iZone = forceZone ?? (int)Math.Floor((dLon + 180.0) / 6.0) + 1;
            string strBand = Bands[Math.Max(0, Math.Min(20, (int)Math.Floor((dLat + 80.0) / 8.0)))].ToString();
            double x = dLon, y = dLat;
            Transform(GeographicCoordinateSystem.WGS84, GetZone(iZone, dLat < 0), ref x, ref y);
            return new UTM(iZone, strBand, x, y);
        }
    }
}
