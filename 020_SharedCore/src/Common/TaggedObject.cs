using System;
using System.Collections.Generic;

namespace Shared.Core.Common
{
    /// <summary>
    /// An object with a tag; sorts by the object (e.g. a distance with the feature it belongs to).
    /// </summary>
    public class TaggedObject<TObj, TTag> : IComparable, IComparable<TaggedObject<TObj, TTag>>
    {
        public TObj Obj { get; set; }
        public TTag Tag { get; set; }

        public TaggedObject(TObj obj, TTag tag)
        {
            Obj = obj;
            Tag = tag;
        }

        public virtual int CompareTo(TaggedObject<TObj, TTag> other)
        {
            if (other == null)
                return 1;
            return Comparer<TObj>.Default.Compare(Obj, other.Obj);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as TaggedObject<TObj, TTag>);
        }

        public override string ToString()
        {
            return Convert.ToString(Obj);
        }
    }

    /// <summary>
    /// An object with a tag that sorts by the tag; shows the object as its text.
    /// </summary>
    public class TaggedObjectSortByTag<TObj, TTag> : TaggedObject<TObj, TTag>
    {
        public TaggedObjectSortByTag(TObj obj, TTag tag) : base(obj, tag)
        {
        }

        public override int CompareTo(TaggedObject<TObj, TTag> other)
        {
            if (other == null)
                return 1;
            return Comparer<TTag>.Default.Compare(Tag, other.Tag);
        }
    }
}
