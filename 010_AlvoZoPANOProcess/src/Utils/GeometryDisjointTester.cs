using NetTopologySuite.Geometries.Prepared;

namespace AlvoZo.PANOProcess.Utils
{
    /// <summary>
    /// Tests many geometries (points, bounding boxes) against one region: the region is prepared
    /// once, so that each test is fast.
    /// </summary>
    public class GeometryDisjointTester
    {
        #region Fields

        private readonly IPreparedGeometry _prepared;
        private readonly object _lck = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a tester for the given region.
        /// </summary>
        public GeometryDisjointTester(IGeometry geom)
        {
            Geom = geom;
            _prepared = PreparedGeometryFactory.Prepare(geom);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The region the geometries are tested against.
        /// </summary>
        public IGeometry Geom { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// True when the geometry lies fully outside the region.
        /// </summary>
        public bool Disjoint(IGeometry geom)
        {
            // The prepared geometry builds its indexes on first use; the sources test from several threads.
            lock (_lck)
                return !_prepared.Intersects(geom);
        }

        #endregion
    }
}
