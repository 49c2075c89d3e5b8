/*
 * Holds a 3D point or vector as three decimal fields and implements IVertex, so the same values
 * can feed the geometry helpers here. Constructors take decimal, double or float values, another
 * IVertex, a double vector or a text triple. ToCoordinate, ToVector3 and ToVector3d hand the
 * values back out as double or float types. Operators build new instances, while static helpers
 * such as Add, Mult, Normalize and the transforms overwrite the IVertex passed to them. Which
 * matrix transform actually runs depends on the CoreSwitch.DEBUG_BIM360 flag.
 */
namespace Shared.Geo.Common {
    using System;
    using System.Globalization;
    using GeoAPI.Geometries;
    using Shared.Core;
    using Shared.Core.MatrixMath.GeneralMatrix;
    using Shared.Geo.Interfaces;
    using Vector3d = SlimMath.Vector3d;
    using Vector3 = SharpDX.Vector3;
    [Serializable]
    public struct GeoVector3 : IVertex, IEquatable<IVertex> {
        /// <summary>
        /// All three components are zero, the same value as default(GeoVector3), so IsEmpty is true
        /// for both.
        /// </summary>
        public static readonly GeoVector3 Empty = new GeoVector3(0f, 0f, 0f);
        private decimal xValue;
        private decimal yValue;
        private decimal zValue;

        public decimal X {
            get {
                return xValue;
            }
            set {
                xValue = value;
            }
        }

        public decimal Y {
            get {
                return yValue;
            }
            set {
                yValue = value;
            }
        }

        public decimal Z {
            get {
                return zValue;
            }
            set {
                zValue = value;
            }
        }

        /// <summary>
        /// Copies the three components, so a null copy throws NullReferenceException on the first
        /// read.
        /// </summary>
        public GeoVector3(IVertex copy) : this() {
            X = copy.X;
            Y = copy.Y;
            Z = copy.Z;
        }

        /// <summary>
        /// CoreTools.GetDecimals splits the text into three decimals. When bChangeYZ is true, the
        /// second number goes to Z and the third to Y, the same swap that ToString(true) applies
        /// when writing.
        /// </summary>
        public GeoVector3(string strVec, bool bChangeYZ) : this() {
            decimal x = decimal.Zero, y = decimal.Zero, z = decimal.Zero;
            CoreTools.GetDecimals(strVec, ref x, ref y, ref z, true);
            this.X = x;
            if (!bChangeYZ) {
                Y = y;
                Z = z;
            } else {
                Z = y;
                Y = z;
            }
        }

        /// <summary>
        /// Casting a double or float to decimal throws OverflowException for NaN, infinity or
        /// magnitudes beyond the decimal range, so every input must be finite and in range.
        /// </summary>
        public GeoVector3(double x, double y, double z) : this() {
            X = (decimal)x;
            Y = (decimal)y;
            Z = (decimal)z;
        }

        /// <summary>
        /// Takes over a double vector (the navigation nodes keep their positions so).
        /// </summary>
        public GeoVector3(Vector3d vec) : this(vec.X, vec.Y, vec.Z) {
        }

        public GeoVector3(decimal x, decimal y, decimal z) : this() {
            X = x;
            Y = y;
            Z = z;
        }

        public GeoVector3(float x, float y, float z) : this() {
            X = (decimal)x;
            Y = (decimal)y;
            Z = (decimal)z;
        }

        public bool IsEmpty() {
            return X == decimal.Zero && Y == decimal.Zero && Z == decimal.Zero;
        }

        /// <summary>
        /// Converts to double, so values with more than about 15 significant digits lose precision.
        /// </summary>
        public Coordinate ToCoordinate() {
            return new CoordinateZ((double)X, (double)Y, (double)Z);
        }

        /// <summary>
        /// A float keeps only about 7 significant digits, so the fractional part of a large
        /// coordinate is rounded.
        /// </summary>
        public Vector3 ToVector3() {
            return new Vector3((float)X, (float)Y, (float)Z);
        }

        public Vector3d ToVector3d() {
            return new Vector3d((double)X, (double)Y, (double)Z);
        }

        /// <summary>
        /// Any IVertex implementation with equal components counts as equal, not only another
        /// GeoVector3; any other object returns false.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && typeof(IVertex).IsAssignableFrom(obj.GetType()) && Equals((IVertex)obj);
        }

        /// <summary>
        /// Combines the three component hashes with the multiplier 29, so vectors with swapped
        /// components usually hash differently.
        /// </summary>
        public override int GetHashCode() {
            int hashCode = X.GetHashCode();
            hashCode = hashCode * 29 + Y.GetHashCode();
            hashCode = hashCode * 29 + Z.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Compares exact decimal values and stops at the first difference. There is no tolerance,
        /// so 0.1 and 0.1000001 are unequal, while 1.0 and 1.00 are equal.
        /// </summary>
        public bool Equals(IVertex vertex) {
            if (X != vertex.X) {
                return false;
            }

            if (Y != vertex.Y) {
                return false;
            }

            if (Z != vertex.Z) {
                return false;
            }

            return true;
        }

        public override string ToString() {
            return ToString(false);
        }

        public string ToString(string format) {
            return ToString(false, format);
        }

        public string ToString(bool bChangeXY) {
            return ToString(bChangeXY, "F4");
        }

        /// <summary>
        /// Joins the components with "; " in invariant culture. The default format F4 prints (1,
        /// 2.5, -3) as "1.0000; 2.5000; -3.0000", and bChangeXY true writes Z before Y.
        /// </summary>
        public string ToString(bool bChangeXY, string format) {
            string str;
            if (!bChangeXY)
                str = X.ToString(format, CultureInfo.InvariantCulture) + "; " + Y.ToString(format, CultureInfo.InvariantCulture) + "; " + Z.ToString(format, CultureInfo.InvariantCulture);
            else
                str = X.ToString(format, CultureInfo.InvariantCulture) + "; " + Z.ToString(format, CultureInfo.InvariantCulture) + "; " + Y.ToString(format, CultureInfo.InvariantCulture);
            return str;
        }

        /// <summary>
        /// Formats with invariant culture and no fixed precision, so each value keeps the scale it
        /// carries; for example, 2.50 stays "2.50".
        /// </summary>
        public string ToStringXML() {
            return string.Format(CultureInfo.InvariantCulture, "<x>{0}</x><y>{1}</y><z>{2}</z>", X, Y, Z).Replace("<y>NaN</y>", "<y>0</y>");
        }

        /// <summary>
        /// Like every static helper taking IVertex, this changes the object passed in. A GeoVector3
        /// variable passed here is boxed as a copy, so the variable itself keeps its old values.
        /// </summary>
        public static void SwitchYZ(IVertex v) {
            decimal y = v.Y;
            v.Y = v.Z;
            v.Z = y;
        }

        /// <summary>
        /// Applies the first three rows of the matrix as a linear part plus the fourth column as
        /// translation, all in decimal, and changes v only when CoreSwitch.DEBUG_BIM360 is false.
        /// With an identity matrix and m[0,3]=10, the point (1,2,3) becomes (11,2,3).
        /// </summary>
        public static void TransformCoordinate(IVertex v, GeoMatrix m) {
            if (!CoreSwitch.DEBUG_BIM360) {
                decimal x = v.X;
                decimal y = v.Y;
                decimal z = v.Z;
                decimal newX = x * m.m[0, 0] + y * m.m[0, 1] + z * m.m[0, 2] + m.m[0, 3];
                decimal newY = x * m.m[1, 0] + y * m.m[1, 1] + z * m.m[1, 2] + m.m[1, 3];
                decimal newZ = x * m.m[2, 0] + y * m.m[2, 1] + z * m.m[2, 2] + m.m[2, 3];
                v.X = newX;
                v.Y = newY;
                v.Z = newZ;
            }
        }

        /// <summary>
        /// Uses the same affine formula in double arithmetic on a GeneralMatrix, but runs only when
        /// CoreSwitch.DEBUG_BIM360 is true. It changes the struct it is called on, so calling it on
        /// a copy leaves the original as it was.
        /// </summary>
        public void Transform(GeneralMatrix m) {
            if (!CoreSwitch.DEBUG_BIM360) {
                return;
            }

            double X = (double)this.X;
            double Y = (double)this.Y;
            double Z = (double)this.Z;
            double newX = X * m.Array[0][0] + Y * m.Array[0][1] + Z * m.Array[0][2] + m.Array[0][3];
            double newY = X * m.Array[1][0] + Y * m.Array[1][1] + Z * m.Array[1][2] + m.Array[1][3];
            double newZ = X * m.Array[2][0] + Y * m.Array[2][1] + Z * m.Array[2][2] + m.Array[2][3];
            this.X = (decimal)newX;
            this.Y = (decimal)newY;
            this.Z = (decimal)newZ;
        }

        /// <summary>
        /// Works like Transform but on any IVertex, again only when CoreSwitch.DEBUG_BIM360 is
        /// true. The round trip through double limits the result to double precision.
        /// </summary>
        public static void TransformCoordinate(IVertex v, GeneralMatrix m) {
            if (!CoreSwitch.DEBUG_BIM360) {
                return;
            }

            double x = (double)v.X;
            double y = (double)v.Y;
            double z = (double)v.Z;
            double newX = x * m.Array[0][0] + y * m.Array[0][1] + z * m.Array[0][2] + m.Array[0][3];
            double newY = x * m.Array[1][0] + y * m.Array[1][1] + z * m.Array[1][2] + m.Array[1][3];
            double newZ = x * m.Array[2][0] + y * m.Array[2][1] + z * m.Array[2][2] + m.Array[2][3];
            v.X = (decimal)newX;
            v.Y = (decimal)newY;
            v.Z = (decimal)newZ;
        }

        /// <summary>
        /// Drops Z and prints X and Y with four decimals each.
        /// </summary>
        public static string ToString2D(IVertex v) {
            return v.X.ToString("F4", CultureInfo.InvariantCulture) + "; " + v.Y.ToString("F4", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A lo, mid and hi of -1 set all 96 bits, so with the sign set and scale 0 each component
        /// equals decimal.MinValue. CreateMax gives decimal.MaxValue in the same way.
        /// </summary>
        public static IVertex CreateMin() {
            return new GeoVector3(new decimal(-1, -1, -1, true, 0), new decimal(-1, -1, -1, true, 0), new decimal(-1, -1, -1, true, 0));
        }

        public static IVertex CreateMax() {
            return new GeoVector3(new decimal(-1, -1, -1, false, 0), new decimal(-1, -1, -1, false, 0), new decimal(-1, -1, -1, false, 0));
        }

        /// <summary>
        /// Swaps X with Z for axis X, and Y with Z for both Y and Z; any other axis value leaves v
        /// unchanged. For example, (1,2,3) with axis Z becomes (1,3,2).
        /// </summary>
        public static void ChangeUpDirection(IVertex v, CoordinateSystemAxis axis) {
            switch (axis) {
                case CoordinateSystemAxis.X:
                    decimal x = v.X;
                    v.X = v.Z;
                    v.Z = x;
                    break;
                case CoordinateSystemAxis.Y:
                case CoordinateSystemAxis.Z:
                    decimal y = v.Y;
                    v.Y = v.Z;
                    v.Z = y;
                    break;
            }
        }

        /// <summary>
        /// Axis Z swaps Z with X and axis Y swaps Y with X; X or any other value keeps v as is. For
        /// example, (1,2,3) with axis Y becomes (2,1,3).
        /// </summary>
        public static void ChangeEastingDirection(IVertex v, CoordinateSystemAxis axis) {
            switch (axis) {
                case CoordinateSystemAxis.Z:
                    decimal z = v.Z;
                    v.Z = v.X;
                    v.X = z;
                    break;
                case CoordinateSystemAxis.Y:
                    decimal y = v.Y;
                    v.Y = v.X;
                    v.X = y;
                    break;
            }
        }

        /// <summary>
        /// Compares exact components of two GeoVector3 values; comparing with another IVertex type
        /// needs Equals.
        /// </summary>
        public static bool operator ==(GeoVector3 v1, GeoVector3 v2) {
            return v1.X == v2.X && v1.Y == v2.Y && v1.Z == v2.Z;
        }

        /// <summary>
        /// Returns, in radians, the arc cosine of the dot product over the product of lengths. For
        /// (1,0,0) and (0,1,0) the dot product is 0, giving about 1.5708. A zero-length vector
        /// makes the decimal division throw DivideByZeroException.
        /// </summary>
        public static decimal Angle(GeoVector3 v1, GeoVector3 v2) {
            return (decimal)Math.Acos((double)(v1 * v2 / (v1.Length() * v2.Length())));
        }

        public static double Angle_double(GeoVector3 v1, GeoVector3 v2) {
            return Math.Acos((double)(v1 * v2 / (v1.Length() * v2.Length())));
        }

        /// <summary>
        /// The factor is 180/π, so π/2 becomes about 90 degrees.
        /// </summary>
        public static decimal AngleDeg(GeoVector3 v1, GeoVector3 v2) {
            return Angle(v1, v2) * 57.2957795130823M;
        }

        /// <summary>
        /// Squares in decimal and takes the root in double, so components around 1e14 or larger can
        /// overflow the decimal sum and throw OverflowException.
        /// </summary>
        public decimal Length() {
            return (decimal)Math.Sqrt((double)(this.X * this.X + this.Y * this.Y + this.Z * this.Z));
        }

        public double Length_double() {
            return Math.Sqrt((double)(this.X * this.X + this.Y * this.Y + this.Z * this.Z));
        }

        public static bool operator !=(GeoVector3 v1, GeoVector3 v2) {
            return !(v1 == v2);
        }

        /// <summary>
        /// Each operator returns a new GeoVector3 boxed as IVertex and leaves both operands
        /// unchanged, unlike the static Add and Sub.
        /// </summary>
        public static IVertex operator +(GeoVector3 v1, IVertex v2) {
            return new GeoVector3(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
        }

        /// <summary>
        /// Adds the same scalar to all three components, so (1,2,3)+1 gives (2,3,4).
        /// </summary>
        public static IVertex operator +(GeoVector3 v1, decimal a) {
            return new GeoVector3(v1.X + a, v1.Y + a, v1.Z + a);
        }

        public static IVertex operator -(GeoVector3 v1, IVertex v2) {
            return new GeoVector3(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
        }

        public static IVertex operator *(GeoVector3 v1, decimal d) {
            return new GeoVector3(v1.X * d, v1.Y * d, v1.Z * d);
        }

        public static IVertex operator *(decimal d, GeoVector3 v1) {
            return v1 * d;
        }

        /// <summary>
        /// Dot product: (1,2,3)*(4,5,6) gives 4+10+18=32.
        /// </summary>
        public static decimal operator *(GeoVector3 v1, IVertex v2) {
            return v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
        }

        public static IVertex operator /(GeoVector3 v1, decimal d) {
            return new GeoVector3(v1.X / d, v1.Y / d, v1.Z / d);
        }

        /// <summary>
        /// Divides the scalar by each component, so 8 over (1,2,4) gives (8,4,2); any zero
        /// component throws DivideByZeroException.
        /// </summary>
        public static IVertex operator /(decimal d, GeoVector3 v1) {
            return new GeoVector3(d / v1.X, d / v1.Y, d / v1.Z);
        }

        /// <summary>
        /// Right-handed cross product: (1,0,0)×(0,1,0) gives (0,0,1).
        /// </summary>
        public static IVertex Cross(IVertex a, IVertex b) {
            return new GeoVector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Changes v in place and returns the same reference, so the caller's object is already
        /// modified when the result is used.
        /// </summary>
        public static IVertex Add(IVertex v, IVertex sumand) {
            v.X += sumand.X;
            v.Y += sumand.Y;
            v.Z += sumand.Z;
            return v;
        }

        public static IVertex Sub(IVertex v, IVertex sumand) {
            v.X -= sumand.X;
            v.Y -= sumand.Y;
            v.Z -= sumand.Z;
            return v;
        }

        /// <summary>
        /// Euclidean distance as a double; between (0,0,0) and (3,4,0) it returns 5.
        /// </summary>
        public static double Dist(IVertex v1, IVertex v2) {
            decimal dx = v1.X - v2.X;
            decimal dy = v1.Y - v2.Y;
            decimal dz = v1.Z - v2.Z;
            return Math.Sqrt((double)(dx * dx + dy * dy + dz * dz));
        }

        public static decimal Length(IVertex v) {
            return (decimal)Math.Sqrt((double)(v.X * v.X + v.Y * v.Y + v.Z * v.Z));
        }

        public static void Mult(IVertex v, decimal factor) {
            v.X *= factor;
            v.Y *= factor;
            v.Z *= factor;
        }

        /// <summary>
        /// A zero divisor throws on the first component before anything is assigned, so v stays
        /// unchanged.
        /// </summary>
        public static void Div(IVertex v, decimal divisor) {
            v.X /= divisor;
            v.Y /= divisor;
            v.Z /= divisor;
        }

        /// <summary>
        /// Scales v to unit length and reports success; for example, (3,4,0) becomes (0.6,0.8,0).
        /// Decimal squaring can round very small components to a zero length, so the vector is
        /// first multiplied by the fixed factor and measured again. If it is still zero, the method
        /// returns false with v already multiplied.
        /// </summary>
        public static bool Normalize(IVertex v) {
            decimal length = Length(v);
            if (length == decimal.Zero) {
                Mult(v, 134217728M);
                length = Length(v);
                if (length == decimal.Zero) {
                    return false;
                }
            }

            Div(v, length);
            return true;
        }

        /// <summary>
        /// Returns component-wise absolute values in a new vector and leaves the instance
        /// unchanged.
        /// </summary>
        public GeoVector3 abs() {
            return new GeoVector3(Math.Abs(X), Math.Abs(Y), Math.Abs(Z));
        }
    }
}
