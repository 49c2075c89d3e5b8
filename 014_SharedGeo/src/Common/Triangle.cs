/*
 * Represents a triangle as three vertex references and offers its bounding box, a center,
 * per-corner normals and a face normal. Per-corner normals live on the vertices themselves, so n1
 * to n3 work only when the vertices implement IVertexWithNormal. Copying the struct copies the
 * references, so copies share vertices and a normal set through one copy shows through the others.
 */
using System;
using Shared.Core;
using Shared.Geo.Interfaces;


namespace Shared.Geo.Common
{

    [Serializable]
    public struct Triangle:ITriangle
    {
        private IVertex m_v1;
        private IVertex m_v2;
        private IVertex m_v3;

        public Triangle(IVertex vv1, IVertex vv2, IVertex vv3)
        {
            // Clears all fields so the property setters may run inside the struct constructor.
            this = default(Triangle);
            this.v1 = vv1;
            this.v2 = vv2;
            this.v3 = vv3;
        }

        /// <summary>
        /// Takes CoreTools.MinMax of each axis across the three corners and uses the results as the
        /// lower and upper corners of a new GeoBox.
        /// </summary>
        public static IGeoBox GetBoundingBox(ITriangle t)
        {
            decimal min;
            decimal max;
            CoreTools.MinMax(t.v1.X, t.v2.X, t.v3.X, out min, out max);
            decimal min2;
            decimal max2;
            CoreTools.MinMax(t.v1.Y, t.v2.Y, t.v3.Y, out min2, out max2);
            decimal min3;
            decimal max3;
            CoreTools.MinMax(t.v1.Z, t.v2.Z, t.v3.Z, out min3, out max3);
            return new GeoBox(new GeoVector3(min, min2, min3), new GeoVector3(max, max2, max3));
        }

        public IVertex GetCenter()
        {
            // Seeds a max and a min vertex from CreateMax and CreateMin and passes each corner
            // through GeoTools.UpdateBoundingBoxSize. It then lets GeoTools.GetCenter derive the
            // result from that pair, a separate path from GetBoundingBox and GeoBox.GetCenter.
            IVertex vertexMax = GeoVector3.CreateMax();
            IVertex vertexMin = GeoVector3.CreateMin();
            GeoTools.UpdateBoundingBoxSize(vertexMax, vertexMin, this[0]);
            GeoTools.UpdateBoundingBoxSize(vertexMax, vertexMin, this[1]);
            GeoTools.UpdateBoundingBoxSize(vertexMax, vertexMin, this[2]);
            return GeoTools.GetCenter(vertexMax, vertexMin);
        }

        #region Attributes and Properties

        public IVertex v1
        {
            get
            {
                return this.m_v1;
            }
            set
            {
                this.m_v1 = value;
            }
        }

        public IVertex v2
        {
            get
            {
                return this.m_v2;
            }
            set
            {
                this.m_v2 = value;
            }
        }

        public IVertex v3
        {
            get
            {
                return this.m_v3;
            }
            set
            {
                this.m_v3 = value;
            }
        }

        public IVertex this[int i]
        {
            get
            {
                // Read-only access by position: 0, 1 and 2 map to v1, v2 and v3, and any other
                // index throws IndexOutOfRangeException.
                switch (i)
                {
                    case 0:
                    {
                        return this.v1;
                    }
                    case 1:
                    {
                        return this.v2;
                    }
                    case 2:
                    {
                        return this.v3;
                    }
                    default:
                    {
                        throw new IndexOutOfRangeException();
                    }
                }
            }
        }

        #endregion




        public bool HasNormals()
        {
            // Only v1 is tested; n2 and n3 still cast v2 and v3 on their own.
            return this.v1 is IVertexWithNormal;
        }

        public IVertex n1
        {
            get
            {
                // Throws InvalidCastException when v1 does not implement IVertexWithNormal, so
                // HasNormals can be checked first.
                return ((IVertexWithNormal)this.v1).Normal;
            }
            // m_v1 holds a reference, boxed if the vertex is a struct, so this assignment changes
            // the stored vertex itself.
            set
            {
                ((IVertexWithNormal)this.v1).Normal = value;
            }
        }

        public IVertex n2
        {
            get
            {
                return ((IVertexWithNormal)this.v2).Normal;
            }
            set
            {
                ((IVertexWithNormal)this.v2).Normal = value;
            }
        }

        public IVertex n3
        {
            get
            {
                return ((IVertexWithNormal)this.v3).Normal;
            }
            set
            {
                ((IVertexWithNormal)this.v3).Normal = value;
            }
        }

        public static IVertex GetTriangleNormal(ITriangle t,
                                                         bool bRightHandedCoordinateSystem,
                                                         bool bNormalizes)
        {
            IVertex vertex;
            IVertex vertex2;
            IVertex vertex3;
            vertex = t.v1;
            vertex2 = t.v2;
            vertex3 = t.v3;
            decimal x;
            decimal y;
            decimal z;
            decimal x2;
            decimal y2;
            decimal z2;
            // Both edges start at v1. The right-handed case takes v2-v1 then v3-v1, and the
            // left-handed case takes the same edges in reverse order, which reverses the cross
            // product. For v1 (0,0,0), v2 (1,0,0) and v3 (0,1,0), a standard cross product gives
            // (0,0,1) right-handed and (0,0,-1) left-handed.
            if (bRightHandedCoordinateSystem)
            {
                x = vertex2.X - vertex.X;
                y = vertex2.Y - vertex.Y;
                z = vertex2.Z - vertex.Z;
                x2 = vertex3.X - vertex.X;
                y2 = vertex3.Y - vertex.Y;
                z2 = vertex3.Z - vertex.Z;
            }
            else
            {
                x = vertex3.X - vertex.X;
                y = vertex3.Y - vertex.Y;
                z = vertex3.Z - vertex.Z;
                x2 = vertex2.X - vertex.X;
                y2 = vertex2.Y - vertex.Y;
                z2 = vertex2.Z - vertex.Z;
            }
            IVertex vector = new GeoVector3(x, y, z);
            IVertex vertex4 = Shared.Geo.Common.GeoVector3.Cross(vector, new GeoVector3(x2, y2, z2));
            // When false, the vector comes back exactly as Cross produced it.
            if (bNormalizes)
            {
                Shared.Geo.Common.GeoVector3.Normalize(vertex4);
            }
            return vertex4;
        }
    }
}
