/*
 * Base class for wrappers whose equality, hash and text all come from the object returned by the
 * abstract wrapped property. The operators treat two nulls as equal and one null as unequal, then
 * defer to Equals. A wrapper therefore compares equal to another wrapper, to a bare TWrap or to a
 * TInterface whenever the underlying objects are equal.
 */
using System.Runtime.CompilerServices;

namespace Shared.Geo.Geo
{
    public abstract class WrapperBase<TWrap, TInterface> where TWrap : class
    {
        protected abstract TWrap wrapped { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(WrapperBase<TWrap, TInterface> c1, WrapperBase<TWrap, TInterface> c2)
        {
            if ((object)c1 == null || (object)c2 == null)
                return (object)c1 == null && (object)c2 == null;
            return c1.Equals((object)c2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(WrapperBase<TWrap, TInterface> c1, WrapperBase<TWrap, TInterface> c2)
        {
            return !(c1 == c2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(WrapperBase<TWrap, TInterface> c1, TWrap c2)
        {
            if ((object)c1 == null || (object)c2 == null)
                return (object)c1 == null && (object)c2 == null;
            return c1.Equals(c2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(WrapperBase<TWrap, TInterface> c1, TWrap c2)
        {
            return !(c1 == c2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(WrapperBase<TWrap, TInterface> c1, TInterface c2)
        {
            if ((object)c1 == null || (object)c2 == null)
                return (object)c1 == null && (object)c2 == null;
            return c1.Equals((object)c2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(WrapperBase<TWrap, TInterface> c1, TInterface c2)
        {
            return !(c1 == c2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj is WrapperBase<TWrap, TInterface>)
            {
                TWrap p = ((WrapperBase<TWrap, TInterface>)obj).wrapped;
                return object.Equals(p, this.wrapped);
            }
            // A non-wrapper argument is cast to TWrap; an object of any other type becomes null
            // and so matches only a wrapper whose wrapped value is null.
            return this.Equals(obj as TWrap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Equals(TWrap obj)
        {
            if (obj == null)
                return this.wrapped == null;
            return this.wrapped != null && this.wrapped.Equals(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashing the wrapped object keeps equal wrappers, which compare by wrapped value, in
            // the same hash bucket; with nothing wrapped, the reference hash is used instead.
            if (null == wrapped)
            {
                return base.GetHashCode();
            }
            else
            {
                return wrapped.GetHashCode();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Requires wrapped to be non-null.
            return this.wrapped.ToString();
        }

    }
}
