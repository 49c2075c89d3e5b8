namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Texts the rating wizards show in a street part's value fields.
    /// </summary>
    internal static class BAB3DStrings
    {
        /// <summary>
        /// A condition value that is not set: an empty field, as StreetPartBinding.Clear leaves it.
        /// </summary>
        internal const string NOT_SET = "";
    }
}
