namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Licence features the road-condition tool asks for.
    /// </summary>
    internal static class AppFeatures
    {
        /// <summary>
        /// The road-condition (roadworks) feature that opening and creating a workspace need.
        /// </summary>
        internal const string Roadworks = "Roadworks";
    }
}
