/*
 * Keeps a list of measurements in the settings and the native AlvoZoNET engine in step, and shows
 * them as a layer on a map. Entries are addressed in the engine by a position index plus the
 * category name. RemoveMeasurement uses the same index for the settings list and the engine, so
 * the two must keep the same order. OnModelLoaded replays the stored entries into the engine and
 * drops any the engine rejects. InitializeUi builds the map layer, grid and category combo and
 * subscribes to the engine's events, and ResetUi disposes the layers and unsubscribes again.
 * StartMeasurement pushes the current settings to the engine before each capture begins.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using GeoAPI.CoordinateSystems.Transformations;
using GeoAPI.Geometries;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using SharpMap.Data;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using SharpMapEx.Layers;
using Shared.Core.Common;
using Shared.Formats;
using Shared.Geo;
using Shared.UI;
using Shared.UI.Controls;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace AlvoZo.UI.Tools.Measurement
{
    public partial class MeasurementForm : TemplateToolControl
    {
        /// <summary>
        /// Fills the selection panel for one measurement by querying the engine at that
        /// measurement's index. A null wrapper clears the six result fields and the coordinate memo
        /// and disables the group. If GetMeasurementIndex finds no index, the fields and the
        /// group's state are left as they were.
        /// </summary>
        private void UpdateMeasurementValues(MeasurementSettings.MeasurementWrapper wrapper)
        {
            try
            {
                if (wrapper == null)
                {
                    _textSlope.Text = _textLength2d.Text = _textArea2d.Text = _textArea3d.Text = _textHeightDifference.Text = _textLength3d.Text = string.Empty;
                    _memoCoordinates.Text = string.Empty;
                    _grpSelection.Enabled = false;
                }
                else
                {
                    // _settings must be a MeasurementSettings; a bad cast throws
                    // InvalidCastException, which the catch below logs and shows.
                    var settings = (MeasurementSettings)_settings;

                    if (GetMeasurementIndex(wrapper, out var iIndex))
                    {
                        _grpSelection.Enabled = true;

                        // Each getter takes the index together with the category name, because the
                        // engine keys measurements by category.
                        var fDistance2d = AlvoZoNET.GetMeasurementDistance2d(iIndex, settings.MeasurementCategoryProperties.Name);
                        var fDistance3d = AlvoZoNET.GetMeasurementDistance3d(iIndex, settings.MeasurementCategoryProperties.Name);
                        var fHeightDifference = AlvoZoNET.GetMeasurementHeightDifference(iIndex, settings.MeasurementCategoryProperties.Name);
                        var fArea2d = AlvoZoNET.GetMeasurementArea2d(iIndex, settings.MeasurementCategoryProperties.Name);
                        var fArea3d = AlvoZoNET.GetMeasurementArea3d(iIndex, settings.MeasurementCategoryProperties.Name);
                        var fSlope = AlvoZoNET.GetMeasurementSlope(iIndex, settings.MeasurementCategoryProperties.Name);

                        // The value is rounded and then formatted with "f2" in the invariant
                        // culture, so the decimal separator is always a dot whatever the user's
                        // locale. Math.Round defaults to rounding half to even, so 3.125 gives
                        // "3.12 m".
                        _textLength2d.Text = Math.Round(fDistance2d, 2).ToString("f2", CultureInfo.InvariantCulture) + " m";
                        _textLength3d.Text = Math.Round(fDistance3d, 2).ToString("f2", CultureInfo.InvariantCulture) + " m";
                        _textHeightDifference.Text = Math.Round(fHeightDifference, 2).ToString("f2", CultureInfo.InvariantCulture) + " m";
                        _textArea2d.Text = Math.Round(fArea2d, 2).ToString("f2", CultureInfo.InvariantCulture) + " m²";
                        _textArea3d.Text = Math.Round(fArea3d, 2).ToString("f2", CultureInfo.InvariantCulture) + " m²";
                        _textSlope.Text = Math.Round(fSlope, 2).ToString("f2", CultureInfo.InvariantCulture) + TemplateControl.DEGREE;

                        // Builds "X|Y|Z" for each vertex, joined by ';'. For example, (1, 2, 3)
                        // and (4.5, 6, 7) give "1.00|2.00|3.00;4.50|6.00|7.00". The separator test
                        // works because every finished entry already holds text.
                        var strCoordinates = string.Empty;
                        foreach (var coordinate in wrapper.Geometry.Coordinates)
                        {
                            if (!string.IsNullOrEmpty(strCoordinates))
                                strCoordinates += @";";
                            strCoordinates += coordinate.X.ToString("f2", CultureInfo.InvariantCulture) + @"|";
                            strCoordinates += coordinate.Y.ToString("f2", CultureInfo.InvariantCulture) + @"|";
                            strCoordinates += coordinate.Z.ToString("f2", CultureInfo.InvariantCulture);
                        }
                        _memoCoordinates.Text = strCoordinates;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in a dialog rather than thrown, so the panel stays
                // usable.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Asks for confirmation first. On Yes, and only if the wrapper's index is found, it
        /// removes that index from the settings list and from the engine. It then refreshes the
        /// grid, marks the form dirty, asks the engine to re-render and redraws the map.
        /// </summary>
        private void RemoveMeasurement(MeasurementSettings.MeasurementWrapper wrapper)
        {
            try
            {
                if (TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion,
                        SystemIcons.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (GetMeasurementIndex(wrapper, out var iIndex))
                    {
                        var settings = (MeasurementSettings)_settings;

                        // Both removals use the same index and must happen together. If only one
                        // side were removed, later indices would point at different measurements
                        // in the list and in the engine.
                        settings.MeasurementList.RemoveAt(iIndex);
                        AlvoZoNET.RemoveMeasurement(iIndex, settings.MeasurementCategoryProperties.Name);

                        UpdateMeasurementsGrid();
                        Dirty = true;

                        AlvoZoNET.RequestRender();
                        // The provider and the map form stay null until a map layer has been
                        // registered, so both are checked before use.
                        if (_prvMeasurements != null)
                            _prvMeasurements.MarkDirty();
                        if (_formMap != null)
                            _formMap.UpdateMap();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Returns silently when no model is loaded, when the HasFeature(2) check fails, or when a
        /// measurement is already running. When the form has no window handle yet, it creates one
        /// and queues itself to run again. Otherwise it makes sure it runs on the UI thread before
        /// it sets up and starts the capture.
        /// </summary>
        public void StartMeasurement(int iType, bool bFlash)
        {
            if (AlvoZoNET.IsModelLoaded() == 0 || AlvoZoNET.HasFeature(2) == 0)
                return;

            if (AlvoZoNET.IsMeasuring() > 0)
                return;

            // Showing the dock panel and hiding it at once, between BeginUpdate and EndUpdate,
            // gives the control a handle. The call is then queued through BeginInvoke to run
            // again. If BeginInvoke still fails, the exception is only logged and no dialog
            // appears.
            if (!IsHandleCreated)
            {
                try
                {
                    DockPanel.DockManager.BeginUpdate();

                    DockPanel.Show();
                    DockPanel.HideImmediately();

                    DockPanel.DockManager.EndUpdate();

                    BeginInvoke((MethodInvoker)(() => StartMeasurement(iType, bFlash)));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
            }
            else
            {
                // Calls from other threads are marshalled back onto the UI thread and return here.
                // The engine setup below then always runs on the thread that owns the form.
                if (InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)(() => StartMeasurement(iType, bFlash)));
                    return;
                }

                // Set values
                _bActive = true;
                _bEditing = false;
                _bFlash = bFlash;

                // Start measurement
                try
                {
                    var settings = (MeasurementSettings)_settings;

                    // Start measuring
                    AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
                        settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                        settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                        settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                        settings.MeasurementCategoryProperties.Scale);
                    AlvoZoNET.SetVisible(AlvoZoNET.CS_POINT_CAPUTRE_MARKER_PLANE_VISIBLE, settings.ShowPlaneMarker ? 1 : 0);
                    AlvoZoNET.SetFactor(AlvoZoNET.CS_POINT_CAPTURE_HIT_PLANE_RADIUS, settings.PlaneMarkerRadius);
                    AlvoZoNET.SetMode(AlvoZoNET.CS_FEATURE_CAPTURE_LINE_SNAP_MODE, settings.SnapToLineCenter ? 1 : 0);
                    AlvoZoNET.SetColor(AlvoZoNET.CS_MEASUREMENT_COLOR,
                        settings.DefaultColor.R, settings.DefaultColor.G, settings.DefaultColor.B, settings.DefaultColor.A);
                    AlvoZoNET.StartMeasurement(iType, settings.MeasurementCategoryProperties.Name, 0);
                }
                catch (Exception ex)
                {
                    // Set values
                    _bActive = false;
                    // A failed start returns the three flags to the state of having no measurement
                    // running.
                    _bEditing = false;
                    _bFlash = false;

                    // Process error
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                }
            }
        }

        /// <summary>
        /// Starts a new measurement of the type held in _iLastType, with flashing turned off.
        /// </summary>
        public void RepeatMeasurement()
        {
            StartMeasurement(_iLastType, false);
        }

        /// <summary>
        /// Plain string equality, so it is case-sensitive and a null argument never matches a
        /// non-null name.
        /// </summary>
        public bool IsMeasurementCategory(string strCategory)
        {
            var settings = (MeasurementSettings)_settings;
            return strCategory == settings.MeasurementCategoryProperties.Name;
        }

        /// <summary>
        /// Builds the map provider and the two layers under lock(this). Without bForce it skips the
        /// work when the map is not ready or the layers already exist. With bForce it builds them
        /// in every case and replaces the references held in the fields.
        /// </summary>
        private void RegisterMapLayer(bool bForce)
        {
            lock (this)
            {
                // Example: map ready and _layerLabels null means it proceeds. Map ready and
                // _layerLabels already set with bForce false means it returns. Any case with
                // bForce true proceeds.
                if (!_formMap.IsMapReady || _layerLabels != null)
                    if (!bForce)
                        return;

                var settings = (MeasurementSettings)_settings;

                // The provider is built over settings.MeasurementList. RemoveMeasurement calls
                // MarkDirty on it after changing that list.
                _prvMeasurements = new OptimizedGeometryProvider<MeasurementSettings.MeasurementWrapper>(settings.MeasurementList, Caption);
                // CreateVectorLayer returns a pair. V1 is used as the label layer and V2 as the
                // geometry layer.
                var pairLayers = _formMap.CreateVectorLayer(Caption, _prvMeasurements);
                _layerLabels = pairLayers.V1;
                _layerMeasurements = pairLayers.V2;
                _layerMeasurements.Tag = this;
                _layerLabels.LabelColumn = Resources.strCaption;
                // CustomTheme calls GetMapStyle for each feature row when the layer is drawn.
                _layerMeasurements.Theme = new CustomTheme(GetMapStyle);

                ApplyLayerStyleToMap();
            }
        }

        /// <summary>
        /// Recolours the layer's single Style with the colour from the row and returns that same
        /// object. Because one shared instance is changed and returned for every row, the colours
        /// it holds are those of the row styled most recently. It returns null when there is no
        /// layer or style, or when any step throws.
        /// </summary>
        private IStyle GetMapStyle(FeatureDataRow dr)
        {
            IStyle retStyle = null;

            try
            {
                if (_layerMeasurements == null)
                    return null;
                if (_layerMeasurements.Style == null)
                    return null;
                // The casts below assume a PathPointSymbolizer, a BasicLineSymbolizer and
                // SolidBrush fills. Any other type, or a DBNull colour value, throws
                // InvalidCastException, which is caught and turns the result into null.
                if (dr[Resources.strColor] != null)
                {
                    var color = (Color)dr[Resources.strColor];

                    // Point
                    var symbolizerPoint = (PathPointSymbolizer)_layerMeasurements.Style.PointSymbolizer;
                    var brush = (SolidBrush)symbolizerPoint.Fill;
                    brush.Color = color; // Draw point as colored square depended on category color

                    // Line
                    var symbolizerLine = (BasicLineSymbolizer)_layerMeasurements.Style.LineSymbolizer;
                    symbolizerLine.Line.Color = color; // Draw line as colored line depended on category color
                    _layerMeasurements.Style.Line.Color = color;

                    // Polygon
                    ((SolidBrush)_layerMeasurements.Style.PointColor).Color = color;
                    ((SolidBrush)_layerMeasurements.Style.Fill).Color = color; // Draw polygon with colored border depended on category color
                }

                // The style is still returned when the row has no colour, and it keeps whatever
                // colours were set last.
                retStyle = _layerMeasurements.Style;
            }
            catch (Exception ex)
            {
                // Exception -> process
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                // The debugger break happens only when a debugger is attached; otherwise the error
                // is just logged and null is returned.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            return retStyle;
        }

        /// <summary>
        /// Copies the category settings onto the layers and redraws the map only when it is ready.
        /// The scale hint is the category scale times 10, so a scale of 5 gives a MeterScaleHint of
        /// 50.
        /// </summary>
        private void ApplyLayerStyleToMap()
        {
            var settings = (MeasurementSettings)_settings;

            if (_layerMeasurements != null)
                _layerMeasurements.MeterScaleHint = settings.MeasurementCategoryProperties.Scale * 10;
            if (_layerLabels != null)
                _layerLabels.Enabled = settings.MeasurementCategoryProperties.LabelsVisible;

            if (_formMap != null)
                if (_formMap.IsMapReady)
                    _formMap.UpdateMap();
        }

        /// <summary>
        /// Registration is forced here, so the layers are built even though the usual checks would
        /// skip them.
        /// </summary>
        private void OnMapReady(object sender, EventArgs e)
        {
            // Initialize UI if neccessary
            RegisterMapLayer(true);
        }

        /// <summary>
        /// The base class saves the UI first. For the default project on a manual save, the
        /// measurement list, categories and captions are emptied. A manual save always clears Dirty
        /// in the finally block, even if the clearing threw. Autosaves never clear the lists and
        /// never touch Dirty.
        /// </summary>
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            // Save Ui
            base.SaveContext(strDirectory, bAutoSave);

            // Save context to path
            try
            {
                var settings = (MeasurementSettings)_settings;

                // Clear all data
                if (Project.IsDefault && !bAutoSave)
                {
                    settings.MeasurementList.Clear();
                    settings.Categories.Clear();
                    settings.Captions.Clear();
                }
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // On manual saving -> reset changes
                if (!bAutoSave)
                    Dirty = false;
            }
        }

        /// <summary>
        /// Sends the category properties to the engine first. If the feature check passes, it
        /// subscribes to two engine events and, for a project that is not the default, replays each
        /// stored measurement. base.OnModelLoaded runs in finally, so it is called even when the
        /// restore throws.
        /// </summary>
        protected override void OnModelLoaded()
        {
            try
            {
                var settings = (MeasurementSettings)_settings;

                // Set initial measurements category properties
                AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
                    settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                    settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                    settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                    settings.MeasurementCategoryProperties.Scale);

                var bFlag = AlvoZoNET.HasFeature(2) > 0;

                // Restore measuresaments
                if (bFlag)
                {
                    // Register measurement events
                    AlvoZoNET.ObjectContextMenuRequested += OnObjectContextMenuRequested;
                    AlvoZoNET.MeasurementSelected += OnMeasurementSelected;

                    // Restore project measurements
                    if (!Project.IsDefault)
                    {
                        // Restore measurements
                        IList<MeasurementSettings.MeasurementWrapper> listFailed = new List<MeasurementSettings.MeasurementWrapper>();
                        // Failures are collected and removed only after the loop, because removing
                        // them inside the foreach would change the collection being enumerated.
                        foreach (var measurement in settings.MeasurementList)
                        {
                            // Add measurement
                            var iIndex = AlvoZoNET.RestoreMeasurement(measurement.Type, settings.MeasurementCategoryProperties.Name,
                                measurement.Points, measurement.Yaw, measurement.Pitch, 0);
                            // A non-negative return is the engine's index for the restored
                            // measurement, and a negative one marks a failure.
                            if (iIndex >= 0)
                            {
                                // Set measurement properties
                                AlvoZoNET.SetMeasurementVisible(iIndex, settings.MeasurementCategoryProperties.Name, measurement.Visible ? 1 : 0);
                                AlvoZoNET.SetMeasurementCaption(iIndex, settings.MeasurementCategoryProperties.Name, measurement.Caption);
                                AlvoZoNET.SetMeasurementColor(iIndex, settings.MeasurementCategoryProperties.Name,
                                    measurement.ColorRed, measurement.ColorGreen, measurement.ColorBlue, measurement.ColorAlpha);
                            }
                            else
                            {
                                if (System.Diagnostics.Debugger.IsAttached)
                                    System.Diagnostics.Debugger.Break();
                                // A failed entry is kept aside and removed from the settings after
                                // the loop.
                                listFailed.Add(measurement);
                            }
                        }

                        // Set measurement properties
                        AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
                            settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                            settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                            settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                            settings.MeasurementCategoryProperties.Scale);

                        // Remove failed measurements
                        if (listFailed.Count > 0)
                        {
                            foreach (var measurement in listFailed)
                                settings.MeasurementList.Remove(measurement);
                            // The settings list now differs from what was loaded, so the project
                            // is marked as changed.
                            Dirty = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // Call base
                base.OnModelLoaded();
            }
        }

        /// <summary>
        /// Removes the two handlers added in OnModelLoaded. base.OnModelClosed runs in finally, so
        /// it is called even if unsubscribing throws.
        /// </summary>
        protected override void OnModelClosed()
        {
            try
            {
                // Unregister events
                AlvoZoNET.ObjectContextMenuRequested -= OnObjectContextMenuRequested;
                AlvoZoNET.MeasurementSelected -= OnMeasurementSelected;
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
            finally
            {
                // Call base
                base.OnModelClosed();
            }
        }

        /// <summary>
        /// Opens the properties dialog on the settings object. Dirty |= bFlag can set Dirty but
        /// never clears it. Only when the dialog returns OK are the category values pushed to the
        /// engine, a render requested and the map style applied again.
        /// </summary>
        protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var settings = (MeasurementSettings)_settings;

                var frm = new MeasurementToolPropertiesForm(settings);
                var bFlag = frm.ShowDialog(this) == DialogResult.OK;
                Dirty |= bFlag;
                if (bFlag == true)
                {
                    AlvoZoNET.SetMeasurementCategoryProperties(settings.MeasurementCategoryProperties.Name,
                        settings.MeasurementCategoryProperties.LabelsVisible ? 1 : 0,
                        settings.MeasurementCategoryProperties.Measures2dVisible ? 1 : 0,
                        settings.MeasurementCategoryProperties.Measures3dVisible ? 1 : 0,
                        settings.MeasurementCategoryProperties.Scale);
                    AlvoZoNET.RequestRender();

                    ApplyLayerStyleToMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Runs only when IsModelLoaded returns exactly 1. The content panel is enabled only when
        /// the HasFeature(2) check passes, and only then are the map layer, lists, last category,
        /// event handlers and unlocked glyph set up.
        /// </summary>
        protected override void InitializeUi()
        {
            // Call base
            base.InitializeUi();

            // Update panels
            try
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    // Enable UI
                    Enabled = true;

                    var bFlag = AlvoZoNET.HasFeature(2) > 0;
                    _pnlContent.Enabled = bFlag;
                    if (bFlag)
                    {
                        // Restore map
                        RegisterMapLayer(false);

                        // Get categories
                        UpdateCategories();

                        // Get measurements
                        UpdateMeasurementsGrid();

                        // Set last active category
                        var settings = (MeasurementSettings)_settings;
                        var repositoryItemComboBox = (RepositoryItemComboBox)_barComboCategories.Edit;
                        // Restores the saved category only when it is within range. For example,
                        // index 2 with three items selects the third item, while index 2 with two
                        // items, or index -1, leaves the combo unchanged.
                        if (settings.LastActiveCategory >= 0)
                            if (repositoryItemComboBox.Items.Count > settings.LastActiveCategory)
                                _barComboCategories.EditValue = repositoryItemComboBox.Items[settings.LastActiveCategory];

                        // Register events
                        AlvoZoNET.MeasurementStarted += OnMeasurementStarted;
                        AlvoZoNET.MeasurementStopped += OnMeasurementStopped;
                        AlvoZoNET.MeasurementUpdated += OnMeasurementUpdated;
                        AlvoZoNET.MeasurementDraggingStarted += OnMeasurementDraggingStarted;
                        AlvoZoNET.MeasurementDraggingStopped += OnMeasurementDraggingStopped;

                        // Update button
                        _barItemMeasuring.Glyph = Resources.imgLockOpen16;
                        _barItemMeasuring.Hint = Resources.strFeatureUnlocked;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Returns the form to its no-model state. It clears the fields, empties the grid, disposes
        /// the map layers and provider, and unsubscribes from the five engine events. The finally
        /// block always locks the glyph, enables the toolbar and disables the form with Dirty
        /// cleared, even after an error.
        /// </summary>
        protected override void ResetUi()
        {
            // Call base
            base.ResetUi();

            // Update panels
            try
            {
                // Reset UI
                _bActive = false;

                // Clear Ui
                _textHeightDifference.Text = _textLength3d.Text = _textArea3d.Text = _textSlope.Text = string.Empty;

                _gridMeasurements.Enabled = _barBtnAdd.Enabled = true;
                _barBtnRemove.Enabled = false;

                _barBtnRemoveCategories.Enabled = _barBtnRenameCategories.Enabled = false;
                repositoryItemComboBox1.Items.Clear();

                // Setting DataSource to null and then refreshing empties the visible grid.
                _gridMeasurements.DataSource = null;
                _gridMeasurements.RefreshDataSource();

                // Each object is disposed and its field set to null. A later
                // RegisterMapLayer(false) then finds _layerLabels null and builds new layers.
                if (_layerMeasurements != null)
                {
                    _layerMeasurements.Dispose();
                    _layerMeasurements = null;
                }

                if (_layerLabels != null)
                {
                    _layerLabels.Dispose();
                    _layerLabels = null;
                }

                if (_prvMeasurements != null)
                {
                    _prvMeasurements.Dispose();
                    _prvMeasurements = null;
                }

                // Unregister events
                AlvoZoNET.MeasurementStarted -= OnMeasurementStarted;
                AlvoZoNET.MeasurementStopped -= OnMeasurementStopped;
                AlvoZoNET.MeasurementUpdated -= OnMeasurementUpdated;
                AlvoZoNET.MeasurementDraggingStarted -= OnMeasurementDraggingStarted;
                AlvoZoNET.MeasurementDraggingStopped -= OnMeasurementDraggingStopped;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // Update button
                _barItemMeasuring.Glyph = Resources.imgLock16;
                _barItemMeasuring.Hint = Resources.strFeatureLocked;

                // Enable toolbar
                EnableBar(_barMeasurements, true);

                // Update Ui
                _gridMeasurements.Enabled = true;
                // Chained assignment, so both the content panel and the form itself end up
                // disabled.
                _pnlContent.Enabled = Enabled = false;
                Dirty = false;
            }
        }
    }
}
