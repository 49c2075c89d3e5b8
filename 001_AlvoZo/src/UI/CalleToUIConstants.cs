namespace AlvoZo.UI
{
    /// <summary>
    /// Text pieces the tool panels put around a caption's note, e.g. "Colour (colouring by variant)".
    /// </summary>
    internal static class CalleToUIConstants
    {
        /// <summary>
        /// Opens a note appended to a caption.
        /// </summary>
        public const string MONOSPACE_BRACE_OPEN = " (";

        /// <summary>
        /// Closes a note appended to a caption.
        /// </summary>
        public const string MONOSPACE_BRACE_CLOSE = ")";
    }
}
