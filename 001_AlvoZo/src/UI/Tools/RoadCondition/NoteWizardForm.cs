/*
 * Runs a small window for entering a condition note on one street part: a numeric note box, a
 * one-row attribute grid bound to the layer's SQLite table, saved condition patterns, and buttons
 * for screenshot, clear and exit. SetPart binds a part, filters the server-mode grid source to
 * that part's row and refreshes the PartDetailGrid summary. Typed note values go to the part
 * binding and are written through the data manager. Attribute edits run in the grid's popup edit
 * form: ValidatingEditor collects each value in _dicAttributes, ValidateRow checks mandatory
 * fields and copies the values into the part, and RowUpdated has AlvoZoNET update the feature and
 * render. Tab or Enter walks from the note box to the Exit button, and leaving the last entry runs
 * SetDone, which may mark the part DONE before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AlvoZo.NET;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using Shared.Sqlite.Utils;
using global::Shared.UI.Forms;
using DevExpress.XtraEditors.Controls;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Also serves as the IPartIsDone judge passed to PartDetailGrid and used by SetDone. The check
    /// reads mandatory fields from row 0 of _gvData, which SetPart's filter limits to the current
    /// part's row.
    /// </summary>
    internal class NoteWizardForm : DevExpress.XtraEditors.XtraForm, IWizardForm, IPartIsDone
    {
        /// <summary>
        /// Owning form. It supplies the data manager, the runtime used for screenshots and the
        /// remembered edit-form location that every edit form opened here reuses.
        /// </summary>
        private readonly RoadConditionForm _control;
        /// <summary>
        /// Summary grid over the _gv DataGridView. It holds at most the current binding and is
        /// disposed in OnClosed.
        /// </summary>
        private readonly PartDetailGrid _grid;
        /// <summary>
        /// Entries visited in order by Tab and Enter: the note box first and the Exit button last.
        /// Leaving the last entry runs SetDone.
        /// </summary>
        private readonly List<Control> _listFocusOrder;
        /// <summary>
        /// Patterns loaded from the workspace patterns folder, kept sorted and mirrored item for
        /// item in _listBoxPattern.
        /// </summary>
        private readonly List<ConditionPattern> _listPattern;
        /// <summary>
        /// Raised while SetPart clears text boxes, so _textNote_TextChanged returns at once instead
        /// of handling the cleared text.
        /// </summary>
        private bool _bChanging;
        /// <summary>
        /// Part whose values are edited. When no binding is set, it is the dummy part built in
        /// SetPart.
        /// </summary>
        private StreetPart _part;
        /// <summary>
        /// Current binding, or null. Status changes and note overwrites are written here.
        /// </summary>
        private StreetPartBinding _partbinding;

        /// <summary>
        /// Values typed into the edit form, keyed by field name, with null for an empty value. It
        /// is reset for each edit form and copied into _part only when the row passes validation.
        /// </summary>
        public readonly Dictionary<string, string> _dicAttributes;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView _gv;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider1;
        private DevExpress.XtraEditors.CheckEdit _checkAlwaysOnTop;
        private DevExpress.XtraEditors.TextEdit _textNote;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl _lblAUN;
        private global::Shared.UI.Controls.Grid.GridControlEx _gridData;
        private global::Shared.UI.Controls.Grid.NonModalEditFormGridView _gvData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private DevExpress.XtraEditors.GroupControl groupBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private DevExpress.XtraEditors.ListBoxControl _listBoxPattern;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton _btnDelete;
        private DevExpress.XtraEditors.TextEdit _textPatternName;
        private DevExpress.XtraEditors.SimpleButton _btnNewPattern;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private DevExpress.XtraEditors.SimpleButton _btnScreenshot;
        private DevExpress.XtraEditors.SimpleButton _btnClear;
        private DevExpress.XtraEditors.SimpleButton _btnExit;

        public NoteWizardForm(RoadConditionForm control)
        {
            _dicAttributes = new Dictionary<string, string>();

            InitializeComponent();

            this.Closing += OnClosing;
            _gvData.DisableOnEditFormOpen = false;

            // Must be assigned before the pattern folder and InitGrid below are reached, because
            // _dataManager reads through _control.
            _control = control;
            _grid = new PartDetailGrid(control, _gv);

            _listFocusOrder = new List<Control>();
            _listFocusOrder.Add(_textNote);
            _listFocusOrder.Add(_btnExit);

            _listPattern = new List<ConditionPattern>();
            // Every *.pap file in the workspace patterns folder is loaded, and files for which
            // ConditionPattern.Load returns null are skipped. Without the folder, the list box
            // stays empty.
            if (Directory.Exists(System.IO.Path.Combine(_dataManager.Config.PathWorkspace, "patterns")))
            {
                var files =
                    Directory.GetFiles(
                        System.IO.Path.Combine(_dataManager.Config.PathWorkspace, "patterns"), "*.pap");

                foreach (var file in files)
                {
                    var p = ConditionPattern.Load(file);
                    if (p != null)
                    {
                        _listPattern.Add(p);
                    }
                }

                if (_listPattern.Count > 0)
                {
                    // The first pattern serves as the comparer, so sorting needs at least one
                    // item.
                    _listPattern.Sort(_listPattern[0]);
                }

                _listBoxPattern.Items.AddRange(_listPattern.ToArray());
            }
            
            Shown += OnShownSelectFirstInput;
            Closed += OnClosedReleaseDataSource;

            // Builds the attribute grid once, for the data manager's layer. SetPart later only
            // changes the filter on its data source.
            InitGrid(_dataManager._factory.GetConnection(_dataManager.TheLayer, null), _dataManager.TheLayer);
        }

        /// <summary>
        /// Rebuilds _gvData for the given layer table. It drops any old data source and columns,
        /// and reads the table's column names from SQLite. It adds one column per attribute that is
        /// not the primary key, a street part column or a hidden field, and picks an editor from
        /// the field settings. It then assigns visible positions and binds a server-mode source.
        /// </summary>
        private void InitGrid(System.Data.Common.DbConnection conn, RoadConditionSettings.LayerWrapper wrapper)
        {
            try
            {
                // The old server-mode source is disposed before the columns are rebuilt, so a
                // second call does not leave it open.
                if (_gridData.DataSource != null)
                {
                    var ds = (XPServerCollectionSource) _gridData.DataSource;
                    ds.Dispose();
                    _gridData.DataSource = null;
                }

                _gvData.Columns.Clear();

                string sPrimaryColumn;
                string sGeomColumn;
                SqliteHelper.GetGeometryInfo(conn, wrapper.Name, out sGeomColumn, out string strGeomType, out string strGeomDim);
                sPrimaryColumn = conn.GetPrimaryKeyName(wrapper.Name);
                // Tables without a reported primary key fall back to OGC_FID.
                if (string.IsNullOrEmpty(sPrimaryColumn))
                {
                    sPrimaryColumn = "OGC_FID";
                }

                var listColumns = new List<string>();
                bool bMmid = false;
                bool bMmname = false;
                bool bMmpos = false;
                bool bMmlat = false;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM pragma_table_info(@tableName)";
                    var paramTable = cmd.CreateParameter();
                    paramTable.ParameterName = "@tableName";
                    paramTable.Value = wrapper.Name;
                    cmd.Parameters.Add(paramTable);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listColumns.Add(reader.GetString(1));
                        }

                        for (int i = 0; i < listColumns.Count; ++i)
                        {
                            if (listColumns[i].ToLower() == sPrimaryColumn.ToLower())
                            {
                                continue;
                            }

                            if (listColumns[i] == "section_pos")
                            {
                                bMmpos = true;
                            }

                            if (listColumns[i] == "section_name")
                            {
                                bMmname = true;
                            }

                            if (listColumns[i] == "lat")
                            {
                                bMmlat = true;
                            }

                            if (listColumns[i] == "mmid")
                            {
                                bMmid = true;
                            }
                        }
                    }
                }

                var ds2 = SqliteDataBindingHelper.CreateServerModeTableSource(conn, wrapper.Name, false, null);

                if (ds2 != null)
                {
                    // Taken after Columns.Clear above, so it is 0 here. Field positions below
                    // start from it.
                    int iColumnCount = _gvData.Columns.Count;
                    foreach (string colname in listColumns)
                    {
                        // Only an exact-case match skips the primary key here.
                        if (colname == sPrimaryColumn)
                        {
                            continue;
                        }

                        if (RoadConditionLayerTools.AllStreetPartColumnNames.Contains(colname))
                        {
                            continue;
                        }

                        VectorDataSettings.FieldWrapper fw = null;
                        if (wrapper.Fields.ContainsKey(colname))
                        {
                            fw = wrapper.Fields[colname];
                            if (fw.Hidden)
                            {
                                continue;
                            }
                        }

                        // Every added column starts at index -1, hidden in both the grid and the
                        // edit form, until the ordering passes below give it a position.
                        GridColumn col = _gvData.Columns.AddVisible(colname);
                        col.VisibleIndex = col.OptionsEditForm.VisibleIndex = -1;
                        col.Caption = colname;

                        // The field settings are kept in the column's Tag, or null for a column
                        // without settings.
                        col.Tag = fw;
                        if (fw != null)
                        {
                            col.OptionsEditForm.CaptionLocation = EditFormColumnCaptionLocation.Near;
                            col.OptionsEditForm.ColumnSpan = 1;

                            if (!string.IsNullOrEmpty(fw.FormCaption))
                            {
                                col.OptionsEditForm.Caption = col.Caption = fw.FormCaption;
                            }

                            col.OptionsColumn.ReadOnly = fw.ReadOnly;
                            switch (fw.Type)
                            {
                                // Date/time fields get a date editor with time editing and the
                                // general date/time mask "G".
                                case VectorDataSettings.FieldWrapper.FieldType.DateTime:
                                    RepositoryItemDateEdit rducontrol_2 = new RepositoryItemDateEdit();
                                    rducontrol_2.CalendarTimeEditing = DefaultBoolean.True;
                                    rducontrol_2.Mask.UseMaskAsDisplayFormat = true;
                                    rducontrol_2.Mask.EditMask = "G";
                                    col.ColumnEdit = rducontrol_2;
                                    break;

                                case VectorDataSettings.FieldWrapper.FieldType.Text:
                                    if (fw.TextLines == 1)
                                    {
                                        RepositoryItemTextEdit rducontrol_0 = new RepositoryItemTextEdit();
                                        col.ColumnEdit = rducontrol_0;
                                    }
                                    else
                                    {
                                        RepositoryItemMemoEdit rdmcontrol_1 = new RepositoryItemMemoEdit();
                                        rdmcontrol_1.AcceptsReturn = true;
                                        rdmcontrol_1.WordWrap = true;
                                        rdmcontrol_1.LinesCount = fw.TextLines;
                                        col.ColumnEdit = rdmcontrol_1;
                                    }
                                    break;

                                case VectorDataSettings.FieldWrapper.FieldType.TextCombo:
                                    RepositoryItemComboBox rdcontrol_1 = new RepositoryItemComboBox();
                                    col.ColumnEdit = rdcontrol_1;
                                    break;

                                case VectorDataSettings.FieldWrapper.FieldType.BooleanCheck:
                                    RepositoryItemCheckEdit rdcontrol_3 = new RepositoryItemCheckEdit();
                                    if (fw.LocksForm)
                                    {
                                        rdcontrol_3.CheckedChanged += OnFeatureFormLockCheckedChanged;
                                    }

                                    col.ColumnEdit = rdcontrol_3;
                                    break;

                                case VectorDataSettings.FieldWrapper.FieldType.NumericSpin:
                                    RepositoryItemSpinEdit rdrcontrol_2 = new RepositoryItemSpinEdit();
                                    rdrcontrol_2.IsFloatValue = fw.NumericDigits > 0;
                                    // With NumericDigits 2, the mask is f2, values are floats and
                                    // the increment is 1/10^2 = 0.01. With 0 digits, the mask is
                                    // f0, values are whole and the increment is 1.
                                    rdrcontrol_2.Mask.EditMask = "f" + fw.NumericDigits;
                                    rdrcontrol_2.Mask.UseMaskAsDisplayFormat = true;
                                    rdrcontrol_2.MinValue = Convert.ToDecimal(fw.NumericMinimum);
                                    rdrcontrol_2.MaxValue = Convert.ToDecimal(fw.NumericMaximum);
                                    rdrcontrol_2.Increment = Convert.ToDecimal(1.0/Math.Pow(10, fw.NumericDigits));
                                    col.ColumnEdit = rdrcontrol_2;
                                    break;

                                case VectorDataSettings.FieldWrapper.FieldType.Binary:
                                case VectorDataSettings.FieldWrapper.FieldType.BinaryScreenshot:
                                    col.OptionsColumn.AllowGroup = col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                                    break;
                            }

                            col.OptionsColumn.AllowEdit = !fw.ReadOnly;
                        }

                        // Every column, with settings or not, is locked against filtering,
                        // grouping, sorting, moving and hiding.
                        col.OptionsFilter.AllowFilter = false;
                        col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                        col.OptionsColumn.AllowMove = false;
                        col.OptionsColumn.AllowShowHide = false;
                    }

                    List<VectorDataSettings.FieldWrapper> coll2 = wrapper.FieldList;
                    // Sorted with VectorLayerFieldSorter. Each field that got a column then takes
                    // position iColumnCount plus its Index, and fields without a column are passed
                    // over.
                    coll2.Sort(new VectorLayerFieldSorter());
                    foreach (VectorDataSettings.FieldWrapper fw in coll2)
                    {
                        DevExpress.XtraGrid.Columns.GridColumn col = _gvData.Columns[fw.Name];
                        if (col != null)
                        {
                            col.VisibleIndex = col.OptionsEditForm.VisibleIndex = iColumnCount + fw.Index;
                        }
                    }

                    // Columns still at -1 have no field settings and go to the end in column
                    // order. Example: with 5 columns and 3 fields that each have a column, iLeft
                    // is 2, so the first leftover column gets 5 - 2 = 3 and the next gets 5 - 1 =
                    // 4.
                    int iLeft = _gvData.Columns.Count - iColumnCount - coll2.Count;
                    for (int i = 0; i < _gvData.Columns.Count; ++i)
                    {
                        DevExpress.XtraGrid.Columns.GridColumn col = _gvData.Columns[i];
                        if (col.VisibleIndex < 0)
                        {
                            col.OptionsEditForm.VisibleIndex = col.VisibleIndex = _gvData.Columns.Count - iLeft;
                            iLeft--;
                        }
                    }

                    // The edit form title names the id attribute, or OGC_FID when the layer sets
                    // none.
                    _gvData.OptionsEditForm.FormCaptionFormat = "Detail - " + (!string.IsNullOrEmpty(wrapper.IdAttribute) ? wrapper.IdAttribute : "OGC_FID") + " = {1}";
                    _gvData.GridControl.DataSource = ds2;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and shown in a dialog. The finally block still refreshes and
                // best-fits whatever columns exist.
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(
                    this,
                    AlvoZo.Properties.Resources.strError,
                    ex,
                    true);
            }
            finally
            {
                ((GridControl) _gridData).RefreshDataSource();
                _gvData.BestFitColumns();
            }
        }

        /// <summary>
        /// Handler for check editors whose field locks the form. It finds the popup edit form
        /// hosting the box and uses the controls list that OnDataGridEditFormPrepared put in the
        /// form's Tag. While the box is checked, every other control is disabled, and unchecking
        /// enables them again. Outside an edit form, or before Tag is set, nothing happens.
        /// </summary>
        private void OnFeatureFormLockCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckEdit check = (CheckEdit) sender;
                Form form = check.FindForm();
                {
                    if (form != null && (form.Tag != null))
                    {
                        UpdateFeatureFormState(check, check.Checked, (EditFormBindableControlsCollection) form.Tag);
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(
                    this,
                    AlvoZo.Properties.Resources.strError,
                    ex,
                    true);
            }
        }

        /// <summary>
        /// Read through _control on each access, so it works only once _control is assigned.
        /// </summary>
        private RoadConditionDataManager _dataManager => _control._dataManager;

        /// <summary>
        /// Focuses entry idx of _listFocusOrder. For a text editor, the caret is also scrolled into
        /// view.
        /// </summary>
        private void SetInput(int idx)
        {
            var control = _listFocusOrder[idx];
            control.Focus();
            if (control is TextEdit)
            {
                ((TextEdit) control).ScrollToCaret();
            }
        }

        /// <summary>
        /// Moves focus to the entry after the active control in _listFocusOrder, or runs SetDone
        /// when the active control is the last entry. Returns false when focus is outside the list,
        /// so the key keeps its normal meaning.
        /// </summary>
        private bool SetNextInput()
        {
            int idx = _listFocusOrder.IndexOf(ActiveControl);

            // Falls back to the active control's parent, so a child control inside a listed entry
            // still counts as that entry.
            if (idx == -1)
            {
                idx = _listFocusOrder.IndexOf(ActiveControl.Parent);
            }

            if (idx != -1)
            {
                if (idx < _listFocusOrder.Count - 1)
                {
                    SetInput(idx + 1);
                }
                else
                {
                    SetDone();
                }

                return true;
            }

            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only plain Tab and Enter are taken over. With Shift or another modifier, keyData
            // differs and the default handling runs.
            if (keyData == Keys.Tab || keyData == Keys.Enter)
            {
                if (SetNextInput())
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetDone()
        {
            // With no binding, the method returns without closing, so Exit does nothing until a
            // part is set.
            if (_partbinding == null)
            {
                return;
            }

            // A part is marked DONE only when it is still TODO, has a condition value (-1
            // means none) and has every mandatory field filled. The window closes in every case.
            if ((_partbinding.Status == StreetPartWorkingStatus.TODO) &&
                (_part.Condition.ConditionValue != -1) &&
                ((IPartIsDone)this).IsPartDone(_part, true))
            {
                _partbinding.Status = StreetPartWorkingStatus.DONE;
            }
            Close();
        }

        /// <summary>
        /// An open edit form is closed through CloseEditFormEx before this window closes.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            if (_gvData.IsEditFormOpen)
            {
                _gvData.CloseEditFormEx();
            }
        }

        /// <summary>
        /// Disposes the summary grid first. base.OnClosed then raises Closed, where
        /// OnClosedReleaseDataSource frees the data source.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            _grid.Dispose();
            base.OnClosed(e);
        }

        /// <summary>
        /// Switches the window to another binding, or to none when part is null. If an open edit
        /// form refuses to close, the switch is abandoned and the old part stays. Otherwise, the
        /// text boxes are cleared, the grid is filtered to the part's row and the summary grid is
        /// refreshed. An edit form that was open is reopened at its old position.
        /// </summary>
        public void SetPart(StreetPartBinding part)
        {
            // The static two-argument Equals accepts null on either side, so setting null twice
            // also returns early.
            if (Equals(part, _partbinding))
            {
                return;
            }

            bool bEditFormVisible = _gvData.IsEditFormOpen;
            Point pEdit = Point.Empty;
            if (bEditFormVisible)
            {
                pEdit = _gvData.EditForm.Location;
                bool bClosed = _gvData.CloseEditFormEx();
                if (!bClosed)
                {
                    return;
                }
            }

            // _bChanging is raised only around this loop. ClearFields below runs with it off.
            _bChanging = true;
            foreach (var h in _listFocusOrder)
            {
                if (h is TextEdit)
                {
                    h.Text = "";
                }
            }
            _bChanging = false;

            _partbinding = part;

            bool bExists = true;

            // Without a binding, a dummy part with a dummy section, street and layer is built, so
            // the title, filter and column count below still have values. _partbinding stays null
            // while _part points at the dummy part.
            if (part == null)
            {
                part = new StreetPartBinding(0, new StreetPart(-1));
                part.GetPart().Parent = new StreetSection();
                part.GetPart().Parent.Parent = new Street("Dummy", 0);
                part.GetPart().Parent.Parent.Layer = new RoadConditionSettings.LayerWrapper("Dummy");
                bExists = false;
            }

            Text = part.PartName;

            _part = part.GetPart();
            _part._dicAttributes.Clear();
            ClearFields(false);

            int iUniqueID = part.GetPart().PK_UID;

            var ds = _gridData.DataSource as XPServerCollectionSource;
            // The fixed filter keeps the grid on the row whose OGC_FID equals the part's PK_UID,
            // which is the row IsPartDone reads as row 0.
            ds.FixedFilterString = "OGC_FID = " + iUniqueID.ToString();

            // The edit form takes its column count from the part's layer.
            _gvData.OptionsEditForm.EditFormColumnCount = _part.Parent.Parent.Layer.EditFormColumnCount;

            // Reset so that RefreshGrid gets an empty list for the dummy part.
            if (!bExists)
            {
                part = null;
            }

            if (bEditFormVisible)
            {
                _gvData.ShowEditForm();
                if (_gvData.IsEditFormOpen)
                {
                    _gvData.EditForm.Location = pEdit;
                }
            }

            RefreshGrid(part);
            SetInput(0);
        }

        /// <summary>
        /// Reloads the focused row's object from the database and redraws it. Failures are only
        /// logged.
        /// </summary>
        public void RefreshRow()
        {
            try
            {
                var part = (SqliteDataBindingHelper.BasePersistentClass) _gvData.GetRow(_gvData.FocusedRowHandle);
                part.Reload();
                _gvData.RefreshRow(_gvData.FocusedRowHandle);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        public void RefreshGrid()
        {
            RefreshGrid(_partbinding);
        }

        /// <summary>
        /// The summary grid shows either the one binding or nothing, and gets this form to judge
        /// whether a part is done.
        /// </summary>
        private void RefreshGrid(StreetPartBinding part)
        {
            var cond = (IPartIsDone) this;

            if (part != null)
            {
                _grid.Set(new List<StreetPartBinding> {part}, cond);
            }
            else
            {
                _grid.Set(new List<StreetPartBinding>(), cond);
            }
        }

        /// <summary>
        /// bClearStatus also reopens a DONE part. Clearing the pattern selection keeps that
        /// pattern from being applied again without the user choosing it.
        /// </summary>
        private void ClearFields(bool bClearStatus)
        {
            _textNote.Text = "";
            if (bClearStatus && _partbinding != null)
            {
                if (_partbinding.Status == StreetPartWorkingStatus.DONE)
                {
                    _partbinding.Status = StreetPartWorkingStatus.TODO;
                }
            }

            // Setting SelectedIndex to -1 raises the list's selection handler, which then only
            // disables Delete.
            if (_listBoxPattern.SelectedIndex != -1)
            {
                _listBoxPattern.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Turns typed text into the binding's condition overwrite and writes the part to the
        /// database. Text that is not a number, empty text included, sets no overwrite but still
        /// writes the part and refreshes the row.
        /// </summary>
        private void _textNote_TextChanged(object sender, EventArgs e)
        {
            if (_bChanging)
            {
                return;
            }

            double d;
            if (double.TryParse(_textNote.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            {
                // Values above 10 are divided by 10 and written back, which raises this handler
                // again with the new text. That second run is what reaches the binding and the
                // database. Example: 250 becomes 25, then 2.5. With AP9Parameter.Digits at 2, the
                // format is #.## and shows 2.5.
                if (d > 10)
                {
                    d = d / 10;
                    _textNote.Text = d.ToString("#." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
                    return;
                }

                // Values up to 10, negatives included, are stored on the binding, and
                // _partConditionProperty is announced as changed.
                if (_partbinding != null)
                {
                    _partbinding.ConditionValueOverwrite = d;
                    _partbinding.FirePropertyChanged(StreetPartBinding._partConditionProperty);
                }
            }

            _control._dataManager.UpdatePartInDB(_part);

            RefreshRow();
        }


        /// <summary>
        /// Clears any error left by OnZWAUNBoxValidating once the value is accepted.
        /// </summary>
        private void OnTextBoxValidated(object sender, EventArgs e)
        {
            TextEdit te = sender as TextEdit;
            errorProvider1.SetError(te, "");
        }

        /// <summary>
        /// Rejects a non-empty note that is not a number or that falls outside 0 to 10 after
        /// scaling. Values between 10 and 100 are divided by 10 first. Example: 55 passes as 5.5,
        /// while 150 and -1 fail. On failure, focus stays in the box, the text is selected and the
        /// exception message is shown next to the box.
        /// </summary>
        private void OnZWAUNBoxValidating(object sender, CancelEventArgs e)
        {
            TextEdit te = (TextEdit) sender;
            if (string.IsNullOrEmpty(te.Text))
            {
                return;
            }

            try
            {
                double d = double.Parse(te.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture);
                if ((d > 10) && (d < 100))
                {
                    d = d / 10;
                }

                if (d < 0 || (d > 10))
                {
                    // The thrown exception carries the default message, which is what the error
                    // provider shows for an out-of-range value.
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                te.Select(0, te.Text.Length);
                errorProvider1.SetError(te, ex.Message);
            }
        }

        public enum ZWAUNEnum
        {
            nicht_bewerted = 0, sehr_schwach = 1, schwach = 2, deutlich = 3, stark = 4, sehr_stark = 5
        }

        private void OnAlwaysOnTopCheckedChanged(object sender, EventArgs e)
        {
            TopMost = _checkAlwaysOnTop.Checked;
        }

        private void OnBtnExitClick(object sender, EventArgs e)
        {
            SetDone();
        }

        /// <summary>
        /// Clears the binding's values first, then the note box and the pattern selection, and
        /// reopens a DONE part.
        /// </summary>
        private void OnBtnClearClick(object sender, EventArgs e)
        {
            if (_partbinding != null) _partbinding.ClearValues();
            ClearFields(true);
        }

        /// <summary>
        /// Saves a jpg screenshot in the workspace screenshots folder, creating the folder when
        /// needed, under a name from StreetPartBinding.GetNextScreenShotName. On failure, only a
        /// message is shown. On success, the file name is appended to the part's list and pushed to
        /// the binding. The part is then written to the database and both grids are refreshed.
        /// </summary>
        private void OnBtnScreenshotClick(object sender, EventArgs e)
        {
            string sFn = StreetPartBinding.GetNextScreenShotName(_part);
            string sPath = System.IO.Path.Combine(_control._dataManager.Config.PathWorkspace, @"screenshots");
            if (!Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }

            string sPathFn = System.IO.Path.Combine(sPath, sFn);
            bool bSucc = _control.Runtime.SaveScreenshot(sPathFn, "jpg");
            if (!bSucc)
            {
                TemplateMessageBox.ShowDialog(
                    this,
                    "Screenshot could not be created.",
                    sFn,
                    System.Drawing.SystemIcons.Error,
                    MessageBoxButtons.OK,
                    null,
                    null,
                    true,
                    null);
                return;
            }

            if (_part.ScreenShots == null)
            {
                _part.ScreenShots = new List<string>();
            }

            _part.ScreenShots.Add(sFn);

            if (_partbinding != null)
            {
                _partbinding.SetScreenShots(_part.ScreenShots);
            }

            _dataManager.UpdatePartInDB(_part);
            _grid.RefreshGridValues(null);
            RefreshRow();
        }

        /// <summary>
        /// Saves the current part's status, a copy of its attributes and its condition as a pattern
        /// under the typed name. A pattern with the same name, compared case-sensitively, is
        /// replaced and reported as updated. The list is re-sorted and the list box rebuilt from
        /// it, so both keep the same order. An empty name does nothing.
        /// </summary>
        private void OnBtnNewPatternClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_textPatternName.Text))
            {
                ConditionPattern cExisting = null;
                cExisting = _listPattern.Find(pp => pp.Name == _textPatternName.Text);
                string sMsg;
                if (cExisting != null)
                {
                    _listPattern.Remove(cExisting);
                    sMsg = "Pattern " + _textPatternName.Text + " updated.";
                }
                else
                {
                    sMsg = "Pattern " + _textPatternName.Text + " saved.";
                }

                // The attribute dictionary is copied, so later edits to the part do not alter the
                // stored pattern.
                var p = new ConditionPattern(_textPatternName.Text, _part.Status, new Dictionary<string, string>(_part._dicAttributes), _part.Condition);
                _listPattern.Add(p);
                p.Save(System.IO.Path.Combine(_dataManager.Config.PathWorkspace, "patterns"));
                _listPattern.Sort(p);
                _listBoxPattern.Items.Clear();
                _listBoxPattern.Items.AddRange(_listPattern.ToArray());
                TemplateMessageBox.ShowDialog(
                    _control,
                    "Saving Condition Pattern",
                    sMsg,
                    System.Drawing.SystemIcons.Information,
                    MessageBoxButtons.OK,
                    null,
                    null,
                    true,
                    null);
            }
        }

        /// <summary>
        /// Deletes only the first selected pattern. It is removed from the list and from the list
        /// box, and its .pap file named after the pattern is deleted from the patterns folder if
        /// present.
        /// </summary>
        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            foreach (ConditionPattern pp in _listBoxPattern.SelectedItems)
            {
                _listPattern.Remove(pp);
                string sPath = System.IO.Path.Combine(_dataManager.Config.PathWorkspace, "patterns") + "\\" + pp.Name +
                               ".pap";
                if (File.Exists(sPath))
                {
                    File.Delete(sPath);
                }

                _listBoxPattern.Items.Remove(pp);
                break;
            }
        }

        /// <summary>
        /// Enables Delete only while something is selected, and applies the first selected pattern.
        /// A cleared selection applies nothing.
        /// </summary>
        private void OnListViewPatternSelectedIndexChanged(object sender, EventArgs e)
        {
            _btnDelete.Enabled = (_listBoxPattern.SelectedItems.Count > 0);
            foreach (ConditionPattern p in _listBoxPattern.SelectedItems)
            {
                ApplyPattern(p);
                break;
            }
        }

        /// <summary>
        /// Writes the pattern's attribute values into the focused grid row, skipping fields the
        /// layer marks read-only, and commits the row. It then sets the note text from the
        /// pattern's condition overwrite, which runs _textNote_TextChanged, and copies the
        /// pattern's status onto the binding. Finally, the summary grid is refreshed as in
        /// RefreshGrid.
        /// </summary>
        public void ApplyPattern(ConditionPattern p)
        {
            if (p._dicAttributes.Count > 0)
            {
                foreach (var r in p._dicAttributes)
                {
                    DevExpress.XtraGrid.Columns.GridColumn col = _gvData.Columns[r.Key];
                    bool bAllow = true;
                    foreach (var fw in _dataManager.TheLayer.FieldList)
                    {
                        if ((fw.Name == r.Key) && fw.ReadOnly)
                        {
                            bAllow = false;
                        }
                    }

                    if (bAllow)
                    {
                        _gvData.SetRowCellValue(_gvData.FocusedRowHandle, col, r.Value);
                    }
                }

                // Committing the row runs the grid's row validation and row update handlers.
                _gvData.UpdateCurrentRow();
            }

            if (p.ConditionValueOverwrite != null)
            {
                _textNote.Text = p.ConditionValueOverwrite.Value.ToString(CultureInfo.InvariantCulture);
            }

            // A pattern without a status, or with no part bound, leaves the working status unchanged.
            if (p.Status != null && _partbinding != null)
            {
                _partbinding.Status = p.Status.Value;
            }

            _bChanging = false;
            var cond = (IPartIsDone) this;
            if (_partbinding != null)
            {
                _grid.Set(new List<StreetPartBinding> {_partbinding}, cond);
            }
            else
            {
                _grid.Set(new List<StreetPartBinding>(), cond);
            }
        }

        private void OnDataGridRowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        var p = (SqliteDataBindingHelper.BasePersistentClass) _gvData.GetRow(e.RowHandle);
                        var w = _dataManager.TheLayer;
                        string sColumn = !string.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "OGC_FID";
                        string sId = (p.GetMemberValue(sColumn)).ToString();
                        if (((e.Column != _gvData.Columns[0])) && (e.Column.ColumnEdit is RepositoryItemCheckEdit))
                        {
                            bool bDenyChecked = false;
                            foreach (var fw in w.FieldList)
                            {
                                if ((fw.Type == VectorDataSettings.FieldWrapper.FieldType.BooleanCheck) &&
                                    fw.LocksForm &&
                                    !e.Column.FieldName.Equals(fw.Name))
                                {
                                    int j = Convert.ToInt32(p.GetMemberValue(fw.Name));
                                    if (j == 1)
                                    {
                                        bDenyChecked = true;
                                    }
                                }
                            }

                            // Marking the click as handled stops the grid's own processing of this
                            // check-box cell click.
                            e.Handled = true;
                        }
                    }
                    else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        var r = _gvData.GetRow(e.RowHandle) as SqliteDataBindingHelper.BasePersistentClass;
                        if (r != null)
                        {
                            var w = _dataManager.TheLayer;
                            string sColumn = !string.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "OGC_FID";
                            string sId = (r.GetMemberValue(sColumn)).ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(
                    this,
                    AlvoZo.Properties.Resources.strError,
                    ex,
                    true);
            }
        }

        /// <summary>
        /// Enables or disables every bindable control of an edit form except the source check box.
        /// A checked box disables the rest, and an unchecked one enables them.
        /// </summary>
        private void UpdateFeatureFormState(Control controlSource, bool bState, EditFormBindableControlsCollection coll)
        {
            foreach (Control ctrl in coll)
            {
                if (ctrl != controlSource)
                {
                    ctrl.Enabled = !bState;
                }
            }
        }

        private void OnDataGridEditFormShowing(object sender, ShowingPopupEditFormEventArgs e)
        {
            // With these boxes removed, the edit form cannot be maximized, minimized or closed
            // from its title bar.
            e.EditForm.MaximizeBox = e.EditForm.MinimizeBox = e.EditForm.CloseBox = false;
        }

        /// <summary>
        /// Runs for each edit form. It places the form at the location remembered from the last
        /// edit form when AlvoZoForm.GeometryIsValidLocation accepts it for this size. It resets
        /// _dicAttributes for the new session, fills combo boxes from field settings and applies
        /// the state of form-locking check boxes. Last, it stores the bindable controls in the
        /// form's Tag for OnFeatureFormLockCheckedChanged.
        /// </summary>
        private void OnDataGridEditFormPrepared(object sender, EditFormPreparedEventArgs e)
        {
            Form form = e.Panel.Parent as Form;
            // FormOnClosed records where the form was left and unhooks itself.
            form.Closed += FormOnClosed;
            if (_control._DataGridEditFormLocation != null &&
                AlvoZoForm.GeometryIsValidLocation((Point) _control._DataGridEditFormLocation, form.Size))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = (Point) _control._DataGridEditFormLocation;
            }
            else
            {
                form.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            _dicAttributes.Clear();
            var w = _dataManager.TheLayer;

            foreach (var fw in w.FieldList)
            {
                if (fw.Type == VectorDataSettings.FieldWrapper.FieldType.TextCombo)
                {
                    ComboBoxEdit combo = (ComboBoxEdit) e.BindableControls[fw.Name];
                    combo.Properties.Items.Clear();
                    // Options are refilled each time a form is prepared, so values added by
                    // OnDataGridRowUpdated appear in the next edit form. Restricted fields hide
                    // the text editor, so only the listed options can be chosen.
                    combo.Properties.Items.AddRange(fw.TextOptions);
                    combo.Properties.Sorted = fw.SortOptions;
                    if (fw.RestrictOptions)
                    {
                        combo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                    }
                }

                if (fw.Type == VectorDataSettings.FieldWrapper.FieldType.BooleanCheck)
                {
                    if (fw.LocksForm)
                    {
                        CheckEdit checkBox = (CheckEdit) e.BindableControls[fw.Name];
                        // Applies the lock when the form opens, so a box stored as checked starts
                        // with the other controls disabled.
                        UpdateFeatureFormState(checkBox, checkBox.Checked, e.BindableControls);
                    }
                }

                if (fw.Type == VectorDataSettings.FieldWrapper.FieldType.BinaryScreenshot)
                {
                    PictureEdit pe = (PictureEdit) e.BindableControls[fw.Name];
                    pe.ToolTip = AlvoZo.Properties.Resources.strEditFormImageHint;
                    pe.Cursor = System.Windows.Forms.Cursors.Hand;
                }
            }

            form.Tag = e.BindableControls;

        }

        /// <summary>
        /// Stores the closed form's location on _control for the next edit form, then detaches, so
        /// each form carries the handler only while open.
        /// </summary>
        private void FormOnClosed(object sender, EventArgs eventArgs)
        {
            Form form = sender as Form;
            if (form != null)
            {
                form.Closed -= FormOnClosed;
                _control._DataGridEditFormLocation = form.Location;
            }
        }

        private void OnFeatureGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs after a row is saved. It announces Attr_Update on the binding and adds new
        /// non-empty values of adaptive combo fields to their option lists. It then has AlvoZoNET
        /// update the feature with this id in the layer and requests a render. The id comes from
        /// the layer's IdAttribute, or OGC_FID when none is set.
        /// </summary>
        private void OnDataGridRowUpdated(object sender, RowObjectEventArgs e)
        {
            try
            {
                var w = _dataManager.TheLayer;
                var wobj = (SqliteDataBindingHelper.BasePersistentClass) e.Row;
                _partbinding.FirePropertyChanged("Attr_Update");
                string sColumn = "OGC_FID";
                if (!string.IsNullOrEmpty(w.IdAttribute))
                {
                    sColumn = w.IdAttribute;
                }

                foreach (var fw in w.FieldList)
                {
                    if ((fw.Type == VectorDataSettings.FieldWrapper.FieldType.TextCombo) && (fw.AdaptiveOptionList))
                    {
                        object o = wobj.GetMemberValue(fw.Name);
                        if (o != null)
                        {
                            string sValue = o.ToString();
                            if (!string.IsNullOrEmpty(sValue))
                            {
                                if (!fw.TextOptions.Contains(sValue))
                                {
                                    fw.TextOptions.Add(sValue);
                                }
                            }
                        }
                    }
                }

                var id = (wobj.GetMemberValue(sColumn)).ToString();
                int iLayer = w.LayerId;
                AlvoZoNET.UpdateFeatures(iLayer, RoadConditionLayerTools.FeatureLayerCategory, new[] {id});
                AlvoZoNET.RequestRender();

                _gvData.RefreshRow(e.RowHandle);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(
                    this,
                    AlvoZo.Properties.Resources.strError,
                    ex,
                    true);
            }
        }

        /// <summary>
        /// Maps the unbound flag column between the stored integer and a check box. Reading gives
        /// true for any non-zero value. Writing stores Convert.ToInt32 of the value, so true
        /// becomes 1 and false becomes 0. Rows the server-mode source has not loaded yet, and null
        /// rows, are skipped.
        /// </summary>
        private void OnDataGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (((e.Row is DevExpress.Data.NotLoadedObject) || (e.Row == null)))
            {
                return;
            }

            if (e.IsGetData)
            {
                switch (e.Column.Name)
                {
                    case "flag":
                        var part = (SqliteDataBindingHelper.BasePersistentClass) e.Row;
                        int i = Convert.ToInt32(part.GetMemberValue("flag"));
                        e.Value = (i != 0);
                        break;
                }
            }
            else
            {
                switch (e.Column.Name)
                {
                    case "flag":
                        int i = Convert.ToInt32(e.Value);
                        var part = (SqliteDataBindingHelper.BasePersistentClass) e.Row;
                        part.SetMemberValue("flag", i);
                        break;
                }
            }
        }

        /// <summary>
        /// Rejects the row when any mandatory field that has a column holds null or only
        /// whitespace. The error text lists those field names one per line, followed by a blank
        /// line. A valid row copies the values collected in _dicAttributes into the part's
        /// attributes, nulls included.
        /// </summary>
        private void OnDataGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            List<VectorDataSettings.FieldWrapper> listError = new List<VectorDataSettings.FieldWrapper>();
            foreach (var wr in _dataManager.TheLayer.FieldList)
            {
                if (wr.Mandatory)
                {
                    var col = _gvData.Columns[wr.Name];
                    if (col != null)
                    {
                        object o = _gvData.GetRowCellValue(e.RowHandle, col);
                        if ((o == null) || (string.IsNullOrEmpty(o.ToString().Trim())))
                        {
                            listError.Add(wr);
                            e.Valid = false;
                        }
                    }
                }
            }

            if (!e.Valid)
            {
                foreach (var wr in listError)
                {
                    e.ErrorText = e.ErrorText + wr.Name + Environment.NewLine;
                }

                e.ErrorText += Environment.NewLine;
            }
            else
            {
                foreach (var p in _dicAttributes)
                {
                    if (p.Value == null)
                    {
                        _part._dicAttributes[p.Key] = null;
                    }
                    else
                    {
                        _part._dicAttributes[p.Key] = p.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Records each edit-form editor value under its field name: null or empty as null,
        /// anything else through RoadConditionDataManager.AsString. Editors used in the grid
        /// itself, outside the edit form, are ignored.
        /// </summary>
        private void OnDataGridValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            EditFormValidateEditorEventArgs editFormArgs = e as EditFormValidateEditorEventArgs;
            if (editFormArgs == null)
            {
                return;
            }

            foreach (var fw in _dataManager.TheLayer.FieldList)
            {
                if (fw.Name == editFormArgs.Column.FieldName)
                {
                    var val = e.Value;
                    if ((val == null) || (string.IsNullOrEmpty(val.ToString())))
                    {
                        _dicAttributes[fw.Name] = null;
                    }
                    else
                    {
                        _dicAttributes[fw.Name] = RoadConditionDataManager.AsString(val, false);
                    }
                }
            }
        }


        private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Reached when OnDataGridValidateRow marks a row invalid. The grid is told to ignore
            // the exception rather than use its default handling.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// Follows ActiveControl through nested containers down to the innermost focused control. A
        /// control that is not a container is returned as given. A container with no active control
        /// ends the walk with null.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            ContainerControl container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }

            return control;
        }


        /// <summary>
        /// Returns true when each mandatory field of the layer has a non-blank value in row 0 of
        /// _gvData, the only row SetPart's filter leaves. With b false, it only checks. With b
        /// true, a gap opens the edit form and the fields are checked again afterwards.
        /// </summary>
        public bool IsPartDone(StreetPart part, bool b)
        {
            bool bSucc = true;

            try
            {
                foreach (var wr in _dataManager.TheLayer.FieldList)
                {
                    if (wr.Mandatory)
                    {
                        var col = _gvData.Columns[wr.Name];
                        object o = _gvData.GetRowCellValue(0, col);
                        if ((o == null) || (string.IsNullOrEmpty(o.ToString().Trim())))
                        {
                            // With b set, a missing mandatory value opens the edit form so it can
                            // be filled in. Focus is then put back on the previously focused
                            // control and moved on one step, unless that is the last entry.
                            if (b)
                            {
                                Control active = FindFocusedControl(this);
                                _gvData.ShowEditForm();
                                if (active != null)
                                {
                                    active.Focus();
                                    // Not moved on from the last entry: there SetNextInput calls
                                    // SetDone, and SetDone calls IsPartDone again with b set.
                                    if (_listFocusOrder.IndexOf(active) < _listFocusOrder.Count - 1)
                                        SetNextInput();
                                }
                            }

                            bSucc = false;
                            break;
                        }
                    }
                }

                // Second pass after the edit form was opened, reading the row again. Its result is
                // what callers passing b get.
                if (!bSucc && b)
                {
                    bSucc = true;
                    foreach (var wr in _dataManager.TheLayer.FieldList)
                    {
                        if (wr.Mandatory)
                        {
                            var col = _gvData.Columns[wr.Name];
                            object o = _gvData.GetRowCellValue(0, col);
                            if ((o == null) || (string.IsNullOrEmpty(o.ToString().Trim())))
                            {
                                bSucc = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, bSucc is returned as it stands at that point, which may still
                // be true.
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }

            return bSucc;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers. _gvData edits rows in a popup edit form that
        /// Enter and F2 do not open, and the embedded navigator's edit and paging buttons are
        /// hidden. _textNote gets the TextChanged, Validating and Validated handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteWizardForm));
            this._gv = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this._checkAlwaysOnTop = new DevExpress.XtraEditors.CheckEdit();
            this._textNote = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._gridData = new global::Shared.UI.Controls.Grid.GridControlEx();
            this._gvData = new global::Shared.UI.Controls.Grid.NonModalEditFormGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._lblAUN = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox6 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this._listBoxPattern = new DevExpress.XtraEditors.ListBoxControl();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this._textPatternName = new DevExpress.XtraEditors.TextEdit();
            this._btnNewPattern = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this._btnScreenshot = new DevExpress.XtraEditors.SimpleButton();
            this._btnClear = new DevExpress.XtraEditors.SimpleButton();
            this._btnExit = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkAlwaysOnTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textNote.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvData)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox6)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._listBoxPattern)).BeginInit();
            this.tableLayoutPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textPatternName.Properties)).BeginInit();
            this.tableLayoutPanel15.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gv
            // 
            this._gv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this._gv, "_gv");
            this._gv.Name = "_gv";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // _checkAlwaysOnTop
            // 
            resources.ApplyResources(this._checkAlwaysOnTop, "_checkAlwaysOnTop");
            this._checkAlwaysOnTop.Name = "_checkAlwaysOnTop";
            this._checkAlwaysOnTop.Properties.Caption = resources.GetString("_checkAlwaysOnTop.Properties.Caption");
            this._checkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.OnAlwaysOnTopCheckedChanged);
            // 
            // _textNote
            // 
            resources.ApplyResources(this._textNote, "_textNote");
            this._textNote.Name = "_textNote";
            this._textNote.TextChanged += new System.EventHandler(this._textNote_TextChanged);
            this._textNote.Validating += new System.ComponentModel.CancelEventHandler(this.OnZWAUNBoxValidating);
            this._textNote.Validated += new System.EventHandler(this.OnTextBoxValidated);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._gridData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._gv, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel12, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _gridData
            // 
            resources.ApplyResources(this._gridData, "_gridData");
            this._gridData.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this._gridData.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridData.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridData.MainView = this._gvData;
            this._gridData.Name = "_gridData";
            this._gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvData});
            // 
            // _gvData
            // 
            this._gvData.GridControl = this._gridData;
            this._gvData.Name = "_gvData";
            this._gvData.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditForm;
            this._gvData.OptionsCustomization.AllowColumnMoving = false;
            this._gvData.OptionsCustomization.AllowGroup = false;
            this._gvData.OptionsCustomization.AllowQuickHideColumns = false;
            this._gvData.OptionsCustomization.AllowSort = false;
            this._gvData.OptionsEditForm.EditFormColumnCount = 2;
            this._gvData.OptionsEditForm.PopupEditFormWidth = 600;
            this._gvData.OptionsEditForm.ShowOnEnterKey = DevExpress.Utils.DefaultBoolean.False;
            this._gvData.OptionsEditForm.ShowOnF2Key = DevExpress.Utils.DefaultBoolean.False;
            this._gvData.OptionsMenu.EnableGroupPanelMenu = false;
            this._gvData.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this._gvData.OptionsMenu.ShowGroupSortSummaryItems = false;
            this._gvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gvData.OptionsView.ColumnAutoWidth = false;
            this._gvData.OptionsView.ShowGroupPanel = false;
            this._gvData.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnDataGridRowCellClick);
            this._gvData.EditFormPrepared += new DevExpress.XtraGrid.Views.Grid.EditFormPreparedEventHandler(this.OnDataGridEditFormPrepared);
            this._gvData.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.OnDataGridEditFormShowing);
            this._gvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFeatureGridFocusedRowChanged);
            this._gvData.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRowException);
            this._gvData.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnDataGridValidateRow);
            this._gvData.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnDataGridRowUpdated);
            this._gvData.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnDataGridCustomUnboundColumnData);
            this._gvData.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnDataGridValidatingEditor);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._textNote, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._lblAUN, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _lblAUN
            // 
            resources.ApplyResources(this._lblAUN, "_lblAUN");
            this._lblAUN.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblAUN.Appearance.Font")));
            this._lblAUN.Name = "_lblAUN";
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.groupBox6, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel15, 1, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.tableLayoutPanel13);
            this.groupBox6.Name = "groupBox6";
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this._listBoxPattern, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.tableLayoutPanel14, 1, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // _listBoxPattern
            // 
            resources.ApplyResources(this._listBoxPattern, "_listBoxPattern");
            this._listBoxPattern.Name = "_listBoxPattern";
            this._listBoxPattern.SelectedIndexChanged += new System.EventHandler(this.OnListViewPatternSelectedIndexChanged);
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableLayoutPanel14.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this._btnDelete, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this._textPatternName, 1, 0);
            this.tableLayoutPanel14.Controls.Add(this._btnNewPattern, 0, 1);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _btnDelete
            // 
            resources.ApplyResources(this._btnDelete, "_btnDelete");
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Click += new System.EventHandler(this.OnBtnDeleteClick);
            // 
            // _textPatternName
            // 
            resources.ApplyResources(this._textPatternName, "_textPatternName");
            this._textPatternName.Name = "_textPatternName";
            // 
            // _btnNewPattern
            // 
            resources.ApplyResources(this._btnNewPattern, "_btnNewPattern");
            this._btnNewPattern.Name = "_btnNewPattern";
            this._btnNewPattern.Click += new System.EventHandler(this.OnBtnNewPatternClick);
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
            this.tableLayoutPanel15.Controls.Add(this._btnScreenshot, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this._btnClear, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this._btnExit, 0, 2);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // _btnScreenshot
            // 
            resources.ApplyResources(this._btnScreenshot, "_btnScreenshot");
            this._btnScreenshot.Name = "_btnScreenshot";
            this._btnScreenshot.Click += new System.EventHandler(this.OnBtnScreenshotClick);
            // 
            // _btnClear
            // 
            resources.ApplyResources(this._btnClear, "_btnClear");
            this._btnClear.Name = "_btnClear";
            this._btnClear.Click += new System.EventHandler(this.OnBtnClearClick);
            // 
            // _btnExit
            // 
            resources.ApplyResources(this._btnExit, "_btnExit");
            this._btnExit.Name = "_btnExit";
            this._btnExit.Click += new System.EventHandler(this.OnBtnExitClick);
            // 
            // NoteWizardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._checkAlwaysOnTop);
            this.MinimizeBox = false;
            this.Name = "NoteWizardForm";
            ((System.ComponentModel.ISupportInitialize)(this._gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkAlwaysOnTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textNote.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gvData)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox6)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._listBoxPattern)).EndInit();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textPatternName.Properties)).EndInit();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The IWizardForm members map directly onto the form's own Close and Location.
        /// </summary>
        void IWizardForm.Close()
        {
            Close();
        }

        Point IWizardForm.Location
        {
            get { return Location; }
            set { Location = value; }
        }

        /// <summary>
        /// Once the window is shown, the note box gets focus and is passed to
        /// TextEditAutoSelectAll.WireSelectAllOnFocus.
        /// </summary>
        private void OnShownSelectFirstInput(object sender, EventArgs e)
        {
            SetInput(0);
            global::Shared.UI.Controls.TextEditAutoSelectAll.WireSelectAllOnFocus(_textNote);
        }

        /// <summary>
        /// Disposes the grid's data source if it is disposable and detaches it, so the server-mode
        /// source does not outlive the window.
        /// </summary>
        private void OnClosedReleaseDataSource(object sender, EventArgs e)
        {
            if (_gridData.DataSource != null)
            {
                var ds = _gridData.DataSource as IDisposable;
                if (ds != null)
                {
                    ds.Dispose();
                }
                _gridData.DataSource = null;
            }
        }
    }
}
