using System;
using System.Collections.Generic;

namespace Shared.Core.Common
{
    /// <summary>
    /// Four values.
    /// Equality and hash code follow the values, so it can serve as a dictionary key.
    /// </summary>
    public class Quadruple<T1, T2, T3, T4>
    {
        public T1 V1 { get; set; }
        public T2 V2 { get; set; }
        public T3 V3 { get; set; }
        public T4 V4 { get; set; }

        public Quadruple()
        {
        }

        public Quadruple(T1 v1, T2 v2, T3 v3, T4 v4)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
            V4 = v4;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Quadruple<T1, T2, T3, T4>;
            if (other == null || other.GetType() != GetType())
                return false;
            return EqualityComparer<T1>.Default.Equals(V1, other.V1) &&
                EqualityComparer<T2>.Default.Equals(V2, other.V2) &&
                EqualityComparer<T3>.Default.Equals(V3, other.V3) &&
                EqualityComparer<T4>.Default.Equals(V4, other.V4);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int iHashCode = 17;
                iHashCode = iHashCode * 23 + (V1 == null ? 0 : V1.GetHashCode());
                iHashCode = iHashCode * 23 + (V2 == null ? 0 : V2.GetHashCode());
                iHashCode = iHashCode * 23 + (V3 == null ? 0 : V3.GetHashCode());
                iHashCode = iHashCode * 23 + (V4 == null ? 0 : V4.GetHashCode());
                return iHashCode;
            }
        }

        public override string ToString()
        {
            return $"{V1}-{V2}-{V3}-{V4}";
        }
    }
}
