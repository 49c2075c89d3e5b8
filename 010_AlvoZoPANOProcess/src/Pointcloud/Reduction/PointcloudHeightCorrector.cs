/*
 * Gives an absolute height for any GPS time by interpolating per-panorama height corrections and
 * adding the camera height. The constructor loads panorama metadata and a corrected-heights log,
 * joins them by file name and sorts the result by GPS time. It can then overwrite runs of images
 * listed in an ignore file, and it fills missing (NaN) corrections from time neighbours or from
 * the spatially nearest panorama. GetHeightCorrection looks up the pair of panoramas around a time
 * in the sorted array. It caches that pair and its index, so calls with rising GPS times advance
 * step by step instead of rescanning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Shared.Core;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace AlvoZo.PANOProcess.Pointcloud.Reduction
{
    public class PointcloudHeightCorrector : IPointcloudHeightCorrector
    {
        /// <summary>
        /// Init replaces the constructor's 2.77 with the metadata value; it is added to every
        /// non-zero result of GetHeightCorrection.
        /// </summary>
        public double CameraHeight;

        /// <summary>
        /// Time of the last lookup; a smaller time than this drops the cached index.
        /// </summary>
        double _dLastGPS;
        /// <summary>
        /// Panoramas sorted by GPS time, then by picture index; stays null when no log line matched
        /// the metadata, which makes GetHeightCorrection return 0.
        /// </summary>
        Panorama[] _arr;
        /// <summary>
        /// Index of prev in _arr, or -1 when the next lookup must do a full scan.
        /// </summary>
        private int _iPrevIdx;
        /// <summary>
        /// Cached pair around the last looked-up time, with prev.GPSTime &lt;= time &lt;
        /// next.GPSTime; either may be null beyond the ends of the array.
        /// </summary>
        private Panorama prev;
        private Panorama next;

        public PointcloudHeightCorrector(string strPathCorrectedHeightsLog, string ignoreImages, string strPanoramaMetadata, string strShapeFile)
        {
            CameraHeight = 2.77;
            Init(strPathCorrectedHeightsLog, ignoreImages, strPanoramaMetadata, strShapeFile);
        }

        private void Init(string strPathCorrectedHeightsLog, string ignoreImages, string strPanoramaMetadata, string strShapeFile)
        {
            // Maps each metadata file name to its position and metadata; a file name that repeats
            // makes Add throw.
            Dictionary<string, Pair<IVertex, PictureMeta>> metaByFile = new Dictionary<string, Pair<IVertex, PictureMeta>>();

            PanoramaMetaData metadata = new PanoramaMetaData();
            metadata.Load(strPanoramaMetadata);

            this.CameraHeight = metadata.CameraHeightAboveGround;

            foreach (PictureMeta pictureMeta in metadata._Pictures)
                metaByFile.Add(pictureMeta.FileName, new Pair<IVertex, PictureMeta>(new GeoVector3(pictureMeta.PositionX, pictureMeta.PositionY, pictureMeta.PositionZ), pictureMeta));

            Dictionary<string, Panorama> headersByFile = new Dictionary<string, Panorama>();
            using (FileStream f = new FileStream(strPathCorrectedHeightsLog, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                StreamReader sr = new StreamReader(f);
                while (!sr.EndOfStream)
                {
                    string strLine = sr.ReadLine();
                    if (string.IsNullOrEmpty(strLine)) continue;
                    string[] arrParts = strLine.Split(';');
                    // Field 0 is not read; field 1 is the file name, field 2 the correction in
                    // invariant culture (NaN parses and is filled in further down), field 3 the
                    // date.
                    if (arrParts.Length != 4) throw new Exception("Malformed corrected heights file line. 4 fields expected");
                    string strFilename;
                    double dHeight;
                    DateTime dtGPSTime;
                    strFilename = arrParts[1];
                    dHeight = double.Parse(arrParts[2], CultureInfo.InvariantCulture);
                    // A date that fails to parse leaves DateTime.MinValue, which then feeds the
                    // GPS time.
                    DateTime.TryParse(arrParts[3], out dtGPSTime);
                    Pair<IVertex, PictureMeta> pair;
                    if (metaByFile.TryGetValue(strFilename, out pair))
                    {
                        Panorama aHeader = new Panorama(pair.V2, strFilename, pair.V1, dHeight);
                        // The parsed date is written back into the PictureMeta before the GPS time
                        // is derived from it.
                        pair.V2.Date = dtGPSTime;
                        aHeader.GPSTime = CoreTools.GPSTimeFromDateTime(pair.V2.Date);
                        // A file name listed twice in the log makes Add throw.
                        headersByFile.Add(aHeader.image, aHeader);
                    }
                    else
                    {
                        // Log entries without metadata are skipped; the break only stops an
                        // attached debugger.
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }

            if (headersByFile.Count > 0)
            {
                List<Panorama> p = new List<Panorama>(headersByFile.Values);
                // Any element can serve as the comparer because Compare uses only its two
                // arguments.
                p.Sort(p[0]);
                _arr = p.ToArray();
            }
            else
            {
                if (Debugger.IsAttached) Debugger.Break();
                // With no matches _arr stays null, and the ignore file and gap filling are both
                // skipped.
                return;
            }

            if (ignoreImages != null)
            {
                int i = 0;
                using (FileStream f = new FileStream(ignoreImages, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    StreamReader sr = new StreamReader(f);
                    while (!sr.EndOfStream)
                    {
                        string strLine = sr.ReadLine();
                        // i counts every line, empty ones too, so the error message gives the
                        // file's line number.
                        i++;
                        if (string.IsNullOrEmpty(strLine)) continue;
                        string[] arrParts = strLine.Split(' ');
                        if (arrParts.Length != 2)
                            throw new Exception("Malformed corrected heights file \"" + ignoreImages + "\" line " + i);
                        string firstImage = arrParts[0];
                        string lastImage = arrParts[1];
                        try
                        {
                            // dVal is the mean of the first and last image's corrections.
                            double dVal = (headersByFile[firstImage].HeightCorrection + headersByFile[lastImage].HeightCorrection)/2;
                            decimal[] v = default;
                            // The last value GetDecimals puts into v is taken as the image number,
                            // and the text of firstImage before that number's last occurrence
                            // becomes the prefix for the names rebuilt below.
                            CoreTools.GetDecimals(firstImage, ref v);
                            int topIdx = (int) v[v.Length - 1];
                            int j = firstImage.LastIndexOf(topIdx.ToString());
                            string left = firstImage.Substring(0, j);
                            CoreTools.GetDecimals(lastImage, ref v);
                            int bottomIdx = (int) v[v.Length - 1];
                            // Only images strictly between the two endpoints get the value. For
                            // example, with 10 and 15 the loop covers 11 to 14.
                            for (int down = topIdx + 1; down < bottomIdx; down++)
                            {
                                // Names in between are rebuilt as prefix, number and ".jpg", so
                                // they are found only if they follow that pattern; a missing one
                                // throws.
                                string filename = left + down + ".jpg";
                                Panorama header;
                                if (headersByFile.TryGetValue(filename, out header))
                                {
                                    header.HeightCorrection = dVal;
                                }
                                else
                                {
                                    if (Debugger.IsAttached) Debugger.Break();
                                    throw new KeyNotFoundException("Could not find HC of image for fixIgnore: " + filename);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached) Debugger.Break();
                            // Every failure, including an endpoint missing from headersByFile, is
                            // rethrown after the debugger break.
                            throw;
                        }
                    }
                }
            }

            int maxLoop = 0;
            decimal dMinDist = decimal.MaxValue;

            // One pass in time order checks the ordering and fills NaN corrections; earlier
            // entries are filled first, so a filled value can in turn serve a later neighbour.
            Panorama previous = _arr[0];
            for (int i = 0; i < _arr.Length; i++)
            {
                Panorama current = _arr[i];
                // The check is skipped while the previous time is 0.
                if (current.GPSTime < previous.GPSTime && previous.GPSTime != 0)
                {
                    throw new Exception(
                        "Sanity check failed: Image list is assumed to be ordered by GPS-time. This is not the case.");
                }
                if (double.IsNaN(current.HeightCorrection))
                {
                    // Looks up to 4 steps away on each side; a neighbour more than 10 GPS-time
                    // units from current is ignored.
                    int j = 1;
                    while (double.IsNaN(current.HeightCorrection) && j < 5)
                    {
                        Panorama before = null;
                        Panorama after = null;
                        if (i - j >= 0)
                        {
                            before = _arr[i - j];
                            if (Math.Abs(before.GPSTime - current.GPSTime) > 10f)
                                before = null;
                        }
                        if (i + j < _arr.Length)
                        {
                            after = _arr[i + j];
                            if (Math.Abs(after.GPSTime - current.GPSTime) > 10f)
                                after = null;
                        }
                        if (before != null && after != null && !double.IsNaN(before.HeightCorrection) &&
                            !double.IsNaN(after.HeightCorrection))
                        {
                            current.HeightCorrection = (before.HeightCorrection + after.HeightCorrection)/2;
                        }
                        // The value a step leaves is the before neighbour's when that is usable,
                        // otherwise the after neighbour's; the loop stops at the first step that
                        // leaves a value.
                        if (before != null && !double.IsNaN(before.HeightCorrection))
                        {
                            current.HeightCorrection = before.HeightCorrection;
                        }
                        else if (after != null && !double.IsNaN(after.HeightCorrection))
                        {
                            current.HeightCorrection = after.HeightCorrection;
                        }
                        j++;
                    }
                    if (double.IsNaN(current.HeightCorrection))
                    {
                        // Fallback with no time limit: the panorama nearest in 3D position that
                        // already has a correction. If every entry is NaN, iBest stays -1 and the
                        // index throws.
                        int iBest = -1;
                        decimal dMinDistLoc = decimal.MaxValue;
                        for (int k = 0; k < _arr.Length; k++)
                        {
                            if (double.IsNaN(_arr[k].HeightCorrection)) continue;
                            decimal dDist = GeoVector3.Length((GeoVector3)_arr[k].pos - (GeoVector3)current.pos);
                            if (dDist < dMinDistLoc)
                            {
                                iBest = k;
                                dMinDistLoc = dDist;
                            }
                        }
                        dMinDist = Math.Min(dMinDist, dMinDistLoc);
                        current.HeightCorrection = _arr[iBest].HeightCorrection;
                    }
                    else
                        if (j - 1 > maxLoop)
                            maxLoop = j - 1;
                }
                previous = current;
            }
            // Both are reset so that the first lookup, whatever its time, does a full scan.
            this._iPrevIdx = -1;
            _dLastGPS = double.MaxValue;
        }

        /// <summary>
        /// Returns CameraHeight plus the correction interpolated linearly between the panoramas
        /// around gpsTime, or 0 when nothing was loaded. Before the first or after the last
        /// panorama, that panorama's correction is used unchanged. Rising times reuse the cached
        /// pair; other times fall back to a full scan.
        /// </summary>
        public double GetHeightCorrection(double gpsTime)
        {
            if (_arr == null)
                return 0;
            // A time earlier than the previous one drops the cache.
            if(gpsTime < _dLastGPS)
                _iPrevIdx = -1;
            _dLastGPS = gpsTime;
            // If the last lookup fell before the first panorama, a time that has now reached it
            // forces a full scan.
            if (prev == null && next != null)
            {
                if (gpsTime >= next.GPSTime)
                    _iPrevIdx = -1;
            }
            int iLogLevel = 0;
            if(_iPrevIdx == -1)
            {
                _iPrevIdx = 0;
                // Finds the first panorama later than gpsTime and steps back one. With times 100,
                // 200, 300: 250 stops at index 2 and steps back to 1, giving 200 and 300; 350 runs
                // off the end and steps back to 2, leaving next null; 50 stops at 0 and stays
                // there.
                while (_iPrevIdx < _arr.Length && gpsTime >= _arr[_iPrevIdx].GPSTime)
                {
                    _iPrevIdx++;
                }
                if (_iPrevIdx == _arr.Length)
                    _iPrevIdx--;
                else if (_iPrevIdx > 0)
                    _iPrevIdx--;

                if (gpsTime >= _arr[_iPrevIdx].GPSTime)
                {
                    prev = _arr[_iPrevIdx];
                    if (_iPrevIdx + 1 < _arr.Length)
                        next = _arr[_iPrevIdx + 1];
                    else
                        next = null;

                    iLogLevel = 1;
                }
                else
                {
                    // gpsTime is before the first panorama, so only next is known and the
                    // cache stays invalid.
                    next = _arr[_iPrevIdx];
                    prev = null;
                    _iPrevIdx = -1;
                    iLogLevel = 2;
                }
            }
            else if(next != null)
            {
                // Walks forward one panorama at a time; an equal time moves on too, so
                // prev.GPSTime <= gpsTime holds afterwards.
                while (gpsTime >= next.GPSTime)
                {
                    prev = next;
                    _iPrevIdx++;
                    if (_iPrevIdx + 1 < _arr.Length)
                        next = _arr[_iPrevIdx + 1];
                    else
                    {
                        next = null;
                        break;
                    }
                    iLogLevel = 3;
                }
            }
            // If the cached pair does not satisfy prev.GPSTime <= gpsTime < next.GPSTime, the
            // cache is dropped and the lookup repeats with a full scan.
            if(!(prev == null || gpsTime >= prev.GPSTime) || (next != null && !(gpsTime < next.GPSTime)))
            {
                _iPrevIdx = -1;
                return GetHeightCorrection(gpsTime);
            }
            // d is only a threshold for the debugger breaks below.
            double d=10000000000;
            double dRes;
            if (prev != null && next != null)
            {
                double dTimeDiffComplete = next.GPSTime - prev.GPSTime;
                double dDeltaTime = gpsTime - prev.GPSTime;
                // The fraction t = (gpsTime - prev) / (next - prev) weights next and 1 - t weights
                // prev; prev at 200 with 1.0, next at 300 with 2.0 and gpsTime 250 give 1.5 plus
                // CameraHeight. The bracket check makes next.GPSTime larger than prev.GPSTime, so
                // the divisor is positive.
                double dPrevWeight = dDeltaTime / dTimeDiffComplete;
                double dNextWeight = 1 - dPrevWeight;
                dRes = dNextWeight * prev.HeightCorrection + dPrevWeight * next.HeightCorrection;
                dRes += CameraHeight;
            }
            else if(prev != null)
            {
                if (Math.Abs(prev.GPSTime - gpsTime) > d) if (Debugger.IsAttached) Debugger.Break();
                // After the last panorama its correction is held.
                dRes = CameraHeight + prev.HeightCorrection;
            }
            else if(next != null)
            {
                if (Math.Abs(next.GPSTime - gpsTime) > d) if (Debugger.IsAttached) Debugger.Break();
                // Before the first panorama its correction is held.
                dRes = CameraHeight + next.HeightCorrection;
            }
            else throw new Exception("Serious error");
            return dRes;
        }

        /// <summary>
        /// One panorama from the log with its metadata, position and correction; GPSTime is set
        /// after construction, and Init may overwrite HeightCorrection.
        /// </summary>
        class Panorama : IComparer<Panorama>
        {
            public readonly PictureMeta pic;
            public readonly string image;
            public readonly IVertex pos;
            public double HeightCorrection;
            public double GPSTime;

            public Panorama(PictureMeta pic, string image, IVertex pos, double height)
            {
                this.pic = pic;
                this.image = image;
                this.pos = pos;
                HeightCorrection = height;
            }

            public override string ToString()
            {
                return GPSTime + " " + image;
            }

            /// <summary>
            /// Orders by GPS time, then by metadata Index when times are equal.
            /// </summary>
            public int Compare(Panorama x, Panorama y)
            {
                int iRet = Comparer<double>.Default.Compare(x.GPSTime, y.GPSTime);
                if (iRet == 0)
                {
                    iRet = Comparer<int>.Default.Compare(x.pic.Index, y.pic.Index);
                }
                return iRet;
            }
        }
    }
}
