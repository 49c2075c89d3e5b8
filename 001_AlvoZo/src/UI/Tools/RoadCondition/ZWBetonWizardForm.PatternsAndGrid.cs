namespace AlvoZo.UI.Tools.RoadCondition
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Xpo;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.EditForm.Helpers;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using log4net;
    using NetTopologySuite.Geometries;
    using AlvoZo.UI.Forms;
    using static AlvoZo.Utils.SqliteDataBindingHelper;
    using AlvoZo.XML.Tools;
    using global::Shared.UI.Controls.Grid;
    using global::Shared.UI.Forms;
    using SharpMap.Data.Providers;
    using Keys = System.Windows.Forms.Keys;
    using Cursors = System.Windows.Forms.Cursors;

    /// <summary>
    /// Wizard form that records the condition values of a concrete road part.
    /// </summary>
    internal partial class ZWBetonWizardForm : XtraForm, IWizardForm, IPartIsDone
    {
        /// <summary>
        /// Occurs when the selection of the layer patterns changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnListViewPatternSelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is available only while at least one preset is selected.
            _btnDelete.Enabled = (_listBoxPattern.SelectedItems.Count > 0);

            // Only the first selected preset is applied; any further selections are ignored.
            foreach (ConditionPattern cp in _listBoxPattern.SelectedItems)
            {
                ApplyPattern(cp);
                break;
            }
        }

        /// <summary>
        /// Applies the attributes of the specified pattern to the form controls.
        /// </summary>
        /// <param name="p">The layer pattern.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyPattern( ConditionPattern p)
        {
            // Preset values go into the focused grid row first. UpdateCurrentRow then commits
            // them, so the row update handler refreshes the feature on the map.
            if (p._dicAttributes.Count > 0)
            {
                foreach (KeyValuePair<string, string> de in p._dicAttributes)
                {
                    GridColumn column = _gvData.Columns[de.Key];
                    bool ok = true;
                    // The scan runs over the whole field list without stopping early. A key is
                    // skipped if any field of that name is read-only, which keeps presets from
                    // overwriting protected attributes.
                    foreach (VectorDataSettings.FieldWrapper f in _dataManager.TheLayer.FieldList)
                    {
                        if (f.Name == de.Key)
                        {
                            if (f.ReadOnly)
                                ok = false;
                        }
                    }
                    if (ok)
                        _gvData.SetRowCellValue(_gvData.FocusedRowHandle, column, de.Value);
                }
                _gvData.UpdateCurrentRow();
            }

            _bChanging = false;

            // The value -1 marks a preset entry as unset and clears the matching text box. The
            // other values are written with the invariant culture, so 2.5 always shows as "2.5"
            // whatever the user's locale.
            if (p.ZWAUN != -1)
            {
                _textAUN.Text = p.ZWAUN.ToString();
            }
            else
                _textAUN.Text = "";
        
            if (p.ZWLQR_meter != -1)
            {
                _textLQRL.Text = p.ZWLQR_meter.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textLQRL.Text = "";

            if (p.ZWLQR_percent != -1)
            {
                _textLQRP.Text = p.ZWLQR_percent.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textLQRP.Text = "";

            if (p.ZWBTE_qmeter != -1)
            {
                _textBTEF.Text = p.ZWBTE_qmeter.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textBTEF.Text = "";

            if (p.ZWBTE_percent != -1)
            {
                _textBTEP.Text = p.ZWBTE_percent.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textBTEP.Text = "";

            if (p.ZWEKS_meter != -1)
            {
                _textEKSL.Text = p.ZWEKS_meter.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textEKSL.Text = "";

            if (p.ZWEKS_percent != -1)
            {
                _textEKSP.Text = p.ZWEKS_percent.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textEKSP.Text = "";


            if (p.ZWSPT_percent != -1)
            {
                _textSPT.Text = p.ZWSPT_percent.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textSPT.Text = "";

            if (p.ZWLQR_meter != -1)
            {
                _textLQRL.Text = p.ZWLQR_meter.ToString(CultureInfo.InvariantCulture);
            }
            else
                _textLQRL.Text = "";


            // A preset status is copied only when a part binding exists. Without one, the status
            // is dropped and the grid is given an empty list.
            if (p.Status.HasValue && _partbinding != null)
            {
                _partbinding.Status = p.Status.Value;
            }

            _bChanging = false;

            // The grid is reloaded with this form as the IPartIsDone callback, so it can ask the
            // form whether the part is complete.
            IPartIsDone arg = this;
            if (_partbinding != null)
            {
                _grid.Set(new List<StreetPartBinding> { _partbinding }, arg);
            }
            else
                _grid.Set(new List<StreetPartBinding>(), arg);
        }


        /// <summary>
        /// Occurs when a user click a cell in the data grid of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RowCellClickEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridRowCellClick(object sender, RowCellClickEventArgs e)
        {
            try {
                // Negative handles stand for group, filter or new-item rows, which have no data
                // object behind them.
                if (e.RowHandle < 0)
                    return;
          
                if (e.Button == MouseButtons.Left)
                {
                    BasePersistentClass rowObject = (BasePersistentClass)_gvData.GetRow(e.RowHandle);
                    RoadConditionSettings.LayerWrapper layer = _dataManager.TheLayer;
                    // When the layer has no configured id attribute, "FID" is used. This fallback
                    // matches the one in the row update handler.
                    string idAttribute = !string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : "FID";
                    string fid = rowObject.GetMemberValue(idAttribute).ToString();

                    // Handle clicked checkedit immedately without having to wait twice for the valuechanged event.
                    if (e.Column != _gvData.Columns[0] && e.Column.ColumnEdit is RepositoryItemCheckEdit)
                    {
                        bool isLocked = false;

                        foreach (VectorDataSettings.FieldWrapper fw in layer.FieldList)
                        {
                            // Only boolean fields that lock the form count here, and the clicked
                            // column's own field is left out.
                            if (fw.Type != VectorDataSettings.FieldWrapper.FieldType.BooleanCheck || !fw.LocksForm) continue;
                            if (e.Column.FieldName.Equals(fw.Name)) continue;

                            int value = Convert.ToInt32(rowObject.GetMemberValue(fw.Name));

                            if (value == 1)
                            {
                                isLocked = true;
                            }
                        }

                        // Marking the click as handled stops the grid from toggling the check box
                        // itself. This saves waiting for a second value-changed event before the
                        // change takes effect.
                        e.Handled = true;
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    BasePersistentClass rowObject = _gvData.GetRow(e.RowHandle) as BasePersistentClass;

                    if (rowObject != null)
                    {
                        RoadConditionSettings.LayerWrapper layer = _dataManager.TheLayer;
                        string idAttribute = !string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : "FID";
                        string fid = rowObject.GetMemberValue(idAttribute).ToString();
                    }
                 
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user instead of being passed to the grid's
                // event dispatcher.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        #region data grid edit form

        /// <summary>
        /// Sets the enabled property of all <see cref="Control" />s in <paramref name="coll" />,
        /// but <paramref name="controlSource" />, to the negated value of <paramref name="bState" />.
        /// </summary>
        /// <param name="controlSource">The <see cref="Control" /> that fires this request.</param>
        /// <param name="bState">The locking state of the controls.</param>
        /// <param name="coll">The bindable controls of the edit form.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFeatureFormState(Control controlSource, bool bState, EditFormBindableControlsCollection coll)
        {
            foreach (Control control in coll)
            {
                // The control that fired the request stays enabled, so the user can clear the lock
                // again.
                if (control != controlSource)
                {
                    control.Enabled = !bState;
                }
            }
        }


        /// <summary>
        /// Occurs when the custom data grid edit view form is about to be shown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ShowingPopupEditFormEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridEditFormShowing(object sender, ShowingPopupEditFormEventArgs e)
        {
            e.EditForm.CloseBox = e.EditForm.MaximizeBox = e.EditForm.MinimizeBox = false;
        }


        /// <summary>
        /// Occurs when the custom data grid edit form is prepared.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EditFormPreparedEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridEditFormPrepared(object sender, EditFormPreparedEventArgs e)
        {
            Form form = e.Panel.Parent as Form;

           // The location is stored when the form closes, so the next edit form opens where the
           // user last left it.
           form.Closed += FormOnClosed;

            // The saved location is reused only if the full form size would still fit there.
            // Otherwise Windows picks the position, which keeps the form from opening off-screen
            // after a display change.
            if (_control._DataGridEditFormLocation.HasValue && AlvoZoForm.GeometryIsValidLocation(_control._DataGridEditFormLocation.Value, form.Size))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = _control._DataGridEditFormLocation.Value;
            }
            else
            {
                form.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            // Pending field edits from a previous edit form are discarded, so only values changed
            // in this session reach the part.
            _dicAttributes.Clear();

            // Display the combobox with its full text content.
            RoadConditionSettings.LayerWrapper layer = _dataManager.TheLayer;

            foreach (VectorDataSettings.FieldWrapper f in layer.FieldList)
            {

                if (f.Type == VectorDataSettings.FieldWrapper.FieldType.Text)
                {

                    // Text fields are expected to use a combo box in the edit form. The cast fails
                    // if another editor is bound to such a field.
                    ComboBoxEdit cbe = (ComboBoxEdit)e.BindableControls[f.Name];
                    cbe.Properties.Items.Clear();
                    cbe.Properties.Items.AddRange(f.TextOptions);
                    cbe.Properties.Sorted = f.SortOptions;

                    // Avoid the combo box to dissapear when using keyboard only.
                    if (f.RestrictOptions)
                    {
                        // With restricted options, typing is disabled so only the listed values
                        // can be picked.
                        cbe.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                }

                if (f.Type == VectorDataSettings.FieldWrapper.FieldType.BooleanCheck)
                {
                    if (f.LocksForm)
                    {
                        CheckEdit ce = (CheckEdit)e.BindableControls[f.Name];
                        // The locked state is applied when the form opens, so a box that is
                        // already checked disables the other fields from the start.
                        UpdateFeatureFormState(ce, ce.Checked, e.BindableControls);
                    }
                }

                if (f.Type == VectorDataSettings.FieldWrapper.FieldType.BinaryScreenshot)
                {
                    PictureEdit pe = (PictureEdit)e.BindableControls[f.Name];
                    pe.ToolTip = Properties.Resources.strEditFormImageHint;
                    pe.Cursor = Cursors.Hand;
                }
            }

            // The bindable controls are stored in the form's Tag, so they can be reached later
            // from the form itself.
            form.Tag = e.BindableControls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormOnClosed(object sender, EventArgs eventArgs)
        {
            Form form = sender as Form;
            if (form != null)
            {
                // The handler removes itself, so the closed form does not keep this wizard
                // attached.
                form.Closed -= FormOnClosed;
                _control._DataGridEditFormLocation = form.Location;
            }
        }

        /// <summary>
        /// Occurs when the focused row changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FocusedRowChangedEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeatureGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Occurs when a user updated a row in the data grid of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RowObjectEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridRowUpdated(object sender, RowObjectEventArgs e)
        {
            try {
                RoadConditionSettings.LayerWrapper layer = _dataManager.TheLayer;

                BasePersistentClass rowObject = (BasePersistentClass)e.Row;
                // Listeners of the part binding are told that PartLength may have changed after
                // the row edit.
                _partbinding.FirePropertyChanged("PartLength");

                string idAttribute = !string.IsNullOrEmpty(layer.IdAttribute) ? layer.IdAttribute : "FID";

                foreach (var f in layer.FieldList)
                {
                    if (f.Type == VectorDataSettings.FieldWrapper.FieldType.Text)
                    {
                        // Adaptive option lists learn new values. Any non-empty text not yet
                        // listed is added, so it is offered the next time the form opens;
                        // duplicates are never added.
                        if (f.AdaptiveOptionList)
                        {
                            object sValue = rowObject.GetMemberValue(f.Name);
                            if (sValue != null)
                            {
                                string sText = sValue.ToString();
                                if (!string.IsNullOrEmpty(sText))
                                {
                                    if (!f.TextOptions.Contains(sText))
                                    {
                                        f.TextOptions.Add(sText);
                                    }
                                }
                            }
                        }
                    }
                }

                string fid = rowObject.GetMemberValue(idAttribute).ToString();

                int id = layer.LayerId;
                // Only the edited feature is reloaded, and a render is requested so the map shows
                // the new attributes.
                NET.AlvoZoNET.UpdateFeatures(id, "FID", new[] { fid });
                NET.AlvoZoNET.RequestRender();

                // The row is redrawn so that unbound and computed cells show the stored values.
                _gvData.RefreshRow(e.RowHandle);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Occurs when the data grid needs to unbound data for the specified column.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomColumnDataEventArgs" /> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Rows that XPO has not loaded yet, or null rows, have no members to read or write.
            if (e.Row is NotLoadedObject || e.Row == null)
                return;

            if (e.IsGetData)
            {
                switch (e.Column.Name)
                {
                    case "isWall":
                        {
                            BasePersistentClass rowObject = (BasePersistentClass)e.Row;
                            int value = Convert.ToInt32(rowObject.GetMemberValue("isWall"));
                            // The stored integer is shown as a check box: any nonzero value means
                            // true, so 2 shows as checked.
                            e.Value = (value != 0);
                            break;
                        }
                }
            }
            else
            {
                switch (e.Column.Name)
                {
                    case "isWall":
                        {
                            int value = Convert.ToInt32(e.Value);
                            BasePersistentClass rowObject = (BasePersistentClass)e.Row;
                            rowObject.SetMemberValue("isWall", value);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Occurs when a user is validating a data grid row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ValidateRowEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            List<VectorDataSettings.FieldWrapper> v = new List<VectorDataSettings.FieldWrapper>();

            foreach (VectorDataSettings.FieldWrapper f in _dataManager.TheLayer.FieldList)
            {
                // Only mandatory fields that have a column in the grid are checked. A value of
                // only whitespace counts as empty, so "  " fails just like null.
                if (f.Mandatory == false) continue;

                GridColumn column = _gvData.Columns[f.Name];

                if (column == null) continue;

                object o = _gvData.GetRowCellValue(e.RowHandle, column);

                if ((o == null) || (string.IsNullOrEmpty(o.ToString().Trim())))
                {
                    v.Add(f);
                    e.Valid = false;
                }
            }

            if (e.Valid == false)
            {
                foreach (var t in v)
                {
                    // The error text lists the missing field names, one per line, followed by a
                    // blank line.
                    e.ErrorText += t.Name + Environment.NewLine;
                }
                e.ErrorText += Environment.NewLine;
            }
            else
            {
                // loadvalueinto binding
                foreach (KeyValuePair<string, string> de in _dicAttributes)
                {
                    if (de.Value == null)
                    {
                        _part._dicAttributes[de.Key] = null;
                    }
                    else
                    {
           
                    _part._dicAttributes[de.Key] = de.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when a user is validatiing a form cell.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="BaseContainerValidateEditorEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataGridValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            EditFormValidateEditorEventArgs r = e as EditFormValidateEditorEventArgs;

            // Only edits made in the popup edit form are recorded. Ordinary in-cell edits pass
            // through here unchanged.
            if (r == null) return;

            foreach (VectorDataSettings.FieldWrapper f in _dataManager.TheLayer.FieldList)
            {
                if (f.Name == r.Column.FieldName)
                {
                    object value = e.Value;

                    // Empty input is recorded as null rather than an empty string. The row
                    // validation then clears that attribute on the part.
                    if ((value == null) || (string.IsNullOrEmpty(value.ToString())))
                    {
                        _dicAttributes[f.Name] = null;
                    }
                    else
                    {
                        _dicAttributes[f.Name] = RoadConditionDataManager.AsString(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when a user is editing an invalid data grid row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="InvalidRowExceptionEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's own error dialog, so an invalid row stays in edit
            // mode without extra prompts.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Retrieves the actually focused control from the specified <paramref name="control"/>.
        /// </summary>
        /// <param name="control">The control to inspect</param>
        /// <returns>The current selected control</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Windows.Forms.Control FindFocusedControl(System.Windows.Forms.Control control)
        {
            ContainerControl container = control as ContainerControl;
            // Goes down through nested containers to the innermost active control. A control that
            // is not a container is returned as it is.
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPartDone(StreetPart part, bool b)
        {
            bool ok = true;

            try
            {
                foreach (VectorDataSettings.FieldWrapper f in _dataManager.TheLayer.FieldList)
                {
                    if (f.Mandatory)
                    {
                        GridColumn column = _gvData.Columns[f.Name];
                        // Only row 0 is checked, so this assumes the grid holds the single row of
                        // the current part.
                        object o = _gvData.GetRowCellValue(0, column);

                    
                        if (o == null || string.IsNullOrEmpty(o.ToString().Trim()))
                        {
                            // The flag b selects interactive mode. Only then is the edit form
                            // opened and focus returned to the control that had it before, so the
                            // user can fill the gap right away.
                            if (b)
                            {
                                System.Windows.Forms.Control p = FindFocusedControl(this);

                                    _gvData.ShowEditForm();

                                if (p != null)
                                {
                                    p.Focus();
                                    // Not moved on from the last entry: there SetNextInput calls
                                    // SetDone, and SetDone calls IsPartDone again with b set.
                                    if (_listFocusOrder.IndexOf(p) < _listFocusOrder.Count - 1)
                                        SetNextInput();
                                }
                            }
                            ok = false;
                            // Stops at the first empty mandatory field, so the edit form is opened
                            // at most once per call.
                            break;
                        }
                    }
                }

                // When prompting is requested and a mandatory field was empty, the checks run a
                // second time after the edit form has been shown. The result then reflects
                // whatever the user entered in the meantime, not the state before the prompt.
                if (!ok && b)
                {
                    ok = true;

                    foreach (VectorDataSettings.FieldWrapper f in _dataManager.TheLayer.FieldList)
                    {
                        if (f.Mandatory)
                        {
                            GridColumn column = _gvData.Columns[f.Name];
                            object o = _gvData.GetRowCellValue(0, column);

                            if (o == null || string.IsNullOrEmpty(o.ToString().Trim()))
                            {
                                ok = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }

            return ok;
        }


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
