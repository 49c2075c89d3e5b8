/*
 * Decides for each GPS time whether a point-cloud point is kept or dropped, based on the time
 * intervals of removed panorama chains read from a log. Init parses each chain's start and end and
 * keeps one chain per end file. It then merges chains that touch, sorts them and checks that they
 * are disjoint. UsePoint returns false for times inside a chain, walking the sorted chains with a
 * cached index that suits rising times; chains flagged as a route's first or last also drop the
 * points leading up to or following them. ResetState puts the walk back at its start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Core;

namespace AlvoZo.PANOProcess.Pointcloud.Reduction
{
    public class PointcloudReducer
    {
        /// <summary>
        /// Index of the chain the last call ended on.
        /// </summary>
        private int _iLastIdx;

        /// <summary>
        /// Time of the last call; a smaller time restarts the walk at chain 0.
        /// </summary>
        private double _dLastGPS;
        private Chain[] _arr;
        /// <summary>
        /// Set while points before a route's first chain are being dropped, until the time passes
        /// that chain's end.
        /// </summary>
        private bool _bInSkipFirstLast;
        private string _iRouteSkipFirstLast;

        public PointcloudReducer(string pathRemovedPanoChainsLog)
        {
            Init(pathRemovedPanoChainsLog);
        }

        private void Init(string strPathRemovedPanoChainsLog)
        {
            List<Chain> lst = new List<Chain>();
            Dictionary<string, Chain> last2Chains = new Dictionary<string, Chain>();
            using (FileStream f = new FileStream(strPathRemovedPanoChainsLog, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                StreamReader sr = new StreamReader(f);
                while (!sr.EndOfStream)
                {
                    string strLine = sr.ReadLine();
                    if (string.IsNullOrEmpty(strLine)) continue;
                    string[] arrParts = strLine.Split(';');
                    string strFile1 = arrParts[0];
                    string iRouteId1 = arrParts[1];
                    bool isFirst = bool.Parse(arrParts[2]);
                    // Fields 0 to 2 and 4 give the start (file, route, first flag, ticks), and
                    // fields 5 to 7 and 9 the end; fields 3 and 8 are not read, and a line with
                    // fewer than 10 fields throws.
                    long lStartTicks = long.Parse(arrParts[4]);
                    DateTime _dtGpsTime1 = new DateTime(lStartTicks);
                    double dStart = CoreTools.GPSTimeFromDateTime(_dtGpsTime1);

                    string strFile2 = arrParts[5];
                    string iRouteId2 = arrParts[6];
                    bool isLast = bool.Parse(arrParts[7]);
                    long lEndTicks = long.Parse(arrParts[9]);
                    DateTime _dtGpsTime2 = new DateTime(lEndTicks);
                    double dEnd = CoreTools.GPSTimeFromDateTime(_dtGpsTime2);
                    Chain chainThis = new Chain {file1 = strFile1, file2 = strFile2, gpsTime1 = dStart, gpsTime2 = dEnd};
                    chainThis.IsFirst = isFirst;
                    chainThis.iRoute1 = iRouteId1;
                    chainThis.IsLast = isLast;
                    chainThis.iRoute2 = iRouteId2;
                    // A zero-length chain is widened by 1e-6 so that a point at exactly that time
                    // falls inside it in UsePoint.
                    if (chainThis.gpsTime1 == chainThis.gpsTime2)
                        chainThis.gpsTime2 += 0.000001;
                    Chain other;
                    // Of the chains ending on the same file, only the one that starts earliest is
                    // kept.
                    if (last2Chains.TryGetValue(chainThis.file2, out other))
                    {
                        if (chainThis.gpsTime1 < other.gpsTime1)
                        {
                            last2Chains.Remove(chainThis.file2);
                            last2Chains.Add(chainThis.file2, chainThis);
                        }
                    }
                    else
                        last2Chains.Add(chainThis.file2, chainThis);
                }
            }
            lst = new List<Chain>(last2Chains.Values);

            bool done;
            // Merges until no chain touches another: when chain.LiesIn(candidate) holds, chain has
            // been widened and candidate, at index i, is removed. The scan then restarts, because
            // the list changed under the foreach.
            do
            {
                done = true;
                foreach (Chain chain in lst)
                {
                    int i = 0;
                    foreach (Chain candidate in lst)
                    {
                        if (chain != candidate)
                        {
                            if (chain.LiesIn(candidate))
                            {
                                lst.RemoveAt(i);
                                done = false;
                                break;
                            }
                        }
                        i++;
                    }

                    if (!done) break;
                }
            }
            while (!done);

            // Compare sets x's start against y's end; for the disjoint chains left after merging,
            // this gives the same order as comparing starts.
            lst.Sort(new Chain());

            _arr = lst.ToArray();

            if (_arr.Length > 1)
            {
                Chain prev = _arr[0];
                for (int i = 1; i < _arr.Length; i++)
                {
                    Chain chain = _arr[i];
                    // Throws unless the sorted chains are in order and neither touch nor overlap.
                    if (chain.gpsTime2 <= prev.gpsTime1)
                        throw new Exception("Sorting of chain intervalls not fine");
                    if (prev.gpsTime2 >= chain.gpsTime1)
                        throw new Exception("chains overlapping");
                    prev = chain;
                }
            }
            // With no chains, UsePoint keeps every point.
            if (_arr.Length == 0) _arr = null;

            ResetState();
        }

        /// <summary>
        /// Puts the walk back at chain 0 with no skip state; Init calls it last.
        /// </summary>
        public void ResetState()
        {            
            _bInSkipFirstLast = false;
            _iRouteSkipFirstLast = null;
            _iLastIdx = 0;
            _dLastGPS = -1;
        }

        public bool UsePoint(double gpsTime)
        {
            if (_arr == null)
                return true;

            // route never changes here, so the first and last branches fire only for chains whose
            // route fields equal it.
            string route = "";

            if (_iLastIdx != -1)
            {
                Chain curLoc = _arr[_iLastIdx];

                // Fast path: a time strictly inside the cached chain is dropped without moving the
                // walk.
                if (gpsTime > curLoc.gpsTime1 && gpsTime < curLoc.gpsTime2)
                {
                    _dLastGPS = gpsTime;
                    return false;
                }
            }

            if (gpsTime < _dLastGPS)
            {
                _iLastIdx = 0;
            }

            int i = _iLastIdx;
            Chain cur = _arr[i];

            // In skip mode, points are dropped up to and including the chain's end.
            if (_bInSkipFirstLast)
            {
                if(!(route == _iRouteSkipFirstLast && gpsTime <= cur.gpsTime2))
                    _bInSkipFirstLast = false;
                else return false;
            }

            if (gpsTime > cur.gpsTime2 && i < _arr.Length)
            {
                // Moves to the first chain whose end is at or after gpsTime, or to the last chain,
                // and stops early at a route's last chain; i - 1 is then cur's index. With chains
                // 10 to 20 and 30 to 40 and the walk at the first, both 25 and 35 move to the
                // second; 25 is kept because it lies before 30, and 35 is dropped.
                while (gpsTime > cur.gpsTime2 && i < _arr.Length)
                {
                    cur = _arr[i++];
                    if (cur.IsLast && cur.iRoute2 == route)
                    {
                        break;
                    }
                }
                _iLastIdx = i - 1;
            }

            _dLastGPS = gpsTime;
            // Before the chain the point is kept, unless the chain is its route's first, which
            // starts skip mode.
            if (gpsTime < cur.gpsTime1)
            {
                if (cur.IsFirst && cur.iRoute1 == route)
                {
                    _iRouteSkipFirstLast = route;
                    _bInSkipFirstLast = true;
                    return false;
                }
                return true;
            }
            // From the chain's start up to, but not including, its end the point is dropped.
            if (gpsTime < cur.gpsTime2)
            {
                return false;
            }
            // After a route's last chain the walk stays on that chain, so every later point is
            // dropped until the time goes back.
            if (cur.IsLast && cur.iRoute2 == route)
                return false;
            return true;
        }

        private class Chain : IComparer<Chain>
        {
            public string file1, file2;
            public double gpsTime1, gpsTime2;
            public bool IsFirst;
            public bool IsLast;
            public string iRoute1;

            public string iRoute2;

            public override string ToString()
            {
                return file1 + " " + file2;
            }

            /// <summary>
            /// Widens this chain toward other and reports whether they touch or overlap. If other
            /// starts inside this chain, this end becomes the later of the two ends. If other
            /// starts at or before this start and reaches it, this start moves to other's start.
            /// The file names follow the ends that moved.
            /// </summary>
            public bool LiesIn(Chain other)
            {
                if ((other.gpsTime1 >= gpsTime1 && other.gpsTime1 <= gpsTime2))
                {
                    if (other.gpsTime2 < gpsTime2) return true;
                    gpsTime2 = other.gpsTime2;
                    file2 = other.file2;
                    return true;
                }
                if (other.gpsTime2 >= gpsTime1 && other.gpsTime1 <= gpsTime1)
                {
                    gpsTime1 = other.gpsTime1;
                    file1 = other.file1;
                    return true;
                }
                return false;
            }

            public int Compare(Chain x, Chain y)
            {
                if(x == y) return 0;
                return Comparer<double>.Default.Compare(x.gpsTime1, y.gpsTime2);
            }
        }
    }
}
