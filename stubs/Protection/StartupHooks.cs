// Stand-in for the obfuscation runtime's start-up hook and hidden-string classes that 019
// (AlvoZo.NET), 016 (Shared.UpdateClient) and 001 (AlvoZo) call. It decodes nothing: the hooks do nothing, and a
// hidden string comes back as the number it was asked for, as text. There is no table and no
// decoder. A hidden flag (the opaque predicate ee2RJTFW8) comes back false.
namespace eIQAJ3BrGWBNhiB9AM
{
    /// <summary>Start-up hook called from constructors of AlvoZo.NET.</summary>
    public static class edJcH9OrQ64WNrbZRf
    {
        public static void BIMEFHazAD3vf() { }

        /// <summary>Constructor hook called from the XML serializers of Shared.UpdateClient.</summary>
        public static void aY95nkKzSBQrw() { }

        /// <summary>Constructor hook called from 001's SaveRevisionForm.</summary>
        public static void v7qBbLpzISwtl() { }
    }
}

namespace e5d1OZESgxkHKTAiuF
{
    /// <summary>Hidden strings of AlvoZo.NET and Shared.UpdateClient.</summary>
    public static class eqqrt5LE3cVaS2s6Kr
    {
        public static string e8Z2cyNK3(int n) => n.ToString();

        /// <summary>
        /// Opaque predicate that the obfuscator wrapped around code of Shared.UpdateClient's request
        /// serializer: a hidden flag, so it comes back false (the request writer then writes no
        /// body for the request).
        /// </summary>
        public static bool ee2RJTFW8(int n) => false;
    }
}
