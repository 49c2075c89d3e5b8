/*
 * Gives a height correction for a given GPS time.
 */
using GeoAPI.Geometries;
using Shared.Geo;

namespace AlvoZo.PANOProcess.Pointcloud.Reduction
{
    public interface IPointcloudHeightCorrector
    {
        double GetHeightCorrection(double gpsTime);
    }
}
