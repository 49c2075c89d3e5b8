// Stand-in for the obfuscation runtime that the project's hiding calls need (string tables,
// protection flags). It decodes nothing: a hidden string comes back as the number it was asked
// for, as text, and a hidden flag comes back false. There is no table and no decoder.
namespace StringTable
{
    /// <summary>Hidden strings of Shared.Assembly and its kin.</summary>
    public static class Strings
    {
        public static string e8Z2cyNK3(int n) => n.ToString();
    }
}
