// Stand-in for SlimMath's Vector3d: a three-component vector of doubles, laid out like SlimMath's
// Vector3 (SharpDX.Mathematics has no double vector).
using System;
using System.Globalization;

namespace SlimMath
{
    /// <summary>
    /// A vector with three double components.
    /// </summary>
    [Serializable]
    public struct Vector3d : IEquatable<Vector3d>
    {
        #region Fields

        /// <summary>
        /// A vector with all components zero.
        /// </summary>
        public static readonly Vector3d Zero = new Vector3d();

        public double X;
        public double Y;
        public double Z;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a vector from its components.
        /// </summary>
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Creates a vector from the first three values of an array.
        /// </summary>
        public Vector3d(double[] values)
        {
            if (values == null)
                throw new ArgumentNullException("values");
            if (values.Length != 3)
                throw new ArgumentOutOfRangeException("values", "There must be three and only three input values for Vector3d.");
            X = values[0];
            Y = values[1];
            Z = values[2];
        }

        #endregion

        #region Properties

        /// <summary>
        /// The length of the vector.
        /// </summary>
        public double Length
        {
            get { return Math.Sqrt((X * X) + (Y * Y) + (Z * Z)); }
        }

        /// <summary>
        /// The squared length of the vector.
        /// </summary>
        public double LengthSquared
        {
            get { return (X * X) + (Y * Y) + (Z * Z); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scales the vector to unit length.
        /// </summary>
        public void Normalize()
        {
            double dLength = Length;
            if (dLength > 1e-12)
            {
                double dInverse = 1.0 / dLength;
                X *= dInverse;
                Y *= dInverse;
                Z *= dInverse;
            }
        }

        /// <summary>
        /// The components as an array.
        /// </summary>
        public double[] ToArray()
        {
            return new double[] { X, Y, Z };
        }

        /// <summary>
        /// Multiplies two vectors component by component.
        /// </summary>
        public static Vector3d Modulate(Vector3d left, Vector3d right)
        {
            return new Vector3d(left.X * right.X, left.Y * right.Y, left.Z * right.Z);
        }

        /// <summary>
        /// Transforms a coordinate by a matrix and projects the result back into w = 1.
        /// </summary>
        public static Vector3d TransformCoordinate(Vector3d coordinate, Matrix transform)
        {
            double dX = (coordinate.X * transform.M11) + (coordinate.Y * transform.M21) + (coordinate.Z * transform.M31) + transform.M41;
            double dY = (coordinate.X * transform.M12) + (coordinate.Y * transform.M22) + (coordinate.Z * transform.M32) + transform.M42;
            double dZ = (coordinate.X * transform.M13) + (coordinate.Y * transform.M23) + (coordinate.Z * transform.M33) + transform.M43;
            double dW = 1.0 / ((coordinate.X * transform.M14) + (coordinate.Y * transform.M24) + (coordinate.Z * transform.M34) + transform.M44);
            return new Vector3d(dX * dW, dY * dW, dZ * dW);
        }

        #endregion

        #region Operators

        public static Vector3d operator +(Vector3d left, Vector3d right)
        {
            return new Vector3d(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Vector3d operator -(Vector3d left, Vector3d right)
        {
            return new Vector3d(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static Vector3d operator -(Vector3d value)
        {
            return new Vector3d(-value.X, -value.Y, -value.Z);
        }

        public static Vector3d operator *(Vector3d value, double scale)
        {
            return new Vector3d(value.X * scale, value.Y * scale, value.Z * scale);
        }

        public static Vector3d operator *(double scale, Vector3d value)
        {
            return new Vector3d(value.X * scale, value.Y * scale, value.Z * scale);
        }

        public static Vector3d operator /(Vector3d value, double scale)
        {
            return new Vector3d(value.X / scale, value.Y / scale, value.Z / scale);
        }

        public static bool operator ==(Vector3d left, Vector3d right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Vector3d left, Vector3d right)
        {
            return !left.Equals(right);
        }

        #endregion

        #region Equality

        public bool Equals(Vector3d other)
        {
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3d && Equals((Vector3d)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "X:{0} Y:{1} Z:{2}", X, Y, Z);
        }

        #endregion
    }
}
