using System;
using System.Collections.Generic;

namespace Shared.Core.Common
{
    /// <summary>
    /// A pair of values of one type.
    /// Equality and hash code follow the values, so it can serve as a dictionary key.
    /// </summary>
    [Serializable]
    public class Pair<T>
    {
        public T V1 { get; set; }
        public T V2 { get; set; }

        public Pair()
        {
        }

        public Pair(T v1, T v2)
        {
            V1 = v1;
            V2 = v2;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Pair<T>;
            if (other == null || other.GetType() != GetType())
                return false;
            return EqualityComparer<T>.Default.Equals(V1, other.V1) &&
                EqualityComparer<T>.Default.Equals(V2, other.V2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int iHashCode = 17;
                iHashCode = iHashCode * 23 + (V1 == null ? 0 : V1.GetHashCode());
                iHashCode = iHashCode * 23 + (V2 == null ? 0 : V2.GetHashCode());
                return iHashCode;
            }
        }

        public override string ToString()
        {
            return $"{V1}-{V2}";
        }
    }

    /// <summary>
    /// A pair of values.
    /// Equality and hash code follow the values, so it can serve as a dictionary key.
    /// </summary>
    [Serializable]
    public class Pair<T1, T2>
    {
        public T1 V1 { get; set; }
        public T2 V2 { get; set; }

        public Pair()
        {
        }

        public Pair(T1 v1, T2 v2)
        {
            V1 = v1;
            V2 = v2;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Pair<T1, T2>;
            if (other == null || other.GetType() != GetType())
                return false;
            return EqualityComparer<T1>.Default.Equals(V1, other.V1) &&
                EqualityComparer<T2>.Default.Equals(V2, other.V2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int iHashCode = 17;
                iHashCode = iHashCode * 23 + (V1 == null ? 0 : V1.GetHashCode());
                iHashCode = iHashCode * 23 + (V2 == null ? 0 : V2.GetHashCode());
                return iHashCode;
            }
        }

        public override string ToString()
        {
            return $"{V1}-{V2}";
        }
    }
}
