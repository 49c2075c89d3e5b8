namespace Shared.Geo.Common
{
    /// <summary>
    /// Constants of the geodata formats (written from 010's point-cloud converter, which searches
    /// input folders for them).
    /// </summary>
    public static class GeoConstants
    {
        /// <summary>
        /// File extension (without the dot) of a digital terrain model (DMT) grid of points.
        /// </summary>
        public const string DMT = "dmt";
    }
}
