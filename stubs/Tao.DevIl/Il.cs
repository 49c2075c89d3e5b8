// Stand-in for Tao.DevIl's Il class: a P/Invoke binding over Debian's DevIL 1.7 (libIL.so.1,
// package libdevil1c2). Only the functions and constants that 011 and 002 call; the values are
// those of DevIL's il.h.
using System;
using System.Runtime.InteropServices;

namespace Tao.DevIl
{
    /// <summary>
    /// DevIL's image functions (il*). All of them work on the one image bound by ilBindImage.
    /// </summary>
    public static class Il
    {
        /// <summary>
        /// Binds straight to libIL.so.1, while Tao.DevIl's Il names DevIL.dll and relies on a DLL
        /// map on other systems.
        /// </summary>
        private const string LibIl = "libIL.so.1";

        #region Constants

        public const int IL_NO_ERROR = 0x0000;

        // image formats
        public const int IL_COLOUR_INDEX = 0x1900;
        public const int IL_COLOR_INDEX = 0x1900;
        public const int IL_RGB = 0x1907;
        public const int IL_RGBA = 0x1908;
        public const int IL_BGR = 0x80E0;
        public const int IL_BGRA = 0x80E1;
        public const int IL_LUMINANCE = 0x1909;
        public const int IL_LUMINANCE_ALPHA = 0x190A;

        // channel types
        public const int IL_BYTE = 0x1400;
        public const int IL_UNSIGNED_BYTE = 0x1401;
        public const int IL_SHORT = 0x1402;
        public const int IL_UNSIGNED_SHORT = 0x1403;
        public const int IL_INT = 0x1404;
        public const int IL_UNSIGNED_INT = 0x1405;
        public const int IL_FLOAT = 0x1406;
        public const int IL_DOUBLE = 0x140A;
        public const int IL_HALF = 0x140B;

        // modes and hints
        public const int IL_FILE_OVERWRITE = 0x0620;
        public const int IL_FILE_MODE = 0x0621;
        public const int IL_FASTEST = 0x0660;
        public const int IL_LESS_MEM = 0x0661;
        public const int IL_MEM_SPEED_HINT = 0x0665;
        public const int IL_USE_COMPRESSION = 0x0666;
        public const int IL_NO_COMPRESSION = 0x0667;
        public const int IL_COMPRESSION_HINT = 0x0668;

        // DXT compression of DDS files
        public const int IL_DXTC_FORMAT = 0x0705;
        public const int IL_DXT1 = 0x0706;
        public const int IL_DXT2 = 0x0707;
        public const int IL_DXT3 = 0x0708;
        public const int IL_DXT4 = 0x0709;
        public const int IL_DXT5 = 0x070A;
        public const int IL_DXT_NO_COMP = 0x070B;

        public const int IL_JPG_QUALITY = 0x0711;

        // image properties
        public const int IL_IMAGE_WIDTH = 0x0DE4;
        public const int IL_IMAGE_HEIGHT = 0x0DE5;
        public const int IL_IMAGE_BYTES_PER_PIXEL = 0x0DE8;
        public const int IL_IMAGE_FORMAT = 0x0DEA;
        public const int IL_IMAGE_TYPE = 0x0DEB;
        public const int IL_NUM_MIPMAPS = 0x0DF2;

        #endregion

        #region Functions

        /// <summary>
        /// Only a subset of DevIL's functions is declared here; Tao.DevIl's Il also binds many
        /// others, such as ilGetData and ilConvertImage.
        /// </summary>
        [DllImport(LibIl)]
        public static extern void ilInit();

        [DllImport(LibIl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilActiveMipmap(int number);

        [DllImport(LibIl)]
        public static extern void ilBindImage(int image);

        [DllImport(LibIl)]
        public static extern void ilClearColour(float red, float green, float blue, float alpha);

        [DllImport(LibIl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilClearImage();

        [DllImport(LibIl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilCopyImage(int src);

        [DllImport(LibIl)]
        public static extern int ilCopyPixels(int xOff, int yOff, int zOff, int width, int height, int depth, int format, int type, IntPtr data);

        [DllImport(LibIl)]
        public static extern void ilDeleteImage(int image);

        [DllImport(LibIl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilEnable(int mode);

        [DllImport(LibIl)]
        public static extern void ilGenImages(int num, out int images);

        [DllImport(LibIl)]
        public static extern int ilGetError();

        [DllImport(LibIl)]
        public static extern int ilGetInteger(int mode);

        [DllImport(LibIl)]
        public static extern void ilHint(int target, int mode);

        [DllImport(LibIl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilLoadImage(string fileName);

        [DllImport(LibIl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilSaveImage(string fileName);

        [DllImport(LibIl)]
        public static extern void ilSetInteger(int mode, int param);

        [DllImport(LibIl)]
        public static extern void ilSetPixels(int xOff, int yOff, int zOff, int width, int height, int depth, int format, int type, IntPtr data);

        [DllImport(LibIl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ilTexImage(int width, int height, int depth, byte numChannels, int format, int type, IntPtr data);

        #endregion
    }
}
