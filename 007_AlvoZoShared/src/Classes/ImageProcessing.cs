/*
 * System.Drawing helpers to resize images, turn palette-indexed images into plain RGB or ARGB
 * bitmaps, and save with an encoder chosen by file extension. Both resize and conversion draw the
 * source onto a new Bitmap through Graphics, and Graphics.FromImage refuses indexed pixel formats,
 * so indexed sources are mapped to a direct-color format first. The two SaveImage overloads share
 * the same codec lookup and quality parameter and differ only in writing to a stream or a path.
 */
using System.Runtime.CompilerServices;

#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

#endregion


namespace AlvoZo.Shared.Classes
{
  public static class ImageProcessing
  {
    [MethodImpl (MethodImplOptions.NoInlining)]
    public static Bitmap ResizeImage (Image image, int width, int height)
    {
      // Default overload uses bicubic high-quality interpolation.
      return ResizeImage (image, width, height, InterpolationMode.HighQualityBicubic);
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static Bitmap ResizeImage (Image image, int width, int height, InterpolationMode mode)
    {
      // The whole source rectangle is stretched to width by height, so the aspect ratio is kept
      // only when the caller passes matching sizes.
      int srcWidth = image.Width;
      int srcHeight = image.Height;

      PixelFormat pixelFormat;
      switch (image.PixelFormat)
      {
        // Indexed sources become 24bpp RGB so a Graphics can be created on the target; palette
        // transparency is dropped here, unlike in GetNonColorIndexedImage.
        case PixelFormat.Indexed:
        case PixelFormat.Format1bppIndexed:
        case PixelFormat.Format4bppIndexed:
        case PixelFormat.Format8bppIndexed:
          pixelFormat = PixelFormat.Format24bppRgb;
          break;

        default:
          pixelFormat = image.PixelFormat;
          break;
      }

      Bitmap newImage = new Bitmap (width, height, pixelFormat);
      // Disposes the new bitmap if any drawing step fails, so the caller only receives a finished
      // image.
      try
      {
        // Set the resolutions the same to avoid cropping due to resolution differences (libgdiplus
        // gives 0 for images without one, which SetResolution refuses)
        if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
          newImage.SetResolution (image.HorizontalResolution, image.VerticalResolution);

        using (Graphics g = Graphics.FromImage (newImage))
        {
          // Use a white matte by default
          g.Clear (Color.White);

          // SourceCopy replaces destination pixels with source pixels instead of blending them.
          g.CompositingMode = CompositingMode.SourceCopy;
          g.InterpolationMode = mode;
          // Low interpolation gets no pixel offset; every other mode gets the high-quality
          // half-pixel offset.
          g.PixelOffsetMode = (mode == InterpolationMode.Low ? PixelOffsetMode.None : PixelOffsetMode.HighQuality);
          g.SmoothingMode = SmoothingMode.HighQuality;

          using (ImageAttributes imageAttributes = new ImageAttributes ())
          {
            // This wrap mode removes white "fringes" from the resulting image
            imageAttributes.SetWrapMode (WrapMode.TileFlipXY);

            g.DrawImage (image, new Rectangle (0, 0, width, height), 0, 0, srcWidth, srcHeight, GraphicsUnit.Pixel,
              imageAttributes);
          }
        }
      }
      catch (Exception)
      {
        newImage.Dispose ();
        throw;
      }
      return newImage;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static bool GetNonColorIndexedImage (Image image, out Image nonIndexed)
    {
      PixelFormat pixelFormat;
      // Black background is used for opaque palettes.
      Color backgroundColor = Color.Black;

      switch (image.PixelFormat)
      {
        case PixelFormat.Indexed:
        case PixelFormat.Format1bppIndexed:
        case PixelFormat.Format4bppIndexed:
        case PixelFormat.Format8bppIndexed:
          pixelFormat = PixelFormat.Format24bppRgb;

          // Any palette entry with alpha below 255 switches to 32bpp ARGB on a fully transparent
          // background, e.g. a GIF palette with one transparent entry, so those pixels stay
          // transparent.
          foreach (Color color in image.Palette.Entries)
          {
            if (color.A != 255)
            {
              pixelFormat = PixelFormat.Format32bppArgb;
              backgroundColor = Color.FromArgb (0, 0, 0, 0);
              break;
            }
          }

          break;

        default:
          // false means nonIndexed is the same object as image; true means it is a new bitmap the
          // caller owns and must dispose.
          nonIndexed = image;
          return false;
      }

      nonIndexed = new Bitmap (image.Width, image.Height, pixelFormat);
      using (Graphics g = Graphics.FromImage (nonIndexed))
      {
        g.Clear (backgroundColor);
        g.DrawImage (image, 0, 0, image.Width, image.Height);
      }

      return true;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static void SaveImage (Stream stream, string fileName, Image image, int quality = 90)
    {
      // The extension keeps its dot, e.g. ".jpg", and is matched by substring against each
      // encoder's lowercased extension list; the first encoder that matches wins.
      string extension = Path.GetExtension (fileName).ToLower ();

      ImageCodecInfo info = null;
      foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders ())
      {
        if (codec.FilenameExtension.ToLower ().Contains (extension))
        {
          info = codec;
          break;
        }
      }

      EncoderParameters myEncoderParameters = new EncoderParameters ();
      // A new EncoderParameters holds a single slot, filled here with the quality value.
      myEncoderParameters.Param[0] = new EncoderParameter (Encoder.Quality, quality);

      if (info != null)
      {
        image.Save (stream, info, myEncoderParameters);
      }
      else
      {
        // No encoder matched: breaks into an attached debugger, then writes PNG whatever the name
        // says and without the quality setting.
        if (Debugger.IsAttached)
        {
          Debugger.Break ();
        }
        image.Save (stream, ImageFormat.Png);
      }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static void SaveImage (string fileName, Image image, int quality = 90)
    {
      // Same codec lookup and quality handling as the stream overload, but writes to the named
      // file.
      string extension = Path.GetExtension (fileName).ToLower ();

      ImageCodecInfo info = null;
      foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders ())
      {
        if (codec.FilenameExtension.ToLower ().Contains (extension))
        {
          info = codec;
          break;
        }
      }

      EncoderParameters myEncoderParameters = new EncoderParameters ();
      myEncoderParameters.Param[0] = new EncoderParameter (Encoder.Quality, quality);

      if (info != null)
      {
        image.Save (fileName, info, myEncoderParameters);
      }
      else
      {
        if (Debugger.IsAttached)
        {
          Debugger.Break ();
        }
        // Fallback saves by file name alone, without the quality setting.
        image.Save (fileName);
      }
    }
  }
}
