/*
 * Represents one section of a street read from its own XML file, holding its StreetParts list and
 * linking up to its Street through Parent. Load deserializes a file, links every part to the new
 * section and records the file path. Parent is left for the caller to set, and Layer throws until
 * it is. GetRowValues derives a display row and a section status from the part statuses by the
 * same rules Street applies across all its sections. Clone deep-copies the parts but keeps the
 * same Parent street.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Shared.Core.Common;


namespace AlvoZo.XML.Tools {
    [Serializable]
    [XmlRoot(Namespace = "http://www.roadsurvey.example/ROADCONDITION_STREETSECTION", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.roadsurvey.example/ROADCONDITION_STREETSECTION")]
    [ComVisible(false)]
    public class StreetSection : IEquatable<StreetSection> {
        /// <summary>
        ///     Parent Richtung Street-Sektion!
        ///     ins StreetPart wird von hier die jeweilige Parent gesetzt ...
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public Street Parent;

        /// <summary>
        /// ThreadStatic gives each thread its own field, created lazily in Load on first use there;
        /// the field has no initializer because one would run on a single thread only.
        /// </summary>
        [ThreadStatic]
        public static XmlSerializer serializer;

        /// <summary>
        /// XmlIgnore with a private setter, so only Load sets it, after a successful read.
        /// </summary>
        private string _path;

        private string _strStreetName;

        private string _strSection;
        /// <summary>
        /// Null after the parameterless constructor; Load and GetRowValues iterate it without a
        /// null check, while Clone checks for null.
        /// </summary>
        private List<StreetPart> _streetParts;

        private bool _fShow;

        public RoadConditionSettings.LayerWrapper Layer { get { return Parent.Layer; } }

        public StreetSection() {
            Show = true;
        }

        public override bool Equals(object obj) {
            return Equals(obj as StreetSection);
        }

        [XmlIgnore]
        public string Path {
            get { return _path; }
            private set { _path = value; }
        }

        public string StreetName {
            get { return _strStreetName; }
            set { _strStreetName = value; }
        }

        public string Section {
            get { return _strSection; }
            set { _strSection = value; }
        }

        public List<StreetPart> StreetParts {
            get { return _streetParts; }
            set { _streetParts = value; }
        }

        public bool Show { get { return _fShow; } set { _fShow = value; } }

        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types")]
        public static StreetSection Load(string strPath) {
            StreetSection streetSectionRet;
            try {
                // FileMode.Open requires an existing file and throws otherwise; the stream is
                // closed before the parts are processed.
                using (FileStream streamXML = new FileStream(strPath, FileMode.Open)) {
                    if (serializer is null)
                        serializer = new XmlSerializer(typeof(StreetSection));

                    streetSectionRet = (StreetSection) serializer.Deserialize(streamXML);
                }
                // Parent is XmlIgnore, so deserialized parts come back unlinked; this loop
                // restores the link that StreetPart.Layer, Equals and GetHashCode read.
                foreach (StreetPart streetPart in streetSectionRet.StreetParts) {
                    streetPart.Parent = streetSectionRet;
                    if (streetPart.Condition != null)
                        streetPart.Condition.TryRepair();
                }
                streetSectionRet.Path = strPath;
            } catch (Exception) {
                if (Debugger.IsAttached)
                    Debugger.Break();

                throw;
            }
            return streetSectionRet;
        }

        public StreetSection Clone() {
            // MemberwiseClone keeps Parent and the strings; the part list is rebuilt so edits to
            // cloned parts leave the original untouched, though each cloned part has Parent null
            // and is not linked to the new section.
            StreetSection dbRet = (StreetSection) MemberwiseClone();

            if (StreetParts != null) {
                dbRet.StreetParts = new List<StreetPart>(StreetParts.Count);
                foreach (StreetPart dbStreetPart in StreetParts)
                    dbRet.StreetParts.Add(dbStreetPart.Clone());
            }
            return dbRet;
        }

        public object[] GetRowValues(out StreetPartWorkingStatus secStatus) {
            int iPartCountDone = 0;
            int iPartCountStarted = 0;
            int iPartCountExtern = 0;

            // Alle PartCount, PartCountStarted(MARKED_intern), PartCountExtern, PartCountDone summieren
            foreach (StreetPart streetPart in StreetParts) {
                if (streetPart.Status == StreetPartWorkingStatus.MARKED_intern) {
                    iPartCountStarted++;
                } else if (streetPart.Status == StreetPartWorkingStatus.MARKED_extern) {
                    iPartCountExtern++;
                } else if (streetPart.Status == StreetPartWorkingStatus.DONE) {
                    iPartCountDone++;
                }
            }

            // Wenn Start beendet und sonst nichts gesetzt, setzen wir den Start
            if (iPartCountStarted > 0 && iPartCountExtern == 0) {
                secStatus = StreetPartWorkingStatus.MARKED_intern;
            } else if (iPartCountExtern > 0 && iPartCountStarted > 0) {
                secStatus = StreetPartWorkingStatus.MARKED_intern;
            } else if (iPartCountDone + iPartCountExtern == StreetParts.Count) {
                secStatus = StreetPartWorkingStatus.DONE;
            } else if (iPartCountExtern > 0 && iPartCountStarted == 0) {
                secStatus = StreetPartWorkingStatus.MARKED_extern;
            } else {
                // sollten herausfallen!
                secStatus = StreetPartWorkingStatus.TODO;
            }

            // Six slots: Show, Section, part count, started count, extern count and percent.
            object[] objRet = new object[6];
            int iRetCount = 0;
            objRet[iRetCount++] = Show;
            objRet[iRetCount++] = Section;
            objRet[iRetCount++] = StreetParts.Count;
            objRet[iRetCount++] = iPartCountStarted;
            objRet[iRetCount++] = iPartCountExtern;

            int iPercent = 0;

            // The guard avoids dividing by zero, so an empty section shows "0%". E.g. 1 started
            // part out of 150 gives 0.67, which truncates to 0 and is raised to 1.
            if (StreetParts.Count > 0) {
                iPercent = (int) (100.0f * (iPartCountDone + iPartCountStarted + iPartCountExtern) / StreetParts.Count);

                // Wenn wir wieder bei 0 obwohl schon was da ist setzen wir 1% ... sieht besser aus und stimmt vom Gefühl her eher :-)
                if (iPartCountDone + iPartCountStarted + iPartCountExtern > 0 && iPercent == 0) {
                    iPercent = 1;
                }
            }

            // The percent goes out as both the text "37%" and the integer 37 in one object.
            objRet[iRetCount++] = new TaggedObjectSortByTag<string, int>(iPercent + "%", iPercent);
            return objRet;
        }

        public bool Equals(StreetSection other) {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Equality needs an equal Parent street plus the same StreetName and Section; Path and
            // the parts are not compared.
            return Equals(other.Parent, Parent) && Equals(other.StreetName, StreetName) && Equals(other.Section, Section);
        }

        public override int GetHashCode() {
            unchecked {
                // Section is left out of the hash, which keeps equal sections hashing alike but
                // gives all sections with the same street and name one hash.
                return ((Parent != null ? Parent.GetHashCode() : 0) * 397) ^ (StreetName != null ? StreetName.GetHashCode() : 0);
            }
        }
    }
}
