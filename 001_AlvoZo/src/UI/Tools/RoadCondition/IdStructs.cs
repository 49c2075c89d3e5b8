/*
 * Wraps string IDs in two separate structs so that one kind of ID cannot be passed where the other
 * is expected. Each struct compares and hashes by its wrapped string and prints empty text when
 * that string is null.
 */
using System;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Typensichere IDs um Verwechslungen zu vermeiden.....
    /// </summary>
    public struct ZWOBSstr
    {
        public string s;

        public ZWOBSstr(string ZWOBS)
        {
            this.s = ZWOBS;
        }

        public override string ToString()
        {
            return s == null ? "" : s.ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is ZWOBSstr && Equals((ZWOBSstr)obj);
        }

        public bool Equals(ZWOBSstr other)
        {
            // Static object.Equals is true when both strings are null and otherwise compares them
            // by value, so a null ID and an empty-string ID are unequal even though both print as
            // empty.
            return Equals(other.s, s);
        }

        public override int GetHashCode()
        {
            return s == null ? 0 : s.GetHashCode();
        }
    }

    public struct ZWOBAstr
    {
        public string s;

        public ZWOBAstr(string ZWOBA)
        {
            this.s = ZWOBA;
        }

        public override string ToString()
        {
            return s == null ? "" : s.ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is ZWOBAstr && Equals(((ZWOBAstr)obj).s, s);
        }

        public bool Equals(ZWOBAstr other)
        {
            return Equals(other.s, s);
        }

        public override int GetHashCode()
        {
            return s == null ? 0 : s.GetHashCode();
        }
    }
}
