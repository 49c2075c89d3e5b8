/*
 * Shows a tool panel that lists the ortho rasters stored in the tool settings, lets the user
 * import, remove and activate one of them, and adjusts contrast, brightness, sharpness and the
 * raster/cloud layering order through AlvoZoNET. The raster list lives in
 * OrthoRasterSettings.Rasters, and the DevExpress grid is bound directly to that list. Grid clicks
 * and row validation keep at most one raster active and enable or disable the AlvoZoNET raster
 * layer to match. When a raster is enabled, AlvoZoNET receives OnTransformRasterExtent as a
 * callback, which snaps the requested model extent to whole Web Mercator tiles. Engine-side
 * setting changes come back through AlvoZoNET.SettingsChanged into UpdateSettings. The _bUpdating
 * flag stops those programmatic control updates from being written back to the engine.
 */
using DevExpress.XtraBars;
using MbTiler;
using log4net;
using AlvoZo.NET;
using GeoAPI.Geometries;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;
using Shared.Geo.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.Properties;

namespace AlvoZo.UI.Tools.OrthoRaster
{
    public class OrthoRasterForm : TemplateToolControl
    {
        #region Event Handling

        /// <summary>
        /// Raised when the raster list or a raster name may have changed: after an import, after a
        /// removal, and when an edited grid value differs from the row's Name.
        /// </summary>
        public event EventHandler RastersChanged;

        #endregion Event Handling

        #region Calling Convention Overrides

        /// <summary>
        /// Calling Convention fix which simplifies the syntax, i.e. prevents casting of the calling parameters.
        /// </summary>
        public MbTilesRasterExtentCallback MbTilesExtentCallback => _cbMbTilesExtent;

        #endregion Calling Convention Overrides

        #region Properties

        /// <summary>
        /// Gets the list off rasters.
        /// </summary>
        public List<OrthoRasterSettings.RasterWrapper> Rasters => ((OrthoRasterSettings)_settings).Rasters;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Builds the controls, then creates settings keyed by this type's full name. It subscribes
        /// to engine setting changes and adds a status bar item that starts with the locked glyph;
        /// InitializeUi swaps it for the unlocked glyph once a model is loaded.
        /// </summary>
        public OrthoRasterForm()
        {
            InitializeComponent();
            _settings = new OrthoRasterSettings(GetType().FullName);
            AlvoZoNET.SettingsChanged += OnSettingsChanged;
            _barItemRaster = new BarStaticItem
            {
                Glyph = Resources.imgLock16,
                Hint = Resources.strFeatureLocked,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                Border = DevExpress.XtraEditors.Controls.BorderStyles.Default
            };
            _barStatus.ItemLinks.Add(_barItemRaster);
            // The callback delegate is kept in a field so it stays reachable for as long as
            // AlvoZoNET holds it after EnableRasterLayer.
            _cbMbTilesExtent = OnTransformRasterExtent;
            GC.KeepAlive(_cbMbTilesExtent);
        }

        #endregion Constructor

        #region Functionality

        #region Common

        /// <summary>
        /// Must be called before the import button is used, because OnImportBtnClick passes
        /// _formRegions.Regions to the import dialog.
        /// </summary>
        public void RegisterRegionTool(RegionsForm formRegions)
        {
            _formRegions = formRegions;
        }

        /// <summary>
        /// Rebinds the grid to the settings list, refreshes it, and restores the focused row. Does
        /// nothing until the control handle exists.
        /// </summary>
        private void UpdateRasterGrid()
        {
            if (!IsHandleCreated)
                return;

            // Set while the grid is refreshed so that handlers guarded by _bUpdating ignore the
            // changes this refresh causes.
            _bUpdating = true;
            OrthoRasterSettings settings = (OrthoRasterSettings)_settings;

            // Grid row handles can change when the data is refreshed, so the focus is saved as a
            // data-source index and turned back into a handle afterwards. For example, handle 2
            // becomes list index 2 and is mapped to whatever handle that index has after the
            // refresh.
            int iSelectedRow = _gvRasters.FocusedRowHandle;
            if (iSelectedRow >= 0)
            {
                //Convert HANDLE in INDEX
                iSelectedRow = _gvRasters.GetDataSourceRowIndex(iSelectedRow);
            }

            try
            {
                _gridRasters.BeginUpdate();
                // The grid is rebound only when the list instance has changed; otherwise
                // RefreshDataSource in the finally block is enough to show added, removed or
                // modified items.
                if (!ReferenceEquals(_gridRasters.DataSource, settings.Rasters))
                {
                    _gridRasters.DataSource = settings.Rasters;
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // Runs even if binding failed, so the grid repaint, the focus restore and the
                // EndUpdate that pairs with BeginUpdate always happen.
                _gridRasters.RefreshDataSource();
                _bUpdating = false;

                if (iSelectedRow >= 0)
                {
                    //Convert INDEX in HANDLE
                    iSelectedRow = _gvRasters.GetRowHandle(iSelectedRow);
                    // A negative handle means the saved index no longer exists, for example after
                    // the last row was removed, so the focus is left as the grid chose.
                    if (iSelectedRow >= 0)
                    {
                        _gvRasters.FocusedRowHandle = iSelectedRow;
                        _gvRasters.MakeRowVisible(iSelectedRow);
                    }
                }

                _gridRasters.EndUpdate();
            }
        }

        /// <summary>
        /// Copies the engine's mode and factors into the buttons and trackbars. Skipped until
        /// AlvoZoNET is initialized and the handle exists.
        /// </summary>
        private void UpdateSettings()
        {
            if (!AlvoZoNET.IsInitialized || !IsHandleCreated)
                return;

            // Stops the trackbar ValueChanged handlers from sending these engine values straight
            // back through ApplyRasterSettings.
            _bUpdating = true;
            try
            {
                // The two layering buttons are check buttons that act as a pair: mode 1 presses
                // "cloud above", mode 0 presses "raster above". Any other value leaves both up.
                _barBtnCloudAbove.Down = AlvoZoNET.GetMode((int)AlvoZoNET.ModeType.RasterInsertBG) == 1;
                _barBtnRasterAbove.Down = AlvoZoNET.GetMode((int)AlvoZoNET.ModeType.RasterInsertBG) == 0;

                // Engine factors are scaled to trackbar units, and out-of-range values leave the
                // trackbar unchanged. Contrast factor 0.25 gives 25, which falls within -90..90.
                float fValue = AlvoZoNET.GetFactor((int)AlvoZoNET.FactorType.Contrast) * 100;
                if (fValue >= _trackContrast.Properties.Minimum && fValue <= _trackContrast.Properties.Maximum)
                    _trackContrast.Value = Convert.ToInt32(fValue);
                fValue = AlvoZoNET.GetFactor((int)AlvoZoNET.FactorType.Brightness) * 100;
                if (fValue >= _trackBrightness.Properties.Minimum && fValue <= _trackBrightness.Properties.Maximum)
                    _trackBrightness.Value = Convert.ToInt32(fValue);
                // Sharpness uses a scale of 10000, so factor 0.005 becomes 50 on the 0..100
                // trackbar, while factor 0.02 (200) is out of range and ignored.
                fValue = AlvoZoNET.GetFactor((int)AlvoZoNET.FactorType.Sharpness) * 10000;
                if (fValue >= _trackSharpness.Properties.Minimum && fValue <= _trackSharpness.Properties.Maximum)
                    _trackSharpness.Value = Convert.ToInt32(fValue);

                // Both layering buttons are usable only while a raster layer is enabled in the
                // engine.
                _barBtnCloudAbove.Enabled = AlvoZoNET.IsRasterLayerEnabled() > 0;
                _barBtnRasterAbove.Enabled = AlvoZoNET.IsRasterLayerEnabled() > 0;
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Inverse of the scaling in UpdateSettings: contrast 25 becomes factor 0.25, brightness
        /// -10 becomes -0.1, and sharpness 50 becomes 0.005.
        /// </summary>
        private void ApplyRasterSettings()
        {
            try
            {
                float fValue = Convert.ToSingle(_trackContrast.Value / 100.0);
                AlvoZoNET.SetFactor((int)AlvoZoNET.FactorType.Contrast, fValue);
                fValue = Convert.ToSingle(_trackBrightness.Value / 100.0);
                AlvoZoNET.SetFactor((int)AlvoZoNET.FactorType.Brightness, fValue);
                // Any sharpness above zero also switches on RasterForceSharpness, while zero
                // switches it off. The mode is set before the factor.
                bool bSharp = _trackSharpness.Value > 0;
                fValue = Convert.ToSingle(_trackSharpness.Value / 10000.0);
                AlvoZoNET.SetMode((int)AlvoZoNET.ModeType.RasterForceSharpness, bSharp ? 1 : 0);
                AlvoZoNET.SetFactor((int)AlvoZoNET.FactorType.Sharpness, fValue);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Engine notifications can arrive on another thread, so the call is re-posted to the UI
        /// thread with BeginInvoke. The handle check comes first because BeginInvoke needs a
        /// created handle.
        /// </summary>
        private void OnSettingsChanged()
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnSettingsChanged));
                return;
            }
            UpdateSettings();
        }

        /// <summary>
        /// Called back by AlvoZoNET with a tile level and an extent in model coordinates. Does
        /// nothing until OnModelLoaded has created _transRaster. Errors are logged only and never
        /// shown in a dialog.
        /// </summary>
        private void OnTransformRasterExtent(int iLevel, double dModelMinX, double dModelMinY, double dModelMaxX, double dModelMaxY)
        {
            try
            {
                if (_transRaster != null)
                {
                    // All four corners are transformed, not just two, because the projection need
                    // not keep the box axis-aligned; the min/max over the four points below gives
                    // the enclosing Web Mercator box.
                    IPoint[] pts = new IPoint[]
                    {
                        _transRaster.Transform(dModelMinX, dModelMinY),
                        _transRaster.Transform(dModelMinX, dModelMaxY),
                        _transRaster.Transform(dModelMaxX, dModelMaxY),
                        _transRaster.Transform(dModelMaxX, dModelMinY)
                    };

                    double dMinX = double.MaxValue;
                    double dMinY = double.MaxValue;
                    double dMaxX = double.MinValue;
                    double dMaxY = double.MinValue;

                    foreach (IPoint pt in pts)
                    {
                        dMinX = Math.Min(dMinX, pt.X);
                        dMinY = Math.Min(dMinY, pt.Y);
                        dMaxX = Math.Max(dMaxX, pt.X);
                        dMaxY = Math.Max(dMaxY, pt.Y);
                    }

                    // The box corners are converted to tile indices at iLevel with 256-pixel
                    // tiles. The bounds of the first and last tile then widen the extent to whole
                    // tiles.
                    Coordinate<int> start = TileHelper.ConvertMetersToTile(dMinX, dMinY, iLevel, 256);
                    Coordinate<int> end = TileHelper.ConvertMetersToTile(dMaxX, dMaxY, iLevel, 256);

                    Bounds<double> s = TileHelper.GetTileBounds(start.X, start.Y, iLevel, 256);
                    Bounds<double> e = TileHelper.GetTileBounds(end.X, end.Y, iLevel, 256);

                    // The snapped tile box is transformed back into model coordinates corner by
                    // corner, in the same order as above: (min,min), (min,max), (max,max),
                    // (max,min).
                    pts = new IPoint[]
                    {
                        _transRaster.GetInverse().Transform(s.XMin, s.YMin),
                        _transRaster.GetInverse().Transform(s.XMin, e.YMax),
                        _transRaster.GetInverse().Transform(e.XMax, e.YMax),
                        _transRaster.GetInverse().Transform(e.XMax, s.YMin)
                    };
                    // Sends the snapped Web Mercator box, the start and end tile indices, and the
                    // four model-space corners to the engine.
                    AlvoZoNET.SetTransformedRasterLayerExtent(s.XMin, s.YMin, e.XMax, e.YMax, start.X, start.Y, end.X, end.Y, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y, pts[2].X, pts[2].Y, pts[3].X, pts[3].Y);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
            }
        }
        #endregion Common

        #region TemplateToolControl Interface

        /// <summary>
        /// Enables the panel only when a model is loaded. The remove and layering buttons start
        /// disabled: FocusedRowChanged later enables remove, and UpdateSettings re-enables layering
        /// if a raster layer is on.
        /// </summary>
        protected override void InitializeUi()
        {
            try
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    _pnlContent.Enabled = Enabled = true;
                    _barBtnRemove.Enabled = false;
                    _barBtnRasterAbove.Enabled = false;
                    _barBtnCloudAbove.Enabled = false;
                    UpdateRasterGrid();
                    UpdateSettings();
                    _barItemRaster.Glyph = Resources.imgLockOpen16;
                    _barItemRaster.Hint = Resources.strFeatureUnlocked;

                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Unbinds the grid and locks the panel. The finally block makes sure the locked state and
        /// the cleared Dirty flag are applied even if unbinding fails.
        /// </summary>
        protected override void ResetUi()
        {
            try
            {
                _gridRasters.DataSource = null;
                _gridRasters.RefreshDataSource();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                _barItemRaster.Glyph = Resources.imgLock16;
                _barItemRaster.Hint = Resources.strFeatureLocked;
                _pnlContent.Enabled = Enabled = false;
                Dirty = false;
            }
        }

        /// <summary>
        /// Creates the transform from the model SRID to EPSG 3857, resolves each raster's absolute
        /// path, and re-enables every raster marked active. base.OnModelLoaded runs in finally, so
        /// it happens even when this work fails.
        /// </summary>
        protected override void OnModelLoaded()
        {
            try
            {
                _transRaster = CoordinateTransformationService.GetTransformation(AlvoZoNET.GetModelSrid(), 3857);//Opengl->WebMercator

                OrthoRasterSettings settings = (OrthoRasterSettings)_settings;
                lock (this)
                {
                    foreach (OrthoRasterSettings.RasterWrapper raster in settings.Rasters)
                    {
                        if (raster.IsExternal)
                        {
                            // External rasters use their stored Source path unchanged.
                            raster.SourceAbs = raster.Source;
                        }
                        else
                        {
                            // For internal rasters, an existing SourceAbs is kept; otherwise it is
                            // built from the project folder, DataPath and the file name of Source.
                            // With project file C:\p\a.prj, DataPath "Rasters" and Source
                            // "x\img.tif", the result is C:\p\Rasters\img.tif.
                            raster.SourceAbs = raster.SourceAbs ?? Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath), Path.GetFileName(raster.Source));
                        }
                        if (raster.Active)
                        {
                            AlvoZoNET.EnableRasterLayer(raster.SourceAbs, raster.RasterDataType, _cbMbTilesExtent);
                            UpdateSettings();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
            finally
            {
                base.OnModelLoaded();
            }
        }

        /// <summary>
        /// Opens the preferences dialog on the shared settings object. OK marks the tool dirty,
        /// while Cancel never clears an existing dirty state because of the |=.
        /// </summary>
        protected override void OnPreferencesBtnClick(object sender, ItemClickEventArgs e)
        {
            OrthoRasterToolPropertiesForm dlg = new OrthoRasterToolPropertiesForm((OrthoRasterSettings)_settings);
            bool bDirty = dlg.ShowDialog(this) == DialogResult.OK;
            Dirty |= bDirty;
        }

        /// <summary>
        /// On a manual save, removes files in the project's raster data folder that no internal
        /// raster refers to. Autosaves leave the folder and the Dirty flag untouched.
        /// </summary>
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            base.SaveContext(strDirectory, bAutoSave);
            try
            {
                OrthoRasterSettings settings = (OrthoRasterSettings)_settings;
                if (!bAutoSave)
                {
                    if (Project.IsDefault)
                    {
                        // A default project has no folder to keep raster files in, so its raster
                        // list is emptied instead.
                        settings.Rasters.Clear();
                    }
                    else
                    {
                        string strDir = Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath);
                        if (!Directory.Exists(strDir))
                            Directory.CreateDirectory(strDir);
                        string[] strFiles = Directory.GetFiles(strDir);
                        foreach (string strFile in strFiles)
                        {
                            bool bDelete = true;
                            foreach (OrthoRasterSettings.RasterWrapper raster in settings.Rasters)
                            {
                                // Matching ignores case through ToLower on both sides, and only
                                // internal rasters with a Source count. SourceAbs is filled in
                                // here, the same way OnModelLoaded does, if it was still null.
                                if (!string.IsNullOrEmpty(raster.Source) && !raster.IsExternal && (raster.SourceAbs = raster.SourceAbs ?? Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath), Path.GetFileName(raster.Source))).ToLower() == strFile.ToLower())
                                {
                                    bDelete = false;
                                    break;
                                }
                            }
                            if (bDelete)
                            {
                                try
                                {
                                    // A file that cannot be deleted is skipped so the remaining
                                    // files are still processed.
                                    File.Delete(strFile);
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
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // The tool is marked clean after every manual save, including one that reported an
                // error.
                if (!bAutoSave)
                {
                    Dirty = false;
                }
            }
        }

        #endregion TemplateToolControl Interface

        #region UI

        #region Raster Grid UI

        /// <summary>
        /// Commits the Active check box as soon as it changes, so ValidateRow runs straight away
        /// instead of when the row loses focus.
        /// </summary>
        private void OnActiveEditValueChanged(object sender, EventArgs e)
        {
            _gvRasters.CloseEditor();
            _gvRasters.UpdateCurrentRow();
        }

        private void OnRasterGridFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The remove button is enabled only when a data row has focus; negative handles, such
            // as group or new-item rows, disable it.
            _barBtnRemove.Enabled = _gvRasters.FocusedRowHandle >= 0;
        }

        /// <summary>
        /// Supplies the Active column's display value from the row's RasterWrapper. Only reads are
        /// handled, so values the grid sets are ignored here.
        /// </summary>
        private void OnRasterGridCustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            try
            {
                if (e.Column == _colActive && e.IsGetData)
                {
                    OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)e.Row;
                    e.Value = rasterFile.Active;
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Compares the edited value's text with the focused raster's Name and raises
        /// RastersChanged when they differ.
        /// </summary>
        private void OnRasterGridValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                object o = _gvRasters.GetRow(_gvRasters.FocusedRowHandle);
                OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)o;
                if (!e.Value.ToString().Equals(rasterFile.Name))
                {
                    RastersChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Keeps the single-active rule after a row edit. Activating one raster deactivates all
        /// others and enables it in the engine. Deactivating it disables the engine layer only if
        /// no other raster is still active.
        /// </summary>
        private void OnRasterGridValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                OrthoRasterSettings settings = (OrthoRasterSettings)_settings;
                OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)e.Row;
                if (rasterFile.Active)
                {
                    foreach (OrthoRasterSettings.RasterWrapper raster in settings.Rasters)
                    {
                        if (!raster.Equals(rasterFile))
                        {
                            raster.Active = false;
                        }
                    }
                    // The grid is refreshed before the engine call so the cleared check boxes of
                    // the other rows are shown.
                    UpdateRasterGrid();
                    AlvoZoNET.EnableRasterLayer(rasterFile.SourceAbs, rasterFile.RasterDataType, _cbMbTilesExtent);

                }
                else
                {
                    bool bActive = false;
                    foreach (OrthoRasterSettings.RasterWrapper raster in settings.Rasters)
                    {
                        if (!raster.Equals(rasterFile))
                        {
                            bActive = bActive || raster.Active;
                        }
                    }
                    if (!bActive)
                    {
                        AlvoZoNET.DisableRasterLayer();
                        AlvoZoNET.RequestRender();
                    }
                }
                UpdateSettings();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// A left click on the Active cell toggles that raster directly, with the same
        /// single-active rule as ValidateRow. A right click opens the raster context menu. Both set
        /// Handled so the grid does no further processing of the click.
        /// </summary>
        private void OnRasterGridRowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (e.Column == _colActive)
                        {
                            OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)_gvRasters.GetRow(e.RowHandle);
                            if (rasterFile != null)
                            {
                                rasterFile.Active = !rasterFile.Active;
                                if (rasterFile.Active)
                                {
                                    OrthoRasterSettings settings = (OrthoRasterSettings)_settings;
                                    foreach (OrthoRasterSettings.RasterWrapper raster in settings.Rasters)
                                    {
                                        if (!raster.Equals(rasterFile))
                                        {
                                            raster.Active = false;
                                        }
                                    }
                                    UpdateRasterGrid();
                                    AlvoZoNET.EnableRasterLayer(rasterFile.SourceAbs, rasterFile.RasterDataType, _cbMbTilesExtent);
                                }
                                else
                                {
                                    // Turning a raster off disables the engine layer without
                                    // checking other rows, since the single-active rule means it
                                    // was the only active one.
                                    _gvRasters.RefreshRow(e.RowHandle);
                                    AlvoZoNET.DisableRasterLayer();
                                    AlvoZoNET.RequestRender();
                                }
                                UpdateSettings();
                                e.Handled = true;
                                // The active raster is part of the saved context, so toggling it
                                // marks the tool dirty.
                                Dirty = true;
                            }
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)_gvRasters.GetRow(e.RowHandle);
                        // The clicked raster is stored in the label's Tag, and every context-menu
                        // handler reads its target from there.
                        _barLblRaster.Tag = rasterFile;
                        _pmRaster.ShowPopup(_gridRasters.PointToScreen(e.Location));
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion Raster Grid UI

        #region Context menu UI

        /// <summary>
        /// Shows the raster name as the menu header. The extents item is enabled only for
        /// RasterDataType 0.
        /// </summary>
        private void OnRasterMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)_barLblRaster.Tag;
                _barLblRaster.Caption = rasterFile.Name;
                _barBtnRasterExtend.Enabled = rasterFile.RasterDataType == 0;
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Opens the extents dialog for the raster stored in the menu label's Tag, using its
        /// absolute path.
        /// </summary>
        private void OnRasterExtendsItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)_barLblRaster.Tag;
                RasterExtentsForm dlg = new RasterExtentsForm(rasterFile.SourceAbs);
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Shows the absolute path of the raster stored in the menu label's Tag.
        /// </summary>
        private void OnRasterFilePathItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)_barLblRaster.Tag;
                TemplateMessageBox.ShowDialog(this, Resources.strFilePath, rasterFile.SourceAbs, SystemIcons.Information, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }
        #endregion Context menu UI

        #region Aktivierungs UI

        /// <summary>
        /// Resets all three trackbars to zero. _bUpdating suppresses their three ValueChanged calls
        /// so the engine is updated once afterwards. Zero sharpness also switches off
        /// RasterForceSharpness.
        /// </summary>
        private void OnStandardBtnClick(object sender, EventArgs e)
        {
            _bUpdating = true;
            _trackBrightness.Value = 0;
            _trackContrast.Value = 0;
            _trackSharpness.Value = 0;
            _bUpdating = false;
            ApplyRasterSettings();
        }

        private void OnImportBtnClick(object sender, ItemClickEventArgs e)
        {
            // Import requires the licensed feature; the second argument is passed as true.
            if (!Program.LicenseClient.CheckFeature(OrthoRasterSettings.IDENTIFIER, true))
                return;

            // Internal rasters are stored relative to the project file, so an unsaved default
            // project cannot receive imports.
            if (Project.IsDefault)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
                return;
            }

            try
            {
                OrthoRasterSettings settings = (OrthoRasterSettings)_settings;
                ImportRasterForm dlg = new ImportRasterForm(settings, settings.MapSettings, _formRegions.Regions);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (dlg.Raster.IsExternal)
                    {
                        dlg.Raster.SourceAbs = dlg.Raster.Source;
                    }
                    else
                    {
                        // Unlike OnModelLoaded, the absolute path is always rebuilt here from the
                        // project folder, DataPath and the file name of Source.
                        dlg.Raster.SourceAbs = Path.Combine(Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath), Path.GetFileName(dlg.Raster.Source));
                    }
                    // A newly imported raster is only added to the list; it is not enabled in the
                    // engine until it is activated in the grid.
                    settings.Rasters.Add(dlg.Raster);
                    UpdateRasterGrid();
                    RastersChanged?.Invoke(this, EventArgs.Empty);
                    Dirty = true;
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Asks for confirmation, removes the focused raster from the list, and disables the engine
        /// layer if that raster was active. A render is requested either way.
        /// </summary>
        private void OnRemoveBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (_gvRasters.FocusedRowHandle >= 0)
                {
                    DialogResult? result = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        OrthoRasterSettings settings = (OrthoRasterSettings)_settings;
                        OrthoRasterSettings.RasterWrapper rasterFile = (OrthoRasterSettings.RasterWrapper)_gvRasters.GetFocusedRow();
                        settings.Rasters.Remove(rasterFile);
                        if (rasterFile.Active)
                        {
                            AlvoZoNET.DisableRasterLayer();
                        }
                        AlvoZoNET.RequestRender();
                        UpdateRasterGrid();
                        Dirty = true;
                        RastersChanged?.Invoke(this, EventArgs.Empty);
                        UpdateSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Sets RasterInsertBG to 1 and fires the settings event. OnSettingsChanged then calls
        /// UpdateSettings, which updates the pressed state of both layering buttons.
        /// </summary>
        private void OnCloudAboveBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AlvoZoNET.SetMode((int)AlvoZoNET.ModeType.RasterInsertBG, 1);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Sets RasterInsertBG to 0; the button states are updated through the same
        /// settings-changed path as OnCloudAboveBtnClick.
        /// </summary>
        private void OnRasterAboveBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AlvoZoNET.SetMode((int)AlvoZoNET.ModeType.RasterInsertBG, 0);
                AlvoZoNET.FireSettingsChangedEvent();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType());
                log.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        #endregion Aktivierungs UI

        #region Color adjustment UI
        /// <summary>
        /// The three trackbar handlers each apply all three values together. They return early
        /// while _bUpdating is set so that programmatic changes are not sent back to the engine.
        /// </summary>
        private void OnContrastValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            ApplyRasterSettings();
        }

        private void OnBrightnessValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            ApplyRasterSettings();
        }

        private void OnSharpenValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            ApplyRasterSettings();
        }
        #endregion Color adjustment UI
        #endregion UI
        #endregion Functionality

        #region Designer

        /// <summary>
        /// Disposes the designer component container, which owns the popup menu, then hands off to
        /// the base control's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(OrthoRasterForm));
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this._barDatabases = new DevExpress.XtraBars.Bar();
            this._barBtnImport = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnCloudAbove = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRasterAbove = new DevExpress.XtraBars.BarButtonItem();
            this._gridRasters = new DevExpress.XtraGrid.GridControl();
            this._gvRasters = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colResolution = new DevExpress.XtraGrid.Columns.GridColumn();
            this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
            this._tabRasters = new DevExpress.XtraTab.XtraTabPage();
            this._tabAdjustment = new DevExpress.XtraTab.XtraTabPage();
            this._btnStandard = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this._trackContrast = new DevExpress.XtraEditors.TrackBarControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this._trackBrightness = new DevExpress.XtraEditors.TrackBarControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this._trackSharpness = new DevExpress.XtraEditors.TrackBarControl();
            this._pmRaster = new DevExpress.XtraBars.PopupMenu(this.components);
            this._barLblRaster = new DevExpress.XtraBars.BarStaticItem();
            this._barBtnRasterExtend = new DevExpress.XtraBars.BarButtonItem();
            this._barBtnRasterFilePath = new DevExpress.XtraBars.BarButtonItem();
            this._pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridRasters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvRasters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
            this._ctrlTabs.SuspendLayout();
            this._tabRasters.SuspendLayout();
            this._tabAdjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmRaster)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            this._pnlContent.Controls.Add(this._ctrlTabs);
            this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
            this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
            this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
            // 
            // _barStatus
            // 
            this._barStatus.OptionsBar.AllowQuickCustomization = false;
            this._barStatus.OptionsBar.DisableClose = true;
            this._barStatus.OptionsBar.DisableCustomization = true;
            this._barStatus.OptionsBar.DrawDragBorder = false;
            this._barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barStatus, "_barStatus");
            // 
            // _barBtnPreferences
            // 
            resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
            this._barBtnPreferences.CategoryGuid = new System.Guid("2b1b46d2-d9da-4233-a62b-54a0702d033f");
            this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // _mgrBar
            // 
            this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barDatabases});
            this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2")))});
            this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
            this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnImport,
            this._barBtnRemove,
            this._barBtnCloudAbove,
            this._barBtnRasterAbove,
            this._barLblRaster,
            this._barBtnRasterExtend,
            this._barBtnRasterFilePath});
            this._mgrBar.MaxItemId = 8;
            // 
            // standaloneBarDockControl1
            // 
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("standaloneBarDockControl1.Appearance.FontSizeDelta")));
            this.standaloneBarDockControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("standaloneBarDockControl1.Appearance.FontStyleDelta")));
            this.standaloneBarDockControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("standaloneBarDockControl1.Appearance.GradientMode")));
            this.standaloneBarDockControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("standaloneBarDockControl1.Appearance.Image")));
            this.standaloneBarDockControl1.CausesValidation = false;
            this._hlpProvider.SetHelpKeyword(this.standaloneBarDockControl1, resources.GetString("standaloneBarDockControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.standaloneBarDockControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("standaloneBarDockControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.standaloneBarDockControl1, resources.GetString("standaloneBarDockControl1.HelpString"));
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
            // 
            // _barDatabases
            // 
            this._barDatabases.BarName = "DB_Toolbar";
            this._barDatabases.DockCol = 0;
            this._barDatabases.DockRow = 0;
            this._barDatabases.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this._barDatabases.FloatLocation = new System.Drawing.Point(250, 167);
            this._barDatabases.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImport),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCloudAbove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRasterAbove)});
            this._barDatabases.OptionsBar.AllowQuickCustomization = false;
            this._barDatabases.OptionsBar.DisableClose = true;
            this._barDatabases.OptionsBar.DisableCustomization = true;
            this._barDatabases.OptionsBar.DrawBorder = false;
            this._barDatabases.OptionsBar.DrawDragBorder = false;
            this._barDatabases.OptionsBar.UseWholeRow = true;
            this._barDatabases.StandaloneBarDockControl = this.standaloneBarDockControl1;
            resources.ApplyResources(this._barDatabases, "_barDatabases");
            // 
            // _barBtnImport
            // 
            resources.ApplyResources(this._barBtnImport, "_barBtnImport");
            this._barBtnImport.CategoryGuid = new System.Guid("ad9902f4-8a15-44f5-9d07-26201a61370b");
            this._barBtnImport.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnImport.Glyph")));
            this._barBtnImport.Id = 1;
            this._barBtnImport.Name = "_barBtnImport";
            this._barBtnImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportBtnClick);
            // 
            // _barBtnRemove
            // 
            resources.ApplyResources(this._barBtnRemove, "_barBtnRemove");
            this._barBtnRemove.CategoryGuid = new System.Guid("ad9902f4-8a15-44f5-9d07-26201a61370b");
            this._barBtnRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRemove.Glyph")));
            this._barBtnRemove.Id = 2;
            this._barBtnRemove.Name = "_barBtnRemove";
            this._barBtnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveBtnClick);
            // 
            // _barBtnCloudAbove
            // 
            resources.ApplyResources(this._barBtnCloudAbove, "_barBtnCloudAbove");
            this._barBtnCloudAbove.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnCloudAbove.CategoryGuid = new System.Guid("ad9902f4-8a15-44f5-9d07-26201a61370b");
            this._barBtnCloudAbove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloudAbove.Glyph")));
            this._barBtnCloudAbove.Id = 3;
            this._barBtnCloudAbove.Name = "_barBtnCloudAbove";
            this._barBtnCloudAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloudAboveBtnClick);
            // 
            // _barBtnRasterAbove
            // 
            resources.ApplyResources(this._barBtnRasterAbove, "_barBtnRasterAbove");
            this._barBtnRasterAbove.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnRasterAbove.CategoryGuid = new System.Guid("ad9902f4-8a15-44f5-9d07-26201a61370b");
            this._barBtnRasterAbove.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRasterAbove.Glyph")));
            this._barBtnRasterAbove.Id = 4;
            this._barBtnRasterAbove.Name = "_barBtnRasterAbove";
            this._barBtnRasterAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRasterAboveBtnClick);
            // 
            // _gridRasters
            // 
            resources.ApplyResources(this._gridRasters, "_gridRasters");
            this._gridRasters.Cursor = System.Windows.Forms.Cursors.Default;
            // 
            // 
            // 
            this._gridRasters.EmbeddedNavigator.AccessibleDescription = resources.GetString("resource.AccessibleDescription");
            this._gridRasters.EmbeddedNavigator.AccessibleName = resources.GetString("resource.AccessibleName");
            this._gridRasters.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("resource.AllowHtmlTextInToolTip")));
            this._gridRasters.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resource.Anchor")));
            this._gridRasters.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage")));
            this._gridRasters.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout")));
            this._gridRasters.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridRasters.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("resource.Hint");
            this._gridRasters.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridRasters.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridRasters.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("resource.Hint1");
            this._gridRasters.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridRasters.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridRasters.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("resource.Hint2");
            this._gridRasters.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridRasters.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridRasters.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("resource.Hint3");
            this._gridRasters.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridRasters.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridRasters.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("resource.Hint4");
            this._gridRasters.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridRasters.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resource.ImeMode")));
            this._gridRasters.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("resource.MaximumSize")));
            this._gridRasters.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("resource.TextLocation")));
            this._gridRasters.EmbeddedNavigator.ToolTip = resources.GetString("resource.ToolTip");
            this._gridRasters.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("resource.ToolTipIconType")));
            this._gridRasters.EmbeddedNavigator.ToolTipTitle = resources.GetString("resource.ToolTipTitle");
            this._hlpProvider.SetHelpKeyword(this._gridRasters, resources.GetString("_gridRasters.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._gridRasters, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_gridRasters.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._gridRasters, resources.GetString("_gridRasters.HelpString"));
            this._gridRasters.MainView = this._gvRasters;
            this._gridRasters.MenuManager = this._mgrBar;
            this._gridRasters.Name = "_gridRasters";
            this._gridRasters.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this._hlpProvider.SetShowHelp(this._gridRasters, ((bool)(resources.GetObject("_gridRasters.ShowHelp"))));
            this._gridRasters.UseEmbeddedNavigator = true;
            this._gridRasters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvRasters});
            // 
            // _gvRasters
            // 
            resources.ApplyResources(this._gvRasters, "_gvRasters");
            this._gvRasters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colActive,
            this._colName,
            this._colResolution});
            this._gvRasters.GridControl = this._gridRasters;
            this._gvRasters.Name = "_gvRasters";
            this._gvRasters.OptionsMenu.EnableColumnMenu = false;
            this._gvRasters.OptionsMenu.EnableFooterMenu = false;
            this._gvRasters.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvRasters.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvRasters.OptionsView.ShowGroupPanel = false;
            this._gvRasters.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnRasterGridRowCellClick);
            this._gvRasters.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnRasterGridFocusedRowChanged);
            this._gvRasters.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnRasterGridValidateRow);
            this._gvRasters.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnRasterGridCustomUnboundColumnData);
            this._gvRasters.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnRasterGridValidatingEditor);
            // 
            // _colActive
            // 
            this._colActive.ColumnEdit = this.repositoryItemCheckEdit1;
            resources.ApplyResources(this._colActive, "_colActive");
            this._colActive.FieldName = "Active";
            this._colActive.Name = "_colActive";
            this._colActive.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colActive.OptionsColumn.AllowMove = false;
            this._colActive.OptionsColumn.AllowShowHide = false;
            this._colActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colActive.OptionsColumn.FixedWidth = true;
            this._colActive.OptionsFilter.AllowAutoFilter = false;
            this._colActive.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.OnActiveEditValueChanged);
            // 
            // _colName
            // 
            resources.ApplyResources(this._colName, "_colName");
            this._colName.FieldName = "Name";
            this._colName.Name = "_colName";
            this._colName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colName.OptionsColumn.AllowMove = false;
            this._colName.OptionsColumn.AllowShowHide = false;
            this._colName.OptionsFilter.AllowAutoFilter = false;
            this._colName.OptionsFilter.AllowFilter = false;
            // 
            // _colResolution
            // 
            resources.ApplyResources(this._colResolution, "_colResolution");
            this._colResolution.DisplayFormat.FormatString = "N1";
            this._colResolution.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._colResolution.FieldName = "Resolution";
            this._colResolution.Name = "_colResolution";
            this._colResolution.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this._colResolution.OptionsColumn.AllowMove = false;
            this._colResolution.OptionsColumn.AllowShowHide = false;
            this._colResolution.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this._colResolution.OptionsColumn.FixedWidth = true;
            this._colResolution.OptionsColumn.ReadOnly = true;
            this._colResolution.OptionsFilter.AllowFilter = false;
            // 
            // _ctrlTabs
            // 
            resources.ApplyResources(this._ctrlTabs, "_ctrlTabs");
            this._hlpProvider.SetHelpKeyword(this._ctrlTabs, resources.GetString("_ctrlTabs.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ctrlTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlTabs.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ctrlTabs, resources.GetString("_ctrlTabs.HelpString"));
            this._ctrlTabs.Name = "_ctrlTabs";
            this._ctrlTabs.SelectedTabPage = this._tabRasters;
            this._hlpProvider.SetShowHelp(this._ctrlTabs, ((bool)(resources.GetObject("_ctrlTabs.ShowHelp"))));
            this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabRasters,
            this._tabAdjustment});
            // 
            // _tabRasters
            // 
            resources.ApplyResources(this._tabRasters, "_tabRasters");
            this._tabRasters.Controls.Add(this._gridRasters);
            this._hlpProvider.SetHelpKeyword(this._tabRasters, resources.GetString("_tabRasters.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tabRasters, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabRasters.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tabRasters, resources.GetString("_tabRasters.HelpString"));
            this._tabRasters.Name = "_tabRasters";
            this._hlpProvider.SetShowHelp(this._tabRasters, ((bool)(resources.GetObject("_tabRasters.ShowHelp"))));
            // 
            // _tabAdjustment
            // 
            resources.ApplyResources(this._tabAdjustment, "_tabAdjustment");
            this._tabAdjustment.Controls.Add(this._btnStandard);
            this._tabAdjustment.Controls.Add(this.pictureEdit1);
            this._tabAdjustment.Controls.Add(this._trackContrast);
            this._tabAdjustment.Controls.Add(this.pictureEdit3);
            this._tabAdjustment.Controls.Add(this._trackBrightness);
            this._tabAdjustment.Controls.Add(this.pictureEdit2);
            this._tabAdjustment.Controls.Add(this._trackSharpness);
            this._hlpProvider.SetHelpKeyword(this._tabAdjustment, resources.GetString("_tabAdjustment.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tabAdjustment, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabAdjustment.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tabAdjustment, resources.GetString("_tabAdjustment.HelpString"));
            this._tabAdjustment.Name = "_tabAdjustment";
            this._hlpProvider.SetShowHelp(this._tabAdjustment, ((bool)(resources.GetObject("_tabAdjustment.ShowHelp"))));
            //
            // _btnStandard
            //
            resources.ApplyResources(this._btnStandard, "_btnStandard");
            this._hlpProvider.SetHelpKeyword(this._btnStandard, resources.GetString("_btnStandard.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnStandard, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnStandard.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnStandard, resources.GetString("_btnStandard.HelpString"));
            this._btnStandard.Name = "_btnStandard";
            this._hlpProvider.SetShowHelp(this._btnStandard, ((bool)(resources.GetObject("_btnStandard.ShowHelp"))));
            this._btnStandard.Click += new System.EventHandler(this.OnStandardBtnClick);
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this._hlpProvider.SetHelpKeyword(this.pictureEdit1, resources.GetString("pictureEdit1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.pictureEdit1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureEdit1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.pictureEdit1, resources.GetString("pictureEdit1.HelpString"));
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AccessibleDescription = resources.GetString("pictureEdit1.Properties.AccessibleDescription");
            this.pictureEdit1.Properties.AccessibleName = resources.GetString("pictureEdit1.Properties.AccessibleName");
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
            this.pictureEdit1.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("pictureEdit1.Properties.Appearance.FontSizeDelta")));
            this.pictureEdit1.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pictureEdit1.Properties.Appearance.FontStyleDelta")));
            this.pictureEdit1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEdit1.Properties.Appearance.GradientMode")));
            this.pictureEdit1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEdit1.Properties.Appearance.Image")));
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pictureEdit1.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this.pictureEdit1, ((bool)(resources.GetObject("pictureEdit1.ShowHelp"))));
            // 
            // _trackContrast
            // 
            resources.ApplyResources(this._trackContrast, "_trackContrast");
            this._hlpProvider.SetHelpKeyword(this._trackContrast, resources.GetString("_trackContrast.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackContrast, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackContrast.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackContrast, resources.GetString("_trackContrast.HelpString"));
            this._trackContrast.Name = "_trackContrast";
            this._trackContrast.Properties.AccessibleDescription = resources.GetString("_trackContrast.Properties.AccessibleDescription");
            this._trackContrast.Properties.AccessibleName = resources.GetString("_trackContrast.Properties.AccessibleName");
            this._trackContrast.Properties.Maximum = 90;
            this._trackContrast.Properties.Minimum = -90;
            this._trackContrast.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackContrast.Properties.Orientation")));
            this._trackContrast.Properties.TickFrequency = 20;
            this._trackContrast.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._hlpProvider.SetShowHelp(this._trackContrast, ((bool)(resources.GetObject("_trackContrast.ShowHelp"))));
            this._trackContrast.Value = -90;
            this._trackContrast.ValueChanged += new System.EventHandler(this.OnContrastValueChanged);
            // 
            // pictureEdit3
            // 
            resources.ApplyResources(this.pictureEdit3, "pictureEdit3");
            this._hlpProvider.SetHelpKeyword(this.pictureEdit3, resources.GetString("pictureEdit3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.pictureEdit3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureEdit3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.pictureEdit3, resources.GetString("pictureEdit3.HelpString"));
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.AccessibleDescription = resources.GetString("pictureEdit3.Properties.AccessibleDescription");
            this.pictureEdit3.Properties.AccessibleName = resources.GetString("pictureEdit3.Properties.AccessibleName");
            this.pictureEdit3.Properties.AllowFocused = false;
            this.pictureEdit3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit3.Properties.Appearance.BackColor")));
            this.pictureEdit3.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("pictureEdit3.Properties.Appearance.FontSizeDelta")));
            this.pictureEdit3.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pictureEdit3.Properties.Appearance.FontStyleDelta")));
            this.pictureEdit3.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEdit3.Properties.Appearance.GradientMode")));
            this.pictureEdit3.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEdit3.Properties.Appearance.Image")));
            this.pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pictureEdit3.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this.pictureEdit3, ((bool)(resources.GetObject("pictureEdit3.ShowHelp"))));
            // 
            // _trackBrightness
            // 
            resources.ApplyResources(this._trackBrightness, "_trackBrightness");
            this._hlpProvider.SetHelpKeyword(this._trackBrightness, resources.GetString("_trackBrightness.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackBrightness, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackBrightness.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackBrightness, resources.GetString("_trackBrightness.HelpString"));
            this._trackBrightness.Name = "_trackBrightness";
            this._trackBrightness.Properties.AccessibleDescription = resources.GetString("_trackBrightness.Properties.AccessibleDescription");
            this._trackBrightness.Properties.AccessibleName = resources.GetString("_trackBrightness.Properties.AccessibleName");
            this._trackBrightness.Properties.Maximum = 50;
            this._trackBrightness.Properties.Minimum = -50;
            this._trackBrightness.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackBrightness.Properties.Orientation")));
            this._trackBrightness.Properties.TickFrequency = 20;
            this._trackBrightness.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._hlpProvider.SetShowHelp(this._trackBrightness, ((bool)(resources.GetObject("_trackBrightness.ShowHelp"))));
            this._trackBrightness.Value = -50;
            this._trackBrightness.ValueChanged += new System.EventHandler(this.OnBrightnessValueChanged);
            // 
            // pictureEdit2
            // 
            resources.ApplyResources(this.pictureEdit2, "pictureEdit2");
            this._hlpProvider.SetHelpKeyword(this.pictureEdit2, resources.GetString("pictureEdit2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.pictureEdit2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureEdit2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.pictureEdit2, resources.GetString("pictureEdit2.HelpString"));
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AccessibleDescription = resources.GetString("pictureEdit2.Properties.AccessibleDescription");
            this.pictureEdit2.Properties.AccessibleName = resources.GetString("pictureEdit2.Properties.AccessibleName");
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit2.Properties.Appearance.BackColor")));
            this.pictureEdit2.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("pictureEdit2.Properties.Appearance.FontSizeDelta")));
            this.pictureEdit2.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pictureEdit2.Properties.Appearance.FontStyleDelta")));
            this.pictureEdit2.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEdit2.Properties.Appearance.GradientMode")));
            this.pictureEdit2.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEdit2.Properties.Appearance.Image")));
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pictureEdit2.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this.pictureEdit2, ((bool)(resources.GetObject("pictureEdit2.ShowHelp"))));
            // 
            // _trackSharpness
            // 
            resources.ApplyResources(this._trackSharpness, "_trackSharpness");
            this._hlpProvider.SetHelpKeyword(this._trackSharpness, resources.GetString("_trackSharpness.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._trackSharpness, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackSharpness.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._trackSharpness, resources.GetString("_trackSharpness.HelpString"));
            this._trackSharpness.Name = "_trackSharpness";
            this._trackSharpness.Properties.AccessibleDescription = resources.GetString("_trackSharpness.Properties.AccessibleDescription");
            this._trackSharpness.Properties.AccessibleName = resources.GetString("_trackSharpness.Properties.AccessibleName");
            this._trackSharpness.Properties.Maximum = 100;
            this._trackSharpness.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackSharpness.Properties.Orientation")));
            this._trackSharpness.Properties.TickFrequency = 20;
            this._trackSharpness.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this._hlpProvider.SetShowHelp(this._trackSharpness, ((bool)(resources.GetObject("_trackSharpness.ShowHelp"))));
            this._trackSharpness.ValueChanged += new System.EventHandler(this.OnSharpenValueChanged);
            // 
            // _pmRaster
            // 
            this._pmRaster.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblRaster),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRasterExtend, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnRasterFilePath, true)});
            this._pmRaster.Manager = this._mgrBar;
            this._pmRaster.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("_pmRaster.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this._pmRaster.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pmRaster.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this._pmRaster.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pmRaster.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this._pmRaster.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_pmRaster.MenuAppearance.HeaderItemAppearance.Image")));
            this._pmRaster.Name = "_pmRaster";
            this._pmRaster.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnRasterMenuBeforePopup);
            // 
            // _barLblRaster
            // 
            resources.ApplyResources(this._barLblRaster, "_barLblRaster");
            this._barLblRaster.CategoryGuid = new System.Guid("d39d48b2-b030-45b8-9a82-6e7f1549c90d");
            this._barLblRaster.Glyph = ((System.Drawing.Image)(resources.GetObject("_barLblRaster.Glyph")));
            this._barLblRaster.Id = 6;
            this._barLblRaster.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblRaster.ItemAppearance.Normal.Font")));
            this._barLblRaster.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblRaster.ItemAppearance.Normal.FontSizeDelta")));
            this._barLblRaster.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblRaster.ItemAppearance.Normal.FontStyleDelta")));
            this._barLblRaster.ItemAppearance.Normal.Options.UseFont = true;
            this._barLblRaster.Name = "_barLblRaster";
            this._barLblRaster.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnRasterExtend
            // 
            resources.ApplyResources(this._barBtnRasterExtend, "_barBtnRasterExtend");
            this._barBtnRasterExtend.CategoryGuid = new System.Guid("d39d48b2-b030-45b8-9a82-6e7f1549c90d");
            this._barBtnRasterExtend.Id = 5;
            this._barBtnRasterExtend.Name = "_barBtnRasterExtend";
            this._barBtnRasterExtend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRasterExtendsItemClick);
            // 
            // _barBtnRasterFilePath
            // 
            resources.ApplyResources(this._barBtnRasterFilePath, "_barBtnRasterFilePath");
            this._barBtnRasterFilePath.CategoryGuid = new System.Guid("d39d48b2-b030-45b8-9a82-6e7f1549c90d");
            this._barBtnRasterFilePath.Id = 7;
            this._barBtnRasterFilePath.Name = "_barBtnRasterFilePath";
            this._barBtnRasterFilePath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRasterFilePathItemClick);
            // 
            // OrthoRasterForm
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("OrthoRasterForm.Appearance.Font")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("OrthoRasterForm.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("OrthoRasterForm.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("OrthoRasterForm.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("OrthoRasterForm.Appearance.Image")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.HasProperties = true;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("$this.LargeIcon")));
            this.Name = "OrthoRasterForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("$this.SmallIcon")));
            this._pnlContent.ResumeLayout(false);
            this._pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridRasters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvRasters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
            this._ctrlTabs.ResumeLayout(false);
            this._tabRasters.ResumeLayout(false);
            this._tabAdjustment.ResumeLayout(false);
            this._tabAdjustment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackSharpness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pmRaster)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar _barDatabases;
        private DevExpress.XtraBars.BarButtonItem _barBtnImport;
        private DevExpress.XtraBars.BarButtonItem _barBtnRemove;
        private DevExpress.XtraGrid.GridControl _gridRasters;
        private DevExpress.XtraGrid.Views.Grid.GridView _gvRasters;
        private DevExpress.XtraGrid.Columns.GridColumn _colActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn _colName;
        private DevExpress.XtraGrid.Columns.GridColumn _colResolution;
        private DevExpress.XtraBars.BarButtonItem _barBtnCloudAbove;
        private DevExpress.XtraBars.BarButtonItem _barBtnRasterAbove;
        private DevExpress.XtraTab.XtraTabControl _ctrlTabs;
        private DevExpress.XtraTab.XtraTabPage _tabRasters;
        private DevExpress.XtraTab.XtraTabPage _tabAdjustment;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        /// <summary>
        /// Range -90..90, which ApplyRasterSettings maps to contrast factors -0.9..0.9.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl _trackContrast;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        /// <summary>
        /// Range -50..50, which maps to brightness factors -0.5..0.5.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl _trackBrightness;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        /// <summary>
        /// Range 0..100, which maps to sharpness factors 0..0.01; any value above 0 also forces
        /// sharpening on.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl _trackSharpness;
        private DevExpress.XtraEditors.SimpleButton _btnStandard;
        private DevExpress.XtraBars.BarStaticItem _barLblRaster;
        private DevExpress.XtraBars.BarButtonItem _barBtnRasterExtend;
        private DevExpress.XtraBars.PopupMenu _pmRaster;
        private DevExpress.XtraBars.BarButtonItem _barBtnRasterFilePath;

        #endregion Designer

        #region Members

        /// <summary>
        /// Status bar item whose glyph and hint show whether the feature is unlocked; it is created
        /// in the constructor rather than in the designer code.
        /// </summary>
        private readonly BarStaticItem _barItemRaster;
        /// <summary>
        /// True while code is changing controls itself; trackbar handlers check it to skip writing
        /// values to the engine.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// Set by RegisterRegionTool; its regions are passed to the import dialog.
        /// </summary>
        private RegionsForm _formRegions;
        /// <summary>
        /// Model-to-Web-Mercator transform created in OnModelLoaded; while it is null, the extent
        /// callback does nothing.
        /// </summary>
        private CoordinateTransformation _transRaster;

        /// <summary>
        /// Static, so every instance of this form shares one callback delegate, and each
        /// constructor call overwrites it with its own OnTransformRasterExtent.
        /// </summary>
        private static MbTilesRasterExtentCallback _cbMbTilesExtent;

        #endregion Members
    }
}
