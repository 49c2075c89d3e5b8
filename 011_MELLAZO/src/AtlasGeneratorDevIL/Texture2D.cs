using System;
using System.IO;
using Tao.DevIl;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Diagnostics;

namespace MELLAZO.AtlasGeneratorDevIL
{
    /// <summary>
    /// Texture2D class.  This class contains all functionality for reading in an image, processing it, and then saving it out.
    /// </summary>
    class Texture2D : TextureObject
    {
        /// <summary>
        /// Data structure that contains offsets into the texture
        /// </summary>
        public struct Offset
        {
            public long lUOffset;       /// Global offset in the u crood
            public long lVOffset;       /// Global offset in the v crood
            public long lWidth;         /// Width of the texture in pixels
            public long lHeight;        /// Height of the texture in pixels
            public long lSlice;         /// Slice number of the texture
        } /// Public Struct

        protected Atlas2D m_Atlas = null;   /// Atlas that this texture belongs to
        protected Offset m_Offset;          /// Position in the atlas that this texture is at.


        /// <summary>
        /// Constructor that supplies a filename, height and width.  The settings are used to determine how to processed the image.
        /// </summary>
        /// <param name="strFilename">Filename to the image to read in.</param>
        /// <param name="height">Height of the image.</param>
        /// <param name="width">Width of the image.</param>
        /// <param name="options">Settings used to process this image.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Texture2D(string strFilename, int height, int width, XML.AtlasOptions options)
            :
                base(TextureType.TwoDimesional)
        {
            Init(strFilename, height, width, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Init(string strFilename, int iHeight, int iWidth, XML.AtlasOptions options)
        {
            m_strFilename = strFilename;

            // Lock the devIL thread (devIL isn't thread safe)
            object devILLock = DevILImageLibrary_C.lockDevIL;
            TextureScaleHint scaleHint = new TextureScaleHint();
            bool scaleHintFound = false;

            // Every DevIL call made while loading, scaling and mipmapping runs under this shared
            // lock.
            lock (devILLock)
            {
                Width = iWidth;
                Height = iHeight;

                scaleHintFound = false;
                if (options.UseResolutionScaling)
                {
                    scaleHintFound = options.Resolutions.TryGetValue(strFilename, out scaleHint);
                }

                // A scale hint with zero max resolution is treated as absent, so the texture falls
                // back to prescaling and power-of-two sizing.
                if (scaleHintFound && scaleHint.MaxResolution != 0.0f)
                {
                    float resAvg, aimRes, resRatio;
                    int maxRes;
                    int resWidth, resHeight;
                    
                    // Use node's tilebounds resolution
                    resAvg = Math.Abs(scaleHint.AvgResolution);
                    aimRes = AtlasGenerator.GetAimResolutionFromScaleHint(options.AimResolution, scaleHint);                    
                    resRatio = AtlasGenerator.GetResolutionDimensions(resAvg, aimRes, Width, Height, out resWidth, out resHeight);

                    // Stops under a debugger when resolution scaling would at least double either
                    // side, which points to a suspect scale hint.
                    if (Debugger.IsAttached && (resWidth >= 2 * iWidth || resHeight >= 2 * iHeight))
                    {
                        Debugger.Break();
                    }

                    iWidth = resWidth;
                    iHeight = resHeight;

                    // Clamp to the largest supported texture size
                    if (iWidth > 4096)
                        iWidth = 4096;
                    if (iHeight > 4096)
                        iHeight = 4096;
                }
                else
                {
                    // Only prescale if we are prescaling at all
                    if (options.UsePrescaling)
                    {
                        // Example: a 1000 pixel side with prescale factor 0.5 becomes 500 before
                        // power-of-two rounding.
                        iWidth = Convert.ToInt32((float)iWidth * options.PrescaleFactor);
                        iHeight = Convert.ToInt32((float)iHeight * options.PrescaleFactor);
                    }

                    // Ensure that the image size is less than max texture size
                    if (iWidth > options.MaxTextureSize)
                        iWidth = options.MaxTextureSize;
                    else
                        iWidth = (int)AtlasGenerator.FindPowerOfTwo(iWidth, options.Scaling);

                    if (iHeight > options.MaxTextureSize)
                        iHeight = options.MaxTextureSize;
                    else
                        iHeight = (int)AtlasGenerator.FindPowerOfTwo(iHeight, options.Scaling);
                }
                    
                // Small texture catch
                if (iWidth == 0 || iHeight == 0)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
                // A one-pixel side is raised to 2 here, though the 4x4 rule below overrides it.
                if (iWidth == 1)
                    iWidth = 2;
                if (iHeight == 1)
                    iHeight = 2;

                // Dont scale up if we are trying to create a 4x4 texture from lessor source.
                if (iWidth <= 4 || iHeight <= 4)
                {
                    iWidth = iHeight = 4;
                }

                // Either scale the image manually
                bool mipMapGeneration = true;
                if (options.UseScaledImages)
                {
                    // Load scaled image from disk
                    DebugLog.log("Scale settings:" + iWidth + "x" + iHeight);
                    mipMapGeneration = TryGetScaled(iWidth, iHeight, options);
                }
                else
                {
                    InitWithDevIL(strFilename, options, options.KeepImageDataLazy);
                    DebugLog.log("Devil settings: Orig=" + Width + "x" + Height + ", Aim=" + iWidth + "x" + iHeight);
                    // The source is loaded at full size and then scaled down to the target size in
                    // memory, with nothing written to disk.
                    Scale(iWidth, iHeight, true);
                }

                // Dynamically generate the mip mapping (less level to get down to smallest size)
                if (mipMapGeneration)
                {
                    MipMaps(options);
                }

                if (HasAlphaFormat)
                {
                    // Note if that the texture has an alpha pixel in it
                    UpdateHasAlphaPixel();
                }
            }
        } /// Init function 


        #region TextureObject overrides
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Path.GetFileName(m_strFilename) + " Width: " + Width + " Height: " + Height;
        } /// ToString function

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAtlas(Atlas2D atlas, Offset offset)
        {
            m_Atlas = atlas;
            m_Offset = offset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteTAILine(XML.AtlasOptions options, XML.AtlasTextureMapping mapping, AtlasGenerator.delGetMappingFileNameFromAbsolutePath mappingFileNameFromAbsolutePath)
        {
            // Calculate texel offset for bilinear filtering correction
            float texelOffset = (options.UseHalfTexelOffset) ? 0.5f : 0.0f;
            float texelWidth = texelOffset / Convert.ToSingle(Width);
            float texelHeight = texelOffset / Convert.ToSingle(Height);
            float fWoff = 0.0f + texelWidth;
            float fHoff = 0.0f + texelHeight;
            float fSlice = 0;
            float fWidth = 1.0f - (2.0f * texelWidth);
            float fHeight = 1.0f - (2.0f * texelHeight);
            int iAtlas = -1;

            // If there is an atlas, get the offset position based on the image offset into the atlas
            if (m_Atlas != null)
            {
                float fAtlasWidth = Convert.ToSingle(m_Atlas.Width);
                float fAtlasHeight = Convert.ToSingle(m_Atlas.Height);

                texelWidth = texelOffset / fAtlasWidth;
                texelHeight = texelOffset / fAtlasHeight;

                // Example: an entry at u = 256, 256 wide, in a 1024 atlas with half-texel offset
                // gets woffset 0.25 + 0.000488 and width 0.25 - 0.000977.
                fWoff = Convert.ToSingle(m_Offset.lUOffset) / fAtlasWidth + texelWidth;
                fHoff = Convert.ToSingle(m_Offset.lVOffset) / fAtlasHeight + texelHeight;
                fSlice = Convert.ToSingle(m_Offset.lSlice);
                fWidth = Convert.ToSingle(m_Offset.lWidth) / fAtlasWidth - (2.0f * texelWidth); ;
                fHeight = Convert.ToSingle(m_Offset.lHeight) / fAtlasHeight - (2.0f * texelHeight);
                iAtlas = m_Atlas.Id;
            }

            // Construct data that we need to output to texture mapping file.
            string mapping_FileName = mappingFileNameFromAbsolutePath(m_strFilename);
            XML.AtlasTextureMappingTexture data = new XML.AtlasTextureMappingTexture();
            data.name = mapping_FileName;

            // Here are all the offsets into the associated atlas.

            data.atlas = (m_Atlas == null) ? mapping_FileName : m_Atlas.RelativeFilename;
            data.woffset = Convert.ToDecimal(fWoff);
            data.hoffset = Convert.ToDecimal(fHoff);
            data.width = Convert.ToDecimal(fWidth);
            data.height = Convert.ToDecimal(fHeight);
            // Flipped images are marked with -1 so readers invert the v origin.
            data.OriginFlipFactor = (options.CreateFlippedImages) ? -1 : 1;
            
            mapping.Mappings.Add(data);
        } /// WriteTAILine function

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool TryGetScaled(int width, int height, XML.AtlasOptions options)
        {
            // Prepare a new file name for the scaled version to check
            string strDirectory = Path.GetDirectoryName(m_strFilename);
            System.Diagnostics.Debug.Assert(strDirectory != null);

            string rootname = m_strFilename;

            string ext;
            while (true)
            {
                ext = Path.GetExtension(rootname);

                if (!String.IsNullOrEmpty(ext))
                    rootname = Path.GetFileNameWithoutExtension(rootname);
                else
                    break;
            }

            System.Diagnostics.Debug.Assert(rootname != null);

            // Detect if we are inside an assetpak (by checking the folder)
            bool isInsideAssetPak = false;
            if (rootname.StartsWith("atlas_"))
            {
                try
                {
                    // get upper folder
                    string parentfolder = Path.GetFileName(Path.GetDirectoryName(strDirectory));
                    if (parentfolder == "data")
                        isInsideAssetPak = true;
                }
                catch (Exception)
                {
                    // ignore, file maybe in root folder
                }
            }

            if (!isInsideAssetPak)
            {
                // Outside an asset pak, images not in a "data" folder, and any image already at
                // the target size, are loaded straight from the source and never looked up in the
                // scaled cache below.
                if (!strDirectory.EndsWith("data") || width == Width && height == Height)
                {
                    InitWithDevIL(m_strFilename, options, false);

                    if (width != Width || height != Height)
                    {
                        // Scaled copies of such images go into a subfolder named after the source
                        // file, as "<dir>\<name>\<w>x<h><ext>"; for "C:\maps\rock.tga" at 256x256
                        // this is "C:\maps\rock\256x256.tga".
                        string filename = Path.GetDirectoryName(m_strFilename) + "\\" + Path.GetFileNameWithoutExtension(m_strFilename) + @"\" + width + "x" + height + Path.GetExtension(m_strFilename);
                        ScaleWithGDI(width, height, filename, options);
                    }

                    return true;
                }
            }

            // Asset-pak images keep their scaled copies beside the source; all others use a
            // subfolder named after the root name.
            string checkFilenameFolder = (isInsideAssetPak) ? strDirectory : strDirectory + "\\" +  rootname;

            // Check if the new directory exits
            if (!Directory.Exists(checkFilenameFolder))
                Directory.CreateDirectory(checkFilenameFolder);

            // default is to scale to png because devil is so bad at png.
            string destinationExtension = Path.GetExtension(m_strFilename).ToLower();
            
            // Only the extensions listed here can be cached; any other extension throws. PSD and
            // TIF keep their format only when both sides exceed 512, so 1024x1024 stays ".tif"
            // while 1024x256 becomes ".png".
            switch (destinationExtension)
            {
                case ".dds": destinationExtension = ".png"; break;
                case ".tga": destinationExtension = ".png"; break;
                case ".jpg": destinationExtension = ".png"; break;
                case ".hdr": destinationExtension = ".png"; break;
                case ".psd":
                case ".tif":
                    if (width > 512 && height > 512)
                        break;
                    destinationExtension = ".png";
                    break;
                case ".png": break;
                default:
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    throw new NotImplementedException("unkown scale extension: " + destinationExtension);                  
            } /// switch

            // Get the name of the file to check and not found       
            string strNewFilename = width + "x" + height + "-" + rootname + destinationExtension;
            // The asset-pak mapping name has no dash between the size and the root name, unlike
            // the cached image name above it.
            string strMappingFilename = (isInsideAssetPak) ? width + "x" + height + rootname + options.AtlasFileExtension : width + "x" + height + "-" + rootname + options.AtlasFileExtension;

            // Check if new filename means a new directory needs to be checked
            string directory = (isInsideAssetPak) ? strDirectory : strDirectory + "\\" + rootname;
            string checkFilename = directory + @"\" + strNewFilename;
            string checkMappingFile = directory + @"\" + strMappingFilename;
            
            bool SkipScalingStep = false;

            // A cached copy at this exact size is reused instead of rescaling; touching the folder
            // time marks the cache as still in use.
            if (File.Exists(checkFilename))
            {
                // Open DevIL
                Close();

                // Update the access time on the folder
                Directory.SetLastWriteTimeUtc(checkFilenameFolder, DateTime.UtcNow);

                InitWithDevIL(checkFilename, options, options.KeepImageDataLazy);
            }
            else
            {
                SkipScalingStep = true;

                // Scale the page
                ScaleWithGDI(width, height, checkFilename, options);
            }

            SkipScalingStep = true;
            // Every path returns true, so Init always builds mipmaps when scaled images are in
            // use.
            return true;
        }

        #endregion //TextureObject overrides


    } /// Class
} /// Namepace
