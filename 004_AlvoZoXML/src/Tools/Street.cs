/*
 * Groups street sections into one street and summarizes the work status of all their parts for
 * display rows. GetRowValues and GetPercent each walk every section's StreetParts list and count
 * parts by StreetPartWorkingStatus. They turn those counts into a status and a percentage string.
 * Equality and hashing use only Layer and StreetKey, so the sections in the list do not affect
 * them. StreetSection and StreetPart hashes build on this one through their Parent links.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Shared.Core.Common;


namespace AlvoZo.XML.Tools {
    [ComVisible(false)]
    public class Street : List<StreetSection>, IEquatable<Street> {
        /// <summary>
        ///     hängt am Layer anstatt gestartet ...
        /// </summary>
        public RoadConditionSettings.LayerWrapper Layer;

        private string _streetKey;

        /// <summary>
        /// length only sets the list's initial capacity; the street starts with no sections and
        /// with Show true.
        /// </summary>
        public Street(string streetKey, int length) : base(length) {

            StreetKey = streetKey;
            Show = true;
        }

        public override bool Equals(object obj) {
            return Equals(obj as Street);
        }

        public string StreetKey {
            get { return _streetKey; }
            private set { _streetKey = value; }
        }

        public string StreetName {
            get {
                // The name comes from the first section only; an empty street gives an empty
                // string.
                if (Count <= 0)
                    return "";

                return base[0].StreetName;
            }
        }

        public string Percent {
            // Recomputed on every read by walking all parts of all sections.
            get { return GetPercent(); }
        }

        private bool _fShow;

        public bool Show { get { return _fShow; } set { _fShow = value; } }

        /// <returns>
        /// bool 			Show,
        /// string 			StreetKey,
        /// string 			StreetName,
        /// int 			Count,
        /// int 			PartCount,
        /// int 			PartCountStarted,
        /// int 			PartCountExtern,
        /// string 			Percent
        /// </returns>
        public object[] GetRowValues(out StreetPartWorkingStatus streetStatus, out float fPercent) {
            int iPartCount = 0;
            int iPartCountStarted = 0;
            int iPartCountExtern = 0;
            int iPartCountDone = 0;

            // Alle PartCount, PartCountStarted(MARKED_intern), PartCountExtern, PartCountDone summieren
            foreach (StreetSection streetSection in this) {
                foreach (StreetPart streetPart in streetSection.StreetParts) {
                    if (streetPart.Status == StreetPartWorkingStatus.MARKED_intern) {
                        iPartCountStarted++;
                    }

                    if (streetPart.Status == StreetPartWorkingStatus.MARKED_extern) {
                        iPartCountExtern++;
                    }

                    if (streetPart.Status == StreetPartWorkingStatus.DONE) {
                        iPartCountDone++;
                    }

                    iPartCount++;
                }
            }

            // Wenn Start beendet und sonst nichts gesetzt, setzen wir den Start
            if (iPartCountStarted > 0 && iPartCountExtern == 0) {
                streetStatus = StreetPartWorkingStatus.MARKED_intern;
            } else if (iPartCountExtern > 0 && iPartCountStarted > 0) {
                streetStatus = StreetPartWorkingStatus.MARKED_intern;
            } else if (iPartCountDone + iPartCountExtern == iPartCount) {
                streetStatus = StreetPartWorkingStatus.DONE;
            } else if (iPartCountExtern > 0 && iPartCountStarted == 0) {
                streetStatus = StreetPartWorkingStatus.MARKED_extern;
            } else {
                // sollten herausfallen!
                streetStatus = StreetPartWorkingStatus.TODO;
            }

            // Slot order must match the eight columns listed in the returns comment; the eighth
            // slot, the percent text, is filled after the calculation below.
            object[] objRet = new object[8];
            int iRetCount = 0;
            objRet[iRetCount++] = Show;
            objRet[iRetCount++] = StreetKey;
            objRet[iRetCount++] = StreetName;
            objRet[iRetCount++] = Count;
            objRet[iRetCount++] = iPartCount;
            objRet[iRetCount++] = iPartCountStarted;
            objRet[iRetCount++] = iPartCountExtern;

            // Started and extern parts count as progress just like DONE; e.g. 2 DONE, 1
            // MARKED_intern and 1 MARKED_extern out of 8 parts give 50.0f, and a street with no
            // parts gives 0 without dividing.
            fPercent = iPartCount > 0 ? 100.0f * (iPartCountDone + iPartCountStarted + iPartCountExtern) / iPartCount : 0;

            // Wenn wir wieder bei 0 obwohl schon was da ist setzen wir 1% ... sieht besser aus und stimmt vom Gefühl her eher :-)
            if (fPercent == 0 && iPartCountDone + iPartCountStarted + iPartCountExtern > 0) {
                fPercent = 1;
            }

            // The cast truncates, so 37.5f is shown as "37%" while the out value fPercent keeps
            // the fraction.
            int iPercent = (int) fPercent;
            objRet[iRetCount++] = iPercent + "%";

            return objRet;
        }

        private string GetPercent() {
            int iPartCountDone = 0;
            int iPartCount = 0;

            // Alle PartCount, PartCountStarted(MARKED_intern), PartCountExtern, PartCountDone summieren
            foreach (StreetSection streetSection in this) {
                foreach (StreetPart streetPart in streetSection.StreetParts) {
                    iPartCount++;
                    if (streetPart.Status != StreetPartWorkingStatus.TODO) {
                        iPartCountDone++;
                    }
                }
            }

            int iPercent = iPartCount > 0 ? (int) (100.0f * iPartCountDone / iPartCount) : 0;

            // Wenn wir wieder bei 0 obwohl schon was da ist setzen wir 1% ... sieht besser aus und stimmt vom Gefühl her eher :-)
            if (iPartCountDone > 0 && iPercent == 0) {
                iPercent = 1;
            }

            return iPercent + "%";
        }

        public bool Equals(Street other) {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Static object.Equals handles a null Layer or StreetKey on either side; the sections
            // themselves are not compared.
            return Equals(other.Layer, Layer) && Equals(other.StreetKey, StreetKey);
        }

        public override int GetHashCode() {
            unchecked {
                // Combines the same two fields Equals compares; unchecked lets the multiplication
                // wrap instead of throwing in checked builds. Changing Layer while the street sits
                // in a hash-based collection changes its hash.
                return ((Layer != null ? Layer.GetHashCode() : 0) * 397) ^ (StreetKey != null ? StreetKey.GetHashCode() : 0);
            }
        }
    }
}
