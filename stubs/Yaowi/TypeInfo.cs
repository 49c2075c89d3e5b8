// Stands in for Yaowi.Common.Serialization (Yaowi.Common): the type information that the type
// dictionary of a serialized file holds, and the names of the file's XML elements.
using System;

namespace Yaowi.Common.Serialization
{
    /// <summary>
    /// A type by its full name and its assembly's full name: the value of an entry of a file's
    /// type dictionary, whose key ("TK0", "TK1", ...) the elements name as their type.
    /// </summary>
    [Serializable]
    public class TypeInfo
    {
        public TypeInfo()
        {
        }

        public TypeInfo(Type type)
        {
            TypeName = type.FullName;
            AssemblyName = type.Assembly.FullName;
        }

        public string TypeName { get; set; }

        public string AssemblyName { get; set; }
    }

    /// <summary>
    /// The element and attribute names of the format.
    /// </summary>
    internal static class XmlSerializationTag
    {
        public const string OBJECT = "object";
        public const string NAME = "name";
        public const string TYPE = "type";
        public const string ASSEMBLY = "assembly";
        public const string PROPERTIES = "properties";
        public const string PROPERTY = "property";
        public const string ITEMS = "items";
        public const string ITEM = "item";
        public const string KEY = "Key";
        public const string VALUE = "Value";
        public const string TYPE_DICTIONARY = "typedictionary";
        public const string TYPE_KEY_PREFIX = "TK";
    }
}

// 004 (ProfileSettings) imports this namespace without taking a type from it.
namespace Yaowi.Common.XmlSerializer
{
    internal static class NamespaceDoc
    {
    }
}
