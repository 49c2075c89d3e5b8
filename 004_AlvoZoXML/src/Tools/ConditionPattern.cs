/*
 * Holds a named, XML-persisted set of condition values in two groups: asphalt values (ZWFLI,
 * ZWOBS, ZWRIS percentages) and cement values (ZWBTE, ZWEKS, ZWLQR meters and percentages), with
 * -1 meaning not set. Assigning a new value other than -1 to one group calls SetIsBeton, which
 * flips IsBeton and clears the other group. Save writes the pattern to "<Name>.xml" and, when
 * extra attributes exist, writes the dictionary to "<Name>Attributes.xml" through a second
 * serializer. Load reverses this and reads the second file only when the stored Attributes text is
 * the "[...]" placeholder.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using AlvoZo.Shared;
using System.IO;
using System.Runtime.InteropServices;
using AlvoZo.NET;


namespace AlvoZo.XML.Tools
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.renrodor.de/ROADCONDITION_CONFIGURATION", IsNullable = false)]
    [ComVisible(false)]
    [XmlType(AnonymousType = true,Namespace = "http://www.renrodor.de/ROADCONDITION_CONFIGURATION")]
    public class ConditionPattern : IComparer<ConditionPattern>
    {
        /// <summary>
        /// Wraps the attribute dictionary so it can be written as its own object by the second
        /// serializer, because XmlSerializer cannot serialize a Dictionary.
        /// </summary>
        [Serializable]
        public class ConditionPatternAtt
        {
            private Dictionary<string, string> attributes;
            public ConditionPatternAtt()
            {
                this.attributes = new Dictionary<string, string>();
            }
            public Dictionary<string, string> Attributes
            {
                get { return this.attributes; }
                set { this.attributes = value; }
            }
        }
        /// <summary>
        /// Kept out of the main XML file; Save and Load move it through the separate attributes
        /// file instead.
        /// </summary>
        [XmlIgnore]
        public ConditionPatternAtt ConditionPatternAttributes;

        /// <summary>
        /// Every percentage and meter field uses -1 as "not set", and the setters treat -1 as a
        /// clear that never switches the surface type.
        /// </summary>
        private double _zwfliPercent;
        private double _zwobsPercent;
        private double _zwrisPercent;
        private double _zwsptPercent;


        // Overwrite the ConditionValue to set a specific condition value instead of calculating one from the percentages!
        private double? _ConditionValueOverwrite;

        private double _zwbteQMeter;
        private double _zwbtePercent;

        private double _zweksMeter;
        private double _zweksPercent;

        private double _zwlqrMeter;
        private double _zwlqrPercent;


        /// <summary>
        /// Raw text of the serialized Attributes element; after Load it is "[...]" when a companion
        /// attributes file was written.
        /// </summary>
        private string _attributes;

        [XmlIgnore]
        public Dictionary<string, string> _dicAttributes
        {
            get { return this.ConditionPatternAttributes.Attributes; }
        }
        /// <summary>
        /// This string is what XmlSerializer stores. With dictionary entries it is always "[...]"
        /// so Load knows to read the companion file. Otherwise a stored placeholder is dropped, so
        /// an empty dictionary never points Load at a stale file. Example: 2 entries give "[...]";
        /// no entries with _attributes "[...]" give "".
        /// </summary>
        public string Attributes
        {
            get
            {
                if (this._dicAttributes.Count > 0)
                {
                    return "[...]";
                }
                else if (!string.IsNullOrEmpty(this._attributes) && this._attributes != "[...]")
                {
                    return this._attributes;
                }
                return "";
            }
            set { this._attributes = value; }
        }

        /// <summary>
        /// Not saved; after Load it comes back only through the setters. The deserializer assigns
        /// the stored values, and any changed cement value other than -1 sets it again.
        /// </summary>
        [XmlIgnore]
        public bool IsBeton { get; set; }

        /// <summary>
        /// Starts every value field at -1 and creates an empty attribute container, so
        /// _dicAttributes can be used right away.
        /// </summary>
        protected ConditionPattern()
        {
            //Reset the values to not set
            _zwfliPercent = -1;
            _zwobsPercent = -1;
            _zwrisPercent = -1;
            _zwsptPercent = -1;

            _zwbteQMeter = -1;
            _zwbtePercent = -1;

            _zweksMeter = -1;
            _zweksPercent = -1;

            _zwlqrMeter = -1;
            _zwlqrPercent = -1;

            this.ConditionPatternAttributes = new ConditionPatternAtt();
        }

        /// <summary>
        /// The asphalt values are copied before the cement values. Any cement value other than -1
        /// calls SetIsBeton(true) and wipes the asphalt fields copied just before, so a Condition
        /// carrying both groups ends up as cement. A null c throws at the first read.
        /// </summary>
        public ConditionPattern(string name, StreetPartWorkingStatus status, Dictionary<string, string> dicAttributes, Condition c)
            : this()
        {
            this.Name = name;

            this.ZWAUN = c.ZWAUN;

            this.ZWSPT_percent = c.ZWSPT_percent;

            this.ZWRIS_percent = c.ZWRIS_percent;

            this.ZWFLI_percent = c.ZWFLI_percent;

            this.ZWOBS_Ausbrueche = c.ZWOBS_Ausbrueche;
            this.ZWOBS_percent = c.ZWOBS_percent;

            this.ZWBTE_qmeter = c.ZWBTE_qmeter;
            this.ZWBTE_percent = c.ZWBTE_percent;

            this.ZWEKS_meter = c.ZWEKS_meter;
            this.ZWEKS_percent = c.ZWEKS_percent;

            this.ZWLQR_meter = c.ZWLQR_meter;
            this.ZWLQR_percent = c.ZWLQR_percent;

            this.Status = status;
            // A null dictionary is accepted; entries are copied one by one, so later changes to
            // the caller's dictionary do not reach this pattern.
            if (dicAttributes != null)
            {
                foreach (KeyValuePair<string, string> kvp in dicAttributes)
                {
                    this._dicAttributes[kvp.Key] = kvp.Value;
                }
            }
            this.ConditionValueOverwrite = c.ConditionValueOverwrite;
        }

        public string Name { get; set; }
        public StreetPartWorkingStatus? Status { get; set; }

        public double ZWAUN { get; set; }
        public double ZWSPT_percent
        {
            get { return _zwsptPercent; }
            set { _zwsptPercent = value; }
        }

        /// <summary>
        /// Clears only the opposite group; ZWAUN, ZWSPT_percent and ZWOBS_Ausbrueche are never
        /// touched. Example: ZWRIS_percent 20, then ZWEKS_meter = 5 gives IsBeton true and
        /// ZWRIS_percent -1.
        /// </summary>
        private void SetIsBeton(bool bIsBeton)
        {
            this.IsBeton = bIsBeton;
            if (bIsBeton)
            {
                _zwfliPercent = _zwobsPercent = _zwrisPercent = -1;
            }
            else
            {
                _zwbteQMeter = _zwbtePercent = _zweksMeter = _zweksPercent = _zwlqrMeter = _zwlqrPercent = -1;
            }
        }

        /// <summary>
        /// ZWRIS with percent parameter - For asphalt areas
        /// </summary>
        public double ZWRIS_percent
        {
            get { return _zwrisPercent; }
            set
            {
                // Re-assigning the current value or assigning -1 leaves the surface type alone;
                // only a new real value moves the pattern to asphalt and clears the cement values.
                if ((value != _zwrisPercent) && (value != -1))
                {
                    SetIsBeton(false);
                }
                _zwrisPercent = value;
            }
        }

        /// <summary>
        /// ZWFLI with percent parameter - For asphalt areas
        /// </summary>
        public double ZWFLI_percent
        {
            get { return _zwfliPercent; }
            set
            {
                if ((value != _zwfliPercent) && (value != -1))
                {
                    SetIsBeton(false);
                }
                _zwfliPercent = value;
            }
        }

        /// <summary>
        /// ZWOBS with Ausbrueche boolean parameter - For asphalt areas
        /// </summary>
        public bool ZWOBS_Ausbrueche
        {
            get; set;
        }

        /// <summary>
        /// ZWOBS with percent parameter - For asphalt areas
        /// </summary>
        public double ZWOBS_percent
        {
            get { return _zwobsPercent; }
            set
            {
                if ((value != _zwobsPercent) && (value != -1))
                {
                    SetIsBeton(false);
                }
                _zwobsPercent = value;
            }
        }
        /// <summary>
        /// ZWLQR with meter parameter - For cement areas
        /// </summary>
        public double ZWLQR_meter
        {
            get { return _zwlqrMeter; }
            set
            {
                // Same rule on the cement side: a new value other than -1 sets IsBeton and resets
                // ZWFLI, ZWOBS and ZWRIS to -1.
                if ((value != _zwlqrMeter) && (value != -1))
                {
                    SetIsBeton(true);
                }
                _zwlqrMeter = value;
            }
        }
        /// <summary>
        /// ZWLQR with percent parameter - For cement areas
        /// </summary>
        public double ZWLQR_percent
        {
            get { return _zwlqrPercent; }
            set
            {
                if ((value != _zwlqrPercent) && (value != -1))
                {
                    SetIsBeton(true);
                }
                _zwlqrPercent = value;
            }
        }

        /// <summary>
        /// ZWEKS with meter parameter - For cement areas
        /// </summary>
        public double ZWEKS_meter
        {
            get { return _zweksMeter; }
            set
            {
                if ((value != _zweksMeter) && (value != -1))
                {
                    SetIsBeton(true);
                }
                _zweksMeter = value;
            }
        }
        /// <summary>
        /// ZWEKS with percent parameter - For cement areas
        /// </summary>
        public double ZWEKS_percent
        {
            get { return _zweksPercent; }
            set
            {
                if ((value != _zweksPercent) && (value != -1))
                {
                    SetIsBeton(true);
                }
                _zweksPercent = value;
            }
        }
        /// <summary>
        /// ZWBTE with square-meter parameter - For cement areas
        /// </summary>
        public double ZWBTE_qmeter
        {
            get { return _zwbteQMeter; }
            set
            {
                if ((value != _zwbteQMeter) && (value != -1))
                {
                    SetIsBeton(true);
                }
                _zwbteQMeter = value;
            }
        }
        /// <summary>
        /// ZWBTE with percent parameter - For cement areas
        /// </summary>
        public double ZWBTE_percent
        {
            get { return _zwbtePercent; }
            set
            {
                if ((value != _zwbtePercent) && (value != -1))
                {
                    SetIsBeton(true);
                }
                _zwbtePercent = value;
            }
        }

        /// <summary>
        /// Overwrite the ConditionValue to set a specific condition value instead of calculating one from the percentages!
        /// </summary>
        public double? ConditionValueOverwrite
        {
            get { return _ConditionValueOverwrite; }
            set { _ConditionValueOverwrite = value; }
        }

        /// <summary>
        /// Orders by Name with the default culture-aware string comparer; a null Name sorts first,
        /// while a null x or y throws.
        /// </summary>
        public int Compare(ConditionPattern x, ConditionPattern y)
        {
            return Comparer<string>.Default.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Shows the attribute count when there is one, e.g. "Cracks [3]" for a pattern named
        /// Cracks with three attributes.
        /// </summary>
        public override string ToString()
        {
            if (_dicAttributes.Count == 0)
            {
                return this.Name;
            }
            else
            {
                return this.Name + " [" + _dicAttributes.Count + "]";
            }
        }

        public void Save(string strDirectory)
        {
            if (!Directory.Exists(strDirectory))
            {
                Directory.CreateDirectory(strDirectory);
            }
            // FileMode.Create overwrites an existing file of the same name; Name is used as the
            // file name unchanged.
            using (FileStream fs = new FileStream(Path.Combine(strDirectory, this.Name + ".xml"), FileMode.Create))
            {
                XmlSerializer x = new XmlSerializer(typeof(ConditionPattern));
                x.Serialize(fs, this);
            }

            // The companion file is written only for a non-empty dictionary. An older companion
            // file is left in place but is not read back, because Attributes then serializes
            // without the placeholder.
            if (this._dicAttributes.Count > 0)
            {
                try
                {
                    string strAttPath = Path.Combine(strDirectory, this.Name + "Attributes" + ".xml");
                    using (Yaowi.Common.Serialization.XmlSerializer xs = new Yaowi.Common.Serialization.XmlSerializer())
                    {
                        xs.SerializationIgnoredAttributeType = typeof(System.Xml.Serialization.XmlIgnoreAttribute);
                        xs.Serialize(this.ConditionPatternAttributes, strAttPath);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Any failure, such as a missing file or malformed XML, is swallowed and yields null, so
        /// callers must check the result.
        /// </summary>
        public static ConditionPattern Load(String strPath)
        {
            try
            {
                ConditionPattern cp;
                using (var stream = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var serializer = new XmlSerializer(typeof(ConditionPattern));
                    cp = (ConditionPattern)serializer.Deserialize(stream);
                }
                // The file name wins over any stored Name, so renaming the file renames the
                // pattern, and a later Save uses the new name.
                cp.Name = Path.GetFileNameWithoutExtension(strPath);
                // Built from the pattern file's name, e.g. "Cracks.xml" in a folder gives
                // "CrackAttributes.xml" beside it as "CracksAttributes.xml", matching the path
                // Save uses.
                string strAttPath = Path.Combine(Path.GetDirectoryName(strPath), Path.GetFileNameWithoutExtension(strPath) + "Attributes" + ".xml");
                if (cp._attributes == "[...]" && File.Exists(strAttPath))
                {
                    using (Yaowi.Common.Serialization.XmlDeserializer de = new Yaowi.Common.Serialization.XmlDeserializer())
                    {
                        object obj = de.Deserialize(strAttPath);
                        // Any other object type is ignored and leaves the empty container from the
                        // constructor.
                        if (obj is ConditionPatternAtt)
                        {
                            cp.ConditionPatternAttributes = (ConditionPatternAtt)obj;
                        }
                    }
                }
                return cp;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
