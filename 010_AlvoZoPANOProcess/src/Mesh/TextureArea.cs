/*
 * Tracks a rectangle in texture space together with the triangles whose texture coordinates fall
 * in it. A triangle's Finish creates an area holding just that triangle, Update merges another
 * area into this one, and CalcRect turns the bounds into a polygon scaled by 1,000,000 for
 * geometric tests. CompareTo orders areas from largest to smallest.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace AlvoZo.PANOProcess.Mesh
{
    public class TextureArea : IComparable<TextureArea>
    {
        #region Properties

        public double TexMinX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double TexMinY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double TexMaxX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double TexMaxY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int TextureId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        #endregion

        #region Members

        /// <summary>
        /// Built by CalcRect in texture units multiplied by 1,000,000, not in raw texture
        /// coordinates.
        /// </summary>
        public IGeometry RectGeometry;

        public Envelope Rect;

        public double Area;

        /// <summary>
        /// Only used during triangle conversion
        /// </summary>
        public List<Triangle> Triangles;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextureArea(Triangle t)
        {
            this.Triangles = new List<Triangle>();
            this.Triangles.Add(t);
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(TextureArea other)
        {
            // The negation reverses the order, so sorting puts the largest Area first.
            return -Comparer<double>.Default.Compare(Area, other.Area);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(TextureArea d)
        {
            // Null Triangles means d was already merged into another area; AddRange below would
            // then throw.
            if (d.Triangles == null && Debugger.IsAttached)
                Debugger.Break();

            // The bounds become the union of both rectangles.
            TexMinX = Math.Min(TexMinX, d.TexMinX);
            TexMaxX = Math.Max(TexMaxX, d.TexMaxX);
            TexMinY = Math.Min(TexMinY, d.TexMinY);
            TexMaxY = Math.Max(TexMaxY, d.TexMaxY);

            // Triangles move rather than being copied, and d is emptied so each triangle belongs
            // to exactly one area.
            Triangles.AddRange(d.Triangles);
            d.Triangles = null;

            // Area becomes the sum of both areas, not the area of the merged bounds, and
            // Rect/RectGeometry stay stale until CalcRect is called again.
            Area += d.Area;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalcRect()
        {
            // Scaling example: TexMinX 0.25 and TexMaxY 0.5 become coordinates 250000 and 500000.
            Coordinate coordMin = new Coordinate(TexMinX * 1000 * 1000, TexMinY * 1000 * 1000);
            Coordinate coordMaxY = new Coordinate(TexMinX * 1000 * 1000, TexMaxY * 1000 * 1000);
            Coordinate coordMaxX = new Coordinate(TexMaxX * 1000 * 1000, TexMaxY * 1000 * 1000);
            Coordinate coordMaxYX = new Coordinate(TexMaxX * 1000 * 1000, TexMinY * 1000 * 1000);
            // The ring needs five points, with the last a copy of the first, to be closed.
            this.RectGeometry = new Polygon(new LinearRing(new[] { coordMin, coordMaxY, coordMaxX, coordMaxYX, coordMin.Copy() }));
            this.Rect = this.RectGeometry.EnvelopeInternal;
        }

        #endregion
    }
}
