// Stand-in for the obfuscation runtime that the project's hiding calls need (string tables,
// protection flags). It decodes nothing: a hidden string comes back as the number it was asked
// for, as text, and a hidden flag comes back false. There is no table and no decoder.
namespace ThreeDeePdfWriter
{
    /// <summary>Hidden strings and flags of ThreeDeePdfWriter.</summary>
    public static class Protection
    {
        public static string GetString(int n) => n.ToString();

        public static bool IsSet(int n) => false;
    }
}
