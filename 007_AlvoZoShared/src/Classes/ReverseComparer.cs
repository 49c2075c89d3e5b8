/*
 * Sorts in descending order by negating each element's non-generic IComparable result, so elements
 * must implement IComparable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Classes
{
    public class ReverseComparer<T> : IComparer<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(T object1, T object2) { return -((IComparable)object1).CompareTo(object2); }
    }
}
