/*
 * Holds one triangle as three ushort vertex indices, the 16-bit counterpart of Face, so each index
 * must lie in 0..65535. Equality, hashing with factor 29, Get and the indexer work as in Face,
 * comparing and addressing the indices in order 0, 1, 2. Storing ushort halves the size of each
 * index compared with int.
 */
using System;
using SlimMath;

namespace Shared.Geo.Interfaces
{
    /// <summary>
    /// Static dreiecksseite
    /// </summary>
    [Serializable]
    public struct Face16 : IFace16, IEquatable<IFace16>, IGetIntIdx
    {
        private ushort m_i1;
        public ushort i1 //reference to vertex, vertexId instead
        {
            get { return m_i1; }
            set { m_i1 = value; }
        }

        private ushort m_i2;
        public ushort i2 //reference to vertex, vertexId instead
        {
            get { return m_i2; }
            set { m_i2 = value; }
        }

        private ushort m_i3;
        public ushort i3 //reference to vertex, vertexId instead
        {
            get { return m_i3; }
            set { m_i3 = value; }
        }

        public Face16(ushort id1, ushort id2, ushort id3)
        {
            m_i1 = id1;
            m_i2 = id2;
            m_i3 = id3;
        }

        /// <summary>
        /// Takes the indices from any IFace16 implementation without reordering them.
        /// </summary>
        public Face16(IFace16 cpy)
        {
            m_i1 = cpy.i1;
            m_i2 = cpy.i2;
            m_i3 = cpy.i3;
        }

        public bool Equals(IFace16 face)
        {
            if (i1 != face.i1)
                return false;

            if (i2 != face.i2)
                return false;

            if (i3 != face.i3)
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            // Only an object whose runtime type implements IFace16 passes the check, and then the
            // three indices are compared in order.
            return obj != null && typeof(IFace16).IsAssignableFrom(obj.GetType()) && Equals((IFace16)obj);
        }

        public override int GetHashCode()
        {
            // A ushort hashes to its own value, so (1,2,3) gives 29*(29*1+2)+3 = 902, the same
            // number Face yields for those indices.
            int hashCode = i1.GetHashCode();
            hashCode = 29 * hashCode + i2.GetHashCode();
            hashCode = 29 * hashCode + i3.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// Gets the specified i.
        /// </summary>
        public int Get(int i)
        {
            // Widens the stored ushort to int, while the indexer below returns ushort.
            switch (i)
            {
                case 0: return i1;
                case 1: return i2;
                case 2: return i3;
                default: throw new IndexOutOfRangeException();
            }
        }

        public override string ToString()
        {
            return i1 + "|" + i2 + "|" + i3;
        }

        /// <summary>
        /// The setter takes a ushort, so a caller with an int value must cast it, and values above
        /// 65535 do not fit. As with any struct, only this variable changes.
        /// </summary>
        public ushort this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return i1;
                    case 1: return i2;
                    case 2: return i3;
                }

                throw new IndexOutOfRangeException();
            }

            set
            {
                switch (index)
                {
                    case 0: i1 = value; break;
                    case 1: i2 = value; break;
                    case 2: i3 = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }
    }
}
