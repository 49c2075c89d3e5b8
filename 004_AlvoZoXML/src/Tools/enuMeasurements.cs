namespace AlvoZo.XML.Tools
{
    /// <summary>
    /// Measurement kinds (categories).
    /// </summary>
    public static class enuMeasurements
    {
        /// <summary>
        /// The category of a measurement that has none.
        /// </summary>
        public const string MEASURMENT_KIND_OTHER = "Other";
    }
}
