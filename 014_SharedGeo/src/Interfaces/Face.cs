/*
 * Holds one triangle as three int vertex indices kept in private fields behind plain properties.
 * Equality compares the three indices in order, and the hash mixes them with factor 29, so equal
 * faces hash alike. The indexer and Get give the same three values by position 0, 1 or 2 and throw
 * IndexOutOfRangeException for any other position.
 */
using System;
using SlimMath;

namespace Shared.Geo.Interfaces
{
    /// <summary>
    /// Static dreiecksseite
    /// </summary>
    [Serializable]
    public struct Face : IFace, IEquatable<IFace>, IGetIntIdx
    {
        private int m_i1;
        public int i1 //reference to vertex, vertexId instead
        {
            get { return m_i1; }
            set { m_i1 = value; }
        }

        private int m_i2;
        public int i2 //reference to vertex, vertexId instead
        {
            get { return m_i2; }
            set { m_i2 = value; }
        }

        private int m_i3;
        public int i3 //reference to vertex, vertexId instead
        {
            get { return m_i3; }
            set { m_i3 = value; }
        }

        public Face(int id1, int id2, int id3)
        {
            m_i1 = id1;
            m_i2 = id2;
            m_i3 = id3;
        }

        /// <summary>
        /// Copies the indices from any IFace implementation in the same order, so i1 stays i1.
        /// </summary>
        public Face(IFace copy)
        {
            m_i1 = copy.i1;
            m_i2 = copy.i2;
            m_i3 = copy.i3;
        }

        /// <summary>
        /// Order matters: (1,2,3) and (2,3,1) use the same three vertices but compare unequal, and
        /// their hashes differ too.
        /// </summary>
        public bool Equals(IFace face)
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
            // The check accepts any object whose runtime type implements IFace, so a boxed Face or
            // another IFace type with the same three indices compares equal.
            return obj != null && typeof(IFace).IsAssignableFrom(obj.GetType()) && Equals((IFace)obj);
        }

        public override int GetHashCode()
        {
            // An int hashes to its own value, so indices (1,2,3) give 1, then 29*1+2 = 31, then
            // 29*31+3 = 902.
            int hashCode = i1.GetHashCode();
            hashCode = 29 * hashCode + i2.GetHashCode();
            hashCode = 29 * hashCode + i3.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// Face is a struct, so writing through the setter changes only the variable it is called
        /// on, not a copy stored elsewhere.
        /// </summary>
        public int this[int index]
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

        /// <summary>
        /// Gets the specified i.
        /// </summary>
        public int Get(int i)
        {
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
    }
}
