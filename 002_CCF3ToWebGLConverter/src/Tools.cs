/*
 * Geometry and number-parsing helpers for the converter. The nested Geometry class turns
 * Shared.Geo vertices, triangles and min/max corners into NetTopologySuite polygons, multipolygons
 * and points, many stamped with SRID -1; it also computes bounding boxes and point-to-line
 * distances, and tiles a geometry's extent into square request polygons. MD5Hash hashes a stream.
 * The GetDecimals overloads extract numbers from text with a per-thread regex and convert them to
 * decimal. A process-wide flag, set the first time plain decimal conversion rejects a value,
 * switches all later parsing to splitting off the exponent and scaling by a power of ten.
 */
using System;
using System.Collections.Generic;
using Shared.Geo;
using Shared.Geo.Interfaces;
using Shared.Geo.Common;
using GeoAPI.Geometries;
using System.IO;
using System.Globalization;
using NetTopologySuite.Geometries;
using System.Text.RegularExpressions;

namespace CCF3ToWebGLConverter
{
    public class Tools
    {
        #region subclasses
        public static class Geometry
        {
            /// <summary>
            /// Perpendicular distance from p to the infinite line through the line's first two
            /// coordinates; returns NaN when either argument is null or empty. Example: line
            /// (0,0,0)-(2,0,0) and p (1,3,4) give direction (1,0,0), offset (1,3,4), cross product
            /// (0,4,-3) and distance 5.
            /// </summary>
            public static double Distance3D(IPoint p, ILineString line)
            {
				if ((p == null) || (p.IsEmpty) || (line == null) || (line.IsEmpty))
					return double.NaN;

				// Only coordinates 0 and 1 are read, so any further vertices of the line string do
				// not affect the result.
				Coordinate linePt = line.Coordinates[0];
                if (double.IsNaN(linePt.Z))
                {
                    linePt = new CoordinateZ(linePt.X, linePt.Y, 0); // we need to setup a first value in linePoint. If Z coordinate is not available, then we can set the value to 0.
                }

                // A missing Z on either endpoint makes dirZ NaN, and the next lines treat that as
                // a flat direction.
                double dirX = line.Coordinates[1].X - line.Coordinates[0].X;
                double dirY = line.Coordinates[1].Y - line.Coordinates[0].Y;
                double dirZ = line.Coordinates[1].Z - line.Coordinates[0].Z;
                if (double.IsNaN(dirZ)) dirZ = 0;

                IVertex lineDir = new GeoVector3(dirX, dirY, dirZ);
                GeoVector3.Normalize(lineDir);

                IVertex pointDistLine = new GeoVector3(p.Coordinate.X, p.Coordinate.Y, double.IsNaN(p.Coordinate.Z) ? 0 : p.Coordinate.Z) - new GeoVector3(linePt.X, linePt.Y, linePt.Z);

                // The cross product's length is |offset|·|dir|·sin θ, which equals the
                // perpendicular distance when lineDir has unit length.
                IVertex cross = GeoVector3.Cross(pointDistLine, lineDir);
                decimal dist = GeoVector3.Length(cross);
                return (double)dist;
            }

            public static Coordinate Get2DRepresentation(Coordinate c)
            {
                return new Coordinate(c.X, c.Y);
            }

            /// <summary>
            /// Works on geom.Copy(), then sets Z to NaN on each coordinate the copy's Coordinates
            /// yields and, when prec is given, rounds it to that precision model.
            /// </summary>
            public static IGeometry Get2DRepresentation(IGeometry geom, IPrecisionModel prec = null)
            {
                IGeometry res = (IGeometry)geom.Copy();
                Coordinate c;
                foreach (Coordinate coord in res.Coordinates)
                {
                    c = coord;
                    c.Z = double.NaN;
                    if (prec != null)
                        prec.MakePrecise(c);
                }
                return res;
            }

            /// <summary>
            /// Seeds min from GeoVector3.CreateMax() and max from CreateMin(), then lets
            /// GeoTools.UpdateBoundingBoxSize fold in every coordinate as decimals. A coordinate
            /// without Z is passed as 0.
            /// </summary>
            public static void GetBoundingBox(IGeometry BBinput, out IVertex min, out IVertex max)
            {
                min = GeoVector3.CreateMax();
                max = GeoVector3.CreateMin();

                foreach (ICoordinate c in BBinput.Coordinates)
                {
                    GeoTools.UpdateBoundingBoxSize(min, max, (decimal)c.X, (decimal)c.Y, double.IsNaN(c.Z) ? 0 : (decimal)c.Z);
                }
            }

            /// <summary>
            /// Same folding as the out-parameter overload, but returns a default-constructed GeoBox
            /// for a null geometry instead of reading its coordinates.
            /// </summary>
            public static IGeoBox GetBoundingBox(IGeometry BBinput)
            {
                IVertex min;
                IVertex max;

                if (BBinput == null)
                    return new GeoBox();

                min = GeoVector3.CreateMax();
                max = GeoVector3.CreateMin();

                foreach (ICoordinate c in BBinput.Coordinates)
                {
                    GeoTools.UpdateBoundingBoxSize(min, max, (decimal)c.X, (decimal)c.Y, double.IsNaN(c.Z) ? 0 : (decimal)c.Z);
                }
                return new GeoBox(min, max);
            }

            public static IPolygon GetPolygon3D(IVertex min, IVertex max)
            {
                return GetPolygon(min, max, true);
            }

            public static IPolygon GetPolygon2D(IVertex min, IVertex max)
            {
                return GetPolygon(min, max, false);
            }

            /// <summary>
            /// Builds a closed five-point ring by repeating c1 at the end. In 3D the low-Y edge
            /// sits at zmin and the high-Y edge at zmax, so the rectangle slopes in Z. Example: min
            /// (0,0,0) and max (10,5,2) give (0,0,0),(10,0,0),(10,5,2),(0,5,2),(0,0,0).
            /// </summary>
            private static IPolygon GetPolygon(IVertex min, IVertex max, bool b3D)
            {
                double xmin, xmax, ymin, ymax, zmin, zmax;

                Coordinate c1, c2, c3, c4;

                xmin = (double)min.X;
                xmax = (double)max.X;
                ymin = (double)min.Y;
                ymax = (double)max.Y;
                zmin = (double)min.Z;
                zmax = (double)max.Z;

                c1 = b3D ? new CoordinateZ(xmin, ymin, zmin) : new Coordinate(xmin, ymin);
                c2 = b3D ? new CoordinateZ(xmax, ymin, zmin) : new Coordinate(xmax, ymin);
                c3 = b3D ? new CoordinateZ(xmax, ymax, zmax) : new Coordinate(xmax, ymax);
                c4 = b3D ? new CoordinateZ(xmin, ymax, zmax) : new Coordinate(xmin, ymax);

                Coordinate[] coordList = new Coordinate[5];
                coordList[0] = c1;
                coordList[1] = c2;
                coordList[2] = c3;
                coordList[3] = c4;
                coordList[4] = c1;
                LinearRing lr = new LinearRing(coordList);
                IPolygon poly = new Polygon(lr);
                poly.SRID = -1;
                return poly;
            }

            public static IPolygon GetPolygon3D(ITriangle tri, IGeometryFactory factory = null)
            {
                return GetPolygon(tri, true, factory);
            }

            /// <summary>
            /// Returns false when any vertex is null. Otherwise it projects the triangle onto XY
            /// and returns NetTopologySuite's ConsistentAreaTester.IsNodeConsistentArea for a
            /// geometry graph built from that closed ring.
            /// </summary>
            public static bool Has2DArea(ITriangle tri)
            {
                if ((tri.v1 == null) || (tri.v2 == null) || (tri.v3 == null))
                    return false;

                Coordinate v1 = new Coordinate((double)tri.v1.X, (double)tri.v1.Y);
                Coordinate v2 = new Coordinate((double)tri.v2.X, (double)tri.v2.Y);
                Coordinate v3 = new Coordinate((double)tri.v3.X, (double)tri.v3.Y);

                int SRID = 0;
                IGeometryFactory factory = GeometryFactory.Default;
                bool result = new NetTopologySuite.Operation.Valid.ConsistentAreaTester(new NetTopologySuite.GeometriesGraph.GeometryGraph(SRID, factory.CreatePolygon(
                                new Coordinate[] { v1, v2, v3, v1 }))).IsNodeConsistentArea;
                return result;
            }

            public static IPolygon GetPolygon2D(ITriangle tri, IGeometryFactory factory = null)
            {
                return GetPolygon(tri, false, factory);
            }

            /// <summary>
            /// Falls back to GeometryFactory.Default and returns Polygon.Empty if any vertex is
            /// null. Each corner is rounded by the factory's precision model before the ring
            /// (closed by repeating c1) is built with that factory.
            /// </summary>
            private static IPolygon GetPolygon(ITriangle tri, bool b3D, IGeometryFactory factory)
            {
                if (factory == null)
                    factory = GeometryFactory.Default;

                if ((tri.v1 == null) || (tri.v2 == null) || (tri.v3 == null))
                    return Polygon.Empty;

                Coordinate c1 = b3D ? new CoordinateZ((double)tri.v1.X, (double)tri.v1.Y, (double)tri.v1.Z) : new Coordinate((double)tri.v1.X, (double)tri.v1.Y);
                Coordinate c2 = b3D ? new CoordinateZ((double)tri.v2.X, (double)tri.v2.Y, (double)tri.v2.Z) : new Coordinate((double)tri.v2.X, (double)tri.v2.Y);
                Coordinate c3 = b3D ? new CoordinateZ((double)tri.v3.X, (double)tri.v3.Y, (double)tri.v3.Z) : new Coordinate((double)tri.v3.X, (double)tri.v3.Y);

                Coordinate[] coordList = new Coordinate[4];
                factory.PrecisionModel.MakePrecise(c1);
                factory.PrecisionModel.MakePrecise(c2);
                factory.PrecisionModel.MakePrecise(c3);
                coordList[0] = c1;
                coordList[1] = c2;
                coordList[2] = c3;
                coordList[3] = c1;
                LinearRing lr = new LinearRing(factory.CoordinateSequenceFactory.Create(coordList), factory);
                IPolygon poly = new Polygon(lr, factory);
                poly.SRID = -1;
                return poly;
            }


            /// <summary>
            /// The array is one longer than the vertex list so the first coordinate can be repeated
            /// to close the ring. Unlike the box and triangle builders, no SRID is set here.
            /// </summary>
            public static IPolygon GetPolygon3D(IList<IVertex> list)
            {
                Coordinate[] cArray = new Coordinate[list.Count + 1];
                int index = 0;
                foreach(IVertex v in list)
                {
                    cArray[index++] = new CoordinateZ((double)v.X, (double)v.Y, (double)v.Z);
                }
                cArray[index] = cArray[0];

                IPolygon poly = new Polygon(new LinearRing(cArray));
                return poly;
            }

            /// <summary>
            /// One inner list yields a single Polygon and the loop stops. Several lists yield a
            /// MultiPolygon with one polygon per list, in input order. An empty outer list leaves
            /// both variables unset, so null is returned.
            /// </summary>
            public static IGeometry GetPolygon3D(IList<IList<IVertex>> listlist)
            {
                IGeometry poly = null;
                IPolygon[] polyArray = null;
                int indexPoly = 0;
                foreach (IList<IVertex> list in listlist)
                {
                    Coordinate[] cArray = new Coordinate[list.Count + 1];
                    int index = 0;
                    foreach (IVertex v in list)
                    {
                        cArray[index++] = new CoordinateZ((double)v.X, (double)v.Y, (double)v.Z);
                    }
                    cArray[index] = cArray[0];

                    IPolygon polygon = new Polygon(new LinearRing(cArray));
                    // The count of the outer list, not the loop position, decides between
                    // returning a lone polygon and filling the array.
                    if (listlist.Count == 1)
                    {
                        poly = polygon;
                        break;
                    }
                    else
                    {
                        if (polyArray == null)
                            polyArray = new IPolygon[listlist.Count];

                        polyArray[indexPoly++] = polygon;
                    }
                }

                if (polyArray != null)
                {
                    poly = new MultiPolygon(polyArray);
                }
                return poly;
            }

            /// <summary>
            /// Same XY rectangle as GetPolygon2D(min, max), wrapped as the only member of a
            /// MultiPolygon; both the polygon and the collection get SRID -1.
            /// </summary>
            public static IMultiPolygon GetMultiPolygon2D(IVertex min, IVertex max)
            {
                double xmin, xmax, ymin, ymax;

                Coordinate c1, c2, c3, c4;

                xmin = (double)min.X;
                xmax = (double)max.X;
                ymin = (double)min.Y;
                ymax = (double)max.Y;

                c1 = new Coordinate(xmin, ymin);
                c2 = new Coordinate(xmax, ymin);
                c3 = new Coordinate(xmax, ymax);
                c4 = new Coordinate(xmin, ymax);

                Coordinate[] coordList = new Coordinate[5];
                coordList[0] = c1;
                coordList[1] = c2;
                coordList[2] = c3;
                coordList[3] = c4;
                coordList[4] = c1;
                LinearRing lr = new LinearRing(coordList);
                IPolygon poly = new Polygon(lr);
                poly.SRID = -1;
                IMultiPolygon geom = new MultiPolygon(new IPolygon[] { poly });
                geom.SRID = -1;
                return geom;
            }


            public static Point GetPoint3D(IVertex v)
            {
                double x = (double)v.X;
                double y = (double)v.Y;
                double z = (double)v.Z;

                Point point = new Point(x, y, z);
                point.SRID = -1;
                return point;
            }

            public static Point GetPoint3D(double x, double y, double z)
            {
                Point point = new Point(x, y, z);
                point.SRID = -1;
                return point;
            }

            public static Point GetPoint2D(IVertex v)
            {
                double x = (double)v.X;
                double y = (double)v.Y;

                Point point = new Point(x, y);
                point.SRID = -1;
                return point;
            }

            /// <summary>
            /// Space-separated X, Y and Z formatted with the invariant culture, so the decimal
            /// separator is always '.' regardless of the machine's locale.
            /// </summary>
            public static string GetPointString(IPoint p)
            {
                return
                    p.X.ToString(CultureInfo.InvariantCulture) + " " +
                    p.Y.ToString(CultureInfo.InvariantCulture) + " " + 
                    p.Z.ToString(CultureInfo.InvariantCulture); 
            }

            /// <summary>
            /// Tiles the geometry's XY bounding box into requestSize squares, starting at the box
            /// minimum. Tiles at the high edges may extend past max. Example: min (0,0), max
            /// (25,10) and size 10 give x = 0, 10, 20 and only y = 0, so three tiles, the last
            /// covering x 20..30. requestSize must be positive for the loops to end.
            /// </summary>
            public static List<IGeometry> GetRequests(IGeometry geom, decimal requestSize)
            {
                List<IGeometry> geomsList = new List<IGeometry>();

                // Get the geom bounding box
                IVertex min;
                IVertex max;
                GetBoundingBox(geom, out min, out max);
                decimal x, y; 
                for (x = min.X; x < max.X; x += requestSize)
                {
                    for (y = min.Y; y < max.Y; y += requestSize)
                    {
                        geomsList.Add(GetPolygon2D(new GeoVector3(x,y,0), new GeoVector3(x+requestSize,y+requestSize,0)));
                    }
                }

                return geomsList;
            }
        }

        /// <summary>
        /// MD5 of a stream's content (from its current position to its end), as lower-case hex.
        /// </summary>
        public static class MD5Hash
        {
            public static string ComputeHash(Stream stream)
            {
                // BitConverter.ToString produces upper-case pairs such as "AB-CD", hence the
                // hyphen removal and lower-casing. The MD5 instance is disposed when the hash
                // returns.
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }
        #endregion
        #region regularExpr operators
        /// <summary>
        /// ThreadStatic means each thread has its own field, and a field initializer would run on
        /// one thread only. The getter therefore creates the Regex lazily on first use per thread.
        /// </summary>
        [ThreadStatic]
        private static Regex _FloatRegex ;
        private static Regex FloatRegex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (_FloatRegex == null)
                { //  examples => 0 : 1E-06 : -1.0E09 : -.235 : -5E-10 : 4e+08
                    // The outer group repeats, so adjacent number pieces with no separator between
                    // them join into one match; the caller relies on separators (spaces, commas)
                    // to get exactly one match per value. Both 'e' and 'E' are accepted as the
                    // exponent marker, so "1E-06" yields one match.
                    _FloatRegex = new Regex(@"(\-?\.?\d+(?:\.?\d+)?(?:[eE][+\-]?\d+)?)+",  RegexOptions.Singleline); // singleline means '.' can take '\n'
                }
                return _FloatRegex;
            }
        }
        #endregion
        #region Get3Decimals
        // this is used for WebGL because WebGl doesn't like float formats as 2.3300000260800655E-06
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDecimals(string str3Floats, out Decimal d1, out Decimal d2, out Decimal d3)
        {
            // Strict form: a value that plain decimal conversion rejects is rethrown rather than
            // parsed as an exponent, unless the shared fallback flag is already set.
            GetDecimals(str3Floats, out d1, out d2, out d3, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDecimals(string str3Floats, out Decimal d1, out Decimal d2, out Decimal d3, bool bAcceptFloatPattern)
        {
            // Each of the three values is converted the same way. While the shared flag is false,
            // Convert.ToDecimal is tried directly, and it rejects exponent forms such as "1E-06"
            // with FormatException. That exception sets the flag for good, across all threads and
            // later calls. Then the value is either scaled by ParseFloatDecimal when
            // bAcceptFloatPattern is true, or rethrown. Example: "1 2E-3 4" with acceptance gives
            // 1, then 0.002 through the catch, then 4 through the flag branch.
            MatchCollection r = FloatRegex.Matches(str3Floats);
            // A triple must produce exactly three matches; two or four make the whole string
            // invalid.
            if (r.Count != 3)
                throw new System.FormatException("Invalid_GetTriple_Argument " + str3Floats);

	  	    string str_subvalue;
            int e_char_index;
	 	    try
		    {
                // Once the flag is set, values containing 'E' or 'e' go straight to exponent
                // scaling and others to Convert.ToDecimal. Even callers passing false then parse
                // exponent forms without an exception.
                if (!s_DecimalParseMode_check4Validity)
                {
                    d1 = Convert.ToDecimal(r[0].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    str_subvalue = r[0].ToString();
                    e_char_index = str_subvalue.IndexOf('E');
                    if (e_char_index == -1)
                        e_char_index = str_subvalue.IndexOf('e');

                    if (e_char_index == -1)
                        d1 = Convert.ToDecimal(str_subvalue, CultureInfo.InvariantCulture);
                    else
                        d1 = ParseFloatDecimal(str_subvalue, e_char_index);
                }
		    }
            catch (System.FormatException)
            {
                // The flag is raised before the rethrow, so a strict call that fails still
                // switches every later call to exponent-aware parsing.
                s_DecimalParseMode_check4Validity = true;
                if (bAcceptFloatPattern)
                    d1 = ParseFloatDecimal(r[0].ToString());
                else
                    throw;
            }

		    try
		    {
                if (!s_DecimalParseMode_check4Validity)
                {
                    d2 = Convert.ToDecimal(r[1].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    str_subvalue = r[1].ToString();
                    e_char_index = str_subvalue.IndexOf('E');
                    if (e_char_index == -1)
                        e_char_index = str_subvalue.IndexOf('e');

                    if (e_char_index == -1)
                        d2 = Convert.ToDecimal(str_subvalue, CultureInfo.InvariantCulture);
                    else
                        d2 = ParseFloatDecimal(str_subvalue, e_char_index);
                }
		    }
            catch (System.FormatException)
            {
                s_DecimalParseMode_check4Validity = true;
                if (bAcceptFloatPattern)
                    d2 = ParseFloatDecimal(r[1].ToString());
                else
                    throw;
            }

		    try
		    {
                if (!s_DecimalParseMode_check4Validity)
                {
                    d3 = Convert.ToDecimal(r[2].ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    // The third value uses the one-argument ParseFloatDecimal, which finds the
                    // same exponent index again, so the outcome matches the first two values.
                    str_subvalue = r[2].ToString();
                    e_char_index = str_subvalue.IndexOf('E');
                    if (e_char_index == -1)
                        e_char_index = str_subvalue.IndexOf('e');

                    if (e_char_index == -1)
                        d3 = Convert.ToDecimal(str_subvalue, CultureInfo.InvariantCulture);
                    else
                        d3 = ParseFloatDecimal(str_subvalue);
                }
		    }
            catch (System.FormatException)
            {
                s_DecimalParseMode_check4Validity = true;
                if (bAcceptFloatPattern)
                    d3 = ParseFloatDecimal(r[2].ToString());
                else
                    throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDecimals (string strValues, out Decimal[] values)
        {
            // The array form accepts exponent patterns by default, unlike the three-value form.
            GetDecimals(strValues, out values, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDecimals (string strValues, out Decimal[] values, bool bAcceptFloatPattern) 
        {
            // The output array has one slot per regex match, so a string with no numbers yields an
            // empty array. Each value goes through the same flag-driven choice as in the
            // three-value overload.
            MatchCollection r = FloatRegex.Matches(strValues) ;
            values = new decimal [r.Count];
            int index = 0 ;
            Decimal v ;
            string str_subvalue;
            int e_char_index;
            foreach(Match vx in r)
            {
                try
                {
                    if (!s_DecimalParseMode_check4Validity)
                    {
                        v = Convert.ToDecimal(vx.ToString(), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        str_subvalue = vx.ToString();
                        e_char_index = str_subvalue.IndexOf('E');
                        if (e_char_index == -1)
                            e_char_index = str_subvalue.IndexOf('e');

                        if (e_char_index == -1)
                            v = Convert.ToDecimal(str_subvalue, CultureInfo.InvariantCulture);
                        else
                            v = ParseFloatDecimal(str_subvalue);
                    }
                }
                catch (System.FormatException)
                {
                    // As in the triple parser, the first rejected value permanently switches the
                    // shared parsing mode, even when the exception is rethrown.
                    s_DecimalParseMode_check4Validity = true;
                    if (bAcceptFloatPattern)
                    {
                        v = ParseFloatDecimal(vx.ToString());
                    }
                    else
                        throw;
                }
                values[index++] = v;
            }
            
        }
        #endregion
        #region helper functions
        /// <summary>
        /// Uses the first 'E' if present, otherwise the first 'e'. Without either, it converts the
        /// whole string as a plain decimal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static decimal ParseFloatDecimal(string value)
        {
            int e_char_index;
            e_char_index = value.IndexOf('E');
            if (e_char_index == -1)
                e_char_index = value.IndexOf('e');

            if (e_char_index == -1)
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            else
                return ParseFloatDecimal(value, e_char_index);
        }

        /// <summary>
        /// Splits at idx into mantissa and exponent and returns mantissa × 10^exponent. Example:
        /// "-5E-10" gives -5 × 0.0000000001 = -0.0000000005. The power of ten passes through
        /// double, so an exponent beyond decimal's range makes Convert.ToDecimal throw
        /// OverflowException. Powers smaller than decimal can hold convert to 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static decimal ParseFloatDecimal(string value, int idx)
        {
            // Lower-casing does not change the string's length, so idx still points at the
            // exponent marker.
            value = value.ToLower();
            // The exponent text may carry a sign such as "+08" or "-06", which int.Parse accepts.
            int exp = int.Parse(value.Substring(idx + 1, value.Length - idx - 1));
            decimal ret = Convert.ToDecimal(value.Substring(0, idx), CultureInfo.InvariantCulture);
            ret *= Convert.ToDecimal(Math.Pow(10.0, exp));
            return ret;
        }

        #endregion


        #region fields

        /// <summary>
        /// Seconds between DateTime's zero tick and the Unix epoch (62135596800), computed once in
        /// the static constructor.
        /// </summary>
        private static readonly double UnixSeconds;
        
        /// <summary>
        /// Shared by all threads and never reset: it starts false and only the GetDecimals catch
        /// blocks set it to true.
        /// </summary>
        private static bool s_DecimalParseMode_check4Validity = false ;
        #endregion


        #region constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Tools()
        {
            UnixSeconds = new TimeSpan(new DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks).TotalSeconds;
        }
        #endregion
    }
}
