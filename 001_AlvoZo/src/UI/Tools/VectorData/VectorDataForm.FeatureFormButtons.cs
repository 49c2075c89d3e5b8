/*
 * Handles the buttons and mouse events on the feature edit form of the vector data grid. The
 * orientation and measurement buttons start an interactive measurement in the native AlvoZoNET
 * engine and set _bActive, _bEditing and _fieldEditing; those flags stay set after the handler
 * returns and are reset only when starting fails. The address button reverse-geocodes the focused
 * feature and writes the result into its field, and the screenshot handlers capture the screen
 * into a picture editor. Undo replays one stacked change against the layer databases. All handlers
 * resolve the current layer from _barComboFeaturesLayer and reach its SQLite data through
 * _dicDbConnections keyed by that layer.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using GeoAPI.Geometries;
using NetTopologySuite.Features;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.Address;
using AlvoZo.Utils;
using static AlvoZo.Utils.SqliteDataBindingHelper;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.UI.Controls.Grid;
using SlimMath;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataForm : TemplateToolControl
    {
        #region Form Overides
        /// <summary>
        /// For inclination fields with exactly one selected row whose feature is a
        /// single-coordinate geometry, the orientation from that point toward camera 0 is written
        /// straight into the edit form. Every other case starts an interactive measurement. The
        /// outer handler catches failures before the flags are touched, and the inner one resets
        /// the flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureNorthOrientationBtnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // The clicked button's Tag carries its FieldWrapper, and a different Tag type
                // throws an InvalidCastException that the outer catch reports.
                _fieldEditing = (FieldWrapper)e.Button.Tag;
                LayerWrapper layerWrapper = (LayerWrapper)_barComboFeaturesLayer.EditValue;
                try
                {
                    // FieldType.MEASUREMENT_INCLINATION
                    if (_fieldEditing.Type == FieldWrapper.FieldType.MEASUREMENT_INCLINATION)
                    {
                        // /current cursor -> direction which inclinate is requested=/ ----------
                        int[] selectedRows = _gvData.GetSelectedRows();
                        // Zero or several selected rows skip the direct path and fall through to
                        // the interactive measurement below.
                        if ((selectedRows != null) && (selectedRows.Length == 1))
                        {
                            LayerWrapper layer = (LayerWrapper)_barComboFeaturesLayer.EditValue;
                            SqliteDataBindingHelper.BasePersistentClass item = _gvData.GetRow(selectedRows[0]) as SqliteDataBindingHelper.BasePersistentClass;
                            // A layer without its own id attribute falls back to the default
                            // attribute name resource.
                            string idAttribute = (!string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : Resources.strIdAttribute);
                            string id = item.GetMemberValue(idAttribute).ToString();
                            if (!string.IsNullOrEmpty(id))
                            {
                                FeatureWrapper wrapper = new FeatureWrapper(layer, id);
                                int srid;
                                // The geometry is loaded through the layer's own connection, and a
                                // layer missing from _dicDbConnections throws inside the inner
                                // try, which resets the editing flags.
                                IGeometry geometry = VectorLayerTools.FetchGeometry(_dicDbConnections[layer], wrapper, out srid);
                                // Only one-coordinate geometries (points) are oriented directly,
                                // so lines and polygons fall through to the measurement.
                                if ((geometry != null) && (geometry.Coordinates.Length == 1))
                                {
                                    // Z is zeroed on both the feature and camera vectors, so only
                                    // their horizontal X/Y positions reach GetOrientationInDegree.
                                    Vector3d position = new Vector3d(geometry.Coordinates[0].X, geometry.Coordinates[0].Y, 0.0);
                                    Vector3d cameraPos = new Vector3d(AlvoZoNET.GetCameraPositionX(0), AlvoZoNET.GetCameraPositionY(0), 0);
                                    ButtonEdit edtOrientation = (ButtonEdit)_gvData.EditFormBindableControls[_fieldEditing.Name];
                                    edtOrientation.EditValue = GetOrientationInDegree(position, cameraPos);
                                    // Returning here skips the measurement start, so _bActive and
                                    // _bEditing keep their previous values while _fieldEditing is
                                    // already set.
                                    return;
                                }
                            }
                        }
                    }

                    // The flags are set before any engine call so that the catch below can undo
                    // them if starting fails.
                    _bActive = true;
                    _bEditing = true;
                    ApplyDirectionMeasurementCategorySettings();
                    VectorDataSettings settings = (VectorDataSettings)_settings;
                    // Inclination fields reach this line only when the direct path did not apply,
                    // and they request id 8; every other field type requests 0.
                    int requestId = _fieldEditing.Type == FieldWrapper.FieldType.MEASUREMENT_INCLINATION ? 8 : 0;
                    // The layer's RGBA colour is handed to the engine before StartMeasurement is
                    // called.
                    AlvoZoNET.SetColor(57, layerWrapper.ColorRed, layerWrapper.ColorGreen, layerWrapper.ColorBlue, layerWrapper.ColorAlpha);
                    // The layer's point offset is converted to float and passed along with its
                    // measurement category name.
                    AlvoZoNET.StartMeasurement(requestId, layerWrapper.MeasurementCategoryProperties.Name, Convert.ToSingle(layerWrapper.OffsetPointOffset));
                }
                catch (Exception exc)
                {
                    _bActive = false;
                    _bEditing = false;
                    _fieldEditing = null;
                    log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                    global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
                }
            }
            catch (Exception exc)
            {
                log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }
        /// <summary>
        /// Reverse-geocodes the centroid of the focused row's feature and writes the last returned
        /// address part into the button's field. With no row, no id, no geometry or no parts,
        /// strNotFound is written instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureAddressBtnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                string address = Resources.strNotFound;
                FieldWrapper field = (FieldWrapper)e.Button.Tag;

                // The focused row is used here, not the selection, and `as` yields null for rows
                // that are not persistent items.
                SqliteDataBindingHelper.BasePersistentClass item = _gvData.GetRow(_gvData.FocusedRowHandle) as SqliteDataBindingHelper.BasePersistentClass;
                if (item != null)
                {
                    LayerWrapper layer = (LayerWrapper)_barComboFeaturesLayer.EditValue;
                    string idAttribute = (!string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : Resources.strIdAttribute);
                    string id = item.GetMemberValue(idAttribute).ToString();
                    if (!string.IsNullOrEmpty(id))
                    {
                        FeatureWrapper wrapper = new FeatureWrapper(layer, id);
                        int srid;
                        IGeometry geometry = VectorLayerTools.FetchGeometry(_dicDbConnections[wrapper.Layer], wrapper, out srid);
                        if (geometry != null)
                        {
                            // position -> convert model to epsg4326
                            double modelX = geometry.Centroid.X;
                            double modelY = geometry.Centroid.Y;

                            // Transforms from the engine's model SRID to EPSG:4326 (WGS84
                            // longitude/latitude).
                            CoordinateTransformation transLocalToWgs = CoordinateTransformationService.GetTransformation(AlvoZoNET.GetModelSrid(), 4326);
                            IPoint geoPosition = transLocalToWgs.Transform(modelX, modelY);
                            // Y is passed before X, swapping the axis order of the transformed
                            // point, and the height is 0.
                            GeoVector3 vector = new GeoVector3(geoPosition.Y, geoPosition.X, 0);

                            // address -> convert epsg4326 to XML_AddressSettings.SearchProvider
                            AddressSettings xmlAddressSettings = (AddressSettings)_formAddress.Settings;
                            AddressSettings.SearchProvider provider = xmlAddressSettings.Provider;
                            AddressInfoService dataService = new AddressInfoService(vector); // vector = wgs84
                            // The Google API key from the address settings is passed whichever
                            // provider is selected.
                            List<Pair<string>> addressParts = dataService.GetAddressInfoSync(vector, provider, xmlAddressSettings.GoogleAPIKey);
                            // The three known providers are treated identically. Any other
                            // provider throws NotImplementedException, which the catch reports,
                            // and the field is then left unchanged.
                            switch (provider)
                            {
                                case AddressSettings.SearchProvider.GOOGLE:
                                case AddressSettings.SearchProvider.NOMINATIM:
                                case AddressSettings.SearchProvider.HERE:
                                    {
                                        // The last part is taken as the address, so with three
                                        // parts addressParts[2].V2 is used. A null or empty list
                                        // keeps strNotFound.
                                        if ((addressParts != null) && (addressParts.Count > 0)) address = addressParts[addressParts.Count - 1].V2;
                                        break;
                                    }
                                default: throw new NotImplementedException("AddressForm::RefreshAddress:: not implemented provider=" + provider.GetType());
                            }
                        }
                    }
                }
                // The field is written even when the lookup failed, so the user sees strNotFound.
                // Nothing is written when no edit form controls are bound.
                if (_gvData.EditFormBindableControls != null)
                {
                    ButtonEdit edtAddress = (ButtonEdit)_gvData.EditFormBindableControls[field.Name];
                    edtAddress.EditValue = address;
                }
            }
            catch (Exception exc)
            {
                log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }
        /// <summary>
        /// Starts an interactive measurement of the field's own MeasurementType using the general
        /// category settings. Unlike the orientation handler, it sets the editing flags before the
        /// inner try, and that try clears them again on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureMeasurementBtnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                _fieldEditing = (FieldWrapper)e.Button.Tag;
                LayerWrapper layerWrapper = (LayerWrapper)_barComboFeaturesLayer.EditValue;
                _bActive = true;
                _bEditing = true;
                try
                {
                    // Uses the general measurement category settings rather than the
                    // direction-specific ones applied for orientation.
                    ApplyMeasurementCategorySettings();
                    VectorDataSettings settings = (VectorDataSettings)_settings;
                    AlvoZoNET.SetColor(57, layerWrapper.ColorRed, layerWrapper.ColorGreen, layerWrapper.ColorBlue, layerWrapper.ColorAlpha);
                    AlvoZoNET.StartMeasurement(_fieldEditing.MeasurementType, layerWrapper.MeasurementCategoryProperties.Name, Convert.ToSingle(layerWrapper.OffsetPointOffset));
                }
                catch (Exception exc)
                {
                    _bActive = false;
                    _bEditing = false;
                    _fieldEditing = null;
                    log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                    global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
                }
            }
            catch (Exception exc)
            {
                log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Left-click handler for screenshot fields that hides the visible feature layers during
        /// capture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureScreenshotMouseDown_clean(object sender, MouseEventArgs e)
        {
            OnFeatureScreenshotMouseDown_ex(sender, e, FieldWrapper.FieldType.SCREEN_SHOT_CLEAN);
        }

        /// <summary>
        /// Left-click handler for screenshot fields that captures the view with the layers as they
        /// are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureScreenshotMouseDown(object sender, MouseEventArgs e)
        {
            OnFeatureScreenshotMouseDown_ex(sender, e, FieldWrapper.FieldType.SCREEN_SHOT_FULL);
        }

        /// <summary>
        /// Captures the screen into the clicked PictureEdit. For SCREEN_SHOT_CLEAN, every visible
        /// feature layer is hidden first and shown again after capture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureScreenshotMouseDown_ex(object sender, MouseEventArgs e, FieldWrapper.FieldType type)
        {
            try
            {
                // Right and middle clicks are ignored.
                if (e.Button == MouseButtons.Left)
                {
                    // The sender must be a PictureEdit, and any other control throws an
                    // InvalidCastException that the catch reports.
                    PictureEdit edtPicture = (PictureEdit)sender;
                    List<Pair<int, string>> toActivate = new List<Pair<int, string>>();
                    List<int> dialogsToActivate = new List<int>();

                    if (type == FieldWrapper.FieldType.SCREEN_SHOT_CLEAN)
                    {
                        // Walks every category and layer index and records only the layers it
                        // hides, so the restore step turns back on exactly those and leaves layers
                        // the user had hidden untouched.
                        foreach (string category in CategoryNames)
                        {
                            int count = AlvoZoNET.GetFeatureLayerCount(category);
                            for (int i = 0; i < count; i++)
                            {
                                bool visible = (AlvoZoNET.IsFeatureLayerVisible(i, category) != 0);
                                if (visible)
                                {
                                    // A value of 0 hides the layer, and 1 shows it again in the
                                    // restore loop.
                                    AlvoZoNET.SetFeatureLayerVisible(i, category, 0);
                                    toActivate.Add(
                                            new Pair<int, string>(i, category)
                                    );
                                }
                            }
                        }
                        bool isMapVisible = (AlvoZoNET.IsVisible(63) != 0);
                    }

                    // The capture is taken while the recorded layers are hidden.
                    byte[] imageBytes = Utils.ScreenshotHelper.GetScreenshot();

                    // /restore vector  =/ --------
                    if (type == FieldWrapper.FieldType.SCREEN_SHOT_CLEAN)
                    {
                        // Each recorded (index, category) pair is set visible again.
                        foreach (Pair<int, string> pair in toActivate)
                        {
                            AlvoZoNET.SetFeatureLayerVisible(pair.V1, pair.V2, 1);
                        }
                        foreach (int index in dialogsToActivate)
                        {
                            int res = AlvoZoNET.SetVisible(index, 1);
                        }
                    }

                    // A null result means the capture failed, so an error is shown and the picture
                    // keeps its old value.
                    if (imageBytes != null)
                    {
                        edtPicture.EditValue = imageBytes;
                    }
                    else
                    {
                        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strScreenshotFailed, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                    }
                }
            }
            catch (Exception exc)
            {
                log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        /// <summary>
        /// Pops one undo entry, deletes its Delete features and re-creates its Insert features from
        /// their backups, then notifies the engine of the touched ids. The grid is refreshed in all
        /// cases once an entry has been popped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeaturesUndoBtnClick(object sender, ItemClickEventArgs e)
        {
            // A null or empty stack returns before the finally block, so the grid is not
            // refreshed.
            if (_stackUndo == null) return;
            if (_stackUndo.Count <= 0) return;
            // The entry is removed from the stack before any database work, so it is gone even if
            // a step below throws.
            FeatureUndoWrapper wrapper = _stackUndo.Pop();

            // -1 means no layer has been touched. Each processed feature overwrites this index, so
            // all ids are reported under the layer of the last one.
            int editedPointLayerIndex = -1;
            List<string> editedPointIds = new List<string>();
            try
            {
                if (wrapper.Delete != null)
                {
                    foreach (FeatureWrapper f in wrapper.Delete)
                    {
                        // Features whose layer has no open connection are skipped without notice.
                        if (_dicDbConnections.ContainsKey(f.Layer))
                        {
                            VectorLayerTools.DeleteFeature(_dicDbConnections[f.Layer], f);
                            editedPointIds.Add(f.Id);
                            editedPointLayerIndex = GetFeatureLayerIndex(f.Layer);
                        }
                    }
                }

                if (wrapper.Insert != null)
                {
                    foreach (FeatureWrapper f in wrapper.Insert)
                    {
                        if (_dicDbConnections.ContainsKey(f.Layer))
                        {
                            Feature feature = f.Backup;
                            // Restend Abgelegt, um alte Daten mit übernommener Geometrie für Backup wieder herzustellen.
                            long id = VectorLayerTools.InsertGeometry(_dicDbConnections[f.Layer], f.Layer, feature.Geometry, -1, 0, false);
                            // The backed-up attributes are written onto the newly returned id, not
                            // onto the old one.
                            VectorLayerTools.UpdateAttributes(_dicDbConnections[f.Layer], f, feature.Attributes, id);
                            editedPointIds.Add(id.ToString());
                            editedPointLayerIndex = GetFeatureLayerIndex(f.Layer);
                        }
                    }
                }

                // The engine is called only when at least one feature was processed against a
                // connected layer.
                if (editedPointLayerIndex >= 0 && editedPointIds.Count > 0)
                {
                    // If the entry re-created two features that received ids 41 and 42, the list
                    // ["41","42"] is sent. Ids from deletions are sent under the same tag.
                    AlvoZoNET.UpdateFeatures(editedPointLayerIndex, "added", editedPointIds);
                }
            }
            catch (Exception exc)
            {
                log4net.LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
            finally
            {
                // The grid is reloaded even after a failure, so it shows whatever part of the undo
                // reached the database.
                UpdateDataGrid();
            }
        }

        #endregion

        #region Button events

        /// <summary>
        /// Imports layers from database files after a license check. Each imported layer is added
        /// to the settings and registered, then the layer grid is rebuilt, the tool is marked dirty
        /// and a render is requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddVectorDbBtnClick(object sender, ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(true)) return;
            // A default (unsaved) project is refused, because the import folder below is derived
            // from Project.Filename.
            if (Project.IsDefault)
            {
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectSaveRequired,
                                                              SystemIcons.Warning, MessageBoxButtons.OK, null, null, true);
                return;
            }

            VectorDataSettings settings = (VectorDataSettings)_settings;
            // For a project file in folder P with DataPath "data", the dialog starts in P\data. A
            // rooted DataPath replaces P entirely under Path.Combine.
            ImportDbLayerForm form = new ImportDbLayerForm(Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath));
            if (form.ShowDialog(this) != DialogResult.OK) return;
            foreach (LayerWrapper newLayer in form.ImportedLayers)
            {
                settings.Layers.Add(newLayer);
                RegisterSpatialLayer(newLayer, false);
            }

            UpdateLayerGrid();
            Dirty = true;
            AlvoZoNET.RequestRender();
        }

        /// <summary>
        /// Keeps the undo button's enabled state and caption in step with the stack size. When
        /// raised off the UI thread, it queues the update with BeginInvoke, so the caller does not
        /// wait.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFeatureUndoStackModified(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    _barBtnFeaturesUndo.Enabled = _stackUndo.Count > 0;
                    // "{0}" in the caption is replaced by the count in invariant culture, so a
                    // stack of 3 shows "3".
                    _barBtnFeaturesUndo.Caption = Resources.strUndo.Replace("{0}", _stackUndo.Count.ToString(CultureInfo.InvariantCulture));
                }));
            }
            else
            {
                _barBtnFeaturesUndo.Enabled = _stackUndo.Count > 0;
                _barBtnFeaturesUndo.Caption = Resources.strUndo.Replace("{0}", _stackUndo.Count.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Returns column name to value for the focused row, read directly from the layer's SQLite
        /// table with blob columns left out. Returns null when the form has no handle or no row is
        /// focused.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public Dictionary<string, object> GetSelectedDataValues()
        {
            if (!IsHandleCreated) return null;

            // Off the UI thread, the same method is re-entered through Invoke, which blocks the
            // caller until the UI thread returns the result.
            if (InvokeRequired) return (Dictionary<string, object>)Invoke(new Func<Dictionary<string, object>>(GetSelectedDataValues));

            int rowHandle = _gvData.FocusedRowHandle;
            // Negative handles (no focused data row) return null.
            if (rowHandle < 0) return null;
            LayerWrapper layer = (LayerWrapper)_barComboFeaturesLayer.EditValue;
            SqliteDataBindingHelper.BasePersistentClass item = (SqliteDataBindingHelper.BasePersistentClass)_gvData.GetRow(rowHandle);
            string idAttribute = (!string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : Resources.strIdAttribute);
            string id = item.GetMemberValue(idAttribute).ToString();

            Dictionary<string, object> dicValues = new Dictionary<string, object>();
            using (DbCommand cmd = _dicDbConnections[layer].CreateCommand())
            {
                // The id must parse as an int, and a FormatException propagates to the caller
                // because this method has no catch.
                int fid = Convert.ToInt32(id);
                // The layer name is double-quoted with embedded quotes doubled, so a name such as
                // my"layer becomes "my""layer" as a SQLite identifier.
                string tableName = "\"" + (layer.Name ?? string.Empty).Replace("\"", "\"\"") + "\"";
                // rowid is exposed as FID and used as the filter, so fid 12 gives "... WHERE FID =
                // 12;".
                cmd.CommandText = "SELECT *,rowid as FID FROM " + tableName + " WHERE " + "FID = " + fid.ToString() + ";";
                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    // rowid is unique within a table, so the loop runs at most once. No matching
                    // row leaves the dictionary empty.
                    while (dataReader.Read())
                    {
                        for (int i = 0; i < dataReader.FieldCount; i++)
                        {
                            // Declared type names are lower-cased so that "BLOB" and "blob" are
                            // excluded alike.
                            var typeName = dataReader.GetDataTypeName(i).ToLower();
                            if (typeName != "blob" /* disable blob cause it leads to ILLEGAL SQLiteException */)
                            {
                                dicValues.Add(dataReader.GetName(i), dataReader.GetValue(i));
                            }
                        }
                    }
                }
            }

            return dicValues;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, while the base class is
            // always given the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
    }
}
