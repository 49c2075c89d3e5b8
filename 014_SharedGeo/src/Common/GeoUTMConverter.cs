using System.Runtime.CompilerServices;

namespace Shared.Geo.Common
{
    /// <summary>
    /// Converts a WGS84 latitude/longitude to UTM (zone from the longitude), handing on to
    /// GeoTransformation. X is the easting, Y the northing of the last conversion.
    /// </summary>
    public class GeoUTMConverter
    {
        public double X { get; private set; }
        public double Y { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToUTM(double latitude, double longitude)
        {
            GeoTransformation.UtmPos pos = GeoTransformation.LbwGs84ToUtm(latitude, longitude);
            X = pos.X;
            Y = pos.Y;
        }
    }
}
