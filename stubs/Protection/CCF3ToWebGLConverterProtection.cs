// Stand-in for the obfuscation runtime's flag checks that 002 (CCF3ToWebGLConverter) calls. It
// decodes nothing: a hidden flag comes back false.
namespace CCF3ToWebGLConverter
{
    /// <summary>Hidden flags of CCF3ToWebGLConverter.</summary>
    public static class XToolCtrl
    {
        public static bool NoAdmin(int n) => false;
    }
}
