/*
 * Serves the geometries held as values of a caller's dictionary to SharpMap as a read-only layer,
 * using the same dirty-flag, lazily rebuilt STRtree scheme as the list-based provider. Each
 * rebuild also makes a new list of the indexed geometries, and ids are positions in that list, not
 * dictionary keys, so an id stays valid only until the next rebuild. There is no visibility
 * filter, and rows carry only an id and the context string.
 */
namespace AlvoZo.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    using GeoAPI.Geometries;

    using NetTopologySuite.Index.Strtree;

    using AlvoZo.Properties;

    using SharpMap.Data;
    using SharpMap.Data.Providers;

    public class OptimizedHashedGeometryProvider<T> : PreparedGeometryProvider where T : IGeometry
    {
        /// <summary>
        /// Held by reference; only its values are read, and the keys are never used.
        /// </summary>
        private readonly Dictionary<string, T> _dicFeatures;
        /// <summary>
        /// Null until the first Update; afterwards it holds exactly the geometries in the index, in
        /// dictionary enumeration order.
        /// </summary>
        private List<T> _listFeatures;
        private readonly string _strContext;

        private STRtree<T> _treeFeatures;

        /// <summary>
        /// Starts true so the first query builds list, index and bounds.
        /// </summary>
        private bool _bDirty;

        private Envelope _envBounds;

        public override bool IsOpen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OptimizedHashedGeometryProvider(Dictionary<string, T> dicFeatures, string strContext)
        {
            lock (this)
            {
                _dicFeatures = dicFeatures;
                _strContext = strContext;
            }

            _bDirty = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<T> QueryObjects(Envelope env)
        {
            IList<T> results = new List<T>();

            lock (this)
            {
                if (_treeFeatures != null)
                {
                    results = _treeFeatures.Query(env);
                }
            }

            return results;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkDirty()
        {
            _bDirty = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Update()
        {
            if (!_bDirty)
            {
                return;
            }

            lock (this)
            {
                _envBounds = null;

                // A fresh list, so ids from before this rebuild may point at other geometries,
                // e.g. after an entry is removed.
                _listFeatures = new List<T>();

                _treeFeatures = new STRtree<T>();
                foreach (var feature in _dicFeatures)
                {
                    try
                    {
                        // Null values and geometries without an envelope get no id at all: for
                        // entries enumerated as a, b and c with b null, the list holds a's and c's
                        // geometries, so c's gets id 1.
                        if (feature.Value != null)
                        {
                            if (feature.Value.EnvelopeInternal != null)
                            {
                                _listFeatures.Add(feature.Value);

                                _treeFeatures.Insert(feature.Value.EnvelopeInternal, feature.Value);

                                if (_envBounds == null)
                                {
                                    // Copies the first geometry's envelope, which
                                    // ExpandToInclude then grows in place.
                                    _envBounds = new Envelope(feature.Value.EnvelopeInternal);
                                }
                                else
                                {
                                    _envBounds.ExpandToInclude(feature.Value.EnvelopeInternal);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }
                }
                // Builds the tree now, under the lock.
                _treeFeatures.Build();

                _bDirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGeometry GetGeometryByID(uint o)
        {
            lock (this)
            {
                // This call does not run Update, so until some other query has run the list is
                // null and every id gives null.
                if (_listFeatures == null)
                {
                    return null;
                }

                // Ids past int.MaxValue make Convert.ToInt32 throw OverflowException.
                int iId = Convert.ToInt32(o);
                if ((iId >= 0) && (iId < _listFeatures.Count))
                {
                    return _listFeatures[iId];
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetFeatureCount()
        {
            Update();

            if (_treeFeatures != null)
            {
                // Equals the list's count after the rebuild, since both hold the same geometries.
                return _treeFeatures.Count;
            }

            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FeatureDataRow GetFeature(uint rowId)
        {
            lock (this)
            {
                int iId = Convert.ToInt32(rowId);
                if ((iId >= 0) && (rowId < _listFeatures.Count))
                {
                    T feature = _listFeatures[iId];

                    // A bare geometry has no caption or color, so the row has only Id and Context
                    // columns.
                    FeatureDataTable table = new FeatureDataTable();
                    table.Columns.Add(Resources.strId, typeof(int));
                    table.Columns.Add(Resources.strContext, typeof(string));
                    FeatureDataRow row = (FeatureDataRow)table.Rows.Add(iId, _strContext);
                    row.Geometry = feature;
                    return row;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Envelope GetExtents()
        {
            Update();

            return _envBounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Collection<IGeometry> GetGeometriesInView(Envelope bbox)
        {
            Collection<IGeometry> features = new Collection<IGeometry>();

            Update();

            if (_treeFeatures != null)
            {
                IList<T> lst = QueryObjects(bbox);
                foreach (var feature in lst)
                {
                    // Every geometry whose envelope meets bbox is returned; nothing is filtered.
                    features.Add(feature);
                }
            }

            return features;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnExecuteIntersectionQuery(IGeometry geom, FeatureDataSet ds)
        {
            Update();

            if (_treeFeatures != null)
            {
                // Candidates come from the envelope of geom only; no exact shape test is made.
                IList<T> lst = QueryObjects(geom.EnvelopeInternal);

                FeatureDataTable detailsTable = new FeatureDataTable();
                detailsTable.Columns.Add(Resources.strId, typeof(int));
                detailsTable.Columns.Add(Resources.strContext, typeof(string));

                foreach (var feature in lst)
                {
                    // Id found by a linear search of the list built in the last Update.
                    int iId = _listFeatures.IndexOf(feature);
                    FeatureDataRow detailsRow = (FeatureDataRow)detailsTable.Rows.Add(iId, _strContext);
                    detailsRow.Geometry = feature;
                }

                // The table is added even when no geometry matched.
                ds.Tables.Add(detailsTable);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            Update();

            if (_treeFeatures != null)
            {
                IList<T> lst = QueryObjects(box);

                FeatureDataTable detailsTable = new FeatureDataTable();
                detailsTable.Columns.Add(Resources.strId, typeof(int));
                detailsTable.Columns.Add(Resources.strContext, typeof(string));

                foreach (var feature in lst)
                {
                    int iId = _listFeatures.IndexOf(feature);
                    FeatureDataRow detailsRow = (FeatureDataRow)detailsTable.Rows.Add(iId, _strContext);
                    detailsRow.Geometry = feature;
                }

                ds.Tables.Add(detailsTable);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Collection<uint> GetObjectIDsInView(Envelope bbox)
        {
            Collection<uint> ids = new Collection<uint>();

            Update();

            if (_treeFeatures != null)
            {
                // Monitor locks are re-entrant, so the nested lock in QueryObjects does not block.
                lock (this)
                {
                    IList<T> lst = QueryObjects(bbox);
                    foreach (var feature in lst)
                    {
                        int i = _listFeatures.IndexOf(feature);
                        // Skips a geometry that IndexOf cannot find in the list.
                        if (i >= 0)
                        {
                            ids.Add(Convert.ToUInt32(i));
                        }
                    }
                }
            }

            return ids;
        }
    }
}
