namespace Shared.Core
{
    /// <summary>
    /// String parsing helpers in the out-parameter form.
    /// </summary>
    public static class StringTools
    {
        /// <summary>
        /// Finds every number in the text; see CoreTools.GetDecimals.
        /// </summary>
        public static void GetDecimals(string strValues, out decimal[] values)
        {
            values = null;
            CoreTools.GetDecimals(strValues, ref values);
        }
    }
}
