namespace AlvoZo.UI.Tools
{
    /// <summary>
    /// Texts that the tool panels append to the values they show.
    /// </summary>
    internal static class TemplateControl
    {
        /// <summary>The unit sign of an angle in degrees (the measurement tool's slope).</summary>
        public const string DEGREE = "°";
    }
}
