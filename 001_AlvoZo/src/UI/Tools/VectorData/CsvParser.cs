using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// Reads a delimited text file (CSV) line by line into its fields, for the text layer import.
    /// </summary>
    internal static class CsvParser
    {
        /// <summary>
        /// The separators tried when none is given ('\0'): the one found most often in the first line wins.
        /// </summary>
        private static readonly char[] _arrAutoSeparators = { ';', ',', '\t', '|' };

        /// <summary>
        /// Yields the fields of each non-empty line of the file. A field in chQuote may hold the
        /// separator, and a doubled quote inside it stands for one quote.
        /// </summary>
        public static IEnumerable<IList<string>> Parse(string strFilename, Encoding encoding, char chSeparator, char chQuote)
        {
            using (var reader = new StreamReader(strFilename, encoding))
            {
                string strLine;
                while ((strLine = reader.ReadLine()) != null)
                {
                    if (strLine.Trim().Length == 0)
                    {
                        continue;
                    }

                    if (chSeparator == '\0')
                    {
                        chSeparator = _arrAutoSeparators.OrderByDescending(ch => strLine.Count(c => c == ch)).First();
                    }

                    yield return SplitLine(strLine, chSeparator, chQuote);
                }
            }
        }

        private static IList<string> SplitLine(string strLine, char chSeparator, char chQuote)
        {
            var listFields = new List<string>();
            var sb = new StringBuilder();
            bool bQuoted = false;

            for (int i = 0; i < strLine.Length; i++)
            {
                char ch = strLine[i];
                if (bQuoted)
                {
                    if (ch == chQuote && i + 1 < strLine.Length && strLine[i + 1] == chQuote)
                    {
                        sb.Append(chQuote);
                        i++;
                    }
                    else if (ch == chQuote)
                    {
                        bQuoted = false;
                    }
                    else
                    {
                        sb.Append(ch);
                    }
                }
                else if (ch == chQuote)
                {
                    bQuoted = true;
                }
                else if (ch == chSeparator)
                {
                    listFields.Add(sb.ToString());
                    sb.Clear();
                }
                else
                {
                    sb.Append(ch);
                }
            }

            listFields.Add(sb.ToString());
            return listFields;
        }
    }
}
