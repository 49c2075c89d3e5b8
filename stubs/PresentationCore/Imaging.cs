// Stand-in for WPF imaging (PresentationCore, System.Windows.Media.Imaging) under Mono, which has
// no WPF. The parts compile against the .NET reference assemblies; where Mono finds no
// PresentationCore it loads this one from bin/. Only the members the code calls are here, and
// they do the real work through System.Drawing (libgdiplus). Int32Rect and Rect come from Mono's
// WindowsBase.
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Media.Imaging
{
    [Flags]
    public enum BitmapCreateOptions
    {
        None = 0,
        PreservePixelFormat = 1,
        DelayCreation = 2,
        IgnoreColorProfile = 4,
        IgnoreImageCache = 8
    }

    public enum BitmapCacheOption
    {
        Default = 0,
        OnDemand = 0,
        OnLoad = 1,
        None = 2
    }

    /// <summary>An image's pixel size and resolution; its pixels (a System.Drawing bitmap) are
    /// made on first use.</summary>
    public abstract class BitmapSource : ImageSource
    {
        private Bitmap _bitmap;
        private double _dpiX = 96.0;
        private double _dpiY = 96.0;

        public virtual int PixelWidth { get; protected set; }
        public virtual int PixelHeight { get; protected set; }

        public virtual double DpiX { get { return _dpiX; } }
        public virtual double DpiY { get { return _dpiY; } }

        /// <summary>The width in device-independent units (1/96 inch).</summary>
        public override double Width { get { return PixelWidth * 96.0 / DpiX; } }
        public override double Height { get { return PixelHeight * 96.0 / DpiY; } }

        /// <summary>Sets the resolution; a missing one (0) counts as 96 dpi, as in WPF.</summary>
        internal void SetDpi(double dpiX, double dpiY)
        {
            _dpiX = dpiX > 0 ? dpiX : 96.0;
            _dpiY = dpiY > 0 ? dpiY : 96.0;
        }

        /// <summary>The pixels, 32 bpp ARGB, made once on first use.</summary>
        internal Bitmap GetBitmap()
        {
            if (_bitmap == null)
                _bitmap = CreateBitmap();
            return _bitmap;
        }

        internal abstract Bitmap CreateBitmap();
    }

    /// <summary>One frame of a decoded image.</summary>
    public abstract class BitmapFrame : BitmapSource
    {
        private sealed class SourceFrame : BitmapFrame
        {
            private readonly BitmapSource _source;

            public SourceFrame(BitmapSource source)
            {
                _source = source;
                PixelWidth = source.PixelWidth;
                PixelHeight = source.PixelHeight;
                SetDpi(source.DpiX, source.DpiY);
            }

            internal override Bitmap CreateBitmap()
            {
                return _source.GetBitmap();
            }
        }

        /// <summary>A frame of the source's pixels.</summary>
        public static BitmapFrame Create(BitmapSource source)
        {
            return new SourceFrame(source);
        }
    }

    /// <summary>Decodes an image stream; reads its frames' pixel sizes.</summary>
    public abstract class BitmapDecoder
    {
        private sealed class Frame : BitmapFrame
        {
            private readonly Stream _stream;

            public Frame(Stream stream, int iWidth, int iHeight, double dpiX, double dpiY)
            {
                _stream = stream;
                PixelWidth = iWidth;
                PixelHeight = iHeight;
                SetDpi(dpiX, dpiY);
            }

            /// <summary>The pixels are read from the stream when first needed (while it is open).</summary>
            internal override Bitmap CreateBitmap()
            {
                _stream.Position = 0;
                using (Image image = Image.FromStream(_stream))
                    return new Bitmap(image);
            }
        }

        private sealed class Decoder : BitmapDecoder
        {
        }

        private ReadOnlyCollection<BitmapFrame> _frames;

        /// <summary>Reads the image header; throws where the stream holds no readable image.</summary>
        public static BitmapDecoder Create(Stream bitmapStream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            using (Image image = Image.FromStream(bitmapStream, false, false))
            {
                Decoder decoder = new Decoder();
                decoder._frames = new ReadOnlyCollection<BitmapFrame>(new BitmapFrame[] { new Frame(bitmapStream, image.Width, image.Height, image.HorizontalResolution, image.VerticalResolution) });
                return decoder;
            }
        }

        public virtual ReadOnlyCollection<BitmapFrame> Frames
        {
            get { return _frames; }
        }
    }
}
