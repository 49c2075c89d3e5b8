/*
 * Converts between a Lambert conformal conic grid and geographic degrees on the "Belge 1972"
 * reference system taken from the Parameter pool. It also chains that conversion with a datum
 * transformation to reach another ICoordinates system. ToXY runs ToLatLon on the source grid,
 * passes the degrees to Transformation.trans, and then calls FromLatLon on the target. The
 * projection constants are literals repeated in ToLatLon and FromLatLon, so both methods must
 * change together.
 */
using System;

namespace Shared.Geo.Koordinatenumrechnung
{
    public class BelgianLambert72 : ICoordinates
    {
        public Bezugssystem Bezugssystem { get; set; }
        public Transformation ToWgs84Default { get; set; }
        public Transformation FromWgs84Default { get; set; }

        private readonly Parameter _parameter;

        public BelgianLambert72(Parameter parameter)
        {
            _parameter = parameter;
            Bezugssystem = parameter.Bezugssysteme["Belge 1972"];

            // ToWgs84Default negates each of the first six numbers of FromWgs84Default, and its
            // last number is close to the reciprocal of the other's last number, so the pair runs
            // in opposite directions.
            FromWgs84Default = new Transformation("EPSG", 106.8686, -52.2978, 103.7239, -0.3366, 0.457, -1.8422, 1.0000012747);
            ToWgs84Default = new Transformation("EPSG", -106.8686, 52.2978, -103.7239, 0.3366, -0.457, 1.8422, 0.99999872563);
        }

        public void ToLatLon(double x, double y,  ref double latitiude,  ref double longitude)
        {
            double a2 = Math.Pow(Bezugssystem.a, 2);
            // The eccentricity applies the formula from Bezugssystem.Init to the system's a and a
            // fixed second axis, rather than reading Bezugssystem.e.
            double e = Math.Sqrt((a2 - Math.Pow(6356912.0, 2)) / a2);
            double eh = e / 2;

            // Despite its name, phi ends as the longitude in radians. The exponent
            // 1.2959374297190454 is the reciprocal of FromLatLon's 0.7716421928, which undoes that
            // method's scaling of the longitude difference and the distance.
            double phi = 0.076042943 + 1.2959374297190454 * (0.000142043 + Math.Atan((x - 150000.012560) / (5400088.437800 - y)));
            double ts = Math.Pow(Math.Sqrt(Math.Pow(x - 150000.012560, 2) + Math.Pow(5400088.437800 - y, 2)) / 11565915.812935, 1.2959374297190454);
            double phi1 = 2 * Math.Atan(ts);

            double ew, sin_lphi, esp, denominator, phinp, delta;

            // A fixed-point iteration for latitude: each pass recomputes it from ts and the
            // eccentricity term of the previous estimate. It stops once a pass changes the value
            // by at most 0.0000000277777 rad, and there is no cap on the number of passes.
            do
            {
                ew= e * Math.Sin(phi1);
                sin_lphi = 1d - ew;
                denominator = 1d + ew;
                esp = Math.Pow(sin_lphi / denominator, eh);
                phinp = 1.5707963267948966192 - 2.0 * Math.Atan(ts * esp);
                delta = phinp - phi1;
                phi1 = phinp;
            } while (Math.Abs(delta) > 0.0000000277777);

            latitiude = phinp  * 180 / Math.PI;
            longitude = phi * 180 / Math.PI;
        }
        public void FromLatLon(double latitude,  double longitude, ref double x, ref double y)
        {
            double a2 = Math.Pow(Bezugssystem.a, 2);
            double e = Math.Sqrt((a2 - Math.Pow(6356912.0, 2)) / a2);

            double eh = e / 2;
            latitude = 0.017453292519943295 * latitude;
            longitude = 0.017453292519943295 * longitude;

            double esp = e * Math.Sin(latitude);
            double ratio = (1.0 + esp) / (1.0 - esp);
            double ts = Math.Tan(0.78539816339744833 - latitude / 2.0) * Math.Pow(ratio, eh);
            double con = 11565915.812935000 * Math.Pow(ts, 0.7716421928);
            double Ls = 0.7716421928 * (longitude - 0.076042943);

            x = 150000.012560 + con * Math.Sin(Ls - 0.000142043);
            y = 5400088.437800 - con * Math.Cos(Ls - 0.000142043);
        }
        public void ToXY(double x, double y, ICoordinates target, Transformation trafo, ref double xNew, ref double yNew)
        {
            double lat = 0, lon = 0;
            ToLatLon(x, y,ref lat, ref lon);
            double lat2 = 0, lon2 = 0;
            trafo.trans(this, target, lat, lon, ref lat2, ref lon2);
            target.FromLatLon(lat2, lon2, ref xNew, ref yNew);
        }

        public void ToXY(double x, double y, ICoordinates target, ref double xNew, ref double yNew)
        {
            double lat = 0, lon = 0;
            ToLatLon(x, y, ref lat, ref lon);
            // The lookup and its throw come before the same-name check, so a missing default
            // throws even when both systems share a name. When the names match, a Transformation
            // made of zeros and a final 1 replaces the default.
            Transformation trafoP = _parameter.getDefaultTrafoParameter(this, target) ?? throw new Exception("keine Transformationsparameter zur Verfügung");
            double lat2 = 0, lon2 = 0;
            if(Bezugssystem.NameBezugssystem == target.Bezugssystem.NameBezugssystem)
            {
                trafoP = new Transformation("",0,0,0,0,0,0,1);
            }

            trafoP.trans(this, target, lat, lon, ref lat2, ref lon2);
            target.FromLatLon(lat2, lon2, ref xNew, ref yNew);
        }
    }
}
