namespace AlvoZo.Shared.Definitions.VRClient
{
    /// <summary>
    /// How a measurement is started; AlvoZo.XML's settings keep the value as the measurement type
    /// number that the viewer hands to the engine.
    /// </summary>
    public enum MeasurementPositions
    {
        /// <summary>
        /// Measures along a line between two points: the engine's distance measurement (MT_DISTANCE).
        /// </summary>
        MeasureAlongLine = 0
    }
}
