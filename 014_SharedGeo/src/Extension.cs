using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;
using Shared.Core.Common;
using Shared.Geo.Common;
using SlimMath;
using static Shared.Geo.Common.CoordinateTransformationService;

namespace Shared.Geo
{
    public static class Extension
    {
        #region Fields

        /// <summary>
        /// Our jitted code never call any "nullPoint" methods or mutate its value.
        /// We can safely initialize these fields as static field and use them in
        /// read-only methods.
        /// </summary>
        private static readonly IPoint nullPoint = new Point(0, 0);

        /// <summary>
        /// Don't use wkt reader instance from multiple thread.
        /// WKTReader has a NTS.GeometryBuilder and a StreamTokenizer
        /// (StreamTokenizer is aggregated under ParseContext)
        /// </summary>
        private static readonly ManagedThreadLocal<WKTReader> _wktReader = new ManagedThreadLocal<WKTReader>(() => new WKTReader());

        /// <summary>
        /// Don't use geometry editor from multiple thread.
        /// </summary>
        private static readonly ManagedThreadLocal<GeometryEditor> _geometryEditor = new ManagedThreadLocal<GeometryEditor>(() => new GeometryEditor());

        #endregion

        #region Public Methods

        #region Extension Methods

        /// <summary>
        /// Each thread gets its own reader; do not hand the returned instance to another thread.
        /// </summary>
        public static WKTReader WktReader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _wktReader.Val; }
        }

        public static GeometryEditor GeometryEditor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _geometryEditor.Val; }
        }

        /// <summary>
        /// Converts <see cref="Vector3d"/> to <see cref="Coordinate"/>.
        /// </summary>
        /// <param name="vector">The vector to be converted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate ToCoordinate(this Vector3d vector)
        {
            return new CoordinateZ(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Converts a non-null envelope to a polygon.
        /// </summary>
        /// <param name="envelope">The non-null envelope to be converted.</param>
        /// <param name="srid">The SRID of the new <see cref="IPolygon"/>.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IPolygon ToPolygon(this Envelope envelope, int srid)
        {
            // Corners go top-left, top-right, bottom-right, bottom-left and back to top-left,
            // because a linear ring must be closed by repeating its first coordinate.
            var polygon = new Polygon(new LinearRing(new[]
                                                     {
                                                         envelope.TopLeft(),
                                                         envelope.TopRight(),
                                                         envelope.BottomRight(),
                                                         envelope.BottomLeft(),
                                                         envelope.TopLeft()
                                                     }));
            polygon.SRID = srid;
            return polygon;
        }

        /// <summary>
        /// Converts <see cref="Coordinate"/> to a <see cref="Point"/>.
        /// </summary>
        /// <param name="coordinate">The coordinate to be converted.</param>
        /// <param name="srid">The SRID of the new <see cref="IPoint"/> object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IPoint ToPoint(this Coordinate coordinate, int srid)
        {
            var point = new Point(coordinate);
            point.SRID = srid;
            return point;
        }

        /// <summary>
        /// Converts <see cref="Coordinate"/> to <see cref="Vector3d"/>.
        /// </summary>
        /// <param name="vector">The coordinate to be converted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d ToVector3d(this Coordinate vector)
        {
            return new Vector3d(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Transforms a coordinate by a matrix (in float, as SlimMath does); a missing Z counts as 0.
        /// </summary>
        public static Coordinate TransformCoordinate(this Coordinate coordinate, Matrix m)
        {
            Vector3 v = Vector3.TransformCoordinate(new Vector3((float)coordinate.X, (float)coordinate.Y, double.IsNaN(coordinate.Z) ? 0f : (float)coordinate.Z), m);
            return new CoordinateZ(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// Converts <see cref="IPoint"/> to <see cref="Vector3d"/>.
        /// </summary>
        /// <param name="point">The point to be converted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3d ToVector3d(this IPoint point)
        {
            return new Vector3d(point.X, point.Y, point.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometry FromEWKT(this string ewkt)
        {
            // Blank or whitespace input yields null instead of a parse error.
            if (string.IsNullOrWhiteSpace(ewkt)) return null;
            // The reader comes from a per-thread instance, since a WKTReader keeps tokenizer state
            // and must not be shared across threads.
            IGeometry geometry = WktReader.Read(ewkt);
            return geometry;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToEWKT(this IGeometry geometry)
        {
            if (geometry == null) return null;
            // Only a positive SRID is written as the "SRID=n;" prefix; for SRID 4326 and a point
            // this gives "SRID=4326;POINT (1 2)".
            // NetTopologySuite 2 tags the dimension ("POINT Z(1 2 3)"); EWKT, as SpatiaLite reads it,
            // gives Z by the number of ordinates and M as "POINTM(...)", as NetTopologySuite 1 wrote it.
            string strWkt = System.Text.RegularExpressions.Regex.Replace(geometry.AsText(), @" (ZM|Z|M)(?=\(| EMPTY)", m => m.Groups[1].Value == "M" ? "M" : "");
            return !geometry.HasSRID() ? strWkt : string.Format("SRID={0};{1}", geometry.SRID, strWkt);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNull<T>(this T point) where T : IGeometry
        {
            // A geometry counts as null when its envelope has no area and it lies within
            // double.Epsilon of the shared origin point, so an empty box at (0, 0) is treated like
            // a missing value while a zero-area geometry elsewhere is not.
            if (point == null || point.Equals(null)) return true;
            return point.Envelope.Area < double.Epsilon && point.IsWithinDistance(nullPoint, double.Epsilon);
        }

        /// <exception cref="T:System.IO.InvalidDataException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Transform<T>(this T geometry, int toSrid) where T : IGeometry
        {
            // The order matters: a null geometry returns null before any SRID check, and an equal
            // SRID returns the same instance without validation, so a geometry with SRID 0 passes
            // when toSrid is also 0.
            if (geometry == null) return null;
            if (geometry.SRID == toSrid) return geometry;
            // Only SRIDs greater than zero count as set (see HasSRID), so a source of 0 or a
            // negative SRID cannot be reprojected.
            if (!geometry.HasSRID()) throw new InvalidDataException("invalid geometry SRID");
            if (toSrid <= 0) throw new InvalidDataException("srid cannot be less than or equal to zero.");

            // The returned geometry is whatever the transformation yields; its SRID is taken from
            // that result by the envelope overload.
            var transformation = GetTransformation(geometry.SRID, toSrid);
            return transformation.Transform(geometry);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasSRID(this IGeometry geometry)
        {
            return geometry != null && geometry.SRID > 0;
        }

        /// <summary>
        /// Gets the <see cref="Envelope.MinY">MinY</see> property of the envelope.
        /// </summary>
        /// <param name="envelope">The envelope.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Bottom(this Envelope envelope)
        {
            return envelope.MinY;
        }

        /// <summary>
        /// Gets the <see cref="Envelope.MaxY">MaxY</see> property of the envelope.
        /// </summary>
        /// <param name="envelope">The envelope.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Top(this Envelope envelope)
        {
            return envelope.MaxY;
        }

        /// <summary>
        /// Gets the <see cref="Envelope.MinX">MinX</see> property of the envelope.
        /// </summary>
        /// <param name="envelope">The envelope.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Left(this Envelope envelope)
        {
            return envelope.MinX;
        }

        /// <summary>
        /// Gets the <see cref="Envelope.MaxX">MaxX</see> property of the envelope.
        /// </summary>
        /// <param name="envelope">The envelope.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Right(this Envelope envelope)
        {
            return envelope.MaxX;
        }

        /// <summary>
        /// Gets the Max <see cref="Coordinate"/> of the <see cref="Envelope"/>.
        /// </summary>
        /// <param name="envelope">The envelope.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate Max(this Envelope envelope)
        {
            return new Coordinate(envelope.MaxX, envelope.MaxY);
        }

        /// <summary>
        /// Gets the Min <see cref="Coordinate"/> of the <see cref="Envelope"/>.
        /// </summary>
        /// <param name="envelope">The envelope.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate Min(this Envelope envelope)
        {
            return new Coordinate(envelope.MinX, envelope.MinY);
        }

        /// <summary>
        /// Gets the <see cref="Coordinate"/> representing the Left and Top of the envelope.
        /// </summary>
        /// <param name="envelope">The envelpe.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate TopLeft(this Envelope envelope)
        {
            return new Coordinate(envelope.Left(), envelope.Top());
        }

        /// <summary>
        /// Gets the <see cref="Coordinate"/> representing the right and top of the envelope.
        /// </summary>
        /// <param name="envelope">The envelpe.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate TopRight(this Envelope envelope)
        {
            return new Coordinate(envelope.Right(), envelope.Top());
        }

        /// <summary>
        /// Gets the <see cref="Coordinate"/> representing the Left and  bottom of the envelope.
        /// </summary>
        /// <param name="envelope">The envelpe.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate BottomLeft(this Envelope envelope)
        {
            return new Coordinate(envelope.Left(), envelope.Bottom());
        }

        /// <summary>
        /// Gets the <see cref="Coordinate"/> representing the Right and bottom of the envelope.
        /// </summary>
        /// <param name="envelope">The envelpe.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate BottomRight(this Envelope envelope)
        {
            return new Coordinate(envelope.Right(), envelope.Bottom());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEmpty(this Coordinate coordinate)
        {
            if (coordinate == null) return true;
            // Distance is measured from a default coordinate at (0, 0) in the plane, so any
            // coordinate at the origin counts as empty whatever its Z.
            return new Coordinate().Distance(coordinate) <= 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValid(this Coordinate coordinate, Ordinates ordinates)
        {
            if (coordinate != null)
            {
                // Each axis is checked only when its flag is requested; an axis left out of the
                // flags is accepted even if it is NaN or infinite.
                if (!ordinates.HasFlag(Ordinates.X) || coordinate.X.IsCoordinateComponentValid())
                {
                    if (!ordinates.HasFlag(Ordinates.Y) || coordinate.Y.IsCoordinateComponentValid())
                    {
                        return !ordinates.HasFlag(Ordinates.Z) || coordinate.Z.IsCoordinateComponentValid();
                    }
                }
            }
            // A null coordinate, or any requested axis that is NaN or infinite, is invalid.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCoordinateComponentValid(this double coord)
        {
            return !double.IsInfinity(coord) && !double.IsNaN(coord);
        }

        /// <summary>
        /// Indicates whether the target is zero or <see cref="double.IsNaN(double)">not a number value</see>.
        /// </summary>
        /// <param name="target">The target to be examined.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNanOrZero(this double target)
        {
            if (double.IsNaN(target)) return true;
            // Only exact zero passes, since double.Epsilon is the smallest positive double; 1e-300
            // is not treated as zero.
            return Math.Abs(target) < double.Epsilon;
        }

        /// <summary>
        /// Indicates whether the <see cref="Coordinate"/> has 3 dimension.
        /// </summary>
        /// <param name="coordinate">The target to test.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasZ(this Coordinate coordinate)
        {
            // NaN in Z marks a two-dimensional coordinate.
            return coordinate != null && !double.IsNaN(coordinate.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoEnvelope Transform(this GeoEnvelope boundingBox, int toSRID)
        {
            if (boundingBox == null) return null;
            // Same short cut as the geometry overload: the box is returned unchanged, not copied,
            // when no reprojection is needed.
            if (boundingBox.SRID == toSRID) return boundingBox;
            var geometry = Transform(boundingBox.ToGeometry(), toSRID);
            // The envelope of the reprojected polygon is used, so a rotated or curved outline
            // yields a box that encloses all four reprojected corners.
            return new GeoEnvelope(geometry.EnvelopeInternal, geometry.SRID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoEnvelope Combine(this ICollection<GeoEnvelope> envelopes)
        {
            Envelope result = null;
            // Stays -1 until a non-null envelope is seen; when none is found the method returns
            // null, so -1 never reaches a result.
            int resultSrid = -1;
            if (envelopes != null)
            {
                foreach (var e in envelopes)
                {
                    if (e == null) continue;
                    if (result == null)
                    {
                        result = new Envelope(e.Envelope);
                        resultSrid = e.SRID;
                    }
                    else
                    {
                        // Each later envelope is reprojected into the SRID of the first non-null
                        // one before expanding, so the result stays in a single reference. A copy
                        // of the first envelope is expanded, so the caller's envelope keeps its
                        // bounds.
                        result.ExpandToInclude(Transform(e, resultSrid).Envelope);
                    }
                }
            }
            if (result == null) return null;
            return new GeoEnvelope(result, resultSrid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometry Edit(this IGeometry geometry, GeometryEditor.IGeometryEditorOperation operation)
        {
            // A null operation returns the same geometry instance without editing it.
            if (operation == null) return geometry;
            // The editor is also per-thread, for the same reason as the reader.
            return GeometryEditor.Edit(geometry, operation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Coordinate Translate(this Coordinate coordinate, Coordinate offset)
        {
            // The input coordinate is copied, so the caller's instance is left unchanged.
            var newCoordinate = new Coordinate(coordinate);
            newCoordinate.X += offset.X;
            newCoordinate.Y += offset.Y;
            // Z is added only when both have one, so a 2D offset keeps the source Z and a 2D
            // source stays 2D.
            if (newCoordinate.HasZ() && offset.HasZ())
            {
                newCoordinate.Z += offset.Z;
            }
            return newCoordinate;
        }

        #endregion

        #endregion
    }
}
