// Stand-in for NetTopologySuite.IO.SpatiaLite 1.x's GaiaGeoWriter (not served for
// NetTopologySuite 2): writes a NetTopologySuite geometry as SpatiaLite's own geometry blob, the
// form that SpatiaLite keeps in its geometry columns and reads with GeomFromGaiaGeo/AsText.
using System;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;

namespace NetTopologySuite.IO
{
    /// <summary>
    /// Writes SpatiaLite geometry blobs (little-endian, uncompressed).
    /// </summary>
    public class GaiaGeoWriter
    {
        #region Properties

        /// <summary>
        /// The ordinates written where the geometry has them.
        /// </summary>
        public Ordinates HandleOrdinates { get; set; } = Ordinates.XY;

        /// <summary>
        /// True to write the geometry's SRID into the blob, else 0.
        /// </summary>
        public bool HandleSRID { get; set; }

        #endregion

        #region Public

        public byte[] Write(Geometry geometry)
        {
            using (var ms = new MemoryStream())
            {
                Write(geometry, ms);
                return ms.ToArray();
            }
        }

        public void Write(Geometry geometry, Stream stream)
        {
            var coordinates = geometry.Coordinates;
            bool bZ = HandleOrdinates.HasFlag(Ordinates.Z) && coordinates.Any(c => !double.IsNaN(c.Z));
            bool bM = HandleOrdinates.HasFlag(Ordinates.M) && coordinates.Any(c => !double.IsNaN(c.M));

            var writer = new BinaryWriter(stream);
            writer.Write(GaiaGeo.Start);
            writer.Write(GaiaGeo.LittleEndian);
            writer.Write(HandleSRID ? geometry.SRID : 0);
            Envelope envelope = geometry.EnvelopeInternal;
            writer.Write(envelope.MinX);
            writer.Write(envelope.MinY);
            writer.Write(envelope.MaxX);
            writer.Write(envelope.MaxY);
            writer.Write(GaiaGeo.MbrEnd);
            WriteGeometry(writer, geometry, bZ, bM);
            writer.Write(GaiaGeo.End);
            writer.Flush();
        }

        #endregion

        #region Private

        private static void WriteGeometry(BinaryWriter writer, Geometry geometry, bool bZ, bool bM)
        {
            int iClass;
            switch (geometry.OgcGeometryType)
            {
                case OgcGeometryType.Point: iClass = 1; break;
                case OgcGeometryType.LineString: iClass = 2; break;
                case OgcGeometryType.Polygon: iClass = 3; break;
                case OgcGeometryType.MultiPoint: iClass = 4; break;
                case OgcGeometryType.MultiLineString: iClass = 5; break;
                case OgcGeometryType.MultiPolygon: iClass = 6; break;
                case OgcGeometryType.GeometryCollection: iClass = 7; break;
                default: throw new ArgumentException("SpatiaLite has no class for " + geometry.GeometryType);
            }
            writer.Write(iClass + (bZ && bM ? 3000 : bM ? 2000 : bZ ? 1000 : 0));

            switch (geometry)
            {
                case Point point:
                    WriteCoordinate(writer, point.Coordinate, bZ, bM);
                    break;
                case LineString line:
                    WriteCoordinates(writer, line.Coordinates, bZ, bM);
                    break;
                case Polygon polygon:
                    writer.Write(polygon.IsEmpty ? 0 : polygon.NumInteriorRings + 1);
                    if (!polygon.IsEmpty)
                    {
                        WriteCoordinates(writer, polygon.ExteriorRing.Coordinates, bZ, bM);
                        foreach (var ring in polygon.InteriorRings)
                            WriteCoordinates(writer, ring.Coordinates, bZ, bM);
                    }
                    break;
                case GeometryCollection collection:
                    writer.Write(collection.NumGeometries);
                    foreach (var entity in collection.Geometries)
                    {
                        writer.Write(GaiaGeo.Entity);
                        WriteGeometry(writer, entity, bZ, bM);
                    }
                    break;
            }
        }

        private static void WriteCoordinates(BinaryWriter writer, Coordinate[] coordinates, bool bZ, bool bM)
        {
            writer.Write(coordinates.Length);
            foreach (var coordinate in coordinates)
                WriteCoordinate(writer, coordinate, bZ, bM);
        }

        private static void WriteCoordinate(BinaryWriter writer, Coordinate coordinate, bool bZ, bool bM)
        {
            writer.Write(coordinate.X);
            writer.Write(coordinate.Y);
            if (bZ)
                writer.Write(double.IsNaN(coordinate.Z) ? 0 : coordinate.Z);
            if (bM)
                writer.Write(double.IsNaN(coordinate.M) ? 0 : coordinate.M);
        }

        #endregion
    }
}
