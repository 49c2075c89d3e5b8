/*
 * Holds an axis-aligned 3D box as two model-space corners, a lower one and an upper one, and
 * offers in-place and static operations that fit, combine, move, scale and test such boxes. A box
 * counts as empty when any of its six corner components is NaN. Empty builds such a box, and most
 * operations check IsEmpty first and pass emptiness through. Transform and Rotate derive all eight
 * corners from the two stored ones, map them, and re-fit a new axis-aligned box with Min and Max.
 * The other six corners, Height and Depth are derived on demand and follow the global
 * Location.UpAxis setting, which chooses whether Y or Z is up; conversions run to and from
 * SlimMath BoundingBox and, through Location, between model and geo coordinates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using SlimMath;

namespace Shared.Geo.Common
{
    public class BoundingBox3D
    {
        /// <summary>
        /// Lower corner, the one Min fills on each axis when a box is re-fitted. Methods that
        /// change a single axis assign through this field directly, since Vector3 is a struct and
        /// setting a component on the property's returned copy would not compile.
        /// </summary>
        private Vector3 _vecLeftLowerFront;
	    /// <summary>
	    /// Upper corner, the counterpart that Max fills. The two stored corners are the box's whole
	    /// state; every derived corner, size and center is computed from them on each read.
	    /// </summary>
	    private Vector3 _vecRightUpperBack;
        /// <summary>
        /// Returns a fresh instance on each read, with all six components NaN, so a caller may
        /// change it without affecting later reads of Empty.
        /// </summary>
        public static BoundingBox3D Empty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new BoundingBox3D(new Vector3(float.NaN, float.NaN, float.NaN), new Vector3(float.NaN, float.NaN, float.NaN));
			}
		}

        /// <summary>
        /// Largest value in arr. It starts from float.MinValue, and since any comparison with NaN
        /// is false, NaN entries never win: {NaN, 2, 7} gives 7. An empty or all-NaN array returns
        /// float.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float Max(float[] arr)
		{
			float max = float.MinValue;
			foreach (float value in arr)
			{
				if (value > max)
				{
					max = value;
				}
			}
			return max;
		}

        /// <summary>
        /// Smallest value in arr, the mirror of Max: {NaN, 2, 7} gives 2. An empty or all-NaN array
        /// returns float.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float Min(float[] arr)
		{
			float min = float.MaxValue;
			foreach (float value in arr)
			{
				if (value < min)
				{
					min = value;
				}
			}
			return min;
		}

        /// <summary>
        /// Copies both corners from b; Vector3 is a struct, so the new box shares no state with b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundingBox3D(BoundingBox3D b)
        {
			vecRightUpperBack = b.vecRightUpperBack;
			vecLeftLowerFront = b.vecLeftLowerFront;
        }

        /// <summary>
        /// Parses decimals from strBox with CoreTools.GetDecimals. The first three form the lower
        /// corner and the last three the upper corner, both read as geo values that Location
        /// converts to model space through its Model property. Any count other than six throws
        /// ArgumentException. Unlike the two-vector constructor, the corners are not sorted here,
        /// so the string must list the lower corner first; ToSerializeString writes them in this
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundingBox3D(string strBox)
        {
            decimal[] bValues = null;
            Shared.Core.CoreTools.GetDecimals(strBox, ref bValues);
            if (bValues.Length != 6)
                throw new ArgumentException("Invalid Input for BoundingBox:" + strBox);

            vecLeftLowerFront = new Location(new GeoVector3(bValues[0], bValues[1], bValues[2])).Model;
            vecRightUpperBack = new Location(new GeoVector3(bValues[3], bValues[4], bValues[5])).Model;
        }

        /// <summary>
        /// Both corners sit at the origin: a zero-size box that is not empty, because no component
        /// is NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BoundingBox3D()
        {
            vecLeftLowerFront = new Vector3();
			vecRightUpperBack = new Vector3();
        }

        /// <summary>
        /// Sorts the two points per axis, so any pair of opposite corners works: (3,0,5) and
        /// (1,2,4) give lower (1,0,4) and upper (3,2,5). The three checks after the sort set an
        /// upper component to NaN wherever the lower one still exceeds it, which makes the result
        /// empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public BoundingBox3D(Vector3 vec1, Vector3 vec2)
        {
            vecRightUpperBack = Vector3.Max(vec1, vec2);
			vecLeftLowerFront = Vector3.Min(vec1, vec2);
			if (vecLeftLowerFront.X > vecRightUpperBack.X) 
			{
				_vecRightUpperBack.X = float.NaN;
			}
			if (vecLeftLowerFront.Y > vecRightUpperBack.Y)
			{
				_vecRightUpperBack.Y = float.NaN;
			}
			if (vecLeftLowerFront.Z > vecRightUpperBack.Z)
			{
				_vecRightUpperBack.Z = float.NaN;
			}
        }

        /// <summary>
        /// Maps all eight corners through m and re-fits the axis-aligned box around the results, so
        /// a rotation in m enlarges the box rather than tilting it. Only X, Y and Z of each
        /// transformed Vector4 are used; W is not divided out. The eight corner properties cover
        /// the same eight points whichever axis Location.UpAxis names, so the fit does not depend
        /// on that setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Transform(Matrix m)
        {
            #region Transform()
            // All eight corners are read before any field is written. The corner properties are
            // computed from the two stored corners and would shift once _vecLeftLowerFront
            // changes.
            Vector4 lowerLeftFront = Vector3.Transform(vecLeftLowerFront, m);
			Vector4 lowerLeftBack = Vector3.Transform(vecLeftLowerBack, m);
			Vector4 upperLeftFront = Vector3.Transform(vecLeftUpperFront, m);
			Vector4 upperLeftBack = Vector3.Transform(vecLeftUpperBack, m);
			Vector4 lowerRightFront = Vector3.Transform(vecRightLowerFront, m);
			Vector4 lowerRightBack = Vector3.Transform(vecRightLowerBack, m);
			Vector4 upperRightFront = Vector3.Transform(vecRightUpperFront, m);
			Vector4 upperRightBack = Vector3.Transform(vecRightUpperBack, m);
			_vecLeftLowerFront.X = Min(new float[]
			{
				lowerLeftFront.X,
				lowerLeftBack.X,
				upperLeftFront.X,
				upperLeftBack.X,
				lowerRightFront.X,
				lowerRightBack.X,
				upperRightFront.X,
				upperRightBack.X
			});
			_vecLeftLowerFront.Y = Min(new float[]
			{
				lowerLeftFront.Y,
				lowerLeftBack.Y,
				upperLeftFront.Y,
				upperLeftBack.Y,
				lowerRightFront.Y,
				lowerRightBack.Y,
				upperRightFront.Y,
				upperRightBack.Y
			});
			_vecLeftLowerFront.Z = Min(new float[]
			{
				lowerLeftFront.Z,
				lowerLeftBack.Z,
				upperLeftFront.Z,
				upperLeftBack.Z,
				lowerRightFront.Z,
				lowerRightBack.Z,
				upperRightFront.Z,
				upperRightBack.Z
			});
			_vecRightUpperBack.X = Max(new float[]
			{
				lowerLeftFront.X,
				lowerLeftBack.X,
				upperLeftFront.X,
				upperLeftBack.X,
				lowerRightFront.X,
				lowerRightBack.X,
				upperRightFront.X,
				upperRightBack.X
			});
			_vecRightUpperBack.Y = Max(new float[]
			{
				lowerLeftFront.Y,
				lowerLeftBack.Y,
				upperLeftFront.Y,
				upperLeftBack.Y,
				lowerRightFront.Y,
				lowerRightBack.Y,
				upperRightFront.Y,
				upperRightBack.Y
			});
			_vecRightUpperBack.Z = Max(new float[]
			{
				lowerLeftFront.Z,
				lowerLeftBack.Z,
				upperLeftFront.Z,
				upperLeftBack.Z,
				lowerRightFront.Z,
				lowerRightBack.Z,
				upperRightFront.Z,
				upperRightBack.Z
			});
            #endregion
        }

        /// <summary>
        /// Projects the box onto plane p as a BoundingBox2D. Left and top come from the lower
        /// corner's first and second axis of the plane, and Width and Height from the extents on
        /// those axes. For XZ, a box from (1,2,3) to (4,6,9) gives left 1, top 3, Width 3 and
        /// Height 6. An empty box returns BoundingBox2D.EMTPY, and a plane outside the three cases
        /// returns the new BoundingBox2D with none of these fields set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundingBox2D GetRectangle(CoordinateSystemPlane p)
        {
            if (IsEmpty())
            {
                return BoundingBox2D.EMTPY;
            }
            BoundingBox2D result = new BoundingBox2D();
            switch (p)
            {
                case CoordinateSystemPlane.YZ:
                    if (Debugger.IsAttached) Debugger.Break();
                    // For YZ, Y plays the horizontal role and Z the vertical one.
                    result.left = vecLeftLowerFront.Y;
                    result.top = vecLeftLowerFront.Z;
                    result.Height = Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Z);
                    result.Width = Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Y);
                    break;
                case CoordinateSystemPlane.XY:
                    result.left = vecLeftLowerFront.X;
                    result.top = vecLeftLowerFront.Y;
                    result.Height = Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Y);
                    // Width is this box's X extent, the horizontal axis for both the XY and XZ
                    // planes.
                    result.Width = Math.Abs(Width);
                    break;
                case CoordinateSystemPlane.XZ:
                    result.left = vecLeftLowerFront.X;
                    result.top = vecLeftLowerFront.Z;
                    result.Height = Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Z);
                    result.Width = Math.Abs(Width);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Passes the three angles on as yaw, pitch and roll for SlimMath's RotationYawPitchRoll,
        /// which takes radians and turns yaw about Y, pitch about X and roll about Z.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Rotate(float yaw, float pitch, float roll)
		{
            Rotate(new Vector3(yaw, pitch, roll));
		}

        /// <summary>
        /// Rotates the box about its own center and re-fits an axis-aligned box around the rotated
        /// corners, so in general the box grows. A 2 by 2 by 2 cube centered at the origin, yawed
        /// by 45 degrees, spans about 2.83 on X and Z afterwards, because a corner at (1, y, 1)
        /// moves to an X of about 1.414.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rotate(Vector3 rotation)
        {
            #region Rotate(Vector3 rotation)
            Matrix m;
            Matrix.RotationYawPitchRoll(rotation.X, rotation.Y, rotation.Z, out m);
            // TransformNormal applies only the matrix's rotation part, so each corner is made
            // relative to vecCenter first and shifted back afterwards. All eight are computed
            // before any field changes, since vecCenter and the corner properties read the stored
            // corners.
            Vector3 lowerLeftFront = vecCenter + Vector3.TransformNormal(vecLeftLowerFront - vecCenter, m);
            Vector3 lowerLeftBack = vecCenter + Vector3.TransformNormal(vecLeftLowerBack - vecCenter, m);
            Vector3 upperLeftFront = vecCenter + Vector3.TransformNormal(vecLeftUpperFront - vecCenter, m);
            Vector3 upperLeftBack = vecCenter + Vector3.TransformNormal(vecLeftUpperBack - vecCenter, m);
            Vector3 lowerRightFront = vecCenter + Vector3.TransformNormal(vecRightLowerFront - vecCenter, m);
            Vector3 lowerRightBack = vecCenter + Vector3.TransformNormal(vecRightLowerBack - vecCenter, m);
            Vector3 upperRightFront = vecCenter + Vector3.TransformNormal(vecRightUpperFront - vecCenter, m);
            Vector3 upperRightBack = vecCenter + Vector3.TransformNormal(vecRightUpperBack - vecCenter, m);
            _vecLeftLowerFront.X = Min(new float[]
            {
                lowerLeftFront.X,
                lowerLeftBack.X,
                upperLeftFront.X,
                upperLeftBack.X,
                lowerRightFront.X,
                lowerRightBack.X,
                upperRightFront.X,
                upperRightBack.X
            });
            _vecLeftLowerFront.Y = Min(new float[]
            {lowerLeftFront.Y,
            lowerLeftBack.Y,
            upperLeftFront.Y,
            upperLeftBack.Y,
            lowerRightFront.Y,
            lowerRightBack.Y,
            upperRightFront.Y,
            upperRightBack.Y
            });
            _vecLeftLowerFront.Z = Min(new float[]
            {
                lowerLeftFront.Z,
                lowerLeftBack.Z,
                upperLeftFront.Z,
                upperLeftBack.Z,
                lowerRightFront.Z,
                lowerRightBack.Z,
                upperRightFront.Z,
                upperRightBack.Z
            });
            _vecRightUpperBack.X = Max(new float[]
            {
                lowerLeftFront.X,
                lowerLeftBack.X,
                upperLeftFront.X,
                upperLeftBack.X,
                lowerRightFront.X,
                lowerRightBack.X,
                upperRightFront.X,
                upperRightBack.X
            });
            _vecRightUpperBack.Y = Max(new float[]
            {
                lowerLeftFront.Y,
                lowerLeftBack.Y,
                upperLeftFront.Y,
                upperLeftBack.Y,
                lowerRightFront.Y,
                lowerRightBack.Y,
                upperRightFront.Y,
                upperRightBack.Y
            });
            _vecRightUpperBack.Z = Max(new float[]
            {
                lowerLeftFront.Z,
                lowerLeftBack.Z,
                upperLeftFront.Z,
                upperLeftBack.Z,
                lowerRightFront.Z,
                lowerRightBack.Z,
                upperRightFront.Z,
                upperRightBack.Z
            });  
            #endregion
        }

        /// <summary>
        /// Shrinks this box to its overlap with box, taking the larger lower bound and the smaller
        /// upper bound per axis: [0,4] on X intersected with [2,6] gives [2,4]. An empty box stays
        /// empty, and an empty argument makes this box empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Intersect(BoundingBox3D box)
        {
            #region Intersect(BoundingBox3D box)
            if (IsEmpty())
            {
                return;
            }
            else if (box.IsEmpty())
            {
                // Each read of Empty builds a separate NaN box; only its NaN corner values are
                // copied here.
                vecLeftLowerFront = Empty.vecLeftLowerFront;
                vecRightUpperBack = Empty.vecRightUpperBack;
                return;
            }
            // des is this under another name. The comparisons below read the current corners,
            // which stay unchanged until the final two assignments.
            BoundingBox3D des = this;
            Vector3 resLoc = new Vector3();
            Vector3 resUR = new Vector3();
            resLoc.X = (box.vecLeftLowerFront.X > des.vecLeftLowerFront.X) ? box.vecLeftLowerFront.X : des.vecLeftLowerFront.X;
            resUR.X = (box.vecRightUpperBack.X < des.vecRightUpperBack.X) ? box.vecRightUpperBack.X : des.vecRightUpperBack.X;

            resLoc.Y = (box.vecLeftLowerFront.Y > des.vecLeftLowerFront.Y) ? box.vecLeftLowerFront.Y : des.vecLeftLowerFront.Y;
            resUR.Y = (box.vecRightUpperBack.Y < des.vecRightUpperBack.Y) ? box.vecRightUpperBack.Y : des.vecRightUpperBack.Y;

            resLoc.Z = (box.vecLeftLowerFront.Z > des.vecLeftLowerFront.Z) ? box.vecLeftLowerFront.Z : des.vecLeftLowerFront.Z;
            resUR.Z = (box.vecRightUpperBack.Z < des.vecRightUpperBack.Z) ? box.vecRightUpperBack.Z : des.vecRightUpperBack.Z;

            if (resLoc.X > resUR.X)
                resUR.X = resLoc.X = float.NaN;
            if (resLoc.Y > resUR.Y)
                resUR.X = resLoc.X = float.NaN;
            if (resLoc.Z > resUR.Z)
                resUR.X = resLoc.X = float.NaN;

            vecLeftLowerFront = resLoc;
            vecRightUpperBack = resUR; 
            #endregion
        }

        /// <summary>
        /// Grows this box to cover box, taking the smaller lower bound and the larger upper bound
        /// per axis. The result also covers any gap between the two, so [0,1] and [3,5] on X give
        /// [0,5]. An empty argument leaves this box unchanged, and an empty this takes a copy of
        /// box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Union(BoundingBox3D box)
        {
            #region Union(BoundingBox3D box)
            if (box.IsEmpty())
            {
                return;
            }
            else if (IsEmpty())
            {
                vecLeftLowerFront = box.vecLeftLowerFront;
                vecRightUpperBack = box.vecRightUpperBack;
                return;
            }
            BoundingBox3D des = this;
            Vector3 resLoc = new Vector3();
            Vector3 resUR = new Vector3();
            resLoc.X = (box.vecLeftLowerFront.X < des.vecLeftLowerFront.X) ? box.vecLeftLowerFront.X : des.vecLeftLowerFront.X;
            resUR.X = (box.vecRightUpperBack.X > des.vecRightUpperBack.X) ? box.vecRightUpperBack.X : des.vecRightUpperBack.X;

            resLoc.Y = (box.vecLeftLowerFront.Y < des.vecLeftLowerFront.Y) ? box.vecLeftLowerFront.Y : des.vecLeftLowerFront.Y;
            resUR.Y = (box.vecRightUpperBack.Y > des.vecRightUpperBack.Y) ? box.vecRightUpperBack.Y : des.vecRightUpperBack.Y;

            resLoc.Z = (box.vecLeftLowerFront.Z < des.vecLeftLowerFront.Z) ? box.vecLeftLowerFront.Z : des.vecLeftLowerFront.Z;
            resUR.Z = (box.vecRightUpperBack.Z > des.vecRightUpperBack.Z) ? box.vecRightUpperBack.Z : des.vecRightUpperBack.Z;

            vecLeftLowerFront = resLoc;
            vecRightUpperBack = resUR;
            #endregion
        }

        /// <summary>
        /// Grows this box to include the model position of loc. On an empty box both corners become
        /// that point, giving a zero-size box that is no longer empty, so repeated calls yield the
        /// bounds of a set of points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Union(Location loc)
        {
            #region Union(Location loc)
            if (IsEmpty())
            {
                vecLeftLowerFront = loc.Model;
                vecRightUpperBack = loc.Model;
                return;
            }
            BoundingBox3D des = this;
            Vector3 resLoc = new Vector3();
            Vector3 resUR = new Vector3();
            // On each axis only the bound the point lies beyond moves; a point inside the box
            // leaves it unchanged.
            resLoc.X = (loc.Model.X < des.vecLeftLowerFront.X) ? loc.Model.X : des.vecLeftLowerFront.X;
            resUR.X = (loc.Model.X > des.vecRightUpperBack.X) ? loc.Model.X : des.vecRightUpperBack.X;

            resLoc.Y = (loc.Model.Y < des.vecLeftLowerFront.Y) ? loc.Model.Y : des.vecLeftLowerFront.Y;
            resUR.Y = (loc.Model.Y > des.vecRightUpperBack.Y) ? loc.Model.Y : des.vecRightUpperBack.Y;

            resLoc.Z = (loc.Model.Z < des.vecLeftLowerFront.Z) ? loc.Model.Z : des.vecLeftLowerFront.Z;
            resUR.Z = (loc.Model.Z > des.vecRightUpperBack.Z) ? loc.Model.Z : des.vecRightUpperBack.Z;

            vecLeftLowerFront = resLoc;
            vecRightUpperBack = resUR;
            #endregion
        }

        /// <summary>
        /// Goes through the static Intersect. It sets disjoint axes to NaN, and that
        /// NaN is what reports false. Example: X in [0,1] and [2,3] gives lower 2 and upper 1, so
        /// the result is empty. Boxes that only touch share a face of zero width and count as
        /// intersecting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersects(BoundingBox3D box)
        {
            if (BoundingBox3D.Intersect(this, box).IsEmpty())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shifts both corners by vec and keeps the size. An empty box stays empty, because NaN
        /// plus any value is NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Move(Vector3 vec)
        {
            vecRightUpperBack += vec;
            vecLeftLowerFront += vec;
        }

        /// <summary>
        /// True when any of the six corner components is NaN. The first two checks return early,
        /// and the nested tests reach the final IsNaN only when the other five components are
        /// numbers; every other path ends in true. Infinite values and zero-size boxes count as
        /// non-empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEmpty()
        {
            float coordinate;
            coordinate = vecLeftLowerFront.X;
            if (float.IsNaN(coordinate))
            {
                return true;
            }
            coordinate = vecLeftLowerFront.Y;
            if (float.IsNaN(coordinate))
            {
                return true;
            }
            coordinate = vecLeftLowerFront.Z;
            if (!float.IsNaN(coordinate))
            {
                coordinate = vecRightUpperBack.X;
                if (!float.IsNaN(coordinate))
                {
                    coordinate = vecRightUpperBack.Y;
                    if (!float.IsNaN(coordinate))
                    {
                        coordinate = vecRightUpperBack.Z;
                        return float.IsNaN(coordinate);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Scales the box about its center by multiplying each corner's offset from the center per
        /// axis. A box from 0 to 4 on X, centered at 2 and scaled by 2 on X, then runs from -2 to
        /// 6. Both offsets come from one center read, taken before either corner is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Scale(float X, float Y, float Z)
        {
            Vector3 center = vecCenter;
			Vector3 lowerFront = vecLeftLowerFront - center;
			Vector3 upperBack = vecRightUpperBack - center;
			Matrix m;
            Matrix.Scaling(X, Y, Z, out m);
			lowerFront = (Vector3)Vector3.Transform(lowerFront, m);
			upperBack = (Vector3)Vector3.Transform(upperBack, m);
			vecLeftLowerFront = lowerFront + center;
			vecRightUpperBack = upperBack + center;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Scale(Vector3 scale)
        {
            Scale(scale.X, scale.Y, scale.Z);
        }

        /// <summary>
        /// An inclusive test, so a point lying on a face counts as inside. An empty box contains
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInBox(Vector3 vecPos)
        {
            if (IsEmpty())
                return false;
            if (vecPos.X < vecLeftLowerFront.X || vecPos.Y < vecLeftLowerFront.Y || vecPos.Z < vecLeftLowerFront.Z || vecPos.X > vecRightUpperBack.X || vecPos.Y > vecRightUpperBack.Y || vecPos.Z > vecRightUpperBack.Z)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tests a 2D point on plane p by starting from the center and replacing the plane's two
        /// axes with vecPos. The third axis therefore always lies inside a non-empty box, and only
        /// the in-plane bounds decide. For YZ, vecPos.X maps to Y and vecPos.Y to Z. A plane
        /// outside the three cases tests the center itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInBox(Vector2 vecPos, CoordinateSystemPlane p)
        {
            Vector3 test = vecCenter;
            switch (p)
            {
                case CoordinateSystemPlane.YZ:
                    test.Y = vecPos.X;
                    test.Z = vecPos.Y;
                    break;
                case CoordinateSystemPlane.XY:
                    test.X = vecPos.X;
                    test.Y = vecPos.Y;
                    break;
                case CoordinateSystemPlane.XZ:
                    test.X = vecPos.X;
                    test.Z = vecPos.Y;
                    break;
            }
            return IsInBox(test);
        }

        /// <summary>
        /// Builds a SlimMath Ray from start and dir and hands it to the Ray overload, after its own
        /// empty check returns false for an empty box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RayIntersects(Vector3 start, Vector3 dir)
        {
            if (IsEmpty())
                return false;
            Ray ray;
            ray.Position = start;
            ray.Direction = dir;
            return RayIntersects(ray);
        }

        /// <summary>
        /// Converts the corners to a SlimMath BoundingBox, with the lower corner as Minimum and the
        /// upper as Maximum, and returns that box's ray test. An empty box returns false without
        /// building one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RayIntersects(Ray ray)
		{
            if (IsEmpty())
                return false;

            var test = new BoundingBox(vecLeftLowerFront, vecRightUpperBack);
            test.Contains(ref ray.Position);
            return test.Intersects(ref ray);

		}

        /// <summary>
        /// Converts each corner separately from model to geo space through Location, then packs the
        /// two geo points into a SlimMath BoundingBox with the lower corner as Minimum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundingBox ToBBoxInGeoCoordinates()
        {
            return new BoundingBox(new Location(vecLeftLowerFront).Geo.ToVector3(), new Location(vecRightUpperBack).Geo.ToVector3());
        }

        /// <summary>
        /// Performs the same fitting as the instance Transform, but on a copy made with the copy
        /// constructor, so box itself is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBox3D Transform(BoundingBox3D box, Matrix m)
        {
            #region Transform(BoundingBox3D box, Matrix m)
            BoundingBox3D des = new BoundingBox3D(box);
            // All eight corners are taken from the copy before any of its fields are overwritten,
            // for the same reason as in the instance method.
            Vector4 lowerLeftFront = Vector3.Transform(des.vecLeftLowerFront, m);
            Vector4 lowerLeftBack = Vector3.Transform(des.vecLeftLowerBack, m);
            Vector4 upperLeftFront = Vector3.Transform(des.vecLeftUpperFront, m);
            Vector4 upperLeftBack = Vector3.Transform(des.vecLeftUpperBack, m);
            Vector4 lowerRightFront = Vector3.Transform(des.vecRightLowerFront, m);
            Vector4 lowerRightBack = Vector3.Transform(des.vecRightLowerBack, m);
            Vector4 upperRightFront = Vector3.Transform(des.vecRightUpperFront, m);
            Vector4 upperRightBack = Vector3.Transform(des.vecRightUpperBack, m);

            des._vecLeftLowerFront.X = Min(new float[]
            {
                lowerLeftFront.X,
                lowerLeftBack.X,
                upperLeftFront.X,
                upperLeftBack.X,
                lowerRightFront.X,
                lowerRightBack.X,
                upperRightFront.X,
                upperRightBack.X
            });
            des._vecLeftLowerFront.Y = Min(new float[]
            {lowerLeftFront.Y,
            lowerLeftBack.Y,
            upperLeftFront.Y,
            upperLeftBack.Y,
            lowerRightFront.Y,
            lowerRightBack.Y,
            upperRightFront.Y,
            upperRightBack.Y
            });
            des._vecLeftLowerFront.Z = Min(new float[]
            {
                lowerLeftFront.Z,
                lowerLeftBack.Z,
                upperLeftFront.Z,
                upperLeftBack.Z,
                lowerRightFront.Z,
                lowerRightBack.Z,
                upperRightFront.Z,
                upperRightBack.Z
            });
            des._vecRightUpperBack.X = Max(new float[]
            {
                lowerLeftFront.X,
                lowerLeftBack.X,
                upperLeftFront.X,
                upperLeftBack.X,
                lowerRightFront.X,
                lowerRightBack.X,
                upperRightFront.X,
                upperRightBack.X
            });
            des._vecRightUpperBack.Y = Max(new float[]
            {
                lowerLeftFront.Y,
                lowerLeftBack.Y,
                upperLeftFront.Y,
                upperLeftBack.Y,
                lowerRightFront.Y,
                lowerRightBack.Y,
                upperRightFront.Y,
                upperRightBack.Y
            });
            des._vecRightUpperBack.Z = Max(new float[]
            {
                lowerLeftFront.Z,
                lowerLeftBack.Z,
                upperLeftFront.Z,
                upperLeftBack.Z,
                lowerRightFront.Z,
                lowerRightBack.Z,
                upperRightFront.Z,
                upperRightBack.Z
            });
            return des; 
            #endregion
        }

        /// <summary>
        /// Does not test for empty inputs. A NaN component in a makes both comparisons false, so
        /// b's value is taken. Any axis with no overlap is then marked as NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBox3D Intersect(BoundingBox3D a, BoundingBox3D b)
        {
            Vector3 resLoc = new Vector3();
            Vector3 resUR = new Vector3();
            resLoc.X = (a.vecLeftLowerFront.X > b.vecLeftLowerFront.X) ? a.vecLeftLowerFront.X : b.vecLeftLowerFront.X;
            resUR.X = (a.vecRightUpperBack.X < b.vecRightUpperBack.X) ? a.vecRightUpperBack.X : b.vecRightUpperBack.X;

            resLoc.Y = (a.vecLeftLowerFront.Y > b.vecLeftLowerFront.Y) ? a.vecLeftLowerFront.Y : b.vecLeftLowerFront.Y;
            resUR.Y = (a.vecRightUpperBack.Y < b.vecRightUpperBack.Y) ? a.vecRightUpperBack.Y : b.vecRightUpperBack.Y;

            resLoc.Z = (a.vecLeftLowerFront.Z > b.vecLeftLowerFront.Z) ? a.vecLeftLowerFront.Z : b.vecLeftLowerFront.Z;
            resUR.Z = (a.vecRightUpperBack.Z < b.vecRightUpperBack.Z) ? a.vecRightUpperBack.Z : b.vecRightUpperBack.Z;

            if (resLoc.X > resUR.X)
                resUR.X = resLoc.X = float.NaN;
            if (resLoc.Y > resUR.Y)
                resUR.Y = resLoc.Y = float.NaN;
            if (resLoc.Z > resUR.Z)
                resUR.Z = resLoc.Z = float.NaN;

            // The result goes through the two-vector constructor, which sorts the corners per axis
            // once more.
            return new BoundingBox3D(resLoc, resUR);
        }

        /// <summary>
        /// Builds the covering box of a and b with no empty check. Because comparisons with NaN are
        /// false, a NaN component in a yields b's value, while a NaN in b is carried into the
        /// result. So Union(Empty, b) gives b's corners, while Union(a, Empty) comes out all NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBox3D Union(BoundingBox3D a, BoundingBox3D b)
        {
            Vector3 resLoc = new Vector3();
            Vector3 resUR = new Vector3();
            resLoc.X = (a.vecLeftLowerFront.X < b.vecLeftLowerFront.X) ? a.vecLeftLowerFront.X : b.vecLeftLowerFront.X;
            resUR.X = (a.vecRightUpperBack.X > b.vecRightUpperBack.X) ? a.vecRightUpperBack.X : b.vecRightUpperBack.X;

            resLoc.Y = (a.vecLeftLowerFront.Y < b.vecLeftLowerFront.Y) ? a.vecLeftLowerFront.Y : b.vecLeftLowerFront.Y;
            resUR.Y = (a.vecRightUpperBack.Y > b.vecRightUpperBack.Y) ? a.vecRightUpperBack.Y : b.vecRightUpperBack.Y;

            resLoc.Z = (a.vecLeftLowerFront.Z < b.vecLeftLowerFront.Z) ? a.vecLeftLowerFront.Z : b.vecLeftLowerFront.Z;
            resUR.Z = (a.vecRightUpperBack.Z > b.vecRightUpperBack.Z) ? a.vecRightUpperBack.Z : b.vecRightUpperBack.Z;

            return new BoundingBox3D(resLoc, resUR);
        }

        /// <summary>
        /// Boxes are equal when each pair of corners lies within 0.001 model units of each other,
        /// measured as straight-line distance. A box with NaN corners is empty, and equals only
        /// another empty box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (!(obj is BoundingBox3D))
			{
				return false;
			}
			if (IsEmpty() || ((BoundingBox3D)obj).IsEmpty())
			{
				return IsEmpty() && ((BoundingBox3D)obj).IsEmpty();
			}
			if ((vecLeftLowerFront - ((BoundingBox3D)obj).vecLeftLowerFront).Length() > 0.001f)
			{
				return false;
			}
			if ((vecRightUpperBack - ((BoundingBox3D)obj).vecRightUpperBack).Length() > 0.001f)
			{
				return false;
			}
			return true;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return vecLeftLowerFront.GetHashCode() * vecRightUpperBack.GetHashCode();
        }

        /// <summary>
        /// Shows the lower corner, then the Width, Height and Depth extents; Height and Depth
        /// follow Location.UpAxis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return "(" + vecLeftLowerFront.X + "," + vecLeftLowerFront.Y + "," + vecLeftLowerFront.Z + ") W" + Width + " H" + Height + " D" + Depth + ")";
        }

        /// <summary>
        /// Writes the geo form of the lower corner, then the upper corner, joined by a comma, in
        /// the lower-then-upper order the string constructor expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToSerializeString()
        {
            return LeftLowerFront.Geo + "," + RightUpperBack.Geo;
        }

        /// <summary>
        /// Returns an independent box through the copy constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object Clone()
		{
			return new BoundingBox3D(this);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        /// <summary>
        /// Maps the lower corner to Minimum and the upper corner to Maximum with no reordering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator BoundingBox(BoundingBox3D value)
        {
            return new BoundingBox(value.vecLeftLowerFront, value.vecRightUpperBack);
        }

        /// <summary>
        /// Goes through the sorting constructor, so Minimum and Maximum may arrive in either order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator BoundingBox3D(BoundingBox value)
        {
            return new BoundingBox3D(value.Minimum, value.Maximum);
        }

        /// <summary>
        /// Wraps the model-space center in a Location. Setting it moves the box so that its center
        /// lands on value.Model, keeping its size.
        /// </summary>
        public Location Center
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new Location(vecCenter);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				vecCenter = value.Model;
			}
		}
 
        /// <summary>
        /// Read-only alias for vecCenter.
        /// </summary>
        public Vector3 CenterVector
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return vecCenter;
            }
        }
 
        /// <summary>
        /// These Location corner properties wrap the matching vec properties below, each built
        /// fresh from the two stored corners on every read.
        /// </summary>
        public Location LeftUpperBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecLeftUpperBack);
            }
        }

        public Location LeftUpperFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecLeftUpperFront);
            }
        }

        public Location LeftLowerBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecLeftLowerBack);
            }
        }
 
        /// <summary>
        /// The setter writes the stored lower corner directly, with no sorting against the upper
        /// one. A caller must keep it at or below RightUpperBack on every axis, because Intersect,
        /// Union and IsInBox compare the corners as given.
        /// </summary>
        public Location LeftLowerFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecLeftLowerFront);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                vecLeftLowerFront = value.Model;
            }
        }
 
        /// <summary>
        /// The setter writes the stored upper corner directly, under the same ordering rule as
        /// LeftLowerFront.
        /// </summary>
        public Location RightUpperBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecRightUpperBack);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                vecRightUpperBack = value.Model;
            }
        }
 
        public Location RightUpperFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecRightUpperFront);
            }
        }
 
        public Location RightLowerBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Location(vecRightLowerBack);
            }
        }

        public Location RightLowerFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
				return new Location(vecRightLowerFront);
            }
        }

        /// <summary>
        /// Lists the eight corners as left-then-right pairs, in the order lower front, lower back,
        /// upper front and upper back. The eight points are distinct for either value of
        /// Location.UpAxis.
        /// </summary>
        internal List<Vector3> Vertices
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new List<Vector3>
				{
					vecLeftLowerFront,
					vecRightLowerFront,
					vecLeftLowerBack,
					vecRightLowerBack,
					vecLeftUpperFront,
					vecRightUpperFront,
					vecLeftUpperBack,
					vecRightUpperBack
				};
			}
		}

        /// <summary>
        /// Extent along the up axis: Y when Location.UpAxis is Y, otherwise Z. The setter keeps the
        /// center on that axis and places the bounds half the value to either side, so center 5 and
        /// value 4 give 3 to 7. The center is read once before the writes, because changing one
        /// corner would shift vecCenter.
        /// </summary>
        public float Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					return Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Y);
				}
				return Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Z);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Vector3 center = vecCenter;
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					_vecLeftLowerFront.Y = center.Y - value / 2f;
					_vecRightUpperBack.Y = center.Y + value / 2f;
					return;
				}
				_vecLeftLowerFront.Z = center.Z - value / 2f;
				_vecRightUpperBack.Z = center.Z + value / 2f;
			}
		}

        /// <summary>
        /// Extent on X, regardless of UpAxis. The setter resizes around the center the same way
        /// Height does.
        /// </summary>
        public float Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).X);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Vector3 center = vecCenter;
                _vecLeftLowerFront.X = center.X - value / 2f;
                _vecRightUpperBack.X = center.X + value / 2f;
            }
        }

		/// <summary>
		/// Extent on the horizontal axis that is not X: Z when Y is up, otherwise Y. The setter
		/// resizes around the center like Height.
		/// </summary>
		public float Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					return Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Z);
				}
				return Math.Abs((float)(vecLeftLowerFront - vecRightUpperBack).Y);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Vector3 center = vecCenter;
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					_vecLeftLowerFront.Z = center.Z - value / 2f;
					_vecRightUpperBack.Z = center.Z + value / 2f;
					return;
				}
				_vecLeftLowerFront.Y = center.Y - value / 2f;
				_vecRightUpperBack.Y = center.Y + value / 2f;
			}
		}

        /// <summary>
        /// Distance from the center to the upper corner, which is half the box's space diagonal: a
        /// 2 by 2 by 2 box gives the square root of 3, about 1.732.
        /// </summary>
        public float SphereRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (vecCenter - vecRightUpperBack).Length();
            }
        }
 
        public Vector3 vecCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Midpoint of the two stored corners, computed as the lower corner plus half the
                // difference.
                return vecLeftLowerFront + Vector3.Multiply(vecRightUpperBack - vecLeftLowerFront, 0.5f);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Both offsets are taken before either corner is written. Reading vecCenter after
                // the lower corner had moved would give a shifted center and distort the box.
                Vector3 lowerLeftFrontOffs = vecLeftLowerFront - vecCenter;
                Vector3 rightUpperBackOffs = vecRightUpperBack - vecCenter;
                vecLeftLowerFront = lowerLeftFrontOffs + value;
                vecRightUpperBack = rightUpperBackOffs + value;
            }
        }

        /// <summary>
        /// Plain accessor. Component writes use _vecLeftLowerFront instead, because this property
        /// returns a copy of the struct.
        /// </summary>
        public Vector3 vecLeftLowerFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vecLeftLowerFront;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vecLeftLowerFront = value;
            }
        }
 
        /// <summary>
        /// The point (upper X, lower Y, lower Z), the same for either up axis.
        /// </summary>
        public Vector3 vecRightLowerFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Vector3(vecRightUpperBack.X, vecLeftLowerFront.Y, vecLeftLowerFront.Z);
            }
        }
 
        /// <summary>
        /// Takes the upper bound on the back axis, Z when Y is up and Y otherwise, with X and the
        /// up axis at their lower bounds.
        /// </summary>
        public Vector3 vecLeftLowerBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					return new Vector3(vecLeftLowerFront.X, vecLeftLowerFront.Y, vecRightUpperBack.Z);
				}
				return new Vector3(vecLeftLowerFront.X, vecRightUpperBack.Y, vecLeftLowerFront.Z);
			}
        }
 
        /// <summary>
        /// Like vecLeftLowerBack, but with X at its upper bound.
        /// </summary>
        public Vector3 vecRightLowerBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					return new Vector3(vecRightUpperBack.X, vecLeftLowerFront.Y, vecRightUpperBack.Z);
				}
				return new Vector3(vecRightUpperBack.X, vecRightUpperBack.Y, vecLeftLowerFront.Z);
			}
        }
 
        /// <summary>
        /// Takes the upper bound on the up axis, Y or Z, with X and the back axis at their lower
        /// bounds.
        /// </summary>
        public Vector3 vecLeftUpperFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					return new Vector3(vecLeftLowerFront.X, vecRightUpperBack.Y, vecLeftLowerFront.Z);
				}
				return new Vector3(vecLeftLowerFront.X, vecLeftLowerFront.Y, vecRightUpperBack.Z);
			}
        }
 
        /// <summary>
        /// Like vecLeftUpperFront, but with X at its upper bound.
        /// </summary>
        public Vector3 vecRightUpperFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				if (Location.UpAxis == CoordinateSystemAxis.Y)
				{
					return new Vector3(vecRightUpperBack.X, vecRightUpperBack.Y, vecLeftLowerFront.Z);
				}
				return new Vector3(vecRightUpperBack.X, vecLeftLowerFront.Y, vecRightUpperBack.Z);
			}
        }
 
        /// <summary>
        /// The point (lower X, upper Y, upper Z). It is the left upper back corner whichever of Y
        /// or Z is up, since the up and back axes between them take Y and Z.
        /// </summary>
        public Vector3 vecLeftUpperBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Vector3(vecLeftLowerFront.X, vecRightUpperBack.Y, vecRightUpperBack.Z);
            }
        }
 
        /// <summary>
        /// Plain accessor for the upper corner. Component writes go through _vecRightUpperBack for
        /// the same struct-copy reason.
        /// </summary>
        public Vector3 vecRightUpperBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vecRightUpperBack;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vecRightUpperBack = value;
            }
        }
	}
}
