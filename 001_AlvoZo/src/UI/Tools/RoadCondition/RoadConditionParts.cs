/*
 * Shows the parts behind the currently highlighted overlays in two side-by-side grids and keeps
 * the two grids in step. The left grid is a WinForms DataGridView filled through PartDetailGrid,
 * and each of its rows carries a StreetPart in its Tag. The right grid is a DevExpress grid that
 * shows the layer's visible fields as strings. The Highlighter's HighlightModified event drives a
 * full rebuild: both grids are cleared, one row per overlay is added to each in the same order,
 * and any open wizard is pointed at the new part. Selection, focus and vertical scrolling are
 * copied between the grids by row index, and the _bSelecting flag stops these copies from echoing
 * back. At most one wizard form is tracked in FormWizard, and opening a different one closes it
 * and reuses its screen position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Shared;
using AlvoZo.Shared.Classes;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.VectorDataSettings;
using Shared.Core.Common;
using Shared.UI.Forms;
using EventArgs = System.EventArgs;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>
    /// Row index i in _gvLeft and row handle i in _gridViewRight stand for the same part, because
    /// HighlighterOnHighlightModified fills both grids in the same overlay order. Every handler
    /// that copies selection, focus, scrolling or double-clicks between the grids relies on this
    /// pairing.
    /// </summary>
    [ComVisible(false)]
    public class RoadConditionParts : TemplateToolControl
    {
        #region members

        /// <summary>
        /// Wraps _gvLeft. GetBinding maps a StreetPart to its StreetPartBinding, Set fills the left
        /// grid, and RefreshGridValues redraws it after its values change. OnVisibilityChanged
        /// disposes it when the panel is hidden.
        /// </summary>
        public readonly PartDetailGrid _activeGrid;
        /// <summary>
        /// Context menu for the left grid, shown by GvOnMouseUp on a right-click over a cell.
        /// </summary>
        private readonly RoadConditionPartsMenu _conditionPartsMenu;

        public readonly RoadConditionForm _control;

        /// <summary>
        /// The wizard that is currently open, or null. When set, it is the same object as one of
        /// the three typed fields below. Each form's Closed handler clears both that typed field
        /// and this one, so the next button click creates a new form.
        /// </summary>
        internal IWizardForm FormWizard;
        private List<IWizardForm> _listWizards;
        internal ZWWizardForm FormZWWizard;
        internal ZWBetonWizardForm FormZWWizardBeton;
        internal NoteWizardForm FormNoteWizard;

        #endregion

        /// <summary>
        /// The setter is the only place where OnVisibilityChanged is attached.
        /// HighlighterOnHighlightModified assigns the panel to itself after re-adding it to a dock
        /// manager, so the setter runs again for it.
        /// </summary>
        protected internal override DevExpress.XtraBars.Docking.DockPanel DockPanel
        {
            get
            {
                return base.DockPanel;
            }
            set
            {
                base.DockPanel = value;
                base.DockPanel.VisibilityChanged += OnVisibilityChanged;
            }
        }

        public RoadConditionParts(RoadConditionForm control)
        {
            InitializeComponent();
            // The designer resources can supply label text, so the label is blanked here before
            // any panorama is shown.
            _labelCurrentPanorama.Text = "";
            _control = control;
            // The binding helper works on the left grid only. The right grid is filled directly in
            // HighlighterOnHighlightModified.
            _activeGrid = new PartDetailGrid(_control, _gvLeft);
            // Starting as closed means the first highlight change made while logged in will show
            // and reopen the dock panel.
            IsFormClosed = true;
            _conditionPartsMenu = new RoadConditionPartsMenu(_control.CtrlViewer, _control, this, _gvLeft);
            // The |= can only switch Enabled on and never off, so a null or empty result leaves
            // the designer value unchanged.
            Enabled |= ! string.IsNullOrEmpty(AP9Parameter.calculateKreuzklasse(1, 1));
        }
        

        /// <summary>
        /// Event wiring runs after base initialisation, when both grids and the parent dock panel
        /// exist. Both grids share one MouseUp handler and one selection handler, and those
        /// handlers tell the grids apart by sender.
        /// </summary>
        protected override void OnInitializationComplete()
        {
            base.OnInitializationComplete();
            // Hiding the parent form's dock panel also closes this panel, through
            // OnParentVisibilityChanged.
            _control.DockPanel.VisibilityChanged += OnParentVisibilityChanged;
            _gvLeft.CellDoubleClick += GvPartsOnCellDoubleClick;
            ((GridView)_gridViewRight).DoubleClick += GvPartsOnCellDoubleClick2;
            _Highlighter.HighlightModified += HighlighterOnHighlightModified;
            _gvLeft.MouseUp += GvOnMouseUp;
            ((GridView)_gridViewRight).MouseUp += GvOnMouseUp;
            _gvLeft.Scroll += GvtOnScroll;
            _gridViewRight.TopRowChanged += GridViewRightOnTopRowChanged;
            _gvLeft.SelectionChanged += GvOnCellClick;
            ((ColumnView)_gridViewRight).FocusedRowChanged += GvOnCellClick;
        }

        /// <summary>
        /// True once InitRightColumns has run for the current non-empty highlight. An empty
        /// highlight, a logout and RefreshGrid clear it, so the next rebuild clears the right
        /// grid's columns again.
        /// </summary>
        private bool bRightColumnsInitiated;
        /// <summary>
        /// _flightService and _highlightingService both return the parent's _iCityViewer, while
        /// _runtime returns the parent's Runtime.
        /// </summary>
        public ICityViewer _flightService
        {
            get
            {
                return _control._iCityViewer;
            }
        }

        public ICityViewer _runtime
        {
            get
            {
                return _control.Runtime;
            }
        }

        public ICityViewer _highlightingService
        {
            get
            {
                return _control._iCityViewer;
            }
        }

        public RoadConditionDataManager _dataManager
        {
            get
            {
                return _control._dataManager;
            }
        }

        public Highlighter _Highlighter
        {
            get
            {
                return _control._highlighter;
            }
        }

        /// <summary>
        /// Tracks whether the dock panel counts as closed. OnVisibilityChanged and the logout
        /// branch of HighlighterOnHighlightModified set it, and the rebuild reopens the panel while
        /// it is true.
        /// </summary>
        public bool IsFormClosed { get; protected set; }

        /// <summary>
        /// Reflects only key events that reach this control itself, through
        /// RoadConditionParts_KeyDown and RoadConditionParts_KeyUp.
        /// </summary>
        public bool IsControlPressed { get; protected set; }

        /// <summary>
        /// Set while code changes selection or clears rows in either grid. GvOnCellClick returns at
        /// once while it is set, so a change copied from one grid does not travel back to the
        /// first.
        /// </summary>
        private bool _bSelecting;

        /// <summary>
        /// When the left grid raises the event, it super-highlights the part, focuses the matching
        /// right row and points the open wizard at the part. When the right grid raises it, it
        /// selects the matching cell in the left grid.
        /// </summary>
        private void GvOnCellClick(object sender, EventArgs eventArgs)
        {
            if (_bSelecting)
            {
                return;
            }

            int index = _gvLeft.Rows.Count;

            if (sender == _gvLeft)
            {
                if (_gvLeft.SelectedCells.Count>0)
                {
                    DataGridViewRow selectedRow = _gvLeft.Rows[_gvLeft.SelectedCells[0].RowIndex];
                    // A left row is handled only if the right grid has a row at the same index.
                    // For example, with 4 right rows, only left rows 0 to 3 are handled.
                    if (selectedRow.Index < ((ColumnView) _gridViewRight).RowCount)
                    {
                        var part = (StreetPart)_gvLeft.Rows[selectedRow.Index].Tag;
                        if (part != null)
                        {
                            _Highlighter.SetSuperHighlight(part, null);
                        }

                        // The guard covers the focus change, because FocusedRowChanged would
                        // otherwise call this method again from the right grid's side.
                        _bSelecting = true;
                        if (((ColumnView) _gridViewRight).Columns.Count > 0)
                        {
                            ((ColumnView) _gridViewRight).FocusedRowHandle = selectedRow.Index;
                        }
                        _bSelecting = false;

                        // If the open wizard's type does not match the part's IsBeton, the
                        // matching button handler closes the open wizard and opens the other one.
                        // Those handlers reassign FormWizard, so the SetPart call that follows
                        // reaches the new form.
                        if (FormWizard != null && part != null)
                        {
                            if (FormWizard is ZWWizardForm && part.Condition.IsBeton)
                            {
                                OnBtnZWBetonWizardClick(this, EventArgs.Empty);
                            }
                            else if (FormWizard is ZWBetonWizardForm && !part.Condition.IsBeton)
                            {
                                OnBtnZWWizardClick(this, EventArgs.Empty);
                            }
                            FormWizard.SetPart(_activeGrid.GetBinding(part));
                        }
                    }
                }
            }
            else
            {
                // Only the first selected row handle of the right grid is used, and it is read as
                // a left-grid row index.
                int[] selectedIndexes = ((ColumnView)_gridViewRight).GetSelectedRows();
                if (selectedIndexes.Length > 0)
                {
                    if (_gvLeft.Rows.Count > selectedIndexes[0])
                    {
                        // The left grid's current column is kept, defaulting to 0, so that only
                        // the row changes. This selection is not guarded, so the left grid's
                        // SelectionChanged handler runs the left branch and highlights the part.
                        int column_index = 0;
                        var selectedCells = _gvLeft.SelectedCells;
                        if (selectedCells != null && selectedCells.Count > 0)
                        {
                            column_index = selectedCells[0].ColumnIndex;
                        }
                        _gvLeft.Rows[selectedIndexes[0]].Cells[column_index].Selected = true;
                    }
                }
            }

        }

        private void GridViewRightOnTopRowChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // The DataGridView setter throws when the index is outside its rows, for example
                // when the right grid reports a top row the left grid lacks. Such errors are
                // logged and not raised.
                _gvLeft.FirstDisplayedScrollingRowIndex = _gridViewRight.TopRowIndex;
            }
            catch (Exception ex)
            {
                // Building the log message reads both scroll properties again, and that can throw
                // as well, so a second catch writes to the console as a last resort.
                try
                {
                    LogManager.GetLogger(GetType()).Error(ex.Message
                        + "_gvLeft.FirstDisplayedScrollingRowIndex=" + _gvLeft.FirstDisplayedScrollingRowIndex
                        + "_gridViewRight.TopRowIndex=" + _gridViewRight.TopRowIndex
                        );
                }
                catch (Exception c)
                {
                    Console.WriteLine(c);
                }
            }

        }

        private void GvtOnScroll(object sender, ScrollEventArgs scrollEventArgs)
        {
            // Only vertical scrolling is copied, because the two grids have different columns and
            // their horizontal positions are independent.
            if (scrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                _gridViewRight.TopRowIndex = _gvLeft.FirstDisplayedScrollingRowIndex;
            }
        }

        /// <summary>
        /// Closes this panel when the parent form's dock panel becomes hidden. Any exception is
        /// logged and not shown to the user.
        /// </summary>
        private void OnParentVisibilityChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                if (_control.DockPanel != null)
                {
                    if (_control.DockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                    {
                        if (DockPanel != null)
                        {
                            DockPanel.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// A right-click on a left-grid cell selects that row in both grids and then opens the
        /// context menu. A hit on a header gives an index of -1 and is ignored. A right-click in
        /// the right grid does nothing here.
        /// </summary>
        private void GvOnMouseUp(object sender, MouseEventArgs args)
        {
            if (args.Button == MouseButtons.Right)
            {
                if (sender == _gvLeft)
                {
                    DataGridView.HitTestInfo info = _gvLeft.HitTest(args.X, args.Y);
                    if (info.RowIndex >= 0 && info.ColumnIndex >= 0)
                    {
                        _bSelecting = true;
                        // Column 0 is selected whatever column was clicked. The guard keeps
                        // GvOnCellClick from running the highlight and wizard steps for this
                        // selection.
                        _gvLeft.Rows[info.RowIndex].Cells[0].Selected = true;
                        ((ColumnView)_gridViewRight).SelectRow(info.RowIndex);
                        _bSelecting = false;
                        _conditionPartsMenu.Show((Control) sender, args.X, args.Y);
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+C and Ctrl+V are taken over only when the left grid has a current cell that is
            // not being edited. While a cell is edited, the editor keeps its own clipboard keys.
            if (_gvLeft.CurrentCell != null && !_gvLeft.CurrentCell.IsInEditMode)
            {
                switch (keyData)
                {
                    case Keys.Control | Keys.C:
                        ClipboardCopySelected();
                        return true;
                    case Keys.Control | Keys.V:
                        ClipboardPasteSelected();
                        return true;
                }
            }

            // Delete and F2 to F4 act only while focus is on one of the grids or on the split
            // container, so the same keys typed elsewhere pass to the base class.
            if (ActiveControl == _gvLeft || ActiveControl == _gridDataRight || ActiveControl == _splitContainer)
            {
                switch (keyData)
                {
                    // Removes the highlights of the selected parts' overlays without touching the
                    // grids directly. After the break, the key still goes on to
                    // base.ProcessCmdKey.
                    case Keys.Delete:
                        var selectedParts = new List<StreetPart>();
                        foreach (DataGridViewCell cell in _gvLeft.SelectedCells)
                        {
                            DataGridViewRow row = _gvLeft.Rows[cell.RowIndex];
                            // Several selected cells can lie in the same row, so each part is
                            // added only once.
                            if (!selectedParts.Contains((StreetPart)row.Tag))
                            {
                                selectedParts.Add((StreetPart)row.Tag);
                            }
                        }
                        var overlays = new List<Overlay>();
                        foreach (var selectedPart in selectedParts)
                        {
                            overlays.Add((Overlay) selectedPart.Overlay);
                        }

                        _Highlighter.RemoveHighlights(overlays);
                        break;
                    case Keys.F2:
                    case Keys.F3:
                    case Keys.F4:
                        // Collects the distinct parts of the selected cells, in the same way the
                        // Delete branch does.
                        var partsToEdit = new List<StreetPart>();
                        foreach (DataGridViewCell cell in _gvLeft.SelectedCells)
                        {
                            DataGridViewRow row = _gvLeft.Rows[cell.RowIndex];
                            if (!partsToEdit.Contains((StreetPart)row.Tag))
                            {
                                partsToEdit.Add((StreetPart)row.Tag);
                            }
                        }

                        // F2 sets DONE, F3 MARKED_intern, F4 MARKED_extern. The F5 branch below cannot
                        // be reached because F5 is not among the outer case labels.
                        var status = StreetPartWorkingStatus.DONE;
                        switch (keyData)
                        {
                            case Keys.F2:
                                status = StreetPartWorkingStatus.DONE;
                                break;
                            case Keys.F3:
                                status = StreetPartWorkingStatus.MARKED_intern;
                                break;
                            case Keys.F4:
                                status = StreetPartWorkingStatus.MARKED_extern;
                                break;
                            case Keys.F5:
                                status = StreetPartWorkingStatus.TODO;
                                break;
                        }
                        // The status is written through each part's binding, and the grid is
                        // redrawn once after the loop. Returning true stops the key from going on.
                        foreach (StreetPart streetPart in partsToEdit)
                        {
                            _activeGrid.GetBinding(streetPart).Status = status;
                        }
                        _activeGrid.RefreshGridValues(null);
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only the first selected binding is copied, because the loop breaks after one item.
        /// </summary>
        public void ClipboardCopySelected()
        {
            List<StreetPartBinding> selectedParts = GetSelectedParts();
            var sb = new StringBuilder();
            foreach (StreetPartBinding streetPart in selectedParts)
            {
                sb.Append(StreetPartBinding.GetCopyClipBoardValues(streetPart));
                break;
            }
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Turns each selected cell into the binding of its row's part. Null bindings and
        /// duplicates are dropped, and the first-seen order is kept.
        /// </summary>
        private List<StreetPartBinding> GetSelectedParts()
        {
            var selectedParts = new List<StreetPartBinding>();
            foreach (DataGridViewCell cell in _gvLeft.SelectedCells)
            {
                var part = (StreetPart)_gvLeft.Rows[cell.RowIndex].Tag;
                StreetPartBinding streetPartBinding = _activeGrid.GetBinding(part);
                if (streetPartBinding != null && !selectedParts.Contains(streetPartBinding))
                {
                    selectedParts.Add(streetPartBinding);
                }
            }

            return selectedParts;
        }

        /// <summary>
        /// Applies the clipboard text to every selected binding. If SetCopyClipBoardValues reports
        /// failure, a warning showing the text appears and the method returns before any refresh.
        /// </summary>
        public void ClipboardPasteSelected()
        {
            List<StreetPartBinding> selectedParts = GetSelectedParts();
            if (selectedParts.Count > 0)
            {
                string text = Clipboard.GetText();
                bool b = StreetPartBinding.SetCopyClipBoardValues(text, selectedParts);
                if (!b)
                {
                    TemplateMessageBox.ShowDialog(this, "Warning", "Invalid clipboard content for pasting!" 
                        + Environment.NewLine + text, SystemIcons.Error, MessageBoxButtons.OK);
                    return;
                }
                _activeGrid.RefreshGridValues(null);
                // After a successful paste, each changed part's section status and part status are
                // updated in the parent's _tab3 and _tab4.
                foreach (StreetPartBinding streetPartBinding in selectedParts)
                {
                    _control._tab3.UpdateSectionStatus(streetPartBinding.GetPart());
                    _control._tab4.UpdatePartStatus(streetPartBinding.GetPart());
                }
                // Deselecting the cells raises SelectionChanged, and GvOnCellClick does nothing
                // when no cell is selected.
                foreach (DataGridViewCell dcell in _gvLeft.SelectedCells)
                {
                    dcell.Selected = false;
                }
            }
        }

        /// <summary>
        /// Opens the modal screenshot editor in turn for each selected part that has screenshots,
        /// using the workspace's screenshot folder. The grid is refreshed afterwards even if no
        /// dialog was opened.
        /// </summary>
        public void OpenEditScreenshotDialog()
        {
            List<StreetPartBinding> selectedParts = GetSelectedParts();
            foreach (StreetPartBinding streetPartBinding in selectedParts)
            {
                if (!string.IsNullOrEmpty(streetPartBinding.Screenshots))
                {
                    string directoryPath = Path.Combine(_dataManager.Config.PathWorkspace, Resources.FolderScreenshots);
                    var form = new EditScreenshotsForm(_dataManager, directoryPath, streetPartBinding);
                    form.ShowDialog(this);
                }
            }
            _activeGrid.RefreshGridValues(null);
        }

        /// <summary>
        /// Clears the right grid's columns, so the columns present after the next DataSource
        /// assignment reflect the new data.
        /// </summary>
        private void InitRightColumns()
        {
            ((ColumnView)_gridViewRight).Columns.Clear();
            foreach (ValueTuple<string, string> data in _dataManager.ColumNamesAndTypes)
            {
            }
        }

        /// <summary>
        /// Rebuilds both grids from the overlays in eventArgs. When the user is logged out, it
        /// empties the grids, closes the wizard, hides the panel and returns. When the user is
        /// logged in, it first makes sure the panel is shown.
        /// </summary>
        private void HighlighterOnHighlightModified(object sender,
            EventArgs<ReadOnlyCollection<Overlay>> eventArgs)
        {
            try
            {
                if (_control.LoggedIn)
                {
                    if (IsFormClosed == true || DockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                    {
                        // A null DockManager means the panel is no longer attached to a manager.
                        // It is re-added to the parent's manager with its current Dock value
                        // before it is shown.
                        if (DockPanel.DockManager == null)
                        {
                            _control.DockPanel.DockManager.AddPanel(DockPanel.Dock, DockPanel);
                            DockPanel = DockPanel;
                        }

                        DockPanel.Show();
                        IsFormClosed = false;
                    }
                }
                else
                {
                    // Clearing rows raises selection events, and the guard keeps GvOnCellClick
                    // from running against half-emptied grids.
                    _bSelecting = true;
                    _gvLeft.Rows.Clear();
                    _gridDataRight.DataSource = null;
                    ((ColumnView)_gridViewRight).Columns.Clear();
                    bRightColumnsInitiated = false;
                    _bSelecting = false;
                    if (FormWizard != null)
                    {
                        FormWizard.Close();
                    }

                    if (DockPanel != null)
                    {
                        if(DockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                        {
                            IsFormClosed = true;
                            // IsFormClosed is set before the panel is hidden. OnVisibilityChanged
                            // then sets it again and disposes _activeGrid.
                            DockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                        }
                    }
                    return;
                }

                // A null eventArgs is treated as an empty highlight, which clears the right
                // columns and leaves both grids empty.
                IList highlightedOverlays = new object[0];
                if (eventArgs != null)
                {
                    highlightedOverlays = eventArgs.Value;
                }
                if (highlightedOverlays.Count > 0)
                {
                    if (!bRightColumnsInitiated)
                    {
                        InitRightColumns();
                        bRightColumnsInitiated = true;
                    }
                }
                else
                {
                    ((ColumnView)_gridViewRight).Columns.Clear();
                    bRightColumnsInitiated = false;
                }

                _bSelecting = true;
                _gvLeft.Rows.Clear();
                _gridDataRight.DataSource = null;
                _bSelecting = false;

                // The parts list is filled in the same overlay order as the right-grid rows, and
                // _activeGrid.Set uses that order for the left rows, which keeps row i aligned in
                // both grids.
                var parts = new List<StreetPart>(highlightedOverlays.Count);
                int idx = 0;

                // Sorting the layer's fields with VectorLayerFieldSorter sets the order in which
                // values are added to each row, and so the right grid's column order.
                var orderedColumns = _dataManager.TheLayer.FieldList;
                orderedColumns.Sort(new VectorLayerFieldSorter());

                var datasource = new DynamicColumnsDatasource();
                int cnt = 0;
                foreach (Overlay highlightedOverlay in highlightedOverlays)
                {
                    var part = highlightedOverlay.Tag.Part;

                    // GetRow returns values by position, matching ColumNames. For example, names
                    // {"A","B"} and row {7,"x"} give A→7 and B→"x".
                    string[] columnNames = _dataManager.ColumNames;
                    object[] dbrow = _dataManager.GetRow(part);
                    var dictrow = new Dictionary<string, object>();
                    for (int i = 0; i < dbrow.Length; i++)
                    {
                        dictrow[columnNames[i]] = dbrow[i];
                    }

                    var row = new DynamicColumnsDatasource.DynamicColumnsRow(datasource);
                    // Only fields that are not hidden and that have a value in dictrow are added,
                    // each converted to a string by AsString(value, true). A field missing from
                    // dictrow is skipped for that row.
                    foreach (FieldWrapper columnName in orderedColumns)
                    {
                        if (! columnName.Hidden)
                        {
                            var name = columnName.Name;
                            object value;
                            if (dictrow.TryGetValue(name,                            out value))
                            {
                                row.AddValue(name, RoadConditionDataManager.AsString(value, true), typeof(string));
                            }
                        }
                        
                    }

                    datasource.Add(row);
                    parts.Add(part);
                }

                _gridDataRight.DataSource = datasource;

                // Every right column is locked against filtering, grouping, sorting, moving and
                // hiding. Reordering or grouping rows would break the row-index pairing with the
                // left grid.
                foreach (GridColumn column in ((ColumnView) _gridViewRight).Columns)
                {
                    column.OptionsFilter.AllowFilter = false;
                    column.OptionsColumn.AllowGroup=DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.AllowSort =DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.AllowMove = false;
                    column.OptionsColumn.AllowShowHide = false;
                }
                // Fills the left grid with the parts in the same order. The wizard is passed only
                // if it implements IPartIsDone; otherwise null is passed.
                _activeGrid.Set(parts, FormWizard as IPartIsDone);

                if (FormWizard != null)
                {
                    if (parts == null || parts.Count == 0)
                    {
                        FormWizard.SetPart(null);
                    }
                    else
                    {
                        // The wizard shows the super-highlighted part if there is one, and
                        // otherwise the first row's part. The wizard type is then swapped on
                        // IsBeton, as in GvOnCellClick.
                        StreetPartBinding streetPartBinding = _activeGrid.GetBinding(_Highlighter.SuperHightlightPart??parts[0]);
                        if (FormWizard is ZWWizardForm && streetPartBinding.GetPart().Condition.IsBeton)
                        {
                            OnBtnZWBetonWizardClick(this, EventArgs.Empty);
                        }
                        else if (FormWizard is ZWBetonWizardForm && !streetPartBinding.GetPart().Condition.IsBeton)
                        {
                            OnBtnZWWizardClick(this, EventArgs.Empty);
                        }
                        FormWizard.SetPart(streetPartBinding);
                    }
                }
                // The viewer is redrawn once after both grids and the wizard have been updated.
                _runtime.Render();
            }
            catch (Exception ex)
            {
                // Any failure during the rebuild is logged and then shown to the user in an error
                // dialog.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Selects the left row whose part's Overlay equals ov, scrolls it to the top and selects
        /// the same row in the right grid. If several rows match, the last one wins. If none
        /// matches, nothing changes.
        /// </summary>
        public void SelectRow(Overlay ov)
        {
            int indexSelectedRow = -1;
            StreetPart sp = null;
            foreach (DataGridViewRow dataGridViewRow in _gvLeft.Rows)
            {
                // Every row is expected to carry a StreetPart with an Overlay, because Overlay is
                // read without a null check.
                sp = (StreetPart)dataGridViewRow.Tag;
                bool equals = sp.Overlay.Equals(ov);
                if (equals)
                {
                    indexSelectedRow = dataGridViewRow.Index;
                }
            }

            if (indexSelectedRow != -1)
            {
                // The column of the last selected cell is kept, with 0 as the default, so only the
                // row changes.
                int column_index = 0;
                foreach (DataGridViewCell cell in _gvLeft.SelectedCells)
                {
                    column_index = cell.ColumnIndex;
                }

                DataGridViewCell viewCell = _gvLeft.Rows[indexSelectedRow].Cells[column_index];
                _bSelecting = true;
                viewCell.Selected = true;
                _gvLeft.CurrentCell = viewCell;
                _gvLeft.FirstDisplayedScrollingRowIndex = indexSelectedRow;
                // The row index is read back from the selection after CurrentCell has moved, and
                // that index is what the right grid selects.
                int indexSelectedRow2 = _gvLeft.SelectedCells[0].RowIndex;
                ((ColumnView)_gridViewRight).SelectRow(indexSelectedRow2);
                _bSelecting = false;
            }
        }

        /// <summary>
        /// A hidden panel counts as closed and disposes the binding helper. Any other visibility
        /// counts as open.
        /// </summary>
        private void OnVisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            if (DockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
            {
                IsFormClosed = true;
                _activeGrid.Dispose();
            }
            else
            {
                IsFormClosed = false;
            }
        }

        /// <summary>
        /// A double-click on a left row flies to its part with panorama search turned on. A header
        /// row has index -1 and is ignored.
        /// </summary>
        private void GvPartsOnCellDoubleClick(object sender, DataGridViewCellEventArgs args)
        {
            if (args.RowIndex >= 0)
            {
                var part = (StreetPart)_gvLeft.Rows[args.RowIndex].Tag;
                if (part != null)
                {
                    JumpToPartAndAdd(part, true);
                }
            }
        }

        /// <summary>
        /// DevExpress raises a plain DoubleClick, so the mouse position is converted to grid
        /// coordinates and hit-tested. The row handle found is then used as the left-grid row
        /// index.
        /// </summary>
        private void GvPartsOnCellDoubleClick2(object sender, System.EventArgs e)
        {
            var gridView = (GridView)sender;
            System.Drawing.Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gridView.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                int rowHandle = info.RowHandle;
                // Negative row handles are not data rows, so they are skipped.
                if (rowHandle >= 0)
                {
                    var part = (StreetPart)_gvLeft.Rows[rowHandle].Tag;
                    if (part != null)
                    {
                        JumpToPartAndAdd(part, true);
                    }
                }
            }
        }

        /// <summary>
        /// Passed as the completion callback to NavigateTo. It ignores its argument and updates the
        /// feature layer named by _dataManager.TheLayer.LayerId.
        /// </summary>
        private void OnNavigationStopped(object ov)
        {
            AlvoZoNET.UpdateFeatureLayer(_dataManager.TheLayer.LayerId, "modified", 1);
        }

        /// <summary>
        /// Returns quietly when the part, its overlay, the viewer or the overlay's geometry is
        /// missing. Otherwise it replaces all color highlights with this overlay and navigates to
        /// it with the layer's HeightOffset.
        /// </summary>
        public void JumpToPart(StreetPart part, bool bFindPanorama)
        {
            if (part == null || part.Overlay == null || _flightService == null) return;
            var selectedOverlay = (Overlay) part.Overlay;
            IGeometry geometry = selectedOverlay.GetGeometry();
            
            if (geometry == null) return;
            IPoint centroid = geometry.Centroid;
            // A NaN centroid Z is replaced with 0 before the terrain level is queried.
            float level = AlvoZoNET.GetTerrainLevelAtPosition(centroid.X, centroid.Y, double.IsNaN(centroid.Z) ? 0 : centroid.Z);
            _Highlighter.RemoveAllColorHighlights();
            _Highlighter.AddColorHighlights((Overlay)part.Overlay);
            _flightService.NavigateTo((Overlay)part.Overlay, part.Layer.HeightOffset, bFindPanorama, OnNavigationStopped, part.Overlay);
        }

        /// <summary>
        /// Follows the same steps as JumpToPart: the same null checks, the same color-highlight
        /// swap and the same navigation call with OnNavigationStopped as callback.
        /// </summary>
        public void JumpToPartAndAdd(StreetPart part, bool bFindPanorama)
        {
            if (part == null || part.Overlay == null || _flightService == null) return;
            var selectedOverlay = (Overlay)part.Overlay;
            IGeometry geometry = selectedOverlay.GetGeometry();

            
            if (geometry == null) return;
            IPoint centroid = geometry.Centroid;
            float level = AlvoZoNET.GetTerrainLevelAtPosition(centroid.X, centroid.Y, double.IsNaN(centroid.Z) ? 0 : centroid.Z);
            _Highlighter.RemoveAllColorHighlights();
            _Highlighter.AddColorHighlights((Overlay)part.Overlay);
            _flightService.NavigateTo(selectedOverlay, part.Layer.HeightOffset, bFindPanorama, OnNavigationStopped, part.Overlay);
        }

        /// <summary>
        /// KeyEventArgs.Control reports the modifier state at the moment of the event, so releasing
        /// Ctrl sets the flag back to false through KeyUp.
        /// </summary>
        private void RoadConditionParts_KeyDown(object sender, KeyEventArgs e)
        {
            IsControlPressed = e.Control;
        }

        private void RoadConditionParts_KeyUp(object sender, KeyEventArgs e)
        {
            IsControlPressed = e.Control;
        }

        /// <summary>
        /// Works only when exactly one left cell is selected. It saves a JPEG of the current view
        /// under the next screenshot name, records the name on the part and its binding, and writes
        /// the part to the database.
        /// </summary>
        private void OnBtnScreenShotClick(object sender, EventArgs e)
        {
            try
            {
                if (_gvLeft.SelectedCells.Count == 1)
                {
                    DataGridViewRow row = _gvLeft.Rows[_gvLeft.SelectedCells[0].RowIndex];
                    var part = (StreetPart)row.Tag;
                    string name = StreetPartBinding.GetNextScreenShotName(part);
                    string directoryPath = Path.Combine(_dataManager.Config.PathWorkspace, Resources.FolderScreenshots);
                    // The screenshot folder under the workspace is created on first use.
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    string filepath = Path.Combine(directoryPath, name);
                    // If saving fails, an error is shown and the method returns before the part,
                    // the binding or the database is changed.
                    if (!_runtime.SaveScreenshot(filepath, "JPEG Screenshot"))
                    {
                        TemplateMessageBox.ShowDialog(this, "Save screenshot failed", name, SystemIcons.Error, MessageBoxButtons.OK);
                        return;
                    }
                    // Parts without screenshots can have a null list, so the list is created
                    // before the new name is added.
                    if (part.ScreenShots == null)
                    {
                        part.ScreenShots = new List<string>();
                    }
                    part.ScreenShots.Add(name);
                    StreetPartBinding b = _activeGrid.GetBinding(part);
                    b.SetScreenShots(part.ScreenShots);
                    _dataManager.UpdatePartInDB(part);
                    _activeGrid.RefreshGridValues(null);

                    // Lets the open wizard of the parent's parts form redraw its row with the new
                    // screenshot.
                    if (_control._formParts != null)
                    {
                        if (_control._formParts.FormWizard != null)
                        {
                            _control._formParts.FormWizard.RefreshRow();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, "Save screenshot failed", ex.Message, ex, true);
            }
        }

        /// <summary>
        /// Clearing both fields lets the next click on the note button create a new note wizard.
        /// </summary>
        void OnNoteWizardClosed(object sender, EventArgs e)
        {
            FormNoteWizard = null;
            FormWizard = null;
        }

        /// <summary>
        /// Needs at least one selected part. It closes any other open wizard and remembers its
        /// position, then creates or activates the note wizard and shows the first selected part in
        /// it.
        /// </summary>
        private void OnBtnNoteWizardClick(object sender, EventArgs e)
        {
            List<StreetPartBinding> selectedParts = GetSelectedParts();
            if (selectedParts == null || selectedParts.Count == 0)
            {
                return;
            }

            if (FormWizard != null)
            {
                if (FormWizard != FormNoteWizard)
                {
                    // The closing wizard's location is saved so that the next wizard opens in the
                    // same place.
                    _lastWizardLocation = FormWizard.Location;
                    FormWizard.Close();
                }
            }

            if (FormNoteWizard == null)
            {
                FormWizard = FormNoteWizard = new NoteWizardForm(_control);
                FormNoteWizard.Closed += OnNoteWizardClosed;
                // The wizard's width is tied to the left grid's width plus 30 pixels.
                FormNoteWizard.Width = _gvLeft.Width + 30;
                FormNoteWizard.Show(this);
                if (_lastWizardLocation != null)
                {
                    FormWizard.Location = (Point)_lastWizardLocation;
                }
            }
            else
            {
                FormNoteWizard.Activate();
            }

            // The loop returns on its first item, so only the first selected part is set.
            foreach (StreetPartBinding streetPartBinding in selectedParts)
            {
                FormNoteWizard.SetPart(streetPartBinding);
                return;
            }
        }

        void OnZWWizardClosed(object sender, EventArgs e)
        {
            FormZWWizard = null;
            FormWizard = null;
        }

        /// <summary>
        /// Routes to the Beton wizard when the part IsBeton, or when the last ZW wizard opened was
        /// Beton and the part's ConditionValue is -1. A call coming from a ZWBetonWizardForm skips
        /// this routing and always opens this wizard.
        /// </summary>
        public void OnBtnZWWizardClick(object sender, EventArgs e)
        {
            List<StreetPartBinding> selectedParts = GetSelectedParts();
            if (selectedParts == null || selectedParts.Count == 0)
            {
                return;
            }

            StreetPartBinding selStreetPart = selectedParts[0];
            if (!(sender is ZWBetonWizardForm))
            {
                // && binds tighter than ||. For example, a non-Beton part with ConditionValue -1
                // goes to the Beton wizard only if _bLastPartWasBeton is true.
                if (selStreetPart.GetPart().Condition.IsBeton ||
                    _bLastPartWasBeton && selStreetPart.GetPart().Condition.ConditionValue == -1)
                {
                    OnBtnZWBetonWizardClick(sender, e);
                    return;
                }
            }
            _bLastPartWasBeton = false;

            if (FormWizard != null)
            {
                if (FormWizard != FormZWWizard)
                {
                    _lastWizardLocation = FormWizard.Location;
                    FormWizard.Close();
                }
            }

            if (FormZWWizard == null)
            {
                // The wizard receives the Beton handler as a callback. When that callback runs
                // with the wizard as sender, the routing check in OnBtnZWBetonWizardClick is
                // skipped.
                FormWizard = FormZWWizard = new ZWWizardForm(_control, OnBtnZWBetonWizardClick);
                FormZWWizard.Closed += OnZWWizardClosed;
                FormZWWizard.Width = _gvLeft.Width + 30;
                FormZWWizard.Show(this);
                if (_lastWizardLocation != null)
                {
                    FormWizard.Location = (Point)_lastWizardLocation;
                }
            }
            else
            {
                FormZWWizard.Activate();
            }

            foreach (StreetPartBinding streetPartBinding in selectedParts)
            {
                FormZWWizard.SetPart(streetPartBinding);
                return;
            }
        }

        void OnZWBetonWizardClosed(object sender, EventArgs e)
        {
            FormZWWizardBeton = null;
            FormWizard = null;
        }
        /// <summary>
        /// Records which of the two ZW wizards opened last, and so where a part with ConditionValue
        /// -1 is routed.
        /// </summary>
        private bool _bLastPartWasBeton;
        /// <summary>
        /// Null until a wizard has been closed by switching to another one. After that, new wizards
        /// open at this position.
        /// </summary>
        private Point? _lastWizardLocation;

        /// <summary>
        /// Routes to the normal ZW wizard unless the sender is a ZWWizardForm, the part IsBeton, or
        /// its ConditionValue is -1. For example, a non-Beton part with ConditionValue 3 is routed,
        /// while one with -1 stays here.
        /// </summary>
        private void OnBtnZWBetonWizardClick(object sender, EventArgs e)
        {
            List<StreetPartBinding> selectedParts = GetSelectedParts();
            if (selectedParts == null || selectedParts.Count == 0)
            {
                return;
            }

            StreetPartBinding selStreetPart = selectedParts[0];
            if (!(sender is ZWWizardForm) && selStreetPart.GetPart().Condition.ConditionValue != -1 && !selStreetPart.GetPart().Condition.IsBeton)
            {
                OnBtnZWWizardClick(sender, e);
                return;
            }
            // Set before the wizard opens, so that later parts with ConditionValue -1 are routed
            // to this Beton wizard.
            _bLastPartWasBeton = true;

            if (FormWizard != null)
            {
                if (FormWizard != FormZWWizardBeton)
                {
                    _lastWizardLocation = FormWizard.Location;
                    FormWizard.Close();
                }
            }

            if (FormZWWizardBeton == null)
            {
                FormWizard = FormZWWizardBeton = new ZWBetonWizardForm(_control, OnBtnZWWizardClick);
                FormZWWizardBeton.Closed += OnZWBetonWizardClosed;
                FormZWWizardBeton.Width = _gvLeft.Width + 30;
                FormZWWizardBeton.Show(this);
                if (_lastWizardLocation != null)
                {
                    FormWizard.Location = (Point)_lastWizardLocation;
                }
            }
            else
            {
                FormZWWizardBeton.Activate();
            }

            foreach (StreetPartBinding streetPartBinding in selectedParts)
            {
                FormZWWizardBeton.SetPart(streetPartBinding);
                return;
            }
        }

        /// <summary>
        /// Forces a full rebuild from the highlighter's current selection. The columns flag is
        /// reset first, so the right grid's columns are cleared again.
        /// </summary>
        public void RefreshGrid()
        {
            bRightColumnsInitiated = false;
            HighlighterOnHighlightModified(this, new EventArgs<ReadOnlyCollection<Overlay>>(_Highlighter.Selected));
        }

        /// <summary>
        /// Disposes the designer components container, if one exists, before the base class
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. The left grid allows one cell at a time and enters edit mode on
        /// focus. The right grid is read-only with its customisation turned off. The screenshot
        /// button, button1 (note wizard) and _btnConditionValues (ZW wizard) are wired to their
        /// click handlers here, along with this control's key events.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RoadConditionParts));
            this._splitContainer = new SplitContainer();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this._gvLeft = new DataGridView();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this._gridDataRight = new DevExpress.XtraGrid.GridControl();
            this._gridViewRight = new GridView();
            this.splitter1 = new Splitter();
            this._btnScreenShot = new SimpleButton();
            this.panel2 = new PanelControl();
            this._labelCurrentPanorama = new LabelControl();
            this.button1 = new SimpleButton();
            this._btnConditionValues = new SimpleButton();
            this._toolTip = new ToolTip();
            this.contextMenuStrip1 = new ContextMenuStrip();
            this.testtestToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this._gvLeft)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this._gridDataRight)).BeginInit();
            ((ISupportInitialize)(this._gridViewRight)).BeginInit();
            ((ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlContent
            // 
            resources.ApplyResources(this._pnlContent, "_pnlContent");
            // 
            // _splitContainer
            // 
            resources.ApplyResources(this._splitContainer, "_splitContainer");
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetShowHelp(this._splitContainer.Panel1, ((bool)(resources.GetObject("_splitContainer.Panel1.ShowHelp"))));
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetShowHelp(this._splitContainer.Panel2, ((bool)(resources.GetObject("_splitContainer.Panel2.ShowHelp"))));
            this._hlpProvider.SetShowHelp(this._splitContainer, ((bool)(resources.GetObject("_splitContainer.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._gvLeft, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _gvLeft
            // 
            this._gvLeft.AllowUserToAddRows = false;
            this._gvLeft.AllowUserToDeleteRows = false;
            this._gvLeft.AllowUserToResizeRows = false;
            resources.ApplyResources(this._gvLeft, "_gvLeft");
            this._gvLeft.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gvLeft.EditMode = DataGridViewEditMode.EditOnEnter;
            this._gvLeft.MultiSelect = false;
            this._gvLeft.Name = "_gvLeft";
            this._gvLeft.RowHeadersVisible = false;
            this._gvLeft.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this._gvLeft.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this._gvLeft.ShowCellErrors = false;
            this._gvLeft.ShowEditingIcon = false;
            this._hlpProvider.SetShowHelp(this._gvLeft, ((bool)(resources.GetObject("_gvLeft.ShowHelp"))));
            this._gvLeft.ShowRowErrors = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._gridDataRight, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _gridDataRight
            // 
            resources.ApplyResources(this._gridDataRight, "_gridDataRight");
            this._gridDataRight.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.Append.Visible = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this._gridDataRight.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this._gridDataRight.MainView = this._gridViewRight;
            this._gridDataRight.Name = "_gridDataRight";
            this._gridDataRight.ViewCollection.AddRange(new BaseView[] {
            this._gridViewRight});
            // 
            // _gridViewRight
            // 
            this._gridViewRight.GridControl = this._gridDataRight;
            this._gridViewRight.Name = "_gridViewRight";
            this._gridViewRight.OptionsBehavior.Editable = false;
            this._gridViewRight.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditFormInplaceHideCurrentRow;
            this._gridViewRight.OptionsCustomization.AllowColumnMoving = false;
            this._gridViewRight.OptionsCustomization.AllowFilter = false;
            this._gridViewRight.OptionsCustomization.AllowGroup = false;
            this._gridViewRight.OptionsCustomization.AllowQuickHideColumns = false;
            this._gridViewRight.OptionsCustomization.AllowSort = false;
            this._gridViewRight.OptionsEditForm.EditFormColumnCount = 2;
            this._gridViewRight.OptionsEditForm.PopupEditFormWidth = 600;
            this._gridViewRight.OptionsEditForm.ShowOnEnterKey = DevExpress.Utils.DefaultBoolean.False;
            this._gridViewRight.OptionsEditForm.ShowOnF2Key = DevExpress.Utils.DefaultBoolean.False;
            this._gridViewRight.OptionsMenu.EnableGroupPanelMenu = false;
            this._gridViewRight.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this._gridViewRight.OptionsMenu.ShowAutoFilterRowItem = false;
            this._gridViewRight.OptionsMenu.ShowGroupSortSummaryItems = false;
            this._gridViewRight.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gridViewRight.OptionsView.ColumnAutoWidth = false;
            this._gridViewRight.OptionsView.ShowGroupPanel = false;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this._hlpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            // 
            // _btnScreenShot
            // 
            resources.ApplyResources(this._btnScreenShot, "_btnScreenShot");
            this._btnScreenShot.Name = "_btnScreenShot";
            this._hlpProvider.SetShowHelp(this._btnScreenShot, ((bool)(resources.GetObject("_btnScreenShot.ShowHelp"))));
            this._btnScreenShot.Click += OnBtnScreenShotClick;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this._labelCurrentPanorama);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this._btnConditionValues);
            this.panel2.Controls.Add(this._btnScreenShot);
            this.panel2.Name = "panel2";
            this._hlpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // _labelCurrentPanorama
            // 
            resources.ApplyResources(this._labelCurrentPanorama, "_labelCurrentPanorama");
            this._labelCurrentPanorama.Name = "_labelCurrentPanorama";
            this._hlpProvider.SetShowHelp(this._labelCurrentPanorama, ((bool)(resources.GetObject("_labelCurrentPanorama.ShowHelp"))));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this._hlpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.button1.Click += OnBtnNoteWizardClick;
            // 
            // _btnConditionValues
            // 
            resources.ApplyResources(this._btnConditionValues, "_btnConditionValues");
            this._btnConditionValues.Name = "_btnConditionValues";
            this._hlpProvider.SetShowHelp(this._btnConditionValues, ((bool)(resources.GetObject("_btnConditionValues.ShowHelp"))));
            this._btnConditionValues.Click += OnBtnZWWizardClick;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.testtestToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this._hlpProvider.SetShowHelp(this.contextMenuStrip1, ((bool)(resources.GetObject("contextMenuStrip1.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // testtestToolStripMenuItem
            // 
            this.testtestToolStripMenuItem.Name = "testtestToolStripMenuItem";
            resources.ApplyResources(this.testtestToolStripMenuItem, "testtestToolStripMenuItem");
            // 
            // RoadConditionParts
            // 
            this.Appearance.Font = ((Font)(resources.GetObject("RoadConditionParts.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this._hlpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "RoadConditionParts";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.KeyDown += RoadConditionParts_KeyDown;
            this.KeyUp += RoadConditionParts_KeyUp;
            this.Controls.SetChildIndex(this._pnlContent, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this._splitContainer, 0);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this._gvLeft)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this._gridDataRight)).EndInit();
            ((ISupportInitialize)(this._gridViewRight)).EndInit();
            ((ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private IContainer components;
        private Splitter splitter1;
        private SimpleButton _btnScreenShot;
        /// <summary>
        /// Each row's Tag holds the StreetPart shown in that row, and most handlers read the part
        /// from there.
        /// </summary>
        private DataGridView _gvLeft;
        private PanelControl panel2;
        private ToolTip _toolTip;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem testtestToolStripMenuItem;
        private SplitContainer _splitContainer;
        private SimpleButton _btnConditionValues;
        /// <summary>
        /// Internal so that other code in the assembly can set the panorama caption. The
        /// constructor clears it.
        /// </summary>
        internal LabelControl _labelCurrentPanorama;
        private SimpleButton button1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraGrid.GridControl _gridDataRight;
        /// <summary>
        /// Row handles in this view match the row indexes of _gvLeft, and several handlers cast
        /// this view to ColumnView or GridView to reach its selection and focus members.
        /// </summary>
        internal GridView _gridViewRight;
    }
}
