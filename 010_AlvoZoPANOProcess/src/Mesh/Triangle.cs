/*
 * Holds a triangle's vertices, colors and texture coordinates inline, without shared indices.
 * Finish computes the triangle's bounding box in texture space, stores that box's size as Area and
 * wraps the triangle in a new TextureArea with the same bounds. Triangles compare by this Area in
 * ascending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AlvoZo.PANOProcess.Utils;
using Shared.Geo;
using ThreeDeePdfWriter.Tmp3D.Data;

namespace AlvoZo.PANOProcess.Mesh
{
    public class Vertex
    {
        #region Members

        public double X;
        public double Y;
        public double Z;

        #endregion
    }

    public class VertexTex
    {
        #region Members

        public double T1;
        public double T2;

        #endregion
    }

    /// <summary>
    /// A triangle for direct use in the mesh, no indirect indexing
    /// </summary>
    public class Triangle : IComparable<Triangle>
    {
        #region Properties

        /// <summary>
        /// Remains 0 until Finish runs; it is the size of the texture-space bounding box, not the
        /// geometric area.
        /// </summary>
        public double Area
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        #endregion

        #region Members

        public Vertex[] Vertices;

        public RGBA[] Colors;

        public VertexTex[] TexCoords;

        public int TextureId;

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextureArea Finish()
        {
            // Min values start at the largest double and max values at the smallest, so the first
            // texture coordinate sets both.
            double dMinX = Double.MaxValue;
            double dMaxX = Double.MinValue;
            double dMinY = Double.MaxValue;
            double dMaxY = Double.MinValue;
            int iV = 0;
            foreach (var t in this.TexCoords)
            {
                dMinX = Math.Min(dMinX, t.T1);
                dMaxX = Math.Max(dMaxX, t.T1);
                dMinY = Math.Min(dMinY, t.T2);
                dMaxY = Math.Max(dMaxY, t.T2);
                iV++;
            }

            // Example: texture coordinates (0,0), (0.5,0) and (0,0.25) give 0.5 × 0.25 = 0.125.
            this.Area = (dMaxX - dMinX) * (dMaxY - dMinY);

            // The new area starts out holding only this triangle, ready to be merged with others
            // through TextureArea.Update.
            TextureArea ta = new TextureArea(this);
            ta.TexMinX = dMinX;
            ta.TexMaxX = dMaxX;
            ta.TexMinY = dMinY;
            ta.TexMaxY = dMaxY;
            ta.CalcRect();
            ta.Area = this.Area;
            return ta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.Area.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(Triangle other)
        {
            // Ascending by Area, the opposite of TextureArea.CompareTo, which puts the largest
            // first.
            return Comparer<double>.Default.Compare(this.Area, other.Area);
        }

        #endregion
    }
}
