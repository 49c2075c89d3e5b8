using System.Text;

namespace Shared.Classes
{
    /// <summary>
    /// Small text helpers shared by the converters (written from 002's callers).
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Makes a file name of a text: characters not allowed in file names, white space and
        /// brackets ( ) [ ] { } &lt; &gt; become '_'.
        /// </summary>
        public static string MakeValidFilenameNoSpace_brackets(string strName)
        {
            if (strName == null)
                return null;
            StringBuilder sb = new StringBuilder(Shared.Core.CoreTools.MakeValidFilename(strName));
            for (int i = 0; i < sb.Length; i++)
                if (char.IsWhiteSpace(sb[i]) || "()[]{}<>".IndexOf(sb[i]) >= 0)
                    sb[i] = '_';
            return sb.ToString();
        }

        /// <summary>
        /// Makes a name of a text that holds only the letters A-Z, a-z and the digits 0-9: every
        /// other character becomes chReplace (the vector tool names an imported layer this way).
        /// </summary>
        public static string MakeValidFilenameOnlyAZ09(string strName, char chReplace)
        {
            if (strName == null)
                return null;
            StringBuilder sb = new StringBuilder(strName);
            for (int i = 0; i < sb.Length; i++)
                if (!((sb[i] >= 'A' && sb[i] <= 'Z') || (sb[i] >= 'a' && sb[i] <= 'z') || (sb[i] >= '0' && sb[i] <= '9')))
                    sb[i] = chReplace;
            return sb.ToString();
        }

        /// <summary>
        /// The text without its XML CDATA wrappers ("&lt;![CDATA[" ... "]]&gt;"), the content kept.
        /// </summary>
        public static string RemoveCdata(string str)
        {
            if (str == null)
                return null;
            return str.Replace("<![CDATA[", "").Replace("]]>", "");
        }
    }
}
