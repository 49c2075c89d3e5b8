namespace AlvoZo.XML.Applications
{
    /// <summary>
    /// Declaration order fixes values, so Pixel = 0 and Centimeter = 1.
    /// </summary>
    public enum ScreenshotSizeMode { Pixel, Centimeter,
        /// <summary>
        /// The names the map's export dialog uses for the same units.
        /// </summary>
        Pixels = Pixel, Centimeters = Centimeter }
}
