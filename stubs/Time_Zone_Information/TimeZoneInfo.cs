// Stand-in for Time_Zone_Information.TimeZoneInfo (a time-zone library, not served): the members
// 001's SketchUp exporter calls, over System.TimeZoneInfo.
using System;
using System.Linq;

namespace Time_Zone_Information
{
    /// <summary>
    /// A time zone found by its standard name.
    /// </summary>
    public class TimeZoneInfo
    {
        private readonly System.TimeZoneInfo _zone;

        private TimeZoneInfo(System.TimeZoneInfo zone)
        {
            _zone = zone;
        }

        /// <summary>
        /// The zone's offset from UTC outside daylight saving time.
        /// </summary>
        public TimeSpan StandardUtcOffset => _zone.BaseUtcOffset;

        /// <summary>
        /// The zone whose standard name (or id) this is; the local zone where the system knows none
        /// by that name (Mono names zones by their ids).
        /// </summary>
        public static TimeZoneInfo FromStandardName(string strStandardName)
        {
            System.TimeZoneInfo zone = System.TimeZoneInfo.GetSystemTimeZones()
                .FirstOrDefault(z => z.StandardName == strStandardName || z.Id == strStandardName);
            return new TimeZoneInfo(zone ?? System.TimeZoneInfo.Local);
        }
    }
}
