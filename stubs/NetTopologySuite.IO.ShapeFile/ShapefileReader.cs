// Stand-in for NetTopologySuite.IO.ShapeFile 1.x: ShapefileReader, reading the geometries of a
// shapefile through NetTopologySuite.IO.Esri.Shapefile.
using System.Linq;
using NetTopologySuite.Geometries;
using EsriShapefile = NetTopologySuite.IO.Esri.Shapefile;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// Reads the geometries of a shapefile (.shp, with its .shx/.dbf beside it).
    /// </summary>
    public class ShapefileReader
    {
        private readonly string _strFileName;

        public ShapefileReader(string filename)
        {
            _strFileName = filename;
        }

        /// <summary>All geometries of the file, one a record, in file order.</summary>
        public GeometryCollection ReadAll()
        {
            Geometry[] geometries = EsriShapefile.ReadAllGeometries(_strFileName);
            return new GeometryFactory().CreateGeometryCollection(geometries.Where(g => g != null).ToArray());
        }
    }
}
