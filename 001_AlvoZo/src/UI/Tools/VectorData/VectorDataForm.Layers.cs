/*
 * Handles the layer side of the vector data tool. It finds the visible feature nearest to a
 * reference geometry, keeps each layer registered in several places at once (the settings list,
 * the layer combo, the layer grid, an open SQLite connection and a label/vector map layer pair),
 * and stores newly drawn geometries in the active layer. Two dictionaries keyed by the layer
 * wrapper hold the shared state: _dicDbConnections keeps one open connection per layer, and
 * _dicMapLayers keeps the map layer pair. RegisterSpatialLayer must run before a layer can be
 * searched or edited, because the search and insert paths read the connection from
 * _dicDbConnections. Grid and combo updates re-post themselves to the UI thread and return early
 * until the control handle exists.
 */
using DevExpress.XtraGrid.Columns;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo;
using Shared.Geo.Common;
using Shared.UI;
using Shared.UI.Controls;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using SharpMap.Layers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GeoAPI.Geometries;
using GeoAPI.Features;
using NetTopologySuite.Features;
using GeoAPI.CoordinateSystems.Transformations;
using GeoAPI.CoordinateSystems;

using static AlvoZo.Properties.Resources;
using System.Data.Common;
using SharpMap.Data.Providers;
using MbTiler;
using GeoAPI.Index.Strtree;
using NetTopologySuite.Index.Strtree;
using Shared.Sqlite.Utils;
using Microsoft.Data.Sqlite;
using Shared.Sqlite.EntityFramework.Types;
using Shared.Sqlite.EntityFramework;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataForm : TemplateToolControl
    {
        /// <summary>
        /// Identify nearest visible (3D) feature.
        /// </summary>
        /// <param name="refGeom">The reference geometry.</param>
        /// <returns>Vector data source, feature Id, distance, geometry of the feature.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Quadruple<VectorDataSettings.LayerWrapper, string, double, IGeometry> GetNearestVisibleFeature(IGeometry refGeom)
        {
            // Any exception that escapes the per-layer handling is logged and shown in an error
            // dialog, and the method then returns null.
            try
            {
                var settings = (VectorDataSettings)_settings;
                // The tree indexes feature bounding boxes, but each entry carries only the layer
                // wrapper. So the nearest-neighbour query below picks a layer, and the exact
                // feature is then looked up in that layer.
                var strtree = new STRtree<VectorDataSettings.LayerWrapper>();
                foreach (var wrapper in settings.Layers)
                {
                    // Layers hidden in 3D never enter the index, so they can never be picked.
                    if (!wrapper.Visible3D)
                    {
                        continue;
                    }
                    try
                    {
                        switch (wrapper.Type)
                        {
                            case (int)VectorLayerSettings.LayerType.Shapefile:
                                // The indexer throws if the layer has no registered connection.
                                // That exception is caught per layer below and only skips this
                                // layer.
                                var connection = _dicDbConnections[wrapper];
                                if (!SqliteHelper.GetGeometryInfoEx(connection, wrapper.Name,
                                    out var strGeomAttribute, out var strIdAttribute,
                                    out var strGpkgQuery, out var localId))
                                {
                                    // When the geometry info can't be read, the whole search
                                    // returns null at once, even if other visible layers are still
                                    // unchecked.
                                    return null;
                                }
                                using (var command = connection.CreateCommand())
                                {
                                    // Reads the bounds of every indexed feature of the layer from
                                    // its R-tree table, named rtree_<layer>_<geometry column>.
                                    command.CommandText =
                                        "select " +
                                        strGeomAttribute + ".minx, " +
                                        strGeomAttribute + ".miny, " +
                                        strGeomAttribute + ".maxx, " +
                                        strGeomAttribute + ".maxy" +
                                        $" from rtree_{wrapper.Name}_{strGeomAttribute}";
                                    using (var reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            // Rows come back as minx, miny, maxx, maxy, while
                                            // Envelope takes x1, x2, y1, y2, hence the column
                                            // order 0, 2, 1, 3. For example, a row (1, 5, 3, 9)
                                            // gives x from 1 to 3 and y from 5 to 9.
                                            var envelope = new Envelope(
                                                reader.GetDouble(0), reader.GetDouble(2),
                                                reader.GetDouble(1), reader.GetDouble(3));
                                            strtree.Insert(envelope, wrapper);
                                        }
                                    }
                                }
                                break;
                            // Custom layers add nothing to the index, so they are never
                            // candidates.
                            case (int)VectorLayerSettings.LayerType.Custom:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing layer breaks into an attached debugger and is passed to
                        // Handle, and the loop goes on with the next layer.
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        e.Handle(this);
                    }
                }
                // Build must come after all inserts, since an STRtree accepts no further inserts
                // once it is built.
                strtree.Build();
                // The query uses the reference geometry's bounding box, and distance is measured
                // between envelopes. So the chosen layer is the one owning the box closest to that
                // box, which need not be the layer holding the truly nearest feature geometry.
                var layerWrapper = strtree.NearestNeighbour(refGeom.EnvelopeInternal, null, new ItemDistance2d<Envelope, VectorDataSettings.LayerWrapper>());
                if (layerWrapper != null)
                {
                    Quadruple<VectorDataSettings.LayerWrapper, string, double, IGeometry> result = null;
                    // Only the chosen layer is queried. If it yields no feature, the method
                    // returns null rather than trying another layer.
                    var vector = GetNearestVisibleFeatureFromLayer(layerWrapper, refGeom);
                    if (vector == null)
                    {
                        return null;
                    }
                    // The layer wrapper is put in front of the feature Id, distance and geometry
                    // returned by the layer query.
                    result = 
                        new Quadruple<VectorDataSettings.LayerWrapper, string, double, IGeometry>(
                            layerWrapper, vector.V1, vector.V2, vector.V3);
                    return result;
                }
            } catch (Exception e) { LogManager.GetLogger(GetType()).Error(e.Message, e); TemplateMessageBox.ShowDialog(this, Resources.strError, e, true); }
            return null;
        }

        /// <summary>
        /// Identify nearest visible (3D) feature in a specific layer.
        /// </summary>
        /// <returns>Feature Id, distance, geometry of the feature.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Triple<string, double, IGeometry> GetNearestVisibleFeatureFromLayer(VectorDataSettings.LayerWrapper wrapper, IGeometry refGeom)
        {
            // A null wrapper returns null without touching the database.
            if (wrapper == null)
            {
                return null;
            }
            try
            {
                switch (wrapper.Type)
                {
                    case (int)VectorLayerSettings.LayerType.Shapefile:
                        // Needs a connection registered by RegisterSpatialLayer. A missing entry
                        // throws, is handled in the catch below, and the method returns null.
                        var connection = _dicDbConnections[wrapper];
                        if (!SqliteHelper.GetGeometryInfo(connection, wrapper.Name,
                            out var strGeomAttribute, out var strIdAttribute, out var strQuery))
                        {
                            return null;
                        }
                        using (var command = connection.CreateCommand())
                        {
                            // The same GeometryType instance turns the reference geometry into an
                            // SQL parameter and later decodes the result geometries.
                            var feature = new GeometryType(refGeom);
                            var parameter = feature.ToSql(command, refGeom);
                            // Joins the layer table to its R-tree on pkid = id and keeps only
                            // features whose box lies wholly inside the reference geometry's
                            // bounding rectangle, nearest first by ST_Distance. For a point
                            // reference the rectangle is a single point, so a feature's box must
                            // collapse onto that point to match.
                            command.CommandText =
                                "select " + wrapper.IdAttribute + ", " +
                                "ST_Distance(" + strGeomAttribute + ", " + parameter + ") as distance, " +
                                feature.SqlSelect(strGeomAttribute) +
                                $" from {wrapper.Name} , rtree_{wrapper.Name}_{strGeomAttribute} " +
                                    $"where pkid = id " +
                                    $"and minx >= MbrMinX({parameter}) " +
                                    $"and maxx <= MbrMaxX({parameter}) " +
                                    $"and miny >= MbrMinY({parameter}) " +
                                    $"and maxy <= MbrMaxY({parameter}) " +
                                    "order by distance";
                            using (var reader = command.ExecuteReader())
                            {
                                // Only the first row, the smallest distance, is used because the
                                // loop returns on its first pass. With no rows the method falls
                                // through to null.
                                while (reader.Read())
                                {
                                    var strId = Convert.ToString(reader.GetValue(0));
                                    var dDistance = reader.GetDouble(1);
                                    // Column 2 holds the geometry in the form chosen by
                                    // feature.SqlSelect, which FromSql decodes.
                                    var geom = feature.FromSql(reader, 2) as IGeometry;
                                    return new Triple<string, double, IGeometry>(strId, dDistance, geom);
                                }
                            }
                        }
                        break;
                    case (int)VectorLayerSettings.LayerType.Custom:
                        break;
                }
            }
            catch (Exception e)
            {
                // Errors break into an attached debugger and go to Handle, and the method then
                // returns null.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                e.Handle(this);
            }
            return null;
        }

        /// <summary>
        /// Sets measurement category properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyMeasurementCategorySettings()
        {
            try
            {
                // With no layer selected in the combo, nothing is sent to the native side.
                if (_barComboFeaturesLayer.EditValue != null)
                {
                    var wrapper = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
                    // Pushes the active layer's measurement category name, flags and scale to the
                    // native side, passing each flag as 1 or 0.
                    AlvoZoNET.SetMeasurementCategoryProperties(
                        wrapper.MeasurementCategoryProperties.Name,
                        wrapper.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                        wrapper.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                        wrapper.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                        wrapper.MeasurementCategoryProperties.Scale);
                    AlvoZoNET.SetVisible(54, wrapper.ShowPlaneMarker ? 1 : 0);    //Constants.LINE_MODE_OUTER_HANDLES_VISIBLE == 54
                    AlvoZoNET.SetFactor(56, wrapper.PlaneMarkerRadius);           //Constants.LINE_MODE_OUTER_HANDLES_RADIUS == 56
                    AlvoZoNET.SetMode(85, wrapper.SnapToLineCenter ? 1: 0);       //Constants.LINE_MODE_CLICK_TO_CENTER == 85
                }
            }
            catch (Exception) { if (Debugger.IsAttached) { Debugger.Break(); } }
        }

        /// <summary>
        /// Sets measurement category properties for direction measurement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyDirectionMeasurementCategorySettings()
        {
            try
            {
                if (_barComboFeaturesLayer.EditValue != null)
                {
                    var wrapper = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
                    // Same as ApplyMeasurementCategorySettings, except that labels and 2D and 3D
                    // measures are forced off; name and scale still come from the layer.
                    AlvoZoNET.SetMeasurementCategoryProperties(
                        wrapper.MeasurementCategoryProperties.Name,
                        0, //labels are not visible
                        0, //2d is not visible
                        0, //3d is not visible
                        wrapper.MeasurementCategoryProperties.Scale);
                    AlvoZoNET.SetVisible(54, wrapper.ShowPlaneMarker ? 1 : 0);    //Constants.LINE_MODE_OUTER_HANDLES_VISIBLE == 54
                    AlvoZoNET.SetFactor(56, wrapper.PlaneMarkerRadius);           //Constants.LINE_MODE_OUTER_HANDLES_RADIUS == 56
                    AlvoZoNET.SetMode(85, wrapper.SnapToLineCenter ? 1 : 0);      //Constants.LINE_MODE_CLICK_TO_CENTER == 85
                }
            }
            catch (Exception) { if (Debugger.IsAttached) { Debugger.Break(); } }
        }

        #region Data source functions

        /// <summary>
        /// Removes a layer from the datasource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveLayer(VectorDataSettings.LayerWrapper l)
        {
            var settings = (VectorDataSettings)_settings;
            // The native index is looked up before the wrapper leaves the settings list. A
            // negative index skips the native removal.
            var iLayerIndex = GetFeatureLayerIndex(l);
            if (iLayerIndex >= 0)
            {
                AlvoZoNET.RemoveFeatureLayer(iLayerIndex, CategoryName);
            }
            settings.Layers.Remove(l);

            // If the removed layer was in the combo, the selection moves to the first remaining
            // layer, or to none when the combo is empty.
            if (_rpiComboLayers.Items.Contains(l))
            {
                _rpiComboLayers.Items.Remove(l);
                if (_rpiComboLayers.Items.Count > 0)
                {
                    _barComboFeaturesLayer.EditValue = _rpiComboLayers.Items[0];
                }
                else
                {
                    _barComboFeaturesLayer.EditValue = null;
                }
            }

            // The layer's connection is disposed before its entry is removed, so no open database
            // handle stays behind for it.
            if (_dicDbConnections.ContainsKey(l))
            {
                _dicDbConnections[l].Dispose();
                _dicDbConnections.Remove(l);
            }

            if (_dicMapLayers.ContainsKey(l))
            {
                // The vector layer is unregistered from the map only when the map is ready, but
                // the dictionary entry is dropped either way.
                if (_formMap.IsMapReady)
                {
                    _formMap.UnregisterVectorLayer(_dicMapLayers[l]);
                }
                _dicMapLayers.Remove(l);
            }
        }

        /// <summary>
        /// Updates the data grid, preserving scrolling position and current row selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateDataGrid()
        {
            // Before the handle exists there is no grid to refresh.
            if (!IsHandleCreated)
            {
                return;
            }
            try
            {
                if (_barComboFeaturesLayer.EditValue != null)
                {
                    // Top row and focused row are saved so they can be restored after the data
                    // source is rebound below.
                    var idxTop = _gvData.TopRowIndex;
                    var idxFocusedRow = _gvData.FocusedRowHandle;
                    var csource = (DevExpress.Xpo.XPServerCollectionSource)_gridData.DataSource;
                    if (csource != null)
                    {
                        // Dropping the XPO identity map makes the reload fetch fresh objects
                        // instead of cached ones. This lets rows written by direct SQL, as in
                        // AddGeometry, show up.
                        csource.Session.DropIdentityMap();
                        csource.Reload();
                    }
                    _gvData.BeginDataUpdate();
                    // Setting the source to null and back forces the grid to rebind, even though
                    // the collection object is the same.
                    _gridData.DataSource = null;
                    _gridData.DataSource = csource;
                    _gvData.EndDataUpdate();
                    // Negative values mean no row and are not restored. The restored values are
                    // positions, so they may land on a different record if rows were added above.
                    if (idxTop >= 0)
                    {
                        _gvData.TopRowIndex = idxTop;
                    }
                    if (idxFocusedRow >= 0)
                    {
                        _gvData.FocusedRowHandle = idxFocusedRow;
                    }
                }
            }
            catch (Exception) { if (Debugger.IsAttached) { Debugger.Break(); } }
        }

        /// <summary>
        /// Updates the layer combo box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLayerCombo()
        {
            if (!IsHandleCreated)
            {
                return;
            }

            // Calls from other threads are re-posted to the UI thread and return at once, so the
            // update runs later.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateLayerCombo));
                return;
            }

            var settings = (VectorDataSettings)_settings;
            try
            {
                _rpiComboLayers.BeginUpdate();
                _rpiComboLayers.DropDownRows = 15;
                // The combo is rebuilt from scratch in the order of settings.Layers.
                _rpiComboLayers.Items.Clear();
                foreach (var wrapper in settings.Layers)
                {
                    _rpiComboLayers.Items.Add(wrapper);
                }
            }
            catch (Exception e) { LogManager.GetLogger(GetType()).Error(e.Message, e); TemplateMessageBox.ShowDialog(this, Resources.strError, e, true); }
            finally
            {
                _rpiComboLayers.EndUpdate();
                // This runs in finally, so even after an error the first layer becomes the active
                // one, replacing any earlier selection.
                if (_rpiComboLayers.Items.Count > 0)
                {
                    _barComboFeaturesLayer.EditValue = _rpiComboLayers.Items[0];
                }
            }
        }

        /// <summary>
        /// Updates the layer grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLayerGrid()
        {
            if (!IsHandleCreated)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateLayerGrid));
                return;
            }

            var settings = (VectorDataSettings)_settings;
            // The focused row handle is turned into a data source index, which does not depend on
            // sorting or grouping. After the refresh it is mapped back to a handle.
            var idxRow = _gvLayers.FocusedRowHandle;
            if (idxRow >= 0)
            {
                idxRow = _gvLayers.GetDataSourceRowIndex(idxRow);
            }
            try
            {
                _gridLayers.BeginUpdate();
                // The list is assigned only once; later calls just refresh it.
                if (_gridLayers.DataSource != settings.Layers)
                {
                    _gridLayers.DataSource = settings.Layers;
                }
            }
            catch (Exception e) { LogManager.GetLogger(GetType()).Error(e.Message, e); TemplateMessageBox.ShowDialog(this, Resources.strError, e, true); }
            finally
            {
                // RefreshDataSource is in finally, so the grid shows the current layer list even
                // if the assignment failed.
                _gridLayers.RefreshDataSource();
                if (idxRow >= 0)
                {
                    idxRow = _gvLayers.GetRowHandle(idxRow);
                    if (idxRow >= 0)
                    {
                        // _bUpdating is set only for the duration of this programmatic focus
                        // change.
                        _bUpdating = true;
                        _gvLayers.FocusedRowHandle = idxRow;
                        _gvLayers.MakeRowVisible(idxRow);
                        _bUpdating = false;
                    }
                }
                _gridLayers.EndUpdate();
                // Every grid refresh also rebuilds the layer combo, which resets the active layer
                // to the first one.
                UpdateLayerCombo();
            }
        }

        /// <summary>
        /// Registers a spatialite database layer.
        /// </summary>
        /// <param name="l">The wrapped layer.</param>
        /// <param name="bReaddMap">If true, removes the layers from the map and adds new ones with updated configuration (And source) as set by the user.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RegisterSpatialLayer(VectorDataSettings.LayerWrapper l, bool bReaddMap)
        {
            try
            {
                // The absolute path is computed once and cached in SourceAbs: the file name of
                // Source placed in DataPath, relative to the project file's folder. For example, a
                // project at C:\p\a.prj, DataPath "data" and Source x\roads.sqlite give
                // C:\p\data\roads.sqlite.
                var strSource = l.SourceAbs = (l.SourceAbs ?? Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath), Path.GetFileName(l.Source)));

                // Map layers are built only when the map is ready; the connection below is opened
                // in either case.
                if (_formMap.IsMapReady)
                {
                    //remove labeled layers from map, if necessary
                    Pair<LabelLayer, VectorLayer> pair = null;
                    // With bReaddMap the old dictionary entry is dropped and a new layer pair is
                    // always created. Otherwise a pair is created only for a layer not yet in
                    // _dicMapLayers.
                    if (bReaddMap)
                    {
                        if (_dicMapLayers.ContainsKey(l))
                        {
                            _dicMapLayers.Remove(l);
                        }
                        // The pair holds the label layer as V1 and the vector layer as V2.
                        pair = _formMap.CreateDatabaseLayer(strSource, l.Name, DockPanel.Text);
                        if (pair != null)
                        {
                            //set layer prequery. Always do that, this is necessary when using multiple thematic layers
                            //from one layer (MultiLayerProvider not implemented in SharpMap)
                            ((SpatiaLite)pair.V2.DataSource).DefinitionQuery = "";
                            pair.V2.Tag = this;
                            //add layer to map
                            ApplyLayerStyleToMap(l, pair);
                            // create and assign layer thematic
                            if (!_dicMapLayers.ContainsKey(l))
                            {
                                // The theme is attached only when the layer gets its dictionary
                                // entry here.
                                pair.V2.Theme = new VectorLayerTheme(pair.V2, l);
                                _dicMapLayers.Add(l, pair);
                            }
                        }
                    }
                    else if (!_dicMapLayers.ContainsKey(l))
                    {
                        pair = _formMap.CreateDatabaseLayer(strSource, l.Name, DockPanel.Text);
                        if (pair != null)
                        {
                            //set layer prequery. Always do that, this is necessary when using multiple thematic layers
                            //from one layer (MultiLayerProvider not implemented in SharpMap)
                            ((SpatiaLite)pair.V2.DataSource).DefinitionQuery = "";
                            pair.V2.Tag = this;
                            //add layer to map
                            ApplyLayerStyleToMap(l, pair);
                            // create and assign layer thematic
                            if (!_dicMapLayers.ContainsKey(l))
                            {
                                // Same as the re-add branch: the theme and the dictionary entry
                                // are set together.
                                pair.V2.Theme = new VectorLayerTheme(pair.V2, l);
                                _dicMapLayers.Add(l, pair);
                            }
                        }
                    }

                    if (pair != null)
                    {
                        // Labels show only when 2D labels, 3D visibility and 2D visibility are all
                        // on and a label attribute is set. For example, a layer visible in 2D but
                        // hidden in 3D gets no labels.
                        pair.V1.Enabled = l.LabelsVisible2D && l.Visible3D && l.Visible2D && !string.IsNullOrEmpty(l.LabelAttribute);
                        if (!string.IsNullOrEmpty(l.LabelAttribute))
                        {
                            pair.V1.LabelColumn = l.LabelAttribute;
                        }
                    }
                }

                // One connection is opened per layer and kept until RemoveLayer disposes it;
                // registering the layer again reuses it.
                if (!_dicDbConnections.ContainsKey(l))
                {
                    //Microsoft.Data.SqliteConnection fails on some tables which contain "EPSG:3857" codes
                    var builder = new SqliteConnectionStringBuilder();
                    builder.DataSource = strSource;
                    var strConnection = builder.ConnectionString;
                    System.Data.Common.DbConnection connection = SqliteHelper.GetSqliteConnection(strConnection, true);
                    _dicDbConnections.Add(l, connection);
                }

                if (IsHandleCreated)
                {
                    // The grid refresh is posted rather than called, so it runs on the UI thread
                    // after the current message.
                    BeginInvoke((MethodInvoker)UpdateLayerGrid);
                }
            }
            catch (Exception)
            {
                //this case must not happen
                if (Debugger.IsAttached)
                {
                    // Errors surface only in an attached debugger; the caller is not told that
                    // registration failed.
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Gets a vector data source by layer name and filename.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VectorDataSettings.LayerWrapper GetFeatureLayerByName(string strName, string strSource)
        {
            var settings = (VectorDataSettings)_settings;
            foreach (var wrapper in settings.Layers)
            {
                // Only the file name part of Source is compared, so the same file name in
                // different folders counts as a match. The first match in settings order wins.
                var strFilename = Path.GetFileName(wrapper.Source);
                if (strFilename == strSource && wrapper.Name == strName)
                {
                    return wrapper;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a vector data source by filename.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VectorDataSettings.LayerWrapper GetFeatureLayerBySource(string strSource)
        {
            var settings = (VectorDataSettings)_settings;
            // Both sides are cut to file names, so any path ending in roads.sqlite finds the first
            // layer whose Source has that file name, whatever its table name.
            strSource = Path.GetFileName(strSource);
            foreach (var wrapper in settings.Layers)
            {
                var strFilename = Path.GetFileName(wrapper.Source);
                if (strFilename == strSource)
                {
                    return wrapper;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets all registered feature layers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<VectorDataSettings.LayerWrapper> GetFeatureLayers()
        {
            var result = new List<VectorDataSettings.LayerWrapper>();
            // Only layers with a map entry are returned, so layers registered while the map was
            // not ready are left out.
            foreach (var pair in _dicMapLayers)
            {
                result.Add(pair.Key);
            }
            return result;
        }

        /// <summary>
        /// Gets a feature layer wrapper from a vector layer.
        /// </summary>
        /// <param name="layer">The vector layer to search.</param>
        /// <returns>The feature layer wrapper.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VectorDataSettings.LayerWrapper GetFeatureLayerByVectorLayer(VectorLayer layer)
        {
            if (_dicMapLayers == null)
            {
                return null;
            }

            foreach (var pair in _dicMapLayers)
            {
                // Compares by reference against each pair's vector layer. A layer not created
                // through RegisterSpatialLayer gives null.
                if (pair.Value.V2 == layer)
                {
                    return pair.Key;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Stores a drawn geometry as a new feature of the active layer. It also records the
        /// feature for undo, copies remembered attribute choices onto it, and refreshes the native
        /// side and the data grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddGeometry(IGeometry geom)
        {
            // Without a handle, the panel is shown first and the call is re-posted so the geometry
            // is added later.
            if (!IsHandleCreated)
            {
                DockPanel.Show();

                BeginInvoke((MethodInvoker)delegate() { AddGeometry(geom); });
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate () { AddGeometry(geom); });
                return;
            }

            // Throws when no layer is active, and below also when the layer does not allow the
            // geometry type.
            if (_barComboFeaturesLayer.EditValue == null)
            {
                throw new Exception(Resources.strNoActiveVectorLayer);
            }

            var wrapper = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
            var bAllowed = false;
            var dMeasurementValue = 0d;
            int iFeatureTypeAllowed = -1;
            // Each geometry type sets a measurement value and a feature type code: lines use their
            // length, polygons their area, and points 0. A line is also accepted by a layer
            // allowing only code 0, but it is still stored with code 5. Any other type, such as
            // MultiLineString, leaves bAllowed false and throws.
            switch (geom.OgcGeometryType)
            {
                case OgcGeometryType.LineString:
                    dMeasurementValue = ((NetTopologySuite.Geometries.LineString)geom).Length;
                    bAllowed = wrapper.AllowedFeatureTypes.Contains(5); //VectorDataSettings.FeatureType.Line
                    if (bAllowed == false)
                    {
                        bAllowed = wrapper.AllowedFeatureTypes.Contains(0); //VectorDataSettings.FeatureType.Direction
                    }
                    iFeatureTypeAllowed = 5; //VectorDataSettings.FeatureType.Line
                    break;
                case OgcGeometryType.Polygon:
                    dMeasurementValue = ((NetTopologySuite.Geometries.Polygon)geom).Area;
                    bAllowed = wrapper.AllowedFeatureTypes.Contains(2); //VectorDataSettings.FeatureType.Polygon
                    iFeatureTypeAllowed = 2;
                    break;
                case OgcGeometryType.Point:
                    dMeasurementValue = 0;
                    bAllowed = wrapper.AllowedFeatureTypes.Contains(8); //VectorDataSettings.FeatureType.Point
                    iFeatureTypeAllowed = 8;
                    break;
            }
            if (bAllowed == false)
            {
                throw new Exception(Resources.strGeometryTypeNotAllowed);
            }

            // set SRID
            geom.SRID = AlvoZoNET.GetModelSrid();
            
            // update data source
            var iLayerIndex = GetFeatureLayerIndex(wrapper);
            // Without a connection for the layer, nothing is inserted and no error is raised.
            if (_dicDbConnections.ContainsKey(wrapper))
            {
                var res = VectorLayerTools.InsertGeometry(_dicDbConnections[wrapper], wrapper, geom,
                    iFeatureTypeAllowed, dMeasurementValue, false);
                // A positive result is taken as the new feature's Id. Zero or less means there is
                // nothing to record, undo or refresh.
                if (res > 0)
                {
                    var fw = new FeatureWrapper(wrapper, res.ToString());
                    // Each insert pushes one undo entry holding just this feature.
                    _stackUndo.Push(new FeatureUndoWrapper(new List<FeatureWrapper>() { fw }, null));
                    var attributes = new AttributesTable();
                    // Dynamic fields that preserve their last selection and have a non-empty value
                    // are copied onto the new feature, so consecutive features inherit the last
                    // chosen values. The extra update is skipped when no field qualifies.
                    foreach (var field in wrapper.FieldList)
                    {
                        if (field.Type == VectorDataSettings.FieldWrapper.FieldType.Dynamic && field.PreserveLastSelection && !string.IsNullOrEmpty(field.LastSelectedOption))
                        {
                            attributes.Add(field.Name, field.LastSelectedOption);
                        }
                    }
                    if (attributes.Count > 0)
                    {
                        VectorLayerTools.UpdateAttributes(_dicDbConnections[wrapper], fw, attributes, res);
                    }

                    // The native side is refreshed for the new Id only, then the data grid
                    // reloads.
                    AlvoZoNET.UpdateFeatures(iLayerIndex, CategoryName, new[] { res.ToString() });
                    UpdateDataGrid();

                    BeginInvoke((MethodInvoker)delegate ()
                   {
                   });
                }
            }
        }

        /// <summary>
        /// Gets vector layer wrapper by index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VectorDataSettings.LayerWrapper GetFeatureLayerByIndex(int iIndex)
        {
            // Name and source of the native layer are written into StringBuilders with an initial
            // capacity of 512.
            var sb = new StringBuilder(512);
            AlvoZoNET.GetFeatureLayerName(iIndex, CategoryName, sb);
            var strName = sb.ToString();
            var sb1 = new StringBuilder(512);
            AlvoZoNET.GetFeatureLayerSource(iIndex, CategoryName, sb1);
            var strSource = sb1.ToString();

            var settings = (VectorDataSettings)_settings;
            foreach (var wrapper in settings.Layers)
            {
                var strLayerSourceFilename = string.Empty;
                // Shapefile layers are compared against the file name of the native source and
                // Custom layers against the full string. Any other type compares against an empty
                // string. wrapper.Source is used exactly as stored.
                switch (wrapper.Type)
                {
                    case (int)VectorLayerSettings.LayerType.Shapefile:
                        strLayerSourceFilename = Path.GetFileName(strSource);
                        break;
                    case (int)VectorLayerSettings.LayerType.Custom:
                        strLayerSourceFilename = strSource;
                        break;
                }
                // Name and source must both match. The first match in settings order is returned,
                // or null if none matches.
                if (strName == wrapper.Name && wrapper.Source == strLayerSourceFilename)
                {
                    return wrapper;
                }
            }
            return null;
        }
    }
}
