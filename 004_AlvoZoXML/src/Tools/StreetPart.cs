/*
 * Holds one piece of a street section: its name, work status, screenshot list, last-edit data,
 * condition and visibility, written and read through XmlSerializer. The links Parent and Overlay
 * and the key PK_UID are excluded from serialization, so after loading they must be set from
 * outside, as StreetSection.Load does for Parent. Equality and hashing combine Parent with PK_UID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Shared.Core.Common;


namespace AlvoZo.XML.Tools {
    [Serializable]
    [XmlType(AnonymousType = true)]
    [ComVisible(false)]
    public class StreetPart : IEquatable<StreetPart> {

        /// <summary>
        ///     da soll dann der CrossRef mit der Location gelten ...
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public object Overlay;

        /// <summary>
        ///     Parent Richtung Street-SCHNITT!
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public StreetSection Parent;

        [NonSerialized]
        [XmlIgnore]
        public int PK_UID;

        private string _strName;

        private StreetPartWorkingStatus _status;

        private List<string> _strScreenShots;

        private DateTime _dtLastEdited;

        private string _strLastEditedUser;

        private Condition _condition;

        private bool _fShow;

        /// <summary>
        /// XmlIgnore keeps the attributes out of the XML; readonly keeps the same dictionary
        /// instance for the object's lifetime.
        /// </summary>
        [XmlIgnore]
        public readonly Dictionary<string, string> _dicAttributes;

        /// <summary>
        /// Reads through Parent to the section and then to its street; throws when Parent is null,
        /// as on parts returned by Clone.
        /// </summary>
        [XmlIgnore]
        public RoadConditionSettings.LayerWrapper Layer { get { return Parent.Layer; } }

        /// <summary>
        /// Sets PK_UID to -1 and starts the part with an empty attribute dictionary, an empty
        /// screenshot list and a new Condition.
        /// </summary>
        protected StreetPart() {
            _dicAttributes = new Dictionary<string, string>();
            PK_UID = -1;
            Condition = new Condition();
            ScreenShots = new List<string>();
            Show = true;
        }

        public StreetPart(int pk_uid) {
            _dicAttributes = new Dictionary<string, string>();
            PK_UID = pk_uid;
            Condition = new Condition();
            ScreenShots = new List<string>();
            Show = true;
        }

        public string Name {
            get { return _strName; }
            set {
                _strName = value;
            }
        }

        public StreetPartWorkingStatus Status {
            get {
                return _status;
            }
            set {
                _status = value;
            }
        }

        public List<string> ScreenShots { get { return _strScreenShots; } set { _strScreenShots = value; } }

        public DateTime LastEdited { get { return _dtLastEdited; } set { _dtLastEdited = value; } }

        public string LastEditedUser { get { return _strLastEditedUser; } set { _strLastEditedUser = value; } }

        public Condition Condition { get { return _condition; } set { _condition = value; } }

        public bool Show { get { return _fShow; } set { _fShow = value; } }

        public override string ToString() {
            return base.ToString() + " / " + Name;
        }

        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types")]
        public StreetPart Clone() {
            // MemberwiseClone copies every field shallowly, so the clone shares _dicAttributes
            // with the original; only ScreenShots and Condition are replaced with copies below.
            StreetPart dbRet = (StreetPart) MemberwiseClone();
            // Verweise auf die Parent und Overlay ...
            dbRet.Parent = null;
            dbRet.Overlay = null;
            // Inherit Show-Status
            dbRet.Show = Show;
            if (dbRet.ScreenShots != null) {
                dbRet.ScreenShots = new List<string>(dbRet.ScreenShots);
            }
            dbRet.Condition = Condition.Clone();

            return dbRet;
        }

        public override bool Equals(object obj) {
            return Equals(obj as StreetPart);
        }

        public object[] GetRowValues() {
            return new object[] {Show, Name, Status.ToString()};
        }

        public bool Equals(StreetPart other) {

            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Two parts are equal when their Parent sections are equal by StreetSection.Equals and
            // their PK_UID values match; two parts both at -1 in one section therefore count as
            // equal.
            return Equals(other.Parent, Parent) && Equals(other.PK_UID, PK_UID);
        }

        public override int GetHashCode() {
            unchecked {
                // The hash depends on the Parent chain up to the street's Layer and StreetKey, so
                // reassigning Parent while the part is in a hash set changes its hash.
                return ((Parent != null ? Parent.GetHashCode() : 0) * 397) ^ (PK_UID.GetHashCode());
            }
        }
    }
}
