// Stand-in for DotSpatial.Projections' KnownCoordinateSystems: the few well-known systems that
// the callers name, as ProjNET 2 coordinate systems.
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    /// <summary>
    /// Well-known coordinate systems.
    /// </summary>
    public static class KnownCoordinateSystems
    {
        public static class Projected
        {
            public static class World
            {
                /// <summary>
                /// WGS 84 / Pseudo-Mercator (EPSG 3857), from the SRID table (ProjNET's own
                /// WebMercator is off in its inverse).
                /// </summary>
                public static readonly ProjectionInfo WebMercator = ProjectionInfo.FromEpsgCode(3857);
            }
        }

        public static class Geographic
        {
            public static class World
            {
                /// <summary>
                /// WGS 84 (EPSG 4326).
                /// </summary>
                public static readonly ProjectionInfo WGS1984 = new ProjectionInfo(GeographicCoordinateSystem.WGS84, 4326);
            }
        }
    }
}
