/*
 * Models an axis-aligned 3D box whose only state is two opposite corners: the lowest X, Y and Z
 * values and the highest ones. The other six corners, the center, the sizes and the sphere radius
 * are computed from those two on each read, with X as width, Y as depth and Z as height. Emptiness
 * is marked by decimal.MinValue in any coordinate, and Intersect, the corner-pair constructor and
 * IsEmpty all rely on that marker. Intersect and Union come both as in-place instance methods and
 * as static methods that return a new box.
 */
using System;
using System.Collections.Generic;
using Shared.Core;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace AlvoZo.UI.Tools.RoadCondition

/// <summary>
/// This class represents a 3D boundingbox
/// </summary>
{
    /// <summary>
    /// The invariant callers can expect is that every coordinate of the lower corner is no greater
    /// than the matching upper coordinate, or that the box is empty. The corner-pair constructor
    /// and Intersect enforce this by writing decimal.MinValue into any axis that would turn inside
    /// out.
    /// </summary>
    public class BoundingBox3D
    {
        #region private

        /// <summary>
        /// start vertex of the bounding box (actually left, lower, front)
        /// </summary>
        private GeoVector3 _vecLeftLowerFront;

        /// <summary>
        /// Border vertex of the bounding box (actually right, upper, back)
        /// </summary>
        private GeoVector3 _vecRightUpperBack;

        #endregion

        #region public

        /// <summary>
        /// Center Vector of this Box
        /// </summary>
        public IVertex Center
        {
            // Reads the computed vecCenter and wraps it in a new GeoVector3, so the caller never
            // gets the vecCenter result itself.
            get { return new GeoVector3(vecCenter); }
            // Moves the whole box so that its center lands on value, keeping width, depth and
            // height; the vecCenter setter does the work.
            set { vecCenter = new GeoVector3(value); }
        }

        /// <summary>
        /// Each derived corner getter returns a new vertex assembled from the two stored corners;
        /// there is no stored vertex behind these names.
        /// </summary>
        public IVertex LeftUpperBack
        {
            get { return new GeoVector3(vecLeftUpperBack); }
        }

        public IVertex LeftUpperFront
        {
            get { return new GeoVector3(vecLeftUpperFront); }
        }

        public IVertex LeftLowerBack
        {
            get { return new GeoVector3(vecLeftLowerBack); }
        }

        /// <summary>
        /// One of only two corner properties with a setter, because this corner and RightUpperBack
        /// are the stored state.
        /// </summary>
        public IVertex LeftLowerFront
        {
            get { return new GeoVector3(vecLeftLowerFront); }
            set { vecLeftLowerFront = new GeoVector3(value); }
        }

        public IVertex RightUpperBack
        {
            get { return new GeoVector3(vecRightUpperBack); }
            set { vecRightUpperBack = new GeoVector3(value); }
        }

        public IVertex RightUpperFront
        {
            get { return new GeoVector3(vecRightUpperFront); }
        }

        public IVertex RightLowerBack
        {
            get { return new GeoVector3(vecRightLowerBack); }
        }

        public IVertex RightLowerFront
        {
            get { return new GeoVector3(vecRightLowerFront); }
        }

        public float Height
        {
            // Extent along Z, taken as an absolute difference, so an inverted box still reports a
            // positive size; the decimal result is narrowed to float.
            get { return ((float)Math.Abs(vecLeftLowerFront.Z - vecRightUpperBack.Z)); }
            set
            {
                // The center is read before either corner changes, so both new Z values use the
                // original center; e.g. Z from 0 to 10 with Height set to 4 gives 3 to 7.
                IVertex c = vecCenter;
                _vecLeftLowerFront.Z = c.Z - (decimal)(value / 2f);
                _vecRightUpperBack.Z = c.Z + (decimal)(value / 2f);
            }
        }

        public float Width
        {
            // Width is the X extent; the setter resizes symmetrically around the current center
            // the same way Height does for Z.
            get { return ((float)Math.Abs(vecLeftLowerFront.X - vecRightUpperBack.X)); }
            set
            {
                IVertex c = vecCenter;
                _vecLeftLowerFront.X = c.X - (decimal)(value / 2f);
                _vecRightUpperBack.X = c.X + (decimal)(value / 2f);
            }
        }

        public float Depth
        {
            // Depth is the Y extent, matching the Y component that the size-based constructors
            // fill from fDepth.
            get { return ((float)Math.Abs(vecLeftLowerFront.Y - vecRightUpperBack.Y)); }
            set
            {
                IVertex c = vecCenter;
                _vecLeftLowerFront.Y = c.Y - (decimal)(value / 2f);
                _vecRightUpperBack.Y = c.Y + (decimal)(value / 2f);
            }
        }

        public decimal SphereRadius
        {
            // Length of the vector from vecCenter to the upper stored corner, the radius of a
            // sphere centred at vecCenter through that corner.
            get { return GeoVector3.Length((GeoVector3)vecCenter - _vecRightUpperBack); }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Same vertex as RightLowerFront, under another name for internal callers.
        /// </summary>
        internal IVertex IVertexLowerFrontRight
        {
            get { return new GeoVector3(vecRightLowerFront); }
        }

        /// <summary>
        /// Unlike Center, this hands back the vecCenter result without wrapping it in a new
        /// GeoVector3.
        /// </summary>
        internal IVertex CenterVector
        {
            get { return vecCenter; }
        }

        /// <summary>
        /// Builds a fresh list of all eight corners on each call: the four with the lower Z first,
        /// then the four with the upper Z, each group ordered front-left, front-right, back-left,
        /// back-right.
        /// </summary>
        internal List<IVertex> Vertices
        {
            get
            {
                List<IVertex> vertices = new List<IVertex>();

                vertices.Add(vecLeftLowerFront);
                vertices.Add(vecRightLowerFront);
                vertices.Add(vecLeftLowerBack);
                vertices.Add(vecRightLowerBack);

                vertices.Add(vecLeftUpperFront);
                vertices.Add(vecRightUpperFront);
                vertices.Add(vecLeftUpperBack);
                vertices.Add(vecRightUpperBack);
                return vertices;
            }
        }

        internal IVertex vecCenter
        {
            get
            {
                // Derives the center from the diagonal w between the stored corners, passed
                // through GeoVector3.Mult with 0.5 and then offset from the lower corner.
                IVertex w = (GeoVector3)vecRightUpperBack - vecLeftLowerFront;
                GeoVector3.Mult(w, 0.5M);
                return (GeoVector3)vecLeftLowerFront + w;
            }
            set
            {
                // Both corner offsets are measured from the current center before either corner is
                // reassigned; reassigning the lower corner first would shift the center that the
                // second offset is measured from.
                GeoVector3 orgL = (GeoVector3)((GeoVector3)vecLeftLowerFront - vecCenter);
                GeoVector3 orgR = (GeoVector3)((GeoVector3)vecRightUpperBack - vecCenter);

                vecLeftLowerFront = orgL + value;
                vecRightUpperBack = orgR + value;
            }
        }

        /// <summary>
        /// Reads return the stored field itself, while writes store a new GeoVector3 built from the
        /// assigned vertex.
        /// </summary>
        internal IVertex vecLeftLowerFront
        {
            get { return _vecLeftLowerFront; }
            set { _vecLeftLowerFront = new GeoVector3(value); }
        }

        internal IVertex vecRightLowerFront
        {
            // Derived corners mix axes: X from the upper stored corner and Y and Z from the lower
            // one gives the right, lower, front corner.
            get { return new GeoVector3(vecRightUpperBack.X, vecLeftLowerFront.Y, vecLeftLowerFront.Z); }
        }

        internal IVertex vecLeftLowerBack
        {
            get { return new GeoVector3(vecLeftLowerFront.X, vecRightUpperBack.Y, vecLeftLowerFront.Z); }
        }

        internal IVertex vecRightLowerBack
        {
            get { return new GeoVector3(vecRightUpperBack.X, vecRightUpperBack.Y, vecLeftLowerFront.Z); }
        }

        internal IVertex vecLeftUpperFront
        {
            get { return new GeoVector3(vecLeftLowerFront.X, vecLeftLowerFront.Y, vecRightUpperBack.Z); }
        }

        internal IVertex vecRightUpperFront
        {
            get { return new GeoVector3(vecRightUpperBack.X, vecLeftLowerFront.Y, vecRightUpperBack.Z); }
        }

        internal IVertex vecLeftUpperBack
        {
            get { return new GeoVector3(vecLeftLowerFront.X, vecRightUpperBack.Y, vecRightUpperBack.Z); }
        }

        /// <summary>
        /// Counterpart of vecLeftLowerFront, backing the upper bound on every axis.
        /// </summary>
        internal IVertex vecRightUpperBack
        {
            get { return _vecRightUpperBack; }
            set { _vecRightUpperBack = new GeoVector3(value); }
        }

        #endregion

        #region statische Instanzen

        /// <summary>
        /// Each read builds a new box, so changing the result never affects later reads of Empty.
        /// </summary>
        public static BoundingBox3D Empty
        {
            // Empty has both corners at decimal.MinValue on every axis.
            get { return new BoundingBox3D(new GeoVector3(decimal.MinValue, decimal.MinValue, decimal.MinValue), new GeoVector3(decimal.MinValue, decimal.MinValue, decimal.MinValue)); }
        }

        /// <summary>
        /// Largest element of arr, starting from float.MinValue, so an empty array returns
        /// float.MinValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static float Max(float[] arr)
        {
            float f = float.MinValue;
            foreach (float t in arr)
            {
                if (t > f)
                    f = t;
            }
            return f;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static float Min(float[] arr)
        {
            // Starts from float.MaxValue, so an empty array returns float.MaxValue.
            float f = float.MaxValue;
            foreach (float t in arr)
            {
                if (t < f)
                    f = t;
            }
            return f;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="b"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BoundingBox3D(BoundingBox3D b)

        {
            // Assigns through the internal setters, which wrap each source corner in a new
            // GeoVector3 for this box.
            vecRightUpperBack = b.vecRightUpperBack;
            vecLeftLowerFront = b.vecLeftLowerFront;
        }

        /// <summary>
        /// Create a box using the provided string. Values should be comma seperated numbers like
        /// 0,0,0,2,2,2  (For LeftLowerFront, RightUpperBack)
        /// </summary>
        /// <param name="strBox"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BoundingBox3D(string strBox)

        {
            decimal[] vals = null;
            // The string must yield exactly six decimals; "1,2,3,4,5,6" gives lower corner (1,2,3)
            // and upper corner (4,5,6). Unlike the corner-pair constructor, this one does not
            // check their order.
            CoreTools.GetDecimals(strBox, ref vals);

            // Any count other than six throws an ArgumentException that includes the input text.
            if (vals.Length != 6)
                throw new ArgumentException("BoundingBox is wrong. Unable to parse: " + strBox);

            vecLeftLowerFront = new GeoVector3((decimal)vals[0], (decimal)vals[1], (decimal)vals[2]);
            vecRightUpperBack = new GeoVector3((decimal)vals[3], (decimal)vals[4], (decimal)vals[5]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        internal BoundingBox3D()

        {
            // Both corners start as whatever a parameterless GeoVector3 holds, so the box is empty
            // only if that default contains decimal.MinValue.
            vecLeftLowerFront = new GeoVector3();
            vecRightUpperBack = new GeoVector3();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BoundingBox3D(IVertex LeftLowerFront, IVertex RightUpperBack)

        {
            // Any axis whose lower value exceeds its upper value gets decimal.MinValue as its
            // upper value, which makes IsEmpty true. For example, X from 5 to 3 becomes empty,
            // while 3 to 3 is kept as a flat box.
            vecRightUpperBack = RightUpperBack;
            vecLeftLowerFront = LeftLowerFront;

            //Korrektur, falls das Bounding Box Volumen nach hinten weggehen würde
            if (vecLeftLowerFront.X > vecRightUpperBack.X)
                _vecRightUpperBack.X = decimal.MinValue;

            if (vecLeftLowerFront.Y > vecRightUpperBack.Y)
                _vecRightUpperBack.Y = decimal.MinValue;

            if (vecLeftLowerFront.Z > vecRightUpperBack.Z)
                _vecRightUpperBack.Z = decimal.MinValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BoundingBox3D(

            IVertex center,
            float fWidth,
            float fHeight,
            float fDepth)

        {
            // The offset vector is (width, depth, height) halved in X, Y, Z order. Center (0,0,0)
            // with width 4, height 2 and depth 6 gives corners (-2,-3,-1) and (2,3,1).
            vecLeftLowerFront = new GeoVector3(center) - new GeoVector3(fWidth/2f, fDepth/2f, fHeight/2f);
            vecRightUpperBack = new GeoVector3(center) - new GeoVector3(-fWidth/2f, -fDepth/2f, -fHeight/2f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        internal BoundingBox3D(

            string strCenter,
            float fWidth,
            float fHeight,
            float fDepth)

        {
            float x = 0, y = 0, z = 0;
            // The center text is parsed into three floats that start at zero, then it is handled
            // exactly like the IVertex-based size constructor.
            CoreTools.GetFloats(strCenter, ref x, ref y, ref z);

            GeoVector3 center = new GeoVector3(new GeoVector3(x, y, z));

            vecLeftLowerFront = center - new GeoVector3(fWidth/2f, fDepth/2f, fHeight/2f);
            vecRightUpperBack = center - new GeoVector3(-fWidth/2f, -fDepth/2f, -fHeight/2f);
        }

        #endregion



        #region Implementation

        /// <summary>
        /// Diese Funktion eignet sich besonders da sie auch prüft ob die Boxen nebeneinanderliegen
        /// und nur aneinander stossen.
        /// </summary>
        /// <param name="box"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Intersect(BoundingBox3D box)
        {
            // An empty box stays empty, and an empty argument makes this box empty too; after
            // that, each axis keeps the larger lower bound and the smaller upper bound.
            if (IsEmpty()) return;
            if (box.IsEmpty())
            {
                vecLeftLowerFront = Empty.vecLeftLowerFront;
                vecRightUpperBack = Empty.vecRightUpperBack;
                return;
            }

            BoundingBox3D b1 = this;
            IVertex vMin = new GeoVector3(), vMax = new GeoVector3();
            // Example on X: this box 0 to 4 and the argument 2 to 6 give 2 to 4.
            vMin.X = ((box.vecLeftLowerFront.X > b1.vecLeftLowerFront.X) ? box.vecLeftLowerFront.X : b1.vecLeftLowerFront.X);
            vMax.X = ((box.vecRightUpperBack.X < b1.vecRightUpperBack.X) ? box.vecRightUpperBack.X : b1.vecRightUpperBack.X);
            vMin.Y = ((box.vecLeftLowerFront.Y > b1.vecLeftLowerFront.Y) ? box.vecLeftLowerFront.Y : b1.vecLeftLowerFront.Y);
            vMax.Y = ((box.vecRightUpperBack.Y < b1.vecRightUpperBack.Y) ? box.vecRightUpperBack.Y : b1.vecRightUpperBack.Y);
            vMin.Z = ((box.vecLeftLowerFront.Z > b1.vecLeftLowerFront.Z) ? box.vecLeftLowerFront.Z : b1.vecLeftLowerFront.Z);
            vMax.Z = ((box.vecRightUpperBack.Z < b1.vecRightUpperBack.Z) ? box.vecRightUpperBack.Z : b1.vecRightUpperBack.Z);

            //Prüfen ob sich die Boxen treffen oder banane Baumärkte sind die sich gerade eben berühren. ;)
            if (vMin.X > vMax.X)
                vMin.X = vMax.X = decimal.MinValue;
            // Only a strictly inverted axis is cleared, so boxes that merely touch, such as X 0 to
            // 2 and 2 to 4, leave a flat box at X = 2 that is not empty.
            if (vMin.Y > vMax.Y)
                vMin.Y = vMax.Y = decimal.MinValue;
            if (vMin.Z > vMax.Z)
                vMin.Z = vMax.Z = decimal.MinValue;

            vecLeftLowerFront = vMin;
            vecRightUpperBack = vMax;
        }

        /// <summary>
        /// Grows this box to cover the argument by taking the smaller lower bound and the larger
        /// upper bound on each axis. An empty argument changes nothing, and an empty target takes
        /// the argument's corners.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Union(BoundingBox3D box)
        {
            if (box.IsEmpty()) return;
            if (IsEmpty())
            {
                vecLeftLowerFront = box.vecLeftLowerFront;
                vecRightUpperBack = box.vecRightUpperBack;
                return;
            }

            BoundingBox3D b1 = this;
            IVertex vMin = new GeoVector3(), vMax = new GeoVector3();
            vMin.X = ((box.vecLeftLowerFront.X < b1.vecLeftLowerFront.X) ? box.vecLeftLowerFront.X : b1.vecLeftLowerFront.X);
            vMax.X = ((box.vecRightUpperBack.X > b1.vecRightUpperBack.X) ? box.vecRightUpperBack.X : b1.vecRightUpperBack.X);
            vMin.Y = ((box.vecLeftLowerFront.Y < b1.vecLeftLowerFront.Y) ? box.vecLeftLowerFront.Y : b1.vecLeftLowerFront.Y);
            vMax.Y = ((box.vecRightUpperBack.Y > b1.vecRightUpperBack.Y) ? box.vecRightUpperBack.Y : b1.vecRightUpperBack.Y);
            vMin.Z = ((box.vecLeftLowerFront.Z < b1.vecLeftLowerFront.Z) ? box.vecLeftLowerFront.Z : b1.vecLeftLowerFront.Z);
            vMax.Z = ((box.vecRightUpperBack.Z > b1.vecRightUpperBack.Z) ? box.vecRightUpperBack.Z : b1.vecRightUpperBack.Z);

            // Example on X: 0 to 2 united with 5 to 7 gives 0 to 7, which also covers the gap
            // between them.
            vecLeftLowerFront = vMin;
            vecRightUpperBack = vMax;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Union(IVertex loc)
        {
            // An empty box becomes a zero-size box at loc; otherwise each axis is widened only as
            // far as needed to include loc, e.g. X 0 to 2 with loc.X = 5 becomes 0 to 5.
            if (IsEmpty())
            {
                vecLeftLowerFront = new GeoVector3(loc);
                vecRightUpperBack = new GeoVector3(loc);
                return;
            }

            BoundingBox3D b1 = this;
            IVertex vMin = new GeoVector3(), vMax = new GeoVector3();
            vMin.X = ((loc.X < b1.vecLeftLowerFront.X) ? loc.X : b1.vecLeftLowerFront.X);
            vMax.X = ((loc.X > b1.vecRightUpperBack.X) ? loc.X : b1.vecRightUpperBack.X);
            vMin.Y = ((loc.Y < b1.vecLeftLowerFront.Y) ? loc.Y : b1.vecLeftLowerFront.Y);
            vMax.Y = ((loc.Y > b1.vecRightUpperBack.Y) ? loc.Y : b1.vecRightUpperBack.Y);
            vMin.Z = ((loc.Z < b1.vecLeftLowerFront.Z) ? loc.Z : b1.vecLeftLowerFront.Z);
            vMax.Z = ((loc.Z > b1.vecRightUpperBack.Z) ? loc.Z : b1.vecRightUpperBack.Z);

            vecLeftLowerFront = vMin;
            vecRightUpperBack = vMax;
        }

        /// <summary>
        /// Test for intersection of this BoundingBox vs the given BoundingBox
        /// </summary>
        /// <param name="box">the given BoundingBox</param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public bool Intersects(BoundingBox3D box)
        {
            // Runs the static Intersect and tests the result, so touching boxes count as
            // intersecting because their shared face is not empty.
            BoundingBox3D bBox3D = BoundingBox3D.Intersect(this, box);
            if (bBox3D.IsEmpty()) return false;
            return true;
        }

        /// <summary>
        /// A single decimal.MinValue in any of the six stored coordinates is enough to count as
        /// empty, so a box cleared on one axis by Intersect or the constructor is empty as a whole.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public bool IsEmpty()
        {
            if (vecLeftLowerFront.X.Equals(decimal.MinValue))
                return true;
            if (vecLeftLowerFront.Y.Equals(decimal.MinValue))
                return true;
            if (vecLeftLowerFront.Z.Equals(decimal.MinValue))
                return true;
            if (vecRightUpperBack.X.Equals(decimal.MinValue))
                return true;
            if (vecRightUpperBack.Y.Equals(decimal.MinValue))
                return true;
            if (vecRightUpperBack.Z.Equals(decimal.MinValue))
                return true;
            return false;
        }

        //Nach zahlreichen Prüfungen hat sich gezeigt;
        //Ein Koordinatenpunkt ist generell nur da drin wenn jede Position gleichwohl oder größer
        //unten Links vorne ist und gleichwohl oder kleiner oben rechts hinten ist.
        //Daher keine Vergleiche auf !< und !> da das im Grenzbereich immer 
        //unterschiedliche Ergebnisse liefert.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public bool IsInBox(IVertex vecPos)
        {
            // Both bounds are inclusive, so a point on a face, edge or corner counts as inside.
            if (vecPos.X < vecLeftLowerFront.X || vecPos.Y < vecLeftLowerFront.Y || vecPos.Z < vecLeftLowerFront.Z
                || vecPos.X > vecRightUpperBack.X || vecPos.Y > vecRightUpperBack.Y || vecPos.Z > vecRightUpperBack.Z)
                return false;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public bool IsInBox(Vector2 vecPos, CoordinateSystemPlane p)
        {
            // The third coordinate is copied from vecCenter and only the two axes of plane p are
            // replaced, so in effect only those two axes are tested. The Vector2 X goes to the
            // plane's first axis and Y to its second.
            IVertex vec = vecCenter;

            // For a plane value outside these three cases, the center itself is tested.
            switch (p)
            {
                case CoordinateSystemPlane.XY:
                    vec.X = (decimal)vecPos.X;
                    vec.Y = (decimal)vecPos.Y;
                    break;

                case CoordinateSystemPlane.XZ:
                    vec.X = (decimal)vecPos.X;
                    vec.Z = (decimal)vecPos.Y;
                    break;

                case CoordinateSystemPlane.YZ:
                    vec.Y = (decimal)vecPos.X;
                    vec.Z = (decimal)vecPos.Y;
                    break;
            }

            return IsInBox(vec);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static BoundingBox3D Intersect(BoundingBox3D a, BoundingBox3D b)
        {
            // Per axis, takes the larger lower bound and the smaller upper bound; empty inputs are
            // not special-cased here.
            IVertex vMin = new GeoVector3(), vMax = new GeoVector3();
            vMin.X = ((a.vecLeftLowerFront.X > b.vecLeftLowerFront.X) ? a.vecLeftLowerFront.X : b.vecLeftLowerFront.X);
            vMax.X = ((a.vecRightUpperBack.X < b.vecRightUpperBack.X) ? a.vecRightUpperBack.X : b.vecRightUpperBack.X);
            vMin.Y = ((a.vecLeftLowerFront.Y > b.vecLeftLowerFront.Y) ? a.vecLeftLowerFront.Y : b.vecLeftLowerFront.Y);
            vMax.Y = ((a.vecRightUpperBack.Y < b.vecRightUpperBack.Y) ? a.vecRightUpperBack.Y : b.vecRightUpperBack.Y);
            vMin.Z = ((a.vecLeftLowerFront.Z > b.vecLeftLowerFront.Z) ? a.vecLeftLowerFront.Z : b.vecLeftLowerFront.Z);
            vMax.Z = ((a.vecRightUpperBack.Z < b.vecRightUpperBack.Z) ? a.vecRightUpperBack.Z : b.vecRightUpperBack.Z);

            // The corner-pair constructor turns disjoint axes into decimal.MinValue, which is what
            // makes the result of disjoint boxes empty.
            BoundingBox3D c = new BoundingBox3D(vMin, vMax);

            return c;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static BoundingBox3D Union(BoundingBox3D a, BoundingBox3D b)
        {
            // There is no empty check: an empty operand supplies decimal.MinValue as the smaller
            // lower bound, so the result counts as empty. The instance Union instead ignores an
            // empty argument.
            IVertex loc1 = new GeoVector3(), loc2 = new GeoVector3();
            loc1.X = ((a.vecLeftLowerFront.X < b.vecLeftLowerFront.X) ? a.vecLeftLowerFront.X : b.vecLeftLowerFront.X);
            loc2.X = ((a.vecRightUpperBack.X > b.vecRightUpperBack.X) ? a.vecRightUpperBack.X : b.vecRightUpperBack.X);
            loc1.Y = ((a.vecLeftLowerFront.Y < b.vecLeftLowerFront.Y) ? a.vecLeftLowerFront.Y : b.vecLeftLowerFront.Y);
            loc2.Y = ((a.vecRightUpperBack.Y > b.vecRightUpperBack.Y) ? a.vecRightUpperBack.Y : b.vecRightUpperBack.Y);
            loc1.Z = ((a.vecLeftLowerFront.Z < b.vecLeftLowerFront.Z) ? a.vecLeftLowerFront.Z : b.vecLeftLowerFront.Z);
            loc2.Z = ((a.vecRightUpperBack.Z > b.vecRightUpperBack.Z) ? a.vecRightUpperBack.Z : b.vecRightUpperBack.Z);

            BoundingBox3D c = new BoundingBox3D(loc1, loc2);

            return c;
        }
        #endregion

        #region Interface Implementations

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override bool Equals(object obj)
        {
            // Boxes are equal when each stored corner lies within a distance of 0.001 of the other
            // box's matching corner, measured with GeoVector3.Length.
            if (obj is BoundingBox3D == false) return false;

            //Prüfe Links Unten Vorne auf gleichheit
            if (GeoVector3.Length(_vecLeftLowerFront - ((BoundingBox3D)obj).vecLeftLowerFront) >
                1E-3M) return false;

            //Prüfe Rechts Oben Hinten auf gleichheit
            if (GeoVector3.Length(_vecRightUpperBack - ((BoundingBox3D)obj).vecRightUpperBack) >
                1E-3M) return false;

            //Sind alle Vertizen innerhalb der feingliedrigen Toleranz sind die Boxen gleich.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override int GetHashCode()
        {
            // Multiplies the two stored corners' hash codes; the result depends only on those two
            // vertices.
            return vecLeftLowerFront.GetHashCode() * vecRightUpperBack.GetHashCode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override string ToString()
        {
            // Reports the lower corner and the three extents, which are computed on the fly as
            // floats.
            return "X: " + vecLeftLowerFront.X + " Y: " + vecLeftLowerFront.Y + " Z: " + vecLeftLowerFront.Z + " Width: " +
                   Width + " Height: " + Height + " Depth: " + Depth + " EMPTY: ";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public string ToSerializeString()
        {
            // Joins the two stored corners, lower then upper, with a comma, in the same corner
            // order the string constructor reads.
            return LeftLowerFront + "," + RightUpperBack;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public virtual object Clone()
        {
            // A new box built through the copy constructor, so it gets its own corner vertices.
            BoundingBox3D cln = new BoundingBox3D(this);
            return cln;
        }
        #endregion

        #region IDispose Members

        /// <summary>
        /// There are no resources to release, so the body is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Dispose()
        {
        }

        #endregion
    }
}
