// Stand-in for WPF imaging (PresentationCore, System.Windows.Media.Imaging) under Mono, which has
// no WPF. The parts compile against the .NET reference assemblies; where Mono finds no
// PresentationCore it loads this one from bin/. Only the members the code calls are here, and
// they do the real work through System.Drawing (libgdiplus).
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

    /// <summary>An image's pixel size.</summary>
    public abstract class BitmapSource
    {
        public virtual int PixelWidth { get; protected set; }
        public virtual int PixelHeight { get; protected set; }
    }

    /// <summary>One frame of a decoded image.</summary>
    public abstract class BitmapFrame : BitmapSource
    {
    }

    /// <summary>Decodes an image stream; reads its frames' pixel sizes.</summary>
    public abstract class BitmapDecoder
    {
        private sealed class Frame : BitmapFrame
        {
            public Frame(int iWidth, int iHeight)
            {
                PixelWidth = iWidth;
                PixelHeight = iHeight;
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
                decoder._frames = new ReadOnlyCollection<BitmapFrame>(new BitmapFrame[] { new Frame(image.Width, image.Height) });
                return decoder;
            }
        }

        public virtual ReadOnlyCollection<BitmapFrame> Frames
        {
            get { return _frames; }
        }
    }
}
