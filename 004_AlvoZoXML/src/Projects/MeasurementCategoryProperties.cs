/*
 * Holds display settings for one measurement category (a name, a scale, and visibility flags for
 * 2D measures, 3D measures and labels), with both constructors applying the same defaults. The
 * type converter exposes the properties for expandable editing, and equality is by identity only.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AlvoZo.XML.Serialization;

namespace AlvoZo.XML.Projects
{
    [System.Serializable]
    [TypeConverter(typeof(GenericTypeConverter<MeasurementCategoryProperties>))]
    public class MeasurementCategoryProperties
    {
        public string Name { get; set; }
        public float Scale { get; set; }
        public bool Measures2dVisible { get; set; }
        public bool Measures3dVisible { get; set; }
        public bool LabelsVisible { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeasurementCategoryProperties()
        {
            InitializeDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeasurementCategoryProperties(string strName)
        {
            Name = strName;
            InitializeDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDefault()
        {
            // Defaults are scale 0.1 with all three visibility flags on; Name keeps the
            // constructor argument, or stays null from the parameterless constructor.
            Scale = 0.1f;
            LabelsVisible = true;
            Measures2dVisible = true;
            Measures3dVisible = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if(obj == null) return false;
            if(obj.GetType() != typeof(MeasurementCategoryProperties)) return false;
            // Past the type check, only the very same instance counts as equal, so two objects
            // with identical values still differ; this matches the inherited GetHashCode.
            return ReferenceEquals(this, obj);
        }
    }
}
