/*
 * Describes one numbered route with its panorama and point cloud variants and counts; the internal
 * flags derive presence and emptiness from whether each count is non-negative.
 */
namespace AlvoZo.PANOProcess.UI.BackOffice
{
    public class RouteWrapper
    {
        #region Variables

        private readonly int _iRoute;

        #endregion

        #region Properties

        public int RouteNr
        {
            get { return _iRoute; }
        }

        public string PanoVariant { get; internal set; }

        public long PanoramaCount { get; internal set; }

        
        public string PointVariant { get; internal set; }

        public long PointCount { get; internal set; }

        internal bool HasPanorama
        {
            // Zero still counts as present; only negative counts mean absent.
            get { return PanoramaCount >= 0; }
        }
        internal bool HasPointcloud
        {
            get { return PointCount >= 0; }
        }
        internal bool IsEmpty
        {
            get { return !HasPointcloud && !HasPanorama; }
        }
        #endregion

        #region Constructors

        public RouteWrapper(int iRoute)
        {
            _iRoute = iRoute;
            // Both counts start at -1, so a new route is empty until a count is set.
            PanoramaCount = -1;
            PointCount = -1;
        }
        #endregion

    }
}
