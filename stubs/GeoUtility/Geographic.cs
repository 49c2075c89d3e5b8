// Stand-in for GeoUtility's GeoSystem.Geographic: a WGS 84 longitude/latitude in degrees.
using GeoUtility.GeoSystem.Base;

namespace GeoUtility.GeoSystem
{
    /// <summary>
    /// A WGS 84 geographic position in degrees.
    /// </summary>
    public class Geographic : BaseSystem
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        protected override void ToWgs84(out double dLon, out double dLat)
        {
            dLon = Longitude;
            dLat = Latitude;
        }
    }
}
