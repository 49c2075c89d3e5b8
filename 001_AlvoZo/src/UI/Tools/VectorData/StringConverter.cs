using System;
using System.Globalization;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Guesses the type of a text field for the text layer import: an integer, a floating-point
    /// number or a truth value in the set culture, else nothing.
    /// </summary>
    internal class StringConverter
    {
        /// <summary>
        /// The shared instance.
        /// </summary>
        public static readonly StringConverter Default = new StringConverter();

        /// <summary>
        /// The culture numbers are read in.
        /// </summary>
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;

        /// <summary>
        /// Converts strValue to an int, long, double or bool into oValue; false when it is none of them.
        /// </summary>
        public bool TryConvert(string strValue, ref object oValue)
        {
            int iValue;
            long lValue;
            double dValue;
            bool bValue;

            if (int.TryParse(strValue, NumberStyles.Integer, Culture, out iValue))
            {
                oValue = iValue;
            }
            else if (long.TryParse(strValue, NumberStyles.Integer, Culture, out lValue))
            {
                oValue = lValue;
            }
            else if (double.TryParse(strValue, NumberStyles.Float, Culture, out dValue))
            {
                oValue = dValue;
            }
            else if (bool.TryParse(strValue, out bValue))
            {
                oValue = bValue;
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
