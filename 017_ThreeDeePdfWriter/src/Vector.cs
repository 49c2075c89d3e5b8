/*
 * Holds three double coordinates and formats them with the invariant culture, so (1.5, 2, 0)
 * prints as "1.5,2,0" under any locale.
 */
using System.Globalization;

namespace ThreeDeePdfWriter
{
    public class Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Vector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture) + "," + Z.ToString(CultureInfo.InvariantCulture);
        }
    }
}
