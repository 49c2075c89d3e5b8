/*
 * Extends a global x/y index with an integer variant so several datasets can share one coordinate
 * space. Equality, ordering and hashing each combine the variant with the base coordinate result.
 */
using System;

namespace Shared.Formats.Common {

    /// <summary>
    /// Virtual index, made out of physical index and variant which allows to have multiple
    /// datasets in the same index space.
    /// </summary>
    public class GlobalGridIdx : GlobalIdxBase<GlobalGridIdx>, IEquatable<GlobalGridIdx>, IComparable<GlobalGridIdx>, IComparable {

        public static int NoVariant = -1;

        public int Variant { get; private set; }

        public GlobalGridIdx(int x, int y, int iVariant) : base(x, y) {
            Variant = iVariant;
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Variant == ((GlobalGridIdx)obj).Variant;
        }

        public new bool Equals(GlobalGridIdx other) {
            return base.Equals(other) && Variant == other.Variant;
        }

        /// <summary>
        /// Coordinates decide first and the variant only breaks ties, so equal coordinates with
        /// variants 0 and 1 compare as -1.
        /// </summary>
        public new int CompareTo(GlobalGridIdx other) {
            int c = base.CompareTo(other);
            return c != 0 ? c : Variant.CompareTo(other.Variant);
        }

        public new int CompareTo(object obj) {
            GlobalGridIdx other = obj as GlobalGridIdx;
            // A null or non-GlobalGridIdx argument yields -1, which places this instance first.
            return other == null ? -1 : CompareTo(other);
        }

        public override int GetHashCode() {
            int h1 = base.GetHashCode();
            // Example: a base hash of 3 and variant 2 give 29*3+2 = 89.
            return 29 * h1 + Variant.GetHashCode();
        }

        public bool IsNoVariant { get { return Variant == NoVariant; } }

    }

}
