/*
 * Wraps one DevIL image as a texture source for atlas building. The image is loaded from a file or
 * created blank, and its size, format, pixel type and alpha flags are cached in fields. Images can
 * be kept lazily: pixel data is freed after the first load and read again from the file by
 * EnsureImageDataLoaded, which replays the same flip, rescale and deferred mipmap build. DevIL
 * works on one globally bound image, so every bind-and-query sequence runs under the shared
 * DevILImageLibrary_C.lockDevIL. Every DevIL call is followed by CheckError, which turns DevIL's
 * error stack into a DevILException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Tao.DevIl;
using MELLAZO.AtlasGeneratorDevIL.XML;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AlvoZo.Shared.Classes;

namespace MELLAZO.AtlasGeneratorDevIL
{
    internal abstract class TextureObject : IDisposable
    {
        internal enum TextureType
        {
            Uninitialized,
            TwoDimesional,
            Atlas2D
        }

        #region Variables

        /// <summary>
        /// Set after the first construction so the file-overwrite setting is applied only once per
        /// process.
        /// </summary>
        private static bool DevILInitiated = false;

        protected string m_strFilename = null;
        /// <summary>
        /// Path that EnsureImageDataLoaded reloads from and UpdateHasAlphaPixel scans; it is the
        /// last file InitWithDevIL loaded, except after the colour-index path, which points it back
        /// at the original name.
        /// </summary>
        private string m_strFilenameLazy;

        protected TextureType m_texType = TextureType.Uninitialized;
        /// <summary>
        /// DevIL image name; 0 means no DevIL image is held, either before loading, after Close or
        /// while data is kept lazily.
        /// </summary>
        private int m_Texture = 0;

        private int m_iWidth = 0;
        private int m_iHeight = 0;
        /// <summary>
        /// Stays -1 until mipmaps are built or estimated, so MipMaps_private can tell whether an
        /// estimate exists to check against.
        /// </summary>
        protected int m_iLevelCount = -1;
        /// <summary>
        /// -1 means no image has been read yet; FormatHash refuses to run in that state.
        /// </summary>
        protected int m_iFormat = -1;
        internal int m_iBytesPerPixel;
        internal int m_iImageType;

        private bool m_bHasAlphaPixel = false;
        private bool m_bHasOnlyAlphaTestPixel = false;

        /// <summary>
        /// False while only metadata is held and the pixels must be reloaded from m_strFilenameLazy
        /// before use.
        /// </summary>
        private bool HasImageData = false;

        /// <summary>
        /// Records a mipmap build deferred by MipMaps while data was lazy, so EnsureImageDataLoaded
        /// runs it after reloading.
        /// </summary>
        private bool LoadMIPMAPSLazy = false;

        /// <summary>
        /// Stored so a lazy reload flips the pixels the same way the first load did.
        /// </summary>
        private bool m_bFlipOnLoad = false;
        #endregion

        #region Properties

        public int Texture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws rather than returning 0 so callers cannot bind a closed or lazily
                // unloaded image by mistake.
                if (m_Texture == 0)
                    throw new DevILException("Texture not initialized!");
                return m_Texture;
            }
        }
        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strFilename; }
        }
        public TextureType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_texType; }
        }

        public int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iWidth = value; }
        }
        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iHeight = value; }
        }
        public int LevelCount 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iLevelCount; }
        }
        public int Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iFormat; }
        }

        public int BytesPerPixel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iBytesPerPixel; }
        }

        public int ImageType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iImageType; }
        }

        public int BytesPerChannel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // Unlisted pixel types yield 0, which then appears as-is in FormatHash.
                switch (m_iImageType)
                {
                    case Il.IL_BYTE: return 1;
                    case Il.IL_UNSIGNED_BYTE: return 1;
                    case Il.IL_SHORT: return 2;
                    case Il.IL_UNSIGNED_SHORT: return 2;
                    case Il.IL_INT: return 4;
                    case Il.IL_UNSIGNED_INT: return 4;
                    case Il.IL_FLOAT: return 4;
                    case Il.IL_DOUBLE: return 8;
                    case Il.IL_HALF: return 2;
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Key that groups images that can share an atlas: BGR and BGRA are folded into RGB and
        /// RGBA, so channel order alone never splits a group. The last field is 1 only when both
        /// sides are at most 4. For example, an unsigned-byte RGBA image of 256 by 256 gives the
        /// IL_RGBA value followed by "-4-1-0".
        /// </summary>
        public string FormatHash
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_iFormat == -1)
                    throw new Exception("Image format not read yet!");

                int baseformat = m_iFormat;
                switch (m_iFormat)
                {
                    case Il.IL_RGBA:
                    case Il.IL_BGRA: baseformat = Il.IL_RGBA; break;  
                    case Il.IL_RGB:
                    case Il.IL_BGR: baseformat = Il.IL_RGB; break;  
                }
                int iSmallSize = Width <= 4 && Height <= 4 ? 1 : 0;
                return baseformat + "-" +
                       m_iBytesPerPixel + "-" + 
                       BytesPerChannel + "-" + 
                       iSmallSize;
            }
        }

        public bool HasAlphaPixel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bHasAlphaPixel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { m_bHasAlphaPixel = value; }
        }

        public bool HasOnlyAlphaTestPixel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bHasOnlyAlphaTestPixel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { m_bHasOnlyAlphaTestPixel = value; }
        }

        public bool HasAlphaFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any format not listed here throws, including -1 before an image is read.
                switch (m_iFormat)
                {
                    case Il.IL_RGBA: return true;
                    case Il.IL_LUMINANCE: return false;
                    case Il.IL_COLOUR_INDEX: return false;
                    case Il.IL_LUMINANCE_ALPHA: return true;
                    case Il.IL_RGB: return false;
                    case Il.IL_BGR: return false;
                    case Il.IL_BGRA: return true;
                    default: throw new Exception("Unrecognized format!");
                }
            }
        }

        public int NumTexels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iWidth * m_iHeight; }
        }

        #endregion

        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TextureObject(TextureType type)
        {
            m_texType = type;
            m_Texture = 0;

            // Every instance goes through the shared DevIL setup before any DevIL call is made.
            InitDevIL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitDevIL()
        {
            // Called on every construction; only the overwrite setting below is guarded by the
            // static flag.
            DevILImageLibrary_C.InitDevIL();

            if (!DevILInitiated)
            {
                int iFileMode = Il.ilGetInteger(Il.IL_FILE_MODE); 
                // Lets DevIL write over existing files when saving.
                Il.ilEnable(Il.IL_FILE_OVERWRITE);
                CheckError();

                DevILInitiated = true;
            }
        }

        /// <summary>
        /// Reads the file with GDI+, redraws it into a new Bitmap and saves that under a sibling
        /// name, so DevIL can load a format it accepts. For example, "a.png" becomes
        /// "a.png.duplicatedColorIndex.png". A leftover copy from an earlier run is deleted first.
        /// The extension is matched case-insensitively, and an extension not in the table throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConvertColorIndex(string filename)
        {
            DebugLog.log("Creating duplicate temp image file!"); 

            string duplicatedFilename;
            using (Image src = Image.FromFile(filename))
            using (Bitmap duplicateImage = new Bitmap(src))
            {
                string ext = Path.GetExtension(filename);
                duplicatedFilename = filename + ".duplicatedColorIndex" + ext;
                if (File.Exists(duplicatedFilename))
                    File.Delete(duplicatedFilename);

                // Set the format 
                ImageFormat imageFormat;
                switch (ext.ToLower())
                {
                        case ".bmp"   : imageFormat = ImageFormat.Bmp; break;
                        case ".png"   : imageFormat = ImageFormat.Png; break;
                        case ".jpeg"  : imageFormat = ImageFormat.Jpeg; break;
                        case ".jpg"   : imageFormat = ImageFormat.Jpeg; break;
                        case ".tif"   : imageFormat = ImageFormat.Tiff; break;
                        case ".tiff"  : imageFormat = ImageFormat.Tiff; break;
                        case ".gif"   : imageFormat = ImageFormat.Gif; break;
                        default: throw new Exception("Unknown image extension");
                }

                duplicateImage.Save(duplicatedFilename, imageFormat);

                DebugLog.log("Finshed creating duplicate temp color index image file!"); 
            }

            return duplicatedFilename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitWithDevIL(string strFilename, AtlasOptions options, bool bKeepImageDataLazy)
        {
            m_strFilenameLazy = strFilename;
            DebugLog.log("In InitWithDevIL - 1"); 
            lock (DevILImageLibrary_C.lockDevIL)
            {
                Il.ilGenImages(1, out m_Texture);
                Il.ilBindImage(m_Texture);
                bool bLoadOK = Il.ilLoadImage(strFilename);
                CheckError(bLoadOK);

                m_iWidth = Il.ilGetInteger(Il.IL_IMAGE_WIDTH);
                m_iHeight = Il.ilGetInteger(Il.IL_IMAGE_HEIGHT);
                m_iBytesPerPixel = Il.ilGetInteger(Il.IL_IMAGE_BYTES_PER_PIXEL);
                m_iFormat = Il.ilGetInteger(Il.IL_IMAGE_FORMAT);
                HasAlphaPixel = HasAlphaFormat;
                m_iImageType = Il.ilGetInteger(Il.IL_IMAGE_TYPE);

                DebugLog.log("ImageFormat = " + m_iFormat + ", ImageType = " + m_iImageType); 

                // These formats are not used directly: the image just loaded is released and the
                // file is loaded again from a GDI+ copy.
                switch (m_iFormat)
                {
                    case Il.IL_COLOUR_INDEX:
                    case Il.IL_LUMINANCE:
                    case Il.IL_LUMINANCE_ALPHA:
                    {
                        DebugLog.log("Disposing system memory copy (bug 21718) - 1");
                        Dispose();
                        DebugLog.log("Disposed system memory copy (bug 21718) - 1");

                        // There is a bug in standard DevIL with a colour
                        // index format image - so all of this is bypassed
                        string duplicateFilename = ConvertColorIndex(strFilename);

                        DebugLog.log("Recursing InitWithDevIL on " + duplicateFilename); 
                        DebugLog.log("For bug getting a batch of XMLs to process (bug 21718) - 2");
                        // The recursive call replaces m_Texture and all metadata with those of the
                        // converted copy.
                        InitWithDevIL(duplicateFilename, options, bKeepImageDataLazy);
                   
                        // Need to switch the filename back to original image
                        m_strFilenameLazy = strFilename;

                        // The original file on disk is overwritten by the converted copy, so later
                        // lazy reloads through m_strFilenameLazy read the converted pixels.
                        File.Delete(strFilename);
                        File.Move(duplicateFilename, strFilename);
                        DebugLog.log("Deleted temp copy (bug 21718) - 11");
                        return;
                    }

                    default:
                        break;
                }


                // Copies the loaded pixels into a new 8-bit RGBA image and swaps it in as
                // m_Texture. The early return leaves out the flip and lazy steps below.
                if (m_iFormat == -1) 
                {
                    // Create a new DevIL image that has an RGBA image,
                    // copy the data over, and delete the original DevIL image
                    int iNewImage; 
                    Il.ilGenImages(1, out iNewImage);
                    CheckError();
                    Il.ilBindImage(iNewImage);
                    CheckError();

                    DebugLog.log("ilTexImage"); 
                    bool bOK = Il.ilTexImage(
                        m_iWidth,
                        m_iHeight,
                        1,
                        4,
                        Il.IL_RGBA,
                        Il.IL_UNSIGNED_BYTE,
                        IntPtr.Zero);
                    CheckError(bOK);

                    DebugLog.log("ilCopyImage"); 
                    bOK = Il.ilCopyImage(m_Texture);
                    CheckError(bOK);

                    DebugLog.log("ilDeleteImage"); 
                    // And replace the old DevIL image with the new one
                    Il.ilDeleteImage(m_Texture);
                    CheckError();
                    m_Texture = iNewImage; 

                    DebugLog.log("ilBindImage"); 
                    Il.ilBindImage(iNewImage);
                    CheckError();

                    m_iFormat = Il.IL_RGBA;
                    HasAlphaPixel = HasAlphaFormat;
                    m_iBytesPerPixel = Il.ilGetInteger(Il.IL_IMAGE_BYTES_PER_PIXEL); 
                    DebugLog.log("... converted"); 
                    return;
                }

                // Perform y-axis flipping
                m_bFlipOnLoad = !options.CreateFlippedImages;
                if (m_bFlipOnLoad)
                    Ilu.iluFlipImage();

                if (bKeepImageDataLazy)
                {
                    // Close drops the pixels but keeps Width, Height and format, so layout work
                    // can go on without the data.
                    Close();
                    HasImageData = false;
                }
                else
                {
                    HasImageData = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnsureImageDataLoaded()
        {
            if (!HasImageData)
            {
                lock (DevILImageLibrary_C.lockDevIL)
                {
                    Il.ilGenImages(1, out m_Texture);
                    Il.ilBindImage(m_Texture);
                    bool bLoadOK = Il.ilLoadImage(m_strFilenameLazy);
                    CheckError(bLoadOK);
                    if (m_bFlipOnLoad)
                        Ilu.iluFlipImage();
                    int iWidthCheck = Il.ilGetInteger(Il.IL_IMAGE_WIDTH);
                    int iHeightCheck = Il.ilGetInteger(Il.IL_IMAGE_HEIGHT);
                    // The recorded Width and Height win over the file's own size.
                    if (iWidthCheck != Width || iHeightCheck != Height)
                    {
                        int iWidth = Width;
                        int iHeight = Height;
                        Width = iWidthCheck;
                        Height = iHeightCheck;
                        Scale(iWidth, iHeight);
                    }
                    CheckError();
                }
            }
            if (LoadMIPMAPSLazy) {
                MipMaps_private();
            }
            HasImageData = true;
            LoadMIPMAPSLazy = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Scale(int iWidth, int iHeight)
        {
            Scale(iWidth, iHeight, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Scale(int iWidth, int iHeight, bool bLog)
        {
            bool bOK = true;
            bool downscaling = iWidth < m_iWidth || iHeight < m_iHeight;
            if (iWidth != m_iWidth || iHeight != m_iHeight)
            {
                if ((m_iWidth <= iWidth) && (m_iHeight <= iHeight))
                {
                    Ilu.iluImageParameter(Ilu.ILU_FILTER, Ilu.ILU_SCALE_TRIANGLE);
                    CheckError();
                }
                else
                {
                    Ilu.iluImageParameter(Ilu.ILU_FILTER, Ilu.ILU_SCALE_TRIANGLE);
                    CheckError();
                }
                bool bOKScale = true;
                if (bLog){
                    DebugLog.log("Scaling Ilu, Width=" + iWidth + ";  Height=" + iHeight);
                }

                bOK = Ilu.iluScale(iWidth, iHeight, 1);

                if (bLog)
                    DebugLog.log("End Ilu Scaling");
                CheckError(bOK);
                CheckError();

                // The fields are updated only after the scale succeeds; on failure CheckError
                // throws first.
                m_iWidth = iWidth;
                m_iHeight = iHeight;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ScaleWithGDI(int width, int height, string tempFile, AtlasOptions options)
        {
            if (!File.Exists(tempFile))
            {
                Image src = null;
                Image resized = null;

                try
                {
                // Uses the recorded size, so a zero size always takes the in-memory path.
                int numPixels = Height * Width; 
                bool bUseMemoryResize = true; 
                if ((numPixels > 0) &&  
                options.MaxPixelsForResizeInMemory > 0 && 
                numPixels > options.MaxPixelsForResizeInMemory && 
                (options.ShellResizeImagePath != null))
                   {
                       // Resize with the external tool
                        using (var process = new Shared.Core.Common.ProcessLauncher(null))
                        {
                            string filenameFullPath = options.ShellResizeImagePath;
                            process.LaunchSync(filenameFullPath,
                            "\"" + m_strFilename + "\"" + "  " + width + "  x  " + height + "  \"" + tempFile + "\"",
                            null, null);
                        }
                        // Need to check if the result file exists
                        if (File.Exists(tempFile))
                            bUseMemoryResize = false;

                        // Need to perform a debugger break in case we just don't see it to force the downres into that if statement
                        else if (Debugger.IsAttached)
                            Debugger.Break(); 
                   }
                if (bUseMemoryResize) { 
                     src = Image.FromFile(m_strFilename);
                     resized = ImageProcessing.ResizeImage(src, width, height);
                     ImageProcessing.SaveImage(tempFile, resized, 90);
                }
                } catch (Exception ex)
                {
                    // Any resize failure, including a GDI+ load or save error, comes out as a
                    // DevILException that keeps the original as the inner exception.
                    throw new DevILException("ResizeImage failed. " + ex.Message, ex);
                }
                finally
                {
                    if (src != null)
                        src.Dispose();
                    if (resized != null)
                        resized.Dispose();
                }
            }

            // Close this before we potentially run out of memory by reading the entire resized image
            Close();

            // Load image from file - lazy load in the case we run out of memory
            // Mipmap and transparency information will be lost, but this is the
            // only safe way to do this.
            InitWithDevIL(tempFile, options, options.KeepImageDataLazy);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void MipMaps(AtlasOptions options)
        {
            if (options.KeepImageDataLazy && (!HasImageData))
            {
                LoadMIPMAPSLazy = true;
                UpdateLevelCount();
            }
            else MipMaps_private();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateLevelCount()
        {
            int baseSize = AtlasGenerator.FindPowerOfTwo(Math.Max(Width, Height), AtlasOptions.ScalingMode.Down);
            m_iLevelCount = 0;
            while (baseSize != 0) {
                m_iLevelCount++;
                baseSize = baseSize / 2;
            }
            m_iLevelCount--;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MipMaps_private() {
            DebugLog.log("In Ilu.iluBuildMipmaps");

            lock (DevILImageLibrary_C.lockDevIL)
            {
                Il.ilBindImage(m_Texture);
                bool bOK = Ilu.iluBuildMipmaps();
                CheckError(bOK);

                int iLevelCount = Il.ilGetInteger(Il.IL_NUM_MIPMAPS);

                Debug.Assert(m_iLevelCount == -1 || m_iLevelCount == iLevelCount);
                m_iLevelCount = iLevelCount;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitWithDevIL(int iWidth, int iHeight, int bytesPerPixel, int texFormat, int texImageType)
        {
            lock (DevILImageLibrary_C.lockDevIL)
            {
                // bind image and store in texture
                Il.ilGenImages(1, out m_Texture);
                Il.ilBindImage(m_Texture);
                bool bOK = Il.ilTexImage(
                   iWidth,
                   iHeight,
                   1,
                   (byte)bytesPerPixel,
                   texFormat,
                   texImageType,
                   IntPtr.Zero);
                CheckError(bOK);

                Il.ilClearColour(0.0f, 0.0f, 0.0f, 0.0f);
                CheckError();

                Il.ilClearImage();
                CheckError();

                m_iBytesPerPixel = Il.ilGetInteger(Il.IL_IMAGE_BYTES_PER_PIXEL);
                m_iFormat = Il.ilGetInteger(Il.IL_IMAGE_FORMAT);
                HasAlphaPixel = HasAlphaFormat;
                m_iImageType = Il.ilGetInteger(Il.IL_IMAGE_TYPE);
            }

            m_iWidth = iWidth;
            m_iHeight = iHeight;
            HasImageData = true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateHasAlphaPixel()
        {
            bool hasAlpha = false;
            bool hasOnlyAlphaTest = true;
            if (HasAlphaFormat)
            {
                int width, height;
                PANOTools.GetImageAlphaInformation(m_strFilenameLazy, out width, out height, out hasAlpha, out hasOnlyAlphaTest);
            }
            HasAlphaPixel = hasAlpha;
            HasOnlyAlphaTestPixel = hasAlpha && hasOnlyAlphaTest;
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            Close();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Close()
        {
            // Unbinding before deleting keeps DevIL from holding a bound name that no longer
            // exists. Resetting to 0 makes a second Close do nothing and makes Texture throw.
            if (m_Texture != 0)
            {
                lock (DevILImageLibrary_C.lockDevIL)
                {
                    Il.ilBindImage(0);
                    Il.ilDeleteImage(m_Texture);
                    CheckError();
                }
                m_Texture = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void CheckError()
        {
            int error = Il.ilGetError();
            if (error != Il.IL_NO_ERROR)
            {
                List<string> errors = new List<string>();
                string msg = "";
                while (error != Il.IL_NO_ERROR)
                {
                    string errstr = Ilu.iluErrorString(error);
                    errors.Add(errstr);
                    msg += errstr + "; ";
                    error = Il.ilGetError();
                }
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw new DevILException(msg);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void CheckError(bool b)
        {
            int error = Il.ilGetError();
            if (error != Il.IL_NO_ERROR)
            {
                List<string> errors = new List<string>();
                string msg = "";
                while (error != Il.IL_NO_ERROR)
                {
                    string errstr = Ilu.iluErrorString(error);
                    errors.Add(errstr);
                    msg += errstr + "; ";
                    error = Il.ilGetError();
                }

                if (Debugger.IsAttached)
                    Debugger.Break();

                throw new DevILException(msg);
            }
        }

        #endregion
    }
}
