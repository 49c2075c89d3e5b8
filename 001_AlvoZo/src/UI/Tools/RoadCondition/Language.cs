namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Fixed texts of the rating wizards: the pattern folder of a workspace and its file names,
    /// the date mask and the edit form caption.
    /// </summary>
    internal static class Language
    {
        /// <summary>
        /// The folder of the workspace that holds the saved rating patterns (as ZWWizardForm).
        /// </summary>
        internal const string PATTERN_FOLDER = "ZWPattern";
        internal const string PATTERN_WILDCARD = "*.pattern.xml";
        internal const string DATE_FORMAT = "G";
        /// <summary>
        /// The edit form caption: FORM_ATTRIBUTES + id column + BRACKET_RIGHT, {1} the row's value.
        /// </summary>
        internal const string FORM_ATTRIBUTES = "Detail (";
        internal const string BRACKET_RIGHT = " = {1})";
    }
}
