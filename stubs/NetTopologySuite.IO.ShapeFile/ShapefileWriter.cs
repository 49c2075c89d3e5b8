// Stand-in for NetTopologySuite.IO.ShapeFile 1.x: ShapefileWriter and ShapefileDataWriter,
// handing the geometries on to NetTopologySuite.IO.Esri.Shapefile; the dBase table is written
// by DbaseFileWriter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using EsriShapefileWriter = NetTopologySuite.IO.Esri.Shapefiles.Writers.ShapefileWriter;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// Writes the geometries of a collection as a shapefile, one record each.
    /// </summary>
    public class ShapefileWriter : IDisposable
    {
        private readonly string _strFileName;
        private readonly List<Geometry> _listGeometries = new List<Geometry>();

        public ShapefileWriter(GeometryFactory geometryFactory)
        {
            Factory = geometryFactory;
        }

        /// <summary>
        /// A writer of one file: the geometries given to Write(geometry) are written when it is
        /// disposed (the shape type follows the geometries).
        /// </summary>
        public ShapefileWriter(GeometryFactory geometryFactory, string filename, ShapeGeometryType geometryType) : this(geometryFactory)
        {
            _strFileName = filename;
        }

        public void Write(Geometry geometry)
        {
            _listGeometries.Add(geometry);
        }

        public void Dispose()
        {
            if (_strFileName != null && _listGeometries.Count > 0)
                WriteGeometryCollection(_strFileName, Factory.CreateGeometryCollection(_listGeometries.ToArray()));
        }

        public GeometryFactory Factory { get; private set; }

        /// <summary>Writes filename.shp/.shx (and a table of record numbers, filename.dbf).</summary>
        public void Write(string filename, GeometryCollection geometryCollection)
        {
            WriteGeometryCollection(filename, geometryCollection);
        }

        /// <summary>Writes filename.shp/.shx and a table of record numbers, filename.dbf.</summary>
        public static void WriteGeometryCollection(string filename, GeometryCollection geometryCollection)
        {
            List<IFeature> features = new List<IFeature>();
            for (int i = 0; i < geometryCollection.NumGeometries; i++)
            {
                AttributesTable attributes = new AttributesTable();
                attributes.Add("ID", i);
                features.Add(new Feature(geometryCollection.GetGeometryN(i), attributes));
            }
            DbaseFileHeader header = new DbaseFileHeader();
            header.AddColumn("ID", 'N', 10, 0);
            header.NumRecords = features.Count;
            ShapefileDataWriter.Write(filename, header, features);
        }
    }

    /// <summary>
    /// The shape types of a shapefile.
    /// </summary>
    public enum ShapeGeometryType
    {
        NullShape = 0, Point = 1, LineString = 3, Polygon = 5, MultiPoint = 8,
        PointZM = 11, LineStringZM = 13, PolygonZM = 15, MultiPointZM = 18,
        PointM = 21, LineStringM = 23, PolygonM = 25, MultiPointM = 28, MultiPatch = 31,
        PointZ = 9, LineStringZ = 10, PolygonZ = 19, MultiPointZ = 20,
    }

    /// <summary>
    /// Writes features as a shapefile: their geometries and, as the header gives, their attributes.
    /// </summary>
    public class ShapefileDataWriter
    {
        private readonly string _strFileName;

        /// <param name="fileName">The shapefile's path, with or without .shp.</param>
        public ShapefileDataWriter(string fileName)
        {
            _strFileName = fileName;
        }

        public DbaseFileHeader Header { get; set; }

        public void Write(IEnumerable<IFeature> featureCollection)
        {
            Write(_strFileName, Header, featureCollection.ToList());
        }

        /// <summary>A header with one column for each attribute of feature (by its value's type).</summary>
        public static DbaseFileHeader GetHeader(IFeature feature, int count)
        {
            DbaseFileHeader header = new DbaseFileHeader();
            header.NumRecords = count;
            foreach (string name in feature.Attributes.GetNames())
            {
                Type type = feature.Attributes.GetType(name);
                if (type == typeof(double) || type == typeof(float))
                {
                    header.AddColumn(name, 'N', 18, 8);
                }
                else if (type == typeof(short) || type == typeof(ushort) || type == typeof(int) || type == typeof(uint) || type == typeof(byte))
                {
                    header.AddColumn(name, 'N', 10, 0);
                }
                else if (type == typeof(long) || type == typeof(ulong))
                {
                    header.AddColumn(name, 'N', 18, 0);
                }
                else if (type == typeof(string))
                {
                    header.AddColumn(name, 'C', 254, 0);
                }
                else if (type == typeof(bool))
                {
                    header.AddColumn(name, 'L', 1, 0);
                }
                else if (type == typeof(DateTime))
                {
                    header.AddColumn(name, 'D', 8, 0);
                }
                else
                {
                    throw new ArgumentException("Type " + type.Name + " not supported");
                }
            }
            return header;
        }

        /// <summary>
        /// The value of the attribute a column stands for: the attribute of that name, else the one
        /// whose longer name the header cut to the column's 11 characters.
        /// </summary>
        private static object GetValue(IAttributesTable attributes, string strColumn)
        {
            if (attributes.Exists(strColumn))
                return attributes[strColumn];
            string strName = attributes.GetNames().FirstOrDefault(name => name.Length > strColumn.Length && name.Substring(0, strColumn.Length) == strColumn);
            return strName != null ? attributes[strName] : null;
        }

        internal static void Write(string fileName, DbaseFileHeader header, IList<IFeature> features)
        {
            if (features.Count == 0)
            {
                return;
            }
            string shpPath = string.Equals(Path.GetExtension(fileName), ".shp", StringComparison.OrdinalIgnoreCase) ? fileName : fileName + ".shp";
            using (EsriShapefileWriter writer = Shapefile.OpenWrite(shpPath, new ShapefileWriterOptions(Shapefile.GetShapeType(features[0].Geometry))))
            {
                foreach (IFeature feature in features)
                {
                    writer.Geometry = feature.Geometry;
                    writer.Write();
                }
            }
            // The table is written here, as 1.x did: its column names may take all 11 characters.
            DbaseFileWriter dbf = new DbaseFileWriter(Path.ChangeExtension(shpPath, ".dbf"));
            dbf.Write(header);
            foreach (IFeature feature in features)
            {
                dbf.Write(header, header.Fields.Select(column => GetValue(feature.Attributes, column.Name)).ToArray());
            }
            dbf.Close();
        }
    }
}
