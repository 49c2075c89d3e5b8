/*
 * Manages the map panel's lifecycle and hit-testing on top of a map box that holds background,
 * regular and variable layers. ResetMap tears the map down and disables it; ResetUi calls it, and
 * InitializeUi restores the source selection and map from saved settings. SaveContext writes the
 * current source selection and layer names back into those settings. The three finder methods
 * share one pattern: turn a clicked map coordinate into a buffer, run an intersection query on
 * each visible vector layer, and filter the rows by a style-dependent distance. Callbacks from the
 * native model and the map are marshalled onto the UI thread before they touch controls.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Convert = System.Convert;
using Font = System.Drawing.Font;

using DevExpress.XtraBars;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Geometries;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using SharpMap;
using SharpMap.Base;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using SharpMap.Forms;

using Shared.Core;
using Shared.Core.Common;
using Shared.Geo;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Map
{
    public partial class MapForm : TemplateToolControl
    {
        #region private functions

        /// <summary>
        /// Returns the map to an empty, disabled state. It closes the legend form, clears
        /// decorations, disposes and empties all three layer collections, drops the selection state
        /// and unsubscribes from camera updates. A failure while closing the legend is swallowed so
        /// the rest of the teardown still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetMap()
        {
            if (_formLegend != null)
            {
                try
                {
                    _formLegend.Close();
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
            }

            // The decorations and layers are cleared here so that InitializeMap can rebuild the
            // map from scratch without leftovers from an earlier model.
            _mapBox.Map.BackColor = System.Drawing.Color.White;
            _mapBox.Map.Decorations.Clear();

            // Each layer is disposed before its collection is cleared, because once the collection
            // is empty nothing here still holds the layers to release their resources.
            foreach (Layer tLayer in _mapBox.Map.BackgroundLayer)
                tLayer.Dispose();
            _mapBox.Map.BackgroundLayer.Clear();

            foreach (Layer tLayer in _mapBox.Map.Layers)
                tLayer.Dispose();
            _mapBox.Map.Layers.Clear();

            foreach (Layer tLayer in _mapBox.Map.VariableLayers)
                tLayer.Dispose();
            _mapBox.Map.VariableLayers.Clear();

            // The forbidden image shows through only while the map has no layers, which makes the
            // empty, disabled state visible.
            _mapBox.BackgroundImage   = Properties.Resources.imgForbidden48;
            _mapBox.ShowProgressUpdate = false;
            _barBtnLegend.Enabled        = false;

            // Both selection fields are nulled together so that no stale selection layer or lookup
            // survives into the next map.
            _layerSelection = null;
            _dicSelection   = null;

            try
            {
                // Removing the handler stops native camera updates from moving an empty map. Any
                // failure during removal is ignored because the map is being reset anyway.
                AlvoZoNET.CameraModified -= OnCameraModified;
            }
            catch (Exception)
            {
                // ignored
            }

            IsMapReady        = false;

            _barBtnLegend.Enabled = false;
            _mapBox.Enabled       = false;

            // Refresh forces an immediate repaint of the emptied map box, and Invalidate queues
            // one more paint.
            _mapBox.Refresh();
            _mapBox.Invalidate();
        }

        /// <summary>
        /// Collects every feature under a map click as (id, layer name, database file, owning tool)
        /// tuples. It searches only visible, enabled, queryable vector layers and skips panorama
        /// marker layers and vector-data layers marked not selectable. It returns an empty list
        /// when there are no layers, or when neither the vector form nor the road-condition control
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Quadruple<int, string, string, TemplateToolControl>> FindNearestFeatures(Coordinate ptMap)
        {
            IList<Quadruple<int, string, string, TemplateToolControl>> result = new List<Quadruple<int, string, string, TemplateToolControl>>();

            if (_mapBox.Map.Layers.Count > 0)
            {
                if (_formVector != null || _controlRoadCondition != null)
                {
                    // The click is needed in two coordinate systems. The buffered map-space point
                    // drives the spatial query, and the model-space point drives the per-row
                    // distance tests.
                    IPoint ptModel = _converterMapToModel.Transform(ptMap);
                    IPoint ptMap1 = new GeometryFactory().CreatePoint(ptMap);

                    // The search radius is ten screen pixels expressed in map units. For example,
                    // a PixelSize of 0.5 map units per pixel gives a 5-unit buffer around the
                    // click.
                    double dSearchRadius = _mapBox.Map.PixelSize * 10;
                    IGeometry geomBuffer = ptMap1.Buffer(dSearchRadius);

                    foreach (Layer tLayer in _mapBox.Map.Layers)
                    {
                        // The try wraps one whole layer, so an exception skips the remaining rows
                        // of that layer but the loop still goes on to the next layer.
                        try
                        {
                            if (!tLayer.Style.Enabled || !tLayer.Enabled)
                                continue;
                            // Layers outside their zoom visibility range are not drawn, so they
                            // are not hit-tested either.
                            if (_mapBox.Map.Zoom >= tLayer.MinVisible && _mapBox.Map.Zoom <= tLayer.MaxVisible)
                            {
                                if (tLayer is ICanQueryLayer && tLayer is VectorLayer)
                                {
                                    // Panorama markers are handled by FindNearestPanoramaImage and
                                    // are left out of feature selection.
                                    if (tLayer.LayerName.Contains(Resources.strPanoramaImageMarkerLayerName))
                                        continue;

                                    ICanQueryLayer layerICQ = (ICanQueryLayer)tLayer;

                                    VectorLayer layerVector = (VectorLayer)tLayer;
                                    if (layerVector.Tag is VectorData.VectorDataForm)
                                    {
                                        // The settings wrapper is looked up only for layers owned
                                        // by the vector-data form. A null wrapper does not skip
                                        // the layer; only an explicit non-selectable wrapper does.
                                        XML.Tools.VectorDataSettings.LayerWrapper wrapper = _formVector.GetFeatureLayerByVectorLayer(layerVector);
                                        if (wrapper != null && !wrapper.Selectable)
                                            continue;
                                    }

                                    // The provider is opened on demand because the intersection
                                    // query needs an open data source.
                                    if (!layerVector.DataSource.IsOpen)
                                        layerVector.DataSource.Open();

                                    // The file name stays empty unless the provider is SpatiaLite,
                                    // where it is read from the Data Source part of its SQLite
                                    // connection string.
                                    string tFilename = string.Empty;
                                    if (layerVector.DataSource is SpatiaLite)
                                    {
                                        SpatiaLite tSLProvider = (SpatiaLite)layerVector.DataSource;
                                        SQLiteConnectionStringBuilder sqlite = new SQLiteConnectionStringBuilder(tSLProvider.ConnectionID);
                                        tFilename = sqlite.DataSource;
                                    }

                                    FeatureDataSet ds = new FeatureDataSet();
                                    layerICQ.ExecuteIntersectionQuery(geomBuffer, ds);
                                    
                                    foreach (FeatureDataTable tTable in ds.Tables)
                                    {
                                        // The index of the id column is looked up once per table.
                                        // A result of -1 means the table has no id column, and the
                                        // first row value is used as the id instead.
                                        int iIdColumnIndex = tTable.Columns.IndexOf(Resources.strId);
                                        foreach (FeatureDataRow tRow in tTable.Rows)
                                        {
                                            bool bMatch = false;
                                            // Lines and points are matched by distance within a
                                            // tolerance that grows with their drawn size, so thin
                                            // lines and small symbols can still be hit. Any other
                                            // geometry, such as a polygon, must actually contain
                                            // or intersect the point.
                                            if (tRow.Geometry is LineString || tRow.Geometry is MultiLineString)
                                            {
                                                // The tolerance is the line width times four pixels.
                                                // For example, a width of 2 with a PixelSize of 0.5
                                                // gives 2 * 0.5 * 4 = 4 units.
                                                double d = layerVector.Style.Line.Width * _mapBox.Map.PixelSize * 4;
                                                if (ptModel.Distance(tRow.Geometry) < d || ptModel.Touches(tRow.Geometry))
                                                    bMatch = true;
                                            }
                                            else if (tRow.Geometry is NetTopologySuite.Geometries.Point
                                                  || tRow.Geometry is MultiPoint)
                                            {
                                                // For points, the symbol's scale takes the place of
                                                // the line width. A scale of 1 with a PixelSize of
                                                // 0.5 gives 1 * 0.5 * 4 = 2 units.
                                                double d = layerVector.Style.PointSymbolizer.Scale * _mapBox.Map.PixelSize * 4;
                                                if (ptModel.Distance(tRow.Geometry) < d || ptModel.Touches(tRow.Geometry))
                                                    bMatch = true;
                                            }
                                            else
                                            {
                                                if (ptModel.Intersects(tRow.Geometry))
                                                    bMatch = true;
                                            }

                                            if (bMatch)
                                            {
                                                // The layer's Tag is cast to TemplateToolControl so
                                                // each hit carries the tool that owns the layer. A
                                                // Tag of any other type throws, and the outer catch
                                                // then skips that layer.
                                                if (iIdColumnIndex < 0)
                                                    result.Add(new Quadruple<int, string, string, TemplateToolControl>(Convert.ToInt32(tRow.ItemArray[0]), tLayer.LayerName, tFilename, (TemplateToolControl)tLayer.Tag));
                                                else
                                                    result.Add(new Quadruple<int, string, string, TemplateToolControl>(Convert.ToInt32(tRow.ItemArray[iIdColumnIndex]), tLayer.LayerName, tFilename, (TemplateToolControl)tLayer.Tag));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds tooltip text for the features under the cursor and returns true when at least one
        /// feature matched. It follows the same query-and-tolerance steps as FindNearestFeatures,
        /// with two differences. The buffer is only two pixels, and only layers tagged with a
        /// TemplateToolControl whose wrapper, if any, allows 2D tooltips are considered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FindNearestFeature(Coordinate ptMap, out string strDescription)
        {
            bool bReturn = false;
            // The description starts out empty, so callers get an empty string rather than null
            // when nothing matches.
            strDescription = string.Empty;

            if (_mapBox.Map.Layers.Count > 0)
            {
                if (_formVector  != null ||
                    _controlRoadCondition != null)
                {
                    IPoint ptModel = _converterMapToModel.Transform(ptMap);
                    double dMinDist = double.MaxValue;

                    IPoint ptMap1 = new GeometryFactory().CreatePoint(ptMap);
                    // A two-pixel buffer makes the hover search much tighter than the ten-pixel
                    // click search.
                    IGeometry geomBuffer = ptMap1.Buffer(_mapBox.Map.PixelSize * 2);

                    foreach (Layer tLayer in _mapBox.Map.Layers)
                    {
                        if (tLayer.Style.Enabled && tLayer.Enabled && _mapBox.Map.Zoom >= tLayer.MinVisible && _mapBox.Map.Zoom <= tLayer.MaxVisible)
                        {
                            if (tLayer is ICanQueryLayer && tLayer is VectorLayer && tLayer.Tag is TemplateToolControl)
                            {
                                if (tLayer.LayerName.Contains(Resources.strPanoramaImageMarkerLayerName))
                                    continue;

                                ICanQueryLayer layerICQ = (ICanQueryLayer)tLayer;

                                VectorLayer layerVector = (VectorLayer)tLayer;
                                if (layerVector.Tag is VectorData.VectorDataForm)
                                {
                                    XML.Tools.VectorDataSettings.LayerWrapper wrapper = _formVector.GetFeatureLayerByVectorLayer(layerVector);
                                    if (wrapper != null && !wrapper.TooltipVisible2D)
                                        continue;
                                }

                                if (!layerVector.DataSource.IsOpen)
                                    layerVector.DataSource.Open();

                                FeatureDataSet ds = new FeatureDataSet();
                                layerICQ.ExecuteIntersectionQuery(geomBuffer, ds);

                                foreach (FeatureDataTable tTable in ds.Tables)
                                {
                                    foreach (FeatureDataRow tRow in tTable.Rows)
                                    {
                                        // The try here wraps each row, so one bad row is skipped
                                        // without dropping the other rows or layers.
                                        try
                                        {
                                            bool bMatch = false;
                                            if (tRow.Geometry is LineString || tRow.Geometry is MultiLineString)
                                            {
                                                double d = layerVector.Style.Line.Width * _mapBox.Map.PixelSize * 4;
                                                if (ptModel.Touches(tRow.Geometry) || ptModel.Distance(tRow.Geometry) < d)
                                                    bMatch = true;
                                            }
                                            else if (tRow.Geometry is NetTopologySuite.Geometries.Point || tRow.Geometry is MultiPoint)
                                            {
                                                double d = layerVector.Style.PointSymbolizer.Scale * _mapBox.Map.PixelSize * 4;
                                                if (ptModel.Touches(tRow.Geometry) || ptModel.Distance(tRow.Geometry) < d)
                                                    bMatch = true;
                                            }
                                            else if (ptModel.Intersects(tRow.Geometry))
                                                bMatch = true;

                                            if (bMatch && ptModel.Distance(tRow.Geometry) < dMinDist)
                                            {
                                                // Each qualifying column adds one "Name: value"
                                                // line, with a newline before every line except the
                                                // first. For example, an int column Id = 7 followed
                                                // by a string column Name = "A" gives "Id: 7", a
                                                // newline, then "Name: A".
                                                for (int i = 0; i < tRow.Table.Columns.Count; i++)
                                                {
                                                    // Geometry, tooltip, height, panorama id and
                                                    // description columns are internal or bulky, so they
                                                    // are kept out of the tooltip.
                                                    if (
                                                        !tRow.Table.Columns[i].ColumnName.Equals(Resources.strGeometry) &&
                                                        !tRow.Table.Columns[i].ColumnName.Equals(Resources.strTooltip) &&
                                                        !tRow.Table.Columns[i].ColumnName.Equals(Resources.strHeight) &&
                                                        !tRow.Table.Columns[i].ColumnName.Equals(Resources.strPanoId) &&
                                                        !tRow.Table.Columns[i].ColumnName.Equals(Resources.strDescription)
                                                       )
                                                    {
                                                        // Only integer and string columns are shown.
                                                        // Floating-point, date and binary values are skipped
                                                        // even when present.
                                                        if (tRow.Table.Columns[i].DataType == typeof(int) ||
                                                            tRow.Table.Columns[i].DataType == typeof(long) ||
                                                            tRow.Table.Columns[i].DataType == typeof(short) ||
                                                            tRow.Table.Columns[i].DataType == typeof(string))
                                                        {
                                                            if (!string.IsNullOrEmpty(strDescription))
                                                                strDescription += Environment.NewLine;
                                                            strDescription += tRow.Table.Columns[i].ColumnName + @": " + tRow[i];
                                                        }
                                                    }
                                                }
                                                bReturn = true;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            if (Debugger.IsAttached)
                                                Debugger.Break();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Finds the panorama marker under the cursor, returns its index and puts its tooltip text
        /// in panoTTip. It returns -1 with a null tooltip when nothing is found. Only the first
        /// enabled queryable vector layer whose name contains the panorama marker name is queried.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int FindNearestPanoramaImage(Coordinate ptMap, out string panoTTip)
        {
            int iIndex = -1;
            panoTTip = null;

            double dMinDist = double.MaxValue;
            if (_mapBox.Map.Layers.Count > 0)
            {
                IPoint pLongLat = _converterMapToModel.Transform(ptMap);
                IPoint pMap    = new GeometryFactory().CreatePoint(ptMap);
                MapSettings settings = (MapSettings)_settings;

                // The search buffer is half the configured marker size, taken directly in map
                // units. It is not scaled by the pixel size the way the feature searches are.
                IGeometry geomBuffer = pMap.Buffer(settings.PanoramaMarkerSize/2.0);
                foreach (Layer tLayer in _mapBox.Map.Layers)
                {
                    if (tLayer != null && tLayer.Style.Enabled && tLayer.Enabled)
                    {
                        if (tLayer is ICanQueryLayer && tLayer is VectorLayer)
                        {
                            try
                            {
                                if (tLayer.LayerName.Contains(Resources.strPanoramaImageMarkerLayerName))
                                {
                                    ICanQueryLayer layerICQ = (ICanQueryLayer)tLayer;
                                    VectorLayer layerVector = (VectorLayer)tLayer;

                                    if (!layerVector.DataSource.IsOpen)
                                        layerVector.DataSource.Open();
                                    
                                    FeatureDataSet ds = new FeatureDataSet();
                                    layerICQ.ExecuteIntersectionQuery(geomBuffer, ds);
                                    foreach (FeatureDataTable tTable in ds.Tables)
                                    {
                                        foreach (FeatureDataRow tRow in tTable.Rows)
                                        {
                                            if (pLongLat.Distance(tRow.Geometry) < dMinDist)
                                            {
                                                // The panorama index is always taken from the first
                                                // column of the row.
                                                iIndex = Convert.ToInt32(tRow[0]);
                                                int tooltipIndex = tTable.Columns.IndexOf(Resources.strTooltip);
                                                int timestampIndex = tTable.Columns.IndexOf(Resources.strTimestamp);

                                                // Without a tooltip column, the index itself is used
                                                // as the tooltip text. A null cell in an existing
                                                // tooltip column leaves panoTTip null.
                                                if (tooltipIndex != -1)
                                                    panoTTip = tRow[tooltipIndex]?.ToString();
                                                else
                                                    panoTTip = iIndex.ToString();

                                                // A timestamp column is read as Unix time and
                                                // appended on its own line, formatted with the
                                                // current culture.
                                                if (timestampIndex != -1)
                                                {
                                                    DateTime time = CoreTools.DateTimeFromUnixTime(Convert.ToDouble(tRow[timestampIndex]));
                                                    panoTTip += Environment.NewLine + time.ToString();
                                                }
                                            }
                                        }
                                    }
                                    // The search stops after the first marker layer. If that layer
                                    // throws, the break is skipped, and a later marker layer, if
                                    // there is one, gets queried instead.
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                if (Debugger.IsAttached)
                                    Debugger.Break();
                            }
                        }
                    }
                }
            }
            return iIndex;
        }

        #endregion

        #region template functions

        /// <summary>
        /// Stores the map state in the settings after the base class has saved its part. The state
        /// is written only once the control's handle exists. The Dirty flag is cleared only for a
        /// manual save, and that happens in the finally block, so it is cleared even if storing
        /// failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            base.SaveContext(strDirectory, bAutoSave);
            try
            {
                if (IsHandleCreated)
                {
                    // For the default project nothing specific to the project is kept: the source
                    // falls back to -1 and no styled layers are remembered.
                    if (Project.IsDefault)
                    {
                        ((MapSettings)_settings).SelectedService = -1;
                        ((MapSettings)_settings).SelectedStyledLayers.Clear();
                    }
                    else
                    {
                        MapSettings tSettings = (MapSettings)_settings;

                        // The layer names are rebuilt in the map's current drawing order,
                        // replacing the previous list.
                        tSettings.Layers.Clear();
                        foreach (ILayer tLayer in _mapBox.Map.Layers)
                            tSettings.Layers.Add(tLayer.LayerName);

                        // The combo position is stored as a negative id, SelectedService = -(index
                        // + 1), so position 0 becomes -1 and position 14 becomes -15. An index
                        // outside 0 to 14, including -1 for an unknown value, leaves
                        // SelectedService unchanged.
                        int iIndex = repositoryItemComboBox1.Items.IndexOf(_barComboSource.EditValue);
                        switch (iIndex)
                        {
                            case 0:
                                tSettings.SelectedService = -1;
                                // Styled layers survive an autosave but are cleared on a manual
                                // save.
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 1:
                                tSettings.SelectedService = -2;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 2:
                                tSettings.SelectedService = -3;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 3:
                                tSettings.SelectedService = -4;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 4:
                                tSettings.SelectedService = -5;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 5:
                                tSettings.SelectedService = -6;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 6:
                                tSettings.SelectedService = -7;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 7:
                                tSettings.SelectedService = -8;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 8:
                                tSettings.SelectedService = -9;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 9:
                                tSettings.SelectedService = -10;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 10:
                                tSettings.SelectedService = -11;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 11:
                                tSettings.SelectedService = -12;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 12:
                                // This source clears its styled layers on every save, autosave
                                // included.
                                tSettings.SelectedService = -13;
                                tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 13:
                                tSettings.SelectedService = -14;
                                if (!bAutoSave)
                                    tSettings.SelectedStyledLayers.Clear();
                                break;

                            case 14:
                                // This source keeps its styled layers on every save.
                                tSettings.SelectedService = -15;
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                if (!bAutoSave)
                    Dirty = false;
            }
        }

        /// <summary>
        /// Shows the map properties dialog on the shared settings object and rebuilds the map only
        /// when it returns OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
            MapToolPropertiesForm dlg = new MapToolPropertiesForm((MapSettings)_settings);
            bool bResult = (dlg.ShowDialog(this) == DialogResult.OK);

            // The OR keeps a dirty state that already existed, so cancelling the dialog never
            // marks pending changes as saved.
            Dirty |= bResult;
            if (bResult)
                InitializeMap();
        }

        /// <summary>
        /// Restores the UI from the settings and, if a model is loaded, sets up the map. Errors in
        /// the outer setup are logged and shown to the user. Errors inside the model-dependent part
        /// only break into an attached debugger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeUi()
        {
            base.InitializeUi();

            try
            {
                int iService = ((MapSettings)_settings).SelectedService;

                // This is the inverse of the mapping in SaveContext: -1 to -15 select combo items
                // 0 to 14.
                switch (((MapSettings)_settings).SelectedService)
                {
                    case -1: _barComboSource.EditValue = repositoryItemComboBox1.Items[0]; break;
                    case -2: _barComboSource.EditValue = repositoryItemComboBox1.Items[1]; break;
                    case -3: _barComboSource.EditValue = repositoryItemComboBox1.Items[2]; break;
                    case -4: _barComboSource.EditValue = repositoryItemComboBox1.Items[3]; break;
                    case -5: _barComboSource.EditValue = repositoryItemComboBox1.Items[4]; break;
                    case -6: _barComboSource.EditValue = repositoryItemComboBox1.Items[5]; break;
                    case -7: _barComboSource.EditValue = repositoryItemComboBox1.Items[6]; break;
                    case -8: _barComboSource.EditValue = repositoryItemComboBox1.Items[7]; break;
                    case -9: _barComboSource.EditValue = repositoryItemComboBox1.Items[8]; break;
                    case -10: _barComboSource.EditValue = repositoryItemComboBox1.Items[9]; break;
                    case -11: _barComboSource.EditValue = repositoryItemComboBox1.Items[10]; break;
                    case -12: _barComboSource.EditValue = repositoryItemComboBox1.Items[11]; break;
                    case -13: _barComboSource.EditValue = repositoryItemComboBox1.Items[12]; break;
                    case -14: _barComboSource.EditValue = repositoryItemComboBox1.Items[13]; break;
                    case -15: _barComboSource.EditValue = repositoryItemComboBox1.Items[14]; break;
                    default:
                        // A non-negative value is treated as a direct combo index when it is in
                        // range. Any other value leaves the combo unchanged.
                        if (iService >= 0 && iService < repositoryItemComboBox1.Items.Count)
                            _barComboSource.EditValue = repositoryItemComboBox1.Items[iService];
                        break;
                }
                _barBtnAutoCenter.Down = ((MapSettings)_settings).AutoCenterMap;
                _barBtnMarkers.Down    = ((MapSettings)_settings).ShowPanoramaImageMarkers;
                
                // The map is set up only when the native layer reports 1 for a loaded model.
                // Otherwise the control keeps whatever enabled state it already had.
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    Enabled = true;

                    try
                    {
                        // Sets the camera-modified distance threshold on the native side to 4.0.
                        // This value is passed to the native library before the map is built.
                        AlvoZoNET.SetFactor(AlvoZoNET.CS_CAMERA_MODIFIED_DISTANCE_THRESHOLD, 4.0f);
                        _iSridModel = AlvoZoNET.GetModelSrid();
                        // The content panel is usable only when the model has a positive SRID,
                        // because without one the map cannot be placed relative to the model.
                        // InitializeMap is still called in both cases.
                        if (_iSridModel > 0)
                        {
                            _pnlContent.Enabled = true;
                            _barItemMap.Glyph = Properties.Resources.imgLockOpen16;
                            _barItemMap.Hint = Properties.Resources.strFeatureUnlocked;

                        }
                        else
                        {
                            _pnlContent.Enabled = false;
                        }
                        InitializeMap();
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
            }
            catch (Exception tException)
            {
                LogManager.GetLogger(GetType()).Error(tException.Message, tException);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, tException);
            }
        }

        /// <summary>
        /// Clears the map and puts the control back into its locked, disabled, clean state. The
        /// finally block makes sure the SRIDs, lock glyph, disabled state and Dirty flag are reset
        /// even if ResetMap throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ResetUi()
        {
            base.ResetUi();
            try
            {
                ResetMap();
                _pnlContent.Enabled = false;
            }
            catch (Exception tException)
            {
                LogManager.GetLogger(GetType()).Error(tException.Message, tException);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, tException);
            }
            finally
            {
                // Both SRIDs go back to -1, the value that InitializeUi's positive-SRID check
                // treats as "no model".
                _iSridMap = _iSridModel = -1;
                _barItemMap.Glyph = Properties.Resources.imgLock16;
                _barItemMap.Hint  = Properties.Resources.strFeatureLocked;
                Enabled = _pnlContent.Enabled = Enabled = false;
                Dirty   = false;
            }
        }

        /// <summary>
        /// Drops the cached panorama marker layer so that it is created again for the new model.
        /// The base handler runs in finally so it always executes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            try
            {
                _layerPanoramaMarkers = null;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                base.OnModelLoaded();
            }
        }

        /// <summary>
        /// Drops the cached panorama marker layer when the model closes, logging any error. The
        /// base handler runs in finally so it always executes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelClosed()
        {
            try
            {
                _layerPanoramaMarkers = null;
            }
            catch (Exception tException)
            {
                LogManager.GetLogger(GetType()).Error(tException.Message, tException);
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                base.OnModelClosed();
            }
        }
        #endregion

        #region Callback functions

        #region Native Access Callbacks

        /// <summary>
        /// Handles camera moves from the native side. Only view 0 is followed; other views are
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCameraModified(int iView, double dX, double dY, double dZ, float fAngle)
        {
            if (iView != 0)
                return;
            // The native callback can arrive on another thread, so the call is posted back to the
            // UI thread with the same arguments before any control is touched.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnCameraModified(iView, dX, dY, dZ, fAngle)));
                return;
            }

            // The final false argument is passed on to UpdateCameraPosition for every camera
            // event, as it also is for panorama entry.
            UpdateCameraPosition(dX, dY, dZ, false);
        }

        /// <summary>
        /// When a panorama is entered, the camera is moved to that panorama's position, read from
        /// the native library by index. The call is first marshalled onto the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanoramaModeEntered(int iIndex, int bExternal)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnPanoramaModeEntered(iIndex, bExternal)));
                return;
            }

            double dX = AlvoZoNET.GetPanoramaImagePositionX(iIndex);
            double dY = AlvoZoNET.GetPanoramaImagePositionY(iIndex);
            double dZ = AlvoZoNET.GetPanoramaImagePositionZ(iIndex);

            UpdateCameraPosition(dX, dY, dZ, false);
        }

        /// <summary>
        /// Shows the current zoom in the resolution box. The value is read from the map itself
        /// rather than from dZoom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMapZoomChanged(double dZoom)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnMapZoomChanged(dZoom)));
                return;
            }
            try
            {
                // The zoom is formatted with at most one decimal place in the invariant culture,
                // so 1234.56 shows as "1234.6" and 100 shows as "100".
                _barTextResolution.EditValue = _mapBox.Map.Zoom.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception tException)
            {
                LogManager.GetLogger(GetType()).Error(tException.Message, tException);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, tException);
            }
        }

        /// <summary>
        /// Measures a label with TextRenderer and adds one pixel of width. For example, a measured
        /// size of 40 x 13 becomes 41 x 13. The graphics argument is not used in the measurement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Drawing.SizeF GetSizeOfLabel(System.Drawing.Graphics graphics, string text, Font font)
        {
            System.Drawing.Size size = TextRenderer.MeasureText(text, font);

            return new System.Drawing.SizeF(size.Width + 1.0f, size.Height);
        }
        #endregion
        #endregion
    }
}
