using System;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Annotations
{
    /// <summary>
    /// The property is define as auto increment value (db will generated)
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class AutoIncrement : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoIncrement()
        {
        }
    }   
}
