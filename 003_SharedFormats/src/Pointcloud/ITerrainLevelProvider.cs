/*
 * Declares one lookup giving a float terrain level for a double x, y position.
 */
using GeoAPI.Geometries;
using Shared.Core;
using SlimMath;

namespace Shared.Formats.Pointcloud
{
    public interface ITerrainLevelProvider
    {
        float GetTerrainLevelFromClosestPoint(double x, double y);
    }
}
