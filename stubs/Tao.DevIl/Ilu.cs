// Stand-in for Tao.DevIl's Ilu class: a P/Invoke binding over Debian's DevIL utility library
// (libILU.so.1, package libdevil1c2). Only the functions and constants that 011 and 002 call;
// the values are those of DevIL's ilu.h.
using System;
using System.Runtime.InteropServices;

namespace Tao.DevIl
{
    /// <summary>
    /// DevIL's utility functions (ilu*), working on the bound image.
    /// </summary>
    public static class Ilu
    {
        private const string LibIlu = "libILU.so.1";

        #region Constants

        public const int ILU_FILTER = 0x2600;
        public const int ILU_SCALE_TRIANGLE = 0x2605;

        #endregion

        #region Functions

        [DllImport(LibIlu)]
        public static extern void iluInit();

        [DllImport(LibIlu)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool iluBuildMipmaps();

        [DllImport(LibIlu, EntryPoint = "iluErrorString")]
        private static extern IntPtr iluErrorString_(int error);

        /// <summary>
        /// The text of a DevIL error code (the native string is DevIL's own and is not freed).
        /// </summary>
        public static string iluErrorString(int error)
        {
            return Marshal.PtrToStringAnsi(iluErrorString_(error));
        }

        [DllImport(LibIlu)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool iluFlipImage();

        [DllImport(LibIlu)]
        public static extern void iluImageParameter(int pName, int param);

        [DllImport(LibIlu)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool iluScale(int width, int height, int depth);

        #endregion
    }
}
