using System;

namespace AlvoZo.Utils
{
    /// <summary>
    /// Tells whether today is a holiday for which the main form shows a seasonal icon (written from
    /// the main form's caller).
    /// </summary>
    public static class FancyCalendar
    {
        #region Methods

        /// <summary>
        /// Christmas: 24 to 26 December.
        /// </summary>
        public static bool IsChristmas()
        {
            DateTime dtToday = DateTime.Today;
            return dtToday.Month == 12 && dtToday.Day >= 24 && dtToday.Day <= 26;
        }

        /// <summary>
        /// Easter: Good Friday to Easter Monday (Gregorian Easter Sunday after Gauss).
        /// </summary>
        public static bool IsEaster()
        {
            DateTime dtToday = DateTime.Today;
            int iYear = dtToday.Year;
            int a = iYear % 19, b = iYear / 100, c = iYear % 100, d = b / 4, e = b % 4;
            int f = (b + 8) / 25, g = (b - f + 1) / 3, h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
            int iMonth = (h + l - 7 * m + 114) / 31, iDay = (h + l - 7 * m + 114) % 31 + 1;
            double dDays = (dtToday - new DateTime(iYear, iMonth, iDay)).TotalDays;
            return dDays >= -2 && dDays <= 1;
        }

        /// <summary>
        /// New year: 31 December and 1 January.
        /// </summary>
        public static bool IsNewYear()
        {
            DateTime dtToday = DateTime.Today;
            return (dtToday.Month == 12 && dtToday.Day == 31) || (dtToday.Month == 1 && dtToday.Day == 1);
        }

        /// <summary>
        /// Valentine's day: 14 February.
        /// </summary>
        public static bool IsValentine()
        {
            DateTime dtToday = DateTime.Today;
            return dtToday.Month == 2 && dtToday.Day == 14;
        }

        #endregion Methods
    }
}
