/*
 * Turns geometries into terrain height samples held in the inherited list that the base class
 * indexes. Fill walks multi-part geometries recursively. Every vertex of a simple geometry becomes
 * an X,Y sample whose height is its Z minus the car height given to the constructor.
 */
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Pointcloud.Datasources;

namespace AlvoZo.PANOProcess.Pointcloud
{
	public class ShapeTerrainLevelProvider:SimpleTerrainLevelProvider
	{
	    public const float GentiumHeight = 1.971f;

        private readonly float _fCarHeight;

        public ShapeTerrainLevelProvider (string path, float fCarHeight):base(path)
        {
            _fCarHeight = fCarHeight;
        }

        protected override void FillList()
        {
        }

        /// <summary>
        /// IMultiLineString and IMultiPoint are checked before the general collection case because
        /// both are also geometry collections. All three branches recurse the same way, so nesting
        /// of any depth is flattened. In the last branch, a vertex with Z 10.0 and car height 1.5
        /// gives 8.5. A closed polygon ring adds its repeated closing point a second time.
        /// </summary>
        private void Fill(IGeometry geom)
        {
            if (geom is IMultiLineString)
            {
                IMultiLineString multiLineString = (IMultiLineString) geom;
                foreach (var geometry in multiLineString.Geometries)
                {
                    Fill(geometry);
                }
            }
            else if (geom is IMultiPoint)
            {
                IGeometryCollection multiPoint = (IGeometryCollection) geom;
                foreach (var point in multiPoint.Geometries)
                {
                    Fill(point);
                }
                
            }
            else if (geom is IGeometryCollection)
            {
                IGeometryCollection multiObj = (IGeometryCollection)geom;
                foreach (var geometry in multiObj.Geometries)
                {
                    Fill(geometry);
                }
            }
            else
            {
                string type = geom.GeometryType;
                foreach (Coordinate coord in geom.Coordinates)
                {
                    _list.Add(new global::Shared.Core.Common.Pair<global::Shared.Core.Common.Pair<double>, float>(new global::Shared.Core.Common.Pair<double>(coord.X, coord.Y), (float)(coord.Z - _fCarHeight)));
                }
            }
        }
    }
}
