/*
 * Holds an object category's settings, a name and a labels-visible flag, with equality and hashing
 * keyed on the name alone. Both constructors switch labels on, and the type converter exposes the
 * properties for expandable editing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AlvoZo.XML.Serialization;

namespace AlvoZo.XML.Projects
{
    [Serializable]
    [TypeConverter(typeof(GenericTypeConverter<ObjectCategoryProperties>))]
    public class ObjectCategoryProperties
    {
        public string Name { get; set; }
        public bool LabelsVisible { get; set; }

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectCategoryProperties()
        {
            InitializeDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectCategoryProperties(string strName)
        {
            Name = strName;
            InitializeDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDefault()
        {
            LabelsVisible = true;
        }

        #endregion Constructors

        #region Overriden methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(ObjectCategoryProperties other)
        {
            if(other == null) return false;
            if(ReferenceEquals(this, other)) return true;
            // LabelsVisible is ignored here, so two categories with the same name but different
            // label settings compare equal; object.Equals also treats two null names as equal.
            return object.Equals(other.Name, Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if(obj == null) return false;
            if(ReferenceEquals(this, obj)) return true;
            // The exact-type check makes an instance of a subclass unequal to a base instance even
            // when their names match.
            if(obj.GetType() != typeof(ObjectCategoryProperties)) return false;
            return Equals((ObjectCategoryProperties)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null name hashes to 0, which keeps hashing consistent with Equals treating two
            // null names as equal.
            if(Name == null) return 0;
            return Name.GetHashCode();
        }

        #endregion Overriden methods
    }
}
