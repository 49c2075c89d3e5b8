/*
 * Serves a caller's list of map features to SharpMap as a read-only layer. Every query first calls
 * Update, which, when the dirty flag is set, rebuilds an STRtree index and the overall bounds from
 * the list under a lock on the instance. MarkDirty must follow any change to the list or to a
 * feature's geometry, or queries keep using the old index. Ids are positions in the list, and
 * features whose Visible is false stay indexed but are left out of returned geometries, rows and
 * ids.
 */
namespace AlvoZo.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    using GeoAPI.Geometries;

    using NetTopologySuite.Index.Strtree;

    using AlvoZo.Properties;
    using AlvoZo.XML.Interfaces;

    using SharpMap.Data;
    using SharpMap.Data.Providers;

    public class OptimizedGeometryProvider<T> : PreparedGeometryProvider where T : IMapFeature
    {
        /// <summary>
        /// Held by reference, not copied; because ids are list positions, removing or reordering
        /// items changes which feature an earlier id names.
        /// </summary>
        private readonly List<T> _listFeatures;
        private readonly string _strContext;

        /// <summary>
        /// Null until the first Update; replaced by a new tree on every rebuild.
        /// </summary>
        private STRtree<T> _treeFeatures;

        /// <summary>
        /// Starts true so the first query builds the index; cleared only at the end of a full
        /// rebuild.
        /// </summary>
        private bool _bDirty;

        /// <summary>
        /// Union of all indexed envelopes; null while no feature has a geometry.
        /// </summary>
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
        public OptimizedGeometryProvider(List<T> listFeatures, string strContext)
        {
            lock (this)
            {
                _listFeatures = listFeatures;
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
            // Read outside the lock, so a clean provider takes no lock here.
            if (!_bDirty)
            {
                return;
            }

            lock (this)
            {
                _envBounds = null;

                _treeFeatures = new STRtree<T>();
                foreach (var feature in _listFeatures)
                {
                    // An exception from one feature skips just that feature; the rest are still
                    // indexed.
                    try
                    {
                        // Features without geometry are left out of index and bounds but keep
                        // their list position, so ids of later features don't shift.
                        if ((feature.Geometry != null) && (feature.Geometry.EnvelopeInternal != null))
                        {
                            _treeFeatures.Insert(feature.Geometry.EnvelopeInternal, feature);

                            if (_envBounds == null)
                            {
                                // EnvelopeInternal hands out a copy, so ExpandToInclude below
                                // enlarges these bounds only, never the feature's own envelope.
                                _envBounds = feature.Geometry.EnvelopeInternal;
                            }
                            else
                            {
                                _envBounds.ExpandToInclude(feature.Geometry.EnvelopeInternal);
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
                // Builds the tree now under the lock rather than on the first query.
                _treeFeatures.Build();

                _bDirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGeometry GetGeometryByID(uint o)
        {
            lock (this)
            {
                // Reads the list directly, without Update, so it reflects list changes at once;
                // ids past int.MaxValue make Convert.ToInt32 throw OverflowException, while other
                // out-of-range ids and hidden features give null.
                int iId = Convert.ToInt32(o);

                if ((iId >= 0) && (iId < _listFeatures.Count))
                {
                    if (_listFeatures[iId].Visible)
                    {
                        return _listFeatures[iId].Geometry;
                    }

                    return null;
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
                // Counts indexed features, which takes in hidden ones and leaves out those without
                // geometry; e.g. 5 items, one without geometry and one hidden, count 4.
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

                if ((rowId >= 0) && (rowId < _listFeatures.Count))
                {
                    if (!_listFeatures[iId].Visible)
                    {
                        return null;
                    }
                    var feature = (IMapFeature)_listFeatures[iId];
                    FeatureDataTable table = new FeatureDataTable();
                    table.Columns.Add(Resources.strId, typeof(int));
                    table.Columns.Add(Resources.strCaption, typeof(string));
                    table.Columns.Add(Resources.strColor, typeof(Color));
                    table.Columns.Add(Resources.strContext, typeof(string));
                    // Color joins the feature's separate alpha, red, green and blue values;
                    // Context is the constructor's string, the same in every row of this provider.
                    FeatureDataRow row = (FeatureDataRow)table.Rows.Add(iId, feature.Caption, Color.FromArgb(feature.ColorAlpha, feature.ColorRed, feature.ColorGreen, feature.ColorBlue), _strContext);
                    row.Geometry = feature.Geometry;
                    return row;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Envelope GetExtents()
        {
            Update();

            // Null when no feature had a geometry envelope at the last rebuild.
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
                    // The index also finds hidden features; they are dropped here.
                    if (feature.Visible)
                    {
                        features.Add(feature.Geometry);
                    }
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
                // Candidates come from the envelope of geom only; no exact shape test is made
                // before rows are added.
                IList<T> lst = QueryObjects(geom.EnvelopeInternal);

                FeatureDataTable detailsTable = new FeatureDataTable();
                detailsTable.Columns.Add(Resources.strId, typeof(int));
                detailsTable.Columns.Add(Resources.strCaption, typeof(string));
                detailsTable.Columns.Add(Resources.strColor, typeof(Color));
                detailsTable.Columns.Add(Resources.strContext, typeof(string));

                foreach (var feature in lst)
                {
                    if (feature.Visible)
                    {
                        // Id is found by a linear search, so each row costs a pass over the list,
                        // and a feature present twice gets its first position.
                        int iId = _listFeatures.IndexOf(feature);
                        FeatureDataRow detailsRow = (FeatureDataRow)detailsTable.Rows.Add(iId, feature.Caption, Color.FromArgb(feature.ColorAlpha, feature.ColorRed, feature.ColorGreen, feature.ColorBlue), _strContext);
                        detailsRow.Geometry = feature.Geometry;
                    }
                }

                // The table is added even when no feature matched.
                ds.Tables.Add(detailsTable);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            Update();

            if (_treeFeatures != null)
            {
                // Same rows as the geometry overload, but the box is searched directly.
                IList<T> lst = QueryObjects(box);

                FeatureDataTable detailsTable = new FeatureDataTable();
                detailsTable.Columns.Add(Resources.strId, typeof(int));
                detailsTable.Columns.Add(Resources.strCaption, typeof(string));
                detailsTable.Columns.Add(Resources.strColor, typeof(Color));
                detailsTable.Columns.Add(Resources.strContext, typeof(string));

                foreach (var feature in lst)
                {
                    if (feature.Visible)
                    {
                        int iId = _listFeatures.IndexOf(feature);
                        FeatureDataRow detailsRow = (FeatureDataRow)detailsTable.Rows.Add(iId, feature.Caption, Color.FromArgb(feature.ColorAlpha, feature.ColorRed, feature.ColorGreen, feature.ColorBlue), _strContext);
                        detailsRow.Geometry = feature.Geometry;
                    }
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
                // Monitor locks are re-entrant, so QueryObjects taking this lock again inside does
                // not block.
                lock (this)
                {
                    IList<T> lst = QueryObjects(bbox);
                    foreach (var feature in lst)
                    {
                        if (feature.Visible)
                        {
                            int i = _listFeatures.IndexOf(feature);
                            // A feature removed from the list since the last rebuild is still in
                            // the index; IndexOf gives -1 and it is skipped.
                            if (i >= 0)
                            {
                                ids.Add(Convert.ToUInt32(i));
                            }
                        }
                    }
                }
            }

            return ids;
        }
    }
}
