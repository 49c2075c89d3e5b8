namespace Shared.Constants
{
    /// <summary>
    /// Pixel format of a texture atlas: uncompressed 8-bit channels in either order, or one of the
    /// DXT block compressions of DDS files.
    /// </summary>
    public enum PixelFormat
    {
        RGBA,
        BGRA,
        Dxt1,
        Dxt2,
        Dxt3,
        Dxt4,
        Dxt5
    }
}
