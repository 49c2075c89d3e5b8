// Stand-in for GeoAPI 1.7's GeometryServiceProvider: the code sets the geometry services that
// NetTopologySuite builds its geometries with; NetTopologySuite 2 keeps them itself.
using NetTopologySuite;

namespace GeoAPI
{
    /// <summary>
    /// Holds the geometry services of the process (NetTopologySuite 2's <see cref="NtsGeometryServices.Instance"/>).
    /// </summary>
    public static class GeometryServiceProvider
    {
        /// <summary>
        /// The geometry services that NetTopologySuite uses.
        /// </summary>
        public static NtsGeometryServices Instance
        {
            get { return NtsGeometryServices.Instance; }
            set { NtsGeometryServices.Instance = value; }
        }
    }
}
