/*
 * Provides a data-entry window for a concrete-surface road condition, opened from a
 * RoadConditionForm whose data manager supplies the workspace path, the layer and the database
 * connection. The constructor loads saved condition patterns into a list box, pairs each trackbar
 * with its picture and text editor, and builds a server-mode attribute grid over the layer's
 * SQLite table. Tab and Enter walk a fixed list of inputs, and leaving the last one calls SetDone,
 * which may mark the bound street part as done and then closes the window. On closing, any open
 * edit form is closed first; once closed, the trackbar helpers, the grid data source and the
 * part-detail grid are disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Views.Base;
using log4net;
using AlvoZo.XML.Tools;
using Shared.UI.Controls;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using AlvoZo.Properties;
using AlvoZo.Utils;
using Shared.Sqlite.Utils;

namespace AlvoZo.UI.Tools.RoadCondition
{
    internal partial class ZWBetonWizardForm : XtraForm, IWizardForm, IPartIsDone
    {
        private readonly ColorHintTrackbar _TrackAUN;
        /// <summary>
        /// Each helper couples a trackbar, its picture box and its text editor; the constructor
        /// builds them and the Closed handler disposes them, so adding a helper means touching both
        /// places.
        /// </summary>
        private readonly ColorHintTrackbar _TrackBTEF;
        private readonly ColorHintTrackbar _TrackEKSL;
        private readonly ColorHintTrackbar _TrackLQRL;
        private readonly ColorHintTrackbar _TrackBTEP;
        private readonly ColorHintTrackbar _TrackEKSP;
        private readonly ColorHintTrackbar _TrackLQRP;
        private readonly ColorHintTrackbar _TrackSPT;
        /// <summary>
        /// Owning form; it supplies _dataManager through the property below and is handed to
        /// PartDetailGrid, so it must be set before either is used.
        /// </summary>
        private readonly RoadConditionForm _control;
        /// <summary>
        /// Wraps _gv and is disposed in the OnClosed override, not in the Closed event handler.
        /// </summary>
        private readonly PartDetailGrid _grid;
        /// <summary>
        /// Order that Tab and Enter follow; the exit button is last, so pressing Tab or Enter on it
        /// runs SetDone instead of moving on.
        /// </summary>
        private readonly List<Control> _listFocusOrder;
        /// <summary>
        /// Patterns read from the workspace pattern folder, kept sorted and mirrored as the list
        /// box items.
        /// </summary>
        private readonly List<ConditionPattern> _listPattern;

        private bool _bChanging;
        /// <summary>
        /// SetDone reads this part's condition and passes the part to IsPartDone together with the
        /// binding below.
        /// </summary>
        private StreetPart _part;
        /// <summary>
        /// While this is null, SetDone does nothing, not even close the window.
        /// </summary>
        private StreetPartBinding _partbinding;

        public readonly Dictionary<string, string> _dicAttributes = new Dictionary<string, string>();

        private IContainer components;
        private DataGridView _gv;
        private DXErrorProvider errorProvider1;
        private CheckEdit _checkAlwaysOnTop;
        private TextEdit _textBTEF;
        private LabelControl label12;
        private TextEdit _textLQRL;
        private LabelControl label11;
        private CheckEdit _radioAUN5;
        private CheckEdit _radioAUN4;
        private CheckEdit _radioAUN3;
        private CheckEdit _radioAUN2;
        private CheckEdit _radioAUN1;
        private TextEdit _textEKSL;
        private LabelControl label13;
        private LabelControl label1;
        private SimpleButton _btnExit;
        private TextEdit _textAUN;
        private SimpleButton _btnClear;
        private SimpleButton _btnScreenshot;
        private GroupControl groupBox6;
        private SimpleButton _btnDelete;
        private SimpleButton _btnNewPattern;
        private LabelControl label2;
        private TextEdit _textPatternName;
        private ListBoxControl _listBoxPattern;
        private PictureEdit _picboxLQRL;
        private TrackBarControl _trackbarLQRL;
        private PictureEdit _picboxBTEF;
        private TrackBarControl _trackbarBTEF;
        private PictureEdit _picboxEKSL;
        private TrackBarControl _trackbarEKSL;
        private PictureEdit _picboxSPT;
        private TrackBarControl _trackbarSPT;
        private PictureEdit _picboxAUN;
        private TrackBarControl _trackbarAUN;
        private RadioButton _radioCement;
        private RadioButton _radioAsphalt;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private LabelControl _lblAUN;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel14;
        private TableLayoutPanel tableLayoutPanel15;
        private TextEdit _textSPT;
        private GridControlEx _gridData;
        private NonModalEditFormGridView _gvData;
        private PictureEdit _picboxLQRP;
        private TrackBarControl _trackbarLQRP;
        private TextEdit _textLQRP;
        private LabelControl labelControl1;
        private TextEdit _textBTEP;
        private LabelControl labelControl2;
        private TextEdit _textEKSP;
        private LabelControl labelControl3;
        private CheckEdit _radioInvisibla;
        private PictureEdit _picboxBTEP;
        private TrackBarControl _trackbarBTEP;
        private PictureEdit _picboxEKSP;
        private TrackBarControl _trackbarEKSP;

        public ZWBetonWizardForm(RoadConditionForm control, EventHandler onBtnZwAsphaltWizardClick)
        {
            // Must run first, because every control field used below is created here.
            InitializeComponent();
            Closing += OnClosing;
            _gvData.DisableOnEditFormOpen = false;
            _control = control;
            // Checking the asphalt radio hides this window, reactivates the owner and forwards to
            // the supplied handler with the radio as sender; Owner must be set by then, and the
            // handler also runs when the radio becomes unchecked.
            _radioAsphalt.CheckedChanged += delegate (object sender, EventArgs e)
            {
                Hide();
                Owner.Activate();
                onBtnZwAsphaltWizardClick(sender, EventArgs.Empty);
            };
            _grid = new PartDetailGrid(control, _gv);

            // Index 0 is _textAUN, which OnShown focuses first.
            _listFocusOrder = new List<Control>
            {
                _textAUN,
                _textLQRL,
                _textLQRP,
                _textBTEF,
                _textBTEP,
                _textEKSL,
                _textEKSP,
                _textSPT,
                _btnExit

            };

            _listPattern = new List<ConditionPattern>();

            // Without the pattern folder the list stays empty and the list box gets no items.
            if (System.IO.Directory.Exists(System.IO.Path.Combine(_dataManager.Config.PathWorkspace, Language.PATTERN_FOLDER)))
            {
                string[] files = System.IO.Directory.GetFiles(System.IO.Path.Combine(_dataManager.Config.PathWorkspace, Language.PATTERN_FOLDER), Language.PATTERN_WILDCARD);

                foreach (string file in files)
                {
                    // Files that Load returns null for are skipped silently.
                    ConditionPattern pattern = ConditionPattern.Load(file);
                    if (pattern != null)
                        _listPattern.Add(pattern);
                }

                // The first pattern doubles as the comparer for the sort, so an empty list must
                // not reach this call.
                if (_listPattern.Count > 0)
                {
                    _listPattern.Sort(_listPattern[0]);
                }

                _listBoxPattern.Items.AddRange(_listPattern.ToArray());
            }

            // The value arrays and last argument are passed as given; the three P-suffixed helpers
            // share the same array and argument, while the other helpers each use their own.
            this._TrackLQRL = new ColorHintTrackbar(this._trackbarLQRL, this._picboxLQRL, this._textLQRL, new[] { 1, 20, 40, 50 }, 10);
            this._TrackEKSL = new ColorHintTrackbar(this._trackbarEKSL, this._picboxEKSL, this._textEKSL, new[] { 1, 20, 30, 40 }, 10);
            this._TrackBTEF = new ColorHintTrackbar(this._trackbarBTEF, this._picboxBTEF, this._textBTEF, new[] { 1, 40, 80, 100 }, 10);
            this._TrackLQRP = new ColorHintTrackbar(this._trackbarLQRP, this._picboxLQRP, this._textLQRP, new[] { 1, 23, 35 }, 1);
            this._TrackEKSP = new ColorHintTrackbar(this._trackbarEKSP, this._picboxEKSP, this._textEKSP, new[] { 1, 23, 35 }, 1);
            this._TrackBTEP = new ColorHintTrackbar(this._trackbarBTEP, this._picboxBTEP, this._textBTEP, new[] { 1, 23, 35 }, 1);
            this._TrackSPT = new ColorHintTrackbar(this._trackbarSPT, this._picboxSPT, this._textSPT, new[] { 4, 20, 30 }, 1);


            Shown += OnShown;
            Closed += OnClosed;

            // Builds the grid from a fresh connection for the current layer; the constructor
            // relies on _control already being set for _dataManager.
            InitGrid(_dataManager._factory.GetConnection(_dataManager.TheLayer, null), _dataManager.TheLayer);
        }

        /// <summary>
        /// An edit form still open over the grid is closed before the window itself goes.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            if (_gvData.IsEditFormOpen)
                _gvData.CloseEditFormEx();
        }

        private void OnClosed(object sender, EventArgs eventArgs)
        {
            // Every helper is null-checked before Dispose, so a helper that was never built is
            // simply skipped.
            if (_TrackAUN != null)
                _TrackAUN.Dispose();

            this._TrackEKSL?.Dispose();
            this._TrackLQRL?.Dispose();
            this._TrackBTEF?.Dispose();

            this._TrackEKSP?.Dispose();
            this._TrackLQRP?.Dispose();
            this._TrackBTEP?.Dispose();

            this._TrackSPT?.Dispose();

            // The grid's source is disposed when it is disposable, such as the
            // XPServerCollectionSource from InitGrid, and is then detached so the grid holds no
            // reference to it.
            if (_gridData.DataSource != null)
            {
                IDisposable Tmp = _gridData.DataSource as IDisposable;
                if (Tmp != null)
                    Tmp.Dispose();

                _gridData.DataSource = null;
            }
        }

        private void OnShown(object sender, EventArgs eventArgs)
        {
            // Focus starts on the first entry of the focus list, which is _textAUN.
            SetInput(0);
            // Each text editor selects its whole content on focus, so a typed value replaces the
            // old one.
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textAUN);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textBTEF);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textBTEP);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textEKSL);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textEKSP);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textLQRL);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textLQRP);
            TextEditAutoSelectAll.WireSelectAllOnFocus(this._textSPT);

        }

        /// <summary>
        /// Rebuilds the grid: dispose the old source, clear the columns, read the column names,
        /// create a server-mode source, add and set up columns, then order them; any exception is
        /// logged and shown, and the finally block refreshes the grid either way.
        /// </summary>
        private void InitGrid(System.Data.Common.DbConnection conn, RoadConditionSettings.LayerWrapper wrapper)
        {
            try
            {
                #region Init Grid
                if (this._gridData.DataSource != null)
                {
                    // Assumes any earlier source is an XPServerCollectionSource; any other type
                    // throws here and ends in the catch below.
                    XPServerCollectionSource dataSource = (XPServerCollectionSource)this._gridData.DataSource;
                    dataSource.Dispose();
                    this._gridData.DataSource = null;
                }
                this._gvData.Columns.Clear();
                #endregion
                #region Ignore id, geometry and special columns
                string strID, strGeomCol, strSRID;
                // Only the id column name is used from this call; an empty result falls back to
                // "Id".
                SqliteHelper.GetGeometryInfo(conn, wrapper.Name, out strID, out strGeomCol, out strSRID);
                if (string.IsNullOrEmpty(strID))
                    strID = "Id";
                #endregion
                #region Get columns
                List<string> columns = new List<string>();
                bool bIgnoreStation = false;
                bool bIgnoreBridging = false;
                bool bIgnoreType = false;
                bool bIgnoreActual = false;
                using (System.Data.Common.DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info([" + (wrapper.Name ?? string.Empty).Replace("]", "]]") + "])";

                    using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            columns.Add(reader.GetString(1));

                        for (int i = 0; i < columns.Count; i++)
                        {
                            // The id column is matched case-insensitively here, so "ID" and "id"
                            // are both skipped before the exact-name flag checks.
                            if (columns[i].ToLower() == strID.ToLower())
                                continue;

                            if (columns[i] == "STATION")
                                bIgnoreStation = true;
                            if (columns[i] == "BRIDGING")
                                bIgnoreBridging = true;

                            if (columns[i] == "EXTRA_VT")
                                bIgnoreType = true;

                            if (columns[i] == "EXTRA_AZ")
                                bIgnoreActual = true;

                        }
                    }
                }
                #endregion
                #region Set Grid DataSource

                // When this returns null, no columns are added and the grid keeps no source, but
                // the finally block still refreshes it.
                XPServerCollectionSource xpsource = SqliteDataBindingHelper.CreateServerModeTableSource(conn, wrapper.Name, false, null);

                if (xpsource != null)
                {
                    // The columns were cleared above and nothing has been added since, so this is
                    // 0 and the later positions start at d.Index.
                    int nColumns = this._gvData.Columns.Count; // Number of core columns

                    foreach (string columnName in columns)
                    {
                        // This id check is case-sensitive, unlike the one in the reading loop.
                        if (columnName == strID)
                            continue;

                        if (wrapper.IsSpecialAttribute(columnName))
                            continue; // Skip special field, because it should be hidden
                        if (RoadConditionLayerTools.AllStreetPartColumnNames.Contains(columnName))
                            continue; // Skip street part fields from new data model

                        // Columns with no field settings keep their raw name as caption and the
                        // default editor.
                        VectorDataSettings.FieldWrapper fieldWrapper = null;
                        if (wrapper.Fields.ContainsKey(columnName))
                        {
                            fieldWrapper = wrapper.Fields[columnName];
                            if (fieldWrapper.Hidden)
                                continue; // Do not visualize hidden columns
                        }
                        GridColumn col = this._gvData.Columns.AddVisible(columnName);
                        // -1 marks a column as not yet placed; the two ordering passes below give
                        // every such column a position.
                        col.OptionsEditForm.VisibleIndex = col.VisibleIndex = -1;
                        col.Caption = columnName;
                        col.Tag = fieldWrapper;
                        if (fieldWrapper != null)
                        {
                            col.OptionsEditForm.CaptionLocation = EditFormColumnCaptionLocation.Near;
                            col.OptionsEditForm.ColumnSpan = 1;
                            if (!string.IsNullOrEmpty(fieldWrapper.FormCaption))
                                col.Caption = col.OptionsEditForm.Caption = fieldWrapper.FormCaption;

                            col.OptionsColumn.ReadOnly = fieldWrapper.ReadOnly;
                            // Each field type gets a matching repository editor; types not listed
                            // here keep the grid's default editor.
                            switch (fieldWrapper.Type)
                            {
                                case VectorDataSettings.FieldWrapper.FieldType.DateTime:
                                    RepositoryItemDateEdit dtEdit = new RepositoryItemDateEdit();
                                    dtEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
                                    dtEdit.Mask.UseMaskAsDisplayFormat = true;
                                    dtEdit.Mask.EditMask = Language.DATE_FORMAT;
                                    col.ColumnEdit = dtEdit;
                                    break;
                                case VectorDataSettings.FieldWrapper.FieldType.Text:
                                    if (fieldWrapper.TextLines == 1)
                                    {
                                        RepositoryItemTextEdit stringEdit = new RepositoryItemTextEdit();
                                        col.ColumnEdit = stringEdit;
                                    }
                                    else
                                    {
                                        RepositoryItemMemoEdit memoEdit = new RepositoryItemMemoEdit();
                                        memoEdit.AcceptsReturn = true;
                                        memoEdit.WordWrap = true;
                                        memoEdit.LinesCount = fieldWrapper.TextLines;
                                        col.ColumnEdit = memoEdit;
                                    }
                                    break;
                                case VectorDataSettings.FieldWrapper.FieldType.TextCombo:
                                    RepositoryItemComboBox editor = new RepositoryItemComboBox();
                                    col.ColumnEdit = editor;
                                    break;
                                case VectorDataSettings.FieldWrapper.FieldType.BooleanCheck:
                                    RepositoryItemCheckEdit liCheck = new RepositoryItemCheckEdit();
                                    // Only fields flagged as locking the form react to check
                                    // changes, through OnFeatureFormLockCheckedChanged.
                                    if (fieldWrapper.LocksForm)
                                        liCheck.CheckedChanged += OnFeatureFormLockCheckedChanged;
                                    col.ColumnEdit = liCheck;
                                    break;
                                case VectorDataSettings.FieldWrapper.FieldType.NumericSpin:
                                    RepositoryItemSpinEdit ni = new RepositoryItemSpinEdit();
                                    // With NumericDigits 2 this gives a float editor, mask "N2"
                                    // and increment 1/10^2 = 0.01; with 0 it gives an integer
                                    // editor, mask "N0" and increment 1.
                                    ni.IsFloatValue = fieldWrapper.NumericDigits > 0;
                                    ni.Mask.EditMask = "N" + fieldWrapper.NumericDigits;
                                    ni.Mask.UseMaskAsDisplayFormat = true;
                                    ni.MinValue = Convert.ToDecimal(fieldWrapper.NumericMinimum);
                                    ni.MaxValue = Convert.ToDecimal(fieldWrapper.NumericMaximum);
                                    ni.Increment = Convert.ToDecimal((1.0 / Math.Pow(10, fieldWrapper.NumericDigits)));
                                    col.ColumnEdit = ni;
                                    break;
                                case VectorDataSettings.FieldWrapper.FieldType.Binary:
                                case VectorDataSettings.FieldWrapper.FieldType.BinaryScreenshot:
                                    col.OptionsColumn.AllowGroup = col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                                    break;
                            }
                            // Editing follows the field's ReadOnly flag, matching the column's
                            // ReadOnly option set above.
                            col.OptionsColumn.AllowEdit = !fieldWrapper.ReadOnly;
                        }

                        // These options apply to every added column, configured or not, so
                        // grouping and sorting end up off even for non-binary fields.
                        col.OptionsFilter.AllowFilter = false;
                        col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                        col.OptionsColumn.AllowMove = false;
                        col.OptionsColumn.AllowShowHide = false;
                    }
                    #endregion
                    #region Sort Vector Column Index
                    List<VectorDataSettings.FieldWrapper> listwdt = wrapper.FieldList;
                    // Fields are ordered by VectorLayerFieldSorter, and each field that has a grid
                    // column is placed at nColumns + its Index.
                    listwdt.Sort(new VectorLayerFieldSorter());
                    foreach (VectorDataSettings.FieldWrapper d in listwdt)
                    {
                        GridColumn col = this._gvData.Columns[d.Name];
                        if (col != null)
                            col.OptionsEditForm.VisibleIndex = col.VisibleIndex = nColumns + d.Index;
                    }
                    #endregion
                    #region Visualize remaining columns (e.g. created after initialization of RoadCondition Layers (Workspace does not correspond))
                    // For example, 10 columns, nColumns 0 and 7 fields give 3; the unplaced
                    // columns then get positions 7, 8 and 9 in table order, after the configured
                    // ones.
                    int nHiddenColumns = this._gvData.Columns.Count - nColumns - listwdt.Count;
                    for (int i = 0; i < this._gvData.Columns.Count; i++)
                    {
                        GridColumn col = this._gvData.Columns[i];
                        if (col.VisibleIndex < 0)
                        {
                            col.OptionsEditForm.VisibleIndex = col.VisibleIndex = this._gvData.Columns.Count - nHiddenColumns;
                            nHiddenColumns--;
                        }
                    }
                    #endregion

                    // The edit form caption is FORM_ATTRIBUTES, then the layer's IdAttribute or
                    // the table's id column name, then BRACKET_RIGHT.
                    _gvData.OptionsEditForm.FormCaptionFormat = Language.FORM_ATTRIBUTES + (!string.IsNullOrEmpty(wrapper.IdAttribute) ? wrapper.IdAttribute : strID) + Language.BRACKET_RIGHT;

                    // The source is assigned only after all columns are configured and ordered.
                    this._gridData.DataSource = xpsource;
                }
            }
            catch (Exception exc)
            {
                // A failure leaves the columns added so far in place and shows the error in a
                // dialog instead of throwing.
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
            finally
            {
                // Runs on success and on failure, so the grid is always refreshed and its columns
                // fitted.
                _gridData.RefreshDataSource();
                _gvData.BestFitColumns();
            }
        }

        /// <summary>
        /// The edit form's Tag is expected to hold its bindable controls collection; that
        /// collection is passed with the checkbox and its new state to UpdateFeatureFormState, and
        /// a failed cast is caught, logged and shown.
        /// </summary>
        private void OnFeatureFormLockCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckEdit checkBox = (CheckEdit)sender;
                Form currentForm = checkBox.FindForm();
                if ((currentForm != null) && (currentForm.Tag != null))
                    UpdateFeatureFormState(checkBox, checkBox.Checked, (EditFormBindableControlsCollection)currentForm.Tag);
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
        }

        private RoadConditionDataManager _dataManager
        {
            // Reaches the owner's data manager on each call, so it fails until _control is
            // assigned.
            get { return this._control._dataManager; }
        }

        #region focus
        /// <summary>
        /// idx must be a valid index into the focus list; text editors also scroll their caret into
        /// view.
        /// </summary>
        private void SetInput(int idx)
        {
            Control ctrl = this._listFocusOrder[idx];
            ctrl.Focus();
            if (ctrl is TextEdit)
            {
                ((TextEdit)ctrl).ScrollToCaret();
            }
        }

        private bool SetNextInput()
        {
            // When the focused control is not listed, its parent is tried, covering an inner
            // control that holds focus inside an editor.
            int idx = this._listFocusOrder.IndexOf(this.ActiveControl);
            if (idx == -1)
            {
                idx = this._listFocusOrder.IndexOf(this.ActiveControl.Parent);
            }

            // For example, with focus on _textSPT (index 7) this moves to _btnExit (index 8); on
            // _btnExit, index 8 equals Count - 1 and SetDone runs.
            if (idx != -1)
            {
                if (idx < this._listFocusOrder.Count - 1)
                {
                    SetInput(idx + 1);
                }
                else
                {
                    SetDone();
                }
                return true;
            }
            // A control outside the list returns false, so the key gets its normal handling.
            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only plain Tab and Enter are caught; Shift+Tab has different key data and keeps the
            // default behaviour.
            if ((keyData == Keys.Tab) || (keyData == Keys.Return))
            {
                if (this.SetNextInput())
                {
                    // Returning true consumes the key so the base class does not move focus a
                    // second time.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        private void SetDone()
        {
            // Without a part binding the window stays open.
            if (_partbinding == null)
                return;

            // Falls der Strassenzustand noch nicht definiert wurde, bitte beackern
            if (_partbinding.Status == StreetPartWorkingStatus.TODO && _part.Condition.ConditionValue != -1 && IsPartDone(_part, true))
                _partbinding.Status = StreetPartWorkingStatus.DONE;

            // Closes whether or not the status changed.
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // base.OnClosed raises Closed, so _grid is already disposed when the Closed event
            // handler runs.
            _grid.Dispose();
            base.OnClosed(e);
        }

        private void SetZWAUNRadioBoxes(double zwaun)
        {
            // Math.Round defaults to round-half-to-even, so 2.5 becomes 2 and 3.5 becomes 4 before
            // the cast.
            int zwaunInt = (int) Math.Round(zwaun);

            var eu = (ZWAUNEnum) zwaunInt;
            // A value that matches no case leaves every AUN check box as it was.
            switch (eu)
            {
                case ZWAUNEnum.sehr_schwach:
                    _radioAUN1.Checked = true;
                    break;
                case ZWAUNEnum.schwach:
                    _radioAUN2.Checked = true;
                    break;
                case ZWAUNEnum.deutlich:
                    _radioAUN3.Checked = true;
                    break;
                case ZWAUNEnum.stark:
                    _radioAUN4.Checked = true;
                    break;
                case ZWAUNEnum.sehr_stark:
                    _radioAUN5.Checked = true;
                    break;
            }
        }
        #endregion
    }

}
