/*
 * Reads an image's height, width and whether it uses a colour palette. The public GetDimensions
 * overloads take a path or an open stream plus a filename, and the stream overload picks a reader
 * by lowercased extension: LibTiff for TIFF, DevIL for TGA, and System.Drawing's Image.FromStream
 * for everything else. When System.Drawing cannot decode the data, FromUnknown rewinds the stream
 * and parses headers by hand, walking JFIF markers for ".jpg" paths or scanning a 26-byte header
 * for GIF and PNG. Failures caught along the way set both sizes to zero. Calls into DevIL are
 * serialized on the shared DevILImageLibrary_C.lockDevIL.
 */
namespace MELLAZO.MellaZoImageLib
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Tao.DevIl;
    using BitMiracle.LibTiff.Classic;

    public static class ImageDimensionGetter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetDimensions(
                string filename,
                out int height,
                out int width,
                out bool bHasColorPalette)
        {
            // The file is opened read-only with FileShare.Read, so other readers may hold it open
            // at the same time.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The inner call's return value is ignored; success is decided below from the out
                // values alone.
                GetDimensions(fs, filename, out height, out width, out bHasColorPalette);
                fs.Close();
            }
            // Both sizes must be non-zero for success. An image read as 0 x 100 counts as a
            // failure.
            if (height != 0 && width != 0)
            {
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetDimensions(
         string filename,
         out int height,
         out int width)
        {
            // This overload opens the file read-only with shared read, like the overload that
            // also reports the palette flag.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                GetDimensions(fs, filename, out height, out width);
                fs.Close();
            }
            if (height!=0 && width!=0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This overload is for callers that don't need the palette flag; it discards that flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetDimensions(
                Stream stream,
                string filename, 
                out int height,
                out int width)
        {
            bool bHasColorPalette;
            return GetDimensions(stream, filename, out height, out width, out bHasColorPalette);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetDimensions(            
                Stream stream,
                string filename,
                out int height,
                out int width,
                out bool bHasColorPalette)
        {            
            // The filename supplies only the extension used to pick a reader here. The stream
            // carries the data, except for the DevIL path, which reloads from the filename.
            string ext = "";
            // The extension is computed before the try, so an exception thrown here reaches the
            // caller instead of becoming a zero result.
            ext = Path.GetExtension(filename).ToLower();
            try 
            {
                switch (ext)
                {
                    case ".jpeg":
                    case ".jpg":
                    case ".gif":
                    case ".png":
                    // A filename with no extension gives an empty string and is routed to the
                    // System.Drawing reader.
                    case "":
                        return( FromUnknown(stream, filename, out height, out width, out bHasColorPalette));
                    case ".tiff":
                    case ".tif":
                        return ( FromTif(stream, filename, out height, out width, out bHasColorPalette));
                    case ".tga":
                        return ( FromDevIL(stream, filename, out height, out width, out bHasColorPalette));
                }
                // Any extension not listed, such as ".bmp", also goes to FromUnknown.
                return ( FromUnknown(stream, filename, out height, out width, out bHasColorPalette));

            }
            catch (Exception )
            {
                // Exceptions from any reader end here. FromTif in particular relies on this, since
                // it has no catch of its own.
                height = 0;
                width = 0;
                bHasColorPalette = false;
            }
            return height != 0 && width != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FromDevIL(
                Stream stream,
                String path, 
                out int height,
                out int width,
                out bool bHasColorPalette)
        {
            int imageId;
            bool success;
            try
            {
                // The stream is not used on this path; DevIL loads the image again from the path.
                DevILImageLibrary_C.InitDevIL();

                // DevIL keeps a single bound-image state, so generating, binding, loading and
                // deleting must all happen under the shared lock so no other thread rebinds
                // mid-sequence.
                lock (DevILImageLibrary_C.lockDevIL)
                {
                    // generate the new image into devIL.
                    Il.ilGenImages(1, out imageId);
                    Il.ilBindImage(imageId);
                    success = Il.ilLoadImage(path);
                    DevILImageLibrary_C.CheckError(success, true);

                    // read in the width and height of the new image.
                    width = Il.ilGetInteger(Il.IL_IMAGE_WIDTH);
                    height = Il.ilGetInteger(Il.IL_IMAGE_HEIGHT);
                    bHasColorPalette = false;
                    // Only IL_COLOR_INDEX counts as paletted here; luminance formats report no
                    // palette.
                    int type = Il.ilGetInteger(Il.IL_IMAGE_FORMAT);
                    switch (type)
                    {
                        case Il.IL_COLOR_INDEX:
                            bHasColorPalette = true;
                            break;
                        default:
                            break;
                    }
                    // clean up our image.
                    Il.ilDeleteImage(imageId);
                }
                return true;
            }
            catch (Exception )
            {
                // The break happens only when a debugger is attached; otherwise the failure just
                // becomes zero sizes and false.
                if (Debugger.IsAttached) Debugger.Break();
                height = width = 0;
                bHasColorPalette = false;
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FromUnknown(
            Stream stream, 
            String path, 
            out int height,
            out int width,
            out bool bHasColorPalette)
        {
            Image image = null;
            string extension;
            try
            {
                // Image.FromStream decodes the header from the stream's current position; the
                // image is disposed in the finally block on every path.
                image = Image.FromStream(stream);
                height = image.Height;
                width = image.Width;
                bHasColorPalette = false;
                switch (image.PixelFormat)
                {
                    // Any of these indexed pixel formats sets the palette flag; all other formats,
                    // including 16bpp and 32bpp, leave it false.
                    case PixelFormat.Indexed:
                    case PixelFormat.Format1bppIndexed:
                    case PixelFormat.Format8bppIndexed:
                    case PixelFormat.Format4bppIndexed:
                        bHasColorPalette = true;
                        break;
                    default:
                        break;
                }
                return (true);
            }
            catch (Exception)
            {

                // add some checks for JPEGs, GIFs, and PNGs
                try
                {
                    // The failed decode may have advanced the stream, so it is rewound before the
                    // manual parsers read it. On a non-seekable or closed stream this assignment
                    // throws, and the inner catch returns zeros.
                    stream.Position = 0;
                        extension = Path.GetExtension(path);
                        if (extension != null) extension = extension.ToLower();
                        else extension = "";
                        // This test is case-sensitive on the full path, so ".JPG" and ".jpeg"
                        // files skip the marker walk and fall through to the final else.
                        if (path.EndsWith(".jpg"))
                        {
                            // GetJpegDimensions returns null when the JFIF header or SOF0 marker
                            // is not found. Reading Height from null then throws, and the inner
                            // catch turns that into false.
                            var dims = GetJpegDimensions(stream);
                            height = dims.Height;
                            width = dims.Width;
                            bHasColorPalette = false;
                        }
                        else if (extension.EndsWith(".gif") || extension.EndsWith(".png"))
                        {
                            // FromJpgPngGif returns nothing; success is judged below from the
                            // sizes it writes.
                            FromJpgPngGif(stream, path,out height,out  width, out bHasColorPalette);
                        }
                        else
                        {
                            width = height = 0;
                            bHasColorPalette = false;
                            return false;
                        }
                    
                }
                catch (Exception)
                {
                    width = height = 0;
                    bHasColorPalette = false;
                    return false;
                }
                // Reached only from the ".jpg", ".gif" and ".png" branches, so zero sizes from
                // either parser still mean failure.
                return height != 0 && width != 0;
            }
            finally
            {
                if (image!=null) image.Dispose();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dimensions GetJpegDimensions(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
                return GetJpegDimensions(stream);
        }

        /// <summary>
        /// Compares two lists element by element with Equals. Example: {0xFF,0xD8} against
        /// {0xFF,0xD9} fails at index 1. The same reference counts as equal, a single null counts
        /// as unequal, and lists of different counts are unequal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SequenceEquals<T>(IList<T> first, IList<T> second)
        {
            int count;
            if (ReferenceEquals(first, second))
                return true;

            if (first == null || second == null)
                return false;

            if (!(first.Count == second.Count))
                return false;

            count = 0;
            while (count < first.Count)
            {
                if (!first[count].Equals(second[count]))
                    return false;
                count++;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dimensions GetJpegDimensions(Stream fs)
        {
            // These are the JPEG start-of-image marker followed by the APP0 marker, which a JFIF
            // file begins with.
            var jfifMarker = new List<byte>() { 0xFF, 0xD8, 0xFF, 0xE0 };
            if (!fs.CanSeek)
                throw new ArgumentException("Stream must be seekable");
            var buffer = new byte[4];
            // The read starts at the stream's current position, so callers must rewind first, as
            // FromUnknown does.
            fs.Read(buffer, 0, 4);

            if (!SequenceEquals(jfifMarker, new List<byte>(buffer)))
            {
                return (null);
            }

            // cur is now the offset of the APP0 length field, which is 4 after a rewind.
            long cur = fs.Position;


            fs.Read(buffer, 0, 2);
            // Segment lengths are big-endian and count their own two bytes. Example: bytes 0x00
            // 0x10 give len 16.
            int len = (buffer[0] << 8) + buffer[1];
            fs.Read(buffer, 0, 4);

            if (Encoding.ASCII.GetString(buffer, 0, 4) == "JFIF")
            {
                if (fs.ReadByte() == 0x00)
                {
                    // The length field starts at cur, so cur + len lands on the next marker.
                    // Example: 4 + 16 = 20.
                    cur += len;
                    while (cur < fs.Length)
                    {
                        fs.Position = cur;
                        fs.Read(buffer, 0, 4);
                        // Each iteration reads a marker (FF xx) and its big-endian length from the
                        // 4 bytes at cur.
                        len = (buffer[2] << 8) + buffer[3];
                        if (len >= 7 && buffer[0] == 0xFF)
                            if (buffer[1] == 0xC0)
                            {
                                // The single precision byte is skipped; after it the SOF0 segment
                                // stores height and then width, each as two big-endian bytes.
                                fs.Position += 1;
                                fs.Read(buffer, 0, 4);
                                int height = (buffer[0] << 8) + buffer[1];
                                int width = (buffer[2] << 8) + buffer[3];
                                return new Dimensions(width, height);
                            }

                        // Moves past the 2 marker bytes plus the segment. Example: at 20, FF DB 00
                        // 43 gives len 67 and a next cur of 89.
                        cur += len + 2;
                    }
                }
            }
            return (null);
        }
        // We stream in because not all images supported by all DLLs
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FromJpgPngGif(
            Stream stream, 
            String path, 
            out int height, 
            out int width, 
            out bool bHasColorPalette)
        {
            bool success = false;
            int imageWidth = 0;
            int imageHeight = 0;
            bHasColorPalette = false;

            long len = stream.Length;
            // Fewer than 26 bytes cannot hold the PNG header fields read below (through the colour
            // type at index 25), so the stream is closed and the fallback runs.
            if (len < 26)
            {
                stream.Close();
                success = false;
            }
            else
            {
                BinaryReader r = new BinaryReader(stream);
                byte[] imageHeader = new byte[26];
                r.Read(imageHeader, 0, 26);

                // Is this a jpeg/jfif file?

                if (imageHeader[0] == 0xff && imageHeader[1] == 0xd8 && imageHeader[2] == 0xff && imageHeader[3] == 0xe0
                 && imageHeader[6] == 0x4a && imageHeader[7] == 0x46 && imageHeader[8] == 0x49 && imageHeader[9] == 0x46)
                {
                    long pos = 2;
                    // For a JFIF file, header bytes 2..3 hold the current marker and 4..5 its
                    // length. Each pass refills bytes 2..13 from the next marker, so once an SOF
                    // variant is reached, bytes 7..8 and 9..10 hold height and width.
                    while (imageHeader[2] == 0xff)
                    {
                        if (imageHeader[3] == 0xc0 || imageHeader[3] == 0xc1 || imageHeader[3] == 0xc2 || imageHeader[3] == 0xc3 || imageHeader[3] == 0xc9 || imageHeader[3] == 0xca || imageHeader[3] == 0xcb)
                        {
                            break;
                        }
                        // Advances past marker and segment. Example: APP0 at 2 with length 16
                        // moves pos to 2 + 2 + 16 = 20.
                        pos += 2 + (imageHeader[4] << 8) + imageHeader[5];
                        // The loop stops rather than read past the end when the next 12 bytes
                        // don't fit. The header then keeps the last segment read.
                        if (pos + 12 > len)
                        {
                            break;
                        }
                        stream.Seek(pos, SeekOrigin.Begin);
                        r.Read(imageHeader, 2, 12);
                    }
                }

                // The caller's stream is disposed here; every branch below reads only the copied
                // header bytes.
                stream.Dispose();

                // Is this a jpeg?
                if (imageHeader[0] == 0xff && imageHeader[1] == 0xd8 && imageHeader[2] == 0xff)
                {
                    // When the JFIF test above failed, the loop did not run and these bytes are
                    // taken from the first 26 bytes unchanged.
                    imageHeight = (imageHeader[7] << 8) + imageHeader[8];
                    imageWidth = (imageHeader[9] << 8) + imageHeader[10];
                    success = true;
                }
                else if (imageHeader[0] == 0x47 && imageHeader[1] == 0x49 && imageHeader[2] == 0x46)
                {
                    // GIF stores sizes little-endian at offsets 6..9. Example: 0x20 0x01 0x10 0x00
                    // gives width 288 and height 16.
                    imageWidth = imageHeader[6] + (imageHeader[7] << 8);
                    imageHeight = imageHeader[8] + (imageHeader[9] << 8);
                    success = true;
                    // GIF output always sets the palette flag.
                    bHasColorPalette = true;
                }
                else if (imageHeader[1] == 0x50 && // PNG
                    imageHeader[2] == 0x4e &&
                    imageHeader[3] == 0x47 &&
                    imageHeader[4] == 0x0d &&
                    imageHeader[5] == 0x0a &&
                    imageHeader[6] == 0x1a &&
                    imageHeader[7] == 0x0a &&
                    imageHeader[12] == 0x49 &&
                    imageHeader[13] == 0x48 &&
                    imageHeader[14] == 0x44 &&
                    imageHeader[15] == 0x52)
                {
                    // IHDR width and height are 4-byte big-endian values at 16..19 and 20..23.
                    imageWidth = (imageHeader[16] << 24)
                         + (imageHeader[17] << 16)
                         + (imageHeader[18] << 8)
                         + imageHeader[19];

                    imageHeight = (imageHeader[20] << 24)
                          + (imageHeader[21] << 16)
                          + (imageHeader[22] << 8)
                          + imageHeader[23];
                    success = true;
                    // Color Type 3 is indexed color , png, tif, and, gif ( which is unique) allow indexed color (i.e. 8 or less bit color palette)
                    byte colorType = imageHeader[25];
                    // Byte 25 is the IHDR colour type, which follows the bit depth at byte 24.
                    if (colorType == ((byte)3))
                        bHasColorPalette = true;
                }
            }

            // On failure the fallback fills the out values. Its boolean result is not used here,
            // and zeros from it make FromUnknown report false.
            if (success)
            {
                width = imageWidth;
                height = imageHeight;
            }
            else
            {
                // The dims retrieval failed with this method. Use the slower one instead
                FromUnknown(stream, path, out height, out width, out bHasColorPalette);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FromTif(
            Stream stream, 
            String path, 
            out int height, 
            out int width,
            out bool bHasColorPalette)
        {
            Tiff tiff = null;
            
            try
            {
                // LibTiff reads through the caller's stream via TiffStream; the path serves only
                // as the name. A null result is handled below, while exceptions are left for
                // GetDimensions to catch.
                tiff = Tiff.ClientOpen(path, "r", stream, new TiffStream());
                if (tiff != null)
                {
                    // read the dimensions from the tiff image
                    width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                    height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                    
                    FieldValue[] colorPal = tiff.GetField(TiffTag.COLORMAP);
                    // The palette flag depends only on whether a COLORMAP tag is present, not on
                    // its contents.
                    bHasColorPalette = colorPal != null;                   
                    return true;
                }
                
                width = height = 0;
                bHasColorPalette = false;
                return false;
            }
            finally
            {
                // The Tiff object is disposed whether the method returns or throws.
                if (tiff != null)
                   tiff.Dispose();
            }
        }

        /// <summary>
        /// An immutable pair of sizes used by the JPEG marker walk. Its constructor takes width
        /// before height, unlike the out parameters elsewhere.
        /// </summary>
        internal class Dimensions
        {
            private readonly int width;
            private readonly int height;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Dimensions(int width, int height)
            {
                this.width = width;
                this.height = height;
            }

            internal int Width
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return (width); }
            }
            internal int Height
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return (height); }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Width comes first in the formatted text, for example "640 x 480".
                return string.Format("{0} x {1}", Width, Height);
            }
        }
    }
}
