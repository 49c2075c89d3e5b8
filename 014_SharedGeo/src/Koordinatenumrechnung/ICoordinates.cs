/*
 * Converts x/y values of a given Bezugssystem to and from latitude/longitude, and into another
 * ICoordinates system with or without an explicit Transformation. All results come back through
 * ref parameters.
 */
using Shared.Geo.Common;

namespace Shared.Geo.Koordinatenumrechnung
{
    public interface ICoordinates
    {
        Bezugssystem Bezugssystem { get; set; }

        void ToLatLon(
            double x, double y,
            ref double latitiude, ref double longitude);

        void FromLatLon(
            double latitude, double longitude,
            ref double x, ref double y);

        void ToXY(double x, double y,
            ICoordinates target, Transformation trafo,
            ref double xNew, ref double yNew);

        void ToXY(double x, double y,
            ICoordinates target,
            ref double xNew, ref double yNew);
    }
}
