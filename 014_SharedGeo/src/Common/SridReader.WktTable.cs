using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Shared.Geo.Common
{
    public static partial class SridReader
    {
        #region Fields

        /// <summary>
        /// The SRID table shipped beside the assembly (srid-wkt.txt: one "SRID TAB WKT" a line,
        /// lines starting with # are comments), read once.
        /// </summary>
        private static Dictionary<int, string> _dicWkt;

        private static readonly object _lckWkt = new object();

        #endregion Fields

        #region Methods

        /// <summary>
        /// The WKT of an SRID, or null where the table has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProjWkt(int iSrid)
        {
            LoadTable();
            string strWkt;
            return _dicWkt.TryGetValue(iSrid, out strWkt) ? strWkt : null;
        }

        /// <summary>
        /// The SRIDs of the table, in ascending order (010's wizard offers them for choice).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<int> GetSrids()
        {
            LoadTable();
            var list = new List<int>(_dicWkt.Keys);
            list.Sort();
            return list;
        }

        private static void LoadTable()
        {
            lock (_lckWkt)
            {
                if (_dicWkt == null)
                {
                    var dic = new Dictionary<int, string>();
                    string strFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SridReader).Assembly.CodeBase).LocalPath), "srid-wkt.txt");
                    foreach (string strLine in File.ReadAllLines(strFile))
                    {
                        int i = strLine.IndexOf('\t');
                        if (strLine.StartsWith("#") || i < 0)
                            continue;
                        dic[int.Parse(strLine.Substring(0, i), CultureInfo.InvariantCulture)] = strLine.Substring(i + 1);
                    }
                    _dicWkt = dic;
                }
            }
        }

        #endregion Methods
    }
}
