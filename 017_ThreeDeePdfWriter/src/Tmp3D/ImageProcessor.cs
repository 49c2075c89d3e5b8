/*
 * Resizes bitmaps with GDI+, turns palette-indexed images into RGB or ARGB bitmaps, and saves
 * images with an encoder chosen from the file extension. Indexed formats get their own handling
 * because Graphics.FromImage cannot draw onto an indexed bitmap. The resize and conversion methods
 * return bitmaps that the caller owns and must dispose.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace ThreeDeePdfWriter.Tmp3D
{
    public static class ImageProcessor
    {
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            return ResizeImage(image, width, height, InterpolationMode.HighQualityBicubic);
        }

        /// <summary>
        /// Indexed source formats get a 24bpp RGB target, because a Graphics object cannot be
        /// opened on an indexed bitmap. Any other format is kept as it is, so a 32bpp ARGB source
        /// keeps its alpha.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height, InterpolationMode mode)
        {
            var sourceWidth = image.Width;
            var sourceHeight = image.Height;

            PixelFormat destPixelFormat;
            switch (image.PixelFormat)
            {
                case PixelFormat.Indexed:
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                    destPixelFormat = PixelFormat.Format24bppRgb;
                    break;
                default:
                    destPixelFormat = image.PixelFormat;
                    break;
            }
            var destImage = new Bitmap(width, height, destPixelFormat);
            try
            {
                // The source DPI is copied so the resized bitmap carries the same resolution
                // metadata.
                destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                using (var graphics = Graphics.FromImage(destImage))
                {
                    graphics.Clear(Color.White);
                    // SourceCopy overwrites target pixels instead of blending with them, so source
                    // alpha is stored as it is. The white clear shows only where the draw leaves
                    // pixels untouched.
                    graphics.CompositingMode = CompositingMode.SourceCopy;
                    graphics.InterpolationMode = mode;
                    // With Low interpolation, pixel offsetting is turned off as well; every other
                    // mode uses the high-quality half-pixel offset.
                    graphics.PixelOffsetMode = (mode == InterpolationMode.Low) ? PixelOffsetMode.None : PixelOffsetMode.HighQuality;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    using (var attributes = new ImageAttributes())
                    {
                        // Mirrored tiling makes samples taken past the source edge reuse edge
                        // pixels. Without it they blend with transparent black and leave a faint
                        // dark border.
                        attributes.SetWrapMode(WrapMode.TileFlipXY);
                        graphics.DrawImage(image, new Rectangle(0, 0, width, height), 0, 0, sourceWidth, sourceHeight, GraphicsUnit.Pixel, attributes);
                    }
                }
            }
            catch (Exception)
            {
                // On failure the partly built bitmap is disposed before the exception is rethrown,
                // so nothing leaks. The debugger break fires only when one is attached.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                destImage.Dispose();
                throw;
            }
            return destImage;
        }

        /// <summary>
        /// Returns false and hands back the same instance for non-indexed images, so the caller
        /// must dispose nonIndexed only when the result is true. The palette is scanned: any entry
        /// with alpha below 255 selects 32bpp ARGB on a transparent background. Otherwise the
        /// result is 24bpp RGB cleared to black.
        /// </summary>
        public static bool GetNonColorIndexedImage(Image image, out Image nonIndexed)
        {
            PixelFormat destPixelFormat;
            var emptyColor = Color.Black;
            switch (image.PixelFormat)
            {
                case PixelFormat.Indexed:
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                    destPixelFormat = PixelFormat.Format24bppRgb;
                    foreach (var c in image.Palette.Entries)
                    {
                        if (c.A != 255)
                        {
                            destPixelFormat = PixelFormat.Format32bppArgb;
                            emptyColor = Color.FromArgb(0, 0, 0, 0);
                            break;
                        }
                    }
                    break;
                default:
                    nonIndexed = image;
                    return false;
            }
            nonIndexed = new Bitmap(image.Width, image.Height, destPixelFormat);
            using (var graphics = Graphics.FromImage(nonIndexed))
            {
                graphics.Clear(emptyColor);
                // Passing explicit width and height draws the image at its pixel size, whatever
                // the source DPI.
                graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            }
            return true;
        }

        /// <summary>
        /// FilenameExtension lists patterns such as "*.JPG;*.JPEG", so lowercasing both sides lets
        /// ".jpg" match by substring. A name without an extension gives "", which every list
        /// contains, so the first encoder is picked.
        /// </summary>
        public static void SaveImage(Stream stream, string fileName, Image image, int quality = 90)
        {
            var extension = Path.GetExtension(fileName).ToLower();
            ImageCodecInfo info = null;
            foreach (var i in ImageCodecInfo.GetImageEncoders())
            {
                if (i.FilenameExtension.ToLower().Contains(extension))
                {
                    info = i;
                    break;
                }
            }

            var orEncoderParameters = new EncoderParameters();
            // The quality value is passed to whichever encoder was found.
            orEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);

            if (info != null)
            {
                image.Save(stream, info, orEncoderParameters);
                return;
            }
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            // With no matching encoder, the stream receives PNG whatever the extension.
            image.Save(stream, ImageFormat.Png);
        }

        /// <summary>
        /// Uses the same encoder lookup as the stream overload. With no match, Image.Save chooses
        /// the format itself instead of taking it from the extension.
        /// </summary>
        public static void SaveImage(string fileName, Image image, int quality = 90)
        {
            var extension = Path.GetExtension(fileName).ToLower();
            ImageCodecInfo info = null;
            foreach (var i in ImageCodecInfo.GetImageEncoders())
            {
                if (i.FilenameExtension.ToLower().Contains(extension))
                {
                    info = i;
                    break;
                }
            }

            var orEncoderParameters = new EncoderParameters();
            orEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);

            if (info != null)
            {
                try
                {
                    image.Save(fileName, info, orEncoderParameters);
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    throw;
                }
            }
            else
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                image.Save(fileName);
            }
        }
    }
}
