// Stand-in for the obfuscation runtime's string table that 007 (AlvoZo.Shared, CCF3Helper) calls.
// It decodes nothing: a hidden string comes back as the number it was asked for, as text. There
// is no table and no decoder.
namespace AppResources
{
    /// <summary>Hidden strings of AlvoZo.Shared.</summary>
    public static class StringTable
    {
        public static string e8Z2cyNK3(int n) => n.ToString();
    }
}
