/*
 * Holds one datum's name, its ellipsoid name and its axes, and derives the fixed shape values once
 * in the constructor. It also keeps latitude-dependent radii, which setVarPar overwrites on every
 * call.
 */
using System;

namespace Shared.Geo.Koordinatenumrechnung
{
    public class Bezugssystem
    {
        public string NameBezugssystem { get; set; }
        public string NameEllipsoid { get; set; }

        public double a { get; set; }
        public double f { get; set; }
        public double b { get; set; }
        public double e { get; set; }
        public double ei { get; set; }
        public double c { get; set; }
        public double pp { get; set; }
        public double V { get; set; }
        public double t { get; set; }
        public double N { get; set; }
        public double M { get; set; }


        public Bezugssystem(string name, string nameEllipsoid, double halbachse_A, double abplattung_f)
        {
            NameBezugssystem = name;
            NameEllipsoid = nameEllipsoid;
            f = abplattung_f;
            a = halbachse_A;
           
            Init();
        }

        /// <summary>
        /// For example, with f = 0, b equals a, both eccentricities are 0, and c equals a.
        /// </summary>
        private void Init()
        {
            // b ist Halbachse
            b = a - f * a;

            // e ist 1. numerische Exzentrizität
            e = Math.Sqrt((Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2));

            // ei ist 2. numerische Exzentrizität
            ei = Math.Sqrt((Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(b, 2));

            c = Math.Pow(a, 2) / b;
        }

        /// <summary>
        /// Stores pp, V, N, M and t on the instance for one latitude in radians. Callers must run
        /// it before reading those fields, and any code sharing the object sees the last latitude
        /// set. With f = 0, N and M both come out as a.
        /// </summary>
        public void setVarPar(double latitudeRad)
        {
            pp = Math.Pow(ei,2) * Math.Pow(Math.Cos(latitudeRad), 2);

                V = 1.00 + pp;

            N = c / Math.Sqrt(V);

            M = c / Math.Pow(Math.Sqrt(V),3);

            t = Math.Tan(latitudeRad);
        }


    }
}
