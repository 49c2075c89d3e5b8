/*
 * Base class for terrain height lookup over a list of samples, each an X,Y position with a height.
 * Subclasses fill _list in FillList. The first lookup runs Init, which calls FillList once under a
 * lock and builds an STR tree over the samples. GetTerrainLevelFromClosestPoint returns the
 * nearest sample's height. GetTerrainLevelFromClosestInRaster grows a square search window and
 * blends the heights it finds by inverse squared distance.
 */
using System;
using System.Collections.Generic;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using NetTopologySuite.Geometries;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;

namespace AlvoZo.PANOProcess.Pointcloud
{
	public abstract class SimpleTerrainLevelProvider : ITerrainLevelProvider, NetTopologySuite.Index.Strtree.IItemDistance<Envelope, global::Shared.Core.Common.Pair<global::Shared.Core.Common.Pair<double>, float>>
    {
        /// <summary>
        /// Each entry holds the X,Y position in V1 and the height in V2.
        /// </summary>
        protected readonly List<Pair<Pair<double>, float>> _list;
        protected string _strPath;
        /// <summary>
        /// Volatile so that Init's unlocked first check sees a true value set by another thread
        /// once the tree is complete.
        /// </summary>
        private volatile bool _bInitiated;
        private NetTopologySuite.Index.Strtree.STRtree<Pair<Pair<double>, float>> _tree;

        protected SimpleTerrainLevelProvider (string path)
        {
            _list = new List<Pair<Pair<double>, float>>();
            _strPath = path;
        }

        protected abstract void FillList ();
  

        private double Distance(Pair<double> a, double bX, double bY)
        {
            double dx = a.V1 - bX;
            double dy = a.V2 - bY;
	        return System.Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Planar Euclidean distance between two sample positions, ignoring heights. The tree's
        /// nearest-neighbour search calls this.
        /// </summary>
        public double Distance(IBoundable<Envelope, Pair<Pair<double>, float>> item1, IBoundable<Envelope, Pair<Pair<double>, float>> item2)
        {
	        double dx = item1.Item.V1.V1 - item2.Item.V1.V1;
	        double dy = item1.Item.V1.V2 - item2.Item.V1.V2;
            double dist = System.Math.Sqrt(dx * dx + dy * dy);
	        return dist;
        }

        /// <summary>
        /// Double-checked initialisation. The flag is set only after the tree is fully built, so no
        /// caller queries a half-built tree.
        /// </summary>
        private void Init ()
        {
            if (_bInitiated) return;
            lock (this)
            {
                if (_bInitiated) return;

                FillList();
                // An NTS STRtree builds itself on its first query and then refuses further
                // inserts, so every sample is inserted here before any lookup.
                _tree = new NetTopologySuite.Index.Strtree.STRtree<Pair<Pair<double>, float>>();
                foreach (var pair in _list)
                {
                    // Each sample is indexed by the zero-size envelope of its own point.
                    _tree.Insert(new Point(pair.V1.V1, pair.V1.V2).EnvelopeInternal, pair);
                }

                _bInitiated = true;
            }
        }

        public virtual float GetTerrainLevelFromClosestPoint(double x, double y)
        {
            Init();
            Envelope envelope = new Point(x, y).EnvelopeInternal;
            lock (_tree)
            {
                // With no samples, the result is 0, which cannot be told apart from a real height
                // of 0.
                if (_list.Count == 0)
                    return 0f;
                // The probe is a dummy sample at (x, y) with height 0. Only its position matters,
                // because Distance ignores heights.
                Pair<Pair<double>, float> response = _tree.NearestNeighbour(envelope, new Pair<Pair<double>, float>(new Pair<double>(x, y), 0), this);
                return response.V2;
            }
        }

        /// <summary>
        /// The window starts as the query point and grows by sizeSearchRasterSize on every side
        /// each round, until the total growth reaches maxRasterSize. For example, with size 5 and
        /// max 10000, up to 2000 rounds are tried.
        /// </summary>
        public virtual float GetTerrainLevelFromClosestInRaster(double x, double y, double sizeSearchRasterSize, bool bExpandRaster = true, double maxRasterSize = 10000)
        {
            Init();
            Envelope envelope = new Point(x, y).EnvelopeInternal;

            double iSearchRasterSizeTotal = 0;
            while (iSearchRasterSizeTotal < maxRasterSize)
            {
                envelope.ExpandBy(sizeSearchRasterSize);
                iSearchRasterSizeTotal += sizeSearchRasterSize;
                IList<Pair<Pair<double>, float>> query;
                lock (_tree)
                {
                    query = _tree.Query(envelope);
                }
                // A single hit is returned as is, without any weighting.
                if (query.Count == 1)
                    return query[0].V2;
                if (query.Count > 0)
                {
                    double sumH = 0;
                    var colPoints = new List<IPoint>();
                    foreach (var pair in query)
                    {
                        double pos1x = pair.V1.V1;
                        double pos1y = pair.V1.V2;
                        float height = pair.V2;

                        var dist = System.Math.Sqrt((x - pos1x) * (x - pos1x) + (y - pos1y) * (y - pos1y));
                        // An exact hit returns its height directly, which avoids the infinite
                        // weight Pow(0, -2) would produce.
                        if (dist == 0)
                            return height;

                        // Each weight is 1/d². For example, samples at distance 1 (height 10) and
                        // distance 2 (height 20) get weights 1 and 0.25, with a sum of 1.25. The
                        // blend is (10 + 5) / 1.25 = 12.
                        double hj = System.Math.Pow(dist, -2);

                        sumH += hj;

                        colPoints.Add(new Point(pos1x, pos1y, height));
                    }
                    double finalHeight = 0;
                    foreach (var point in colPoints)
                    {
                        double powDist = System.Math.Pow(System.Math.Sqrt((x - point.X) * (x - point.X) + (y - point.Y) * (y - point.Y)), -2);
                        finalHeight +=  (powDist / sumH) * point.Z;
                    }
                    return (float)finalHeight;
                }
                // A step of zero or less never grows the window, so the loop stops after one round
                // instead of repeating forever.
                if (sizeSearchRasterSize <= 0)
                    break;
            }

            // When no sample is found within the largest window, the result is 0.
            return 0f;
        }
    }
}
