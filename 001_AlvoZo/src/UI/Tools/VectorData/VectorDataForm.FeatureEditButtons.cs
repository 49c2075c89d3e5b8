/*
 * Event handlers for the vector data tool window's toolbar buttons and its screenshot notification
 * bar. Each handler reads its target from a control's Tag (a LayerWrapper, FeatureWrapper or
 * FeatureOptionWrapper) and looks up that layer's database connection in _dicDbConnections. It
 * uses VectorLayerTools for the database work, then passes the feature Id and the index from
 * GetFeatureLayerIndex to AlvoZoNET, and refreshes the grid or map form. The editing handlers pass
 * a license check, then set _bActive, _bEditing, _iEditingMode and _featureEditing before calling
 * AlvoZoNET, and clear those flags again if the call throws. Each handler that catches errors logs
 * them through log4net and shows them in a TemplateMessageBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GeoAPI.CoordinateSystems.Transformations;
using GeoAPI.Features;
using GeoAPI.Geometries;
using log4net;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using NetTopologySuite.Operation.Distance;
using NetTopologySuite.Utilities;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using SharpMap.Styles;
using Shared.Geo;
using Shared.UI.Forms;
using SharpMap.Converters.WellKnownBinary;




namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    ///     Class representing the tool window of the vector data.
    /// </summary>
    public partial class VectorDataForm : TemplateToolControl
    {
        #region Event Handlers

        /// <summary>
        ///     Event handler. Called by the screenshot notification bar when the rec button was clicked.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnScreenshotToolbarRecordBtnClick(System.Object,System.EventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnScreenshotToolbarRecordBtnClick(object sender, EventArgs e)
        {
            // The finally block re-enables the data grid and both the layer and feature bars on
            // every path. It runs whether the capture succeeds, the database write fails or the
            // message box throws, so the window is never left locked after this button.
            try
            {
                // The notification bar is cleared before GetScreenshot is called, so the capture
                // is taken only after the bar has been removed.
                CalleToControl.NotificationBar = null;
                var imgData = ScreenshotHelper.GetScreenshot();
                // The bar's Tag carries the target: the layer, the feature and the field that will
                // take the image. If the Tag holds another type, the cast throws
                // InvalidCastException, which the catch below logs and shows.
                var lscreenshotAttribute = (FeatureOptionWrapper) _notificationBarScreenshot.Tag;
                // The image bytes are written into the field named by the wrapper, using the
                // connection stored for the wrapper's layer. The feature Id goes through
                // Convert.ToInt64, so an Id that cannot be converted throws into the catch. A
                // layer with no entry in the dictionary throws KeyNotFoundException in the same
                // way.
                VectorLayerTools.UpdateBinaryAttribute(_dicDbConnections[lscreenshotAttribute.Layer],
                    lscreenshotAttribute.Feature,
                    lscreenshotAttribute.Field.Name, imgData, Convert.ToInt64(lscreenshotAttribute.Feature.Id));
                // The grid is rebuilt after the write, so the stored binary value is visible in
                // the table.
                UpdateDataGrid();

                // The success dialog is shown only when the user setting asks for it. When the
                // setting is off, a successful capture gives no visible confirmation beyond the
                // refreshed grid.
                if (AlvoZoSettings.GetInstance().ShowScreenshotDoneConfirmation)
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strScreenshotFinished,
                        SystemIcons.Information, MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged before the dialog is shown, so the log keeps the
                // stack trace even if the user dismisses the dialog.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _gridData.Enabled = true;
                EnableBar(_barLayers, true);
                EnableBar(_barFeatures, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the screenshot notification bar when the stop button was clicked.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnScreenshotToolbarStopBtnClick(System.Object,System.EventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnScreenshotToolbarStopBtnClick(object sender, EventArgs e)
        {
            // The stop button only removes the notification bar: nothing is captured and nothing
            // is written to the database.
            try
            {
                CalleToControl.NotificationBar = null;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // These are the same three re-enable calls as in the record handler, so both ways
                // of leaving the screenshot bar restore the grid and the toolbars.
                _gridData.Enabled = true;
                EnableBar(_barLayers, true);
                EnableBar(_barFeatures, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Refresh layer' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnLayerRefreshBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnLayerRefreshBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The layer label's Tag holds the layer the menu was opened for.
                // GetFeatureLayerIndex converts it into the index that AlvoZoNET expects.
                var lLayer = (LayerWrapper) _barLblLayer.Tag;
                var iLayerIndex = GetFeatureLayerIndex(lLayer);
                // The whole feature layer is reloaded under the shared features layer title,
                // unlike the per-Id UpdateFeatures calls in the feature handlers.
                AlvoZoNET.UpdateFeatureLayer(iLayerIndex, Resources.strFeaturesLayerTitle, 0);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Layer Menu' bar before it gets opened.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnLayerMenuBeforePopup(System.Object,System.ComponentModel.CancelEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnLayerMenuBeforePopup(object sender, CancelEventArgs e)
        {
            // This runs before the menu pops up, so its caption and icon always match whichever
            // layer is currently in the label's Tag. Unlike the other handlers here, it has no
            // try/catch.
            var lLayer = (LayerWrapper) _barLblLayer.Tag;
            _barLblLayer.Caption = lLayer.Title;
            // A layer Type of 0 selects the database icon, and any other value selects the web
            // icon. For example, Type 0 shows imgLayerDatabase16, while Type 1 or 2 shows
            // imgLayerWeb16.
            _barLblLayer.Glyph = lLayer.Type == 0 ? Resources.imgLayerDatabase16 : Resources.imgLayerWeb16;
        }

        /// <summary>
        ///     Event handler. Called by the 'Feature visible' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureVisibleBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureVisibleBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The feature label's Tag holds the feature the feature menu acts on.
                var lFeature = (FeatureWrapper) _barLblFeature.Tag;
                // A feature whose layer has no stored connection is ignored without any message,
                // because both the read and the write below need that connection.
                if (_dicDbConnections.ContainsKey(lFeature.Layer))
                {
                    //Get visible status
                    var bVisible = VectorLayerTools.IsFeatureVisible(_dicDbConnections[lFeature.Layer], lFeature);
                    //Toggle visible status
                    VectorLayerTools.SetFeatureVisible(_dicDbConnections[lFeature.Layer], lFeature, !bVisible);
                    //Update AlvoZo
                    var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                    // Only this one feature Id is sent for update, then a render is requested so
                    // the 3D view shows the toggled visibility.
                    AlvoZoNET.UpdateFeatures(iLayerIndex, Resources.strFeaturesLayerTitle,
                        new[] {lFeature.Id});
                    AlvoZoNET.RequestRender();

                    // The map form is optional. It is redrawn only when one is open.
                    if (_formMap != null)
                    {
                        _formMap.UpdateMap();
                    }

                    //Update grid
                    if (IsHandleCreated && _barComboFeaturesLayer.EditValue == lFeature.Layer)
                    {
                        // The grid's id column is the layer's IdAttribute when that is set, and
                        // otherwise the default name. For example, a layer with IdAttribute "gid"
                        // searches the "gid" column, and a layer with an empty IdAttribute falls
                        // back to DEFAULT_ID_ATTRIBUTE_NAME.
                        var lIdColumnName = !string.IsNullOrEmpty(lFeature.Layer.IdAttribute)
                            ? lFeature.Layer.IdAttribute
                            : VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME;
                        // The column is checked first because the grid may not contain an id
                        // column for this layer, and in that case the row refresh is skipped.
                        if (_gvData.Columns.ColumnByFieldName(lIdColumnName) != null)
                        {
                            var column = _gvData.Columns[lIdColumnName];
                            // The search starts at row 0 and matches the feature Id against the
                            // column's display text. A negative handle means no row matched, so no
                            // row is reloaded.
                            var rh = _gvData.LocateByDisplayText(0, column, lFeature.Id);
                            if (rh >= 0)
                            {
                                // The matched row is reloaded from its persistent object and then
                                // repainted, so the grid cell reflects the new visibility without
                                // rebuilding the whole grid.
                                var rowObject = (SqliteDataBindingHelper.BasePersistentClass) _gvData.GetRow(rh);
                                rowObject.Reload();
                                _gvData.RefreshRow(rh);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Feature coordinates' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureCoordinatesBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureCoordinatesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // With no feature in the Tag, the button does nothing.
                var lFeature = (FeatureWrapper) _barLblFeature.Tag;
                if (lFeature != null)
                {
                    var iSrid = 0;
                    // The geometry is read from the layer's database. A null result shows no
                    // dialog at all.
                    var lGeometry = VectorLayerTools.FetchGeometry(_dicDbConnections[lFeature.Layer], lFeature,
                        out iSrid);
                    if (lGeometry != null)
                    {
                        // AsText produces the geometry's Well-Known Text, so the dialog shows
                        // every vertex coordinate in WKT form, for example POINT (10 20).
                        TemplateMessageBox.Show(this, Resources.strCoordinates, lGeometry.AsText(),
                            Resources.icoFeature, MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Edit Feature Attributes' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureAttributesBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureAttributesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Editing needs the "Tools.Editing" license feature. Without it, the handler returns
            // before any state changes.
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            try
            {
                var lFeature = (FeatureWrapper) _barLblFeature.Tag;

                // The Id is narrowed to Int32 for FocusFeatureRow, so an Id beyond the int range
                // throws OverflowException into the catch. The edit form opens only when the row
                // is found and focused, using the layer name and absolute source to pick the row.
                if (lFeature != null && FocusFeatureRow(Convert.ToInt32(lFeature.Id), lFeature.Layer.Name,
                    lFeature.Layer.SourceAbs))
                {
                    // ShowEditForm edits the focused row, which is why FocusFeatureRow must
                    // succeed first.
                    _gvData.ShowEditForm();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Continue feature' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureContinueBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureContinueBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            try
            {
                // The pattern match skips the whole action when the Tag is null or holds another
                // type.
                if (_barLblFeature.Tag is FeatureWrapper lFeature)
                {
                    // The flags are set before the inner try, so its catch can clear _bActive,
                    // _bEditing and _featureEditing if starting the edit fails. _iEditingMode is
                    // left as set.
                    _bActive = true;
                    _bEditing = true;
                    // Mode -1 marks "continue feature". The other handlers use 0 to move points, 1
                    // for orientation, 2 for segments and 3 for split.
                    _iEditingMode = -1;
                    try
                    {
                        var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                        // The feature is recorded as the one being edited before AlvoZoNET is told
                        // to continue it.
                        _featureEditing = lFeature;

                        //Apply camera settings for measurements (if any)
                        ApplyMeasurementCategorySettings();

                        // The feature type is fixed at 100 here instead of being read with
                        // GetFeatureType as in the other edit handlers.
                        var iFeatureType = 100;
                        // The layer's measurement category name is passed along with the feature
                        // Id, so the continued feature keeps its category.
                        AlvoZoNET.ContinueFeature(iLayerIndex, Resources.strFeaturesLayerTitle, lFeature.Id, lFeature.Layer.MeasurementCategoryProperties.Name, iFeatureType);
                    }
                    catch (Exception ex)
                    {
                        // The inner catch undoes the flags set above and reports the error. The
                        // outer catch only sees errors raised outside this block.
                        _bActive = false;
                        _bEditing = false;
                        _featureEditing = null;
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Move Feature Points' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureMovePointsBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureMovePointsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            try
            {
                if (_barLblFeature.Tag is FeatureWrapper lFeature)
                {
                    _bActive = true;
                    _bEditing = true;
                    _iEditingMode = 0;
                    try
                    {
                        var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                        _featureEditing = lFeature;

                        //Apply camera settings for measurements (if any)
                        ApplyMeasurementCategorySettings();
                        // The stored feature type is read from the layer's database.
                        var iFeatureType = VectorLayerTools.GetFeatureType(_dicDbConnections[lFeature.Layer], lFeature);
                        // A negative or 100 type is replaced by one derived from the geometry:
                        // Point becomes 8, LineString 5 and Polygon 2. For example, a stored -1 on
                        // a LineString becomes 5. Other geometry types keep the stored value. A
                        // null geometry throws here, and the inner catch then resets the editing
                        // state.
                        if (iFeatureType < 0 || iFeatureType == 100)
                        {
                            // The SRID output is discarded with out _, because only the geometry
                            // type is needed.
                            var lGeometry = VectorLayerTools.FetchGeometry(_dicDbConnections[lFeature.Layer], lFeature, out _);
                            switch (lGeometry.OgcGeometryType)
                            {
                                case OgcGeometryType.Point:
                                    iFeatureType = 8;
                                    break;
                                case OgcGeometryType.LineString:
                                    iFeatureType = 5;
                                    break;
                                case OgcGeometryType.Polygon:
                                    iFeatureType = 2;
                                    break;
                            }
                        }
                        // The sixth argument, 0, is the same value as _iEditingMode for this
                        // handler. The three float arguments are passed as zero.
                        var iResult = AlvoZoNET.EditFeature(iLayerIndex, Resources.strFeaturesLayerTitle, lFeature.Id, lFeature.Layer.MeasurementCategoryProperties.Name, iFeatureType, 0, 0.0f, 0.0f, 0.0f);

                        // A result of zero or less shows the "not editable" warning. The editing
                        // flags set above are not cleared on this path.
                        if (iResult <= 0)
                        {
                            TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strFeatureNotEditable, SystemIcons.Warning, MessageBoxButtons.OK);
                        }
                    }
                    catch (Exception ex)
                    {
                        _bActive = false;
                        _bEditing = false;
                        _featureEditing = null;
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Move Feature Orientation' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureEditOrientationBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureEditOrientationBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            try
            {
                if (_barLblFeature.Tag is FeatureWrapper lFeature)
                {
                    _bActive = true;
                    _bEditing = true;
                    _iEditingMode = 1;
                    try
                    {
                        var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                        _featureEditing = lFeature;

                        //Apply camera settings for measurements (if any)
                        ApplyMeasurementCategorySettings();
                        // Unlike the move-points handler, the stored type is passed on as is, with
                        // no geometry-based fallback for negative or 100 values.
                        var iFeatureType = VectorLayerTools.GetFeatureType(_dicDbConnections[lFeature.Layer], lFeature);
                        // The sixth argument, 1, is the same value as _iEditingMode for this
                        // handler.
                        var iResult = AlvoZoNET.EditFeature(iLayerIndex, Resources.strFeaturesLayerTitle, lFeature.Id, lFeature.Layer.MeasurementCategoryProperties.Name, iFeatureType, 1, 0.0f, 0.0f, 0.0f);

                        // Zero or less means AlvoZoNET did not accept the edit, so the warning is
                        // shown. The editing flags set above stay as they are.
                        if (iResult <= 0)
                        {
                            TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strFeatureNotEditable, SystemIcons.Warning, MessageBoxButtons.OK);
                        }
                    }
                    catch (Exception ex)
                    {
                        _bActive = false;
                        _bEditing = false;
                        _featureEditing = null;
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Edit Feature Segments' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureEditSegmentsBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureEditSegmentsBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            try
            {
                if (_barLblFeature.Tag is FeatureWrapper lFeature)
                {
                    _bActive = true;
                    _bEditing = true;
                    _iEditingMode = 2;
                    try
                    {
                        var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                        _featureEditing = lFeature;

                        //Apply camera settings for measurements (if any)
                        ApplyMeasurementCategorySettings();
                        // As in the orientation handler, the stored type is passed on without any
                        // geometry-based fallback.
                        var iFeatureType = VectorLayerTools.GetFeatureType(_dicDbConnections[lFeature.Layer], lFeature);
                        // The sixth argument, 2, is the same value as _iEditingMode for this
                        // handler.
                        var iResult = AlvoZoNET.EditFeature(iLayerIndex, Resources.strFeaturesLayerTitle, lFeature.Id, lFeature.Layer.MeasurementCategoryProperties.Name, iFeatureType, 2, 0.0f, 0.0f, 0.0f);

                        // A result of zero or less shows the same "not editable" warning as the
                        // other edit modes.
                        if (iResult <= 0)
                        {
                            TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strFeatureNotEditable, SystemIcons.Warning, MessageBoxButtons.OK);
                        }
                    }
                    catch (Exception ex)
                    {
                        _bActive = false;
                        _bEditing = false;
                        _featureEditing = null;
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Split feature' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureSplitBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureSplitBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            try
            {
                if (_barLblFeature.Tag is FeatureWrapper lFeature)
                {
                    // Split sets _bActive and mode 3 but not _bEditing. Its catch resets only the
                    // two fields it set, plus _featureEditing.
                    _bActive = true;
                    _iEditingMode = 3;
                    // _featureEditing is set before the try here, unlike the other edit handlers,
                    // so it is already assigned when the measurement starts.
                    _featureEditing = lFeature;
                    try
                    {
                        var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);

                        //Apply camera settings for measurements (if any)
                        ApplyMeasurementCategorySettings();

                        // The mode is set first, then a measurement is started on the features
                        // layer. The measurement that follows is what supplies the split input.
                        AlvoZoNET.SetMode(85, 0);
                        AlvoZoNET.StartMeasurement(0, Resources.strFeaturesLayerTitle, 0.0f);
                    }
                    catch (Exception ex)
                    {
                        _bActive = false;
                        _featureEditing = null;
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Untouch Feature' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureUntouchBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureUntouchBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (_barLblFeature.Tag is FeatureWrapper lFeature)
                {
                    // The indexer throws KeyNotFoundException when the layer has no entry, and the
                    // catch reports it. A stored null connection skips the action.
                    DbConnection conn = _dicDbConnections[lFeature.Layer];
                    if (conn != null)
                    {
                        // The feature is untouched in the database by layer and Id, and then only
                        // that Id is sent to AlvoZoNET for update.
                        VectorLayerTools.UntouchFeature(conn, lFeature.Layer, lFeature.Id);
                        var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                        AlvoZoNET.UpdateFeatures(iLayerIndex, Resources.strFeaturesLayerTitle, new[] {lFeature.Id});

                        // The row refreshed is whichever row is focused, not a row located by Id.
                        // A negative handle, meaning no data row is focused, skips the refresh.
                        if (_gvData.FocusedRowHandle >= 0)
                        {
                            // The focused row is reloaded from its persistent object and then
                            // repainted, so it shows the untouched state.
                            var rowObject = (SqliteDataBindingHelper.BasePersistentClass) _gvData.GetRow(_gvData.FocusedRowHandle);
                            rowObject.Reload();
                            _gvData.RefreshRow(_gvData.FocusedRowHandle);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        ///     Event handler. Called by the 'Remove Feature' bar.
        /// </summary>
        ///
        /// <param name="sender">Source of the event. </param>
        /// <param name="e">   Event information. </param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "AlvoZo.UI.Tools.VectorData.VectorDataForm.#OnFeatureRemoveBtnClick(System.Object,DevExpress.XtraBars.ItemClickEventArgs)", Justification = "Exception logging and tooltips do not need localization.")]
        private void OnFeatureRemoveBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The license check runs before the confirmation, so an unlicensed user is never asked
            // whether to delete.
            if (!Program.LicenseClient.CheckFeature("Tools.Editing", true))
            {
                return;
            }

            // Only a Yes answer continues. Any other result leaves the feature untouched.
            var res = TemplateMessageBox.ShowDialog(this, Resources.strDeleteObjectTitle, Resources.strDeleteObjectQuestion,
                SystemIcons.Question, MessageBoxButtons.YesNo);
            if (res == DialogResult.Yes)
            {
                try
                {
                    if (_barLblFeature.Tag is FeatureWrapper lFeature)
                    {
                        var conn = _dicDbConnections[lFeature.Layer];
                        if (conn != null)
                        {
                            var iSrid = 0;
                            // The geometry and attributes are fetched before the delete because
                            // the backup must hold the feature's content as it was.
                            var lGeometry = VectorLayerTools.FetchGeometry(conn, lFeature, out iSrid);
                            var lAttributes = VectorLayerTools.FetchAttributes(conn, lFeature);
                            // The backup is stored on the wrapper itself, which then goes onto the
                            // undo stack. The first argument is null, and the list holds just this
                            // one feature.
                            lFeature.Backup = new Feature(lGeometry, lAttributes);
                            _stackUndo.Push(new FeatureUndoWrapper(null, new List<FeatureWrapper> {lFeature}));
                            // The delete runs only after the undo entry has been pushed, so a
                            // delete that throws still leaves that entry on the stack.
                            VectorLayerTools.DeleteFeature(conn, lFeature);
                            // EditValue is an object, so this comparison is by reference. The grid
                            // is rebuilt only when the deleted feature's layer is the same
                            // instance as the layer the grid shows.
                            if (lFeature.Layer == _barComboFeaturesLayer.EditValue)
                            {
                                UpdateDataGrid();
                            }
                            // The renderer is updated for the deleted Id after the database
                            // delete, then a render is requested and the map form, if open, is
                            // redrawn.
                            var iLayerIndex = GetFeatureLayerIndex(lFeature.Layer);
                            AlvoZoNET.UpdateFeatures(iLayerIndex, Resources.strFeaturesLayerTitle, new[] {lFeature.Id});
                            AlvoZoNET.RequestRender();

                            if (_formMap != null)
                            {
                                _formMap.UpdateMap();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure at any step is logged and shown. Steps already done, such as the
                    // undo push or the delete itself, are not rolled back.
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
                }
            }
        }
        #endregion
    }
}
