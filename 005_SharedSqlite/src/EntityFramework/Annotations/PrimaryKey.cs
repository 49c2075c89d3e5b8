using System;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Annotations
{
    /// <summary>
    ///  Defines a Primary key on a property
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class PrimaryKey : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrimaryKey()
        {
        }
    }   
}
