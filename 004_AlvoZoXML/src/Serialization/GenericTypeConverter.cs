/*
 * A type converter that reports sub-properties as supported and returns the property descriptors
 * of type T whatever instance or attribute filter is passed, so property browsers can expand the
 * object.
 */
using System;
using System.ComponentModel;

namespace AlvoZo.XML.Serialization
{
    public class GenericTypeConverter<T> : TypeConverter
    {
        #region Providing property values

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        #endregion Providing property values
    }
}
