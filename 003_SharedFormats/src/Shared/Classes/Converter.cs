using System;
using System.Globalization;
using Shared.Geo.Common;

namespace Shared.Classes
{
    /// <summary>
    /// Reads values given as text (written from 001's command-line parser).
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Reads a vector "x,y,z" (invariant culture) from the start of the text; what follows the
        /// third number (e.g. "&amp;target=..." of a link) is ignored.
        /// </summary>
        public static GeoVector3 StringToGeoVector(string strVector)
        {
            string[] astrParts = strVector.Split('&')[0].Split(',');
            if (astrParts.Length < 3)
                throw new FormatException("Not a vector x,y,z: " + strVector);
            return new GeoVector3(double.Parse(astrParts[0], CultureInfo.InvariantCulture), double.Parse(astrParts[1], CultureInfo.InvariantCulture),
                                  double.Parse(astrParts[2], CultureInfo.InvariantCulture));
        }
    }
}
