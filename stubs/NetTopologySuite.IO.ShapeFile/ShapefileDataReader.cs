// Stand-in for NetTopologySuite.IO.ShapeFile 1.x: ShapefileDataReader, reading a shapefile record
// by record (geometry and dBase values), handing on to NetTopologySuite.IO.Esri.Shapefile.
using System;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// Reads the records of a shapefile (.shp with its .shx and .dbf): <see cref="Read"/> moves to
    /// the next record, whose geometry and column values are then at hand.
    /// </summary>
    public class ShapefileDataReader : IDisposable
    {
        private readonly NetTopologySuite.IO.Esri.Shapefiles.Readers.ShapefileReader _reader;

        public ShapefileDataReader(string filename, GeometryFactory geometryFactory)
        {
            _reader = Shapefile.OpenRead(filename, new ShapefileReaderOptions { Factory = geometryFactory });
            DbaseHeader = new DbaseFileHeader(_reader.Encoding);
            foreach (var field in _reader.Fields)
                DbaseHeader.AddColumn(field.Name, (char)field.FieldType, field.Length, field.NumericScale);
        }

        /// <summary>The columns of the shapefile's table.</summary>
        public DbaseFileHeader DbaseHeader { get; private set; }

        /// <summary>The geometry of the current record; a polygon shape of one part is a Polygon, as in 1.x
        /// (NetTopologySuite.IO.Esri.Shapefile reads every polygon shape as a MultiPolygon).</summary>
        public Geometry Geometry { get { return _reader.Geometry is MultiPolygon mp && mp.NumGeometries == 1 ? mp.GetGeometryN(0) : _reader.Geometry; } }

        /// <summary>Moves to the next record; false after the last.</summary>
        public bool Read()
        {
            return _reader.Read();
        }

        /// <summary>The value of column <paramref name="i"/> of the current record.</summary>
        public object GetValue(int i)
        {
            return _reader.Fields[i].Value;
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
