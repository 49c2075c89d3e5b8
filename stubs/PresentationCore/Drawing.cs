// Stand-in for WPF imaging and drawing (PresentationCore: scaled, cropped and rendered bitmaps,
// drawing visuals, the JPEG encoder) under Mono, which has no WPF. Only the members that 007's
// DeepZoomTiler calls are here; they do the real work through System.Drawing (libgdiplus).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using DrawingColor = System.Drawing.Color;
using DrawingPen = System.Drawing.Pen;

namespace System.Windows.Media
{
    /// <summary>An image with a size in device-independent units (1/96 inch).</summary>
    public abstract class ImageSource
    {
        public abstract double Width { get; }
        public abstract double Height { get; }
    }

    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        /// <summary>
        /// Internal here, so Brushes.Black is the only brush that callers can get; WPF's
        /// SolidColorBrush has public constructors.
        /// </summary>
        internal SolidColorBrush(DrawingColor color)
        {
            DrawingColor = color;
        }

        internal DrawingColor DrawingColor { get; }
    }

    public static class Brushes
    {
        public static SolidColorBrush Black { get; } = new SolidColorBrush(DrawingColor.Black);
    }

    public sealed class Pen
    {
        public Pen(Brush brush, double thickness)
        {
            Brush = brush;
            Thickness = thickness;
        }

        internal Brush Brush { get; }
        internal double Thickness { get; }
    }

    public abstract class Transform
    {
    }

    public sealed class ScaleTransform : Transform
    {
        public ScaleTransform(double scaleX, double scaleY)
        {
            ScaleX = scaleX;
            ScaleY = scaleY;
        }

        internal double ScaleX { get; }
        internal double ScaleY { get; }
    }

    public struct PixelFormat
    {
    }

    public static class PixelFormats
    {
        public static PixelFormat Default
        {
            get { return default(PixelFormat); }
        }
    }

    public abstract class Visual
    {
        internal abstract void Draw(Graphics graphics);
    }

    /// <summary>A visual that keeps what its drawing context drew, in device-independent units.</summary>
    public class DrawingVisual : Visual
    {
        private sealed class Context : DrawingContext
        {
            private readonly List<Action<Graphics>> _drawing;

            public Context(List<Action<Graphics>> drawing)
            {
                _drawing = drawing;
            }

            public override void DrawRectangle(Brush brush, Pen pen, Rect rectangle)
            {
                RectangleF rect = new RectangleF((float)rectangle.X, (float)rectangle.Y, (float)rectangle.Width, (float)rectangle.Height);
                _drawing.Add(g =>
                {
                    // Only SolidColorBrush fills and strokes are drawn; any other brush is
                    // skipped, while WPF paints every kind of Brush.
                    if (brush is SolidColorBrush fill)
                        using (SolidBrush solid = new SolidBrush(fill.DrawingColor))
                            g.FillRectangle(solid, rect);
                    if (pen != null && pen.Brush is SolidColorBrush stroke)
                        using (DrawingPen line = new DrawingPen(stroke.DrawingColor, (float)pen.Thickness))
                            g.DrawRectangle(line, rect.X, rect.Y, rect.Width, rect.Height);
                });
            }

            public override void DrawImage(ImageSource imageSource, Rect rectangle)
            {
                // An ImageSource that is not a BitmapSource throws InvalidCastException here,
                // while WPF also draws other image sources such as a DrawingImage.
                Imaging.BitmapSource source = (Imaging.BitmapSource)imageSource;
                RectangleF rect = new RectangleF((float)rectangle.X, (float)rectangle.Y, (float)rectangle.Width, (float)rectangle.Height);
                _drawing.Add(g => g.DrawImage(source.GetBitmap(), rect));
            }
        }

        private readonly List<Action<Graphics>> _drawing = new List<Action<Graphics>>();

        /// <summary>Starts the visual's drawing anew.</summary>
        public DrawingContext RenderOpen()
        {
            _drawing.Clear();
            return new Context(_drawing);
        }

        internal override void Draw(Graphics graphics)
        {
            foreach (Action<Graphics> action in _drawing)
                action(graphics);
        }
    }

    public abstract class DrawingContext : IDisposable
    {
        public abstract void DrawRectangle(Brush brush, Pen pen, Rect rectangle);

        public abstract void DrawImage(ImageSource imageSource, Rect rectangle);

        /// <summary>
        /// Close does nothing. Each drawing call is recorded at once, and calls made after Close
        /// still add to the visual. WPF instead commits the content on Close and throws on later
        /// drawing calls.
        /// </summary>
        public void Close()
        {
        }

        void IDisposable.Dispose()
        {
            Close();
        }
    }
}

namespace System.Windows.Media.Imaging
{
    /// <summary>The source scaled by a ScaleTransform; the pixel size is rounded up.</summary>
    public sealed class TransformedBitmap : BitmapSource
    {
        private readonly BitmapSource _source;

        public TransformedBitmap(BitmapSource source, Transform newTransform)
        {
            // Only a ScaleTransform is accepted, and a negative scale gives an unmirrored image of
            // the scaled size. WPF also takes other transforms, such as quarter-turn rotations,
            // and mirrors the image on a negative scale.
            ScaleTransform scale = (ScaleTransform)newTransform;
            _source = source;
            PixelWidth = Math.Max(1, (int)Math.Ceiling(source.PixelWidth * Math.Abs(scale.ScaleX) - 1e-6));
            PixelHeight = Math.Max(1, (int)Math.Ceiling(source.PixelHeight * Math.Abs(scale.ScaleY) - 1e-6));
            SetDpi(source.DpiX, source.DpiY);
        }

        internal override Bitmap CreateBitmap()
        {
            Bitmap bitmap = new Bitmap(PixelWidth, PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.CompositingMode = CompositingMode.SourceCopy;
                // keeps the edges free of the background
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.DrawImage(_source.GetBitmap(), new Rectangle(0, 0, PixelWidth, PixelHeight), 0, 0, _source.PixelWidth, _source.PixelHeight, GraphicsUnit.Pixel, attributes);
            }
            return bitmap;
        }
    }

    /// <summary>A rectangle of the source's pixels.</summary>
    public sealed class CroppedBitmap : BitmapSource
    {
        private readonly BitmapSource _source;
        private readonly Int32Rect _rect;

        public CroppedBitmap(BitmapSource source, Int32Rect sourceRect)
        {
            if (sourceRect.X < 0 || sourceRect.Y < 0 || sourceRect.Width <= 0 || sourceRect.Height <= 0
                || sourceRect.X + sourceRect.Width > source.PixelWidth || sourceRect.Y + sourceRect.Height > source.PixelHeight)
                throw new ArgumentException("The rectangle lies outside the source.", nameof(sourceRect));
            _source = source;
            _rect = sourceRect;
            PixelWidth = sourceRect.Width;
            PixelHeight = sourceRect.Height;
            SetDpi(source.DpiX, source.DpiY);
        }

        internal override Bitmap CreateBitmap()
        {
            return _source.GetBitmap().Clone(new Rectangle(_rect.X, _rect.Y, _rect.Width, _rect.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
    }

    /// <summary>A bitmap that visuals are rendered into, scaled from device-independent units by dpi / 96.</summary>
    public sealed class RenderTargetBitmap : BitmapSource
    {
        /// <summary>
        /// The pixel format argument is ignored and the bitmap is always 32-bit ARGB, while WPF
        /// accepts only Pbgra32 or Default here.
        /// </summary>
        public RenderTargetBitmap(int pixelWidth, int pixelHeight, double dpiX, double dpiY, System.Windows.Media.PixelFormat pixelFormat)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            SetDpi(dpiX, dpiY);
        }

        public void Render(Visual visual)
        {
            using (Graphics g = Graphics.FromImage(GetBitmap()))
            {
                g.ScaleTransform((float)(DpiX / 96.0), (float)(DpiY / 96.0));
                visual.Draw(g);
            }
        }

        internal override Bitmap CreateBitmap()
        {
            return new Bitmap(PixelWidth, PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
    }

    public abstract class BitmapEncoder
    {
        private IList<BitmapFrame> _frames = new List<BitmapFrame>();

        public virtual IList<BitmapFrame> Frames
        {
            get { return _frames; }
            set { _frames = value; }
        }

        /// <summary>Writes the first frame to the stream.</summary>
        public virtual void Save(Stream stream)
        {
            if (_frames.Count == 0)
                throw new InvalidOperationException("The encoder has no frames.");
            Encode(_frames[0].GetBitmap(), stream);
        }

        internal abstract void Encode(Bitmap bitmap, Stream stream);
    }

    public sealed class JpegBitmapEncoder : BitmapEncoder
    {
        private int _iQualityLevel = 75;

        /// <summary>1 to 100; 75 unless set, as in WPF.</summary>
        public int QualityLevel
        {
            get { return _iQualityLevel; }
            set
            {
                if (value < 1 || value > 100)
                    throw new ArgumentOutOfRangeException(nameof(value));
                _iQualityLevel = value;
            }
        }

        internal override void Encode(Bitmap bitmap, Stream stream)
        {
            ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)_iQualityLevel);
                bitmap.Save(stream, jpeg, parameters);
            }
        }
    }
}
