/*
 * Models an axis-aligned 2D rectangle by two corners, _lo (lowest x and y) and _ru (highest), plus
 * a plane given by a normal and an offset. A box is empty when it has NaN corners. EMTPY builds
 * such a box and isEmtpy detects it. intersect, union and Contains check for an empty box before
 * they compare coordinates. The 3D Contains overloads keep two of a point's axes and pass the
 * result to the 2D test.
 */
using System;
using SlimMath;
using System.Runtime.InteropServices;

namespace Shared.Geo.Common
{
    public class BoundingBox2D
    {
        Single _m_fMaxX;   // maxumum value of x coordinate
        Single _m_fMinX;   // minumum value of x coordinate
        Single _m_fMaxZ;   // maxumum value of z coordinate
        Single _m_fMinZ;   // minumum value of z coordinate		
        Vector2 _lo;
        Vector2 _ru;

        /// <summary>
        /// Returns a new instance on each call, so a caller that changes the result does not affect
        /// later empty boxes.
        /// </summary>
        public static BoundingBox2D EMTPY
        {
            get { return new BoundingBox2D(new Vector2(Single.NaN, Single.NaN), new Vector2(Single.NaN, Single.NaN)); }
        }

        /// <summary>
        /// Setting Height or Width moves only the far corner: with top 2, setting Height to 5 makes
        /// bottom 7.
        /// </summary>
        public Single Height { get { return _ru.Y - _lo.Y; } set { _ru.Y = _lo.Y + value; } }
        public Single Width { get { return _ru.X - _lo.X; } set { _ru.X = _lo.X + value; } }

        public Single right { get { return _ru.X; } }

        /// <summary>
        /// Setting left or top shifts the whole box and keeps its size: with left 2 and right 5,
        /// setting left to 4 makes right 7.
        /// </summary>
        public Single left { get { return _lo.X; } set { _ru.X += value - _lo.X; _lo.X = value; } }
        public Single top { get { return _lo.Y; } set { _ru.Y += value - _lo.Y; _lo.Y = value; } }

        public Single bottom { get { return _ru.Y; } }

        internal Vector2 LeftUpper { get { return _lo; } }

        internal Vector2 RightLower { get { return _ru; } }

        #region m_member access
        internal Single m_fMaxX
        {
            get { return right; }
            // The m_f setters also write a shadow field, but the getters read only the corner
            // vectors.
            set { _m_fMaxX = value; _ru.X = value; }
        }

        internal Single m_fMaxZ
        {
            get { return bottom; }
            set { _m_fMaxZ = value; _ru.Y = value; }
        }

        internal Single m_fMinX
        {
            get { return left; }
            // Goes through left, so the right edge moves along and the width is kept, while
            // m_fMinZ moves only the top edge and changes the height.
            set { left = value; _m_fMinX = value; }
        }

        internal Single m_fMinZ
        {
            get { return top; }
            set { _m_fMinZ = value; _lo.Y = value; }
        }
        #endregion m_member access
        public BoundingBox2D(BoundingBox2D b)
        {
            _ru = b._ru;
            _lo = b._lo;
        }

        internal BoundingBox2D()
        {
        }

        public BoundingBox2D(Vector2 LeftUpper, Vector2 RightLower)
        {
            _lo = LeftUpper;
            _ru = RightLower;
        }

        public static BoundingBox2D intersect(BoundingBox2D b1, BoundingBox2D b2)
        {
            BoundingBox2D result = new BoundingBox2D();
            if (Location.UpAxis != CoordinateSystemAxis.Y)
            {
                if (b1.isEmtpy())
                    return EMTPY;
                if (b2.isEmtpy())
                    return EMTPY;

                result = new BoundingBox2D();
            }

            // Takes the larger low corner and the smaller high corner on each axis: (0,0)-(4,4)
            // with (2,1)-(6,3) gives (2,1)-(4,3); boxes that only touch give a zero-width box, not
            // EMTPY.
            result._lo.X = b1._lo.X > b2._lo.X ? b1._lo.X : b2._lo.X;
            result._lo.Y = b1._lo.Y > b2._lo.Y ? b1._lo.Y : b2._lo.Y;

            result._ru.X = b1._ru.X < b2._ru.X ? b1._ru.X : b2._ru.X;
            result._ru.Y = b1._ru.Y < b2._ru.Y ? b1._ru.Y : b2._ru.Y;


            // A low edge beyond the high edge means no overlap: (0,0)-(1,1) with (2,0)-(3,1) gives
            // left 2 > right 1, so EMTPY.
            if (result._lo.X > result._ru.X)
                return EMTPY;

            if (result._lo.Y > result._ru.Y)
                return EMTPY;

            return result;
        }

        /// <summary>
        /// Returns a copy of the other box when one is empty, otherwise the smallest box covering
        /// both, e.g. (0,0)-(1,1) with (2,0)-(3,1) gives (0,0)-(3,1).
        /// </summary>
        public static BoundingBox2D union(BoundingBox2D b1, BoundingBox2D b2)
        {
            if (b1.isEmtpy())
                return new BoundingBox2D(b2);
            if (b2.isEmtpy())
                return new BoundingBox2D(b1);

            BoundingBox2D result = new BoundingBox2D();
            result._lo.X = b1._lo.X < b2._lo.X ? b1._lo.X : b2._lo.X;
            result._lo.Y = b1._lo.Y < b2._lo.Y ? b1._lo.Y : b2._lo.Y;

            result._ru.X = b1._ru.X > b2._ru.X ? b1._ru.X : b2._ru.X;
            result._ru.Y = b1._ru.Y > b2._ru.Y ? b1._ru.Y : b2._ru.Y;


            return result;
        }

        /// <summary>
        /// true if this boundingbox is empty, i.e. one of its corner coordinates is NaN
        /// </summary>
        public bool isEmtpy()
        {
            // Single.Equals treats NaN as equal to NaN, whereas == against NaN is always false.
            if (_ru.X.Equals(Single.NaN))
                return true;
            if (_lo.X.Equals(Single.NaN))
                return true;
            if (_ru.Y.Equals(Single.NaN))
                return true;
            if (_lo.Y.Equals(Single.NaN))
                return true;

            return false;
        }


        public bool Contains(Vector3 vecPoint, CoordinateSystemPlane p)
        {

            Vector2 vecP = new Vector2();

            // Keeps the two coordinates that lie in the given plane; a plane value not listed
            // leaves the point at (0,0).
            switch (p)
            {
                case CoordinateSystemPlane.XY:
                    vecP.X = vecPoint.X;
                    vecP.Y = vecPoint.Y;
                    break;
                case CoordinateSystemPlane.XZ:
                    vecP.X = vecPoint.X;
                    vecP.Y = vecPoint.Z;
                    break;
                case CoordinateSystemPlane.YZ:
                    vecP.X = vecPoint.Y;
                    vecP.Y = vecPoint.Z;
                    break;
            }

            return Contains(vecP);
        }

        public bool Contains(Vector3 vecPoint)
        {
            // With Y as the up axis, the point's Y is dropped and its Z becomes the box's second
            // axis; otherwise Z is dropped.
            if (Location.UpAxis == CoordinateSystemAxis.Y)
            {
                return Contains(new Vector2(vecPoint.X, vecPoint.Z));
            }
            else
            {
                return Contains(new Vector2(vecPoint.X, vecPoint.Y));
            }
        }
        /// <summary>
        /// Bounds are inclusive: points on an edge count as inside. A box with NaN corners contains
        /// no point.
        /// </summary>
        public bool Contains(Vector2 vecPoint)
        {
            Vector2 vecP = vecPoint;

            if (isEmtpy())
                return false;

            if (vecP.X < _lo.X)
                return false;
            if (vecP.X > _ru.X)
                return false;
            if (vecP.Y < _lo.Y)
                return false;
            if (vecP.Y > _ru.Y)
                return false;

            return true;
        }

        internal bool isValidSegmentRect()
        {
            // Only the left and top edges are checked; width and height are not.
            if (left < 0)
                return false;

            if (top < 0)
                return false;

            return true;
        }

        public override string ToString()
        {
            // Prints the left-top corner with the size, not the right-bottom corner.
            return "Bound2D{" + _lo.X + "," + _lo.Y + ", w=" + Width + " h=" + Height + "}";
        }
    }

    /// <summary>
    /// Sequential layout keeps the declared field order in memory: m_fD first, then the normal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Plane
    {
        public Plane(float fX, float fY, float fZ, float fD)
        {
            m_vecNormal.X = fX;
            m_vecNormal.Y = fY;
            m_vecNormal.Z = fZ;
            m_fD = fD;
        }

        public float X { get { return m_vecNormal.X; } set { m_vecNormal.X = value; } }
        public float Y { get { return m_vecNormal.Y; } set { m_vecNormal.Y = value; } }
        public float Z { get { return m_vecNormal.Z; } set { m_vecNormal.Z = value; } }
        public float m_fD;
        private Vector3 m_vecNormal;

        /// <summary>
        /// Divides the normal and D by the normal's length so that DistanceTo returns a true
        /// distance; a zero normal yields NaN or infinite values.
        /// </summary>
        public void Normalize()
        {
            // Get the magnitude of the normal vector
            float mag1 = (float)m_vecNormal.Length();

            // Normalize the vector
            m_vecNormal.X /= mag1;
            m_vecNormal.Y /= mag1;
            m_vecNormal.Z /= mag1;
            m_fD /= mag1;
        }

        public float DistanceTo(Vector3 vecPoint)
        {
            // The result is signed and positive on the side the normal points to: for normal
            // (0,1,0), D -2 and point (3,5,1), it is 5 - 2 = 3.
            return Vector3.Dot(m_vecNormal, vecPoint) + m_fD;
        }
    }
}
