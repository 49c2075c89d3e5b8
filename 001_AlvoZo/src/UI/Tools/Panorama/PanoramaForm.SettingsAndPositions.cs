/*
 * Keeps panorama display settings in step between the form's controls and the native AlvoZoNET
 * engine, and feeds the engine's panorama metadata into map layers and an image grid.
 * ApplyPanoramaSettings pushes control values into the engine and into per-image records in
 * PanoramaSettings.Panoramas. UpdateSettings and UpdateAdjustmentControls read the values back,
 * with _bUpdating raised so the writes are not echoed back. A worker thread runs
 * PanoramaMetadataProcessingMethod to export a SQLite file; only on success does it set
 * _strGeneratedPanoramaDbPath, which LoadPanoramaPositions needs before it builds layers and binds
 * the grid. InitializeUi wires engine events and loads data, and ResetUi undoes that and closes
 * the connections.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Xpo;
using log4net;
using Microsoft.Data.Sqlite;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Core.Common;
using Shared.Core.IO;
using Shared.Sqlite.Utils;
using Shared.UI.Controls;
using Shared.UI.Forms;
using SharpMap.Layers;
using SharpMap.Rendering.Thematics;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Panorama {
    internal partial class PanoramaForm : TemplateToolControl {
        #region Events
        private void ApplyPanoramaSettings() {
            // While UpdateSettings or UpdateAdjustmentControls set control values, _bUpdating is
            // true, so a call made during that time returns at once instead of writing the same
            // values back into the engine.
            if (_bUpdating) {
                return;
            }

            _bUpdating = true;
            try {
                // Track positions are hundredths of the engine factor: a contrast track at 150
                // gives 150 / 100.0f = 1.5f.
                var fContrast = Convert.ToSingle(_trackContrast.Value / 100.0f);
                AlvoZoNET.SetFactor((int)Enums.PanoramaMode.PanoramaContrast, fContrast);
                var fBrightness = Convert.ToSingle(_trackBrightness.Value / 100.0f);
                AlvoZoNET.SetFactor((int)Enums.PanoramaMode.PanoramaBrightness, fBrightness);
                // A sharpness track at 0 turns the engine's sharpness mode off, while the radius
                // factor is still set, to 0.
                var bSharpnessOn = _trackSharpness.Value > 0;
                // Sharpness uses a finer scale than contrast and brightness: a track at 250 gives
                // a radius of 250 / 10000.0f = 0.025f.
                var fSharpness = Convert.ToSingle(_trackSharpness.Value / 10000.0f);
                AlvoZoNET.SetMode((int)Enums.PanoramaMode.PanoramaSharpness, bSharpnessOn ? (int)Enums.PanoramaModeSharpness.PanoramaSharpnessOn : (int)Enums.PanoramaModeSharpness.PanoramaSharpnessOff);
                AlvoZoNET.SetFactor((int)Enums.PanoramaMode.PanoramaSharpnessRadius, fSharpness);
                var fYaw = Convert.ToSingle(_udYaw.Value);
                var fPitch = Convert.ToSingle(_udPitch.Value);
                var fRoll = Convert.ToSingle(_udRoll.Value);
                // A negative index means no panorama image is current. The factors above still
                // reach the engine, but no yaw, pitch or roll offsets are applied and no per-image
                // record is stored.
                var idx = AlvoZoNET.GetCurrentPanoramaImageIndex();
                if (idx >= 0) {
                    var settings = (PanoramaSettings)_settings;
                    PanoramaSettings.PanoramaWrapper wrapper;
                    // The first adjustment of an image creates its record, named by the filename
                    // the engine writes into a buffer of capacity 512. Later adjustments update
                    // the same record.
                    if (settings.Panoramas.ContainsKey(idx)) {
                        wrapper = settings.Panoramas[idx];
                    }
                    else {
                        var sb = new StringBuilder(512);
                        AlvoZoNET.GetCurrentPanoramaImageFilename(sb);
                        var strName = sb.ToString();
                        wrapper = new PanoramaSettings.PanoramaWrapper(idx, strName, false);
                        settings.Panoramas.Add(idx, wrapper);
                    }
                    // The orientation offsets are applied to the route that owns the image, not to
                    // the single image. The three trailing zeros are passed for the remaining
                    // offsets.
                    var nRouteIndex = AlvoZoNET.GetPanoramaImageRoute(idx);
                    AlvoZoNET.SetPanoramaRouteOffsets(nRouteIndex, fYaw, fPitch, fRoll, 0.0f, 0.0f, 0.0f);
                    wrapper.Contrast = fContrast;
                    wrapper.Brightness = fBrightness;
                    wrapper.Sharpness = fSharpness;
                    wrapper.Yaw = fYaw;
                    wrapper.Pitch = fPitch;
                    wrapper.Roll = fRoll;
                    UpdateExtraVectorLayerStyle(string.Empty, 0);
                    // Marks the settings as changed so the per-image values stored above are kept.
                    Dirty = true;
                }

                // Without shaders (a result of 0) the change is not rendered here: Apply and the
                // sharpness track are enabled instead. With shaders a render is requested at once.
                if (AlvoZoNET.IsUsingShaders() == 0) {
                    _btnApply.Enabled = true;
                    _trackSharpness.Enabled = true;
                }
                else { AlvoZoNET.RequestRender(); }
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally { _bUpdating = false; }
        }

        /// <summary>
        /// Mirrors the scaling in ApplyPanoramaSettings in reverse: a contrast factor of 1.5
        /// becomes 1.5 * 100 = 150 on the track.
        /// </summary>
        private void UpdateAdjustmentControls() {
            if (!AlvoZoNET.IsInitialized || !IsHandleCreated) {
                return;
            }

            if (InvokeRequired) {
                // BeginInvoke is asynchronous, so a call from a worker thread returns before the
                // controls change. The re-invoked call repeats both checks on the UI thread.
                BeginInvoke(new MethodInvoker(UpdateAdjustmentControls));
                return;
            }

            _bUpdating = true;
            try {
                var fValue = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaContrast) * 100.0f;
                // A scaled value outside the track's Minimum..Maximum is skipped, and the control
                // keeps its previous position instead of throwing.
                if (fValue >= _trackContrast.Properties.Minimum && fValue <= _trackContrast.Properties.Maximum) {
                    _trackContrast.Value = Convert.ToInt32(fValue);
                }

                fValue = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaBrightness) * 100.0f;
                if (fValue >= _trackBrightness.Properties.Minimum && fValue <= _trackBrightness.Properties.Maximum) {
                    _trackBrightness.Value = Convert.ToInt32(fValue);
                }

                fValue = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaSharpnessRadius) * 10000.0f;
                if (fValue >= _trackSharpness.Properties.Minimum && fValue <= _trackSharpness.Properties.Maximum) {
                    _trackSharpness.Value = Convert.ToInt32(fValue);
                }
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Unlike UpdateAdjustmentControls, this method does not switch threads, so it sets
        /// controls directly on the calling thread.
        /// </summary>
        private void UpdateSettings() {
            if (!AlvoZoNET.IsInitialized || !IsHandleCreated) {
                return;
            }

            _bUpdating = true;
            try {
                // The engine reports visibility as an int, and only 1 counts as visible.
                _checkMarkersVisible.IsOn = AlvoZoNET.IsVisible((int)Enums.PanoramaMode.PanoramaMarkerVisibility) == 1;
                // The marker layout panel is usable only while markers are shown.
                _tloMarkers.Enabled = _checkMarkersVisible.IsOn;

                _udMarkerOffset.Value = Convert.ToDecimal(AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaMarkerOffset));
                _udMarkerRadius.Value = Convert.ToDecimal(AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaMarkerRadius));
                // The colour is rebuilt from four separate channel reads of the same engine mode.
                var clr = Color.FromArgb(AlvoZoNET.GetColorAlpha((int)Enums.PanoramaMode.PanoramaMarkerColor), AlvoZoNET.GetColorRed((int)Enums.PanoramaMode.PanoramaMarkerColor), AlvoZoNET.GetColorGreen((int)Enums.PanoramaMode.PanoramaMarkerColor), AlvoZoNET.GetColorBlue((int)Enums.PanoramaMode.PanoramaMarkerColor));
                _ceMarkerColor.Color = clr;
                clr = Color.FromArgb(AlvoZoNET.GetColorAlpha((int)Enums.PanoramaMode.PanoramaInactiveMarkerColor), AlvoZoNET.GetColorRed((int)Enums.PanoramaMode.PanoramaInactiveMarkerColor), AlvoZoNET.GetColorGreen((int)Enums.PanoramaMode.PanoramaInactiveMarkerColor), AlvoZoNET.GetColorBlue((int)Enums.PanoramaMode.PanoramaInactiveMarkerColor));
                _ceInactiveMarkerColor.Color = clr;
                _checkShowTooltip.IsOn = AlvoZoNET.IsVisible((int)Enums.PanoramaMode.PanoramaMarkerTooltip) == 1;

                var fValue = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaContrast) * 100.0f;
                if (fValue >= _trackContrast.Properties.Minimum && fValue <= _trackContrast.Properties.Maximum) {
                    _trackContrast.Value = Convert.ToInt32(fValue);
                }

                fValue = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaBrightness) * 100.0f;
                if (fValue >= _trackBrightness.Properties.Minimum && fValue <= _trackBrightness.Properties.Maximum) {
                    _trackBrightness.Value = Convert.ToInt32(fValue);
                }

                fValue = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaSharpnessRadius) * 10000.0f;
                if (fValue >= _trackSharpness.Properties.Minimum && fValue <= _trackSharpness.Properties.Maximum) {
                    _trackSharpness.Value = Convert.ToInt32(fValue);
                }

                // Yaw, pitch and roll come from the stored per-image record, not from the engine.
                // If the current image has no record yet, the up-down controls keep their previous
                // values.
                var idx = AlvoZoNET.GetCurrentPanoramaImageIndex();
                if (idx >= 0) {
                    var settings = (PanoramaSettings)_settings;
                    if (settings.Panoramas.ContainsKey(idx)) {
                        _udYaw.Value = Convert.ToDecimal(settings.Panoramas[idx].Yaw);
                        _udPitch.Value = Convert.ToDecimal(settings.Panoramas[idx].Pitch);
                        _udRoll.Value = Convert.ToDecimal(settings.Panoramas[idx].Roll);
                    }
                }

                _radioForegroundImage.Checked = AlvoZoNET.GetMode((int)Enums.PanoramaMode.PanoramaForeground) == (int)Enums.PanoramaModeForeground.PanoramaForegroundImage;
                _radioForegroundPoints.Checked = AlvoZoNET.GetMode((int)Enums.PanoramaMode.PanoramaForeground) == (int)Enums.PanoramaModeForeground.PanoramaForegroundPoints;
                // Two engine marker styles map onto each radio button: Circle2D and RingsColor
                // select the circle, and Sphere3D and Rings select the sphere.
                _radioCircleMarker.Checked = (AlvoZoNET.GetMode((int)Enums.PanoramaMode.PanoramaMarkerStyle) == (int)Enums.PanoramaMarkerStyleMode.Circle2D) || (AlvoZoNET.GetMode((int)Enums.PanoramaMode.PanoramaMarkerStyle) == (int)Enums.PanoramaMarkerStyleMode.RingsColor);
                _radioSphereMarker.Checked = (AlvoZoNET.GetMode((int)Enums.PanoramaMode.PanoramaMarkerStyle) == (int)Enums.PanoramaMarkerStyleMode.Sphere3D) || (AlvoZoNET.GetMode((int)Enums.PanoramaMode.PanoramaMarkerStyle) == (int)Enums.PanoramaMarkerStyleMode.Rings);
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally {
                _bUpdating = false;
            }
        }

        public bool IsPanoramaCategory(string strCategory) {
            // String.StartsWith(string) compares using the current culture. A null category throws
            // NullReferenceException.
            return strCategory.StartsWith(AwamoscaFactory.STR_CATEGORY);
        }

        /// <summary>
        /// Does nothing until RegisterMapLayer has created the extra layer pair.
        /// </summary>
        private void ApplyExtraLayerStyleToMap() {
            if (_pairExtraLayers == null) {
                return;
            }

            var fRadius = AlvoZoNET.GetFactor((int)Enums.PanoramaMode.PanoramaMarkerRadius);
            if (_pairExtraLayers.V2 != null) {
                // The scale hint is the marker diameter: a radius of 0.5 gives a hint of 1.0.
                _pairExtraLayers.V2.MeterScaleHint = fRadius * 2.0f;
            }

            if (_pairExtraLayers.V1 != null) {
                _pairExtraLayers.V1.Enabled = false;
            }

            if (_formMap != null) {
                _formMap.UpdateMap();
            }
        }

        /// <summary>
        /// Without the extra-panoramas connection there is nothing to register. Inside the lock,
        /// layers are built only when the map is ready and either no V2 layer exists yet or bForce
        /// is true.
        /// </summary>
        private void RegisterMapLayer(bool bForce) {
            if (_connExtraPanoramas == null) {
                return;
            }

            lock (this) {
                if (!_formMap.IsMapReady || (_pairExtraLayers != null && _pairExtraLayers.V2 != null && !bForce)) {
                    return;
                }

                var settings = (PanoramaSettings)_settings;
                // The database path is resolved relative to the project file's folder, then the
                // settings' DataPath. If the file is missing, nothing is registered.
                var strPath = Path.Combine(Path.GetDirectoryName(Project.Filename), settings.DataPath, AwamoscaFactory.STR_AWAMOSCA_DB_ZEBRE);
                if (File.Exists(strPath)) {
                    _pairExtraLayers = _formMap.CreateDatabaseLayer(strPath, AwamoscaFactory.STR_AWAMOSCA_TBL_ZEBRE, DockPanel.Text);
                    // The V2 layer's Tag holds this form, and V1 labels features by the number
                    // field.
                    _pairExtraLayers.V2.Tag = this;
                    _pairExtraLayers.V1.LabelColumn = AwamoscaFactory.STR_FLD_NUMBER;

                    // CustomTheme calls GetMapStyle for every feature drawn, so per-feature
                    // styling is decided there.
                    _pairExtraLayers.V2.Theme = new CustomTheme(GetMapStyle);
                    ApplyExtraLayerStyleToMap();
                }
            }
        }

        /// <summary>
        /// Runs as a thread body, taking its path as object. The finally block clears
        /// _threadDbGenerator, which ResetUi checks.
        /// </summary>
        private void PanoramaMetadataProcessingMethod(object objstrPath) {
            var nRet = 0;
            var strPath = (string)objstrPath;
            try {
                if (File.Exists(strPath)) {
                    try {
                        // An old export is removed first. If the delete or the folder creation
                        // below fails, the error is logged and the export is still attempted.
                        File.Delete(strPath);
                    } catch (Exception ex) {
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    }
                }

                try {
                    var strFolder = Path.GetDirectoryName(strPath);
                    if (!Directory.Exists(strFolder)) {
                        Directory.CreateDirectory(strFolder);
                    }
                }
                catch (Exception ex) {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }

                // The export passes 1, meaning projected, only when the target is the fotos
                // database file.
                var bExportProjected = strPath.EndsWith(AwamoscaFactory.STR_AWAMOSCA_DB_FOTOS);
                nRet = AlvoZoNET.SavePanoramaMetadataToSpatialDb(strPath, bExportProjected ? 1 : 0);
                // The path is stored only on Success, and LoadPanoramaPositions returns at once
                // while it is empty.
                if (nRet == (int)Enums.PanoramaDatabaseExportResult.Success) { _strGeneratedPanoramaDbPath = strPath; } else {
                    LogManager.GetLogger(GetType()).Error("Failed to generate scene information DB file");
                }
            }
            catch (Exception) {
                if (Debugger.IsAttached) {
                    Debugger.Break();
                }
            }
            finally {
                _threadDbGenerator = null;
            }

            // A positive result code loads the positions. Whether anything is loaded then depends
            // on the path set above.
            if (nRet > 0) {
                LoadPanoramaPositions(false);
            }
        }

        /// <summary>
        /// Marshals onto the UI thread like UpdateAdjustmentControls, then re-reads the
        /// instant-feedback source and redraws the grid. A data source of another type fails the
        /// cast, and the error is logged.
        /// </summary>
        public void UpdatePanoramaGrid() {
            if (!IsHandleCreated) {
                return;
            }

            if (InvokeRequired) {
                BeginInvoke(new MethodInvoker(UpdatePanoramaGrid));
                return;
            }

            try {
                var source = (XPInstantFeedbackSource)_gridImages.DataSource;
                if (source != null) {
                    source.Refresh();
                    _gridImages.RefreshDataSource();
                }
            } catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex);
            }
        }

        /// <summary>
        /// Works in two phases. Map layers are created under lock A on whatever thread calls. The
        /// connection and grid binding happen on the UI thread, with lock B guarding only creation
        /// of _connPanoramas.
        /// </summary>
        private void LoadPanoramaPositions(bool bReaddMap) {
            if (string.IsNullOrEmpty(_strGeneratedPanoramaDbPath)) {
                return;
            }

            if (!File.Exists(_strGeneratedPanoramaDbPath)) {
                LogManager.GetLogger(GetType()).Error("Could not find panorama positions DB file");
                return;
            }

            lock (_lockLoadPanoramaPositionsA) {
                // Layers are created when none exist, or rebuilt when bReaddMap is true and the
                // map is ready.
                if (_pairLayers == null || (bReaddMap && _formMap.IsMapReady)) {
                    _pairLayers = _formMap.CreateDatabaseLayer(_strGeneratedPanoramaDbPath, AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS, DockPanel.Text);
                    if (_pairLayers != null) {
                        // The V1 layer's style is switched off, so only V2 draws the positions.
                        _pairLayers.V1.Style.Enabled = false;
                        // The visible-column flag is set only by the schema scan further down. On
                        // a first load it is still false here, so the same filter is applied again
                        // after the scan.
                        if (_bPanoramabDbHasVisibleColumn) {
                            var sqliteDataProvider = (SharpMap.Data.Providers.SpatiaLite)_pairLayers.V2.DataSource;
                            // Shows only features with projected model coordinates that are not
                            // hidden, where a NULL Visible counts as shown.
                            sqliteDataProvider.DefinitionQuery =
                                "(EPSG3857X_PointOnModel IS NOT NULL AND EPSG3857Y_PointOnModel IS NOT NULL) AND (Visible IS NULL OR Visible<>0)";
                        }
                    }
                }
            }

            if (!IsHandleCreated) {
                return;
            }

            if (InvokeRequired) {
                // The lambda repeats the whole method on the UI thread, including the layer block
                // under lock A.
                BeginInvoke(new MethodInvoker(() => LoadPanoramaPositions(bReaddMap)));
                return;
            }

            // Becomes true once lock B has been released after opening the connection, so the
            // catch block exits the monitor only if it is still held.
            var bWasLocked = false;
            try {
                Monitor.Enter(_lockLoadPanoramaPositionsB);
                if (_connPanoramas == null) {
                    var sqlite = new SqliteConnectionStringBuilder {
                        DataSource = _strGeneratedPanoramaDbPath
                    };
                    var strConnString = sqlite.ConnectionString;
                    _connPanoramas = SqliteHelper.GetSqliteConnection(strConnString, true);
                    // The lock covers only creating the connection. The schema scan and query
                    // building below run after it is released.
                    Monitor.Exit(_lockLoadPanoramaPositionsB);
                    bWasLocked = true;

                    string strGeometryColumn = null, strFeatureId = null, strFeatureType = null;
                    SqliteHelper.GetGeometryInfo(_connPanoramas, AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS, out strGeometryColumn, out strFeatureId, out strFeatureType);
                    if (string.IsNullOrEmpty(strGeometryColumn)) {
                        // Falls back to the factory's default geometry column name when the table
                        // metadata gives none.
                        strGeometryColumn = AwamoscaFactory.STR_FLD_GEOMETRY;
                    }

                    if (!string.IsNullOrEmpty(strGeometryColumn)) {
                        _bPanoramabDbHasVisibleColumn = false;
                        var strFormat = string.Empty;
                        using (var comm = _connPanoramas.CreateCommand()) {
                            // Reads at most one row, only to learn the column names and their
                            // order.
                            comm.CommandText = $"select * from {AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS} limit 1";
                            using (var reader = comm.ExecuteReader()) {
                                var lstColumns = new List<string>();
                                for (var c = 0; c < reader.FieldCount; ++c) {
                                    lstColumns.Add(reader.GetName(c)); // get column name
                                }

                                // Builds the ';'-joined column values used inside group_concat.
                                // The geometry column is skipped and the visible column only sets
                                // the flag. The first other column starts the list, and the
                                // others, the file name column too, follow it.
                                for (var i = 0; i < lstColumns.Count; ++i) {
                                    // The geometry column is matched case-insensitively, but the
                                    // visible column needs an exact match. With columns A, the
                                    // geometry column, the visible column and B, the format
                                    // becomes A||';'||B.
                                    if (lstColumns[i].ToLower() == strGeometryColumn.ToLower()) {
                                        continue;
                                    }

                                    if (lstColumns[i] == AwamoscaFactory.STR_FLD_VISIBLE) {
                                        _bPanoramabDbHasVisibleColumn = true;
                                    }
                                    else if (string.IsNullOrEmpty(strFormat)) {
                                        strFormat = lstColumns[i];
                                    }
                                    else if (lstColumns[i].Equals(Properties.Resources.strFilename, StringComparison.InvariantCultureIgnoreCase)) {
                                        strFormat = strFormat + "||';'||" + lstColumns[i];
                                    }
                                    else {
                                        strFormat = strFormat + "||';'||" + lstColumns[i];
                                    }
                                }
                            }
                        }

                        // The format stays empty when the table holds only the geometry and
                        // visible columns, and then the grid is not bound.
                        if (!string.IsNullOrEmpty(strFormat)) {
                            var strQuery = string.Empty;
                            if (_bPanoramabDbHasVisibleColumn) {
                                // Each row's columns are joined with ';', and group_concat joins
                                // the rows of one photo id with SQLite's default ',' separator.
                                // Two rows with the same id therefore give one grid row such as
                                // "a1;b1,a2;b2".
                                strQuery = $"select distinct group_concat({strFormat}) AS '{Resources.strCameraPositions}' from {AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS} where {strGeometryColumn} IS NOT NULL and ({AwamoscaFactory.STR_FLD_VISIBLE} IS NULL or {AwamoscaFactory.STR_FLD_VISIBLE}<>0) group by {AwamoscaFactory.STR_FLD_IDFOTOS}";
                                if (_pairLayers != null) {
                                    // Now that the scan has found the visible column, the layer's
                                    // filter is applied for the first load as well.
                                    var sqliteDataProvider = (SharpMap.Data.Providers.SpatiaLite)_pairLayers.V2.DataSource;
                                    sqliteDataProvider.DefinitionQuery =
                                        "(EPSG3857X_PointOnModel IS NOT NULL AND EPSG3857Y_PointOnModel IS NOT NULL) AND (Visible IS NULL OR Visible<>0)";
                                }
                            }
                            else {
                                strQuery = $"select distinct group_concat({strFormat}) AS '{Resources.strCameraPositions}' from {AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS} where {strGeometryColumn} IS NOT NULL group by {AwamoscaFactory.STR_FLD_IDFOTOS}";
                            }

                            var source = SqliteDataBindingHelper.CreateAsyncServerModeQuerySource(_connPanoramas, AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS, strQuery);
                            // Splitting on the same separator gives the column names in the order
                            // their values appear in each ';'-joined text, for example ["A", "B"].
                            _arrImageFields = strFormat.Split(new[] { "||';'||" }, StringSplitOptions.None);
                            _gridImages.DataSource = source;
                            // Raised only after the grid has its new data source.
                            PanoramaMetadataLoaded?.Invoke(this, EventArgs.Empty);
                        }
                        else {
                            LogManager.GetLogger(GetType()).Error("Could not read database");
                        }
                    }
                    else {
                        LogManager.GetLogger(GetType()).Error("Could not determine geometry column");
                    }
                }
                else {
                    // A connection already exists, so the grid is not rebound. It can be rebuilt
                    // only after ResetUi clears _connPanoramas.
                    Monitor.Exit(_lockLoadPanoramaPositionsB);
                    LogManager.GetLogger(GetType()).Error("Failed to generate scene information DB file");
                }
            }
            catch (Exception ex) {
                // An exception thrown before the release at the top would leave lock B held, so it
                // is released here.
                if (!bWasLocked) {
                    Monitor.Exit(_lockLoadPanoramaPositionsB);
                }

                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Rewrites the Visible column from scratch: every photo is shown first, then each active
        /// concealment hides its id range. Photos are hidden only if the database has that column.
        /// </summary>
        public void UpdatePanoramaVisiblity(List<ModelExplorerSettings.VariantWrapper> listVariants) {
            try {
                if (_connPanoramas != null) {
                    if (_bPanoramabDbHasVisibleColumn) {
                        // Both updates run in one transaction. On failure the rollback keeps the
                        // previous visibility, and the grid is refreshed in any case.
                        using (var trans = _connPanoramas.BeginTransaction()) {
                            try {
                                using (var comm = _connPanoramas.CreateCommand()) {
                                    comm.CommandText = $"update {AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS} set {AwamoscaFactory.STR_FLD_VISIBLE}=1";
                                    comm.ExecuteNonQuery();
                                }

                                foreach (var variant in listVariants) {
                                    foreach (var t in variant.Concealments) {
                                        // Inactive concealments hide nothing.
                                        if (!t.Active) {
                                            continue;
                                        }

                                        using (var comm = _connPanoramas.CreateCommand()) {
                                            // The range is inclusive: StartIndex 10 and EndIndex
                                            // 12 hide ids 10, 11 and 12. Ranges from different
                                            // variants may overlap, and a photo stays hidden if
                                            // any of them covers it.
                                            comm.CommandText = $"update {AwamoscaFactory.STR_AWAMOSCA_TBL_FOTOS} set {AwamoscaFactory.STR_FLD_VISIBLE}=0 where {AwamoscaFactory.STR_FLD_IDFOTOS}>={t.StartIndex.ToString()} and {AwamoscaFactory.STR_FLD_IDFOTOS}<={t.EndIndex.ToString()}";
                                            comm.ExecuteNonQuery();
                                        }
                                    }
                                }

                                trans.Commit();
                            }
                            catch (Exception ex) {
                                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                                trans.Rollback();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }

            UpdatePanoramaGrid();
        }
        #endregion

        #region Template methods
        /// <summary>
        /// UpdateSettings runs first, so controls show the engine's state before the panel is
        /// enabled. With no model loaded, the control's Enabled state is left unchanged.
        /// </summary>
        protected override void InitializeUi() {
            try {
                UpdateSettings();
                if (AlvoZoNET.IsModelLoaded() == 1) {
                    Enabled = true;
                    var bPanoramaModeSupported = AlvoZoNET.HasFeature((int)Enums.EngineFeature.PanoramaMode) > 0;
                    _pnlContent.Enabled = bPanoramaModeSupported;

                    // Apply, sharpness and display start disabled and are enabled later, for
                    // example by ApplyPanoramaSettings when shaders are not used.
                    _btnApply.Enabled = false;
                    _trackSharpness.Enabled = false;
                    _grpDisplay.Enabled = false;

                    // If the engine is already showing a panorama image, the entered handler is
                    // called directly, so the form catches up without waiting for the event.
                    if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0) {
                        OnPanoramaModeEntered(AlvoZoNET.GetCurrentPanoramaImageIndex(), 0);
                    }

                    // Engine events, the extra database and the position layers are set up only
                    // when the engine supports panorama mode.
                    if (bPanoramaModeSupported) {
                        AlvoZoNET.PanoramaModePreparing += OnPanoramaModePreparing;
                        AlvoZoNET.PanoramaModeEntered += OnPanoramaModeEntered;
                        AlvoZoNET.PanoramaModeLeft += OnPanoramaModeLeft;
                        InitializeExtraDatabase(true);
                        LoadPanoramaPositions(false);
                        _barItemPanorama.Glyph = Resources.imgLockOpen16;
                        _barItemPanorama.Hint = Resources.strFeatureUnlocked;
                    }
                }
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Undoes InitializeUi: clears texts and grids, removes the engine handlers, stops the
        /// generator thread and closes both connections. Each step has its own guard, so one
        /// failure does not skip the rest.
        /// </summary>
        protected override void ResetUi() {
            try {
                _textIndex.Text = _textTimestamp.Text = _textFilename.Text = string.Empty;
                _btnApply.Enabled = _trackSharpness.Enabled = _grpDisplay.Enabled = false;
                _gridImages.DataSource = null;
                _gridImages.RefreshDataSource();
                _gridExtraImages.DataSource = null;
                _gridExtraImages.RefreshDataSource();

                AlvoZoNET.PanoramaModePreparing -= OnPanoramaModePreparing;
                AlvoZoNET.PanoramaModeEntered -= OnPanoramaModeEntered;
                AlvoZoNET.PanoramaModeLeft -= OnPanoramaModeLeft;

                try {
                    if (_threadDbGenerator != null) {
                        // Thread.Interrupt takes effect only when the thread blocks in a wait,
                        // sleep or join. The field is cleared at once in any case.
                        _threadDbGenerator.Interrupt();
                        _threadDbGenerator = null;
                    }
                }
                catch (Exception) {
                    if (Debugger.IsAttached) {
                        Debugger.Break();
                    }
                }

                try {
                    if (_connPanoramas != null) {
                        // Closing and nulling the connection lets LoadPanoramaPositions open and
                        // bind a new one next time.
                        _connPanoramas.Close();
                        _connPanoramas.Dispose();
                        _connPanoramas = null;
                    }
                }
                catch (Exception) {
                    if (Debugger.IsAttached) {
                        Debugger.Break();
                    }
                }

                try {
                    if (_connExtraPanoramas != null) {
                        _connExtraPanoramas.Close();
                        _connExtraPanoramas.Dispose();
                        _connExtraPanoramas = null;
                    }
                }
                catch (Exception) {
                    if (Debugger.IsAttached) {
                        Debugger.Break();
                    }
                }
            }
            catch (Exception ex) {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally {
                // The finally block runs even after an error. With the path cleared,
                // LoadPanoramaPositions returns at once until a new export succeeds.
                _strGeneratedPanoramaDbPath = null;
                _barItemPanorama.Glyph = Resources.imgLock16;
                _barItemPanorama.Hint = Resources.strFeatureLocked;
                _pnlContent.Enabled = Enabled = false;
                Dirty = false;
            }
        }
        #endregion
    }
}
