// Stand-in for the ExifUtils library (ExifUtils.Exif, ExifUtils.Exif.IO): the EXIF tags of an
// image read from its property items, as the geo-imager shows and imports them. The GPS tags give
// their degrees, minutes and seconds. Windows' GDI+ hands the values over little-endian; Mono's
// libgdiplus keeps the file's byte order, so rationals are read in the order that gives the
// smaller denominators (and shorts and longs as the smaller of the two readings).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ExifUtils
{
}

namespace ExifUtils.Exif
{
    /// <summary>
    /// EXIF tags, by their property item ids.
    /// </summary>
    public enum ExifTag
    {
        GpsLatitudeRef = 0x0001,
        GpsLatitude = 0x0002,
        GpsLongitudeRef = 0x0003,
        GpsLongitude = 0x0004,
        GpsAltitudeRef = 0x0005,
        GpsAltitude = 0x0006,
        ImageDescription = 0x010E,
        Make = 0x010F,
        Model = 0x0110,
        Orientation = 0x0112,
        Software = 0x0131,
        DateTime = 0x0132,
        Artist = 0x013B,
        ExposureTime = 0x829A,
        FNumber = 0x829D,
        DateTimeOriginal = 0x9003,
        FocalLength = 0x920A,
        PixelXDimension = 0xA002,
        PixelYDimension = 0xA003,
    }

    /// <summary>
    /// The tags an image's metadata is usually shown with.
    /// </summary>
    public static class ImageMetaData
    {
        public static readonly ExifTag[] StandardTags = (ExifTag[])Enum.GetValues(typeof(ExifTag));
    }

    /// <summary>
    /// One tag of an image: its value (a string, a number, or for rationals an array of numbers)
    /// and how it reads.
    /// </summary>
    public class ExifProperty
    {
        public ExifTag Tag { get; internal set; }

        public object Value { get; internal set; }

        public string DisplayName
        {
            get { return Tag.ToString(); }
        }

        public string DisplayValue
        {
            get
            {
                double[] ad = Value as double[];
                if (ad != null && (Tag == ExifTag.GpsLatitude || Tag == ExifTag.GpsLongitude) && ad.Length == 3)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}° {1}' {2:0.###}\"", ad[0], ad[1], ad[2]);
                }
                return ad != null ? string.Join(" ", ad.Select(d => d.ToString(CultureInfo.InvariantCulture))) : Convert.ToString(Value, CultureInfo.InvariantCulture);
            }
        }

        public override string ToString()
        {
            return DisplayName + ": " + DisplayValue;
        }
    }

    /// <summary>
    /// The tags read from an image; also looked up by tag (null where the image has none).
    /// </summary>
    public class ExifPropertyCollection : Collection<ExifProperty>
    {
        public ExifProperty this[ExifTag tag]
        {
            get { return this.FirstOrDefault(p => p.Tag == tag); }
        }
    }
}

namespace ExifUtils.Exif.IO
{
    /// <summary>
    /// Reads the EXIF tags of an image.
    /// </summary>
    public static class ExifReader
    {
        public static ExifPropertyCollection GetExifData(Image image, params ExifTag[] tags)
        {
            ExifPropertyCollection properties = new ExifPropertyCollection();
            foreach (PropertyItem item in image.PropertyItems)
            {
                if (!Enum.IsDefined(typeof(ExifTag), item.Id) || (tags != null && tags.Length > 0 && !tags.Contains((ExifTag)item.Id)))
                {
                    continue;
                }
                object value = Read(item);
                if (value != null)
                {
                    properties.Add(new ExifProperty { Tag = (ExifTag)item.Id, Value = value });
                }
            }
            return properties;
        }

        private static object Read(PropertyItem item)
        {
            byte[] ab = item.Value ?? new byte[0];
            switch (item.Type)
            {
                case 2: // ASCII
                    return Encoding.ASCII.GetString(ab).TrimEnd('\0', ' ');
                case 1: // BYTE
                    return ab.Length == 1 ? (object)(double)ab[0] : ab.Select(b => (double)b).ToArray();
                case 3: // SHORT
                    return ab.Length >= 2 ? (object)(double)Math.Min(U16(ab, 0, false), U16(ab, 0, true)) : null;
                case 4: // LONG
                    return ab.Length >= 4 ? (object)(double)Math.Min(U32(ab, 0, false), U32(ab, 0, true)) : null;
                case 5: // RATIONAL
                case 10: // SRATIONAL
                    return Rationals(ab, item.Type == 10);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The rationals in the byte order that gives the smaller denominators (writers use 1,
        /// 100, 10000 and the like; the other order makes them millions); little-endian where
        /// both agree.
        /// </summary>
        private static double[] Rationals(byte[] ab, bool bSigned)
        {
            return MaxDenominator(ab, true) < MaxDenominator(ab, false) ? Rationals(ab, bSigned, true) : Rationals(ab, bSigned, false);
        }

        private static long MaxDenominator(byte[] ab, bool bBigEndian)
        {
            long lMax = 0;
            for (int i = 0; i + 8 <= ab.Length; i += 8)
            {
                lMax = Math.Max(lMax, U32(ab, i + 4, bBigEndian));
            }
            return lMax;
        }

        private static double[] Rationals(byte[] ab, bool bSigned, bool bBigEndian)
        {
            double[] ad = new double[ab.Length / 8];
            for (int i = 0; i < ad.Length; i++)
            {
                long lNum = U32(ab, i * 8, bBigEndian);
                long lDen = U32(ab, i * 8 + 4, bBigEndian);
                if (bSigned)
                {
                    lNum = (int)lNum;
                    lDen = (int)lDen;
                }
                ad[i] = lDen == 0 ? double.NaN : (double)lNum / lDen;
            }
            return ad;
        }

        private static long U16(byte[] ab, int i, bool bBigEndian)
        {
            return bBigEndian ? (ab[i] << 8) | ab[i + 1] : ab[i] | (ab[i + 1] << 8);
        }

        private static long U32(byte[] ab, int i, bool bBigEndian)
        {
            return bBigEndian
                ? ((long)ab[i] << 24) | ((long)ab[i + 1] << 16) | ((long)ab[i + 2] << 8) | ab[i + 3]
                : ab[i] | ((long)ab[i + 1] << 8) | ((long)ab[i + 2] << 16) | ((long)ab[i + 3] << 24);
        }
    }
}
