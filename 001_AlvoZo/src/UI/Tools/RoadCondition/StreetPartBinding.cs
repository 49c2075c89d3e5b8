using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using AlvoZo.XML.Tools;
using Shared;
using System.Collections;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Grid row adapter around a single StreetPart. Every value it shows or edits lives in that
    /// part or its Condition; the binding itself keeps only the row index, the screenshot summary
    /// text and the change-tracking flags.
    /// </summary>
    [ComVisible(false)]
    public class StreetPartBinding : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped part. It is set once in the constructor, and both Equals and GetHashCode are
        /// based on this reference.
        /// </summary>
        private readonly StreetPart _part;
        /// <summary>
        /// Row position given by the creator; it is stored only so that GetRowIdx can return it.
        /// </summary>
        private readonly int _rowIdx;
        /// <summary>
        /// True only while a PropertyChanged handler raised by Changed is running. During that time
        /// every Dirty overload returns false, so nested setter calls neither mark the row dirty
        /// nor raise events.
        /// </summary>
        private bool _bChanging;
        /// <summary>
        /// Sticky flag. The Dirty overloads set it on the first real change, and nothing in this
        /// class clears it again.
        /// </summary>
        private bool _bDirty;
        /// <summary>
        /// Optional hook that can veto the automatic switch to DONE in SetAutoStatus. When it is
        /// null, the switch is never vetoed.
        /// </summary>
        public IPartIsDone IsPartDone;

        /// <summary>
        /// Builds the clipboard text as "Name=Value;" pairs. The fixed condition fields come first,
        /// with numbers written in invariant culture so that SetCopyClipBoardValues can read them
        /// back. The extra attributes from _dicAttributes follow.
        /// </summary>
        public static string GetCopyClipBoardValues(StreetPartBinding partbin)
        {
            StringBuilder sb = new StringBuilder();
            StreetPart part = partbin.GetPart();
            sb.Append("Status=").Append(part.Status).Append(";");
            sb.Append("ZWAUN=").Append(part.Condition.ZWAUN.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWAUN_text=").Append(part.Condition.ZWAUN_text).Append(";");
            sb.Append("ZWRIS=").Append(part.Condition.ZWRIS.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWRIS_percent=").Append(part.Condition.ZWRIS_percent.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWFLI=").Append(part.Condition.ZWFLI.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWFLI_percent=").Append(part.Condition.ZWFLI_percent.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWOBS=").Append(part.Condition.ZWOBS.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWOBA=").Append(part.Condition.ZWOBA.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWOBS_percent=").Append(part.Condition.ZWOBS_percent.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWOBS_Ausbrueche=").Append(part.Condition.ZWOBS_Ausbrueche.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWSPT=").Append(part.Condition.ZWSPT.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWSPT_percent=").Append(part.Condition.ZWSPT_percent.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWENTW_L=").Append(part.Condition.ZWENTW_L.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWENTW_R=").Append(part.Condition.ZWENTW_R.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWHSU=").Append(part.Condition.ZWHSU.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWLQR=").Append(part.Condition.ZWLQR.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWLQR_meter=").Append(part.Condition.ZWLQR_meter.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWLQR_percent=").Append(part.Condition.ZWLQR_percent.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWBTE=").Append(part.Condition.ZWBTE.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWBTE_qmeter=").Append(part.Condition.ZWBTE_qmeter.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWBTE_percent=").Append(part.Condition.ZWBTE_percent.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWEKS=").Append(part.Condition.ZWEKS.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWEKS_meter=").Append(part.Condition.ZWEKS_meter.ToString(CultureInfo.InvariantCulture)).Append(";");
            sb.Append("ZWEKS_percent=").Append(part.Condition.ZWEKS_percent.ToString(CultureInfo.InvariantCulture)).Append(";");

            // Extra attributes are appended after the fixed fields. Entries with an empty key or
            // an empty value are left out, which matches the reader, since it never stores empty
            // values either.
            foreach (KeyValuePair<string, string> ext in part._dicAttributes)
            {
                if (!string.IsNullOrEmpty(ext.Key) && !string.IsNullOrEmpty(ext.Value))
                {
                    sb.Append(ext.Key + "=").Append(ext.Value).Append(";");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Applies clipboard text to every given row and returns true if at least one known field
        /// was set. The text is split on ';' and then on '=', and any piece that does not give
        /// exactly two parts is ignored. That covers the empty piece after the final ';' and any
        /// value that itself contains '='. Example: "ZWRIS=2.5;Foo=abc;" sets ZWRIS to 2.5 on each
        /// row and returns true, while Foo goes into each part's _dicAttributes.
        /// </summary>
        public static bool SetCopyClipBoardValues(string clipboard, IList<StreetPartBinding> parts)
        {
            bool bValuesWasSet = false;
            string[] attributes = clipboard.Split(';');
            foreach (var attr in attributes)
            {
                string[] NameAndValue = attr.Split('=');
                if (NameAndValue.Length == 2)
                {
                    // Status is the only field written through the binding setter, so it fires a
                    // change event. An unknown enum name throws inside Enum.Parse; the exception
                    // is swallowed and the entry is skipped.
                    if (NameAndValue[0] == "Status")
                    {
                        try
                        {
                            object enumValue = Enum.Parse(typeof(StreetPartWorkingStatus), NameAndValue[1]);
                            if (enumValue != null)
                            {
                                StreetPartWorkingStatus workStatus = (StreetPartWorkingStatus)enumValue;
                                foreach (StreetPartBinding part in parts)
                                {
                                    part.Status = workStatus;
                                }
                                bValuesWasSet = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (NameAndValue[0] == "ZWOBS_Ausbrueche")
                    {
                        // An entry whose text does not parse as a bool is dropped. No row is
                        // changed for it.
                        bool b;
                        if (bool.TryParse(NameAndValue[1], out b))
                        {
                            foreach (var part in parts)
                            {
                                part.GetPart().Condition.ZWOBS_Ausbrueche = b;
                            }
                            bValuesWasSet = true;
                        }
                    }
                    else if (NameAndValue[0] == "ZWAUN_text")
                    {
                        // These two fields are copied as raw text without any parsing, including
                        // an empty value.
                        foreach (var part in parts)
                        {
                            part.GetPart().Condition.ZWAUN_text = NameAndValue[1];
                        }
                        bValuesWasSet = true;
                    }
                    else if (NameAndValue[0] == "ZWHSU")
                    {
                        foreach (var part in parts)
                        {
                            part.GetPart().Condition.ZWHSU = NameAndValue[1];
                        }
                        bValuesWasSet = true;
                    }
                    else
                    {
                        // NumberStyles.Any also accepts group separators, so under invariant
                        // culture the text "1,5" reads as 15. The known numeric names below are
                        // written straight into Condition, which bypasses the binding setters:
                        // there is no dirty flag, no change event, no clearing of the other value
                        // group and no auto status.
                        double d;
                        if (double.TryParse(NameAndValue[1], NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                        {
                            switch (NameAndValue[0])
                            {
                                case "ZWAUN":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWAUN = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWRIS":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWRIS = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWRIS_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWRIS_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWFLI":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWFLI = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWFLI_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWFLI_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWOBS":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWOBS = new ZWOBS(d);
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWOBS_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWOBS_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWSPT":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWSPT = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWSPT_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWSPT_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWENTW_L":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWENTW_L = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWENTW_R":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWENTW_R = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWLQR":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWLQR = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWLQR_meter":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWLQR_meter = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWLQR_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWLQR_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWBTE":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWBTE = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWBTE_qmeter":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWBTE_qmeter = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWBTE_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWBTE_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWEKS":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWEKS = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWEKS_meter":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWEKS_meter = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                case "ZWEKS_percent":
                                    foreach (var part in parts)
                                    {
                                        part.GetPart().Condition.ZWEKS_percent = d;
                                    }
                                    bValuesWasSet = true;
                                    break;
                                // A numeric value under a name with no case here is kept as an
                                // extra attribute. It does not count toward the returned flag.
                                default:
                                    foreach (var part in parts)
                                    {
                                        if (!string.IsNullOrEmpty(NameAndValue[1]))
                                            part.GetPart()._dicAttributes[NameAndValue[0]] = NameAndValue[1];
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Text that is not numeric and not handled above also becomes an extra
                            // attribute. Empty values are skipped, so an existing attribute is
                            // never overwritten with nothing.
                            foreach (var part in parts)
                            {
                                if (!string.IsNullOrEmpty(NameAndValue[1]))
                                    part.GetPart()._dicAttributes[NameAndValue[0]] = NameAndValue[1];
                            }
                        }
                    }
                }
            }
            return bValuesWasSet;
        }

        /// <summary>
        /// Builds "street__section__part__nr.jpg" by going two parents up for the street name and
        /// one parent up for the section. For example, street "Main", section "2", part "A" and nr
        /// 0 give "Main__2__A__0.jpg".
        /// </summary>
        public static string GetScreenShotName(StreetPart part, int nr)
        {
            return part.Parent.Parent.StreetName + "__" + part.Parent.Section + "__" + part.Name + "__" + nr.ToString() + ".jpg";
        }

        public static string GetNextScreenShotName(StreetPart part)
        {
            // The next index is the current number of screenshots, and 0 when the list is null. So
            // a part with three shots gets index 3 for its next one.
            int nr = (part.ScreenShots != null) ? part.ScreenShots.Count : 0;
            string strFileName = GetScreenShotName(part, nr);
            return strFileName;
        }

        /// <summary>
        /// Builds the Screenshots summary right away. Because the part's own list is passed in,
        /// SetScreenShots makes no copy here.
        /// </summary>
        public StreetPartBinding(int rowIdx, StreetPart part)
        {
            _rowIdx = rowIdx;
            _part = part;
            SetScreenShots(part.ScreenShots);
        }

        public string PartName
        {
            get
            {
                return _part.Name;
            }
        }

        public StreetPartWorkingStatus Status
        {
            get
            {
                return _part.Status;
            }
            set
            {
                // Status is an enum, so this call uses the IConvertible overload, which compares
                // the underlying integer values.
                bool bFire = Dirty(_part.Status, value);
                _part.Status = value;
                Changed(bFire, "Status");
            }
        }
        /// <summary>
        /// Summary text for the grid, built by SetScreenShots. It stays null when the part had no
        /// screenshot list at construction.
        /// </summary>
        public string Screenshots { get; private set; }

        /// <summary>
        /// Combined column: returns ZWRIS only when the ZWLQR text is empty; otherwise it returns
        /// ZWLQR.
        /// </summary>
        public string ZW_RIS_LQR
        {
            get
            {
                if (ZWLQR == "")
                    return ZWRIS;
                return ZWLQR;
            }
        }

        /// <summary>
        /// Combined column: returns the ZWOBA text only when the ZWEKS text is empty; otherwise it
        /// returns ZWEKS.
        /// </summary>
        public string ZW_OBA_EKS
        {
            get
            {
                if (ZWEKS == "")
                    return ZWOBA.ToString();
                return ZWEKS;
            }
        }

        /// <summary>
        /// Combined column: returns ZWFLI only when the ZWBTE text is empty; otherwise it returns
        /// ZWBTE.
        /// </summary>
        public string ZW_FLI_BTE
        {
            get
            {
                if (ZWBTE == "")
                    return ZWFLI;
                return ZWBTE;
            }
        }

        public string ZWAUN
        {
            get
            {
                return _part.Condition.ZWAUN.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Null or empty text is stored as -1. Any other text must parse in invariant
                // culture, or double.Parse throws before anything is changed.
                double f = string.IsNullOrEmpty(value) ? -1 : double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWAUN, f);
                _part.Condition.ZWAUN = f;
                // Editing any value drops a manual ConditionValueOverwrite. The value written here
                // then takes effect in the part's condition again.
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWAUN");
                SetAutoStatus(bFire);
            }
        }

        public string ZWRIS
        {
            get
            {
                return _part.Condition.ZWRIS.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWRIS, f);
                // A real, non -1 value here resets the other group to -1. Those nested setters
                // receive -1, so they do not cross-clear again, and the recursion stops after one
                // level.
                if (bFire && f != -1)
                {
                    ZWLQR = ZWEKS = ZWBTE = (-1).ToString();
                }
                _part.Condition.ZWRIS = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWRIS");
                SetAutoStatus(bFire);
            }
        }

        public string ZWLQR
        {
            get
            {
                return _part.Condition.ZWLQR.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWLQR, f);
                if (bFire && f != -1)
                {
                    // Resets the first group (ZWRIS, ZWFLI, ZWOBS) to -1. The nested ZWRIS and
                    // ZWFLI setters receive -1, so they do not reset this group in turn.
                    ZWRIS = ZWFLI = (-1).ToString();
                    ZWOBS = new ZWOBSstr((-1).ToString());
                }
                _part.Condition.ZWLQR = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWLQR");
                SetAutoStatus(bFire);
            }
        }

        public string ZWFLI
        {
            get
            {
                return _part.Condition.ZWFLI.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWFLI, f);
                // Same cross-clearing as ZWRIS: a new non -1 value resets ZWLQR, ZWEKS and ZWBTE
                // to -1.
                if (bFire && f != -1)
                {
                    ZWLQR = ZWEKS = ZWBTE = (-1).ToString();
                }
                _part.Condition.ZWFLI = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWFLI");
                SetAutoStatus(bFire);
            }
        }

        public string ZWBTE
        {
            get
            {
                return _part.Condition.ZWBTE.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWBTE, f);
                // ZWBTE belongs to the same group as ZWLQR and ZWEKS, so a real value here resets
                // ZWRIS, ZWFLI and ZWOBS.
                if (bFire && f != -1)
                {
                    ZWRIS = ZWFLI = (-1).ToString();
                    ZWOBS = new ZWOBSstr((-1).ToString());
                }
                _part.Condition.ZWBTE = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWBTE");
                SetAutoStatus(bFire);
            }
        }

        /// <summary>
        /// Write-only property. It parses the wrapper's text, compares it with the stored ZWOBS.d
        /// and replaces the stored ZWOBS with a new instance.
        /// </summary>
        public ZWOBSstr ZWOBS
        {
            set
            {
                double f = double.Parse(value.s, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWOBS.d, f);
                // Belongs to the same group as ZWRIS and ZWFLI, so a real value resets ZWLQR,
                // ZWEKS and ZWBTE to -1.
                if (bFire && f != -1)
                {
                    ZWLQR = ZWEKS = ZWBTE = (-1).ToString();
                }
                _part.Condition.ZWOBS = new ZWOBS(f);
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWOBS");
                SetAutoStatus(bFire);
            }
        }

        public ZWOBAstr ZWOBA
        {
            get
            {
                // Returns the stored ZWOBA as invariant text, wrapped in a ZWOBAstr.
                var f = _part.Condition.ZWOBA;
                return new ZWOBAstr(f.ToString(CultureInfo.InvariantCulture));
            }
            set
            {
                double f = double.Parse(value.s, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWOBS.d, f);
                if (bFire && f != -1)
                {
                    ZWLQR = ZWEKS = ZWBTE = (-1).ToString();
                }
                _part.Condition.ConditionValueOverwrite = null;
                Changed(true, "ZWOBS");
                SetAutoStatus(bFire);
            }
        }

        public string ZWEKS
        {
            get
            {
                return _part.Condition.ZWEKS.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWEKS, f);
                // ZWEKS belongs to the same group as ZWLQR and ZWBTE, so a real value here resets
                // ZWRIS, ZWFLI and ZWOBS to -1.
                if (bFire && f != -1)
                {
                    ZWRIS = ZWFLI = (-1).ToString();
                    ZWOBS = new ZWOBSstr((-1).ToString());
                }
                _part.Condition.ZWEKS = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWEKS");
                SetAutoStatus(bFire);
            }
        }

        public string ZWSPT
        {
            get
            {
                return _part.Condition.ZWSPT.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // ZWSPT, ZWENTW_L and ZWENTW_R belong to neither value group, so setting them
                // clears nothing else.
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWSPT, f);
                _part.Condition.ZWSPT = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWSPT");
                SetAutoStatus(bFire);
            }
        }


        public string ZWENTW_L
        {
            get
            {
                return _part.Condition.ZWENTW_L.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWENTW_L, f);
                _part.Condition.ZWENTW_L = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWENTW_L");
                SetAutoStatus(bFire);
            }
        }

        public string ZWENTW_R
        {
            get
            {
                return _part.Condition.ZWENTW_R.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                double f = double.Parse(value, CultureInfo.InvariantCulture);
                bool bFire = Dirty(_part.Condition.ZWENTW_R, f);
                _part.Condition.ZWENTW_R = f;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWENTW_R");
                SetAutoStatus(bFire);
            }
        }

        public string ZWHSU
        {
            get
            {
                return _part.Condition.ZWHSU;
            }
            set
            {
                string val = value;
                // A text value, compared with the string overload of Dirty by ordinal equality.
                // Null is allowed.
                bool bFire = Dirty(_part.Condition.ZWHSU, val);
                _part.Condition.ZWHSU = val;
                _part.Condition.ConditionValueOverwrite = null;
                Changed(bFire, "ZWHSU");
                SetAutoStatus(bFire);
            }
        }


        /// <summary>
        /// Returns the condition's _oldConditionValue text unchanged.
        /// </summary>
        public string Condition1
        {
            get
            {
                return _part.Condition._oldConditionValue;
            }
        }

        /// <summary>
        /// The name of the property that shows the part's condition value.
        /// </summary>
        internal const string _partConditionProperty = nameof(Condition2);

        /// <summary>
        /// Read-only. Its formatting is driven by AP9Parameter.Digits, and it is always written in
        /// invariant culture.
        /// </summary>
        public string Condition2
        {
            get
            {
                return _part.Condition.ConditionValue.ToString("f" + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
            }
        }

        public bool Renovated
        {
            get
            {
                return _part.Condition.Renovated;
            }
        }

        public double? ConditionValueOverwrite
        {
            get
            {
                return _part.Condition.ConditionValueOverwrite;
            }
            set
            {
                _part.Condition.ConditionValueOverwrite = value;
                SetAutoStatus(true);
            }
        }

        /// <summary>
        /// Overload used for enums such as Status. Values count as different only when their Int32
        /// conversions differ. A difference seen while _bChanging is set is ignored and reported as
        /// no change.
        /// </summary>
        private bool Dirty(IConvertible a, IConvertible b)
        {
            if (Convert.ToInt32(a) != Convert.ToInt32(b))
            {
                if (!_bChanging)
                {
                    _bDirty = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact double comparison. For example, 2.5 against 2.50 parsed from text counts as
        /// unchanged, so no event fires.
        /// </summary>
        private bool Dirty(double a, double b)
        {
            if (a != b)
            {
                if (!_bChanging)
                {
                    _bDirty = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ordinal string comparison, in which null and "" are different values.
        /// </summary>
        private bool Dirty(string a, string b)
        {
            if (a != b)
            {
                if (!_bChanging)
                {
                    _bDirty = true;
                    return true;
                }
            }
            return false;
        }

        public bool IsDirty()
        {
            return _bDirty;
        }

        public StreetPart GetPart()
        {
            return _part;
        }

        public int GetRowIdx()
        {
            return _rowIdx;
        }

        /// <summary>
        /// Resets every value through its setter, so the dirty flag, change events and auto status
        /// all run. After that, the condition object clears its own values.
        /// </summary>
        public void ClearValues()
        {
            ZWBTE = ZWEKS = ZWLQR = ZWAUN = ZWFLI = ZWRIS = ZWSPT = ZWENTW_L = ZWENTW_R = ZWAUN = "";
            ZWHSU = null;
            ZWOBS = new ZWOBSstr("");
            _part.Condition.ClearValues();
        }

        /// <summary>
        /// Builds the summary "List has N Screenshots:" followed by the file names without folders,
        /// joined by ';'. For example, two paths ending in x.jpg and y.jpg give "List has 2
        /// Screenshots:x.jpg;y.jpg". A null list leaves everything unchanged, and an empty list
        /// gives "".
        /// </summary>
        public void SetScreenShots(IList<string> screenShots)
        {
            if (screenShots == null)
                return;
            StringBuilder sb = new StringBuilder();
            int ctrNames = 0;
            foreach (string screenshot in screenShots)
            {
                // The header is written before the first name, and a ';' goes before every later
                // name.
                if (ctrNames++ > 0)
                    sb.Append(';');
                else
                    sb.Append("List has ").Append(screenShots.Count).Append(" Screenshots:");
                sb.Append(Path.GetFileName(screenshot));
            }
            this.Screenshots = sb.ToString();
            // The check compares references. When a different list is passed in, the part gets its
            // own copy, so later changes to the caller's list do not reach the part.
            if (screenShots != _part.ScreenShots)
            {
                _part.ScreenShots = new List<string>(screenShots);
            }
        }

        /// <summary>
        /// b tells whether the edit that triggered this call changed a value, and it is passed on
        /// to the IsPartDone hook. Setting Status below goes through its setter, so the row is
        /// marked dirty and a "Status" event is raised.
        /// </summary>
        private void SetAutoStatus(bool b)
        {
            // Status is only raised automatically from TODO. A status set by hand, or one
            // already reached, is never changed here.
            if (this.Status == StreetPartWorkingStatus.TODO)
            {
                // A manual overwrite alone is enough to finish the part.
                if (ConditionValueOverwrite != null)
                {
                    if (IsPartDone != null && !IsPartDone.IsPartDone(_part, b))
                        return;
                    Status = StreetPartWorkingStatus.DONE;
                }
                else if (!string.IsNullOrEmpty(ZWAUN) && ZWAUN != "" && !string.IsNullOrEmpty(ZWSPT) && ZWSPT != "" &&
                  !string.IsNullOrEmpty(ZWRIS) && ZWRIS != "" && !string.IsNullOrEmpty(ZWOBA.s) && ZWOBA.s != "" &&
                  !string.IsNullOrEmpty(ZWFLI) && ZWFLI != "")
                {
                    if (IsPartDone != null && !IsPartDone.IsPartDone(_part, b))
                        return;
                    Status = StreetPartWorkingStatus.DONE;
                }
                else if (!string.IsNullOrEmpty(ZWAUN) && ZWAUN != "" && !string.IsNullOrEmpty(ZWSPT) && ZWSPT != "" &&
                   !string.IsNullOrEmpty(ZWLQR) && ZWLQR != "" && !string.IsNullOrEmpty(ZWEKS) && ZWEKS != "" &&
                   !string.IsNullOrEmpty(ZWBTE) && ZWBTE != "")
                {
                    if (IsPartDone != null && !IsPartDone.IsPartDone(_part, b))
                        return;
                    Status = StreetPartWorkingStatus.DONE;
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when the value changed and no handler is already running.
        /// While the handler runs, _bChanging is set, so any setter called by the handler neither
        /// marks the row dirty nor fires again.
        /// </summary>
        private void Changed(bool bFire, string propName)
        {
            if (!_bChanging & bFire)
            {
                if (PropertyChanged != null)
                {
                    _bChanging = true;
                    try
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propName));
                    }
                    finally
                    {
                        // The finally block resets the guard even when a handler throws, so later
                        // edits are still tracked.
                        _bChanging = false;
                    }
                }
            }
            _bChanging = false;
        }

        /// <summary>
        /// Two bindings are equal when they wrap the same StreetPart instance, whatever their row
        /// indexes are.
        /// </summary>
        public bool Equals(StreetPartBinding obj)
        {
            // If parameter is null, return false.
            if ((object)obj == null)
            {
                return false;
            }
            StreetPart objPart = obj.GetPart();
            bool bEqual = objPart == _part;
            return bEqual;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StreetPartBinding);
        }

        /// <summary>
        /// Raised by Changed for value edits and by FirePropertyChanged on request.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Unlike Changed, this raises the event without setting _bChanging. Setters called from
        /// its handlers are therefore still tracked and can fire their own events.
        /// </summary>
        public void FirePropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propName));
                }
            }
        }

        // must be override because of Equals override.
        public override int GetHashCode()
        {
            // Uses the wrapped part's hash, which keeps it consistent with Equals comparing part
            // references.
            if (_part != null)
                return _part.GetHashCode();
            return 0;
        }
    }
}
