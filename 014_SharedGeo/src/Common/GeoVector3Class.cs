/*
 * Holds a mutable three-component vertex with decimal coordinates and supplies vector arithmetic
 * over the IVertex interface. Operators return new GeoVector3Class instances and leave their
 * operands untouched. The static Add, Sub, Mult, Div, Normalize, ChangeUpDirection and
 * TransformCoordinate helpers instead overwrite the coordinates of the IVertex passed in. Several
 * members take a flag that swaps the Y and Z roles when reading or writing, so data in either axis
 * order can pass through the same code.
 */
using System;
using System.Globalization;
using Shared.Geo.Interfaces;
using Shared.Core;

namespace Shared.Geo.Common
{
    /// <summary> 
    /// This class represents a vector as in mathematics a coordinate as in map projections. 
    /// However decimal are used as base type.
    /// </summary>
    [Serializable]
    public class GeoVector3Class: Shared.Geo.Interfaces.IVertex, IEquatable<IVertex>
    {
        #region IVertex Member
        /// <summary>
        /// Backing fields for X, Y and Z; they are freely settable, so the same instance can be
        /// changed in place by the static helpers below.
        /// </summary>
        private decimal m_x;
        private decimal m_y;
        private decimal m_z;
        public decimal X
        {
            get { return m_x; }
            set { m_x = value;}
        }

        public decimal Y
        {
            get { return m_y;  }
            set { m_y = value; }
        }

        public decimal Z
        {
            get { return m_z; }
            set { m_z = value;}
        }
        #endregion

        #region Constructors

        
        public GeoVector3Class()
        {
        }

        public GeoVector3Class(string strVec) 
            : this(strVec, false)
        {}

        public GeoVector3Class(string strVec, bool bChangeYZ)
        {
            // Each coordinate starts at zero before CoreTools.GetDecimals fills them through ref.
            decimal x = 0.0M;
            decimal y = 0.0M;
            decimal z = 0.0M;
            CoreTools.GetDecimals(strVec, ref x, ref y, ref z, true);
            m_x = x;
            // With bChangeYZ set, parsed values (1, 2, 3) give X=1, Y=3, Z=2; otherwise they are
            // stored in order.
            if (!bChangeYZ)
            {
                m_y = y;
                m_z = z;
            }
            else
            {
                m_z = y;
                m_y = z;
            }
        }
        /// <summary>
        /// Constructor which sets the memeber variable with the correct values.
        /// </summary>
        /// <param name="x">x cooridnate - x-value.</param>
        /// <param name="y">y coordinate - y-value.</param>
        /// <param name="z">z coordinate - z-value.</param>
        public GeoVector3Class(decimal x, decimal y, decimal z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Multiplies v as the row vector [x y z 1] by the 4x4 matrix m.m and writes the result
        /// back into v, so row 3 of the matrix acts as the translation. For example, an identity
        /// matrix with m[3,0]=5 moves (1,2,3) to (6,2,3). With bChangeYZ, Y and Z are swapped on
        /// input and swapped back on output.
        /// </summary>
        public static void TransformCoordinate(IVertex v, GeoMatrix m, bool bChangeYZ)
        {
            // All three inputs are copied first because X is overwritten before Y and Z are
            // computed, and those still need the old X.
            decimal x = v.X;
            decimal y = bChangeYZ ? v.Z : v.Y;
            decimal z = bChangeYZ ? v.Y : v.Z;
            v.X = (m.m[0, 0] * x) + (m.m[1, 0] * y) + (m.m[2, 0] * z) + (m.m[3, 0] * 1);
            if (bChangeYZ)
            {
                v.Z = (m.m[0, 1] * x) + (m.m[1, 1] * y) + (m.m[2, 1] * z) + (m.m[3, 1] * 1);
                v.Y = (m.m[0, 2] * x) + (m.m[1, 2] * y) + (m.m[2, 2] * z) + (m.m[3, 2] * 1);
            }
            else
            {
                v.Y = (m.m[0, 1] * x) + (m.m[1, 1] * y) + (m.m[2, 1] * z) + (m.m[3, 1] * 1);
                v.Z = (m.m[0, 2] * x) + (m.m[1, 2] * y) + (m.m[2, 2] * z) + (m.m[3, 2] * 1);
            }
        }

        #endregion

        #region overriden methods

        public override bool Equals(object obj)
        {            
            // Accepts any IVertex implementation, not only GeoVector3Class, and compares it
            // component by component.
            return obj != null && typeof(IVertex).IsAssignableFrom(obj.GetType()) && Equals((IVertex)obj);
        }

        /// <summary>
        /// Combines the three coordinate hashes with factor 29. The hash changes whenever a
        /// coordinate changes, so a vertex used as a hash key must not be modified while stored.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = X.GetHashCode();
            hash = 29 * hash + Y.GetHashCode();
            hash = 29 * hash + Z.GetHashCode();
            return hash;        
        
        }

        #endregion
        #region IEquatable<IVertex> Member

        /// <summary>
        /// Exact decimal comparison with no tolerance, so 1.0000001 and 1.0 are different vertices.
        /// </summary>
        public bool Equals(IVertex vertex)
        {
            if ((object)vertex == null) return false;
            if (X != vertex.X) return false;
            if (Y != vertex.Y) return false;
            if (Z != vertex.Z) return false;
            return true;
        }

        #endregion

        #region public ToString() methods

        public override string ToString()
        {
            return ToString(false, "F5");
        }

        public string ToString(string format)
        {
            return ToString(false, format);
        }

        public string ToString(bool bChangeXY)
        {
            return ToString(bChangeXY, "F5");
        }

        /// <summary>
        /// Uses the invariant culture, so the decimal point is always "." and "," can separate
        /// fields. With the default "F5", (1, 2.5, 0) becomes "1.00000,2.50000,0.00000". When
        /// bChangeXY is true, Z is written before Y.
        /// </summary>
        public string ToString(bool bChangeXY, string format)
        {
            if (!bChangeXY)
                return X.ToString(format, CultureInfo.InvariantCulture) + "," + Y.ToString(format, CultureInfo.InvariantCulture) + "," + Z.ToString(format, CultureInfo.InvariantCulture);
            else
                return X.ToString(format, CultureInfo.InvariantCulture) + "," + Z.ToString(format, CultureInfo.InvariantCulture) + "," + Y.ToString(format, CultureInfo.InvariantCulture);
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Returns a vertex with every coordinate at decimal.MinValue. CreateMax returns one with
        /// every coordinate at decimal.MaxValue.
        /// </summary>
        public static IVertex CreateMin()
        {
            return new GeoVector3(decimal.MinValue, decimal.MinValue, decimal.MinValue);
        }

        public static IVertex CreateMax()
        {
            return new GeoVector3(decimal.MaxValue, decimal.MaxValue, decimal.MaxValue);
        }
                
        /// <summary>
        /// For axis X the X and Z values trade places, and for axis Z the Y and Z values trade
        /// places. Any other axis value leaves v unchanged.
        /// </summary>
        public static void ChangeUpDirection(IVertex v, CoordinateSystemAxis axis)
        {
            switch (axis)
            {
                case CoordinateSystemAxis.X:
                    decimal tempX = v.X;
                    v.X = v.Z;
                    v.Z = tempX;
                    break;
                case CoordinateSystemAxis.Z:
                    decimal temp = v.Y;
                    v.Y = v.Z;
                    v.Z = temp;
                    break;
            }

        }

        #endregion

        #region Operators

        /// <summary>
        /// == operator
        /// </summary>
        /// <param name="v1">First vertex.</param>
        /// <param name="v2">Second vertex.</param>
        /// <returns>true - if equal. false - vertices not equal.</returns>
        public static bool operator == (GeoVector3Class v1, GeoVector3Class v2)
        {
            // Both operands are cast to object so that the null checks compare references instead
            // of calling this operator again.
            if ((object)v1 == null && (object)v2 == null) return true; //both vertexes are null
            if ((object)v1 == null || (object)v2 == null) return false; //one of them is null
            return (v1.X == v2.X && v1.Y == v2.Y && v1.Z == v2.Z);             
        }

        /// <summary>
        /// != operator
        /// </summary>
        /// <param name="v1">First vertex.</param>
        /// <param name="v2">Second vertex.</param>
        /// <returns>true - if not equal. false - vertices equal.</returns>
        public static bool operator != (GeoVector3Class v1, GeoVector3Class v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// + operator
        /// </summary>
        /// <param name="v1">First vertex.</param>
        /// <param name="v2">Second vertex.</param>
        /// <returns>Sum of vertices.</returns>
        public static IVertex operator + (GeoVector3Class v1, IVertex v2)
        {
            return new GeoVector3Class(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);            
        }

        /// <summary>
        /// + operator
        /// </summary>
        public static IVertex operator + (GeoVector3Class v1, decimal a)
        {
            // Adds the same scalar to every component: (1,2,3) + 1 gives (2,3,4).
            return new GeoVector3Class(v1.X + a, v1.Y + a, v1.Z + a);
        }

        /// <summary>
        /// - operator
        /// </summary>
        /// <param name="v1">First vertex.</param>
        /// <param name="v2">Second vertex.</param>
        /// <returns>Difference of vertices.</returns>
        public static IVertex operator - (GeoVector3Class v1, IVertex v2)
        {
            return new GeoVector3Class(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);            
        }

        /// <summary>
        /// * operator
        /// </summary>
        /// <param name="v1">Vertex.</param>
        /// <param name="d">Factor.</param>
        /// <returns>Multiplied vertex.</returns>
        public static IVertex operator * (GeoVector3Class v1, decimal d)
        {
            return new GeoVector3Class(v1.X * d, v1.Y * d, v1.Z * d);
        }

        /// <summary>
        /// Lets the scalar stand on the left by delegating to the vertex * decimal operator.
        /// </summary>
        public static IVertex operator * (decimal d, GeoVector3Class v1)
        {
            return v1 * d;
        }

        /// <summary>
        /// * operator (skalar multiplikation)
        /// </summary>
        public static decimal operator * (GeoVector3Class v1, IVertex v2)
        {
            // Dot product, returned as a decimal: (1,2,3) * (4,5,6) = 4 + 10 + 18 = 32.
            return (v1.X * v2.X) + (v1.Y * v2.Y) + (v1.Z * v2.Z);
        }

        /// <summary>
        /// / operator
        /// </summary>
        /// <param name="v1">Vertex.</param>
        /// <param name="d">Divisor.</param>
        /// <returns>Dividend.</returns>
        public static IVertex operator / (GeoVector3Class v1, decimal d)
        {
            return new GeoVector3Class(v1.X / d, v1.Y / d, v1.Z / d);
        }

        /// <summary>
        /// Divides the scalar by each component separately, so any zero component throws
        /// DivideByZeroException.
        /// </summary>
        public static IVertex operator / (decimal d, GeoVector3Class v1)
        {
            return new GeoVector3Class(d / v1.X, d / v1.Y, d / v1.Z);
        }

        #endregion

        #region public static functions

        #region public static vertex operator methods

        /// <summary>
        /// Right-handed cross product: (1,0,0) x (0,1,0) gives (0, 0, 1·1 − 0·0) = (0,0,1).
        /// </summary>
        public static IVertex Cross(IVertex a, IVertex b)
        {
            return new GeoVector3Class(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Unlike the + operator, this overwrites v in place; sumand is left unchanged.
        /// </summary>
        public static void Add(IVertex v, IVertex sumand)
        {
            v.X += sumand.X;
            v.Y += sumand.Y;
            v.Z += sumand.Z;
        }

        public static void Sub(IVertex v, IVertex sumand)
        {
            v.X -= sumand.X;
            v.Y -= sumand.Y;
            v.Z -= sumand.Z;
        }

		public static decimal Length (IVertex v)
		{
            // The squared sum is formed in decimal and then passed to Math.Sqrt as a double. Very
            // large coordinates overflow the decimal multiplication and throw OverflowException,
            // and the result carries only double precision.
            return (decimal)Math.Sqrt((double)(v.X * v.X + v.Y * v.Y + v.Z * v.Z));
		}

		public static void Mult (IVertex v, decimal factor)
        {
            v.X *= factor;
            v.Y *= factor;
            v.Z *= factor;
        }

		public static void Div (IVertex v, decimal divisor)
		{
            v.X /= divisor;
            v.Y /= divisor;
            v.Z /= divisor;
		}

		public static bool Normalize (IVertex v)
		{
			decimal length = Length(v);

			// A zero length can come from an all-zero vertex or from tiny components whose squares
			// round to zero in decimal. For example, X=1e-20 squares to 1e-40, which decimal
			// cannot hold.
			if (length == 0.0M)
			{
                // Scales by 134217728 (1024·1024·128) and measures again. That 1e-20 becomes about
                // 1.34e-12, whose square is no longer zero. A true zero vertex stays zero, so the
                // method returns false and v is unchanged.
                Mult(v, 1024.0M * 1024.0M * 128.0M);
				length = Length(v);

				if (length == 0.0M)
				{
					return false;
				}
			}

			Div(v, length);
			return true;
        }

        #endregion

        public static decimal Angle(GeoVector3Class v1, GeoVector3Class v2)
        {
            // Angle in radians between 0 and π, found as acos(dot / (|v1|·|v2|)). A zero-length
            // operand makes the divisor zero and throws DivideByZeroException.
            return (decimal)Math.Acos((double)(v1 * v2  / (v1.Length() * v2.Length())));
        }

        public static decimal AngleDeg(GeoVector3Class v1, GeoVector3Class v2)
        {
            // Converts radians to degrees by multiplying by 180/π; for example, perpendicular
            // vectors give π/2, which becomes 90.
            return Angle(v1, v2) * 57.2957795130823M;
        }

        /// <summary>
        /// Instance form of the static Length, with the same decimal-then-double computation.
        /// </summary>
        public decimal Length()
        {
            return (decimal)Math.Sqrt((double)(X * X + Y * Y + Z * Z));
        }
        #endregion
    }
}
