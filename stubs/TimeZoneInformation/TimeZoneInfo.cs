// Stand-in for the Time_Zone_Information library: TimeZoneInfo.FromStandardName and the zone's
// standard UTC offset, looked up in the system's time zones (System.TimeZoneInfo).
using System;
using System.Linq;

namespace Time_Zone_Information
{
    /// <summary>
    /// A time zone found by its standard name.
    /// </summary>
    public class TimeZoneInfo
    {
        private TimeZoneInfo(System.TimeZoneInfo zone)
        {
            StandardUtcOffset = zone.BaseUtcOffset;
        }

        /// <summary>The zone's offset from UTC outside daylight saving time.</summary>
        public TimeSpan StandardUtcOffset { get; private set; }

        /// <summary>The zone whose standard name (or id) is the given name; the local zone where none is.</summary>
        public static TimeZoneInfo FromStandardName(string strStandardName)
        {
            System.TimeZoneInfo zone = System.TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.StandardName == strStandardName || z.Id == strStandardName);
            return new TimeZoneInfo(zone ?? System.TimeZoneInfo.Local);
        }
    }
}
