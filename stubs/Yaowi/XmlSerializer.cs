// Stands in for Yaowi.Common.Serialization.XmlSerializer (Yaowi.Common): writes an object graph
// to XML in the Yaowi format that the settings and project files have:
//   <object name="" type="TK0" assembly="">
//     <properties>
//       <property name="Host" type="TK1" assembly="">proxy.local</property>
//       <property name="ExcludeList" type="TK2" assembly=""><items><item name="0" type="TK1" assembly="">a</item></items></property>
//       <property name="Inner" type="TK3" assembly=""><properties>...</properties></property>
//     </properties>
//     <typedictionary name="" type="System.Collections.Hashtable" assembly="mscorlib, ...">
//       <items><item><properties><property name="Key" ...>TK0</property>
//         <property name="Value" type="Yaowi.Common.Serialization.TypeInfo" ...><properties>
//           <property name="TypeName" ...>...</property><property name="AssemblyName" ...>...</property>
//       </properties></property></properties></item>...</items>
//     </typedictionary>
//   </object>
// Public read/write properties of [Serializable] public types are written; null and empty
// string values are left out; a dictionary's entries are items with a Key and a Value property.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Yaowi.Common.Serialization
{
    /// <summary>
    /// Serializes arbitrary objects to XML.
    /// </summary>
    public class XmlSerializer : IDisposable
    {
        #region Members
        // Reference objects already written, so that a cycle ends (not strings: one string may stand
        // in several properties).
        private readonly HashSet<object> _setVisited = new HashSet<object>(ReferenceComparer.Instance);
        // The type keys in the order they were given.
        private readonly Dictionary<Type, string> _dicTypeKeys = new Dictionary<Type, string>();
        private readonly List<Type> _listTypes = new List<Type>();
        #endregion

        #region Properties
        /// <summary>
        /// Whether elements name their type by a key of the type dictionary (the default) or in full.
        /// </summary>
        public bool UseTypeDictionary { get; set; } = true;

        /// <summary>
        /// Whether types without the [Serializable] attribute are written too.
        /// </summary>
        public bool IgnoreSerializableAttribute { get; set; }

        /// <summary>
        /// Properties carrying an attribute of this type are not written.
        /// </summary>
        public Type SerializationIgnoredAttributeType { get; set; }
        #endregion

        #region Serialize
        /// <summary>
        /// Serializes an object to a file.
        /// </summary>
        public void Serialize(object obj, string fileName)
        {
            Serialize(obj).Save(fileName);
        }

        /// <summary>
        /// Serializes an object to a new XmlDocument.
        /// </summary>
        public XmlDocument Serialize(object obj)
        {
            Reset();
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement(XmlSerializationTag.OBJECT);
            doc.AppendChild(root);
            SetObjectInfo(root, null, obj.GetType());
            _setVisited.Add(obj);
            if (obj is ICollection)
                WriteItems((ICollection)obj, root);
            else
                root.AppendChild(WriteProperties(obj, root.OwnerDocument));
            WriteTypeDictionary(root);
            return doc;
        }
        #endregion

        #region Writing
        /// <summary>
        /// Sets the name, type and assembly attributes: the type by its key, or in full.
        /// </summary>
        private void SetObjectInfo(XmlElement node, string strName, Type type)
        {
            node.SetAttribute(XmlSerializationTag.NAME, strName ?? "");
            if (type == null)
            {
                node.SetAttribute(XmlSerializationTag.TYPE, "");
                node.SetAttribute(XmlSerializationTag.ASSEMBLY, "");
            }
            else if (UseTypeDictionary)
            {
                node.SetAttribute(XmlSerializationTag.TYPE, GetTypeKey(type));
                node.SetAttribute(XmlSerializationTag.ASSEMBLY, "");
            }
            else
            {
                node.SetAttribute(XmlSerializationTag.TYPE, type.FullName);
                node.SetAttribute(XmlSerializationTag.ASSEMBLY, type.Assembly.FullName);
            }
        }

        private string GetTypeKey(Type type)
        {
            string strKey;
            if (!_dicTypeKeys.TryGetValue(type, out strKey))
            {
                strKey = XmlSerializationTag.TYPE_KEY_PREFIX + _dicTypeKeys.Count;
                _dicTypeKeys.Add(type, strKey);
                _listTypes.Add(type);
            }
            return strKey;
        }

        /// <summary>
        /// A properties element with the object's writable properties.
        /// </summary>
        private XmlElement WriteProperties(object obj, XmlDocument doc)
        {
            XmlElement props = doc.CreateElement(XmlSerializationTag.PROPERTIES);
            foreach (PropertyInfo pi in GetSerializableProperties(obj.GetType()))
            {
                object value;
                try
                {
                    value = pi.GetValue(obj, null);
                }
                catch (Exception)
                {
                    continue;
                }
                WriteProperty(pi.Name, value, props);
            }
            return props;
        }

        /// <summary>
        /// A property element with its value; nothing for null, empty text, objects already
        /// written or types that can't be written.
        /// </summary>
        private void WriteProperty(string strName, object value, XmlElement parent)
        {
            if (value == null || "".Equals(value))
                return;
            Type type = value.GetType();
            if (!IsWritableType(type))
                return;
            if (!type.IsValueType && type != typeof(string))
            {
                if (_setVisited.Contains(value))
                    return;
                _setVisited.Add(value);
            }
            XmlElement prop = parent.OwnerDocument.CreateElement(XmlSerializationTag.PROPERTY);
            SetObjectInfo(prop, strName, type);
            WriteValue(value, prop);
            parent.AppendChild(prop);
        }

        /// <summary>
        /// Writes a value into its element: the items of a collection, the properties of a complex
        /// object, or the text of a simple one.
        /// </summary>
        private void WriteValue(object value, XmlElement node)
        {
            Type type = value.GetType();
            if (value is ICollection)
                WriteItems((ICollection)value, node);
            else if (IsComplex(type))
                node.AppendChild(WriteProperties(value, node.OwnerDocument));
            else
                node.InnerText = ToText(value);
        }

        private void WriteItems(ICollection coll, XmlElement parent)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlElement items = doc.CreateElement(XmlSerializationTag.ITEMS);
            parent.AppendChild(items);
            if (coll is IDictionary)
            {
                // Each entry is an item with the properties Key and Value.
                IDictionaryEnumerator de = ((IDictionary)coll).GetEnumerator();
                while (de.MoveNext())
                {
                    XmlElement item = doc.CreateElement(XmlSerializationTag.ITEM);
                    XmlElement props = doc.CreateElement(XmlSerializationTag.PROPERTIES);
                    WriteProperty(XmlSerializationTag.KEY, de.Key, props);
                    WriteProperty(XmlSerializationTag.VALUE, de.Value, props);
                    item.AppendChild(props);
                    items.AppendChild(item);
                }
                return;
            }
            int iIndex = 0;
            foreach (object value in coll)
            {
                // Items are named by their index; a null item keeps its place without a type.
                XmlElement item = doc.CreateElement(XmlSerializationTag.ITEM);
                SetObjectInfo(item, iIndex.ToString(CultureInfo.InvariantCulture), value == null ? null : value.GetType());
                items.AppendChild(item);
                iIndex++;
                if (value == null)
                    continue;
                if (!value.GetType().IsValueType && !(value is string))
                    _setVisited.Add(value);
                WriteValue(value, item);
            }
        }

        /// <summary>
        /// Writes the type dictionary (types in full) at the end of the root element.
        /// </summary>
        private void WriteTypeDictionary(XmlElement root)
        {
            if (!UseTypeDictionary)
                return;
            Hashtable dict = new Hashtable();
            foreach (Type type in _listTypes)
                dict.Add(_dicTypeKeys[type], new TypeInfo(type));
            List<Type> listTypes = new List<Type>(_listTypes);

            UseTypeDictionary = false;
            try
            {
                XmlDocument doc = root.OwnerDocument;
                XmlElement node = doc.CreateElement(XmlSerializationTag.TYPE_DICTIONARY);
                root.AppendChild(node);
                SetObjectInfo(node, null, dict.GetType());
                XmlElement items = doc.CreateElement(XmlSerializationTag.ITEMS);
                node.AppendChild(items);
                // In key order, so that the file reads TK0, TK1, ...
                foreach (Type type in listTypes)
                {
                    XmlElement item = doc.CreateElement(XmlSerializationTag.ITEM);
                    XmlElement props = doc.CreateElement(XmlSerializationTag.PROPERTIES);
                    WriteProperty(XmlSerializationTag.KEY, _dicTypeKeys[type], props);
                    WriteProperty(XmlSerializationTag.VALUE, dict[_dicTypeKeys[type]], props);
                    item.AppendChild(props);
                    items.AppendChild(item);
                }
            }
            finally
            {
                UseTypeDictionary = true;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The public read/write properties without index that are written.
        /// </summary>
        private List<PropertyInfo> GetSerializableProperties(Type type)
        {
            List<PropertyInfo> list = new List<PropertyInfo>();
            foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!pi.CanRead || !pi.CanWrite || pi.GetIndexParameters().Length > 0)
                    continue;
                if (SerializationIgnoredAttributeType != null && pi.IsDefined(SerializationIgnoredAttributeType, true))
                    continue;
                Type pt = pi.PropertyType;
                // Interface-typed properties are judged by their value.
                if (!pt.IsInterface && !IsWritableType(pt))
                    continue;
                list.Add(pi);
            }
            return list;
        }

        /// <summary>
        /// Serializable (unless that is ignored) and public, or an enum.
        /// </summary>
        private bool IsWritableType(Type type)
        {
            return (type.IsSerializable || IgnoreSerializableAttribute)
                && (type.IsPublic || type.IsNestedPublic || type.IsEnum || type.IsArray);
        }

        /// <summary>
        /// A type with properties to write is written by them, others as text.
        /// </summary>
        private bool IsComplex(Type type)
        {
            return GetSerializableProperties(type).Count > 0;
        }

        /// <summary>
        /// The value as text, independent of the culture; floating point numbers round-trip.
        /// </summary>
        internal static string ToText(object value)
        {
            if (value is string)
                return (string)value;
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            TypeConverter tc = TypeDescriptor.GetConverter(value.GetType());
            if (tc.CanConvertTo(typeof(string)))
                return tc.ConvertToInvariantString(value);
            return value.ToString();
        }

        /// <summary>
        /// Clears the objects and types of the last run.
        /// </summary>
        public void Reset()
        {
            _setVisited.Clear();
            _dicTypeKeys.Clear();
            _listTypes.Clear();
        }

        public void Dispose()
        {
            Reset();
        }

        /// <summary>
        /// Compares objects by reference.
        /// </summary>
        private class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
        #endregion
    }
}
