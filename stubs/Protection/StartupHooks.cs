// Stand-in for the obfuscation runtime's start-up hook and hidden-string classes that 019
// (AlvoZo.NET) calls. It decodes nothing: the hook does nothing, and a hidden string comes back
// as the number it was asked for, as text. There is no table and no decoder.
namespace eIQAJ3BrGWBNhiB9AM
{
    /// <summary>Start-up hook called from constructors of AlvoZo.NET.</summary>
    public static class edJcH9OrQ64WNrbZRf
    {
        public static void BIMEFHazAD3vf() { }
    }
}

namespace e5d1OZESgxkHKTAiuF
{
    /// <summary>Hidden strings of AlvoZo.NET.</summary>
    public static class eqqrt5LE3cVaS2s6Kr
    {
        public static string e8Z2cyNK3(int n) => n.ToString();
    }
}
