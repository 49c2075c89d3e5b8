/*
 * Holds named values in a dictionary and stores them as a plain text file of key=value lines. Save
 * writes one line per entry, formatting double, float and decimal with the invariant culture so
 * the file reads the same under any locale. Load parses those lines back and turns numeric text
 * into numbers. Entries can also be set, read and enumerated in memory, and Load adds to whatever
 * is already held.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Classes
{
    public class SimplePropertyFile : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> _dic;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimplePropertyFile()
        {
            _dic = new Dictionary<string, object>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, object>.Enumerator Enumerator()
        {
            return _dic.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string identifier, object obj)
        {
            // Overwrites any existing value for the key instead of throwing on a duplicate.
            _dic[identifier] = obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Get(string identifier)
        {
            // Returns null both for a missing key and for a key stored with null.
            object obj;
            _dic.TryGetValue(identifier, out obj);
            return obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string file)
        {
            // FileMode.Create replaces any existing file, so the file holds only the current
            // entries.
            using (var fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                var sw = new StreamWriter(fs);
                foreach (var kvp in _dic)
                {
                    var obj = kvp.Value;
                    string objStr = null;

                    // Other values use their ToString, so a bool is written as True and a null as
                    // an empty value, which Load later reads back as an empty string.
                    if (obj is double)
                        objStr = ((double)obj).ToString(CultureInfo.InvariantCulture);
                    else if (obj is float)
                        objStr = ((float)obj).ToString(CultureInfo.InvariantCulture);
                    else if (obj is decimal)
                        objStr = ((decimal)obj).ToString(CultureInfo.InvariantCulture);
                    else
                        objStr = obj == null ? String.Empty : obj.ToString();

                    var s = kvp.Key + "=" + objStr;
                    sw.WriteLine(s);
                }

                // The writer is not disposed, so this flush is what moves its buffered text into
                // the file before the stream closes.
                sw.Flush();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(string file)
        {
            // Lines are merged into the existing entries; a key that appears again, whether later
            // in the file or already in memory, takes the last value read.
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                var sw = new StreamReader(fs);
                while (!sw.EndOfStream)
                {
                    var s = sw.ReadLine();
                    if (!String.IsNullOrEmpty(s))
                    {
                        var splits = s.Split('=');
                        // Lines without '=' or with more than one, such as a value that itself
                        // contains '=', are skipped.
                        if (splits.Length == 2)
                        {
                            var key = splits[0];
                            var objStr = splits[1];

                            // Numeric text is tried as double first, so integers and values saved
                            // as float or decimal usually come back as double: "42" becomes 42.0,
                            // and with NumberStyles.Any "1,000" becomes 1000.0. Text that no
                            // parser accepts stays a string.
                            object obj = objStr;
                            double dblVal;
                            if (Double.TryParse(
                                objStr,
                                NumberStyles.Any,
                                CultureInfo.InvariantCulture,
                                out dblVal))
                            {
                                obj = dblVal;
                            }
                            else
                            {
                                Single sglVal;
                                if (Single.TryParse(
                                    objStr,
                                    NumberStyles.Any,
                                    CultureInfo.InvariantCulture,
                                    out sglVal))
                                {
                                    obj = sglVal;
                                }
                                else
                                {
                                    decimal decVal;
                                    if (decimal.TryParse(
                                        objStr,
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture,
                                        out decVal))
                                    {
                                        obj = decVal;
                                    }
                                }
                            }

                            _dic[key] = obj;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _dic.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
