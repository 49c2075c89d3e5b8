/*
 * Declares the three coordinate planes and the three coordinate axes.
 */
namespace Shared.Geo.Common
{
    public enum CoordinateSystemPlane
    {
        XZ,
        XY,
        YZ
    }

    public enum CoordinateSystemAxis
    {
        X,
        Y, Z
    }
}
