namespace PanoramaFlatten
{
    /// <summary>
    /// Names shared by the tools that cut areas out of a panorama.
    /// </summary>
    public static class ANFParser
    {
        /// <summary>
        /// Category of the area of interest marked in the panorama (the stitching measurement).
        /// </summary>
        public const string AOI = "AOI";
    }

    /// <summary>
    /// Licence feature names of the panorama flattening.
    /// </summary>
    public static class FeatureClass
    {
        /// <summary>
        /// The tools feature that unlocks the export of a flattened area.
        /// </summary>
        public const string Tools = "Tools";
    }
}
