using System;

namespace PanoramaFlatten
{
    /// <summary>
    /// File format of a flattened view; the worker turns it into the format token of the tool's
    /// config.
    /// </summary>
    public enum OutputFormat
    {
        JPEGQ95,
        JPEGQ90,
        JPEGQ80,
        JPEGQ60,
        JPEGQ100,
        PNG,
        TIFF,
        jpeg
    }

    /// <summary>
    /// One view to cut out of the panorama: its angle window in degrees, output file, format and
    /// width in pixels (0 or below for the panorama's own resolution). The worker rewrites the
    /// angles of a window that crosses 0°.
    /// </summary>
    public class OutputParameter
    {
        public float leftAngle;
        public float rightAngle;
        public float topAngle;
        public float bottomAngle;
        public string outputFile;
        public OutputFormat format;
        public int outputWidth;
    }
}
