using System;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Annotations
{
    /// <summary>
    /// The annotation marks the property as ignored and not to be mapped.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class Ignore : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Ignore()
        {
        }
    }
}
