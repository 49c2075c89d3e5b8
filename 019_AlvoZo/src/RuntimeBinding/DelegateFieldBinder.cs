/*
 * Fills a type's static delegate fields with delegates resolved by metadata token, using the
 * manifest module cached by the static constructor.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeBinding
{
    internal class DelegateFieldBinder
    {
        internal static Module manifestModule;

        internal delegate void ObjectCallback(object o);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typemdt)
        {
            // typemdt is a TypeDef row number: typemdt 5 gives token 0x02000005.
            Type t = manifestModule.ResolveType(0x02000000 + typemdt);
            foreach (FieldInfo field in t.GetFields())
            {
                // A field token such as 0x04000007 plus 0x06000000 gives 0x0A000007, a MemberRef
                // token with the same row. Each delegate is created with type t itself.
                MethodInfo method = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 0x06000000);
                field.SetValue(null, Delegate.CreateDelegate(t, method));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateFieldBinder()
        {
            eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.BIMEFHazAD3vf();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateFieldBinder()
        {
            eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.BIMEFHazAD3vf();
            manifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }
    }
}
