using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using Shared.Classes;
using MELLAZO.AtlasGeneratorDevIL.XML;
using Shared.Core.Common;
using Shared.Constants;
using Tao.DevIl;

namespace MELLAZO.AtlasGeneratorDevIL
{
#pragma warning disable 649
  /// <summary>
  ///   Simple 2D bin packer
  /// </summary>
  internal class Packer2D : IDisposable
  {
    /// <summary>
    ///   The _atlas.
    /// </summary>
    private readonly Atlas2D m_Atlas;

    /// <summary>
    ///   The list used regions.
    /// </summary>
    private readonly List<Region> m_listUsedRegions;

    /// <summary>
    /// Each entry pairs the region a texture was placed in with the texture; CopyImageData walks
    /// this list in insertion order.
    /// </summary>
    private readonly List<Pair<Region, Texture2D>> m_listInsertedTextures;

    /// <summary>
    ///   The _pixel data allocations.
    /// </summary>
    private List<IntPtr> m_Allocs;
    /// <summary>
    /// Backing field for m_iMaxUsedPixelX: the largest right edge of any placed region, starting at
    /// 0 before the first insert.
    /// </summary>
    private int m_iMaxPixelX;
    private int m_iMaxPixelY;

    /// <summary>
    ///   The _i total free texels.
    /// </summary>
    private int m_iTotalFreeTexels;

    /// <summary>
    ///   Number of texels (including empty space)
    /// </summary>
    private int m_iTotalTexels;

    /// <summary>
    /// Highest LevelCount seen among inserted textures; it only ever grows.
    /// </summary>
    private int m_iMaxNumberMipLevels;

    /// <summary>
    /// True for the five DXT block-compressed formats and false for every other format.
    /// </summary>
    public static bool IsDXTnFormat(PixelFormat format)
    {
      switch (format)
      {
        case PixelFormat.Dxt1:
        case PixelFormat.Dxt2:
        case PixelFormat.Dxt3:
        case PixelFormat.Dxt4:
        case PixelFormat.Dxt5:
          return true;
      }
      return false;
    }


    public int m_iMaxUsedPixelX
    {
      get => m_iMaxPixelX;
      private set => m_iMaxPixelX = value;
    }


    public int m_iMaxUsedPixelY
    {
      get => m_iMaxPixelY;
      private set => m_iMaxPixelY = value;
    }


    /// <summary>
    ///   Gets TotalFreeTexel.
    /// </summary>
    public int TotalFreeTexel
    {
      get { return m_iTotalFreeTexels; }
    }


    /// <summary>
    /// Free texels start at the atlas's full NumTexels and are reduced by each successful Insert.
    /// </summary>
    internal Packer2D(Atlas2D atlas)
    {
      m_Atlas = atlas;
      m_iTotalFreeTexels = atlas.NumTexels;
      m_listUsedRegions = new List<Region>();
      m_listInsertedTextures = new List<Pair<Region, Texture2D>>();
      m_Allocs = new List<IntPtr>();
    }

    /// <summary>
    ///   Check if DevIL threw an error
    ///   <para />
    ///   Throw DevILException, if it did.
    ///   <para />
    /// </summary>
    protected static void CheckError()
    {
      var iError = Il.ilGetError();
      if (iError != Il.IL_NO_ERROR)
      {
        var szError = Ilu.iluErrorString(iError);
        throw new DevILException(szError);
      }
    }

    /// <summary>
    ///   Check if there has been an DevIL error.
    /// </summary>
    /// <param name="b">Condition that must apply to be a valid operation.</param>
    protected static void CheckError(bool b)
    {
      if (!b)
      {
        var iError = Il.ilGetError();
        var szError = Ilu.iluErrorString(iError);

        throw new DevILException(szError);
      }
    }


    /// <summary>
    ///   Gets MaxMipLevels.
    /// </summary>
    public int MaxMipLevels
    {
      get { return m_iMaxNumberMipLevels; }
    }

    public int LevelCount
    {
      get { return m_Atlas.LevelCount; }
    }

    #region Control insertion boundaries

    /// <summary>
    ///   Determine if a region intersects.
    /// </summary>
    /// <param name="region">not null.</param>
    /// <returns></returns>
    public Region Intersects(Region region)
    {
      foreach (var existing in m_listUsedRegions)
      {
        if (existing.Intersect(region))
          return existing;
      }
      return null;
    }

    #endregion

    #region Operations

    /// <summary>
    /// Averages the first three bytes of each pixel over dataSize bytes, skipping the fourth byte
    /// for RGBA and BGRA; any other format returns black. Because the sum is divided by the pixel
    /// count, a buffer of fewer than 3 bytes would divide by zero.
    /// </summary>
    private unsafe Color GetAverageColor(IntPtr data, int dataSize, int format)
    {
      var arrayBuffer = (byte*)data.ToPointer();

      var alphaBytes = 0;
      switch (format)
      {
        case Il.IL_RGB:
          alphaBytes = 0;
          break;
        case Il.IL_BGR:
          alphaBytes = 0;
          break;
        case Il.IL_RGBA:
          alphaBytes = 1;
          break;
        case Il.IL_BGRA:
          alphaBytes = 1;
          break;
        default:
          return Color.Black;
      }
      // Pixel count, for example 64 bytes of RGBA gives 16 pixels, or 48 bytes of RGB also gives
      // 16.
      var size = dataSize / (alphaBytes == 0 ? 3 : 4);
      var iR = 0L;
      var iG = 0L;
      var iB = 0L;

      for (var i = 0; i < size; i++)
      {
        iR += *arrayBuffer++;
        iG += *arrayBuffer++;
        iB += *arrayBuffer++;
        if (alphaBytes > 0)
          ++arrayBuffer;
      }

      var rr = (int)(iR / size);
      var gr = (int)(iG / size);
      var br = (int)(iB / size);
      switch (format)
      {
        case Il.IL_RGB:
        // is this alpha capable? ->ignore A
        case Il.IL_RGBA:
          // is this alpha capable? ->ignore A
          try
          {
            // The averages lie in 0..255 because each is a mean of byte values, so FromArgb
            // receives values in range.
            return Color.FromArgb(rr, gr, br);
          }
          catch (Exception)
          {
            return Color.FromArgb(rr, gr, br);
          }
        case Il.IL_BGR:
        case Il.IL_BGRA:
          // is this alpha capable? ->ignore A
          return Color.FromArgb(br, gr, rr);
      }
      return Color.Black;
    }


    /// <summary>
    /// Each channel becomes alpha*avg + (1-alpha)*value. When fBlendWhite is above 0, blendWhite +
    /// (1-fBlendWhite)*channel is then applied. Casting to byte truncates the float; for example
    /// alpha 0.2, avg 100 and value 200 gives 20 + 160 = 180. The result can exceed 255 if
    /// fBlendWhite plus the weighted channel overflow.
    /// </summary>
    private unsafe void BlendToAverageColor(IntPtr data, int dataSize, int format, Color avgColor, float alpha, float fBlendWhite)
    {
      var arrayBuffer = (byte*)data.ToPointer();
      var alphaBytes = 0;
      var NewWeightDest = 1f - alpha;
      var NewWeightDest2 = 1f - fBlendWhite;
      // Because this truncates, fBlendWhite values below 1/255 come out as 0 and switch the white
      // step off.
      var blendWhite = (byte)(fBlendWhite * 255);

      switch (format)
      {
        case Il.IL_RGB:
          alphaBytes = 0;
          break;
        case Il.IL_BGR:
          alphaBytes = 0;
          break;
        case Il.IL_RGBA:
          alphaBytes = 1;
          break;
        case Il.IL_BGRA:
          alphaBytes = 1;
          break;
        default:
          return;
      }
      var size = dataSize / (alphaBytes == 0 ? 3 : 4);
      byte rr, gr, br; // red, green blue
      if (format == Il.IL_RGB || format == Il.IL_RGBA)
      {
        //slow opengl
        for (var i = 0; i < size; i++)
        {
          rr = *arrayBuffer;
          rr = (byte)(alpha * avgColor.R + NewWeightDest * rr);
          if (blendWhite > 0)
            rr = (byte)(blendWhite + NewWeightDest2 * rr);
          *arrayBuffer = rr;
          arrayBuffer++;

          gr = *arrayBuffer;
          gr = (byte)(alpha * avgColor.G + NewWeightDest * gr);
          if (blendWhite > 0)
            gr = (byte)(blendWhite + NewWeightDest2 * gr);
          *arrayBuffer = gr;
          arrayBuffer++;

          br = *arrayBuffer;
          br = (byte)(alpha * avgColor.B + NewWeightDest * br);
          if (blendWhite > 0)
            br = (byte)(blendWhite + NewWeightDest2 * br);
          *arrayBuffer = br;
          arrayBuffer++;
          //is this alpha capable? ->ignore A
          if (alphaBytes > 0)
            ++arrayBuffer;
        }
      }
      else
      {
        //slow d3d
        for (var i = 0; i < size; i++)
        {
          br = *arrayBuffer;
          br = (byte)(alpha * avgColor.B + NewWeightDest * br);
          if (blendWhite > 0)
            br = (byte)(blendWhite + NewWeightDest2 * br);
          *arrayBuffer = br;
          arrayBuffer++;

          gr = *arrayBuffer;
          gr = (byte)(alpha * avgColor.G + NewWeightDest * gr);
          if (blendWhite > 0)
            gr = (byte)(blendWhite + NewWeightDest2 * gr);
          *arrayBuffer = gr;
          arrayBuffer++;

          rr = *arrayBuffer;
          rr = (byte)(alpha * avgColor.R + NewWeightDest * rr);
          if (blendWhite > 0)
            rr = (byte)(blendWhite + NewWeightDest2 * rr);
          *arrayBuffer = rr;
          arrayBuffer++;

          //is this alpha capable? ->ignore A
          if (alphaBytes > 0)
            ++arrayBuffer;
        }
      }
    }

    /// <summary>
    ///   Copy pixels from ImageData to nushadow texture using DevIL image processing library.
    /// </summary>
    /// <param name="regTarget">The Region where to copy to.</param>
    /// <param name="sourceHeightBugfix">
    ///   the source height to read, can be different from atlas height. if negative (-1), will not take
    ///   it into account
    /// </param>
    /// <param name="destHeightBugfix">
    ///   the destination height to write. if not positive, will not take it into account
    /// </param>
    public void CopyBits(Region regTarget, int sourceHeightBugfix, int destHeightBugfix, int srcTexture, int iLevelCount, bool bBlendSmallerMipsToAvgColor)
    {
      var rectSource = new Rectangle();
      var rectDest = new Rectangle();
      rectSource.X = rectSource.Y = 0;
      var iNumLevel = Math.Min(m_Atlas.LevelCount, iLevelCount);

      //blend over from average color to texture color
      var avgColor = Color.Black;
      // Step added to the blend weight per mip level: level 1 uses 0.2, level 2 uses 0.4, and so
      // on, capped at 0.9 by blendAlphaMax.
      var blendAlphaStep = 0.2f;
      var blendAlpha = blendAlphaStep;
      var blendAlphaMax = 0.9f;
      var blendWhite = 0f;

      // aquire lock on il, it doesn't like beeing multithreaded!
      lock (DevILImageLibrary_C.lockDevIL)
      {
        // find dimensions and sizes for each mipmap
        for (var iMipMap = 0; iMipMap <= iNumLevel || iMipMap == 0; iMipMap++)
        {
          DebugLog.log("executing for MipMap-Level " + iMipMap);
          var div = (int)Math.Pow(2, iMipMap);

          // Each level halves the size, but it is clamped to at least 1; for example a width of 64
          // at level 3 becomes 8.
          int mipMapWidth = Math.Max(1, regTarget.Width / div);
          int mipMapHeight = Math.Max(1, regTarget.Height / div);

          rectSource.Width = mipMapWidth;
          rectSource.Height = mipMapHeight;

          // The destination origin also scales with the level, so a region at lLeft 128 lands at x
          // 16 on mip 3.
          rectDest.X = Math.Max(0, regTarget.lLeft / div);
          rectDest.Y = Math.Max(0, regTarget.lTop / div);
          rectDest.Width = mipMapWidth;
          rectDest.Height = mipMapHeight;

          Il.ilBindImage(srcTexture);
          Il.ilActiveMipmap(iMipMap);


          // dxt compression requires texture dims to be atleast 4x4
          var minWidth = Math.Max(4, rectSource.Width);
          var minHeight = Math.Max(4, rectSource.Height);

          // The buffer is sized for at least 4x4 pixels, so for small mips it is larger than the
          // rectangle actually copied.
          var minRowBytes = minWidth * minHeight * m_Atlas.m_iBytesPerPixel * m_Atlas.BytesPerChannel;
          DebugLog.log("Size in Bytes = " + minRowBytes);

          #region Reserve and read mipmap from local DevIL

          var ptrData = Marshal.AllocHGlobal(minRowBytes);
          if (ptrData == IntPtr.Zero) throw new Exception("out of mem");

          try
          {
            int textureSourceHeightOffset;
            if (sourceHeightBugfix > 0)
            {
              // Flips the origin vertically against the given height, which is halved per level to
              // follow the mip chain.
              textureSourceHeightOffset = sourceHeightBugfix - rectDest.Y - rectDest.Height;
              sourceHeightBugfix /= 2;
            }
            else
              textureSourceHeightOffset = 0;
            if (textureSourceHeightOffset < 0)
            {
              if (Debugger.IsAttached) Debugger.Break();
              throw new DevILException("height out of bounds");
            }
            DebugLog.log(@"buffer param: ilCopyPixels<(rectSource.X, textureSourceHeightOffset, 0, rectSource.Width, rectSource.Height, 1, format, imageType)");
            Il.ilCopyPixels(
              0, textureSourceHeightOffset, 0,
              rectSource.Width, rectSource.Height, 1,
              m_Atlas.Format, // format of image, do not convert
              m_Atlas.m_iImageType, // force type
              ptrData);
            CheckError();

            // Level 0 supplies the average colour that later levels are blended toward, so level 0
            // must be processed before any blended level.
            if (bBlendSmallerMipsToAvgColor && iNumLevel > 0)
            {
              // replace with average color
              if (iMipMap == 0)
              {
                // The average also includes the bytes of the 4x4-minimum padding beyond the copied
                // pixels.
                avgColor = GetAverageColor(ptrData, minRowBytes, m_Atlas.Format);
              }
              else
              {
                BlendToAverageColor(ptrData, minRowBytes, m_Atlas.Format, avgColor, blendAlpha, blendWhite);
                blendAlpha += blendAlphaStep;
                if (blendAlpha > blendAlphaMax)
                  blendAlpha = blendAlphaMax;
              }
            }

            #endregion

            #region set mipmap on shadow texture

            // The image is rebound to the atlas after reading from the source, because DevIL
            // operates on whichever image is currently bound.
            Il.ilBindImage(m_Atlas.Texture);
            Il.ilActiveMipmap(iMipMap); // select mipmap on the shadow texture

            int destHeightOffset;
            if (destHeightBugfix > 0)
            {
              // The vertical flip relies on destHeightBugfix being halved in step with each mip
              // level; a negative result means the region falls outside the level.
              destHeightOffset = destHeightBugfix - rectDest.Y - rectDest.Height;
              destHeightBugfix /= 2;
            }
            else
              destHeightOffset = 0;

            if (destHeightOffset < 0)
            {
              if (Debugger.IsAttached) Debugger.Break();
              throw new DevILException("height out of bounds");
            }

            DebugLog.log("buffer param: ilCopyPixels<(rectDest.X, dh, 0,  rectDest.Width, rectDest.Height, 1,format, imageType)");
            Il.ilSetPixels(
              rectDest.X, destHeightOffset, 0,
              rectDest.Width, rectDest.Height, 1,
              m_Atlas.Format, // format of image, do not convert
              m_Atlas.m_iImageType, // force type
              ptrData);
            CheckError();

            #endregion
          }
          finally
          {
            // Freeing in finally releases the buffer even when CheckError throws.
            Marshal.FreeHGlobal(ptrData);
            ptrData = IntPtr.Zero;
          }
        }
      }
    }

    /// <summary>
    ///   Insert a texture and make the Atlas know about it.
    /// </summary>
    /// <param name="texture">Texture to insert; has to have reference count zero! </param>
    /// <param name="iTotalPixels">pixel count of pixels to allocate</param>
    /// <param name="iRemainingPixels">free pixels in atlas</param>
    /// <returns>false, if it did not fit.</returns>
    public bool Insert(Texture2D texture, int iTotalPixels, int iRemainingPixels)
    {
      // A quick reject based on the remaining texel budget, checked before any search for a
      // position.
      if (texture.NumTexels > m_iTotalFreeTexels)
        return false;

      var regionCurrent = new Region();

      // find power of current constraints
      var currentWidth = AtlasGenerator.FindPowerOfTwo(m_iMaxUsedPixelX, XML.AtlasOptions.ScalingMode.Up);
      var currentHeight = AtlasGenerator.FindPowerOfTwo(m_iMaxUsedPixelY, XML.AtlasOptions.ScalingMode.Up);
      // The search first tries the current used extent rounded up to a power of two, then the full
      // atlas. Dimensions are stored as height first, so V1 bounds the rows and V2 bounds the
      // columns.
      var atlasDimensions = new[]
      {
        new Pair<int>(currentHeight, currentWidth),
        new Pair<int>(m_Atlas.Height, m_Atlas.Width)
      };

      foreach (var dim in atlasDimensions)
      {
        int maxHeightPixels = dim.V1;
        int maxWidthPixels = dim.V2;
        // Positions are searched on a grid of the texture's own size, so a region can only start
        // at multiples of the width and height.
        for (var y = 0; (y + 1) * texture.Height <= maxHeightPixels; y++)
        {
          regionCurrent.lTop = y * texture.Height;
          regionCurrent.lBottom = (y + 1) * texture.Height;
          for (var x = 0; (x + 1) * texture.Width <= maxWidthPixels; x++)
          {
            regionCurrent.lLeft = x * texture.Width;
            regionCurrent.lRight = (x + 1) * texture.Width;
            var regTouch = Intersects(regionCurrent);
            if (regTouch != null)
            {
              // jump to the right border
              var fMul = Convert.ToSingle(regTouch.lRight) / Convert.ToSingle(regionCurrent.lRight);
              fMul = Convert.ToSingle(Math.Ceiling(Math.Max(0, fMul - 1)));
              x += Convert.ToInt32(fMul);
              continue;
            }
            // Growing the width past the used extent is refused when it would add more than 1024
            // texels and remaining pixels cover less than a quarter of that growth.
            if (m_iMaxUsedPixelX > 0 && regionCurrent.lRight > m_iMaxUsedPixelX)
            {
              // check for space waste, else it will waste space
              var newWidth = AtlasGenerator.FindPowerOfTwo(regionCurrent.lRight, XML.AtlasOptions.ScalingMode.Up);
              var sizeNeeded = newWidth * m_iMaxUsedPixelY - m_iTotalTexels;
              if (sizeNeeded > 1024 * 1)
              {
                // not a 1kb texture.. not allowed to use much more space
                if (!(iRemainingPixels >= sizeNeeded / 4))
                  return false;
              }
            }

            // its okay to insert this texture, remember texels count
            m_listUsedRegions.Add(regionCurrent);
            m_iTotalTexels += texture.NumTexels;
            m_iTotalFreeTexels -= texture.NumTexels;
            if (texture.LevelCount > m_iMaxNumberMipLevels)
              m_iMaxNumberMipLevels = texture.LevelCount;

            Debug.Assert((m_iTotalFreeTexels >= 0));

            // The same Region instance is also held in m_listUsedRegions, so both lists refer to
            // one placement.
            m_listInsertedTextures.Add(new Pair<Region, Texture2D>(regionCurrent, texture));

            m_iMaxUsedPixelX = Math.Max(m_iMaxUsedPixelX, regionCurrent.lRight);
            m_iMaxUsedPixelY = Math.Max(m_iMaxUsedPixelY, regionCurrent.lBottom);

            var offsetCurrent = new Texture2D.Offset
            {
              lUOffset = regionCurrent.lLeft,
              lVOffset = regionCurrent.lTop,
              lWidth = regionCurrent.Width,
              lHeight = regionCurrent.Height,
              lSlice = 0
            };


            // tell texture where it shall be
            texture.SetAtlas(m_Atlas, offsetCurrent);

            return true;
          }
        }
      }
      return false;
    }

    #endregion

    /// <summary>
    ///   Copy image data from files to memory.
    ///   <para />
    /// </summary>
    public void CopyImageData(bool bBlendSmallerMipsToAvgColor)
    {
      var iLast = 0;
      foreach (var valPair in m_listInsertedTextures)
      {
        try
        {
          var region = valPair.V1;
          var objectTexture = valPair.V2;

          var iRealHeight = m_Atlas.Height;
          var iLevelCount = objectTexture.LevelCount;

          DebugLog.SetAtlas(m_Atlas.Filename);
          DebugLog.log("=============================");
          DebugLog.log("Texture: " + objectTexture.Filename);
          DebugLog.log("Size: " + objectTexture.Width + " x " + objectTexture.Height);
          DebugLog.log("");
          objectTexture.EnsureImageDataLoaded();

          // Passing -1 reads the source with no vertical flip, while writes into the atlas are
          // flipped against its height.
          CopyBits(region, -1, iRealHeight, objectTexture.Texture, iLevelCount, bBlendSmallerMipsToAvgColor);

          // Each texture is disposed right after its pixels are copied, so CopyImageData can run
          // only once per packer.
          objectTexture.Dispose();
          iLast++;
        }
        catch (Exception)
        {
          if (Debugger.IsAttached) Debugger.Break();
          throw;
        }
      }
    }

    /// <summary>
    ///   IDisposable implementation
    /// </summary>
    public void Dispose()
    {
      // Setting m_Allocs to null makes a second Dispose call do nothing.
      if (m_Allocs != null)
      {
        // deallocate pixel data
        foreach (var i in m_Allocs)
        {
          Marshal.FreeHGlobal(i);
        }
        m_Allocs.Clear();
        DebugLog.SetAtlas(m_Atlas.Filename);
        DebugLog.log("End atlas");
        DebugLog.EndAtlas();
        m_Allocs = null;
      }
    }

    /// <summary>
    ///   Add in texture details.
    /// </summary>
    /// <returns>string</returns>
    public override string ToString()
    {
      var builder = new StringBuilder();

      foreach (var value in m_listInsertedTextures)
      {
        builder.Append(value.V2).Append("\r\n");
      }

      return builder.ToString();
    }
  }


#pragma warning restore 649
}
