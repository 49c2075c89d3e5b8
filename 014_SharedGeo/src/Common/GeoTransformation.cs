/*
 * Converts positions between Gauss-Krüger, UTM and WGS84 latitude/longitude. Most conversions
 * delegate to GeoUtility's ConvertTo; one hand-written series converts Gauss-Krüger to
 * latitude/longitude. Three small structs carry results: GkPos and UtmPos hold easting/northing in
 * X/Y, and LbPos holds latitude/longitude. Transform picks a conversion from the GeoTools SRID
 * ranges and writes the result back into x and y. LocationToLbwGs84 falls back to a fixed point
 * whenever the SRID is not UTM or Gauss-Krüger, or the conversion throws.
 */
using System;
using System.Runtime.CompilerServices;
using GeoUtility.GeoSystem;
using GeoUtility.GeoSystem.Base;

namespace Shared.Geo.Common
{
    public static class GeoTransformation
    {
        /// <summary>
        /// These are mutable structs, so calling SetPos on a copy, such as a returned value, does
        /// not change the original.
        /// </summary>
        public struct GkPos
        {
            public double X;
            public double Y;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GkPos(double x, double y)
            {
                X = x;
                Y = y;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetPos(double x, double y)
            {
                X = x;
                Y = y;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void GetPos(out double x, out double y)
            {
                x = X;
                y = Y;
            }
        }

        public struct UtmPos
        {
            public double X;
            public double Y;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public UtmPos(double x, double y)
            {
                X = x;
                Y = y;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetPos(double x, double y)
            {
                X = x;
                Y = y;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void GetPos(out double x, out double y)
            {
                x = X;
                y = Y;
            }
        }

        public struct LbPos
        {
            public double Lat;
            public double Lon;

            public bool IsValid
            {
                // A position counts as invalid only when both Lat and Lon lie within float.Epsilon
                // of 0, so a point on the equator with non-zero longitude is still valid.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return !(Math.Abs(Lat - 0.0) < float.Epsilon) || !(Math.Abs(Lon - 0.0) < float.Epsilon); }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LbPos(double lat, double lon)
            {
                Lat = lat;
                Lon = lon;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetPos(double lat, double lon)
            {
                Lat = lat;
                Lon = lon;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void GetPos(out double lat, out double lon)
            {
                lat = Lat;
                lon = Lon;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Numbers use the current culture, and a decimal comma is then swapped for a dot:
                // Lat 51.25 under a comma culture gives "51,25", then "51.25", in LAT="51.25".
                return string.Format(@"LAT=""{0}"" LONG=""{1}""", Lat.ToString().Replace(',', '.'), Lon.ToString().Replace(',', '.'));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LocationToLbwGs84(Location location, out LbPos lbwGs84)
        {
            // bRet becomes true only in the UTM and Gauss-Krüger branches; every other path,
            // including a caught exception, returns false with the fixed fallback in lbwGs84, so
            // callers must check the return value.
            var bRet = false;
            try
            {
                // The SRID comes from the static Location.SRID, not from the passed instance,
                // while the coordinates come from location.Geo.
                var srid = Location.SRID;
                var x = (double)location.Geo.X;
                var y = (double)location.Geo.Y;

                // Both projected branches also require x above 100000; a smaller easting falls
                // through to the fallback.
                if (srid >= GeoTools.SRID_UTM_min && srid <= GeoTools.SRID_UTM_max && x > 100000)
                {
                    // Zones count up from 28 at SRID_UTM_min, so SRID_UTM_min + 4 gives zone 32;
                    // the band is always U.
                    var zone = 28 + srid - GeoTools.SRID_UTM_min;
                    var band = "U";
                    if (x > 1000000)
                    {
                        // An easting above one million is read as carrying a zone prefix: x =
                        // 32500000 gives lZone 32, which replaces the SRID zone if it differs and
                        // is at least 10, and x becomes 500000. The prefix is stripped even when
                        // lZone is below 10 and not adopted.
                        var lZone = (int) x/1000000;
                        if ((lZone != zone) && (lZone >= 10))
                        {
                            zone = lZone;
                        }
                        x -= lZone*1000000;
                    }
                    lbwGs84 = UtmToLbwGs84(zone, band, x, y);
                    bRet = true;
                }
                else if (srid >= GeoTools.SRID_GK_min && srid <= GeoTools.SRID_GK_max && x > 100000)
                {
                    lbwGs84 = GkToLbwGs84(x, y);
                    bRet = true;
                }
                else if (srid == GeoTools.SRID_INVALID)
                {
                    lbwGs84 = new LbPos(51.838981, 6.655918); // Markt
                }
                else
                {
                    lbwGs84 = new LbPos(51.838981, 6.655918); // Markt
                }
            }
            catch (Exception)
            {
                lbwGs84 = new LbPos(51.838981, 6.655918); // Markt
            }

            return bRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LbPos GkToLbwGs84Nodateshift(double x, double y)
        {
            double xi, yi, c, cosW, psi2, den;
            double w;

            const double ek = 0.0067192188;
            //  2. numerische Exzentrizität des Referenzellipsoids
            const double a = 6398786.849;

            // xi is the millions part of the easting, used as a strip number, and eta is the
            // remainder relative to 500000: x = 2550000 gives xi 2 and eta 50000, and 6 degrees
            // are added to the longitude.
            xi = Math.Truncate(x/1000000);
            var eta = x - xi*1000000 - 500000;
            // Berechnung der reduzierten Koordinaten

            yi = y/10000855.7646;
            // Berechnung der Breite nach Koordinaten
            c = yi*yi;
            // A polynomial in yi gives the footpoint latitude; the divisions by 3600 and by
            // 57.29577951308232 (degrees per radian) bring it to radians for Math.Cos and
            // Math.Sin.
            w = 325632.08677*yi*((((((0.00000562025*c - 0.0000436398)*c + 0.00022976983)*c - 0.00113566119)*c + 0.00424914906)*c - 0.00831729565)*c + 1.0)/3600/57.29577951308232;

            cosW = Math.Cos(w);
            psi2 = ek*(cosW*cosW);
            den = a/Math.Sqrt(1.0 + psi2);
            // _phi is tan(w).
            var _phi = Math.Sin(w)/Math.Cos(w);
            var y2 = eta/den;
            // The footpoint latitude minus correction terms in even powers of y2, which is the
            // easting offset divided by the radius den.
            var breite = w - y2*y2*_phi*(1 + psi2)/2.0 + y2*y2*y2*y2*_phi*(5.0 + 3*_phi*_phi + 6*psi2 - 6*psi2*_phi*_phi)/24; // in Bogenmaß

            // Converted to degrees; the longitude below also ends in degrees, with 3 degrees added
            // per strip number xi.
            breite = breite*57.29577951308232;
            // in Grad als reelle Zahl

            // Berechnung der Laenge
            var laenge = (y2 - y2*y2*y2*(1 + 2*_phi*_phi + psi2)/6 + y2*y2*y2*y2*y2*(1 + 28*_phi*_phi + 24*_phi*_phi*_phi*_phi)/120)*57.29577951308232/cosW + xi*3.0;

            return new LbPos(breite, laenge);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LbPos GkToLbwGs84(double x, double y)
        {
            var geo = new GaussKrueger { East = x, North = y }.ConvertTo<Geographic>();
            return new LbPos(geo.Latitude, geo.Longitude);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LbPos UtmToLbwGs84(double x, double y)
        {
            // Fixed zone 32 and band U; other zones need the four-argument overload.
            return UtmToLbwGs84(32, "U", x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LbPos UtmToLbwGs84(int zone, string band, double x, double y)
        {
            var geo = new UTM(zone, band, x, y).ConvertTo<Geographic>();
            return new LbPos(geo.Latitude, geo.Longitude);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GkPos LbwGs84ToGk(double lat, double lon)
        {
            var gk = new Geographic { Latitude = lat, Longitude = lon }.ConvertTo<GaussKrueger>();
            return new GkPos(gk.East, gk.North);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UtmPos LbwGs84ToUtm(double lat, double lon, int? forceZone = null)
        {
            // forceZone is passed through unchanged; only East and North are kept, so the zone
            // used is not returned to the caller.
            var geo = new Geographic { Latitude = lat, Longitude = lon }.ConvertTo<UTM>(forceZone);
            return new UtmPos(geo.East, geo.North);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Transform(ref double x, ref double y, int inputSrid, int outputSrid)
        {
            // Dispatch runs by input SRID range, then output SRID range; any pair not listed,
            // including a conversion within the same system, returns false and leaves x and y
            // untouched.
            if (inputSrid >= GeoTools.SRID_UTM_min && inputSrid <= GeoTools.SRID_UTM_max)
            {
                if (outputSrid >= GeoTools.SRID_GK_min && outputSrid <= GeoTools.SRID_GK_max)
                {
                    // The zone is taken from the input SRID and the latitude band is always "U".
                    var p = UtmToGk(28 + inputSrid - GeoTools.SRID_UTM_min, "U", x, y);
                    x = p.X;
                    y = p.Y;
                    return true;
                }

                if (outputSrid == 4326)
                {
                    // For SRID 4326, x receives the longitude and y the latitude.
                    var p = UtmToLbwGs84(28 + inputSrid - GeoTools.SRID_UTM_min, "U", x, y);
                    x = p.Lon;
                    y = p.Lat;
                    return true;
                }
                return false;
            }

            if (inputSrid >= GeoTools.SRID_GK_min && inputSrid <= GeoTools.SRID_GK_max)
            {
                if (outputSrid >= GeoTools.SRID_UTM_min && outputSrid <= GeoTools.SRID_UTM_max)
                {
                    // GkToUtm takes no zone, so which SRID within the UTM range was requested has
                    // no effect on the result.
                    var p = GkToUtm(x, y);
                    x = p.X;
                    y = p.Y;
                    return true;
                }
                if (outputSrid == 4326)
                {
                    var p = GkToLbwGs84(x, y);
                    x = p.Lon;
                    y = p.Lat;
                    return true;
                }
                return false;
            }

            if (inputSrid == 4326)
            {
                if (outputSrid >= GeoTools.SRID_UTM_min && outputSrid <= GeoTools.SRID_UTM_max)
                {
                    // Input 4326 uses the same order, so y is passed as latitude and x as
                    // longitude; as above, the exact output SRID only selects the branch.
                    var p = LbwGs84ToUtm(y, x);
                    x = p.X;
                    y = p.Y;
                    return true;
                }
                if (outputSrid >= GeoTools.SRID_GK_min && outputSrid <= GeoTools.SRID_GK_max)
                {
                    var p = LbwGs84ToGk(y, x);
                    x = p.X;
                    y = p.Y;
                    return true;
                }
                return false;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UtmPos GkToUtm(double x, double y)
        {
            var geo = new GaussKrueger { East = x, North = y }.ConvertTo<UTM>();
            return new UtmPos(geo.East, geo.North);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GkPos UtmToGk(double x, double y)
        {
            // Defaults to zone 32 and band U, like the two-argument UtmToLbwGs84.
            return UtmToGk(32, "U", x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GkPos UtmToGk(int zone, string band, double x, double y)
        {
            var geo = new UTM(zone, band, x, y).ConvertTo<GaussKrueger>();
            return new GkPos(geo.East, geo.North);
        }
    }
}
