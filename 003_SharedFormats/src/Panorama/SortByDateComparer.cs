/*
 * Orders pictures by capture date and breaks ties by Index, so pictures taken at the same tick
 * keep a fixed order.
 */
using System;
using System.Collections.Generic;

namespace Shared.Formats.Panorama
{
    public class SortByDateComparer : IComparer<PictureMeta>
    {
        #region IComparer<PictureMeta> Members

        public int Compare(PictureMeta x, PictureMeta y)
        {
            if (x.Date.Ticks == y.Date.Ticks)
                return Comparer<int>.Default.Compare(x.Index, y.Index);

            return Comparer<Int64>.Default.Compare(x.Date.Ticks, y.Date.Ticks);
        }

        #endregion
    }
}
