// Stands in for DevExpress.XtraGrid.Views.Grid (GridView, its options and event args): a plain
// stand-in over the DataGridView that ColumnView drives. The grid view adds row and cell click
// events, row styles, group rows drawn through CustomDrawGroupRow, hit tests, and the edit form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.EditForm.Helpers.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    #region Enums and options

    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
        public GridEditingMode EditingMode { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowZoomDetail { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsEditForm
    {
        public int EditFormColumnCount { get; set; } = 3;
        public string FormCaptionFormat { get; set; }
        public int PopupEditFormWidth { get; set; } = 600;
        public DefaultBoolean ShowOnEnterKey { get; set; }
        public DefaultBoolean ShowOnF2Key { get; set; }
        public DefaultBoolean ShowOnDoubleClick { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
    }

    #endregion

    #region Event args

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs me, int rowHandle, GridHitInfo hitInfo)
            : base(me.Button, me.Clicks, me.X, me.Y, me.Delta)
        {
            RowHandle = rowHandle;
            HitInfo = hitInfo;
        }

        public int RowHandle { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs me, int rowHandle, GridColumn column, object cellValue, GridHitInfo hitInfo)
            : base(me, rowHandle, hitInfo)
        {
            Column = column;
            CellValue = cellValue;
        }

        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Never read in this stub. ApplyRowStyle copies the row appearance the same way whatever
        /// its value, while in DevExpress it lets the row style win over the focused and selected
        /// row appearance.
        /// </summary>
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class ShowingPopupEditFormEventArgs : EventArgs
    {
        public ShowingPopupEditFormEventArgs(Form editForm, EditFormBindableControlsCollection bindableControls)
        {
            EditForm = (XtraEditors.XtraForm)editForm;
            BindableControls = bindableControls;
        }

        public XtraEditors.XtraForm EditForm { get; private set; }
        public EditFormBindableControlsCollection BindableControls { get; private set; }
        public bool Allow { get; set; } = true;
    }

    public delegate void ShowingPopupEditFormEventHandler(object sender, ShowingPopupEditFormEventArgs e);

    public class EditFormPreparedEventArgs : EventArgs
    {
        public EditFormPreparedEventArgs(Control panel, EditFormBindableControlsCollection bindableControls)
        {
            Panel = panel;
            BindableControls = bindableControls;
        }

        public Control Panel { get; private set; }
        public EditFormBindableControlsCollection BindableControls { get; private set; }
    }

    public delegate void EditFormPreparedEventHandler(object sender, EditFormPreparedEventArgs e);

    public class EditFormValidateEditorEventArgs : XtraEditors.Controls.BaseContainerValidateEditorEventArgs
    {
        public EditFormValidateEditorEventArgs(GridColumn column, Control editor, object value) : base(value)
        {
            Column = column;
            Editor = editor;
        }

        public GridColumn Column { get; private set; }
        public Control Editor { get; private set; }
    }

    #endregion

    /// <summary>A view of rows and columns in a table.</summary>
    public class GridView : ColumnView
    {
        private readonly EditFormController _editFormController;

        public GridView() : this(null) { }

        public GridView(GridControl ownerGrid)
        {
            _editFormController = new EditFormController(this);
            if (ownerGrid != null) GridControl = ownerGrid;
        }

        #region Events

        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event RowStyleEventHandler RowStyle;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event ShowingPopupEditFormEventHandler ShowingPopupEditForm;
        public event EditFormPreparedEventHandler EditFormPrepared;
        public event CancelEventHandler ShowingEditor;

        #endregion

        #region Options

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public EditFormController EditFormController => _editFormController;

        protected override string ViewName => "GridView";

        /// <summary>How many of the first sort entries group the rows.</summary>
        public int GroupCount
        {
            get { return _iGroupCount; }
            set { _iGroupCount = value; RebuildRows(); }
        }

        #endregion

        #region Table

        internal override void ApplyTableOptions(DataGridView dgv)
        {
            dgv.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            dgv.MultiSelect = OptionsSelection.MultiSelect;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.RowHeadersVisible = OptionsView.ShowIndicator;
            dgv.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            dgv.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            dgv.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        internal override bool IsEditable(GridColumn c) => base.IsEditable(c) && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly
                                                          && (OptionsBehavior.EditingMode == GridEditingMode.Default || OptionsBehavior.EditingMode == GridEditingMode.Inplace || c.ColumnEdit is RepositoryItemCheckEdit);

        internal override bool AllowSortBy(GridColumn c) => OptionsCustomization.AllowSort && base.AllowSortBy(c);

        internal override void ApplyRowStyle(int rowHandle, DataGridViewCellStyle style)
        {
            if (RowStyle == null) return;
            var app = new AppearanceObject();
            // Only BackColor, ForeColor and Font are taken from the handler's appearance; unset
            // values keep the table's own style.
            RowStyle(this, new RowStyleEventArgs(rowHandle, app));
            if (!app.BackColor.IsEmpty) style.BackColor = app.BackColor;
            if (!app.ForeColor.IsEmpty) style.ForeColor = app.ForeColor;
            if (app.Font != null) style.Font = app.Font;
        }

        internal override bool OnShowingEditor(int rowHandle, GridColumn column)
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            if (e.Cancel) return false;
            // The args are dropped after the call, so a RepositoryItem the handler assigns is
            // ignored. DevExpress uses that item as the cell's editor, and also raises this event
            // when painting, not only when an editor opens.
            CustomRowCellEdit?.Invoke(this, new CustomRowCellEditEventArgs(rowHandle, column, column?.ColumnEdit));
            return true;
        }

        /// <summary>Draws a group row: the expand glyph and the group text, or lets CustomDrawGroupRow do it.</summary>
        internal override void PaintGroupRow(Graphics g, int rowHandle, Rectangle bounds)
        {
            GridGroupRowInfo info = GetGroupRowInfo(rowHandle, bounds);
            var cache = new GraphicsCache(g);
            info.Cache = cache;
            var app = new AppearanceObject { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText };
            var painter = new GroupRowPainter(_dgv?.Font ?? Control.DefaultFont);
            if (CustomDrawGroupRow != null)
            {
                var e = new RowObjectCustomDrawEventArgs(cache, rowHandle, info, painter, app);
                CustomDrawGroupRow(this, e);
                if (e.Handled) return;
            }
            using (var b = new SolidBrush(app.BackColor)) g.FillRectangle(b, bounds);
            painter.DrawObject(info);
        }

        internal GridGroupRowInfo GetGroupRowInfo(int rowHandle, Rectangle bounds)
        {
            int iIndicator = _dgv != null && _dgv.RowHeadersVisible ? _dgv.RowHeadersWidth : 0;
            var button = new Rectangle(bounds.X + iIndicator + 4, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
            return new GridGroupRowInfo(rowHandle, GetGroupRowDisplayText(rowHandle), GetRowExpanded(rowHandle)) { Bounds = bounds, ButtonBounds = button };
        }

        internal override bool OnRowCellMouseClick(int rowHandle, GridColumn column, MouseButtons button, int clicks, Point location)
        {
            var me = new DXMouseEventArgs(button, clicks, location.X, location.Y, 0);
            GridHitInfo hi = CalcHitInfo(location);
            bool bHandled = false;
            if (IsDataRow(rowHandle) && RowCellClick != null)
            {
                var e = new RowCellClickEventArgs(me, rowHandle, column, column == null ? null : GetRowCellValue(rowHandle, column), hi);
                RowCellClick(this, e);
                bHandled = e.Handled;
            }
            if (!bHandled && RowClick != null)
            {
                var e = new RowClickEventArgs(me, rowHandle, hi);
                RowClick(this, e);
                bHandled = e.Handled;
            }
            if (!bHandled && IsGroupRow(rowHandle) && button == MouseButtons.Left)
            {
                Rectangle rc = GetRowBounds(rowHandle);
                if (GetGroupRowInfo(rowHandle, rc).ButtonBounds.Contains(location)) SetRowExpanded(rowHandle, !GetRowExpanded(rowHandle));
            }
            return bHandled;
        }

        internal override void OnViewDoubleClick(EventArgs e)
        {
            base.OnViewDoubleClick(e);
            if (OptionsBehavior.EditingMode != GridEditingMode.Default && OptionsBehavior.EditingMode != GridEditingMode.Inplace
                && OptionsBehavior.Editable && OptionsEditForm.ShowOnDoubleClick != DefaultBoolean.False && IsDataRow(FocusedRowHandle)
                && GridControl != null && IsDataRow(CalcHitInfo(GridControl.PointToClient(Control.MousePosition)).RowHandle))
                ShowEditForm();
        }

        internal override void OnViewKeyDown(KeyEventArgs e)
        {
            base.OnViewKeyDown(e);
            if (e.Handled || OptionsBehavior.EditingMode == GridEditingMode.Default || OptionsBehavior.EditingMode == GridEditingMode.Inplace || !OptionsBehavior.Editable) return;
            if ((e.KeyCode == Keys.Enter && OptionsEditForm.ShowOnEnterKey != DefaultBoolean.False) || (e.KeyCode == Keys.F2 && OptionsEditForm.ShowOnF2Key != DefaultBoolean.False))
            {
                e.Handled = true;
                ShowEditForm();
            }
        }

        #endregion

        #region Hit test, view info

        /// <summary>What lies at a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { HitPoint = pt, RowHandle = GridControl.InvalidRowHandle };
            if (_dgv == null) return hi;
            DataGridView.HitTestInfo ht = _dgv.HitTest(pt.X - TableOffset.X, pt.Y - TableOffset.Y);
            if (ht.RowIndex >= 0)
            {
                hi.RowHandle = HandleOfDisplayRow(ht.RowIndex);
                hi.Column = ColumnOf(ht.ColumnIndex);
                hi.InRow = true;
                hi.InRowCell = ht.Type == DataGridViewHitTestType.Cell && IsDataRow(hi.RowHandle);
                hi.InGroupRow = IsGroupRow(hi.RowHandle);
            }
            else if (ht.Type == DataGridViewHitTestType.ColumnHeader)
            {
                hi.InColumn = true;
                hi.Column = ColumnOf(ht.ColumnIndex);
            }
            return hi;
        }

        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        public GridViewInfo GetViewInfo() => new GridViewInfo(this);

        /// <summary>The bounds of a shown row in the grid control's coordinates.</summary>
        internal Rectangle GetRowBounds(int rowHandle)
        {
            int i = DisplayRowOfHandle(rowHandle);
            if (_dgv == null || i < 0) return Rectangle.Empty;
            Rectangle rc = _dgv.GetRowDisplayRectangle(i, false);
            if (!rc.IsEmpty) rc.Offset(TableOffset);
            return rc;
        }

        /// <summary>
        /// Always null: this stub has no master-detail rows. DevExpress returns the detail view
        /// opened under the given master row.
        /// </summary>
        public GridView GetDetailView(int rowHandle, int relationIndex) => null;

        public void BestFitColumns() => _dgv?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        /// <summary>Filtering is done through the find panel here.</summary>
        public void ShowFilterEditor(GridColumn defaultColumn) => ShowFindPanel();

        #endregion

        #region Edit form

        /// <summary>Opens the edit form of the focused row.</summary>
        public void ShowEditForm()
        {
            if (!IsDataRow(FocusedRowHandle)) return;
            // Every editing mode opens this popup form, EditFormInplace and
            // EditFormInplaceHideCurrentRow included. DevExpress shows those inplace modes as a
            // form inside the grid, under the row.
            ShowPopupEditForm();
        }

        public void HideEditForm() => _editFormController.CloseForm();

        /// <summary>Whether the edit form of a row is open.</summary>
        public bool IsEditFormVisible => _editFormController.IsOpen;

        /// <summary>Makes the edit form, raises ShowingPopupEditForm and EditFormPrepared, and shows it.</summary>
        public virtual void ShowPopupEditForm()
        {
            Form form = _editFormController.CreateForm(FocusedRowHandle);
            if (form == null) return;
            var e = new ShowingPopupEditFormEventArgs(form, _editFormController.BindableControls);
            ShowingPopupEditForm?.Invoke(this, e);
            if (!e.Allow) { _editFormController.Discard(); return; }
            EditFormPrepared?.Invoke(this, new EditFormPreparedEventArgs(_editFormController.Panel, _editFormController.BindableControls));
            ShowEditFormDialogCore(form);
        }

        /// <summary>Shows the edit form modally.</summary>
        protected virtual void ShowEditFormDialogCore(Form editForm)
        {
            editForm.ShowDialog(GridControl?.FindForm());
        }

        internal bool RaiseEditFormValidating(EditFormValidateEditorEventArgs e) => RaiseValidatingEditor(e);

        #endregion
    }

    /// <summary>Draws a group row the usual way.</summary>
    internal class GroupRowPainter : ObjectPainter
    {
        private readonly Font _font;

        public GroupRowPainter(Font font)
        {
            _font = font;
        }

        public override void DrawObject(ObjectInfoArgs e)
        {
            var info = e as GridGroupRowInfo;
            Graphics g = e.Graphics;
            if (info == null || g == null) return;
            Rectangle b = info.ButtonBounds;
            g.DrawRectangle(SystemPens.ControlDark, b);
            g.DrawLine(SystemPens.ControlText, b.Left + 2, b.Top + b.Height / 2, b.Right - 2, b.Top + b.Height / 2);
            if (!info.Expanded) g.DrawLine(SystemPens.ControlText, b.Left + b.Width / 2, b.Top + 2, b.Left + b.Width / 2, b.Bottom - 2);
            var rcText = new Rectangle(b.Right + 6, info.Bounds.Y, Math.Max(0, info.Bounds.Right - b.Right - 6), info.Bounds.Height);
            TextRenderer.DrawText(g, info.GroupText ?? "", new Font(_font, FontStyle.Bold), rcText, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
