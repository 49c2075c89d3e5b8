/*
 * Sorts panorama picture metadata: one comparer orders by route, then capture time, treating
 * nearly simultaneous shots by camera name and exact time ties by index; the other orders by file
 * name alone.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Shared.Core;

namespace Shared.Formats.Panorama
{
    /// <summary>
    /// Vergleich für Panoramabilder nach Zeitstempel
    /// </summary>
    public class SortByDateGeotechnikComparer : IComparer<PictureMeta>
    {
        /// <summary>
        /// Two shots less than this many milliseconds apart count as one trigger; for example,
        /// shots 40 ms apart, both with camera names, are ordered by camera name rather than by
        /// time.
        /// </summary>
        public const int MaxTimeOnSameTriggerTime = 90; // millisec


        public int Compare(PictureMeta x, PictureMeta y)
        {
            // The route number decides first, so time is compared only within one route.
            if (x.RouteNr != y.RouteNr)
                return Comparer<int>.Default.Compare(x.RouteNr, y.RouteNr);

            // resort on same trigger timestamp: by CameraName increasing
            if (Math.Abs( (x.Date - y.Date).TotalMilliseconds ) < MaxTimeOnSameTriggerTime)
                if (!String.IsNullOrEmpty(x.CameraName))
                    if (!String.IsNullOrEmpty(y.CameraName))
                        return Comparer<string>.Default.Compare(x.CameraName, y.CameraName);

            // resort on same timestamp: by index
            if (x.Date.Ticks == y.Date.Ticks)
                return Comparer<int>.Default.Compare(x.Index, y.Index);

            // default: sort by Date
            return Comparer<Int64>.Default.Compare(x.Date.Ticks, y.Date.Ticks);
        }
    }


    public class SortByNameComparer : IComparer<PictureMeta>
    {
        public int Compare(PictureMeta x, PictureMeta y)
        {
            return Comparer<string>.Default.Compare(x.FileName, y.FileName);
        }
    }
}
