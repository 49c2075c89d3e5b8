/*
 * Projects geographic degrees onto a stereographic grid centred at centralLat and centralLong,
 * with false origin 500000/500000 and scale 0.99975, using the held Bezugssystem. FromLatLon first
 * maps the ellipsoidal latitude to a sphere latitude psi, then applies stereographic formulas
 * around the centre's sphere latitude th0. The two constructors set the same constants and differ
 * only in where the Bezugssystem comes from, so a change to a constant must be made in both.
 */
using System;

namespace Shared.Geo.Koordinatenumrechnung
{
    public class DealulPiscului1970 : ICoordinates
    {
        private readonly double centralLat;
        private readonly double centralLong;
        private double falseEasting;
        private double falseNorthing;
        private double scale;

        public Bezugssystem Bezugssystem { get; set; }

        public DealulPiscului1970(Parameter parameter)
        {
            centralLat = 0.8028514559173916;
            centralLong = 0.4363323129985824;
            falseEasting = 500000;
            falseNorthing = 500000;
            scale = 0.99975;

            // Stereo 70 lies on the Krassovsky ellipsoid of the pool.
            Bezugssystem = parameter.Bezugssysteme["Krassovsky"];
        }
        public DealulPiscului1970(Bezugssystem bezugsystem)
        {
            centralLat = 0.8028514559173916;
            centralLong = 0.4363323129985824;
            falseEasting = 500000;
            falseNorthing = 500000;
            scale = 0.99975;

            Bezugssystem = bezugsystem;
        }

        public void ToLatLon(double x, double y, ref double latitiude,  ref double longitude)
        {
        }

        public void FromLatLon(double latitude, double longitude, ref double x, ref double y)
        {
            // für Transformation muss die Format in Bogenmaß sein
            latitude = latitude / 57.29577951308232;
            longitude = longitude / 57.29577951308232;

            // Berechnung der Variablen nach Kulturbau (M und N im Projektionszentrum)
            Bezugssystem.setVarPar(centralLat);
            double A = Math.Pow((Bezugssystem.M * Bezugssystem.N), 0.5);

            // F, z and th0 depend only on the centre and the ellipsoid, but they are recomputed on
            // every call.
            double F = Math.Pow(1.0 + (Math.Pow(Bezugssystem.e, 2) * Math.Pow(Math.Cos(centralLat), 4)) / (1.0 - Math.Pow(Bezugssystem.e, 2)), 0.5);

            double help = 1.0 + Math.Sin(centralLat);
            help /= 1.0 - Math.Sin(centralLat);

            double help2 = 1.0 - Bezugssystem.e * Math.Sin(centralLat);
            help2 /= 1.0 + Bezugssystem.e * Math.Sin(centralLat);

            help = Math.Pow(help * Math.Pow(help2, Bezugssystem.e), F);

            double V = (help - 1) / (help + 1);

            double z = (F + Math.Sin(centralLat));
            z *= (1.0 - V);
            z /= (F - Math.Sin(centralLat)) * (1.0 + V);

            double z1 = z * help;

            double th = (z1 - 1);
            th /= (1.0 + z1);

            double th0 = Math.Asin(th);

            double L0 = centralLong;
            // L − L0 is F times the longitude difference from the centre.
            double L = F * (longitude - L0) + L0;

            double help5 = 1.0 + Math.Sin(latitude);

            double help6 = 1.0 - Math.Sin(latitude);

            double help7 = 1.0 - Bezugssystem.e * Math.Sin(latitude);

            double help8 = 1.0 + Bezugssystem.e * Math.Sin(latitude);

            // p is the same power expression as help, evaluated at the input latitude and scaled
            // by z. At the centre latitude, p equals z1, so psi equals th0.
            double p = z * Math.Pow((help5 * Math.Pow(help7, Bezugssystem.e) / (help6 * Math.Pow(help8, Bezugssystem.e))), F);

            double p1 = (p - 1) / (p + 1);

            double psi = Math.Asin(p1);

            // Worked case: at latitude centralLat and longitude centralLong, L − L0 is 0 and psi
            // is th0. cosTh is then 1 + sin² + cos² = 2, the x term is 0, and the y term is sin
            // th0 cos th0 − cos th0 sin th0 = 0, giving (500000, 500000).
            double cosTh = 1 + Math.Sin(psi) * Math.Sin(th0) + Math.Cos(psi) * Math.Cos(th0) * Math.Cos(L - L0);

            x = (scale * A) * Math.Cos(psi) * Math.Sin(L - L0);
            x = falseEasting + 2.0 * x/cosTh;

            y = Math.Sin(psi) * Math.Cos(th0) - Math.Cos(psi) * Math.Sin(th0) * Math.Cos(L - L0);
            y = falseNorthing + 2.0*(scale * A) * y/cosTh;
        }

        public void ToXY(double x, double y, ICoordinates target, Transformation trafo, ref double xNew, ref double yNew)
        {
        }
        public void ToXY(double x, double y, ICoordinates target, ref double xNew, ref double yNew) { }

    }
}
