/*
 * Holds a pair of float texture coordinates, t1 and t2, with value equality against both the
 * struct and IVertexTextureCoordinate. The static pair GetMixMaxOut and GetMixMax scan a list for
 * the range of each coordinate. The out form seeds the bounds and hands over to the ref form. The
 * ref form only widens whatever bounds it is given, so a caller can accumulate ranges across
 * several lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared.Geo.Interfaces;


namespace Shared.Geo.Common
{
    [Serializable]
    public struct VertexTextureCoordinate : IVertexTextureCoordinate

    {
        #region Variables, properties and Indexer

        private float m_t1;
        private float m_t2;


        public static void GetMixMaxOut(IList<IVertexTextureCoordinate> list,
                                        out float t1_min,
                                        out float t1_max,
                                        out float t2_min,
                                        out float t2_max)
        {
            // Minimums start at float.MaxValue and maximums at float.MinValue, the most negative
            // float, so any real value replaces them. An empty list leaves this inverted range for
            // the caller to notice.
            t2_min = (t1_min = float.MaxValue);
            t2_max = (t1_max = float.MinValue);
            VertexTextureCoordinate.GetMixMax(list, ref t1_min, ref t1_max, ref t2_min, ref t2_max);
        }

        public static void GetMixMax(IList<IVertexTextureCoordinate> list,
                                     ref float t1_min,
                                     ref float t1_max,
                                     ref float t2_min,
                                     ref float t2_max)
        {
            // The four tests are independent, so one element can set a minimum and a maximum at
            // once, and a NaN fails every comparison and is skipped. Entries (0.2, 0.9) and (0.5,
            // 0.1) widen t1 to 0.2..0.5 and t2 to 0.1..0.9.
            foreach (IVertexTextureCoordinate vertexTextureCoordinate in list)
            {
                if (vertexTextureCoordinate.t1 < t1_min)
                {
                    t1_min = vertexTextureCoordinate.t1;
                }
                if (vertexTextureCoordinate.t2 < t2_min)
                {
                    t2_min = vertexTextureCoordinate.t2;
                }
                if (vertexTextureCoordinate.t1 > t1_max)
                {
                    t1_max = vertexTextureCoordinate.t1;
                }
                if (vertexTextureCoordinate.t2 > t2_max)
                {
                    t2_max = vertexTextureCoordinate.t2;
                }
            }
        }

        #endregion

        public float t1
        {
            get
            {
                return this.m_t1;
            }
            set
            {
                this.m_t1 = value;
            }
        }

        public float t2
        {
            get
            {
                return this.m_t2;
            }
            set
            {
                this.m_t2 = value;
            }
        }

        public VertexTextureCoordinate(float t1, float t2)
        {
            // Both fields are assigned directly, so no default(...) clearing is needed before
            // them.
            this.m_t1 = t1;
            this.m_t2 = t2;
        }

        public VertexTextureCoordinate(IVertexTextureCoordinate copy)
        {
            this.m_t1 = copy.t1;
            this.m_t2 = copy.t2;
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal separator a dot, for example "0.25/0.75".
            return this.t1.ToString(CultureInfo.InvariantCulture) + "/" + this.t2.ToString(CultureInfo.InvariantCulture);
        }

        public static bool operator ==(VertexTextureCoordinate te1, VertexTextureCoordinate te2)
        {
            // Plain float comparison: a NaN coordinate makes a value unequal to itself, while 0.0
            // and -0.0 compare equal.
            return te1.t1 == te2.t1 && te1.t2 == te2.t2;
        }

        public static bool operator ==(VertexTextureCoordinate te1, IVertexTextureCoordinate te2)
        {
            return te1.t1 == te2.t1 && te1.t2 == te2.t2;
        }

        public static bool operator !=(VertexTextureCoordinate te1, VertexTextureCoordinate te2)
        {
            return !(te1 == te2);
        }

        public static bool operator !=(VertexTextureCoordinate te1, IVertexTextureCoordinate te2)
        {
            // Written out by hand, yet equivalent to negating the matching == overload.
            return te1.t1 != te2.t1 || !(te1.t2 == te2.t2);
        }

        public bool Equals(VertexTextureCoordinate other)
        {
            return this.Equals((IVertexTextureCoordinate)other);
        }

        public bool Equals(IVertexTextureCoordinate other)
        {
            return other.t1 == this.t1 && other.t2 == this.t2;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The struct implements the interface, so a boxed VertexTextureCoordinate is handled
            // here as well.
            if (obj is IVertexTextureCoordinate)
            {
                return this.Equals((IVertexTextureCoordinate)obj);
            }
            return obj is VertexTextureCoordinate && this.Equals((VertexTextureCoordinate)obj);
        }

        public override int GetHashCode()
        {
            // Mixes t1 times 23 with t2, the same two fields that Equals compares.
            return this.t1.GetHashCode() * 23 + this.t2.GetHashCode();
        }
    }
}
