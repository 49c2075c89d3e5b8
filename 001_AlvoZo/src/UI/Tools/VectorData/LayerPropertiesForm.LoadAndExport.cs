/*
 * Fills the layer properties dialog from the native feature layer calls on AlvoZoNET and from the
 * layer wrapper, keeps the min and max visibility scales ordered, stores chosen symbol images, and
 * exports the layer's SQLite database to Excel or shapefiles. While the load runs, _bUpdating is
 * true so that the value-changed handlers ignore the control writes made by loading. The export
 * and cleanup handlers disable their buttons, show the wait form and start _threadProcessing. The
 * export worker reports through OnExportFinished, which moves back to the UI thread, re-enables
 * the buttons and closes the wait form. Exports read through _connDb, which the load opens only
 * for the database layer type.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.Core;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using log4net;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.Properties;
using AlvoZo.NET;
using static AlvoZo.XML.Tools.VectorDataSettings;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// This class implements a layer properties form.
    /// </summary>
    public partial class LayerPropertiesForm : TemplateDialogForm
    {
        #region Private methods

        #region Form methods

        /// <summary>
        /// Handler which is called when the from is loaded.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Set before any control is written, so that handlers such as OnMinScaleValueChanged
            // return early instead of clamping values or marking the form dirty while it is being
            // filled.
            _bUpdating = true;
            try
            {
                // Loading runs only when a model is loaded and the layer index is below the
                // category's layer count. Otherwise every control keeps its designer default and
                // no database connection is opened.
                if (AlvoZoNET.IsModelLoaded() > 0 && AlvoZoNET.GetFeatureLayerCount(_strCategoryName) > _iLayerIndex)
                {
                    // Get style, symbol, source and color
                    StringBuilder sbValue = new StringBuilder(512);
                    _textCaption.Text = _wrapper.Title;
                    _checkGeometryVisible.Checked = AlvoZoNET.IsFeatureLayerGeometryVisible(_iLayerIndex, _strCategoryName) > 0;
                    _checkLabelsVisible.Checked = AlvoZoNET.AreFeatureLayerLabelsVisible(_iLayerIndex, _strCategoryName) > 0;
                    _checkLabelsVisible2D.Checked = _wrapper.LabelsVisible2D;
                    _checkMeasureVisible.Checked = AlvoZoNET.IsFeatureLayerMeasureVisible(_iLayerIndex, _strCategoryName) > 0;
                    _checkTooltipVisible.Checked = AlvoZoNET.IsFeatureLayerToolTipVisible(_iLayerIndex, _strCategoryName) > 0;
                    _checkMapVisible.Checked = _wrapper.Visible2D;
                    _checkMapTooltip.Checked = _wrapper.TooltipVisible2D;
                    _checkTooltipVisible.Checked = _wrapper.TooltipVisible;
                    // If the wrapper value lies outside the control's allowed range, assigning it
                    // can throw. The catch below then logs the error, and the remaining controls
                    // stay unfilled.
                    _udMinScale.Value = Convert.ToDecimal(_wrapper.MinVisible);
                    _udMaxScale.Value = Convert.ToDecimal(_wrapper.MaxVisible);
                    // The scale range only applies to the 2D map, so its labels and spinners are
                    // editable only while 2D visibility is on.
                    _lblMinScale.Enabled = _lblMaxScale.Enabled = _udMinScale.Enabled = _udMaxScale.Enabled = _wrapper.Visible2D;
                    _checkSelectable.Checked = AlvoZoNET.IsFeatureLayerSelectable(_iLayerIndex, _strCategoryName) > 0;
                    _ceColor.Color = Color.FromArgb(_wrapper.ColorAlpha, _wrapper.ColorRed, _wrapper.ColorGreen, _wrapper.ColorBlue);
                    // Get scale
                    float fScale = AlvoZoNET.GetFeatureLayerScale(_iLayerIndex, _strCategoryName);
                    // The native layer scale is shown in _spinScale, and the same local is then
                    // reused for the wrapper's map scale.
                    _spinScale.Value = (decimal)fScale;
                    fScale = _wrapper.MapScale;
                    _spinMapScale.Value = (decimal)fScale;
                    _udOffset.Value = Convert.ToDecimal(AlvoZoNET.GetFeatureLayerHeightOffset(_iLayerIndex, _strCategoryName));
                    _checkOffsetRelativeToTerrain.Checked = AlvoZoNET.IsFeatureLayerOffsetRelativeToTerrain(_iLayerIndex, _strCategoryName) > 0;
                    _checkPanoramaHeightOnly.Checked = AlvoZoNET.IsFeatureLayerOffsetRelativeToPanoramaOnly(_iLayerIndex, _strCategoryName) > 0;
                    _checkCreatePlanarFeatures.Checked = AlvoZoNET.GetFeatureLayerCreatePlanarFeatures(_iLayerIndex, _strCategoryName) > 0;
                    // The panorama-only and planar-feature options depend on the terrain-relative
                    // offset, so they are enabled only while that box is checked.
                    _checkPanoramaHeightOnly.Enabled = _checkCreatePlanarFeatures.Enabled = _checkOffsetRelativeToTerrain.Checked;
                    // The third argument picks which style group is read: 0 feeds the point
                    // radios, 1 the line radios and 2 the polygon radios. A returned value that
                    // matches none of the listed numbers leaves every radio in that group
                    // unchecked.
                    _radioPointCircle.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 0) == 1);
                    _radioPointSphere.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 0) == 0);
                    _radioPointSymbol.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 0) == 2);
                    // The native call writes the symbol path into the 512-capacity builder. A
                    // positive result means a symbol is set, and only then is the preview image
                    // loaded.
                    if (AlvoZoNET.GetFeatureLayerSymbol(_iLayerIndex, _strCategoryName, sbValue) > 0)
                    {
                        SetSymbolImage(sbValue.ToString());
                    }
                    _radioLineSimpleQuad.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 1) == 0);
                    _radioLineSegmentedQuad.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 1) == 1);
                    _radioLineSimplePlane.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 1) == 2);
                    _radioLineSegmentedPlane.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 1) == 3);
                    _radioLineSimpleWall.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 1) == 4);
                    _radioLineSegmentedWall.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 1) == 5);
                    _radioPolygonSimple.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 2) == 0);
                    _radioPolygonBordered.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 2) == 1);
                    _radioPolygonFrame.Checked = (AlvoZoNET.GetFeatureLayerStyle(_iLayerIndex, _strCategoryName, 2) == 2);
                    // Setup layer type and some related UI controls
                    switch (_wrapper.Type)
                    {
                        // For this layer type the source is a database file, whose path is read
                        // from the native layer and opened as an SQLite connection. The export tab
                        // and the cleanup button need that connection.
                        case (int)VectorLayerSettings.LayerType.Shapefile:
                            {
                                _textType.Text = Resources.strDatabase;
                                StringBuilder sbSource = new StringBuilder(512);
                                AlvoZoNET.GetFeatureLayerSource(_iLayerIndex, _strCategoryName, sbSource);
                                string strPath = sbSource.ToString();
                                // Create connection string
                                SqliteConnectionStringBuilder strbConn = new SqliteConnectionStringBuilder() { DataSource = strPath };
                                // The builder puts the raw path into the DataSource key and quotes
                                // it when needed, so a path that contains spaces or semicolons
                                // still yields a valid connection string.
                                string sConnectionString = strbConn.ConnectionString;
                                _connDb = SqliteHelper.GetSqliteConnection(sConnectionString, true);
                                _comboIdAttribute.Enabled = false;
                                _btnCleanup.Enabled = true;
                            }
                            break;
                        // This type has no local database connection, so the export tab is removed
                        // and cleanup is disabled. For a type matched by neither case, the type
                        // text and _connDb are left untouched.
                        case (int)VectorLayerSettings.LayerType.Custom:
                            {
                                _textType.Text = Resources.strWfs;
                                _ctrlTabs.TabPages.Remove(_tabExport);
                                _btnCleanup.Enabled = false;
                            }
                            break;
                    }
                    _textUri.Text = _wrapper.Source;
                    // Runs after the layer type is known, because attribute handling may depend on
                    // the connection opened above.
                    UpdateLayerAttributes();
                    // Editing and mapping settings exist only on LayerWrapper. Any other wrapper
                    // loses the mapping tab instead.
                    if (_wrapper is LayerWrapper)
                    {
                        LayerWrapper layerWrapper = (LayerWrapper)_wrapper;
                        // Editing
                        _checkInputRequest.IsOn = layerWrapper.NewObjectCaptionInputRequest;
                        _spinOffsetPointOffset.Value = Convert.ToDecimal(layerWrapper.OffsetPointOffset);
                        _spinMinimumObjectRadius.Value = Convert.ToDecimal(layerWrapper.MinObjectRadius);
                        _spinMaximumObjectRadius.Value = Convert.ToDecimal(layerWrapper.MaxObjectRadius);
                        _ctrlCustomizer.MeasurementCategory = layerWrapper.MeasurementCategoryProperties;
                        _checkShowPlaneMarker.IsOn = layerWrapper.ShowPlaneMarker;
                        _udPlaneMarkerRadius.Value = Convert.ToDecimal(layerWrapper.PlaneMarkerRadius);
                        _checkSnapToLineCenter.IsOn = layerWrapper.SnapToLineCenter;

                        // The list is cleared first, so that a repeated load does not duplicate
                        // entries. Each feature type code is then added in a fixed display order
                        // and checked when the wrapper's allowed list contains it.
                        _clbFeatureTypes.Items.Clear();
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(8), layerWrapper.AllowedFeatureTypes.Contains(8));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(9), layerWrapper.AllowedFeatureTypes.Contains(9));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(10), layerWrapper.AllowedFeatureTypes.Contains(10));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(12), layerWrapper.AllowedFeatureTypes.Contains(12));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(6), layerWrapper.AllowedFeatureTypes.Contains(6));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(5), layerWrapper.AllowedFeatureTypes.Contains(5));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(2), layerWrapper.AllowedFeatureTypes.Contains(2));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(14), layerWrapper.AllowedFeatureTypes.Contains(14));
                        _clbFeatureTypes.Items.Add(new FeatureTypeWrapper(13), layerWrapper.AllowedFeatureTypes.Contains(13));
                    }
                    else
                    {
                        _ctrlTabs.TabPages.Remove(_tabMapping);
                    }
                    // Color mappings are refreshed last, after the wrapper-specific tabs have been
                    // set up.
                    UpdateColorMappings();
                }
            }
            catch (Exception ex)
            {
                // Any failure aborts the rest of the load. It is logged and then shown to the
                // user, and the finally block still clears the updating flag.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
            finally
            {
                // Resetting the flag in finally guarantees that user edits are handled again even
                // after a failed load.
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Handler which is called when the min scale value has changed.
        /// </summary>
        private void OnMinScaleValueChanged(object sender, EventArgs e)
        {
            // Skips writes made by OnFormLoad, so loading never changes the wrapper or marks the
            // form dirty.
            if (_bUpdating) return;
            try
            {
                // Make sure min value is not bigger than max
                if (_udMinScale.Value > _udMaxScale.Value) _udMinScale.Value = _udMaxScale.Value;
                // Clamping keeps the minimum at or below the maximum. For example, min 5000 with
                // max 1000 becomes min 1000. Assigning Value can raise this handler again, and
                // that re-entry sees equal values and only rewrites the same wrapper value.
                float fValue = Convert.ToSingle(_udMinScale.Value);
                // The wrapper is updated at once rather than when the dialog closes. _bDirty
                // records that a save is needed.
                _wrapper.MinVisible = fValue;
                // Mark this form as dirty
                _bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Handler which is called when the max scale value has changed.
        /// </summary>
        private void OnMaxScaleValueChanged(object sender, EventArgs e)
        {
            // Mirror of the min handler. For example, max 500 with min 2000 becomes max 2000, so
            // the range can never be inverted.
            if (_bUpdating) return;
            try
            {
                // Make sure max value is not smaller than min
                if (_udMaxScale.Value < _udMinScale.Value) _udMaxScale.Value = _udMinScale.Value;
                float fValue = Convert.ToSingle(_udMaxScale.Value);
                // Stored straight into the wrapper as float, with the dirty flag set below.
                _wrapper.MaxVisible = fValue;
                // Mark this form as dirty
                _bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Handler which is called when an export type checkbox is checked.
        /// </summary>
        private void OnExportTypeCheckedChanged(object sender, EventArgs e)
        {
            // Each path box and its browse button are enabled only while the matching geometry
            // export checkbox is checked. This matches the validation in OnShapeExportBtnClick,
            // which only requires paths for checked types.
            _textPointExportPath.Enabled = _btnBrowsePoints.Enabled = _checkExportPoints.Checked;
            _textLineExportPath.Enabled = _btnBrowseLines.Enabled = _checkExportLines.Checked;
            _textPolygonExportPath.Enabled = _btnBrowsePolygons.Enabled = _checkExportPolygons.Checked;
        }

        /// <summary>
        /// Handler which is called when the cleanup button is clicked.
        /// </summary>
        private void OnCleanupBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Disabled first, so that a second click cannot start another cleanup while one is
                // running.
                _btnCleanup.Enabled = false;
                // Show wait form
                _mgrSplash.ShowWaitForm();
                _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
                _mgrSplash.SetWaitFormDescription(Resources.strLoading);
                // Start background thread and do cleanup
                _threadProcessing = new System.Threading.Thread(CleanupMethod);
                // The cleanup work runs on a separate thread so that the UI stays responsive while
                // the wait form is shown.
                _threadProcessing.Start();
            }
            catch (Exception ex)
            {
                // If showing the wait form or starting the thread fails, the exception goes to the
                // cleanup completion path.
                OnCleanupFinished(ex);
            }
        }

        /// <summary>
        /// Handler which is called when the symbol image is clicked.
        /// </summary>
        private void OnSymbolImageClick(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms a symbol with OK.
            SymbolChooserForm frmChooser = new SymbolChooserForm();
            if (frmChooser.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    using (Stream symbol = frmChooser.Symbol)
                    {
                        // Calculate md5 hash, so the file will only be stored once
                        string strMd5 = CoreTools.GetMD5HashAsString(symbol);
                        // Jump back to start of data
                        symbol.Position = 0;
                        // Get path and build up file destination
                        string strPath = System.IO.Path.Combine(VectorLayerTools.GetSymbolPath(), strMd5);
                        // Save stream to disk
                        using (FileStream fs = new FileStream(strPath, FileMode.Create, FileAccess.Write))
                        {
                            // Copying only works because the stream position was reset after
                            // hashing. Hashing reads to the end, so without the reset the stored
                            // file would be empty. This requires a seekable stream.
                            CoreTools.CopyStream(symbol, fs);
                        }
                        // Set the symbol path
                        AlvoZoNET.SetFeatureLayerSymbol(_iLayerIndex, _strCategoryName, strPath);
                        // Update viewer loading the new one
                        SetSymbolImage(strPath);
                        // Save it
                        _wrapper.Symbol = System.IO.Path.GetFileName(strPath);
                        // Mark this form as dirty
                        _bDirty = true;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                }
            }
        }

        /// <summary>
        /// Handler which is called when the excel file export browse button was clicked.
        /// </summary>
        private void OnBrowseExcelExportBtnClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog { Filter = Resources.strXlsFileFilter };
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the path is recorded here. The export itself starts from
                    // OnExcelExportBtnClick.
                    _textExcelFilename.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Handler which is called when the shape file export browse button was clicked.
        /// </summary>
        private void OnBrowseShapeExportBtnClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog { Filter = Resources.strShapeFileFilter };
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // One handler serves all three browse buttons. The sender decides which
                    // geometry path box receives the chosen file, and any other sender changes
                    // nothing.
                    if (sender == _btnBrowsePoints)
                    {
                        _textPointExportPath.Text = dlg.FileName;
                    }
                    else if (sender == _btnBrowseLines)
                    {
                        _textLineExportPath.Text = dlg.FileName;
                    }
                    else if (sender == _btnBrowsePolygons)
                    {
                        _textPolygonExportPath.Text = dlg.FileName;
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
        /// Handler which is called when the excel export button is clicked.
        /// </summary>
        private void OnExcelExportBtnClick(object sender, EventArgs e)
        {
            // Export requires the vector export feature. The check runs before input validation,
            // so an unlicensed feature never gets as far as the missing-path warning.
            if (!Program.LicenseClient.CheckFeature(LicenseFeatures.VectorExport, true)) return;
            if (string.IsNullOrEmpty(_textExcelFilename.Text))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strMissingInput, SystemIcons.Warning, MessageBoxButtons.OK);
                return;
            }
            // An evaluation or invalid license does not block the export. It shows a warning and
            // continues, and ExportingMethod then caps the output at 20 objects.
            bool isLicensed = !Program.LicenseClient.IsEvaluating() && Program.LicenseClient.CheckLicenseStatus(false);
            if (!isLicensed)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strUnlicensed, Resources.strUnlicensedRestrictionfHint, SystemIcons.Warning, MessageBoxButtons.OK);
            }
            try
            {
                // A two-element array marks an Excel export. ExportingMethod tells the formats
                // apart purely by array length.
                object[] exportParam = { _textExcelFilename.Text, _radioExportExcel3d.Checked };
                try
                {
                    // Both export buttons are disabled, so that only one export thread runs at a
                    // time. OnExportFinished re-enables them.
                    _btnExportShape.Enabled = _btnExportExcel.Enabled = false;
                    // Show wait form
                    _mgrSplash.ShowWaitForm();
                    _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
                    _mgrSplash.SetWaitFormDescription(Resources.strExporting);
                    // Start background thread and do exporting
                    _threadProcessing = new System.Threading.Thread(ExportingMethod);
                    _threadProcessing.Start(exportParam);
                }
                catch (Exception ex)
                {
                    // If the thread cannot be started, the exception is sent to the completion
                    // handler. Because the exception is not null, it reports an error, whatever
                    // the value of the first argument.
                    OnExportFinished(true, ex, new List<string>());
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Handler which is called when the shape export button is clicked.
        /// </summary>
        private void OnShapeExportBtnClick(object sender, EventArgs e)
        {
            if (!Program.LicenseClient.CheckFeature(LicenseFeatures.VectorExport, true)) return;
            // Only checked geometry types need a path. With all three unchecked, validation passes
            // and the export runs with three null paths.
            if ((_checkExportPoints.Checked && string.IsNullOrEmpty(_textPointExportPath.Text)) ||
                (_checkExportLines.Checked && string.IsNullOrEmpty(_textLineExportPath.Text)) ||
                (_checkExportPolygons.Checked && string.IsNullOrEmpty(_textPolygonExportPath.Text)))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strMissingInput, SystemIcons.Warning, MessageBoxButtons.OK);
                return;
            }
            bool isLicensed = !Program.LicenseClient.IsEvaluating() && Program.LicenseClient.CheckLicenseStatus(false);
            if (!isLicensed)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strUnlicensed, Resources.strUnlicensedRestrictionfHint, SystemIcons.Warning, MessageBoxButtons.OK);
            }
            try
            {
                // Five elements mark a shapefile export. An unchecked type contributes null, so
                // the exporter receives null for every geometry type it should skip.
                object[] exportParam = { _checkExportPoints.Checked ? _textPointExportPath.Text : null, _checkExportLines.Checked ? _textLineExportPath.Text : null, _checkExportPolygons.Checked ? _textPolygonExportPath.Text : null, _radioExportShape3d.Checked, _checkExportMeta.Checked };
                try
                {
                    _btnExportShape.Enabled = _btnExportExcel.Enabled = false;
                    // Show wait form
                    _mgrSplash.ShowWaitForm();
                    _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
                    _mgrSplash.SetWaitFormDescription(Resources.strExporting);
                    // Start background thread and do exporting
                    _threadProcessing = new System.Threading.Thread(ExportingMethod);
                    _threadProcessing.Start(exportParam);
                }
                catch (Exception ex)
                {
                    OnExportFinished(true, ex, new List<string>());
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Handler which is called when the export is finished.
        /// </summary>
        private void OnExportFinished(bool bRes, Exception ex, List<string> listWarnings)
        {
            // When we are on another thread, let the main GUI thread handle this method
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread without blocking the worker, and
                // the re-entered call then does the UI work.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    OnExportFinished(bRes, ex, listWarnings);
                }));
                return;
            }
            // Reenable buttons and close wait form
            _btnExportShape.Enabled = _btnExportExcel.Enabled = true;
            // Buttons and wait form are restored before any message box opens, because the boxes
            // below are modal.
            _mgrSplash.CloseWaitForm();
            if (ex == null)
            {
                if (bRes)
                {
                    // With no warnings, the plain success message is shown. A null list counts as
                    // no warnings.
                    if (listWarnings == null || listWarnings.Count == 0)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strObjectsSaved, SystemIcons.Information, MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Compile all warnings
                        string strWarnings = string.Empty;
                        foreach (var strWarning in listWarnings)
                        {
                            // Warnings are joined with line breaks. For example, "a" and "b"
                            // become "a", a new line, then "b". A leading empty entry leaves the
                            // text empty, so the next warning simply replaces it.
                            if (string.IsNullOrEmpty(strWarnings)) strWarnings = strWarning;
                            else strWarnings += Environment.NewLine + strWarning;
                        }
                        TemplateMessageBox.ShowDialog(this, Resources.strFinished, string.Format(Resources.strExportFinishedWithWarnings, strWarnings), SystemIcons.Warning, MessageBoxButtons.OK);
                    }
                }
                else
                {
                    // A false result without an exception means the converter reported failure,
                    // and the user sees the restriction hint instead.
                    TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strShapeExportRestrictionHint, SystemIcons.Warning, MessageBoxButtons.OK);
                }
            }
            else
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        /// <summary>
        /// Exporting method.
        /// </summary>
        private void ExportingMethod(object objParam)
        {
            bool bRes = false;
            List<string> listWarnings = new List<string>();
            try
            {
                // Licensed exports are effectively unlimited. Evaluation or an invalid license
                // status drops the limit to 20, which is passed to both converters.
                int iLimit = Int32.MaxValue;
                bool isLicensed = !Program.LicenseClient.IsEvaluating() && Program.LicenseClient.CheckLicenseStatus(false);
                if (!isLicensed)
                {
                    iLimit = 20;
                }

                object[] exportParam = (object[])objParam;
                // Array length selects the format: 2 comes from the Excel button, and the
                // 5-element array from the shapefile button.
                if (exportParam.Length == 2)
                {
                    // Excel parameters
                    string exportFilename = (string)exportParam[0];
                    // The casts match the order built in OnExcelExportBtnClick: the file name
                    // first, then the 3D flag.
                    bool b3D = (bool)exportParam[1];
                    // Do exporting now
                    if (Spatialite2Xls.Convert(exportFilename, _connDb, _wrapper.Name, 2, b3D, _wrapper, iLimit))
                    {
                        bRes = true;
                    }
                }
                else
                {
                    // Shape parameters
                    string strPointExportFilename = (string)exportParam[0];
                    string strLineExportFilename = (string)exportParam[1];
                    string strPolygonExportFilename = (string)exportParam[2];
                    // The casts follow the shapefile array order: three paths, then the 3D flag,
                    // then the metadata flag.
                    bool b3D = (bool)exportParam[3];
                    bool bMeta = (bool)exportParam[4];
                    // Do exporting now
                    Spatialite2Shp exporter = new Spatialite2Shp();
                    exporter.Export3D = b3D;
                    if (!bMeta)
                    {
                        // Without the metadata option, the feature type, id and related meta
                        // columns are left out of the shapefile attributes.
                        exporter.ExcludeColumns = new List<string>(new[] { Resources.strColumnFeatureType, Resources.strColumnFeatureTypeMeta, Resources.strColumnId, Resources.strColumnIdMeta, Resources.strColumnCenterMeta });
                    }
                    // Warnings from the converter are collected into listWarnings and shown after
                    // the export finishes.
                    if (exporter.Convert(strPointExportFilename, strLineExportFilename, strPolygonExportFilename, null, _connDb, _wrapper.Name, listWarnings, null, 2, iLimit))
                    {
                        bRes = true;
                    }
                }
                // Finish
                OnExportFinished(bRes, null, listWarnings);
            }
            catch (Exception ex)
            {
                // A failure reports the exception together with any warnings collected so far. The
                // error branch shows only the exception.
                OnExportFinished(true, ex, listWarnings);
            }
            finally
            {
                // Cleared on every exit path of the worker, so the field is null once no export is
                // running.
                _threadProcessing = null;
            }
        }

        #endregion
        #endregion
    }
}
