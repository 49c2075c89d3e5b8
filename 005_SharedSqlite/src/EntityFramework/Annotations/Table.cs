/*
 * Attribute naming the database table a context property maps to. Name is fixed at construction.
 * Optional starts false and changes only through its public setter, for example a named argument
 * in the attribute usage.
 */
using System;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Annotations
{
    /// <summary>
    /// Table annotation used in model to
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class Table : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Table(string name)
        {
            Name = name;
            Optional = false;
        }

        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public bool Optional { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
