// Stand-in for the obfuscation runtime's hidden-string classes that 001 calls
// (StringProtection.StringTable.Get(n) in Properties.Resources, ProtectedStrings.Get(n) in the utilities,
// ProtectedStrings.Table.Get(n) in the panorama tool, StringEncryption.EncryptedStrings.Get(n) in the main
// form's menus). It decodes nothing: the number comes back as text.
namespace StringProtection
{
    /// <summary>Hidden resource names of 001's Properties.Resources.</summary>
    public static class StringTable
    {
        public static string Get(int n) => n.ToString();
    }
}

/// <summary>Hidden strings of 001's utilities and tools.</summary>
public static class ProtectedStrings
{
    public static string Get(int n) => n.ToString();

    /// <summary>The same hidden strings, reached through the table.</summary>
    public static class Table
    {
        public static string Get(int n) => n.ToString();
    }
}

namespace StringEncryption
{
    /// <summary>Hidden designer keys and category ids of 001's main form.</summary>
    public static class EncryptedStrings
    {
        public static string Get(int n) => n.ToString();
    }
}

namespace Shared.Core.Extensions
{
    /// <summary>Hidden strings reached as an extension of their number (n.ConstStrU2A() in the vector tool's text import).</summary>
    public static class HiddenStringExtensions
    {
        public static string ConstStrU2A(this int n) => n.ToString();
    }
}
