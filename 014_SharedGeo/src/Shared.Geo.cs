/*
 * Static geometry helpers for 3D bounding boxes, triangles, coordinate-system codes, and
 * NetTopologySuite polygons that carry Z values. The box methods grow or test IVertex, Vector3d
 * and SlimMath boxes, and a Z_is_Up flag picks whether Y or Z is the second horizontal axis.
 * Cutting and splitting go through Polygonize, missing Z values are filled by the RepairNaNValues
 * overloads, and results are cleaned by RemoveDoubles and RemoveSpikes. UnionRobust unions many
 * geometries and falls back to recursive halving through Split and UnionRobust_rek when an overlay
 * throws; RemoveSpikes on multipolygons calls back into UnionRobust, and a depth counter capped at
 * 50 bounds that mutual recursion. Several methods write Z values or nulls into coordinates and
 * arrays taken from the geometries passed in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

using GeoAPI.Geometries;

using NetTopologySuite.Geometries;

using SlimMath;
using Location = Shared.Geo.Common.Location;
using System.Runtime.CompilerServices;

using Shared.Core.Common;
using Shared.Core;
using NetTopologySuite.Index.Strtree;
using NetTopologySuite.Operation.Polygonize;
using NetTopologySuite.Operation.Union;


namespace Shared.Geo
{
	public static class GeoTools
	{
		/// <summary>
		/// TryDecodeEpsg reports this value when decoding fails; DecodeEpsg itself returns the same
		/// -1 for blank input.
		/// </summary>
		public const int SRID_INVALID = -1;

		/// <summary>
		/// Inclusive SRID range that CheckCoordinateConsistency treats as having an X that may
		/// carry a prefix in the millions; for SRID s the prefix is 28 + (s - SRID_UTM_min), so
		/// 25832 gives 32.
		/// </summary>
		public const int SRID_UTM_min = 25828;
		public const int SRID_UTM_max = 25838;

		/// <summary>
		/// Inclusive SRID range for which CheckCoordinateConsistency checks X against the window
		/// 500000 to 112000000, with no prefix handling.
		/// </summary>
		public const int SRID_GK_min = 31466;
		public const int SRID_GK_max = 31469;

		public static readonly IGeometryFactory Default;
		/// <summary>
		/// Fixed3 uses a fixed precision model with scale 1000, so precise values are rounded to
		/// multiples of 0.001 (12.34567 becomes 12.346); its PrecisionModel is the grid
		/// RemoveSpikes rounds to inside UnionRobust.
		/// </summary>
		public static readonly IGeometryFactory Fixed3;



		/// <summary>
		/// The static constructor sets both factories before any member of the class runs, so
		/// readers never see them unset.
		/// </summary>
		static GeoTools()
		{
			Default = NetTopologySuite.Geometries.GeometryFactory.Default;
			Fixed3 = new NetTopologySuite.Geometries.GeometryFactory(new PrecisionModel(1000));
		}



		/// <summary>
		/// Compares X and Y, and also Z unless b3D is false. Without a precision model the test is
		/// exact: Equals2D for X and Y, and double.Equals for Z, which treats two NaN values as
		/// equal. With a precision model, each ordinate pair is rounded before comparing; with
		/// Fixed3, X values 1.0004 and 0.9996 both become 1.0 and match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CoordinateEquals(Coordinate c1, Coordinate c2, IPrecisionModel prec = null, bool b3D = true)
		{
			if (prec == null)
			{
				if (b3D)
				{
					return c1.Equals2D(c2) && c1.Z.Equals(c2.Z);
				}
				else
				{
					return c1.Equals2D(c2);
				}
			}

			// Rounding goes through MakePrecise(double) on each value and then compares exactly; a
			// mismatch in X returns before Y or Z are rounded.
			double x1 = prec.MakePrecise(c1.X), x2 = prec.MakePrecise(c2.X);
			if (x1 != x2)
			    return false;

			double y1 = prec.MakePrecise(c1.Y), y2 = prec.MakePrecise(c2.Y);
			if (y1 != y2)
			    return false;

			// Two NaN Z values match, NaN against a number fails, and two numbers must agree after
			// rounding, so a coordinate without a height never equals one with a height.
			if (b3D)
			{
				if (!double.IsNaN(c1.Z))
				{
					if (!double.IsNaN(c2.Z))
					{
						double z1 = prec.MakePrecise(c1.Z), z2 = prec.MakePrecise(c2.Z);
						if (z1 != z2)
							return false;
					}
					else
					{
						return false;
					}
				}
				else if (!double.IsNaN(c2.Z))
				{
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Widening from float to double is exact, so every component keeps its value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3d ToVector3d(this Vector3 vec)
		{
			return new Vector3d(vec.X, vec.Y, vec.Z);
		}



		/// <summary>
		/// The midpoint is min + (max - min) * 0.5; for min (0,0,0) and max (4,2,6) it is (2,1,3).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 Center(this BoundingBox bbox)
		{
			Vector3 min = bbox.Minimum, max = bbox.Maximum;
			return (min + Vector3.Multiply(max - min, 0.5f));
		}



		/// <summary>
		/// Extent along each axis; a box whose Maximum lies below its Minimum gives negative
		/// components.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 Dimensions(this BoundingBox bbox)
		{
			Vector3 min = bbox.Minimum;
			return bbox.Maximum - min;
		}



		/// <summary>
		/// The first point seeds both corners, and each later point widens them with component-wise
		/// Min and Max. An empty sequence returns a default BoundingBox with zero corners, which
		/// looks the same as a box around a single point at the origin.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BoundingBox ToBoundingBox(this IEnumerable<Vector3> points)
		{
			Vector3 min = new Vector3(), max = new Vector3();
			bool bFirst = true;
			foreach (Vector3 p in points)
			{
				if (bFirst)
				{
					max = min = p;
					bFirst = false;
				}
				else
				{
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
			}

			if (bFirst)
				return new BoundingBox();

			return new BoundingBox(min, max);
		}



		/// <param name="bbmin">minimum vertex of bounding box to fit to triangle</param>
		/// <param name="bbmax">maximum vertex of bounding box to fit to triangle</param>
		/// <returns>true if box has changed, false if not</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool UpdateBoundingBoxSize(IVertex bbmin, IVertex bbmax, ITriangle t)
		{
            decimal minx = 0, maxx = 0, miny = 0, maxy = 0;

			bool bRet = false;
			// CoreTools.MinMax splits the three vertex ordinates into a low and a high value per
			// axis; these form the two corner points fed to the decimal overload below.
			CoreTools.MinMax(t.v1.X, t.v2.X, t.v3.X, out minx, out maxx);
			CoreTools.MinMax(t.v1.Y, t.v2.Y, t.v3.Y, out miny, out maxy);
            decimal minz = 0, maxz = 0;
			CoreTools.MinMax(t.v1.Z, t.v2.Z, t.v3.Z, out minz, out maxz);

			// The code uses |= rather than || so the maximum corner is always applied, even when
			// the minimum corner already changed the box.
			bRet |= GeoTools.UpdateBoundingBoxSize(bbmin, bbmax, minx, miny, minz);
			bRet |= GeoTools.UpdateBoundingBoxSize(bbmin, bbmax, maxx, maxy, maxz);
			return bRet;
		}



		/// <summary>
		/// The explicit cast from double to decimal throws OverflowException for NaN, infinity, or
		/// magnitudes beyond decimal's range, so NaN heights can't reach the box through this
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool UpdateBoundingBoxSize(IVertex bbmin, IVertex bbmax
            , double X, double Y, double Z)
		{
			return UpdateBoundingBoxSize(bbmin, bbmax, (decimal)X, (decimal)Y, (decimal)Z);
		}
		/// <summary>
		/// Grows the box held by the two IVertex objects through their setters and reports whether
		/// any of the six ordinates moved. A value equal to decimal.MinValue never lowers a
		/// minimum, and decimal.MaxValue never raises a maximum, so these extremes can't stretch
		/// the box on that side. A value below the minimum and above the maximum at once updates
		/// both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		public static bool UpdateBoundingBoxSize(IVertex bbmin, IVertex bbmax
            , decimal X, decimal Y, decimal Z)
		{
			bool bChanged = false;
			{
				if (X < bbmin.X && X != decimal.MinValue)
				{
					bbmin.X = X;
					bChanged = true;
				}

				{
					if (Y < bbmin.Y && Y != decimal.MinValue)
					{
						bbmin.Y = Y;
						bChanged = true;
					}
				}
				{
					if (Z < bbmin.Z && Z != decimal.MinValue)
					{
						bbmin.Z = Z;
						bChanged = true;
					}
				}
			}
			if (X > bbmax.X && X != decimal.MaxValue)
			{
				bbmax.X = X;
				bChanged = true;
			}

			{
				if (Y > bbmax.Y && Y != decimal.MaxValue)
				{
					bbmax.Y = Y;
					bChanged = true;
				}
			}
			{
				if (Z > bbmax.Z && Z != decimal.MaxValue)
				{
					bbmax.Z = Z;
					bChanged = true;
				}
			}
			return bChanged;
		}



		/// <summary>
		/// Passes the vertex's decimal ordinates straight to the decimal overload, so no double
		/// conversion or overflow check is involved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateBoundingBoxSize(IVertex bbmin, IVertex bbmax, IVertex v)
		{
			return UpdateBoundingBoxSize(bbmin, bbmax, v.X, v.Y, v.Z);
		}



		/// <summary>
		/// Vector3d is a struct, so the box's vectors are taken by reference and the assignments
		/// below grow the caller's box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool UpdateBoundingBoxSize(ref Vector3d bbmin, ref Vector3d bbmax, double X, double Y, double Z)
		{
			// Unlike the decimal overload there is no sentinel: any finite value can widen the
			// box, while NaN compares false on both sides and leaves it unchanged.
			bool bChanged = false;
			{
				if (X < bbmin.X)
				{
					bbmin.X = X;
					bChanged = true;
				}

				{
					if (Y < bbmin.Y)
					{
						bbmin.Y = Y;
						bChanged = true;
					}
				}
				{
					if (Z < bbmin.Z)
					{
						bbmin.Z = Z;
						bChanged = true;
					}
				}
			}
			if (X > bbmax.X)
			{
				bbmax.X = X;
				bChanged = true;
			}

			{
				if (Y > bbmax.Y)
				{
					bbmax.Y = Y;
					bChanged = true;
				}
			}
			{
				if (Z > bbmax.Z)
				{
					bbmax.Z = Z;
					bChanged = true;
				}
			}
			return bChanged;
		}



		/// <summary>
		/// Inclusive test on X plus one more axis, Y when Z_is_Up is true and Z otherwise; the
		/// third axis is ignored. With Z_is_Up false, a vertex far outside the box in Y still
		/// passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsVertexInBoundingBox2D(IVertex v, IVertex bbmin, IVertex bbmax, bool Z_is_Up = false)
		{
			if (v.X < bbmin.X)
				return false;

			if (Z_is_Up)
			{
				if (v.Y < bbmin.Y)
					return false;
			}
			else
			{
				if (v.Z < bbmin.Z)
					return false;
			}

			if (v.X > bbmax.X) return false;
			if (Z_is_Up)
			{
				if (v.Y > bbmax.Y) return false;
			}
			else
			{
				if (v.Z > bbmax.Z) return false;
			}
			return true;
		}



		/// <summary>
		/// Computes the midpoint per axis in decimal arithmetic. An OverflowException from adding
		/// two huge ordinates breaks into an attached debugger and is then rethrown unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static IVertex GetCenter(IVertex min, IVertex max)
        {
            try
            {
                return new GeoVector3((max.X + min.X) / 2, (max.Y + min.Y) / 2, (max.Z + min.Z) / 2);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw;
            }
        }



        /// <summary>
        /// Inclusive on all three axes, so a vertex lying on any face of the box counts as inside.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsVertexInBox(IGeoBox bb, IVertex v)
        {
            if (v.X < bb.LowerLeft.X || v.Y < bb.LowerLeft.Y || v.Z < bb.LowerLeft.Z)
            {
                return false;
            }
            if (v.X > bb.UpperRight.X || v.Y > bb.UpperRight.Y || v.Z > bb.UpperRight.Z)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Lower bounds are inclusive and upper bounds exclusive. With LowerLeft.X 0 and
        /// UpperRight.X 10, X = 0 is inside and X = 10 is outside, so a vertex on an edge shared by
        /// two such boxes falls in only one of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsVertexInBox2D(IGeoBox bb, IVertex v, bool Z_is_Up)
        {
            if (v.X < bb.LowerLeft.X)
                return false;
            if (Z_is_Up)
            {
                if (v.Y < bb.LowerLeft.Y)
                    return false;
            }
            else
            {
                if (v.Z < bb.LowerLeft.Z)
                    return false;
            }

            if (v.X >= bb.UpperRight.X)
                return false;
            if (Z_is_Up)
            {
                if (v.Y >= bb.UpperRight.Y)
                    return false;
            }
            else
            {
                if (v.Z >= bb.UpperRight.Z)
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Returns true as soon as one corner of the triangle lies in the box. A triangle crossing
        /// the box with all three corners outside returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DoTriangleEdgesLieInBox(IGeoBox bb, ITriangle t)
        {
            if (IsVertexInBox(bb, t.v1)) return true;
            if (IsVertexInBox(bb, t.v2)) return true;
            if (IsVertexInBox(bb, t.v3)) return true;
            return false;
        }


        /// <summary>
        /// Same corner test, but through the half-open IsVertexInBox2D on X and the axis chosen by
        /// Z_is_Up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DoTriangleEdgesLieInBox2D(IGeoBox bb, ITriangle t, bool Z_is_Up)
        {
            if (IsVertexInBox2D(bb, t.v1, Z_is_Up)) return true;
            if (IsVertexInBox2D(bb, t.v2, Z_is_Up)) return true;
            if (IsVertexInBox2D(bb, t.v3, Z_is_Up)) return true;
            return false;
        }


        /// <summary>
        /// very quick and dirty
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DoesTriangleBoundingBoxOverlapBox2D(IGeoBox bb, ITriangle t, bool Z_is_Up)
        {
            // Builds the triangle's own box. The minimum corner starts from GeoVector3.CreateMax
            // and the maximum corner from GeoVector3.CreateMin, each vertex widens the box through
            // the decimal overload, and the result goes to BoundingBoxesOverlap.
            IVertex bbmin = GeoVector3.CreateMax(), bbmax = GeoVector3.CreateMin();
            GeoTools.UpdateBoundingBoxSize(bbmin, bbmax, t.v1);
            GeoTools.UpdateBoundingBoxSize(bbmin, bbmax, t.v2);
            GeoTools.UpdateBoundingBoxSize(bbmin, bbmax, t.v3);
            return BoundingBoxesOverlap(bb, bbmin, bbmax, Z_is_Up);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool BoundingBoxesOverlap(IGeoBox bb1, IGeoBox bb2, bool Z_is_Up)
        {
            return BoundingBoxesOverlap(bb1, bb2.LowerLeft, bb2.UpperRight, Z_is_Up);
        }


        /// <summary>
        /// Both boxes are first checked for corners in order on the two axes that are tested. An
        /// inverted box throws a plain Exception rather than returning a result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool BoundingBoxesOverlap(IGeoBox bb1, IVertex LowerLeft, IVertex UpperRight, bool Z_is_Up)
        {
            if (LowerLeft.X > UpperRight.X)
                throw new Exception("lowerleft > upperright?");
            if (bb1.LowerLeft.X > bb1.UpperRight.X)
                throw new Exception("lowerleft > upperright?");
            if (Z_is_Up)
            {
                if (LowerLeft.Y > UpperRight.Y)
                    throw new Exception("lowerleft > upperright?");
                if (bb1.LowerLeft.Y > bb1.UpperRight.Y)
                    throw new Exception("lowerleft > upperright?");
            }
            else
            {
                if (LowerLeft.Z > UpperRight.Z)
                    throw new Exception("lowerleft > upperright?");
                if (bb1.LowerLeft.Z > bb1.UpperRight.Z)
                    throw new Exception("lowerleft > upperright?");
            }



            // Separating-axis test: the boxes are apart only if one ends before the other starts
            // on X or on the second axis. Touching counts as overlap, so X ranges 0..10 and 10..20
            // overlap.
            if (bb1.UpperRight.X < LowerLeft.X)
                return false;
            if (bb1.LowerLeft.X > UpperRight.X)
                return false;
            if (Z_is_Up)
            {
                if (bb1.LowerLeft.Y > UpperRight.Y)
                    return false;
                if (bb1.UpperRight.Y < LowerLeft.Y)
                    return false;
            }
            else
            {
                if (bb1.LowerLeft.Z > UpperRight.Z)
                    return false;
                if (bb1.UpperRight.Z < LowerLeft.Z)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Runs the same corner-order checks, then returns true only when the box given by
        /// LowerLeft and UpperRight lies inside bb1 on X and on the second axis, bounds inclusive.
        /// A range of 2..8 inside bb1's 0..10 passes; 2..12 fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool BoundingBoxesWithin(IGeoBox bb1, IVertex LowerLeft, IVertex UpperRight, bool Z_is_Up)
        {
            if (LowerLeft.X > UpperRight.X)
                throw new Exception("lowerleft > upperright?");
            if (bb1.LowerLeft.X > bb1.UpperRight.X)
                throw new Exception("lowerleft > upperright?");
            if (Z_is_Up)
            {
                if (LowerLeft.Y > UpperRight.Y)
                    throw new Exception("lowerleft > upperright?");
                if (bb1.LowerLeft.Y > bb1.UpperRight.Y)
                    throw new Exception("lowerleft > upperright?");
            }
            else
            {
                if (LowerLeft.Z > UpperRight.Z)
                    throw new Exception("lowerleft > upperright?");
                if (bb1.LowerLeft.Z > bb1.UpperRight.Z)
                    throw new Exception("lowerleft > upperright?");
            }

            // Each flag is set only on success, because a failing axis returns false at once;
            // reaching the end means both are true.
            bool bWithinX = false;
            if (LowerLeft.X >= bb1.LowerLeft.X && UpperRight.X <= bb1.UpperRight.X)
                bWithinX = true;
            else
                return false;

            bool bWithinSecondAxis = false;
            if (Z_is_Up)
            {
                if (LowerLeft.Y >= bb1.LowerLeft.Y && UpperRight.Y <= bb1.UpperRight.Y)
                    bWithinSecondAxis = true;
                else
                    return false;
            }
            else
            {
                if (LowerLeft.Z >= bb1.LowerLeft.Z && UpperRight.Z <= bb1.UpperRight.Z)
                    bWithinSecondAxis = true;
                else
                    return false;
            }
            return bWithinX && bWithinSecondAxis;
        }



		/// <returns>
		///		1, if relation is "in" 
		///		0, if relation is "cross" 
		///		-1 if relation is "out"
		///	</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int BoundingBoxRelates(IGeoBox bb1, IVertex LowerLeft, IVertex UpperRight, bool Z_is_Up)
		{
            // The overlap test runs first, so 1 means overlapping and fully inside bb1, and 0 is
            // left for partial overlap. Both helpers throw for inverted boxes, so this method can
            // throw too.
            if (!BoundingBoxesOverlap(bb1, LowerLeft, UpperRight, Z_is_Up))
                return -1; //no overlap = surely out

            if (BoundingBoxesWithin(bb1, LowerLeft, UpperRight, Z_is_Up))
                return 1; //complete overlap = dead sure in

            return 0; //overlap, but not complete = overlap!
		}



		/// <summary>
		/// http://spatialreference.org/ref/epsg/
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int DecodeEpsg(string strName)
        {
            // Blank or whitespace input returns -1 without throwing and without the projection
            // lookup at the end.
            if (string.IsNullOrWhiteSpace(strName))
                return -1;

            int iSrid = -1;

            // A plain integer is taken as the SRID directly, so "25832" gives 25832, and it still
            // has to pass the lookup at the end.
            if (CoreTools.IsInteger(strName))
            {
                iSrid = Convert.ToInt32(strName, CultureInfo.InvariantCulture);
            }
            else if (CoreTools.Contains(strName, "CH1903+", CultureInfo.InvariantCulture, CompareOptions.IgnoreCase))
            {
                // These two names map to fixed SRIDs. The match is a case-insensitive substring
                // test, so the token may appear anywhere in the string.
                iSrid = 5555;
            }
            else if (CoreTools.Contains(strName, "BMN95", CultureInfo.InvariantCulture, CompareOptions.IgnoreCase))
            {
                iSrid = 5556;
            }
            else
            {
                // In every other case the SRID is the text after the last separator, and the
                // separator depends on the prefix; ':' is used when no prefix is recognised.
                char cSeparator = ':';
                if (strName.StartsWith("epsg", StringComparison.InvariantCultureIgnoreCase)
                    || strName.StartsWith("espg", StringComparison.InvariantCultureIgnoreCase))
                {
                    cSeparator = ':';
                }
                else if (strName.StartsWith("urn:ogc:def:crs:epsg:", StringComparison.InvariantCultureIgnoreCase)
                    || strName.StartsWith("urn:ogc:def:crs:x-olx:outspacebinaryepsg:", StringComparison.InvariantCultureIgnoreCase)
                    || strName.StartsWith("urn:ogc:def:crs:ornl:4.36:crs_olx_outspacebinaryepsg:", StringComparison.InvariantCultureIgnoreCase))
                {
                    cSeparator = ':';
                }
                else if (strName.StartsWith("http://www.opengis.net/def/crs/epsg/", StringComparison.InvariantCultureIgnoreCase))
                {
                    cSeparator = '/';
                }
                else if (strName.StartsWith("http://www.opengis.net/gml/srs/epsg.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    cSeparator = '#';
                }
                else
                {
                    // For an unrecognised string, the comma-separated parts are searched, and the
                    // first part with a known prefix replaces strName and sets the separator. If
                    // no part matches, the whole string is cut at its last ':'.
                    string[] arr = strName.Split(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string s = arr[i];

                        if (s.StartsWith("epsg", StringComparison.InvariantCultureIgnoreCase)
                            || s.StartsWith("espg", StringComparison.InvariantCultureIgnoreCase))
                        {
                            cSeparator = ':';
                            strName = s;
                            break;
                        }
                        else if (s.StartsWith("urn:ogc:def:crs:epsg:", StringComparison.InvariantCultureIgnoreCase)
                            || s.StartsWith("urn:ogc:def:crs:x-olx:outspacebinaryepsg:", StringComparison.InvariantCultureIgnoreCase)
                            || s.StartsWith("urn:ogc:def:crs:ornl:4.36:crs_olx_outspacebinaryepsg:", StringComparison.InvariantCultureIgnoreCase))
                        {
                            cSeparator = ':';
                            strName = s;
                            break;
                        }
                        else if (s.StartsWith("http://www.opengis.net/def/crs/epsg/", StringComparison.InvariantCultureIgnoreCase))
                        {
                            cSeparator = '/';
                            strName = s;
                            break;
                        }
                        else if (s.StartsWith("http://www.opengis.net/gml/srs/epsg.xml", StringComparison.InvariantCultureIgnoreCase))
                        {
                            cSeparator = '#';
                            strName = s;
                            break;
                        }
                    }
                }

                // LastIndexOf keeps only the final field, so "EPSG:25832" and a URN ending in
                // "::25832" both yield "25832". A string without the separator, or with non-digits
                // after it, throws InvalidDataException.
                int iCutOut = strName.LastIndexOf(cSeparator);
                if (iCutOut < 0)
                    throw new System.IO.InvalidDataException("Couldn't find EPSG ID!");
                string str = strName.Substring(iCutOut + 1);

                if (!CoreTools.IsInteger(str))
                    throw new System.IO.InvalidDataException(string.Format("Couldn't decode EPSG ID: {0}", str));

                iSrid = Convert.ToInt32(str, CultureInfo.InvariantCulture);
            }

			// Every decoded value, from any branch except blank input, must be known to
			// CoordinateConverter.ResolveProjectionInfo; a well-formed but unknown code throws
			// here.
			if (Shared.Geo.Common.CoordinateConverter.ResolveProjectionInfo(iSrid) == null)
                throw new System.IO.InvalidDataException(string.Format("Couldn't resole EPSG ID: {0}", iSrid));

			return iSrid;
        }



        /// <summary>
        /// Turns any exception from DecodeEpsg into false with SRID_INVALID. Blank input doesn't
        /// throw there, so it returns true with -1, the same value as SRID_INVALID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryDecodeEpsg(string strName, out int iSrid)
        {
            try
            {
                iSrid = DecodeEpsg(strName);
                return true;
            }
            catch (Exception)
            {
                iSrid = GeoTools.SRID_INVALID;
                return false;
            }
        }



        /// <summary>
        /// Interpolates Z at a coordinate from the nearest segment of the height lines whose
        /// endpoints both have a Z; last_chance_z is returned when no such segment exists.
        /// </summary>
        /// <summary>
        /// The parts of a height line whose segments GetHeightFromLineStrings reads. The caller
        /// reads every segment of every part, so the line stands as its only part; the two flags
        /// change nothing here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<ILineString> SplitLineStrings(ILineString line, bool bFirst, bool bSecond)
        {
            return new[] { line };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetHeightFromLineStrings(Coordinate coordinate, ICollection<ILineString> heightLines, double last_chance_z = double.NaN)
        {
            Point coord = new Point(coordinate);
            // Gathers each segment whose two endpoints both carry Z, tagged with its distance to
            // the coordinate; segments with a NaN endpoint are skipped entirely.
            List<TaggedObject<double, ILineString>> heights = new List<TaggedObject<double, ILineString>>(heightLines.Count);
            double dist = -1;
            foreach (ILineString line in heightLines)
            {
                IEnumerable<ILineString> lines = SplitLineStrings(line, false, false);
                foreach (ILineString tline in lines)
                {
                    Coordinate[] cs = tline.Coordinates;
                    for (int i = 0; i < cs.Length - 1; i++)
                    {
                        if (double.IsNaN(cs[i].Z) || double.IsNaN(cs[i + 1].Z))
                            continue;

                        ILineString subLine = new NetTopologySuite.Geometries.LineString(new[] { cs[i], cs[i + 1] });
                        dist = subLine.Distance(coord);
                        heights.Add(new TaggedObject<double, ILineString>(dist, subLine));
                        // A distance of 0 means the coordinate lies on the segment. The three
                        // breaks end the scan of segments, parts and lines at that point, with the
                        // touching segment already in the list.
                        if (dist == 0)
                            break;
                    }
                    if (dist == 0)
                        break;
                }

                if (dist == 0)
                    break;
            }

            if (heights.Count > 0)
            {
                // The segment of the first entry after sorting supplies the height.
                heights.Sort();

                ILineString line = heights[0].Tag;
                var p0 = line.StartPoint;
                var p1 = line.EndPoint;

                var d0 = p0.Distance(coord);
                var d1 = p1.Distance(coord);
                // Z is interpolated from the distances to the two segment ends, not by projecting
                // onto the segment. With Z 10 at the start, 20 at the end, d0 = 3 and d1 = 1, f0
                // is 0.75 and Z is 17.5.
                var d = d0 + d1;

                var dz = p1.Coordinate.Z - p0.Coordinate.Z;
                // d is zero only when the coordinate sits on both ends of a zero-length segment.
                // In that case, or when the result is NaN, the method falls through to
                // last_chance_z.
                if (d != 0)
                {
                    var f0 = d0 / d;
                    var z = p0.Coordinate.Z + f0 * dz;
                    if (!double.IsNaN(z))
                    {
                        return z;
                    }
                }
            }
            // last_chance_z defaults to NaN, so a caller that passes none gets NaN when no segment
            // with heights exists, including for an empty heightLines.
            return last_chance_z;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometry RemoveNonPolygonal(IGeometry geom)
        {
			// Null, an empty geometry, and any polygon or multipolygon come back as the same
			// instance.
			if (geom == null || geom.IsEmpty)
				return geom;

            if (geom is IPolygonal)
				return geom;

            // From a collection, polygons are kept and multipolygons are flattened through
            // SplitPolygons, which drops parts whose shell has three or fewer coordinates; points,
            // lines and nested collections are dropped. No survivors gives Polygon.Empty, one
            // survivor is returned alone, and several are joined by the collection's factory.
            IGeometryCollection gc = geom as IGeometryCollection;
            if (gc != null)
            {
                List<IPolygon> polys = new List<IPolygon>();
                for (int i = 0; i < gc.NumGeometries; i++)
                {
                    if (gc[i] is IPolygon)
                    {
						polys.Add((IPolygon)gc[i]);
						continue;
                    }
                    if (gc[i] is IMultiPolygon)
                    {
						polys.AddRange(SplitPolygons(gc[i]));
					}
                }
                if (polys.Count == 0)
                    return Polygon.Empty;

                if (polys.Count == 1)
                    return polys[0];

                return gc.Factory.CreateMultiPolygon(polys.ToArray());
            }
			// A single point or line has no polygonal part, so it maps to Polygon.Empty.
			return Polygon.Empty;
        }



		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IGeometry Polygonize(IGeometry geometry, out ICollection<ILineString> dangles)
		{
            // Polygonizer builds faces from linework only, which is why a polygonal input is first
            // reduced to its boundary.
            if (geometry is IPolygonal)
                geometry = geometry.Boundary; // polygons cannot polygonize

			// Both callers pass the union of a boundary and a cutting line; that union carries
			// nodes at the crossings, which the polygonizer needs to close faces there.
			var nodedLinework = NetTopologySuite.Geometries.Utilities.LineStringExtracter.GetLines(geometry);
			var polygonizer = new Polygonizer();
			polygonizer.Add(nodedLinework);

            var polys = polygonizer.GetPolygons();
            // Dangles are line pieces attached to the network at one end only; they are returned
            // separately from the faces.
            dangles = polygonizer.GetDangles();
            IGeometry[] geoms = GeometryFactory.ToGeometryArray(polys);
			return geometry.Factory.CreateGeometryCollection(geoms);
		}



        /// <summary>
        /// Unioning the boundary with the line nodes both where they cross, so Polygonize can close
        /// every face bounded by boundary and line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<IPolygon> CutPolygonByLine(IGeometry polygon, IGeometry line, out List<ILineString> dangles)
        {
            IGeometry merged;
            try
            {
                merged = polygon.Boundary.Union(line);
            }
            catch (Exception)
            {
                throw;
            }
            ICollection<ILineString> lines;
            var polygons = Polygonize(merged, out lines);

            List<IGeometry> result = new List<IGeometry>();
            for (int i = 0; i < polygons.NumGeometries; i++)
            {
                IPolygon p = (IPolygon)(polygons.GetGeometryN(i));
                // A face is kept only when its interior point lies inside the original polygon.
                // This drops faces the line closes outside it, and the interiors of holes, which
                // polygonize to faces of their own.
                if (polygon.Contains(p.InteriorPoint))
                {
                    result.Add(p);
                }
            }

            // Only dangles lying within the polygon are reported, such as the end of a line that
            // enters the polygon and stops inside it.
            dangles = new List<ILineString>(lines.Count);
            foreach (ILineString iline in lines)
            {
				if (polygon.Contains(iline))
				{
					dangles.Add(iline);
				}
            }
            // BuildGeometry picks the narrowest type for the faces, and SplitPolygons turns it
            // back into a list while dropping shells with three or fewer coordinates.
            return SplitPolygons(polygon.Factory.BuildGeometry(result));
        }



        /// <summary>
        /// Fills NaN Z values of toRepair from the geometries in repairFrom, in three steps per
        /// coordinate. It first copies Z from a source coordinate at the same X and Y, then
        /// interpolates from the nearest polygon edge with known heights, and finally uses
        /// last_chance_Z. The search tree is built only when the first NaN turns up, so a geometry
        /// with all heights set is never indexed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepairNaNValues(IGeometry toRepair
            , IEnumerable<IGeometry> repairFrom, bool bRepairFromCoordinates
            , IPrecisionModel prec = null, double? last_chance_Z = default(double?))
        {
            int iInvalid = 0;
            STRtree<IGeometry> search_tree = null;
            foreach (Coordinate co in toRepair.Coordinates)
            {
                if (double.IsNaN(co.Z))
                {
					iInvalid++;
					if (search_tree == null)
					{
						search_tree = new STRtree<IGeometry>();
						foreach (IGeometry igeom in repairFrom)
						{
							// With bRepairFromCoordinates, each source coordinate is indexed as
							// its own point envelope. A query then finds a source only if one of
							// its vertices sits at the queried point, and the same geometry can
							// come back once per such vertex. Otherwise a source is found whenever
							// its envelope covers the point.
							if (bRepairFromCoordinates)
							{
								foreach (Coordinate c in igeom.Coordinates)
									search_tree.Insert(new Envelope(c), igeom);
							}
							else
								search_tree.Insert(igeom.EnvelopeInternal, igeom);
						}
					}

					IEnumerable<IGeometry> possible = search_tree.Query(new Envelope(co));
                    bool bFound = false;
                    foreach (IGeometry igeom in possible)
                    {
                        foreach (Coordinate c in igeom.Coordinates)
                        {
                            // The match is 2D and rounded by prec when given; the first source
                            // coordinate with a known Z wins.
                            if (CoordinateEquals(co, c, prec, false))
                            {
                                if (!double.IsNaN(c.Z))
                                {
                                    co.Z = c.Z;
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                        if (bFound)
                            break;
                    }

                    if (bFound)
                        continue;

                    Point p = new Point(co);

                    // For the fallback, the edges of polygon shells and holes among the candidates
                    // are gathered. Lines and points give no edges here, because SplitPolygons
                    // returns nothing for them.
                    List<TaggedObject<double, ILineString>> heights = new List<TaggedObject<double, ILineString>>(possible.Count());
                    double dist = -1;
                    foreach (IGeometry igeom in possible)
                    {
                        foreach (IPolygon poly in SplitPolygons(igeom))
                        {
                            Coordinate[] cs = poly.Shell.Coordinates;
                            for (int i = 0; i < cs.Length - 1; i++)
                            {
                                if (double.IsNaN(cs[i].Z) || double.IsNaN(cs[i + 1].Z))
                                    continue;

                                ILineString subLine = new NetTopologySuite.Geometries.LineString(new[] { cs[i], cs[i + 1] });
                                dist = subLine.Distance(p);
                                heights.Add(new TaggedObject<double, ILineString>(dist, subLine));
                            }
                            if (dist == 0)
                                break;

                            foreach (ILinearRing hole in poly.Holes)
                            {
                                cs = hole.Coordinates;
                                for (int i = 0; i < cs.Length - 1; i++)
                                {
                                    if (double.IsNaN(cs[i].Z) || double.IsNaN(cs[i + 1].Z))
                                        continue;

                                    ILineString subLine = new NetTopologySuite.Geometries.LineString(new[] { cs[i], cs[i + 1] });
                                    dist = subLine.Distance(p);
                                    heights.Add(new TaggedObject<double, ILineString>(dist, subLine));
                                    if (dist == 0)
                                        break;
                                }
                            }

                            if (dist == 0)
                                break;
                        }

                        if (dist == 0)
                            break;
                    }

                    // Uses the same distance-weighted interpolation as GetHeightFromLineStrings: a
                    // point at distances 3 and 1 from edge ends with Z 10 and 20 gets 17.5.
                    if (heights.Count > 0)
                    {
                        heights.Sort();

                        ILineString line = heights[0].Tag;
                        var p0 = line.StartPoint;
                        var p1 = line.EndPoint;

                        var d0 = p0.Distance(p);
                        var d1 = p1.Distance(p);
                        var d = d0 + d1;

                        var dz = p1.Coordinate.Z - p0.Coordinate.Z;
                        if (d != 0)
                        {
                            var f0 = d0 / d;
                            var z = p0.Coordinate.Z + f0 * dz;
                            if (!double.IsNaN(z))
                            {
                                co.Z = z;
                            }
                        }
                    }

                    // When last_chance_Z is null, a coordinate with no matching or nearby height
                    // keeps its NaN.
                    if (double.IsNaN(co.Z) && last_chance_Z != null)
                    {
                        co.Z = last_chance_Z.Value;
                    }
                }
            }
        }



        /// <summary>
        /// Repairs NaN Z values from the geometry's own coordinates. For each NaN, it walks
        /// backwards and forwards through the coordinate array, wrapping at the ends, to the
        /// nearest coordinate with a known Z, and sets the unweighted average of the two: Z 10
        /// behind and 30 ahead gives 20, however far away each one lies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepairNaNValues(IGeometry difPoly, double? last_chance_Z = 0d)
        {
            bool bDoesNeedLastChanceCheck = false;
            for (int i = 0; i < difPoly.Coordinates.Length; i++)
            {
                var c = difPoly.Coordinates[i];
                if (double.IsNaN(c.Z))
                {
                    int circuit = 0;
                    int before = i;
                    while (true)
                    {
                        before--;
                        if (before < 0)
                            before = difPoly.Coordinates.Length - 1;
                        // The circuit counter stops a walk after one full turn. The walk then
                        // resets to i, which marks the coordinate for the fallback below; this
                        // happens only when no coordinate has a Z.
                        if (circuit++ > difPoly.Coordinates.Length)
                        {
                            before = i;
                            break;
                        }
                        if (!double.IsNaN(difPoly.Coordinates[before].Z))
                            break;
                    }

                    int after = i;
                    circuit = 0;
                    while (true)
                    {
                        after++;
                        if (after > difPoly.Coordinates.Length - 1)
                            after = 0;
                        if (circuit++ > difPoly.Coordinates.Length)
                        {
                            after = i;
                            break;
                        }
                        if (!double.IsNaN(difPoly.Coordinates[after].Z))
                            break;
                    }

                    if (before != i && after != i)
                    {
                        var c0 = difPoly.Coordinates[before];
                        var c1 = difPoly.Coordinates[after];
                        c.Z = (c0.Z + c1.Z) / 2;
                    }
                    else
                    {
                        bDoesNeedLastChanceCheck = true;
                    }
                }
            }

            // The fallback runs only when some coordinate found no neighbour, which means every Z
            // was NaN. last_chance_Z, 0 by default, is then written to each coordinate; passing
            // null leaves them NaN.
            if (bDoesNeedLastChanceCheck)
            {
                bool bFailed = true;
                double dSum = 0;
                int iCount = 0;
                foreach (var c in difPoly.Coordinates)
                {
                    if (!double.IsNaN(c.Z))
                    {
                        bFailed = false;
                        dSum += c.Z;
                        iCount++;
                    }
                }
                if (!bFailed)
                {
                    last_chance_Z = dSum / iCount;
                }

                if (last_chance_Z != null)
                {
                    for (int i = 0; i < difPoly.Coordinates.Length; i++)
                    {
                        var c = difPoly.Coordinates[i];
                        if (double.IsNaN(c.Z))
                        {
                            c.Z = last_chance_Z.Value;
                        }
                    }
                }
            }
        }



		/// <summary>
		/// Reports whether the ring has points close to an earlier point that can't simply be
		/// dropped. It works on a copy of the coordinate array, so nulling entries leaves the ring
		/// untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TestSpike(ILinearRing shell, double maxSpikeDist = 0.002)
		{
			var cs = new Coordinate[shell.Coordinates.Length];
			Array.Copy(shell.Coordinates, cs, cs.Length);

			bool bSpike = false;
			for (int i = 0; i < cs.Length - 2; i++)
			{
				var c1 = cs[i];
				if (c1 == null)
				{
					continue;
				}

				// Pairs are compared with a box test on X and Y separately, not by Euclidean
				// distance; with the default 0.002, (0, 0) and (0.0015, 0.0019) count as close.
				// The later point of each close pair is nulled, and the closing coordinate is
				// never compared.
				for (int j = i + 1; j < cs.Length - 1; j++)
				{
					var c2 = cs[j];
					if (c2 == null)
						continue;

					double dX = Math.Abs(c2.X - c1.X);
					double dY = Math.Abs(c2.Y - c1.Y);

					if (dX < maxSpikeDist && dY < maxSpikeDist)
					{
						cs[j] = null;
						bSpike = true;
					}
				}
			}

			if (bSpike)
			{
				var lst = new List<Coordinate>(cs.Length);
				foreach (var c in cs)
				{
					if (c != null)
					{
						lst.Add(c);
					}
				}
				// With fewer than 4 points left no ring can be formed, so the result is true.
				if (lst.Count < 4)
					return true;

				cs = lst.ToArray();
				try
				{
					// Otherwise the thinned points must still form a valid polygon. If they do,
					// the close points were harmless and the result is false; an invalid polygon
					// or an exception from CreatePolygon gives true.
					var lrs = shell.Factory.CreatePolygon(cs);
					if (lrs.IsValid)
					{
						return false;
					}
					return true;//incomplete spikes found
				}
				catch (Exception)
				{
					return true;//incomplete spikes found
				}
			}
			return false;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IGeometry RemoveSpikes(IPolygon p, IPrecisionModel prec = null)
        {
			// The shell is cleaned first. If the cleaned shell differs by reference or by
			// equality, an empty one returns Polygon.Empty, and any other is rebuilt into a
			// polygon with the original holes.
			var shell = RemoveSpikes(p.Shell, prec);
			if (shell != p.Shell || !p.Shell.Equals(shell))
			{
				if (shell == null || shell.IsEmpty)
				{
					return Polygon.Empty;
				}
				p = p.Factory.CreatePolygon(shell, p.Holes);
			}

			// Polygons with an area of at most 1, or a NaN area, are tested further: zero area or
			// a TestSpike hit returns Polygon.Empty. An area of 0.5 with no close points survives.
			var area = p.Area;
			if (double.IsNaN(area) || area <= 1)
			{
				if (area == 0 || TestSpike(p.Shell))
				{
					return Polygon.Empty;
				}
			}

			var lstIncompleteHoles = new List<int>();
			for (int i = 0; i < p.NumInteriorRings; i++)
			{
				var hole = p.Holes[i];
				// Length here is the ring's perimeter, not its coordinate count, so a hole shorter
				// than 4 units is discarded; a 0.5 by 0.5 square hole has a perimeter of 2.
				if (hole.Length < 4)
				{
					lstIncompleteHoles.Add(i);
					continue;
				}
				if (!hole.IsValid || !hole.IsSimple)
				{
					lstIncompleteHoles.Add(i);
					continue;
				}
				// The cleaned rings are written back into the Holes array, so later reads of
				// p.Holes[i] see them.
				hole = p.Holes[i] = RemoveDoubles(hole, prec);
				hole = p.Holes[i] = RemoveSpikes(hole, prec);
				if (hole == null || hole.IsEmpty)
				{
					lstIncompleteHoles.Add(i);
					continue;
				}
				var holeArea = p.Factory.CreatePolygon(hole).Area;
				// Small holes are treated like the shell, except that a hole below an area of 0.01
				// is dropped outright without TestSpike.
				if (double.IsNaN(holeArea) || holeArea <= 1)
				{
					if (holeArea < 0.01 || TestSpike(hole))
					{
						lstIncompleteHoles.Add(i);
					}
				}
			}
			// Holes marked as incomplete are left out of a new polygon, and the surviving holes
			// pass through RemoveDoubles once more.
			if (lstIncompleteHoles.Count > 0)
			{
				if (lstIncompleteHoles.Count == p.NumInteriorRings)
				{
					p = p.Factory.CreatePolygon(p.Shell);
				}
				else
				{
					var lstIncHoles = new List<ILinearRing>();
					for (int i = 0; i < p.NumInteriorRings; i++)
					{
						if (!lstIncompleteHoles.Contains(i))
						{
							var lring = RemoveDoubles(p.Holes[i], prec);
							lstIncHoles.Add(lring);
						}
					}
					if (lstIncHoles.Count > 0)
					{
						p = p.Factory.CreatePolygon(p.Shell, lstIncHoles.ToArray());
					}
					else
					{
						p = p.Factory.CreatePolygon(p.Shell);
					}
				}
			}

			// An invalid result is rebuilt by polygonizing copies of all its edges. The rebuilt
			// polygon is used only when exactly one face comes out; otherwise the invalid polygon
			// is returned as it is.
			if (!p.IsValid)
			{
				var polygonizer = new Polygonizer();
				var cs = p.Shell.Coordinates;
				for (int i = 0; i < cs.Length-1; i++)
				{
					var c0 = (Coordinate)cs[i].Copy();
					var c1 = (Coordinate)cs[i+1].Copy();
					polygonizer.Add(new LineString(new[] { c0, c1 }));
				}
				if (p.NumInteriorRings > 0)
				{
					foreach (var ir in p.InteriorRings)
					{
						var cs2 = ir.Coordinates;
						for (int i = 0; i < cs2.Length - 1; i++)
						{
							var c0 = (Coordinate)cs2[i].Copy();
							var c1 = (Coordinate)cs2[i + 1].Copy();
							polygonizer.Add(new LineString(new[] { c0, c1 }));
						}
					}
				}

				var polys = polygonizer.GetPolygons();
				if (polys.Count == 1)
				{
					foreach (var ip in polys)
					{
						p = (IPolygon)ip;
						break;
					}
				}
			}

			return p;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILinearRing RemoveSpikes(ILinearRing ring, IPrecisionModel prec = null)
        {
            // Starts the recursion depth at 0; the private overload repeats itself on its own
            // output up to depth 50.
            return RemoveSpikes(ring, prec, 0);
        }

        /// <summary>
        /// Removes repeated points, self-crossing loops and out-and-back spikes from the ring, then
        /// cleans the result again until nothing changes or the depth limit is hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ILinearRing RemoveSpikes(ILinearRing ring, IPrecisionModel prec, int iDepth)
        {
            if (ring == null || ring.IsEmpty)
            {
                return ring;
            }

            // A ring with fewer than 3 coordinates can't be repaired and becomes an empty ring.
            if (ring.Coordinates.Length < 3)
                return new LinearRing(null);

			// The copy is taken before RemoveDoubles and the later steps, which null entries of
			// the ring's Coordinates and change Z values. An invalid outcome can then fall back to
			// the ring as it was passed in.
			var ringGot = (ILinearRing)ring.Copy();

            ring = RemoveDoubles(ring, prec);
            bool bSpike = false;
            var iSize = ring.Coordinates.Length;
			try
			{
                // Each edge goes into a Polygonizer as a separate two-point line on copied
                // coordinates, rounded by prec when given, so the ring's own coordinates stay
                // unrounded here.
                Polygonizer polygonizer = new Polygonizer();
				for (int i = 0; i < ring.Coordinates.Length - 1; i++)
				{
					var s = (Coordinate)ring.Coordinates[i].Copy();
					var e = (Coordinate)ring.Coordinates[i + 1].Copy();
					if (prec != null)
					{
						prec.MakePrecise(s);
						prec.MakePrecise(e);
					}
					polygonizer.Add(new LineString(new[] { s, e}));
				}

                StringBuilder sb = new StringBuilder();
                Dictionary<Coordinate, Coordinate> invalidCoords = new Dictionary<Coordinate, Coordinate>();
                foreach (IGeometry i in polygonizer.GetInvalidRingLines())
                {
                    foreach (Coordinate c in i.Coordinates)
					{
                        invalidCoords[c] = c;
                    }
                    sb.AppendLine(i.ToString());
                }

				if (invalidCoords.Count > 0)
				{
					// Ring coordinates that match, after rounding, a coordinate of an invalid ring
					// line are nulled and flagged as spikes.
					for (int i = 0; i < iSize; i++)
					{
						var c = (Coordinate)ring.Coordinates[i].Copy();
						if (prec != null)
						{
							prec.MakePrecise(c);
						}
						if (invalidCoords.ContainsKey(c))
						{
							ring.Coordinates[i] = null;
							bSpike = true;
						}
					}
				}

                var polys = polygonizer.GetPolygons();
                // When the edges form exactly one polygon without holes, its shell replaces the
                // ring, and iSize is reset to that shell's length for the loop search below.
                if (polys.Count == 1)
                {
                    foreach (IPolygon poly in polys)
                    {
                        if (poly.Holes.Length == 0)
                        {
                            ring = poly.Shell;
                            iSize = ring.Coordinates.Length;
                            break;
                        }
                    }
                }

				// For each pair of equal coordinates i < j, the closed sub-path from i to j is
				// built. If that sub-path isn't simple, it is a loop that crosses itself, and the
				// shorter side is removed.
				for (int i = 0; i < iSize - 2; i++)
				{
					if (ring.Coordinates[i] == null)
						continue;

					for (int j = i + 1; j < iSize - 1; j++)
					{
						if (ring.Coordinates[j] == null
							|| !CoordinateEquals(ring.Coordinates[i], ring.Coordinates[j], prec, true))
							continue;

						var loop = new Coordinate[j - i + 1];
						for (int k = i; k <= j; k++)
						{
							var c = ring.Coordinates[k];
							if (prec != null)
								loop[k - i] = new CoordinateZ(prec.MakePrecise(c.X), prec.MakePrecise(c.Y), c.Z);
							else
								loop[k - i] = (Coordinate)c.Copy();
						}

						if (!ring.Factory.CreateLineString(loop).IsSimple)
						{
							int iLoopSize = j - i;
							// In a ring of 20 coordinates, a loop with j - i = 3 nulls i+1 through
							// j. With j - i = 15 the outside is nulled instead, keeping i through
							// j-1.
							if (iLoopSize < ring.Coordinates.Length - iLoopSize)
							{
								for (int k = i + 1; k <= j; k++)
								{
									ring.Coordinates[k] = null;
								}
							}
							else
							{
								for (int k = 0; k < ring.Coordinates.Length; k++)
								{
									if (k < i || k >= j)
										ring.Coordinates[k] = null;
								}
							}
							bSpike = true;
							// Once a loop is removed for a given i, the search moves on to the
							// next i.
							break;
						}
					}
				}
            }
			catch (Exception )
			{
			}

			// Any exception above is swallowed, and nulls already set stay in place. This pass
			// removes out-and-back spikes: when coordinate i equals i+2 in 3D, the tip i+1 and the
			// return point i+2 are nulled, so A, B, A, C becomes A, C.
			for (int i = 0; i+2 < iSize - 1; i++)
			{
				if (ring.Coordinates[i] == null)
				{
					bSpike = true;
					continue;
				}

				var p1 = i + 2;
				if (ring.Coordinates[p1] == null)
				{
					bSpike = true;
					continue;
				}

				if (CoordinateEquals(ring.Coordinates[i], ring.Coordinates[p1], prec))
				{
					ring.Coordinates[p1 - 1] = null;
					ring.Coordinates[p1] = null;
					bSpike = true;
				}
			}

			if (bSpike)
            {
                // The surviving coordinates are collected; when prec is given they are rounded on
                // copies.
                var lst = new List<Coordinate>();
                var sb = new StringBuilder();
                foreach (var c in ring.Coordinates)
                {
                    if (c != null)
                    {
                        var cc = c;
                        if (prec != null)
                        {
                            cc = (Coordinate)cc.Copy();
                            prec.MakePrecise(cc);
                        }
                        lst.Add(cc);

                        sb.AppendLine((new Point(cc)).ToString());
                    }
                }

                if (lst.Count > 0)
                {
					// The ring is closed again when first and last differ in X, Y or Z. Z is
					// compared with double.Equals, so two NaN heights count as equal.
					if (!(lst[0].Equals2D(lst[lst.Count - 1]) && lst[0].Z.Equals(lst[lst.Count - 1].Z)))
					{
						lst.Add(lst[0]);
					}
				}

                // Fewer than 4 points can't form a closed ring, so an empty ring is returned.
                if (lst.Count < 4)
                    return new LinearRing(null);

                ring = ring.Factory.CreateLinearRing(lst.ToArray());

                // An invalid rebuilt ring is discarded in favour of ringGot. A valid one is
                // cleaned again, because removing points can expose new spikes, up to depth 50.
                if (!ring.IsValid)
                {
					ring = ringGot;
                }
				else
                {
					if (iDepth < 50)
						ring = RemoveSpikes(ring, prec, iDepth + 1);
					else
						if (Debugger.IsAttached)
							Debugger.Break();
                }
            }

            return ring;
        }



        /// <summary>
        /// Removes consecutive coordinates that coincide, comparing each remaining coordinate with
        /// the next non-null one after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ILinearRing RemoveDoubles(ILinearRing ring, IPrecisionModel prec)
        {
            bool bDoubles = false;
            var iSize = ring.Coordinates.Length;


            int next = 1;
            for (int i = 0; i < iSize - 1; i++)
            {
                if (ring.Coordinates[i] == null)
                    continue;

                for (next = i + 1; next < iSize && ring.Coordinates[next] == null; next++)
                {
                    // do nothing
                }

                if (next >= iSize)
                    break;

                var c1 = ring.Coordinates[i];
                var c2 = ring.Coordinates[next];

                if (c1 == null || c2 == null)
                    continue;

                // An exact 3D duplicate is nulled, and i-- makes the same i compare again with the
                // following coordinate, so a run like A, A, A collapses to a single A.
                if (CoordinateEquals(c1, c2, prec, true))
                {
                    ring.Coordinates[next] = null;
                    bDoubles = true;
                    i--;
                    continue;
                }

                // Coordinates equal only in X and Y merge into one whose Z is the mean of the
                // known Z values: 10 and NaN give 10, and 10 and 20 give 15.
                if (CoordinateEquals(c1, c2, prec, false))
                {
                    if (double.IsNaN(c1.Z) && double.IsNaN(c2.Z))
                        continue;

                    double dZ = ((double.IsNaN(c1.Z) ? 0 : c1.Z) + (double.IsNaN(c2.Z) ? 0 : c2.Z))
                        / ((double.IsNaN(c1.Z) ? 0 : 1) + (double.IsNaN(c2.Z) ? 0 : 1));

                    c1.Z = dZ;
                    // When the merged partner is the last, closing coordinate, the first
                    // coordinate also takes the new Z so both ends of the ring agree.
                    if (next == iSize - 1)
                    {
                        ring.Coordinates[0].Z = dZ;
                    }
                    ring.Coordinates[next] = null;
                    bDoubles = true;
                    i--;
                }
            }

            if (bDoubles)
            {
                var lst = new List<Coordinate>();
                foreach (var c in ring.Coordinates)
                {
                    if (c != null)
                    {
                        lst.Add(c);
                    }
                }
                // Fewer than 4 surviving points can't form a ring, so an empty ring is returned.
                if (lst.Count < 4)
                    return new LinearRing(null);

                var coords = lst.ToArray();
                // The last survivor is overwritten with a copy of the first, so the rebuilt ring
                // closes.
                coords[coords.Length - 1] = (Coordinate)coords[0].Copy();
                ring = ring.Factory.CreateLinearRing(coords);
            }
            return ring;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometry RemoveSpikes(IGeometry geom, IPrecisionModel prec = null)
        {
            return RemoveSpikes(geom, prec, 0, null);
        }

        /// <summary>
        /// Dispatches by type: a polygon goes to the polygon overload, and multipolygons and mixed
        /// collections are handled below. Null and empty input come back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometry RemoveSpikes(IGeometry geom, IPrecisionModel prec, int iDepth, IGeometryFactory factory)
        {
			if (geom == null || geom.IsEmpty)
                return geom;

            if (geom is IPolygon)
            {
                geom = RemoveSpikes((IPolygon)geom, prec);
            }
            else if (geom is IMultiPolygon)
            {
                IMultiPolygon mpoly = (IMultiPolygon)geom;

                // A multipolygon with a single part is treated as that part.
                if (mpoly.Geometries.Length == 1)
                    return RemoveSpikes(mpoly.Geometries[0], prec, iDepth, factory);

                int iUseless = 0;
                bool bDirty = false;
                // Each part is cleaned and written back into the Geometries array. GeometryChanged
                // makes the multipolygon drop cached values, such as its envelope, after each
                // edit.
                for (int i = 0; i < mpoly.NumGeometries; i++)
                {
                    IGeometry ipoly2 = RemoveSpikes((IPolygon)mpoly.Geometries[i], prec);
                    if (ipoly2.IsEmpty)
                    {
                        iUseless++;
                    }
                    bDirty |= (ipoly2 != mpoly.Geometries[i]) || (!ipoly2.Equals(mpoly.Geometries[i]));
                    mpoly.Geometries[i] = ipoly2;
                    mpoly.GeometryChanged();
                }

                // If any part changed and the depth is below 50, the non-empty parts are merged
                // again. One part is returned alone, and several go to UnionRobust with depth + 1,
                // which calls back into this method; the depth bounds that recursion. If
                // UnionRobust throws, geom stays the multipolygon with its cleaned parts.
                if (bDirty)
                {
                    if (iDepth < 50)
                    {
                        List<IGeometry> tmpLst = new List<IGeometry>();
                        foreach (IPolygon poly in mpoly.Geometries)
                        {
                            if (!poly.IsEmpty)
                            {
                                tmpLst.Add(poly);
                            }
                        }
                        if (tmpLst.Count == 1)
                        {
                            geom = tmpLst[0];
                        }
                        else
                        {
                            try
                            {
                                geom = UnionRobust(tmpLst, factory, iDepth + 1);
                            }
                            catch (Exception)
                            {
                                if (Debugger.IsAttached)
                                    Debugger.Break();
                            }
                        }
                    }
                }
            }
            else if (geom is IGeometryCollection)
            {
                // A mixed collection keeps only its polygonal members, through
                // SplitPolygonsGeometry. These are cleaned with the default null precision,
                // whatever prec was passed. Lines, points and collections without polygons come
                // back unchanged.
                var lst = SplitPolygonsGeometry((IGeometryCollection)geom);
                if (lst.Count == 1)
                    return RemoveSpikes(lst[0]);
                else if (lst.Count > 1)
                {
                    var polys = new List<IPolygon>();
                    foreach (var geo in lst)
                    {
                        if (geo is IPolygon)
                            polys.Add((IPolygon)geo);
                    }
                    return RemoveSpikes(new MultiPolygon(polys.ToArray()));
                }
            }
            return geom;
        }



        /// <summary>
        /// Divides geometries into two groups by the centres of their envelopes. With bSwitch true,
        /// centres left of the middle X of the overall extent go to split1; with false the Y axis
        /// is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Split(IEnumerable<IGeometry> geoms
            , out IGeometry[] split1, out IGeometry[] split2, bool bSwitch)
        {
            // The input is turned into an array first; an array that is passed in is used
            // directly.
            IGeometry[] aGeoms = null;
            {
                if (geoms is IGeometry[])
                {
                    aGeoms = (IGeometry[])geoms;
                }
                else if (geoms is List<IGeometry>)
                {
                    aGeoms = ((List<IGeometry>)geoms).ToArray();
                }
                else if (geoms is IList<IGeometry>)
                {
                    aGeoms = new IGeometry[((IList<IGeometry>)geoms).Count];
                    int c = 0;
                    foreach (IGeometry geom in geoms)
                    {
                        aGeoms[c++] = geom;
                    }
                }
                else
                {
                    aGeoms = new List<IGeometry>(geoms).ToArray();
                }
            }

            double minx = double.MaxValue, miny = double.MaxValue, maxx = double.MinValue, maxy = double.MinValue;
            foreach (var geom in aGeoms)
            {
                var env = geom.EnvelopeInternal;
                minx = Math.Min(minx, env.MinX);
                miny = Math.Min(miny, env.MinY);
                maxx = Math.Max(maxx, env.MaxX);
                maxy = Math.Max(maxy, env.MaxY);
            }

            var boundingBox = new Envelope(minx, maxx, miny, maxy);
            var dx = (maxx + minx) / 2;
            var dy = (maxy + miny) / 2;

            var subs1 = new List<IGeometry>(aGeoms.Length / 2);
            var subs2 = new List<IGeometry>(aGeoms.Length / 2);
            foreach (var element in aGeoms)
            {
                var env = element.EnvelopeInternal;

                if (bSwitch)
                {
                    if (((env.MaxX + env.MinX) / 2) < dx)
                        subs1.Add(element);
                    else
                        subs2.Add(element);
                }
                else
                {
                    if (((env.MaxY + env.MinY) / 2) < dy)
                        subs1.Add(element);
                    else
                        subs2.Add(element);
                }
            }

            // When every centre falls on one side, as when all geometries share a centre, the
            // array is cut in two halves by index instead: 5 geometries give 2 and 3, and 1 gives
            // 0 and 1.
            if (subs1.Count > 0 && subs2.Count > 0)
            {
                split1 = subs1.ToArray();
                split2 = subs2.ToArray();
            }
            else
            {
                split1 = new IGeometry[aGeoms.Length / 2];
                if (split1.Length > 0)
                {
                    Array.Copy(aGeoms, 0, split1, 0, split1.Length);
                }
                split2 = new IGeometry[aGeoms.Length - split1.Length];
                if (split2.Length > 0)
                {
                    Array.Copy(aGeoms, split1.Length, split2, 0, split2.Length);
                }
            }
        }



        /// <summary>
        /// Split a line at its point of intersection with another geometry.
        /// </summary>
        /// <param name="lineCut">the geometry to split</param>
        /// <param name="lineCutting">geometry to use to split</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<IGeometry> SplitLine(IGeometry lineCut, IGeometry lineCutting)
        {
            var lstRet = new List<IGeometry>();

            // Only an intersection that is a single point cuts the line; an empty, multipoint or
            // linear intersection leaves the returned list empty.
            var pt = lineCut.Intersection(lineCutting);
            if (pt != null)
            {
                if (pt.OgcGeometryType == OgcGeometryType.Point)
                {
                    int idx = -1;
                    // Finds the first segment within 0.001 of the cut point and gives the point a
                    // Z interpolated from its distances to the segment ends: a segment from Z 0 to
                    // Z 10 with distances 2 and 8 gives Z 2.
                    for (int i = 0; i < lineCut.NumPoints - 1; i++)
                    {
                        if (new LineString(new[] { lineCut.Coordinates[i], lineCut.Coordinates[i + 1] }).IsWithinDistance(pt, 0.001))
                        {
                            idx = i;
                            double d0 = pt.Distance(new Point(lineCut.Coordinates[i]));
                            double d1 = pt.Distance(new Point(lineCut.Coordinates[i + 1]));

                            double z = lineCut.Coordinates[i].Z;
                            z += d0 / (d0 + d1) * (lineCut.Coordinates[i + 1].Z - lineCut.Coordinates[i].Z);

                            pt = new Point(pt.Coordinate.X, pt.Coordinate.Y, z);
                            break;
                        }
                    }

                    if (idx >= 0)
                    {
                        // The first part holds the vertices up to idx followed by the cut point,
                        // and the second holds the cut point followed by the remaining vertices;
                        // both carry lineCut's SRID. A cut exactly at a vertex repeats that vertex
                        // in one of the parts.
                        var c0 = new List<Coordinate>();
                        for (int i = 0; i <= idx; i++)
                        {
                            c0.Add(lineCut.Coordinates[i]);
                        }
                        c0.Add(pt.Coordinates[0]);
                        lstRet.Add(new LineString(c0.ToArray()));
                        // RepairNaNValues, with lineCut as the only source matched by envelope,
                        // fills any NaN Z, such as an interpolated Z that came out NaN because a
                        // segment end had no height.
                        RepairNaNValues(lstRet[0], new List<IGeometry>(){ lineCut }, false);
                        lstRet[0].SRID = lineCut.SRID;

                        c0.Clear();
                        c0.Add(pt.Coordinates[0]);
                        for (int i = idx + 1; i < lineCut.NumPoints; i++)
                        {
                            c0.Add(lineCut.Coordinates[i]);
                        }
                        lstRet.Add(new LineString(c0.ToArray()));
                        RepairNaNValues(lstRet[1], new List<IGeometry>() { lineCut }, false);
                        lstRet[1].SRID = lineCut.SRID;
                    }
                }
            }

            return lstRet;
        }



        /// <summary>
        /// Cuts a polygon the same way CutPolygonByLine does, but fills NaN Z values of each kept
        /// face from the original polygon. Dangles are discarded, faces aren't passed through the
        /// shell-size filter, and an exception from the union isn't caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<IGeometry> SplitPolygon(IGeometry polygon, IGeometry lineCutting)
        {
            ICollection<ILineString> dangles;
            var polygons = Polygonize(polygon.Boundary.Union(lineCutting), out dangles);

            var lstRet = new List<IGeometry>();
            for (int i = 0; i < polygons.NumGeometries; i++)
            {
                var p = (IPolygon)polygons.GetGeometryN(i);
                if (polygon.Contains(p.InteriorPoint))
                {
                    // Faces gain vertices where the line crosses the boundary. A NaN Z there is
                    // taken from the polygon's coordinates at the same X and Y, or else from the
                    // nearest polygon edge.
                    RepairNaNValues(p, new List<IGeometry>() { polygon }, false);
                    lstRet.Add(p);
                }
            }
            return lstRet;
        }



		/// <summary>
		/// Flattens the input into polygons. A shell needs more than 3 coordinates to be kept, at
		/// least the 4 of a closed triangle A, B, C, A. Nested collections are searched
		/// recursively, points and lines add nothing, and null or empty input gives an empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<IPolygon> SplitPolygons(IGeometry mpoly)
        {
            var lst = new List<IPolygon>();

            if (mpoly == null || mpoly.IsEmpty)
                return lst;

            if (mpoly is IPolygon)
            {
                IPolygon poly = (IPolygon)mpoly;
                if (poly.Shell.Coordinates.Length > 3)
					lst.Add(poly);
                return lst;
            }

            if (mpoly is IMultiPolygon)
            {
                foreach (IPolygon p in ((IMultiPolygon)mpoly).Geometries)
                    if (p.Shell.Coordinates.Length > 3)
                        lst.Add(p);
                return lst;
            }
            
            if (mpoly is IGeometryCollection)
            {
                foreach (IGeometry g in ((IGeometryCollection)mpoly).Geometries)
                    lst.AddRange(SplitPolygons(g));
                return lst;
            }

            return lst;
        }



		/// <summary>
		/// Applies the same filter but returns IGeometry. Inside a collection only polygonal
		/// members are followed, so a collection nested in a collection is skipped, unlike in
		/// SplitPolygons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<IGeometry> SplitPolygonsGeometry(IGeometry mpoly)
		{
			var lst = new List<IGeometry>();

			if (mpoly == null || mpoly.IsEmpty)
				return lst;

			if (mpoly is IPolygon)
			{
				IPolygon poly = (IPolygon)mpoly;
				if (poly.Shell.Coordinates.Length > 3)
					lst.Add(poly);
				return lst;
			}

			if (mpoly is IMultiPolygon)
			{
				foreach (IPolygon p in ((IMultiPolygon)mpoly).Geometries)
					if (p.Shell.Coordinates.Length > 3)
						lst.Add(p);
				return lst;
			}

			if (mpoly is IGeometryCollection)
			{
				foreach (IGeometry g in ((IGeometryCollection)mpoly).Geometries)
				{
                    if (g is IPolygonal)
					    lst.AddRange(SplitPolygonsGeometry(g));
				}
				return lst;
			}

			return lst;
		}



		/// <summary>
		/// Half the length of the cross product of two edge vectors, in decimal. For (0,0,0),
		/// (2,0,0) and (0,2,0), the edges are (-2,0,0) and (0,-2,0), the cross product is (0,0,4),
		/// and the area is 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal GetTriangleArea(IVertex v1, IVertex v2, IVertex v3)
        {        //http://www.mathopenref.com/coordtrianglearea.html
            IVertex v12 = new GeoVector3(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
            IVertex v13 = new GeoVector3(v1.X - v3.X, v1.Y - v3.Y, v1.Z - v3.Z);

            return GeoVector3.Length(GeoVector3.Cross(v12, v13)) / 2;
        }



		/// <summary>
		/// Zeroing the up component before the cross product gives the area of the triangle's
		/// shadow on the horizontal plane. Location.UpAxis Y clears Y, and any other value clears
		/// Z; with Z up, (0,0,0), (2,0,5) and (0,2,0) give an area of 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static decimal GetTriangleArea2d(IVertex v1, IVertex v2, IVertex v3)
		{        //http://www.mathopenref.com/coordtrianglearea.html
			IVertex v12 = new GeoVector3(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
			IVertex v13 = new GeoVector3(v1.X - v3.X, v1.Y - v3.Y, v1.Z - v3.Z);
			if (Location.UpAxis == CoordinateSystemAxis.Y)
			{
				v12.Y = v13.Y = 0;
			}
			else
			{
				v12.Z = v13.Z = 0;
			}

			return GeoVector3.Length(GeoVector3.Cross(v12, v13)) / 2;
		}



		/// <summary>
		/// Uses the same formula, but the differences are taken in float arithmetic before they
		/// reach GeoVector3, so they carry float rounding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal GetTriangleArea(Vector3 v1, Vector3 v2, Vector3 v3)
        {        //http://www.mathopenref.com/coordtrianglearea.html
            IVertex v12 = new GeoVector3(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
            IVertex v13 = new GeoVector3(v1.X - v3.X, v1.Y - v3.Y, v1.Z - v3.Z);

            return GeoVector3.Length(GeoVector3.Cross(v12, v13)) / 2;
        }



		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IGeometry UnionRobust(IEnumerable<IGeometry> geoms
			, IGeometryFactory factory = null)
        {
            // Starts the recursion depth at 0 for the shared RemoveSpikes and UnionRobust depth
            // limit.
            return UnionRobust(geoms, factory, 0);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGeometry UnionRobust(IEnumerable<IGeometry> geoms
            , IGeometryFactory factory, int iDepth)
        {
            // Null or an empty list gives Polygon.Empty; other empty enumerables continue on to
            // the union.
            if (geoms == null || geoms is IList<IGeometry> && ((IList<IGeometry>)geoms).Count == 0)
            {
                return Polygon.Empty;
            }

            try
            {
                // First attempt: one unary union of everything, cleaned by RemoveSpikes on the
                // 0.001 grid of Fixed3.
                return RemoveSpikes(new UnaryUnionOp(geoms, factory).Union(), GeoTools.Fixed3.PrecisionModel, iDepth, factory);
            }
            catch (Exception)
            {
            }

            // Any exception sends the set down the halving path: Split by X, then each half is
            // unioned on its own in UnionRobust_rek. An exception there breaks into an attached
            // debugger and is rethrown.
            IGeometry[] geoArray0, geoArray1;
            Split(geoms, out geoArray0, out geoArray1, true);

            try
            {
                return UnionRobust_rek(geoArray0, geoArray1, factory, true, iDepth);
            }
            catch (Exception )
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw;
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGeometry UnionRobust_rek(IGeometry[] geoms1, IGeometry[] geoms2
            , IGeometryFactory factory, bool bSwitch, int iDepth)
        {
            IGeometry geo1 = null;
            try
            {
                // An empty half counts as Polygon.Empty. A single geometry is used as it is unless
                // its envelope has zero area, as for a point or an axis-parallel line, which then
                // counts as empty. Several geometries are unioned and cleaned.
                if (geoms1 == null || geoms1.Length == 0)
                {
                    geo1 = Polygon.Empty;
                }
                else if (geoms1.Length == 1)
                {
                    geo1 = geoms1[0];
                    if (geo1.EnvelopeInternal.Area == 0)
                    {
                        geo1 = Polygon.Empty;
                    }
                }
                else
                {
                    geo1 = new UnaryUnionOp(geoms1, factory).Union();
                    geo1 = RemoveSpikes(geo1, GeoTools.Fixed3.PrecisionModel, iDepth, factory);
                }
            }
            catch (Exception )
            {
            }

            // geo1 stays null only when the union itself threw; the half is then split again on
            // the other axis and unioned one level deeper. An exception from RemoveSpikes after a
            // successful union leaves geo1 holding the uncleaned union.
            if (geo1 == null)
            {
                IGeometry[] geoArray0, geoArray1;
                Split(geoms1, out geoArray0, out geoArray1, !bSwitch);
                geo1 = UnionRobust_rek(geoArray0, geoArray1, factory, !bSwitch, iDepth + 1);
            }

            IGeometry geo2 = null;
            try
            {
                if (geoms2 == null || geoms2.Length == 0)
                {
                    geo2 = Polygon.Empty;
                }
                else if (geoms2.Length == 1)
                {
                    geo2 = geoms2[0];
                    if (geo2.EnvelopeInternal.Area == 0)
                    {
                        geo2 = Polygon.Empty;
                    }
                }
                else
                {
                    geo2 = new UnaryUnionOp(geoms2, factory).Union();
                    geo2 = RemoveSpikes(geo2, GeoTools.Fixed3.PrecisionModel);
                }
            }
            catch (Exception )
            {
            }

            // The second half goes through the same retry by splitting on the other axis when its
            // union threw.
            if (geo2 == null)
            {
                IGeometry[] geoArray0, geoArray1;
                Split(geoms2, out geoArray0, out geoArray1, !bSwitch);
                geo2 = UnionRobust_rek(geoArray0, geoArray1, factory, !bSwitch, iDepth + 1);
            }

            IGeometry ret;
            // When one side is empty, the other side is the result, with no overlay.
            if (geo1.IsEmpty)
            {
                ret = geo2;
            }
            else if (geo2.IsEmpty)
            {
                ret = geo1;
            }
            else
            {
                try
                {
                    // Exactly equal halves return geo1 without running an overlay.
                    if (geo1.EqualsExact(geo2))
                    {
                        return geo1;
                    }

                    ret = geo1.Union(geo2);
                    ret = RemoveSpikes(ret, GeoTools.Fixed3.PrecisionModel);
                }
				catch (TopologyException)
				{
					// When the final union throws, the valid side is kept and the other is
					// discarded. When both sides are valid they are unioned by NTS's robust overlay.
					if (!geo1.IsValid)
					{
						ret = geo2;
					}
					else if (!geo2.IsValid)
					{
						ret = geo1;
					}
					else
					{
						ret = RemoveSpikes(NetTopologySuite.Operation.OverlayNG.OverlayNGRobust.Overlay(geo1, geo2, NetTopologySuite.Operation.Overlay.SpatialFunction.Union), GeoTools.Fixed3.PrecisionModel);
					}

				}
                catch (Exception )
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();

                    // For any other exception, validity is checked under its own guard, and if
                    // that check throws both flags stay false. An invalid geo1 with a valid geo2
                    // gives geo2, and every case where geo2 isn't known valid, including both
                    // flags false, gives geo1. Only two valid sides go through OverlayNGRobust.
                    bool bValid1 = false;
                    bool bValid2 = false;
                    try
                    {
                        bValid1 = geo1.IsValid;
                        bValid2 = geo2.IsValid;
                    }
                    catch (Exception )
                    {
                    }

                    if (!bValid1
                        && bValid2)
                    {
                        ret = geo2;
                    }
                    else if (!bValid2)
                    {
                        ret = geo1;
                    }
                    else
                    {
                        ret = RemoveSpikes(NetTopologySuite.Operation.OverlayNG.OverlayNGRobust.Overlay(geo1, geo2, NetTopologySuite.Operation.Overlay.SpatialFunction.Union), GeoTools.Fixed3.PrecisionModel);
                    }
                }
            }

            return ret;
        }



        /// <summary>
        /// Vector3 is a struct, so it is taken by reference and the swap changes the caller's
        /// vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeUpDirection(this ref Vector3 v, CoordinateSystemAxis axis)
        {
            // X swaps X and Z, and Y swaps Y and Z, so (1, 2, 3) becomes (1, 3, 2); Z or any other
            // value leaves the vector unchanged. Applying the same axis twice restores the
            // original.
            switch (axis)
            {
                case CoordinateSystemAxis.X:
                    {
                        float x = v.X;
                        v.X = v.Z;
                        v.Z = x;
                    }
                    break;

                case CoordinateSystemAxis.Y:
                    {
                        float y = v.Y;
                        v.Y = v.Z;
                        v.Z = y;
                    }
                    break;
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChangeEastingDirection(this ref Vector3 v, CoordinateSystemAxis axis)
        {
            // Y swaps X and Y, so (1, 2, 3) becomes (2, 1, 3); Z swaps X and Z; X or any other
            // value leaves the vector unchanged.
            switch (axis)
            {
                case CoordinateSystemAxis.Y:
                    {
                        float y = v.Y;
                        v.Y = v.X;
                        v.X = y;
                    }
                    break;

                case CoordinateSystemAxis.Z:
                    {
                        float z = v.Z;
                        v.Z = v.X;
                        v.X = z;
                    }
                    break;
            }
        }



        /// <summary>
        /// Plausibility check of a vertex for its SRID, done on the ordinates rounded to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCoordinateConsistency(IVertex p, int SRID)
        {
            int x_, y_, z_;
            // Convert.ToInt32 rounds decimals half to even, so 2.5 becomes 2, and throws
            // OverflowException outside the int range, which makes the method return false.
            try
            {
                x_ = Convert.ToInt32(p.X);
                y_ = Convert.ToInt32(p.Y);
                z_ = Convert.ToInt32(p.Z);
            }
            catch (Exception )
            {
                return false;
            }

            if ((SRID >= SRID_UTM_min)
            && (SRID <= SRID_UTM_max))
            {
                // X in UTM is prefixed with the zone number in millions
                int iPrePend = 28 + (SRID - SRID_UTM_min);
                // For SRID 25832 the prefix is 32, so X 500000 becomes 32500000. With Y 5400000
                // and Z 300 every check passes, and X drops back to 500000, inside 100000..899999.
                // An X already prefixed for another zone, such as 33500000, ends at 1500000 and
                // fails.
                if (x_ < 1000000)
                {
                    x_ += iPrePend * 1000000;
                }

                if (x_ < 0 || y_ < 0)
                    return false;

                // The comparison uses the prefixed X, so a Y larger than that value fails.
                if (x_ < y_)
                    return false;

                // Z may not exceed X or Y; here X still carries its prefix.
                if (z_ > x_ || z_ > y_)
                    return false;

                x_ -= iPrePend * 1000000;

                if (x_ < 100000 || x_ > 899999)
                    return false;
            }

            if ((SRID >= SRID_GK_min)
            && (SRID <= SRID_GK_max))
            {
				// Inside this range, X and Y must be non-negative, Z may not exceed either, and X
				// must lie between 500000 and 112000000, bounds included.
				if (x_ < 0 || y_ < 0)
					return false;

				if (z_ > x_ || z_ > y_)
					return false;

				if (x_ < 500000 || x_ > 112000000)
                    return false;

                return true;
            }

            // Any other SRID returns true once the int conversion has succeeded.
            return true;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3 ToVector3(this IVertex vertex)
        {
            // Decimal to float loses precision at large magnitudes: between 4194304 and 8388608,
            // floats are 0.5 apart, so a northing of 5400000.3 becomes 5400000.5.
            return new Vector3((float)vertex.X, (float)vertex.Y, (float)vertex.Z);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetAngle(Vector3 v1, Vector3 v2)
		{
			// The angle in radians comes from the dot product, the summed component-wise product,
			// divided by the product of the lengths and passed to Math.Acos, so it lies in 0..π.
			// (1,0,0) and (0,1,0) give π/2, and a zero-length vector makes the ratio 0/0 and the
			// result NaN.
			var prod = Vector3.Multiply(v1, v2);

			var dAngle = Math.Acos((prod.X + prod.Y + prod.Z) / (v1.Length() * v2.Length()));
			return dAngle;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetAngle(Vector3d v1, Vector3d v2)
		{
			// Same formula in double precision; Vector3d.Modulate supplies the component-wise
			// product that is summed into the dot product.
			var prod = Vector3d.Modulate(v1, v2);

			var dAngle = Math.Acos((prod.X + prod.Y + prod.Z) / (v1.Length * v2.Length));
			return dAngle;
		}
	}
}
