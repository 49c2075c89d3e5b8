/*
 * Converts CH1903 grid coordinates to and from geographic degrees. It maps the given
 * Bezugssystem's ellipsoid to a sphere, rotates about the centre b0 and lambda0, and applies a
 * Mercator-type formula. ToXY chains ToLatLon on this grid, Transformation.trans, and FromLatLon
 * on the target. ToLatLon and FromLatLon share the sphere radius and scale literals, so they must
 * change together.
 */
using System;

namespace Shared.Geo.Koordinatenumrechnung
{
    public class CH1903 : ICoordinates
    {
        private readonly double b0;
        private readonly double lambda0;
        private readonly double phiO;
        private readonly Parameter _parameter;

        public Bezugssystem Bezugssystem { get; set; }

        public Transformation ToWgs84Default { get; set; }

        public Transformation FromWgs84Default { get; set; }

        public CH1903(Parameter parameter, Bezugssystem bezugssystem)
        {
            _parameter = parameter;
            // b0 and lambda0 are turned into radians by dividing by 180/π, the divisor every
            // method here uses for degree-radian conversion.
            b0 = Hilfsberechnungen.SexToDecAngle(46.542783324844) / 57.29577951308232;
            lambda0 = Hilfsberechnungen.SexToDecAngle(7.26225) / 57.29577951308232;
            phiO = Hilfsberechnungen.SexToDecAngle(46.570866);

            Bezugssystem = bezugssystem;

            // The two defaults carry mutually negated offsets, with zeros for the remaining values
            // and a final 1.
            ToWgs84Default = new Transformation("Wikipedia-DE", 674.374, 15.056, 405.346, 0, 0, 0, 1.0);
            FromWgs84Default = new Transformation("Wikipedia-DE", -674.374, -15.056, -405.346, 0, 0, 0, 1.0);
        }


        /// <summary>
        /// The first argument is the easting and the second the northing. They lose the 600000 and
        /// 200000 that FromLatLon adds to x and y, so a round trip must pass FromLatLon's x first.
        /// </summary>
        public void ToLatLon(double y, double x,  ref double latitude,  ref double longitude)
        {
            //richtigerweise von den falsen est/north
            y -= 600000;
            x -= 200000;

            // phi1 and lambda1 are angles on the rotated sphere; lambda1 inverts FromLatLon's
            // logarithmic northing. The Asin/Atan pair then rotates both back about b0.
            double phi1 = y / 6.37881590365e+006;
            double lambda1 = 2.0 * (Math.Atan(Math.Pow(Math.E, x / 6.37881590365e+006)) - Math.PI / 4.0);
            double phi = Math.Asin(Math.Cos(b0) * Math.Sin(lambda1) + Math.Sin(b0) * Math.Cos(lambda1) * Math.Cos(phi1));
            double lambda = Math.Atan(Math.Sin(phi1) / (Math.Cos(b0) * Math.Cos(phi1) - Math.Sin(b0) * Math.Tan(lambda1)));

            // Dividing by 1.00072913843038 undoes the factor that FromLatLon applies to the
            // longitude difference.
            longitude = lambda0 + lambda / 1.00072913843038;

            double faktor = 0;
            latitude = phi;

            // Six fixed passes refine the ellipsoidal latitude, starting from the spherical phi.
            // Each pass feeds the previous latitude into the eccentricity term, and there is no
            // convergence test.
            for (int i = 0; i < 6; ++i)
            {
                faktor = 0.9992713928251118 * (Math.Log(Math.Tan(Math.PI / 4.0 + phi / 2.0)) - 0.0030667323772751) + Bezugssystem.e * Math.Log(Math.Tan(Math.PI / 4.0 + Math.Asin(Bezugssystem.e * Math.Sin(latitude)) / 2.0));
                latitude = 2.0 * Math.Atan(Math.Pow(Math.E, faktor)) - Math.PI / 2.0;
            }

            latitude = latitude * 57.29577951308232;
            longitude = longitude * 57.29577951308232;
        }

        public void FromLatLon(double latitude,  double longitude, ref double x, ref double y)
        {
            // von Grad auf Bogenmaß
            latitude = latitude / 57.29577951308232;
            longitude = longitude / 57.29577951308232;

            double phi_faktor = -1.00072913843038 * Math.Log(Math.Tan(Math.PI / 4.0 - latitude / 2.0))
                                - 1.00072913843038 * Bezugssystem.e / 2.0 * Math.Log((1 + Bezugssystem.e * Math.Sin(latitude)) / (1 - Bezugssystem.e * Math.Sin(latitude)))
                                + 0.0030667323772751;

            double lambda1 = 2.0 * (Math.Atan(Math.Pow(Math.E, phi_faktor)) - Math.PI / 4.0);

            double lambda = 1.00072913843038 * (longitude - 0.1298452241431033);

            double phi = Math.Atan(Math.Sin(lambda) / (Math.Sin(b0) * Math.Tan(lambda1) + Math.Cos(b0) * Math.Cos(lambda)));
            double phi1 = Math.Asin(Math.Cos(b0) * Math.Sin(lambda1) - Math.Sin(b0) * Math.Cos(lambda1) * Math.Cos(lambda));

            x = 6.37881590365e+006 * phi + 600000; //Rechtswert
            // 3.189407951825e+006 is half the x constant, so y equals that radius times atanh(sin
            // phi1) plus 200000.
            y = 3.189407951825e+006 * Math.Log((1 + Math.Sin(phi1)) / (1 - Math.Sin(phi1))) + 200000; //Hochwert
        }

        public void ToXY(double x, double y, ICoordinates target, Transformation trafo, ref double xNew, ref double yNew)
        {
            double longitude = 0;
            double latitude = 0;
            double latitude_target = 0;
            double longitude_target = 0;

            ToLatLon(x, y,ref latitude, ref longitude);

            // When both systems carry the same name, the passed trafo is ignored and a
            // Transformation of zeros with a final 1 is used instead.
            if(Bezugssystem.NameBezugssystem == target.Bezugssystem.NameBezugssystem)
            {
                trafo = new Transformation("", 0, 0, 0, 0, 0, 0, 1);
            }

            trafo.trans(this, target, latitude, longitude,ref latitude_target,ref longitude_target );

            target.FromLatLon(latitude_target, longitude_target, ref xNew, ref yNew);
        }
        public void ToXY(double x, double y, ICoordinates target, ref double xNew, ref double yNew)
        {
            double longitude = 0;
            double latitude = 0;
            double latitude_target = 0;
            double longitude_target = 0;

            ToLatLon(x, y, ref latitude, ref longitude);

            // The result is used without a null check.
            var trafo = _parameter.getDefaultTrafoParameter(this, target);
            trafo.trans(this, target, latitude, longitude, ref latitude_target, ref longitude_target);

            target.FromLatLon(latitude_target, longitude_target, ref xNew, ref yNew);
        }
    }
}
