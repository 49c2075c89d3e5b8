/*
 * Defines two serializable holders for two values: one where both slots share a type, and one
 * where each slot has its own type. Each compares equal by both slot values, hashes from its type
 * arguments and its slot values, and prints as the two values joined by a dash. Pairs that compare
 * equal also hash alike, so either type can key a dictionary or sit in a set. Changing a slot
 * after insertion changes the pair's hash.
 */
using System;

namespace AlvoZo.Shared.Classes
{
    /// <summary>
    /// A pair of objects from the same class
    /// </summary>
    [Serializable]
    public class Pair<T>
    {
        private T first;
        private T second;

        public T value1 { get => first; set => first = value; }
        public T value2 { get => second; set => second = value; }

        public Pair()
        {
        }

        public Pair(T val1, T val2)
        {
            value1 = val1;
            value2 = val2;
        }

        public override bool Equals(object obj)
        {
            Pair<T> pair = obj as Pair<T>;
            if (pair == null)
            {
                // When obj is null or not a Pair of the same type argument, this falls back to
                // object's reference equality. Here that can only be false.
                return base.Equals(obj);
            }
            else
            {
                // A null slot only matches a null slot; otherwise the slot type's own Equals
                // decides. For example, a Pair<string> of ("a", null) equals another ("a", null).
                bool bR1Compare = value1 == null ? pair.value1 == null : value1.Equals(pair.value1);
                bool bR2Compare = value2 == null ? pair.value2 == null : value2.Equals(pair.value2);
                return bR1Compare && bR2Compare;
            }
        }

        public override int GetHashCode()
        {
            // Seeding with the type hash and multiplying by 23 before adding each non-null slot
            // makes order matter, so (x, y) and (y, x) usually hash differently. Null slots are
            // skipped, so (x, null) and (null, x) hash alike, which is allowed because they are
            // not equal.
            int iHashCode = typeof(T).GetHashCode();
            if (value1 != null)
            {
                iHashCode = iHashCode * 23 + value1.GetHashCode();
            }
            if (value2 != null)
            {
                iHashCode = iHashCode * 23 + value2.GetHashCode();
            }
            return iHashCode;
        }

        public override string ToString()
        {
            // Null slots print as empty text, so (1, null) gives "1-". Slot text that contains a
            // dash makes this form ambiguous.
            return $"{value1}-{value2}";
        }
    }


    [Serializable]
    public class Pair<T1, T2>
    {
        private T1 first2;
        private T2 second2;

        public T1 value1 { get => first2; set => first2 = value; }
        public T2 value2 { get => second2; set => second2 = value; }

        public Pair()
        {
        }

        public Pair(T1 val1, T2 val2)
        {
            value1 = val1;
            value2 = val2;
        }

        public override bool Equals(object obj)
        {
            Pair<T1, T2> pair = obj as Pair<T1, T2>;
            if (pair == null)
            {
                return base.Equals(obj);
            }
            else
            {
                bool bR1Compare = value1 == null ? pair.value1 == null : value1.Equals(pair.value1);
                bool bR2Compare = value2 == null ? pair.value2 == null : value2.Equals(pair.value2);
                return bR1Compare && bR2Compare;
            }
        }

        public override int GetHashCode()
        {
            // Both type arguments feed the seed in order, so Pair<int, string> and Pair<string,
            // int> start from different values.
            int iHashCode = typeof(T1).GetHashCode();
            iHashCode = iHashCode * 23 + typeof(T2).GetHashCode();
            if (value1 != null)
            {
                iHashCode = iHashCode * 23 + value1.GetHashCode();
            }
            if (value2 != null)
            {
                iHashCode = iHashCode * 23 + value2.GetHashCode();
            }
            return iHashCode;
        }

        public override string ToString()
        {
            return $"{value1}-{value2}";
        }
    }

}
