/*
 * Adds a free-form Tag object to a standard queue so callers can attach their own data to it; all
 * queue behaviour is inherited unchanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Classes
{
    public class TaggedQueue<T> : Queue<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaggedQueue()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaggedQueue(IEnumerable<T> e)
            : base(e)
        {
        }

        public object Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
