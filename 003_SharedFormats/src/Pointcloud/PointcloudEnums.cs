using System;

namespace Shared.Formats.Pointcloud
{
    /// <summary>
    /// Marked as flags, but Natural (0x03) spans two bits, so test it with an equality check rather
    /// than HasFlag alone.
    /// </summary>
    [Flags]
    public enum ColorMode
    {
        /// <summary>
        /// Zero means no mode is set; HasFlag(Unknown) is true for every value.
        /// </summary>
        Unknown          = 0x00,

        /// <summary>
        /// Natural has bits 0x01 and 0x02 set, so HasFlag(Natural) needs both of them.
        /// </summary>
        Natural          = 0x03,
        /// <summary>
        /// Flat and Intensity each take a single bit that Natural does not use.
        /// </summary>
        Flat             = 0x04,
        Intensity        = 0x08,

        /// <summary>
        /// Natural colours stored per point as a BGRA field (VertexFieldType.BGRA).
        /// </summary>
        BGRA             = Natural,
        /// <summary>
        /// Intensity as written before intensities were converted to colour.
        /// </summary>
        IntensityPre123  = Intensity,
        /// <summary>
        /// Intensity converted to a grey colour by the converter.
        /// </summary>
        IntensityConvertedToColor = 0x10,
    }

    /// <summary>
    /// Kind of point cloud; the member names stand as they are.
    /// </summary>
    public enum CLOUD_TYPE
    {
        CPC,
        POTREE,
        Potree = POTREE,
    }

    /// <summary>
    /// enum defines type of the data
    /// stored in the per-vertex color (or intensity) attribute
    /// </summary>
    public enum VertexFieldType
    {
        /// <summary>
        ///  libLAS 1.2: (scaled to 16-bit) red, green, blue, intensity, in 64-bit
        /// stored into single per-point attribute in the little endian format
        /// </summary>
        BGRA,

        /// <summary>
        ///  libLAS 1.2: (scaled to 16-bit) red, green, blue, ignored intensity, in 64-bit
        /// stored into single per-point attribute in the little endian format
        /// </summary>
        [System.Obsolete] 
        BGR,

        /// <summary>
        /// 16-bit scaled intensity, stored into single per-point 16-bit attribute
        /// </summary>
        Intensity_scaled4,

        /// <summary>
        /// 16-bit unscaled intensity, stored into single per-point 16-bit attribute
        /// </summary>
        [System.Obsolete]
        Intensity_unscaled4,

        /// <summary>
        /// For field type that shows Timestamp.
        /// Pixel value will be cast to int (4bytes) & converted into the XML string. 
        /// </summary>
        [System.Obsolete]
        Timestamp24,

        /// <summary>
        /// 32bit Single for timestamp
        /// </summary>
        TimestampSingle,

        /// <summary>
        /// Value used when converting CPC v1.1 to v1.2:
        /// signals converter to skip the tile offset correction hack.
        /// </summary>
        SkipTileOffsetCorrectionHack,

        // The names the readers and converters use. A field type is stored in the point-cloud
        // metadata as its number, so each name that stands for a stored field takes that field's
        // value: where a reader accepts two names, the first is the current field and the
        // second (with '_', or the other spelling) the obsolete one.
        RGBA = BGRA,
        Color = BGRA,
        VertexColorBGRA = BGRA,
        RGB = BGR,
        Intensity = Intensity_scaled4,
        Intensity_scaled = Intensity_scaled4,
        PointIntensity = Intensity_scaled4,
        Intensity_ = Intensity_unscaled4,
        Grey = Intensity_unscaled4,
        TimeStamp = TimestampSingle,
        GPSTime = TimestampSingle,
        VertexTimestamp_ms = TimestampSingle,
        TimeStamp_ = Timestamp24,
        GpsTime = Timestamp24,

        /// <summary>
        /// Fields of their own: single colour channels, classification and other per-point data.
        /// </summary>
        R = 7,
        G = 8,
        B = 9,
        Classification = 10,
        Clasification = Classification,
        VertexClassification = Classification,
        CarDriveState = 11,
        RouteNr = 12,
        Normal = 13,
        NormalXYZ = 14,
        Unused = 15,
        InfoText = 16,
        VertexIsShadowPoint = 17,
        VertexIsSelected = 18,
        VertexTimeDifference_ms = 19,
    }
}
