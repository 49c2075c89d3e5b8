/*
 * Stores one mesh's geometry as parallel per-vertex coordinate arrays and computes the
 * axis-aligned bounding box of its vertex positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CCF3ToWebGLConverter;

namespace CCF3ToWebGLConverter
{
    public class BlockMesh
    {
        public int type;
        public string textureName;
        public short materialindex;
        public ushort[] i1, i2, i3; // the face vertex index
        public float[] pX, pY, pZ, nX, nY, nZ, t1, t2; // vertex and texture coords
        public string[] IDMarkerStringTable;
        public List<int[]> IdMarker;

        /// <summary>
        /// Scans every vertex once, using pX's length to bound pY and pZ as well, so those must be
        /// at least as long. With no vertices, each min stays float.MaxValue and each max stays
        /// float.MinValue.
        /// </summary>
        public void GetBoundingbox(out float minX, out float minY, out float minZ, out float maxX, out float maxY, out float maxZ)
        {
            minX = float.MaxValue;
            minY = float.MaxValue;
            minZ = float.MaxValue;
            maxX = float.MinValue;
            maxY = float.MinValue;
            maxZ = float.MinValue;
            for (int i = 0; i < this.pX.Length; i++)
            {
                minX = Math.Min(minX, this.pX[i]);
                minY = Math.Min(minY, this.pY[i]);
                minZ = Math.Min(minZ, this.pZ[i]);
                maxX = Math.Max(maxX, this.pX[i]);
                maxY = Math.Max(maxY, this.pY[i]);
                maxZ = Math.Max(maxZ, this.pZ[i]);
            }
        }
    }
}
