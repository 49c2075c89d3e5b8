/*
 * Turns StreetPart records into a fixed block of 33 extra export cells and reads such cells back
 * into StreetPart objects. GetAdditionalValues looks up a part by the integer key in the first
 * cell of an incoming row and lays out its fields in the order of the static Columns array,
 * skipping cells whose value is missing so they stay null. FillCondition goes the other way: for a
 * row from SQLite it finds each value through GetZWValue by matching name tokens against the
 * column names, then converts and stores it on the part. Both directions depend on the positions
 * and names in Columns, so a change there must be carried into both methods and into
 * AdditionalColumnCount. When a positive demo count is set, edited rows beyond that count have
 * their cells replaced with placeholder values before they are returned.
 */
using static AlvoZo.Exporter.Spatialite.Spatialite2Shp;
using AlvoZo.XML.Tools;
using System;
using System.Collections.Generic;
using System.Globalization;
using static AlvoZo.XML.Tools.RoadConditionSettings;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Implements IAdditionalColumnsProvider. The demo counter lives on the instance, so reusing
    /// one instance for a second export continues the count instead of restarting it.
    /// </summary>
    public class ConditionColumnsProvider : IAdditionalColumnsProvider
    {
        private int _demoModeCount = 0;
        /// <summary>
        /// Number of edited rows that pass unmasked. Zero or a negative value disables masking
        /// entirely, because the check requires _demoMode &gt; 0.
        /// </summary>
        private readonly int _demoMode;

        /// <summary>
        /// Maps the integer key taken from row[0] to its part. A key that is not present makes
        /// GetAdditionalValues return null for that row.
        /// </summary>
        private readonly Dictionary<int, StreetPart> _dicStreetParts;
        private RoadConditionSettings.LayerWrapper _layer;

        /// <summary>
        /// The dictionary is stored by reference, so parts added to it or changed later are seen by
        /// subsequent GetAdditionalValues calls.
        /// </summary>
        public ConditionColumnsProvider(Dictionary<int, StreetPart> dicStreetParts, RoadConditionSettings.LayerWrapper w, int demoMode)
        {
            _demoMode = demoMode;

            _dicStreetParts = dicStreetParts;
            _layer = w;
        }

        /// <summary>
        /// Fixed at 33, which equals the length of Columns (indices 0 to 32). GetAdditionalValues
        /// sizes each output array with it, so both must change together.
        /// </summary>
        public int AdditionalColumnCount
        {
            get => 33;
        }

        /// <summary>
        /// The names of the values GetAdditionalValues returns, in the order it writes them.
        /// </summary>
        public static string[] Columns = new string[]
        {
            /*0*/ "ScreenShotLinks",
            /*1*/ "LE_User",
            /*2*/ "LE_TimeStamp",
            /*3*/ "BEARBEITUNGSSTATUS",
            /*4*/ "ZUSTAND",

            /*5*/ "TWGEB",
            /*6*/ "TWRIO",
            /*7*/ "TWSUB",
            /*8*/ "Zustandsklasse",
            /*9*/ "Kreuzklasse",

            /*10*/ "ZW_AUN_in_m2",
            /*11*/ "ZW_SPT_in_mm",
            /*12*/ "ZW_SPT_in_%",
            /*13*/ "ZW_RIS_in_mm",
            /*14*/ "ZW_RIS_in_%",
            /*15*/ "ZW_FLI_in_mm",
            /*16*/ "ZW_FLI_in_%",
            /*17*/ "ZW_OBS_in_mm",
            /*18*/ "ZW_OBS_in_%",
            /*19*/ "ZWOBS_Ausbrueche",
            /*20*/ "ZW_OBA",

            /*21*/ "ZW_ENTW_L",
            /*22*/ "ZW_ENTW_R",
            /*23*/ "ZW_HSU",

            /*24*/ "ZW_LQR",
            /*25*/ "ZW_LQR_in_m",
            /*26*/ "ZW_LQR_in_%",
            /*27*/ "ZW_BTE",
            /*28*/ "ZW_BTE_in_m²",
            /*29*/ "ZW_BTE_in_%",
            /*30*/ "ZW_EKS",
            /*31*/ "ZW_EKS_in_m",
            /*32*/ "ZW_EKS_in_%",
        };


        /// <summary>
        /// Overwrites the cells of one output row in place with placeholders chosen by runtime
        /// type. Cell 0 always becomes a fixed text. Double cells get a fixed negative boxed int
        /// and Single cells a fixed double. String cells rotate through three fixed user labels.
        /// Null cells and Boolean, DateTime or other types keep their value.
        /// </summary>
        private void ObfuscateRow(object[] rowAppendix)
        {
            // Counts only string cells, so each label depends on how many non-null strings precede
            // it: the first string gets user_a, the second user_b, the third user_c, and the
            // fourth user_a again.
            int cnt = 0;
            // obfuscate end user
            for (int i = 0; i < rowAppendix.Length; i++)
            {
                var s = rowAppendix[i];
                // Cell 0 is replaced even when it is null, unlike every other cell.
                if (i == 0)
                {
                    rowAppendix[i] = "obfuscated";
                }
                else if (s != null)
                {
                    // Dispatch uses the runtime type name, so a boxed double matches "Double". The
                    // DateTime in cell 2 and the Boolean written at index 19 fall through
                    // unchanged.
                    switch (s.GetType().Name)
                    {
                        case "Double":
                            rowAppendix[i] = -123456789;
                            break;
                        case "Single":
                            rowAppendix[i] = -12345.6789;
                            break;
                        case "String":
                            switch ((cnt++) % 3)
                            {
                                case 0:
                                    rowAppendix[i] = "user_a";
                                    break;
                                case 1:
                                    rowAppendix[i] = "user_b";
                                    break;
                                case 2:
                                    rowAppendix[i] = "user_c";
                                    break;
                            }
                            break;
                        case "Boolean":
                        case "DateTime":
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the shared static array itself. A caller that modifies it changes the names for
        /// every instance and also the lookups in FillCondition, which read Columns[0] to
        /// Columns[4].
        /// </summary>
        public string[] ColumnNames
        {
            get => Columns;
        }

        // Robust conversion from database/string to boolean.
        // Accepts boolean values, numbers, and common string representations (case-insensitive).
        private static bool ToBool(object val)
        {
            // A null input is treated as false instead of throwing.
            if (val == null) return false;

            // The comparison lowercases with the current culture. "j" is accepted as true
            // alongside "true", "1" and "yes"; anything else is handed to Convert.ToBoolean.
            switch (val.ToString().ToLower())
            {
                case "true":
                    return true;

                case "1":
                    return true;

                case "yes":
                    return true;

                case "j":
                    return true;

                default:
                    // A string such as "false" is parsed, and a numeric box such as 0 gives
                    // whether it is non-zero. A string like "0" or "no" throws FormatException,
                    // which propagates out of FillCondition.
                    return Convert.ToBoolean(val);
            }
        }

        // Robust conversion from SQLite/DB values to double.
        // DBs may return doubles or strings with different decimal separators; normalize to '.' before parsing.
        private static double ToDouble(object val)
        {
            // Every comma becomes a point before parsing with the invariant culture, so "12,5" and
            // "12.5" both give 12.5. A text such as "1.234,5" becomes "1.234.5" and throws
            // FormatException.
            if (val is string st)
            {
                var tmp = Convert.ToDouble(st.Replace(',', '.'), CultureInfo.InvariantCulture);
                return tmp;
            }
            // Non-string values such as boxed doubles or integers are converted directly. A boxed
            // DateTime here would throw InvalidCastException.
            return Convert.ToDouble(val);
        }

        // Populate the StreetPart.Condition fields from the row returned by SQLite.
        // Uses GetZWValue to search multiple possible column name variants for each ZW value.
        public static void FillCondition(StreetPart part, List<(string, string)> columns, object[] row)
        {
            // Holds the raw value of the column matched by Columns[4] (ZUSTAND). It is kept until
            // the end because the comparison there reads part.Condition.ConditionValue after all
            // ZW fields have been set.
            object LastEditedUser = null;

            // colPos walks Columns in step with the layout GetAdditionalValues writes. Indices 0
            // to 4 are read back, and the five increments below skip indices 5 to 9 (TWGEB through
            // Kreuzklasse), which are never read back.
            int colPos = 0;
            // Each of these lookups uses the full column name as its only token, so the first
            // column whose upper-cased name contains it matches. Screenshot links are split on
            // ';', the separator GetAdditionalValues joins them with.
            if (GetZWValue(columns, row, new string[] { Columns[colPos++] }, out var dZW)) part.ScreenShots = new List<string>(Convert.ToString(dZW).Split(';'));
            if (GetZWValue(columns, row, new string[] { Columns[colPos++] }, out dZW)) part.LastEditedUser = Convert.ToString(dZW);
            // A timestamp that arrives as anything other than a boxed DateTime, for example a
            // string, is ignored, and LastEdited keeps its previous value.
            if (GetZWValue(columns, row, new string[] { Columns[colPos++] }, out dZW)) if (dZW is DateTime) part.LastEdited = (DateTime)dZW;
            // Enum.Parse here is case-sensitive and also accepts numeric strings. It throws
            // ArgumentException for a text that names no StreetPartWorkingStatus member.
            if (GetZWValue(columns, row, new string[] { Columns[colPos++] }, out dZW)) part.Status = (StreetPartWorkingStatus)Enum.Parse(typeof(StreetPartWorkingStatus), Convert.ToString(dZW));
            if (GetZWValue(columns, row, new string[] { Columns[colPos++] }, out dZW)) LastEditedUser = dZW;
            colPos++;
            colPos++;
            colPos++;
            colPos++;
            colPos++;

            #region Load Condition Values

            if (GetZWValue(columns, row, new string[] { "ZW", "AUN" }, out dZW))
            {
                // 0.0d.Equals only succeeds for a boxed double zero, so a string "0" or an integer
                // 0 is still assigned. A zero on a TODO section is skipped and the field keeps
                // its current value. This relies on Status having been read above, so status must
                // be loaded before any ZW value.
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWAUN = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "SPT" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                {
                    part.Condition.ZWSPT = ToDouble(dZW);
                }
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "SPT", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                {
                    part.Condition.ZWSPT_percent = ToDouble(dZW);
                }
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "RIS" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWRIS = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "RIS", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWRIS_percent = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "FLI" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWFLI = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "FLI", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWFLI_percent = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "OBS" }, out dZW))
            {
                // The value is wrapped in a new ZWOBS instead of being assigned directly;
                // GetAdditionalValues reads it back through its d member.
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWOBS = new ZWOBS(ToDouble(dZW));
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "OBS", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWOBS_percent = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "OBS", "ausbrueche" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWOBS_Ausbrueche = ToBool(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "ENTW", "L" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWENTW_L = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "ENTW", "R" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWENTW_R = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "HSU" }, out dZW))
            {
                // ZWHSU is kept as text. ToString on a boxed number uses the current culture, so
                // 1.5 can become "1,5".
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWHSU = dZW?.ToString();
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "LQR" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWLQR = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "LQR", "m" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWLQR_meter = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "LQR", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWLQR_percent = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "EKS" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWEKS = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "EKS", "m" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWEKS_meter = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "EKS", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWEKS_percent = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "BTE" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWBTE = ToDouble(dZW);
            }

            // ToUpper leaves '²' unchanged, so the token "M²" matches ZW_BTE_in_m² upper-cased as
            // ZW_BTE_IN_M².
            if (GetZWValue(columns, row, new string[] { "ZW", "BTE", "M²" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWBTE_qmeter = ToDouble(dZW);
            }

            if (GetZWValue(columns, row, new string[] { "ZW", "BTE", "%" }, out dZW))
            {
                if (!(part.Status == StreetPartWorkingStatus.TODO && 0.0d.Equals(dZW)))
                    part.Condition.ZWBTE_percent = ToDouble(dZW);
            }

            // The stored ZUSTAND becomes an overwrite only when it differs from the computed
            // ConditionValue after rounding both to three decimals. For example, 42.1234 and
            // 42.1231 both round to 42.123, so no overwrite is set. TODO sections never receive
            // one.
            if (LastEditedUser != null && part.Status != StreetPartWorkingStatus.TODO)
            {
                var overwriteValue = Convert.ToDouble(LastEditedUser);
                if (Math.Round(part.Condition.ConditionValue, 3) != Math.Round(overwriteValue, 3))
                {
                    part.Condition.ConditionValueOverwrite = overwriteValue;
                }
            }
            #endregion
        }


        /// <summary>
        /// Finds the first column whose trimmed, upper-cased name contains every token in strZW, in
        /// any order, and passes the suffix filter below. It returns that column's cell from row,
        /// so columns and row must be parallel, with the same index meaning the same column. A
        /// blank string, DBNull or NaN becomes null, and the method returns true only for a
        /// non-null value. Example: {"ZW","AUN"} against ZW_AUN_in_m2 checks ZW_AUN_IN_M2, which
        /// ends in M2, not M, so it is accepted.
        /// </summary>
        private static bool GetZWValue(List<(string, string)> columns, object[] row, string[] strZW, out object dZW)
        {
            dZW = null;
            var i = 0; // zähler für den Ergebnissatz
            var j = 0; // Zähler für die Anzahl gefundener Treffer. Es darf aber nur einer gefunden werden.
            var pos = -1; // Position des ersten gefundenen Wertes
            string foundCol = null;

            // Hier findet der Ablgleich der Namen statt. Es wird durchgestepped bis ein vollständiger Getroffen zutrifft.
            var strZWEnd = strZW[strZW.Length - 1];
            // i advances once per column whether or not the column matches, so it stays equal to
            // that column's index in row.
            foreach (var w in columns)
            {
                // Only the column name is trimmed. Tokens are upper-cased in the inner loop, so
                // matching ignores case but still sees spaces inside a name.
                var s = w.Item1.ToUpper().Trim();
                var found = true;
                foreach (var s1 in strZW)
                {
                    if (!s.Contains(s1.ToUpper()))
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {
                    // A column that contains every token is still rejected when it ends in a unit
                    // suffix the search did not ask for. So {"ZW","SPT"} matches "ZW_SPT_IN_MM"
                    // but not "ZW_SPT_IN_%", and only {"ZW","SPT","%"} reaches the percent column.
                    // A name ending in MM is the bare value's own column, not a metre column.
                    // Keep these suffix rules in step with the names in Columns.
                    if ((strZWEnd.ToUpper() != "%" && s.EndsWith("%")) || (strZWEnd.ToUpper() != "M" && s.EndsWith("M") && !s.EndsWith("MM")) || (strZWEnd.ToUpper() != "M²" && s.EndsWith("M²")))
                        found = false;

                    if (found)
                    {
                        j++;
                        // Only the first accepted column in order supplies dZW. For example,
                        // {"ZW","OBS"} accepts both ZW_OBS_in_mm and ZWOBS_Ausbrueche, and
                        // whichever comes first in columns wins.
                        if (pos == -1)
                        {
                            pos = i;
                            foundCol = s;
                            dZW = row[i];
                        }
                    }
                }
                i++;
            }
            // Bugfix für leere Strings aus der Datenbank. Hier werden alle Felder einheitlich in Nullen gemappt wenn sie aus der DB kommen.
            if (dZW != null)
            {
                // Whitespace-only text counts as empty, so "  " becomes null and the caller leaves
                // its field unchanged.
                if (dZW is string && string.IsNullOrEmpty(((string)dZW).Trim()))
                {
                    dZW = null;
                }
                else if (dZW is DBNull)
                {
                    dZW = null;
                }
                else if (dZW is double && Double.IsNaN((double)dZW))
                {
                    dZW = null;
                }
            }
            // Returns false both when no column matched and when the matched cell was blank,
            // DBNull or NaN. Every caller in FillCondition treats these the same way and skips the
            // assignment.
            return dZW != null;
        }

        public Object[] GetAdditionalValues(object[] row)
        {

            // block is decided before the array is built but applied only at the end, after every
            // cell has been filled.
            bool block = false;
            StreetPart part;

            // Einlesen des StreetPart aus der Dictionaryfunktion PP-Strasse.
            if (_dicStreetParts.TryGetValue(Convert.ToInt32(row[0]), out part))
            {
                // Versiondemomodus
                if (_demoMode > 0 && part != null && part.Status != StreetPartWorkingStatus.TODO)
                {
                    // Only edited rows (status other than TODO) advance the counter, and the
                    // comparison is made before incrementing. With _demoMode = 5, the first five
                    // edited rows pass (counts 0 to 4) and every later edited row is masked. TODO
                    // rows never count and are never masked.
                    block = _demoModeCount++ >= _demoMode;
                }

                // Baue Array auf
                // Link für Screenshots

                var rowIn = new Object[(AdditionalColumnCount)];
                // Erster Primitiver "passthrough" Teil
                var n = 0;

                // A null or empty screenshot list gives a null cell at index 0.
                if (part.ScreenShots != null && part.ScreenShots.Count > 0)
                {
                    var sbScr = new System.Text.StringBuilder();
                    int cnt = 0;
                    foreach (var s in part.ScreenShots)
                    {
                        // A separator goes before every element except the first, so the list
                        // ["a","b"] becomes "a;b", which FillCondition splits back apart.
                        if (cnt++ > 0)
                            sbScr.Append(';');
                        sbScr.Append(s);
                    }
                    rowIn[n++] = sbScr.ToString();
                }
                else
                {
                    rowIn[n++] = null;
                }


                // LastEdited is boxed as stored. Status is written as its enum name, which
                // FillCondition turns back into the enum with Enum.Parse.
                rowIn[n++] = part.LastEditedUser;
                rowIn[n++] = part.LastEdited;
                rowIn[n++] = part.Status.ToString();

                // TODO sections export only the four leading
                // fields. Every later cell stays null.
                switch (part.Status)
                {
                    case StreetPartWorkingStatus.TODO:
                        break;
                    case StreetPartWorkingStatus.DONE:
                    case StreetPartWorkingStatus.MARKED_intern:
                    case StreetPartWorkingStatus.MARKED_extern:
                        // -1 marks an absent value throughout Condition. Skipping with n++ leaves
                        // the cell null while keeping later values at their Columns index; here
                        // that index is 4, ZUSTAND.
                        if (part.Condition.ConditionValue != -1) // ZUSTAND in % 
                        {
                            rowIn[n++] = part.Condition.ConditionValue;
                        }
                        else
                        {
                            n++;
                        }

                        // TWGEB, TWRIO and TWSUB are computed by AP9Parameter from the loaded ZW
                        // values and stay -1 when an input is missing. TWSUB also needs TWRIO, so
                        // TWRIO must be computed first.
                        var TWGEB = -1.0d;
                        if (part.Condition.ZWAUN != -1 && part.Condition.ZWSPT != -1)
                            TWGEB = AP9Parameter.calculateTWGEB(part.Condition.ZWAUN, part.Condition.ZWSPT, true);

                        var TWRIO = -1.0d;
                        var TWSUB = -1.0d;

                        // IsBeton selects which ZW inputs feed TWRIO: LQR, BTE and EKS in this
                        // branch, and RIS, FLI and OBS in the else branch.
                        if (part.Condition.IsBeton)
                        {
                            if (part.Condition.ZWLQR != -1 && part.Condition.ZWBTE != -1 && part.Condition.ZWEKS != -1)
                                TWRIO = AP9Parameter.calculateTWRIO_(part.Condition.ZWLQR, part.Condition.ZWBTE, new ZWOBA(part.Condition.ZWEKS), AP9Parameter.TWRIO_Beton_Weights, true);

                            if (part.Condition.ZWAUN != -1 && part.Condition.ZWSPT != -1 && TWRIO != -1)
                                TWSUB = AP9Parameter.calculateTWSUB_(part.Condition.ZWAUN, part.Condition.ZWSPT, TWRIO, AP9Parameter.TWSUB_Asphalt_Weights, true);

                        }
                        else
                        {
                            if (part.Condition.ZWRIS != -1 && part.Condition.ZWFLI != -1 && part.Condition.ZWOBS.d != -1)
                                TWRIO = AP9Parameter.calculateTWRIO_(part.Condition.ZWRIS, part.Condition.ZWFLI, part.Condition.ZWOBA, AP9Parameter.TWRIO_Asphalt_Weights, true);

                            if (part.Condition.ZWAUN != -1 && part.Condition.ZWSPT != -1 && TWRIO != -1)
                                TWSUB = AP9Parameter.calculateTWSUB_(part.Condition.ZWAUN, part.Condition.ZWSPT, TWRIO, AP9Parameter.TWSUB_Asphalt_Weights, true);
                        }

                        // Cells 5 to 7 receive the three derived values in fixed order, each left
                        // null while it is -1.
                        if (TWGEB != -1)
                            rowIn[n++] = TWGEB;
                        else
                            n++;

                        if (TWRIO != -1)
                            rowIn[n++] = TWRIO;
                        else
                            n++;

                        if (TWSUB != -1)
                            rowIn[n++] = TWSUB;
                        else
                            n++;

                        // Index 8 is derived from ConditionValue alone, while index 9 requires
                        // both TWGEB and TWRIO.
                        if (part.Condition.ConditionValue != -1)
                            rowIn[n++] = AP9Parameter.calculateZustandsklasse(part.Condition.ConditionValue);
                        else
                            n++;

                        // Kreuzklasse
                        if (TWGEB != -1 && TWRIO != -1)
                            rowIn[n++] = AP9Parameter.calculateKreuzklasse(TWGEB, TWRIO);
                        else
                            n++;
                        // Indices 10 to 12 hold AUN, SPT and SPT percent, each skipped on its own
                        // at -1.
                        if (part.Condition.ZWAUN != -1)
                            rowIn[n++] = part.Condition.ZWAUN;
                        else
                            n++;
                        if (part.Condition.ZWSPT != -1)
                            rowIn[n++] = part.Condition.ZWSPT;
                        else
                            n++;
                        if (part.Condition.ZWSPT_percent != -1)
                            rowIn[n++] = part.Condition.ZWSPT_percent;
                        else
                            n++;

                        // Asphalt
                        if (part.Condition.ZWRIS != -1 || part.Condition.ZWRIS_percent != -1 || part.Condition.ZWFLI != -1 || part.Condition.ZWFLI_percent != -1 || part.Condition.ZWOBS.d != -1 || part.Condition.ZWOBS_percent != -1)
                        {
                            // The asphalt group, indices 13 to 20, is written as a whole when any
                            // of the six tested values is set. Values still at -1 then appear as
                            // -1 rather than null, and ZWOBS_Ausbrueche and ZWOBA are written
                            // without being tested. When none is set, n += 8 leaves all eight
                            // cells null.
                            rowIn[n++] = part.Condition.ZWRIS;
                            rowIn[n++] = part.Condition.ZWRIS_percent;
                            rowIn[n++] = part.Condition.ZWFLI;
                            rowIn[n++] = part.Condition.ZWFLI_percent;
                            rowIn[n++] = part.Condition.ZWOBS.d;
                            rowIn[n++] = part.Condition.ZWOBS_percent;
                            rowIn[n++] = part.Condition.ZWOBS_Ausbrueche;
                            rowIn[n++] = part.Condition.ZWOBA.d;
                        }
                        else
                            n += 8;

                        // Indices 21 to 23 are handled one by one. The text field ZWHSU uses an
                        // empty or null string rather than -1 as its absent marker.
                        if (part.Condition.ZWENTW_L != -1)
                            rowIn[n++] = part.Condition.ZWENTW_L;
                        else
                            n++;
                        if (part.Condition.ZWENTW_R != -1)
                            rowIn[n++] = part.Condition.ZWENTW_R;
                        else
                            n++;

                        if (!string.IsNullOrEmpty(part.Condition.ZWHSU))
                            rowIn[n++] = part.Condition.ZWHSU;
                        else
                            n++;

                        // Beton
                        if (part.Condition.ZWLQR != -1 || part.Condition.ZWLQR_meter != -1 || part.Condition.ZWLQR_percent != -1 || part.Condition.ZWBTE != -1 || part.Condition.ZWBTE_qmeter != -1 || part.Condition.ZWBTE_percent != -1 || part.Condition.ZWEKS != -1 || part.Condition.ZWEKS_meter != -1 || part.Condition.ZWEKS_percent != -1)
                        {
                            // The Beton group, indices 24 to 32, follows the same all-or-nothing
                            // rule over its nine values, and n += 9 skips the whole block.
                            rowIn[n++] = part.Condition.ZWLQR;
                            rowIn[n++] = part.Condition.ZWLQR_meter;
                            rowIn[n++] = part.Condition.ZWLQR_percent;

                            rowIn[n++] = part.Condition.ZWBTE;
                            rowIn[n++] = part.Condition.ZWBTE_qmeter;
                            rowIn[n++] = part.Condition.ZWBTE_percent;

                            rowIn[n++] = part.Condition.ZWEKS;
                            rowIn[n++] = part.Condition.ZWEKS_meter;
                            rowIn[n++] = part.Condition.ZWEKS_percent;
                        }
                        else
                            n += 9;

                        // At this point n has reached 33 (4 leading cells, 1, 3, 2, 3, 8, 3 and
                        // 9), matching AdditionalColumnCount.
                        break;
                }

                // Masking replaces values in place after the row is complete, so each placeholder
                // is chosen by that cell's final type.
                if (block)
                {
                    ObfuscateRow(rowIn);
                }
                return rowIn;
            }
            // A key with no entry in the dictionary yields null instead of an array and does not
            // advance the demo counter.
            return null;
        }
    }
}
