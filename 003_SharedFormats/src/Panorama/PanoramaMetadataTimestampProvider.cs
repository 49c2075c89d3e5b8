/*
 * Turns GPS times into integer timestamps for point-cloud vertices. TimestampProviderBase defines
 * the contract and packs a timestamp into either three bytes or a four-byte float;
 * NullTimestampProvider always answers a constant. PanoramaMetadataTimestampProvider sorts
 * panorama pictures by date and gives each one a cumulative value: either its stored Timestamp or
 * the distance travelled from the first picture. Its GetTimeStamp finds the two pictures around a
 * GPS time and interpolates between their values. It caches the last pair found, so calls that
 * stay within that pair skip the search, while leaving the pair in either direction rescans from
 * the first picture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace Shared.Formats.Panorama
{
    public class NullTimestampProvider : TimestampProviderBase
    {
        /// <summary>
        /// Ignores gpsTime and answers 1 on every call.
        /// </summary>
        public override int GetTimeStamp(double gpsTime)
        {
            return 1;
        }
    }

    public abstract class TimestampProviderBase : ITimestampProvider
    {
        private int lastWeek;
        private double lastd;
        protected TimestampProviderBase()
        {
            lastWeek = -1;
        }
        public abstract int GetTimeStamp(double gpsTime);

        private double offset;
        private double GetGPSTimeWithOffset(double d)
        {
            if (Math.Abs(d - lastd) > 60)
                lastWeek = -1;
            lastd = d;
            // detect the week
            if (lastWeek == -1)
            {
                if (d < 50000)
                    lastWeek = 1912;
                else if (d > 500000)
                    lastWeek = 1911;

                double t = CoreTools.GPSTimeFromDateTime(CoreTools.DateTimeFromGPSTime(lastWeek, 0));
                offset = t;
            }
            return d + offset;
        }


        public byte[] GetTimeStampBytes(double d, Pointcloud.VertexFieldType timestampType)
        {
            int timestamp = GetTimeStamp(d);
            // Timestamp24 keeps the first three bytes that BitConverter yields, which are the low
            // 24 bits on little-endian hosts. Any other type writes timestamp/1000 as a four-byte
            // float, so 2500 becomes 2.5f.
            if (timestampType == Pointcloud.VertexFieldType.Timestamp24)
            {
                byte[] f = BitConverter.GetBytes(timestamp);
                return new[] { f[0], f[1], f[2]};
            }
            return BitConverter.GetBytes(timestamp/1000f);
        }

        /// <summary>
        /// These hooks do nothing here; StationaryTimestampProvider overrides OnNextFile to switch
        /// to the picture of the new file.
        /// </summary>
        public virtual void OnNextFile(string strFile)
        {
        }

        public virtual void Offset(ref double x, ref double y, ref double z)
        {
        }

        public int GetTimeStamp(DateTime dateTime)
        {
            // Converts the date to GPS time first, so subclasses only implement the double
            // overload.
            return GetTimeStamp(CoreTools.GPSTimeFromDateTime(dateTime));
        }
    }

    public class PanoramaMetadataTimestampProvider : TimestampProviderBase
    {
        private double _dAvgDist;
        public PictureMeta[] PicturesSortedByDate;
        private Timestamp[] _Stamps;
        private int _iLastPrev;
        private double _lastDate;
        /// <summary>
        /// 2^24, the number of values a 24-bit timestamp can hold; larger results wrap below it.
        /// </summary>
        private readonly int maxTimestamp = 16777216;

        public PanoramaMetadataTimestampProvider(string path)
        {
            PanoramaMetaData panoramaMeta = new PanoramaMetaData();
            panoramaMeta.Load(path);
            Init(panoramaMeta._Pictures, 0);
        }

        public PanoramaMetadataTimestampProvider(IEnumerable<PictureMeta> pictures, int iTimeStampOffset)
        {
            Init(pictures, iTimeStampOffset);
        }

        private void Init(IEnumerable<PictureMeta> pictures, int iTimeStampOffset)
        {
            // A positive offset gets 500 added before it is applied to every computed value, so an
            // offset of 1000 shifts computed stamps by 1500; zero or negative offsets are used as
            // given.
            if (iTimeStampOffset > 0)
                iTimeStampOffset += 500;

            List<PictureMeta> sorted = new List<PictureMeta>();
            sorted.AddRange(pictures);
            // Sorting by date, with Index breaking ties, sets the order in which the cumulative
            // distance is summed.
            sorted.Sort(new SortByDateComparer());
            PicturesSortedByDate = sorted.ToArray();

            int routeDistCount = 0;
            double routeDistSum = 0;
            double meter = 0;
            _Stamps = new Timestamp[PicturesSortedByDate.Length];

            // Needs at least one picture. With no distance covered yet, the first computed value
            // is just the offset.
            PictureMeta first = PicturesSortedByDate[0];
            _Stamps[0] = new Timestamp(first.Timestamp >= 0 ? first.Timestamp : meter + iTimeStampOffset,
                CoreTools.GPSTimeFromDateTime(first.Date), first);

            for (int i = 1; i < PicturesSortedByDate.Length; i++)
            {
                PictureMeta prevPic = PicturesSortedByDate[i - 1];
                PictureMeta curPic = PicturesSortedByDate[i];
                double dist;
                // When both pictures carry a stored timestamp, their difference counts as the
                // distance, so computed values continue from where the stored ones leave off.
                if (prevPic.Timestamp >= 0 && curPic.Timestamp >= 0)
                {
                    dist = Math.Abs(prevPic.Timestamp - curPic.Timestamp);
                    meter += dist;
                }
                else
                {
                    IVertex prevPos = new GeoVector3(prevPic.PositionX, prevPic.PositionY, prevPic.PositionZ);
                    IVertex curPos = new GeoVector3(curPic.PositionX, curPic.PositionY, curPic.PositionZ);
                    dist = GeoVector3.Dist(prevPos, curPos);
                    // A step over 45, or any step across a route change, adds at most 500 and
                    // stays out of the average. A 900 gap adds 500, while a step of 30 on one
                    // route adds 30 and counts toward the average.
                    if (dist > 45)
                        meter += Math.Min(dist, 500);
                    else if (prevPic.RouteNr != curPic.RouteNr)
                        meter += Math.Min(dist, 500);
                    else
                    {
                        meter += dist;
                        routeDistSum += dist;
                        routeDistCount++;
                    }
                }
                // A stored timestamp takes precedence over the computed one.
                double stamp = curPic.Timestamp >= 0 ? curPic.Timestamp : meter + iTimeStampOffset;
                _Stamps[i] = new Timestamp(stamp, CoreTools.GPSTimeFromDateTime(curPic.Date), curPic);
            }

            double lastGpsTime = -1;
            // With a debugger attached, execution stops wherever GPS times, converted from the
            // sorted dates, go backwards.
            if (Debugger.IsAttached)
            {
                foreach (Timestamp stamp in _Stamps)
                {
                    if (stamp.GPSTime < lastGpsTime)
                        Debugger.Break();
                    lastGpsTime = stamp.GPSTime;
                }
            }

            // Average step length within one route. The cursor is reset so that the first
            // GetTimeStamp call scans.
            _dAvgDist = routeDistSum / routeDistCount;
            _iLastPrev = -1;
            _lastDate = double.MinValue;
        }

        public override int GetTimeStamp(double gpsTime)
        {
            Timestamp prev;
            double prevMeter;
            double nextMeter;
            double interval;

            // The scan finds the first picture later than gpsTime and steps back one, so prev is
            // the last picture at or before it. With pictures at GPS 10, 20 and 30, a gpsTime of
            // 25 gives prev index 1; a time before all pictures gives index 0.
            if (_iLastPrev == -1 || gpsTime < _lastDate)
            {
                int i = 0;
                for (; i < _Stamps.Length; i++)
                {
                    if (_Stamps[i].GPSTime > gpsTime)
                        break;
                }
                if (i > 0)
                    i--;
                prev = _Stamps[i];
                prevMeter = prev.MeterTimestamp;
                _iLastPrev = i;
                if (i < _Stamps.Length - 1)
                {
                    nextMeter = _Stamps[i + 1].MeterTimestamp;
                    interval = _Stamps[i + 1].GPSTime - _Stamps[i].GPSTime;
                }
                else
                {
                    // The last picture has no successor, so its value is held and 30 serves as the
                    // interval.
                    nextMeter = prevMeter;
                    interval = 30;
                }
            }
            else
            {
                prev = _Stamps[_iLastPrev];
                prevMeter = prev.MeterTimestamp;
                if (_iLastPrev < _Stamps.Length - 1)
                {
                    Timestamp next = _Stamps[_iLastPrev + 1];
                    // gpsTime has moved past the end of the cached pair, so the cache is dropped
                    // and the search runs again.
                    if (next.GPSTime < gpsTime)
                    {
                        _iLastPrev = -1;
                        return GetTimeStamp(gpsTime);
                    }
                    nextMeter = next.MeterTimestamp;
                    interval = next.GPSTime - prev.GPSTime;
                }
                else
                {
                    nextMeter = prevMeter;
                    interval = 30;
                }
            }

            // Times before the first picture are clamped so the fraction is never negative.
            if (gpsTime < prev.GPSTime)
                gpsTime = prev.GPSTime;

            float fraction = (float)((gpsTime - prev.GPSTime) / interval);
            double meterDiff = nextMeter - prevMeter;
            double meter;
            // A gap of 500 or more between neighbours is not interpolated and the earlier value is
            // held. For example, prev 100 at GPS 1000 and next 110 at GPS 1002 with a gpsTime of
            // 1001 give a fraction of 0.5 and a result of 105.
            if (meterDiff >= 500)
                meter = prevMeter;
            else
                meter = prevMeter + meterDiff * fraction;

            // Rounding and then subtracting 2^24 until the value is in range wraps large values,
            // so 16777300 becomes 84; a result of 0 is returned as 1.
            int timestamp = (int)Math.Round(meter);
            while (timestamp > maxTimestamp)
                timestamp -= maxTimestamp;
            if (timestamp == 0)
                timestamp = 1;

            // Remembered so that a later call with an earlier time forces a rescan.
            _lastDate = gpsTime;
            return timestamp;
        }

        /// <summary>
        /// Pairs a picture with its cumulative value (V1) and its GPS time (V2).
        /// </summary>
        private class Timestamp : Triple<double, double, PictureMeta>
        {
            public Timestamp(double meter, double d2, PictureMeta pic)
                : base(meter, d2, pic)
            {
            }

            public double MeterTimestamp { get { return V1; } }
            public double GPSTime { get { return V2; } }
            public PictureMeta Picture { get { return V3; } }

            public override string ToString()
            {
                return "Timestamp: " + MeterTimestamp.ToString("0.00") +
                    (V3 != null
                        ? string.Concat(new object[] { " picture: ", Picture.Timestamp, ", ", Picture.RouteNr, ", ", Picture.FileName })
                        : "");
            }
        }
    }
}
