/*
 * Runs the grid and edit-form events of the vector data tool: the layer grid pushes row edits into
 * layer properties and map styles, and the feature data grid writes clicks, checks and edits to
 * the feature database, then asks the map to redraw the changed feature. The popup feature edit
 * form is set up in order: Showing disables the toolbars and hooks window tracking, Prepared
 * restores the saved window region, fills option lists, applies lock states and stores the
 * bindable controls in form.Tag, and Closed re-enables everything. The lock checkbox handler reads
 * that Tag, so it relies on Prepared having run first. Most feature handlers take their layer,
 * fields, id attribute and database connection from the layer selected in _barComboFeaturesLayer.
 * Most handlers log exceptions and show them in a message box instead of letting them leave the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using NetTopologySuite.Features;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataForm : TemplateToolControl
    {
        #region Events

        /// <summary>
        /// Reapplies the form lock state whenever a locking boolean checkbox in the feature edit
        /// form changes, using the control collection that OnDataGridEditFormPrepared stored in the
        /// form's Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeatureFormLockCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var edit = (CheckEdit)sender;
                var form = edit.FindForm();

                // Tag is only assigned at the end of OnDataGridEditFormPrepared, so a change
                // raised before then finds a null Tag and is ignored.
                if (form != null && form.Tag != null)
                {
                    UpdateFeatureFormState(edit, edit.Checked, (EditFormBindableControlsCollection)form.Tag);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Called before the feature edit form opens; toolbars and the layer combo are disabled so
        /// the current layer cannot change while a feature of it is being edited, and
        /// OnDataGridEditFormClosed turns them back on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridEditFormShowing(object sender, ShowingPopupEditFormEventArgs e)
        {
            EnableBar(_barFeatures, false);
            EnableBar(_barLayers, false);

            _barComboFeaturesLayer.Enabled = false;

            e.EditForm.MinimizeBox = e.EditForm.MaximizeBox = false;
            e.EditForm.CloseBox = false;

            // Both resize and move save the window bounds into the current layer, so
            // OnDataGridEditFormPrepared can reopen the form at the same place and size.
            e.EditForm.SizeChanged += OnDataGridEditFormPositionChanged;
            e.EditForm.Move += OnDataGridEditFormPositionChanged;
        }

        /// <summary>
        /// Stores the edit form bounds in the selected layer; a form at (100, 50) sized 400x300 is
        /// saved as Rectangle(100, 50, 400, 300). Nothing is stored if the sender is not a Form or
        /// no layer is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridEditFormPositionChanged(object sender, EventArgs e)
        {
            var form = sender as Form;
            var l = _barComboFeaturesLayer.EditValue as VectorDataSettings.LayerWrapper;

            if ((form != null) && (l != null))
            {
                l.LastWindowRegion = new Rectangle(form.Location, form.Size);
            }
        }

        /// <summary>
        /// Restores the grid, both toolbars and the layer combo after the edit form closes, undoing
        /// what OnDataGridEditFormShowing disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridEditFormClosed(object sender, EventArgs e)
        {
            _gridData.Enabled = true;
            EnableBar(_barFeatures, true);
            EnableBar(_barLayers, true);

            _barComboFeaturesLayer.Enabled = true;
        }

        /// <summary>
        /// Prepares the edit form controls for the selected layer, which it expects to be set in
        /// the combo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridEditFormPrepared(object sender, EditFormPreparedEventArgs e)
        {
            var l = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
            var editForm = e.Panel.Parent as Form;

            // Rectangle.Empty means no region was saved yet, so the form keeps its default
            // placement.
            if (l.LastWindowRegion != Rectangle.Empty)
            {
                // The saved region is only used when GeometryIsValidLocation accepts it;
                // StartPosition must be Manual, otherwise WinForms ignores the assigned Location
                // when the form is shown.
                if (AlvoZoForm.GeometryIsValidLocation(l.LastWindowRegion.Location, l.LastWindowRegion.Size))
                {
                    editForm.StartPosition = FormStartPosition.Manual;
                    editForm.Location = l.LastWindowRegion.Location;
                    editForm.Size = l.LastWindowRegion.Size;
                }
            }

            foreach (var field in l.FieldList)
            {
                // Each field is set up in its own try block, so a missing or differently typed
                // control for one field is logged and the remaining fields are still prepared.
                try
                {
                    if (field.Type == VectorDataSettings.FieldWrapper.FieldType.OptionList)
                    {
                        // The control is looked up by the field name; items are cleared before
                        // adding so reopening the form does not duplicate the options.
                        var control = (ComboBoxEdit)e.BindableControls[field.Name];
                        control.Properties.Items.Clear();
                        control.Properties.Items.AddRange(field.TextOptions);
                        control.Properties.Sorted = field.SortOptions;
                        control.Properties.ImmediatePopup = true;
                    }

                    // A locking boolean applies its current checked state at once, so a form
                    // opened on a feature that is already locked starts in the locked state.
                    if ((field.Type == VectorDataSettings.FieldWrapper.FieldType.Boolean) && field.LocksForm)
                    {
                        var control = (CheckEdit)e.BindableControls[field.Name];

                        UpdateFeatureFormState(control, control.Checked, e.BindableControls);
                    }

                    // Image and panorama fields get a hint tooltip and a hand cursor; the null
                    // check skips fields without a bound picture control.
                    if ((field.Type == VectorDataSettings.FieldWrapper.FieldType.Image) || field.Type == VectorDataSettings.FieldWrapper.FieldType.Panorama)
                    {
                        var picture = (PictureEdit)e.BindableControls[field.Name];

                        if (picture != null)
                        {
                            picture.ToolTip = Resources.strEditFormImageHint;
                            picture.Cursor = Cursors.Hand;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
            }

            // Saved here for OnFeatureFormLockCheckedChanged, which reads the controls back from
            // the form's Tag.
            editForm.Tag = e.BindableControls;
        }

        /// <summary>
        /// Closing the editor and posting the row makes the layer grid raise ValidateRow and
        /// RowUpdated at once, so a visibility toggle takes effect without leaving the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerVisibilityEditValueChanged(object sender, EventArgs e)
        {
            _gvLayers.CloseEditor();
            _gvLayers.UpdateCurrentRow();
        }

        /// <summary>
        /// Pushes the edited layer row into the layer properties and the map style, then requests a
        /// redraw and marks the settings Dirty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                // The data source index is used rather than the row handle, because handles change
                // with sorting and grouping while the index matches the layer list order.
                var iIndex = _gvLayers.GetDataSourceRowIndex(e.RowHandle);
                var l = (VectorDataSettings.LayerWrapper)e.Row;

                VectorLayerTools.UpdateLayerProperties(iIndex, CategoryName, l);

                // Apply label changes
                if (_dicMapLayers.ContainsKey(l))
                {
                    ApplyLayerStyleToMap(l, _dicMapLayers[l]);
                }

                AlvoZoNET.RequestRender();
                Dirty = true;

                if (_formMap != null)
                {
                    _formMap.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // The row is always accepted, even when applying it failed; the error is only
                // reported, not used to block the edit.
                e.Valid = true;
            }
        }

        /// <summary>
        /// Reapplies the layer style once the updated row has been committed, so label changes
        /// reach the map layer mapped to this row in _dicMapLayers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerGridRowUpdated(object sender, RowObjectEventArgs e)
        {
            try
            {
                var layer = (VectorDataSettings.LayerWrapper)e.Row;

                // Apply label changes
                if (_dicMapLayers.ContainsKey(layer))
                {
                    ApplyLayerStyleToMap(layer, _dicMapLayers[layer]);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Supplies and stores the unbound color and category columns of the layer grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerGridCustomUnboundData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                var layer = (VectorDataSettings.LayerWrapper)e.Row;

                if (e.Column == _colColor)
                {
                    if (e.IsGetData)
                    {
                        // The color is built from four byte channels; ColorAlpha 255, ColorRed 0,
                        // ColorGreen 128, ColorBlue 255 give an opaque Color with those
                        // components, and a set splits the chosen Color back into the same four
                        // fields.
                        e.Value = Color.FromArgb(layer.ColorAlpha, layer.ColorRed, layer.ColorGreen, layer.ColorBlue);
                    }
                    else
                    {
                        var colorValue = (Color)e.Value;

                        layer.ColorAlpha = colorValue.A;
                        layer.ColorRed = colorValue.R;
                        layer.ColorGreen = colorValue.G;
                        layer.ColorBlue = colorValue.B;
                    }
                }
                else if ((e.Column == _colCategory) && e.IsGetData)
                {
                    // Category text is read-only: a Shapefile layer shows strDatabase and every
                    // other type shows strWfs.
                    e.Value = layer.Type == (int)VectorLayerSettings.LayerType.Shapefile ? Resources.strDatabase : Resources.strWfs;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Remove, up and down only act on one layer, so they are enabled only when a data row
            // is focused; a negative handle means no focused data row.
            _barBtnRemoveLayer.Enabled = _barBtnLayerUp.Enabled = _barBtnLayerDown.Enabled = (_gvLayers.FocusedRowHandle >= 0) && !_gvLayers.IsGroupRow(_gvLayers.FocusedRowHandle);
        }

        /// <summary>
        /// Handles clicks in the feature grid: left clicks toggle visibility or a boolean field and
        /// refresh the map, right clicks open the feature popup menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridRowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        var r = (SqliteDataBindingHelper.BasePersistentClass)_gvData.GetRow(e.RowHandle);
                        var l = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
                        // Layers without their own id attribute fall back to the default id
                        // attribute name.
                        var strFeatureId = string.IsNullOrEmpty(l.IdAttribute) ? VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME : l.IdAttribute;
                        var strId = r.GetMemberValue(strFeatureId).ToString();

                        // The first column is the visibility switch: the stored value is flipped,
                        // 1 giving (1 + 1) % 2 = 0 (hidden) and 0 giving 1 (shown).
                        if (e.Column == _gvData.Columns[0])
                        {
                            // Toggle enabled option of this feature
                            var iValue = (Convert.ToInt32(r.GetMemberValue(Constants.sGEODATABASE_VISIBLE_COLUMN)) + 1) % 2;

                            if (!string.IsNullOrEmpty(strId))
                            {
                                var fw = new FeatureWrapper(l, strId);

                                // Visibility is written through the layer's database connection
                                // rather than through the row object.
                                VectorLayerTools.SetFeatureVisible(_dicDbConnections[l], fw, iValue == 1);

                                var iLayer = GetFeatureLayerIndex(fw.Layer);

                                // Only this feature id is sent for update before the redraw, so
                                // the map refreshes just the toggled feature.
                                AlvoZoNET.UpdateFeatures(iLayer, CategoryName, new[] { fw.Id });
                                AlvoZoNET.RequestRender();

                                if (_formMap != null)
                                {
                                    _formMap.UpdateMap();
                                }

                                // Reload rereads the row from the database, because the change was
                                // written by VectorLayerTools and the row object still holds the
                                // old value; Handled stops the grid's default click handling.
                                r.Reload();
                                _gvData.RefreshRow(e.RowHandle);
                                e.Handled = true;
                            }
                        }
                        else if (e.Column.ColumnEdit is RepositoryItemCheckEdit)
                        {
                            // bE becomes true when another locking boolean of the row is already
                            // set; in that case this checkbox is not toggled in either direction,
                            // though the click is still marked handled.
                            var bE = false;

                            // Check for other switched boolean fields
                            foreach (var field in l.FieldList)
                            {
                                if ((field.Type == VectorDataSettings.FieldWrapper.FieldType.Boolean) && field.LocksForm && !e.Column.FieldName.Equals(field.Name))
                                {
                                    var iActive = Convert.ToInt32(r.GetMemberValue(field.Name));

                                    if (iActive == 1)
                                    {
                                        bE = true;
                                    }
                                }
                            }

                            if (!bE)
                            {
                                var v = r.GetMemberValue(e.Column.FieldName);
                                var iValue = Convert.ToInt32(v);

                                // The flip is the same as for visibility: 0 becomes 1 (true) and 1
                                // becomes 0 (false).
                                iValue = (iValue + 1) % 2;

                                r.SetMemberValue(e.Column.FieldName, iValue == 1);

                                // The timestamp is only written when the row class has that
                                // member, so layers without a timestamp column still save.
                                var info = r.ClassInfo.FindMember(Constants.sGEODATABASE_TIMESTAMP_COLUMN);

                                if (info != null)
                                {
                                    r.SetMemberValue(Constants.sGEODATABASE_TIMESTAMP_COLUMN, DateTime.Now.ToString());
                                }

                                // Save persists the toggled value before the map is told to update
                                // the feature.
                                r.Save();

                                _gvData.RefreshRow(e.RowHandle);

                                var fw = new FeatureWrapper(l, strId);
                                var iLayer = GetFeatureLayerIndex(fw.Layer);

                                AlvoZoNET.UpdateFeatures(iLayer, CategoryName, new[] { fw.Id });
                                AlvoZoNET.RequestRender();

                                if (_formMap != null)
                                {
                                    _formMap.UpdateMap();
                                }
                            }

                            e.Handled = true;
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // The as cast and null check skip rows that are not persistent feature
                        // objects.
                        var sel = _gvData.GetRow(e.RowHandle) as SqliteDataBindingHelper.BasePersistentClass;

                        if (sel != null)
                        {
                            var l = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
                            var strFeatureId = string.IsNullOrEmpty(l.IdAttribute) ? VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME : l.IdAttribute;
                            var strId = sel.GetMemberValue(strFeatureId).ToString();

                            if (!string.IsNullOrEmpty(strId))
                            {
                                // The label's Tag carries the clicked feature for the commands of
                                // the popup menu shown at the cursor.
                                _barLblFeature.Tag = new FeatureWrapper(l, strId);
                                _pmFeature.ShowPopup(Cursor.Position);

                                e.Handled = true;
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
        /// Rejects the row when any mandatory field that has a grid column is null or only
        /// whitespace, listing each missing field name on its own line in ErrorText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            var l = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
            var invalidFieldList = new List<VectorDataSettings.FieldWrapper>();

            foreach (var field in l.FieldList)
            {
                if (field.Mandatory)
                {
                    var column = _gvData.Columns[field.Name];

                    if(column != null)
                    {
                        var value = _gvData.GetRowCellValue(e.RowHandle, column);

                        // With fields Name and Owner empty, ErrorText gains "Name", a newline,
                        // "Owner", a newline and a final blank line.
                        if ((value == null) || string.IsNullOrEmpty(value.ToString().Trim()))
                        {
                            invalidFieldList.Add(field);

                            e.Valid = false;
                        }
                    }
                }
            }

            if (!e.Valid)
            {
                foreach (var field in invalidFieldList)
                {
                    e.ErrorText += field.Name + Environment.NewLine;
                }

                e.ErrorText += Environment.NewLine;
            }
            else
            {
                int iLayer;

                // On a valid row the feature's geometry and attributes are fetched from the
                // database and kept as the wrapper's Backup.
                var r = _gvData.GetRow(e.RowHandle) as SqliteDataBindingHelper.BasePersistentClass;
                var strFeatureId = string.IsNullOrEmpty(l.IdAttribute) ? VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME : l.IdAttribute;
                var strId = r.GetMemberValue(strFeatureId).ToString();

                if (!string.IsNullOrEmpty(strId))
                {
                    var featureWrapper = new FeatureWrapper(l, strId);
                    var geometry = VectorLayerTools.FetchGeometry(_dicDbConnections[l], featureWrapper, out iLayer);
                    var attributes = VectorLayerTools.FetchAttributes(_dicDbConnections[featureWrapper.Layer], featureWrapper);

                    // The same wrapper is pushed onto the undo stack as both the before list and
                    // the after list.
                    featureWrapper.Backup = new Feature(geometry, attributes);

                    // Add row changes to undo stack
                    _stackUndo.Push(new FeatureUndoWrapper(new List<FeatureWrapper> { featureWrapper }, new List<FeatureWrapper> { featureWrapper }));
                }
            }
        }

        /// <summary>
        /// After a feature row is committed, updates the option lists of its fields and tells the
        /// map to refresh that feature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridRowUpdated(object sender, RowObjectEventArgs e)
        {
            try
            {
                var l = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
                var r = (SqliteDataBindingHelper.BasePersistentClass)e.Row;
                var strFeatureId = VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME;

                if (!string.IsNullOrEmpty(l.IdAttribute))
                {
                    strFeatureId = l.IdAttribute;
                }

                foreach (var field in l.FieldList)
                {
                    if (field.Type == VectorDataSettings.FieldWrapper.FieldType.OptionList)
                    {
                        var fieldValue = r.GetMemberValue(field.Name);

                        // Adaptive option lists learn new typed values: with options A and B,
                        // entering C appends C and marks the settings Dirty so the list is kept.
                        if (field.AdaptiveOptionList && (fieldValue != null))
                        {
                            var text = fieldValue.ToString();

                            if (!string.IsNullOrEmpty(text) && !field.TextOptions.Contains(text))
                            {
                                field.TextOptions.Add(text);

                                Dirty = true;
                            }
                        }

                        // The last selection is remembered per field; a null value is stored as an
                        // empty string.
                        if (field.PreserveLastSelection)
                        {
                            if (fieldValue == null)
                            {
                                field.LastSelectedOption = string.Empty;
                            }
                            else
                            {
                                field.LastSelectedOption = fieldValue.ToString();
                            }
                        }
                    }
                }

                // The map update uses the row's id attribute, falling back to the default id name
                // set above when the layer has none.
                var strId = r.GetMemberValue(strFeatureId).ToString();
                var iLayer = GetFeatureLayerIndex(l);

                AlvoZoNET.UpdateFeatures(iLayer, CategoryName, new[] { strId });
                AlvoZoNET.RequestRender();

                _gvData.RefreshRow(e.RowHandle);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Maps the stored integer visibility column to a checkbox value and back; rows not yet
        /// loaded or null are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Row is DevExpress.Data.NotLoadedObject || e.Row == null)
            {
                return;
            }

            if (e.IsGetData)
            {
                // The switch uses the column Name, so only a column named after the visibility
                // column is handled here.
                switch (e.Column.Name)
                {
                    case Constants.sGEODATABASE_VISIBLE_COLUMN:
                        var featureWrapper = (SqliteDataBindingHelper.BasePersistentClass)e.Row;
                        int iValue = Convert.ToInt32(featureWrapper.GetMemberValue(Constants.sGEODATABASE_VISIBLE_COLUMN));

                        // Any nonzero stored value shows as checked; a checked box is written back
                        // as 1 and an unchecked one as 0.
                        e.Value = iValue != 0;
                        break;
                }
            }
            else
            {
                switch (e.Column.Name)
                {
                    case Constants.sGEODATABASE_VISIBLE_COLUMN:
                        var value = (bool)e.Value;
                        var featureWrapper = (SqliteDataBindingHelper.BasePersistentClass)e.Row;

                        featureWrapper.SetMemberValue(Constants.sGEODATABASE_VISIBLE_COLUMN, value ? 1 : 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the find button pressed state matching the find panel visibility.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridLayout(object sender, EventArgs e)
        {
            _barBtnFeaturesFind.Down = _gvData.IsFindPanelVisible;
        }

        /// <summary>
        /// Selects the focused feature on the map; the remove button state is set first, before any
        /// early return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeatureGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _barBtnFeaturesRemove.Enabled = _gvData.FocusedRowHandle >= 0;

            try
            {
                // _bUpdating is set around SetFeatureSelected, so a focus change raised while a
                // selection is being applied returns here instead of selecting again.
                if ((e.FocusedRowHandle < 0) || (_barComboFeaturesLayer.EditValue == null) || _bUpdating)
                {
                    return;
                }

                var l = (VectorDataSettings.LayerWrapper)_barComboFeaturesLayer.EditValue;
                var iLayer = GetFeatureLayerIndex(l);
                var strFeatureId = string.IsNullOrEmpty(l.IdAttribute) ? VectorLayerSettings.DEFAULT_ID_ATTRIBUTE_NAME : l.IdAttribute;

                // Selection needs the id column in the grid; without it or without a value nothing
                // is selected.
                if (_gvData.Columns.ColumnByFieldName(strFeatureId) != null)
                {
                    var value = _gvData.GetRowCellValue(e.FocusedRowHandle, strFeatureId);

                    if (value != null)
                    {
                        _bUpdating = true;
                        AlvoZoNET.SetFeatureSelected(iLayer, CategoryName, value.ToString(), 1);
                        _bUpdating = false;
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
        /// Right-clicking a layer row stores that layer in the label's Tag for the popup menu
        /// commands and opens the menu at the click point converted to screen coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerGridRowCellClick(object sender, RowCellClickEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (e.RowHandle >= 0))
            {
                var l = (VectorDataSettings.LayerWrapper)_gvLayers.GetRow(e.RowHandle);

                _barLblLayer.Tag = l;
                _pmLayer.ShowPopup(_gridLayers.PointToScreen(e.Location));
            }
        }
        #endregion
    }
}
