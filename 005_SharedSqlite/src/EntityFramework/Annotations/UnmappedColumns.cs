using System;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Annotations
{   
    /// <summary>
    /// The annotation marks the property a property holding all unmapped columns.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class UnmappedColumns : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnmappedColumns()
        {
        }
    }
}
