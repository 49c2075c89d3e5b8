using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Shared.Core
{
    /// <summary>
    /// Common helpers of all parts: time, parsing, strings, files, colours, error handling.
    /// Most are extension methods, and all can be called as CoreTools.X(...) as well.
    /// </summary>
    public static partial class CoreTools
    {
        #region Fields

        private static readonly DateTime s_dtUnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime s_dtGpsEpoch = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);
        private const double SecondsPerWeek = 7 * 24 * 3600;

        /// <summary>
        /// UTC dates from which GPS time runs ahead of UTC by one more leap second.
        /// </summary>
        private static readonly DateTime[] s_arrLeapSeconds = new[]
        {
            new DateTime(1981, 7, 1), new DateTime(1982, 7, 1), new DateTime(1983, 7, 1), new DateTime(1985, 7, 1),
            new DateTime(1988, 1, 1), new DateTime(1990, 1, 1), new DateTime(1991, 1, 1), new DateTime(1992, 7, 1),
            new DateTime(1993, 7, 1), new DateTime(1994, 7, 1), new DateTime(1996, 1, 1), new DateTime(1997, 7, 1),
            new DateTime(1999, 1, 1), new DateTime(2006, 1, 1), new DateTime(2009, 1, 1), new DateTime(2012, 7, 1),
            new DateTime(2015, 7, 1), new DateTime(2017, 1, 1)
        };

        private static Regex _FloatRegex;

        #endregion

        #region Events

        /// <summary>
        /// Raised for exceptions handled with ErrorHandling.MessageBox or ExceptionBox; the UI shows them in a dialog.
        /// </summary>
        public static event Action<Exception> HandleException;

        #endregion

        #region Platform

        /// <summary>Operating system family: "Windows", "Linux", "OSX" or "Unknown".</summary>
        public static string OSPlatform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                    return "Windows";
                if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                    return "Linux";
                if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
                    return "OSX";
                return "Unknown";
            }
        }

        /// <summary>Description of the operating system.</summary>
        public static string OSDescription
        {
            get { return RuntimeInformation.OSDescription; }
        }

        /// <summary>Architecture of the operating system.</summary>
        public static string OSArchitecture
        {
            get { return RuntimeInformation.OSArchitecture.ToString(); }
        }

        /// <summary>Architecture of the running process.</summary>
        public static string ProcessArchitecture
        {
            get { return RuntimeInformation.ProcessArchitecture.ToString(); }
        }

        /// <summary>Description of the .NET runtime.</summary>
        public static string FrameworkDescription
        {
            get { return RuntimeInformation.FrameworkDescription; }
        }

        #endregion

        #region Date and time

        /// <summary>
        /// Converts seconds since 1970-01-01 UTC into a UTC date.
        /// </summary>
        public static DateTime DateTimeFromUnixTime(double dSeconds)
        {
            return s_dtUnixEpoch.AddSeconds(dSeconds);
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC, truncated to int. A local date is converted to UTC first.
        /// </summary>
        public static int UnixTime32FromDateTime(DateTime dt)
        {
            return (int)UnixTime64FromDateTime(dt);
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC. A local date is converted to UTC first.
        /// </summary>
        public static double UnixTime64FromDateTime(DateTime dt)
        {
            return (ToUtc(dt) - s_dtUnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// Converts GPS seconds (since 1980-01-06) into a UTC date; with bLeapSeconds the GPS-UTC leap seconds are taken off.
        /// </summary>
        public static DateTime DateTimeFromGPSTime(double dGpsSeconds, bool bLeapSeconds)
        {
            DateTime dtGps = s_dtGpsEpoch.AddSeconds(dGpsSeconds);
            if (!bLeapSeconds)
                return dtGps;
            // the leap seconds are counted at the UTC date, which lies up to that many seconds before the GPS date
            DateTime dt = dtGps.AddSeconds(-GetLeapSeconds(dtGps));
            return dtGps.AddSeconds(-GetLeapSeconds(dt));
        }

        /// <summary>
        /// Converts a GPS week and the seconds of that week into a UTC date (leap seconds taken off).
        /// </summary>
        public static DateTime DateTimeFromGPSTime(int iGpsWeek, double dSecondsOfWeek)
        {
            return DateTimeFromGPSTime(iGpsWeek * SecondsPerWeek + dSecondsOfWeek, true);
        }

        /// <summary>
        /// GPS seconds since 1980-01-06 of a date, leap seconds included; the inverse of DateTimeFromGPSTime(..., true).
        /// </summary>
        public static double GPSTimeFromDateTime(DateTime dt)
        {
            DateTime dtUtc = ToUtc(dt);
            return (dtUtc - s_dtGpsEpoch).TotalSeconds + GetLeapSeconds(dtUtc);
        }

        /// <summary>
        /// A readable text of the span, e.g. "3 days 4 hours" or, German, "3 Tage 4 Stunden". Units that are zero are left out.
        /// </summary>
        public static string MakeNiceTimeSpan(TimeSpan span, bool bGerman)
        {
            var parts = new List<string>();
            AddTimePart(parts, span.Days, bGerman ? "Tag" : "day", bGerman ? "Tage" : "days");
            AddTimePart(parts, span.Hours, bGerman ? "Stunde" : "hour", bGerman ? "Stunden" : "hours");
            AddTimePart(parts, span.Minutes, bGerman ? "Minute" : "minute", bGerman ? "Minuten" : "minutes");
            AddTimePart(parts, span.Seconds, bGerman ? "Sekunde" : "second", bGerman ? "Sekunden" : "seconds");
            if (parts.Count == 0)
                parts.Add(bGerman ? "0 Sekunden" : "0 seconds");
            return string.Join(" ", parts);
        }

        private static void AddTimePart(List<string> parts, int iValue, string strOne, string strMany)
        {
            if (iValue != 0)
                parts.Add(iValue.ToString(CultureInfo.InvariantCulture) + " " + (Math.Abs(iValue) == 1 ? strOne : strMany));
        }

        private static DateTime ToUtc(DateTime dt)
        {
            return dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime() : DateTime.SpecifyKind(dt, DateTimeKind.Utc);
        }

        private static int GetLeapSeconds(DateTime dtUtc)
        {
            int iCount = 0;
            foreach (DateTime dtLeap in s_arrLeapSeconds)
            {
                if (dtUtc.Ticks >= dtLeap.Ticks)
                    iCount++;
            }
            return iCount;
        }

        #endregion

        #region Parsing

        private static Regex FloatRegex
        {
            get
            {
                if (_FloatRegex == null)
                    _FloatRegex = new Regex(@"\-?(?:\d+(?:\.\d+)?|\.\d+)(?:e[+\-]?\d+)?", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                return _FloatRegex;
            }
        }

        /// <summary>
        /// Finds every number in the text and parses it invariantly into a new array (empty if there is none).
        /// With bAcceptFloatPattern, exponent notation such as 2.5E-06 is accepted; otherwise it throws a FormatException.
        /// </summary>
        public static void GetDecimals(string strValues, ref decimal[] values, bool bAcceptFloatPattern = true)
        {
            MatchCollection matches = FloatRegex.Matches(strValues ?? string.Empty);
            values = new decimal[matches.Count];
            for (int i = 0; i < matches.Count; i++)
                values[i] = ParseDecimal(matches[i].Value, bAcceptFloatPattern);
        }

        /// <summary>
        /// Parses exactly three numbers from the text; any other count throws a FormatException.
        /// </summary>
        public static void GetDecimals(string str3Values, ref decimal d1, ref decimal d2, ref decimal d3, bool bAcceptFloatPattern = false)
        {
            MatchCollection matches = FloatRegex.Matches(str3Values ?? string.Empty);
            if (matches.Count != 3)
                throw new FormatException("Three numbers expected: " + str3Values);
            d1 = ParseDecimal(matches[0].Value, bAcceptFloatPattern);
            d2 = ParseDecimal(matches[1].Value, bAcceptFloatPattern);
            d3 = ParseDecimal(matches[2].Value, bAcceptFloatPattern);
        }

        /// <summary>
        /// Parses exactly three floats from the text; any other count throws a FormatException.
        /// </summary>
        public static void GetFloats(string str3Values, ref float f1, ref float f2, ref float f3)
        {
            MatchCollection matches = FloatRegex.Matches(str3Values ?? string.Empty);
            if (matches.Count != 3)
                throw new FormatException("Three numbers expected: " + str3Values);
            f1 = float.Parse(matches[0].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            f2 = float.Parse(matches[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            f3 = float.Parse(matches[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static decimal ParseDecimal(string strValue, bool bAcceptFloatPattern)
        {
            NumberStyles styles = bAcceptFloatPattern ? NumberStyles.Float : NumberStyles.Number;
            return decimal.Parse(strValue, styles, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True if the text is a whole number that fits an int.
        /// </summary>
        public static bool IsInteger(string str)
        {
            int i;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
        }

        #endregion

        #region Strings

        /// <summary>
        /// Culture-aware substring test.
        /// </summary>
        public static bool Contains(string strSource, string strValue, CultureInfo ci, CompareOptions options)
        {
            if (strSource == null || strValue == null)
                return false;
            return ci.CompareInfo.IndexOf(strSource, strValue, options) >= 0;
        }

        /// <summary>
        /// Appends an item to a comma separated list: the item alone if the list is empty, otherwise "list, item".
        /// </summary>
        public static string AppendCsv(string strCsv, string strItem)
        {
            return string.IsNullOrEmpty(strCsv) ? strItem : strCsv + ", " + strItem;
        }

        /// <summary>
        /// string.Format with the invariant culture.
        /// </summary>
        public static string F(this string strFormat, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, strFormat, args);
        }

        /// <summary>
        /// Replaces the first occurrence of strSearch only.
        /// </summary>
        public static string ReplaceFirstInstance(this string str, string strSearch, string strReplace)
        {
            int iPos = str.IndexOf(strSearch, StringComparison.Ordinal);
            if (iPos < 0)
                return str;
            return str.Substring(0, iPos) + strReplace + str.Substring(iPos + strSearch.Length);
        }

        /// <summary>
        /// Replaces characters that are not allowed in file names with '_'.
        /// </summary>
        public static string MakeValidFilename(string strName)
        {
            if (strName == null)
                return null;
            var sb = new StringBuilder(strName.Length);
            char[] invalid = Path.GetInvalidFileNameChars();
            foreach (char c in strName)
                sb.Append(invalid.Contains(c) || c == '\\' || c == '/' || c == ':' || c == '*' || c == '?' || c == '"' || c == '<' || c == '>' || c == '|' ? '_' : c);
            return sb.ToString();
        }

        /// <summary>
        /// As MakeValidFilename, and folds the German umlauts: ä to ae, ö to oe, ü to ue, ß to ss.
        /// </summary>
        public static string MakeValidFilenameWithoutUmlauts(string strName)
        {
            if (strName == null)
                return null;
            strName = strName.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue")
                .Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue").Replace("ß", "ss");
            return MakeValidFilename(strName);
        }

        /// <summary>
        /// MD5 of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string GetMD5HashAsString(string str)
        {
            return ToHex(GetMD5HashAsBytes(str));
        }

        /// <summary>
        /// MD5 of the stream from its current position to its end, as lower-case hex.
        /// </summary>
        public static string GetMD5HashAsString(Stream stream)
        {
            using (MD5 md5 = MD5.Create())
                return ToHex(md5.ComputeHash(stream));
        }

        /// <summary>
        /// The 16 bytes of the MD5 of the UTF-8 text.
        /// </summary>
        public static byte[] GetMD5HashAsBytes(string str)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
        }

        private static string ToHex(byte[] data)
        {
            var sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
                sb.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// The name of the enum value.
        /// </summary>
        public static string Name(this Enum e)
        {
            return Enum.GetName(e.GetType(), e);
        }

        #endregion

        #region Math

        /// <summary>
        /// Minimum and maximum of three values.
        /// </summary>
        public static void MinMax(decimal a, decimal b, decimal c, out decimal min, out decimal max)
        {
            min = Math.Min(a, Math.Min(b, c));
            max = Math.Max(a, Math.Max(b, c));
        }

        /// <summary>
        /// The factorial n!.
        /// </summary>
        public static long Faculty(int n)
        {
            long l = 1;
            for (int i = 2; i <= n; i++)
                l *= i;
            return l;
        }

        /// <summary>
        /// Strips trailing zeros from the decimal (1.500 becomes 1.5).
        /// </summary>
        public static decimal Normalize(this decimal d)
        {
            return d / 1.000000000000000000000000000000000m;
        }

        #endregion
    }
}
