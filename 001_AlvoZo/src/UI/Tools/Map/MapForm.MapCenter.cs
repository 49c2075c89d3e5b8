/*
 * Wraps the map control's current center as a point geometry tagged with the map's spatial
 * reference id.
 */
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using SharpMap;
using SharpMap.Forms;

namespace AlvoZo.UI.Tools.Map {
    public partial class MapForm : TemplateToolControl {

        #region Private methods
        private enum GeometryDefinitionMode {
            Measurement,
            Region,
            Feature
        };
        
        private IPoint GetMapCenterInSphericalCoordinates()
        {
            var p = new Point(_mapBox.Map.Center);
            p.SRID = _iSridMap; 
            return p;
        }
        /// <summary>
        /// Its body matches the spherical variant: it wraps the same center in a new Point and
        /// gives it the same _iSridMap.
        /// </summary>
        private IPoint GetMapCenterInProjectedCoordinates()
        {
            var p = new Point(_mapBox.Map.Center);
            p.SRID = _iSridMap; 
            return p;
        }
        #endregion
    }
}
