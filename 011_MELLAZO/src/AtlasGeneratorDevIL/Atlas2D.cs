/*
 * Builds one texture atlas. Atlas2D takes its size from the options and its pixel format from its
 * first texture, hands each texture to a Packer2D, and records whether any texture brings alpha
 * pixels or only alpha-test pixels. After packing, Shrink cuts the atlas to the used area.
 * CopyImageData then creates the DevIL image and mipmaps, has the packer fill it, and picks the
 * file name and DXT format from the alpha flags. WriteToDisk saves it, so these three must run in
 * that order, with DevIL calls made under a shared lock.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Tao.DevIl;
using MELLAZO.AtlasGeneratorDevIL.XML;
using static MELLAZO.AtlasGeneratorDevIL.AtlasGenerator;

namespace MELLAZO.AtlasGeneratorDevIL
{
    /// <summary>
    /// Rectangle whose Width and Height are right minus left and bottom minus top, so right and
    /// bottom act as exclusive edges in Intersect_B.
    /// </summary>
    class Region
    {
        public int lLeft;
        public int lRight;
        public int lTop;
        public int lBottom;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            var text = new System.Text.StringBuilder();
            text.Append("Left:").Append(this.lLeft).Append("\t Top:").Append(this.lTop).Append("\t Right:")
                .Append(this.lRight).Append("\t Bottom:").Append(this.lBottom);

            return text.ToString();
        }

        public int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lRight - this.lLeft;
            }
        }

        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lBottom - this.lTop;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersect(Region region)
        {
            // Both tests run and the result is true if either finds overlap; with a debugger
            // attached, execution stops when the first finds overlap and the second does not. A
            // region enclosing this one on all sides, such as 0..20 around 5..10, is missed by
            // Intersect_A but found by Intersect_B.
            bool result = this.Intersect_A(region);
            bool resultB = this.Intersect_B(region);
            if (result && !resultB && Debugger.IsAttached)
            {
                Debugger.Break();
            }
            return result || resultB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Intersect_A(Region region)
        {
            // Counts overlap when the other region's left or right edge lies inside this region's
            // horizontal span and its top or bottom edge lies inside the vertical span. With this
            // at 0..10 on both axes and the other at 5..15, left and top are inside, so it returns
            // true.
            bool bLeftInside = region.lLeft >= lLeft && region.lLeft < lRight;
            bool bRightInside = region.lRight > lLeft && region.lRight <= lRight;
            bool bTopInside = (region.lTop >= lTop && region.lTop < lBottom);
            bool bBottomInside = (region.lBottom > lTop && region.lBottom <= lBottom);
            if (!bLeftInside && !bRightInside)
            {
                return false;
            }
            return bTopInside || bBottomInside;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Intersect_B(Region region)
        {
            // Overlap unless the other region lies fully left, right, above or below this one;
            // edges that only touch do not count, so a region with lLeft 10 against this lRight 10
            // fails the second check.
            if (!(region.lRight > lLeft))
            {
                return false;
            }
            if (!(region.lLeft < lRight))
            {
                return false;
            }
            if (!(region.lTop < lBottom))
            {
                return false;
            }
            if (!(region.lBottom > lTop))
            {
                return false;
            }
            return true;
        }
    }
    partial class Atlas2D : TextureObject
    {
        /// <summary>
        /// Given to DevIL for DXT1 when the atlas format has alpha; CopyImageData turns it back
        /// into Il.IL_DXT1 when no texture brought alpha pixels.
        /// </summary>
        private const int IL_DXT1A = 0x0711;

        protected string m_strRelativeFilename;
        protected int m_iId;
        /// <summary>
        /// Places textures, tracks the used extent that Shrink reads, and copies texture data into
        /// the image; disposed together with the atlas.
        /// </summary>
        protected readonly Packer2D m_Packer;
        /// <summary>
        /// Set by Shrink when either side ends at 4 pixels or fewer; CopyImageData then builds no
        /// mipmaps.
        /// </summary>
        protected bool m_bSmall;
        /// <summary>
        /// DevIL DXTC format chosen from the options here, possibly changed by CopyImageData, and
        /// handed to DevIL by WriteToDisk.
        /// </summary>
        protected int m_IL_DXTC_FORMAT;

        /// <summary>
        /// A new atlas of the size the options give, in the pixel format of its first texture,
        /// which it takes at once (at its top left). The file is "atlas_&lt;id&gt;" beside the
        /// mapping file: ".dds" for a format with alpha, else the options' atlas extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Atlas2D(AtlasOptions options, Texture2D texture, int iId)
            : base(TextureType.Atlas2D)
        {
            m_iId = iId;
            Width = options.AtlasWidth;
            Height = options.AtlasHeight;
            m_iFormat = texture.Format;
            m_iBytesPerPixel = texture.BytesPerPixel;
            m_iImageType = texture.ImageType;
            // Insert gathers the alpha flags of the textures: any alpha pixel, alpha test only
            // while all have it.
            HasAlphaPixel = false;
            HasOnlyAlphaTestPixel = true;

            // The extension depends on the format alone here; CopyImageData may rename the file
            // once the alpha flags are known.
            m_strFilename = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(options.OutputFile)),
                "atlas_" + iId + (HasAlphaFormat ? ".dds" : options.AtlasFileExtension));

            switch (options.Format)
            {
                case Shared.Constants.PixelFormat.Dxt1: m_IL_DXTC_FORMAT = HasAlphaFormat ? IL_DXT1A : Il.IL_DXT1; break;
                case Shared.Constants.PixelFormat.Dxt2: m_IL_DXTC_FORMAT = Il.IL_DXT2; break;
                case Shared.Constants.PixelFormat.Dxt3: m_IL_DXTC_FORMAT = Il.IL_DXT3; break;
                case Shared.Constants.PixelFormat.Dxt4: m_IL_DXTC_FORMAT = Il.IL_DXT4; break;
                case Shared.Constants.PixelFormat.Dxt5: m_IL_DXTC_FORMAT = Il.IL_DXT5; break;
                // DevIL 1.7 writes no uncompressed DDS, so an atlas with alpha pixels in an
                // uncompressed format is saved as DXT5.
                default: m_IL_DXTC_FORMAT = Il.IL_DXT5; break;
            }

            m_Packer = new Packer2D(this);
            // The first texture is given as both total and remaining texel count; if the packer
            // cannot place it in the empty atlas, construction throws.
            if (!Insert(texture, texture.NumTexels, texture.NumTexels))
                throw new Exception("Texture " + texture + " does not fit into an atlas of " + Width + "x" + Height);
        }

        // for debugging
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Path.GetFileName(m_strFilename) + "\t W:" + Width + "\t H:" + Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            base.Dispose();
            m_Packer.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFull()
        {
            // True only when the packer reports no free texel left.
            return m_Packer.TotalFreeTexel == 0;
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iId; }
        }

        public string RelativeFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Computed on first read and cached, so it reflects m_strFilename at that moment;
                // CopyImageData can still change the file name.
                if (m_strRelativeFilename == null)
                {
                    m_strRelativeFilename = m_strFilename;
                    // Keeps only the part after the last (back)slash; with none the index is -1 and
                    // the whole name is kept.
                    int iLastSlash = m_strRelativeFilename.LastIndexOfAny(new[] { '\\', '/' });
                    m_strRelativeFilename = m_strRelativeFilename.Substring(iLastSlash + 1);
                }
                return m_strRelativeFilename;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteToDisk()
        {
            bool result;
            lock (Tao.DevIl.DevILImageLibrary_C.lockDevIL)
            {
                // need to lock, because the CheckError functions are static
                // and state is stored in thread
                DebugLog.SetAtlas(m_strFilename);
                DebugLog.log("**");
                DebugLog.log("**");
                DebugLog.log("**************************************************************");

                DebugLog.log(" DXT:" + m_IL_DXTC_FORMAT);

                // Binds this atlas's DevIL image, then sets DDS compression and the DXTC format,
                // which ilSaveImage uses when writing.
                Il.ilBindImage(Texture);
                DevILImageLibrary_C.SetCompressionMode(DevILImageLibrary_C.CompressionMode.DDS);
                Il.ilSetInteger(Il.IL_DXTC_FORMAT, m_IL_DXTC_FORMAT);
                CheckError();

                // On an exception the save is retried once after one second; the exception is
                // rethrown only if no file exists after the retry.
                try
                {
                    result = Il.ilSaveImage(m_strFilename);
                    CheckError(result);
                }
                catch (Exception ex)
                {
                    // sometimes getting an access exception
                    // added this hack to wait a bit and try again
                    Thread.Sleep(1000);
                    result = Il.ilSaveImage(m_strFilename);
                    CheckError(result);
                    
                    if( Debugger.IsAttached ) 
                        Debugger.Break();
                    
                    if(!File.Exists(m_strFilename))
                        throw;
                }
                
                try
                {
                    // Opens and closes the written file at once only to see that it can be read;
                    // failure just logs a warning.
                    using (FileStream io = new FileStream(m_strFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                    }
                }
                catch (Exception ex)
                {
                    // make an exception? It's not fatal.
                    log.Warn("Can not re-open Atlas File: " + m_strFilename + " after writing. Probably in using by another process.");
                }

                DebugLog.log("**************************************************************");
            }

            // The only return value is true; failures leave the method as exceptions.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert(Texture2D texture, int iTotalPixels, int iRemainingPixels)
        {
            // Alpha flags are gathered only when both atlas and texture have an alpha format:
            // HasAlphaPixel turns true once any texture has alpha pixels, and
            // HasOnlyAlphaTestPixel stays true only while every such texture has only alpha-test
            // pixels. They are updated before the packer is asked, so a texture that does not fit
            // still changes them.
            if (HasAlphaFormat && texture.HasAlphaFormat)
            {
                HasAlphaPixel |= texture.HasAlphaPixel;
                if (HasOnlyAlphaTestPixel && !texture.HasOnlyAlphaTestPixel)
                    HasOnlyAlphaTestPixel = false;
            }
            return m_Packer.Insert(texture, iTotalPixels, iRemainingPixels);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shrink()
        {
            // Cuts the size to the packer's largest used X and Y, rounded to a power of two in the
            // Up mode and kept at 4 or more, so a result of 2 becomes 4. Only the size fields
            // change; the image is made later in CopyImageData.
            int iWidthShrink = FindPowerOfTwo(m_Packer.m_iMaxUsedPixelX, AtlasOptions.ScalingMode.Up);
            int iHeightShrink = FindPowerOfTwo(m_Packer.m_iMaxUsedPixelY, AtlasOptions.ScalingMode.Up);
            iWidthShrink = Math.Max(iWidthShrink, 4);
            iHeightShrink = Math.Max(iHeightShrink, 4);

            Width = iWidthShrink;
            Height = iHeightShrink;
            m_bSmall = Width <= 4 || Height <= 4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageData(AtlasOptions options)
        {
            lock (Tao.DevIl.DevILImageLibrary_C.lockDevIL)
            {
                // At least initialize the atlas with correct dimensions, 
                // Even if we just want to calculate its final merging results. 
                // InitWithDevIL resets the alpha flag to the format's; the one Insert gathered
                // from the textures is kept.
                bool bHasAlphaPixel = HasAlphaPixel;
                // Creates the DevIL image at the shrunk size, so Shrink must run first.
                InitWithDevIL(Width, Height, BytesPerPixel, Format, m_iImageType);
                HasAlphaPixel = bHasAlphaPixel;

                if(!m_bSmall) MipMaps(options);
            }
            // Runs outside the DevIL lock, after the image and its mipmaps exist.
            m_Packer.CopyImageData(options.BlendSmallerMipsToAvgColor);

            // With an alpha format the gathered flags pick the output: no alpha pixel gives the
            // options' extension and plain DXT1 in place of IL_DXT1A; only alpha-test pixels give
            // a ".alphatest.dds" name; otherwise the ".dds" name stays.
            if (HasAlphaFormat)
            {
                Debug.Assert(Path.GetExtension(m_strFilename) == ".dds");
                if (!HasAlphaPixel)
                {
                    m_strFilename = Path.Combine(
                        Path.GetDirectoryName(m_strFilename),
                        Path.GetFileNameWithoutExtension(m_strFilename) + options.AtlasFileExtension);

                    if (m_IL_DXTC_FORMAT == IL_DXT1A) m_IL_DXTC_FORMAT = Il.IL_DXT1;
                }
                else if (HasOnlyAlphaTestPixel)
                {
                    m_strFilename = Path.Combine(
                        Path.GetDirectoryName(m_strFilename),
                        Path.GetFileNameWithoutExtension(m_strFilename) + ".alphatest.dds");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void MipMaps(AtlasOptions options)
        {
            // force new calculation by callign the implementation of the base class.
            m_iLevelCount = -1;
            MipMaps_private();
        }
    }
}
