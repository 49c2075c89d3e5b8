// Stands in for Yaowi.Common.Serialization.XmlDeserializer (Yaowi.Common): reads back an object
// graph that XmlSerializer wrote (see there for the format). Types are found by the file's type
// dictionary, or by the type and assembly attributes; assemblies by their name, whatever their
// version.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Yaowi.Common.Serialization
{
    /// <summary>
    /// Deserializes objects serialized with the XmlSerializer.
    /// </summary>
    public class XmlDeserializer : IDisposable
    {
        #region Members
        private readonly Hashtable _typeDictionary = new Hashtable();
        #endregion

        #region Properties
        /// <summary>
        /// Whether a value whose type can't be found or made (no parameterless constructor, no
        /// conversion from its text) is left out rather than failing the whole read.
        /// </summary>
        public bool IgnoreCreationErrors { get; set; }
        #endregion

        #region Deserialize
        /// <summary>
        /// Deserializes an object from an XML file.
        /// </summary>
        public object Deserialize(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // The file itself, under the name Serialize writes (XmlDocument.Load takes the name as a URI, where '\' is '/').
            using (FileStream stream = File.OpenRead(fileName)) doc.Load(stream);
            return Deserialize(doc);
        }

        /// <summary>
        /// Deserializes an object from an XmlDocument.
        /// </summary>
        public object Deserialize(XmlDocument document)
        {
            Reset();
            XmlNode root = document.SelectSingleNode(XmlSerializationTag.OBJECT);
            if (root == null)
                throw new ArgumentException("The document holds no " + XmlSerializationTag.OBJECT + " element.", "document");

            XmlNode dictNode = root.SelectSingleNode(XmlSerializationTag.TYPE_DICTIONARY);
            if (dictNode != null)
            {
                Hashtable dict = ReadValue(dictNode) as Hashtable;
                if (dict != null)
                {
                    foreach (DictionaryEntry de in dict)
                        _typeDictionary[de.Key] = de.Value;
                }
            }
            return ReadValue(root);
        }
        #endregion

        #region Reading
        /// <summary>
        /// Makes the value that a node holds, with its properties or items; null for a node
        /// without a type, or for one that can't be made when creation errors are ignored.
        /// </summary>
        private object ReadValue(XmlNode node)
        {
            string strType = GetAttribute(node, XmlSerializationTag.TYPE);
            string strAssembly = GetAttribute(node, XmlSerializationTag.ASSEMBLY);
            TypeInfo ti = strType == null ? null : _typeDictionary[strType] as TypeInfo;
            if (ti != null)
            {
                strType = ti.TypeName;
                strAssembly = ti.AssemblyName;
            }
            if (strType == null)
                return null;

            object obj;
            try
            {
                Type type = FindType(strType, strAssembly);
                if (type == null)
                    throw new TypeLoadException("Assembly or type not found.");
                obj = CreateInstance(type, node);
            }
            catch (Exception e)
            {
                if (IgnoreCreationErrors)
                    return null;
                throw new Exception("Creation of an instance failed. Type: " + strType + " Assembly: " + strAssembly + " Cause: " + e.Message, e);
            }

            if (obj is ICollection)
                ReadItems((ICollection)obj, node);
            else
                ReadProperties(obj, node);
            return obj;
        }

        /// <summary>
        /// An array as long as its items; a complex object by its parameterless constructor;
        /// a simple value from its text.
        /// </summary>
        private static object CreateInstance(Type type, XmlNode node)
        {
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), node.SelectNodes(XmlSerializationTag.ITEMS + "/" + XmlSerializationTag.ITEM).Count);
            bool bComplex = node.SelectSingleNode(XmlSerializationTag.PROPERTIES) != null || node.SelectSingleNode(XmlSerializationTag.ITEMS) != null;
            if (!bComplex)
            {
                string strText = node.InnerText;
                if (type == typeof(string))
                    return strText;
                TypeConverter tc = TypeDescriptor.GetConverter(type);
                if (tc.CanConvertFrom(typeof(string)))
                {
                    try
                    {
                        return tc.ConvertFromInvariantString(strText);
                    }
                    catch (Exception)
                    {
                        // files written under another culture
                        return tc.ConvertFromString(strText);
                    }
                }
            }
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Sets the object's properties from the node's property elements.
        /// </summary>
        private void ReadProperties(object obj, XmlNode node)
        {
            XmlNodeList list = node.SelectNodes(XmlSerializationTag.PROPERTIES + "/" + XmlSerializationTag.PROPERTY);
            foreach (XmlNode prop in list)
            {
                string strName = GetAttribute(prop, XmlSerializationTag.NAME);
                PropertyInfo pi = strName == null ? null : FindProperty(obj.GetType(), strName);
                object value = ReadValue(prop);
                if (pi == null || !pi.CanWrite || value == null)
                    continue;
                try
                {
                    pi.SetValue(obj, value, null);
                }
                catch (Exception)
                {
                    if (!IgnoreCreationErrors)
                        throw;
                }
            }
        }

        /// <summary>
        /// Fills a list, an array or a dictionary from the node's items.
        /// </summary>
        private void ReadItems(ICollection coll, XmlNode node)
        {
            XmlNodeList items = node.SelectNodes(XmlSerializationTag.ITEMS + "/" + XmlSerializationTag.ITEM);
            IDictionary dict = coll as IDictionary;
            IList list = coll as IList;
            for (int i = 0; i < items.Count; i++)
            {
                XmlNode item = items[i];
                if (dict != null)
                {
                    XmlNode nodeKey = item.SelectSingleNode(XmlSerializationTag.PROPERTIES + "/" + XmlSerializationTag.PROPERTY + "[@" + XmlSerializationTag.NAME + "='" + XmlSerializationTag.KEY + "']");
                    XmlNode nodeValue = item.SelectSingleNode(XmlSerializationTag.PROPERTIES + "/" + XmlSerializationTag.PROPERTY + "[@" + XmlSerializationTag.NAME + "='" + XmlSerializationTag.VALUE + "']");
                    object key = nodeKey == null ? null : ReadValue(nodeKey);
                    if (key != null)
                        dict[key] = nodeValue == null ? null : ReadValue(nodeValue);
                }
                else if (list != null)
                {
                    object value = ReadValue(item);
                    if (list.IsFixedSize)
                        list[i] = value;
                    else
                        list.Add(value);
                }
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The most derived public instance property of that name.
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string strName)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo pi = t.GetProperty(strName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (pi != null && pi.GetIndexParameters().Length == 0)
                    return pi;
            }
            return null;
        }

        /// <summary>
        /// The type by its name, its assembly (and those of its type arguments) loaded by name,
        /// whatever the version written.
        /// </summary>
        private static Type FindType(string strType, string strAssembly)
        {
            Func<AssemblyName, Assembly> resolver = LoadAssembly;
            Type type = null;
            if (!string.IsNullOrEmpty(strAssembly))
                type = Type.GetType(strType + ", " + strAssembly, resolver, null, false);
            if (type == null)
                type = Type.GetType(strType, resolver, null, false);
            if (type == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = a.GetType(strType, false);
                    if (type != null)
                        break;
                }
            }
            return type;
        }

        private static Assembly LoadAssembly(AssemblyName name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(a.GetName().Name, name.Name, StringComparison.OrdinalIgnoreCase))
                    return a;
            }
            try
            {
                return Assembly.Load(name.Name);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string GetAttribute(XmlNode node, string strName)
        {
            XmlAttribute att = node.Attributes == null ? null : node.Attributes[strName];
            return att == null || att.Value.Length == 0 ? null : att.Value;
        }

        /// <summary>
        /// Forgets the type dictionary of the last file.
        /// </summary>
        public void Reset()
        {
            _typeDictionary.Clear();
        }

        public void Dispose()
        {
            Reset();
        }
        #endregion
    }
}
