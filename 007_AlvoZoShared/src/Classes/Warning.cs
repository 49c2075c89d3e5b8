/*
 * Describes one warning: its category, how often it occurred, its text and an optional
 * caller-defined object.
 */
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Classes
{
    public struct Warning
    {
        public int OccurenceCount;
        public string Text;
        public WarningType Type;
        public object Tag;

        public enum WarningType : int
        {
            /// <summary>
            /// Other is 0, so a default Warning has type Other.
            /// </summary>
            Other, CityGML, Geometry, Texture, Material, Semantic, Terrain
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Warning(WarningType type, int occurenceCount, string text, object tag)
        {
            Type = type;
            OccurenceCount = occurenceCount;
            Text = text;
            Tag = tag;
        }
        /// <summary>
        /// Same as the four-argument constructor, but with no tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Warning(WarningType type, int occurenceCount, string text)
        {
            Type = type;
            OccurenceCount = occurenceCount;
            Text = text;
            Tag = null;
        }
    }
}
