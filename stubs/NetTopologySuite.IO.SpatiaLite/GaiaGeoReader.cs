// Stand-in for NetTopologySuite.IO.SpatiaLite 1.x's GaiaGeoReader (not served for
// NetTopologySuite 2): reads SpatiaLite's own geometry blob (the "GAIA" format that SpatiaLite
// keeps in its geometry columns) into a NetTopologySuite geometry.
using System;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// Reads SpatiaLite geometry blobs: start byte 0x00, byte order, SRID, MBR, 0x7C, class type,
    /// the geometry, end byte 0xFE. Compressed classes (SpatiaLite's CompressGeometry) are read too.
    /// </summary>
    public class GaiaGeoReader
    {
        #region Fields

        private readonly GeometryFactory _factory;

        #endregion

        #region Properties

        /// <summary>
        /// The ordinates kept from the blob (Z and M are dropped where not asked for).
        /// </summary>
        public Ordinates HandleOrdinates { get; set; } = Ordinates.XYZM;

        /// <summary>
        /// Whether a polygon ring that does not end on its first point is closed by repeating it.
        /// </summary>
        public bool RepairRings { get; set; }

        #endregion

        public GaiaGeoReader() : this(NtsGeometryServices.Instance.CreateGeometryFactory())
        {
        }

        public GaiaGeoReader(GeometryFactory factory)
        {
            _factory = factory;
        }

        #region Public

        public Geometry Read(byte[] blob)
        {
            using (var ms = new MemoryStream(blob))
                return Read(ms);
        }

        public Geometry Read(Stream stream)
        {
            var reader = new GaiaBinaryReader(stream);
            if (reader.ReadByte() != GaiaGeo.Start)
                throw new ParseException("Not a SpatiaLite geometry blob: no start byte");
            reader.LittleEndian = reader.ReadByte() == GaiaGeo.LittleEndian;
            int iSrid = reader.ReadInt32();
            // the MBR is computed again from the coordinates
            for (int i = 0; i < 4; i++)
                reader.ReadDouble();
            if (reader.ReadByte() != GaiaGeo.MbrEnd)
                throw new ParseException("Not a SpatiaLite geometry blob: no MBR end byte");

            var factory = _factory.SRID == iSrid ? _factory : NtsGeometryServices.Instance.CreateGeometryFactory(_factory.PrecisionModel, iSrid);
            Geometry geometry = ReadGeometry(reader, factory, reader.ReadInt32());
            if (reader.ReadByte() != GaiaGeo.End)
                throw new ParseException("Not a SpatiaLite geometry blob: no end byte");
            geometry.SRID = iSrid;
            return geometry;
        }

        #endregion

        #region Private

        private Coordinate[] RepairRing(Coordinate[] coords)
        {
            return RepairRings && coords.Length > 0 && !coords[0].Equals2D(coords[coords.Length - 1]) ? coords.Concat(new[] { coords[0].Copy() }).ToArray() : coords;
        }

        private Geometry ReadGeometry(GaiaBinaryReader reader, GeometryFactory factory, int iClass)
        {
            bool bCompressed = iClass >= GaiaGeo.Compressed;
            int iDims = (iClass % GaiaGeo.Compressed) / 1000;
            bool bZ = iDims == 1 || iDims == 3, bM = iDims == 2 || iDims == 3;
            switch (iClass % 1000)
            {
                case 1:
                    return factory.CreatePoint(ReadCoordinate(reader, bZ, bM));
                case 2:
                    return factory.CreateLineString(ReadCoordinates(reader, bZ, bM, bCompressed));
                case 3:
                    var rings = new LinearRing[reader.ReadInt32()];
                    for (int i = 0; i < rings.Length; i++)
                        rings[i] = factory.CreateLinearRing(RepairRing(ReadCoordinates(reader, bZ, bM, bCompressed)));
                    return rings.Length == 0 ? factory.CreatePolygon() : factory.CreatePolygon(rings[0], rings.Skip(1).ToArray());
                case 4:
                    return factory.CreateMultiPoint(ReadEntities<Point>(reader, factory));
                case 5:
                    return factory.CreateMultiLineString(ReadEntities<LineString>(reader, factory));
                case 6:
                    return factory.CreateMultiPolygon(ReadEntities<Polygon>(reader, factory));
                case 7:
                    return factory.CreateGeometryCollection(ReadEntities<Geometry>(reader, factory));
                default:
                    throw new ParseException("Unknown SpatiaLite geometry class " + iClass);
            }
        }

        private T[] ReadEntities<T>(GaiaBinaryReader reader, GeometryFactory factory) where T : Geometry
        {
            var entities = new T[reader.ReadInt32()];
            for (int i = 0; i < entities.Length; i++)
            {
                if (reader.ReadByte() != GaiaGeo.Entity)
                    throw new ParseException("Not a SpatiaLite geometry blob: no entity byte");
                entities[i] = (T)ReadGeometry(reader, factory, reader.ReadInt32());
            }
            return entities;
        }

        private Coordinate ReadCoordinate(GaiaBinaryReader reader, bool bZ, bool bM)
        {
            double x = reader.ReadDouble(), y = reader.ReadDouble();
            double z = bZ ? reader.ReadDouble() : double.NaN;
            double m = bM ? reader.ReadDouble() : double.NaN;
            return MakeCoordinate(x, y, z, m, bZ, bM);
        }

        /// <summary>
        /// A point list; compressed lists hold the first and last point in full and the others as
        /// float offsets to the point before.
        /// </summary>
        private Coordinate[] ReadCoordinates(GaiaBinaryReader reader, bool bZ, bool bM, bool bCompressed)
        {
            var coordinates = new Coordinate[reader.ReadInt32()];
            double x = 0, y = 0, z = 0, m = 0;
            for (int i = 0; i < coordinates.Length; i++)
            {
                if (!bCompressed || i == 0 || i == coordinates.Length - 1)
                {
                    x = reader.ReadDouble();
                    y = reader.ReadDouble();
                    z = bZ ? reader.ReadDouble() : double.NaN;
                    m = bM ? reader.ReadDouble() : double.NaN;
                }
                else
                {
                    x += reader.ReadSingle();
                    y += reader.ReadSingle();
                    z = bZ ? z + reader.ReadSingle() : double.NaN;
                    // the measure stays a full double in compressed XYM/XYZM lists
                    m = bM ? reader.ReadDouble() : double.NaN;
                }
                coordinates[i] = MakeCoordinate(x, y, z, m, bZ, bM);
            }
            return coordinates;
        }

        private Coordinate MakeCoordinate(double x, double y, double z, double m, bool bZ, bool bM)
        {
            bZ &= HandleOrdinates.HasFlag(Ordinates.Z);
            bM &= HandleOrdinates.HasFlag(Ordinates.M);
            if (bZ && bM)
                return new CoordinateZM(x, y, z, m);
            if (bZ)
                return new CoordinateZ(x, y, z);
            if (bM)
                return new CoordinateM(x, y, m);
            return new Coordinate(x, y);
        }

        #endregion
    }

    /// <summary>
    /// The marker bytes and class numbers of SpatiaLite's geometry blob.
    /// </summary>
    internal static class GaiaGeo
    {
        public const byte Start = 0x00, End = 0xFE, MbrEnd = 0x7C, Entity = 0x69, LittleEndian = 0x01, BigEndian = 0x00;
        public const int Compressed = 1000000;
    }

    /// <summary>
    /// Reads numbers in the byte order the blob gives.
    /// </summary>
    internal class GaiaBinaryReader
    {
        private readonly BinaryReader _reader;

        public bool LittleEndian { get; set; } = true;

        public GaiaBinaryReader(Stream stream)
        {
            _reader = new BinaryReader(stream);
        }

        public byte ReadByte() => _reader.ReadByte();

        public int ReadInt32() => BitConverter.ToInt32(ReadOrdered(4), 0);

        public double ReadDouble() => BitConverter.ToDouble(ReadOrdered(8), 0);

        public float ReadSingle() => BitConverter.ToSingle(ReadOrdered(4), 0);

        private byte[] ReadOrdered(int iCount)
        {
            byte[] bytes = _reader.ReadBytes(iCount);
            if (bytes.Length != iCount)
                throw new ParseException("SpatiaLite geometry blob ends early");
            if (LittleEndian != BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }
    }
}
