// Stands in for DevExpress.XtraGrid.Views.Base (BaseView, ColumnView): a plain stand-in over a
// WinForms DataGridView in virtual mode. The view reads the rows of its grid's data source (a
// list, a list source such as a DataTable or an XPO source, a binding source), keeps them in
// order (sorted, grouped, filtered by the find panel), and maps row handles to them: data rows
// have handles 0..n-1, group rows -1, -2, ...
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
    }

    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
    }

    /// <summary>A view of a grid control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _grid;

        protected BaseView() { }

        public event EventHandler DataSourceChanged;
        public event EventHandler Layout;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;
        public event KeyEventHandler KeyDown;

        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>The name the view's kind is registered under.</summary>
        protected virtual string ViewName => "BaseView";

        public GridControl GridControl
        {
            get { return _grid; }
            set
            {
                if (_grid == value) return;
                _grid = value;
                OnGridControlChanged();
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public virtual void BeginDataUpdate() => BeginUpdate();
        public virtual void EndDataUpdate() { RefreshData(); EndUpdate(); }
        public virtual void CloseEditor() { }
        public virtual bool UpdateCurrentRow() => true;
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }

        /// <summary>The data source of the view's grid.</summary>
        public object DataSource => _grid?.DataSource;
        public virtual object SourceRow => null;

        protected virtual void OnGridControlChanged() { }

        internal virtual void OnDataSourceChanged() => DataSourceChanged?.Invoke(this, EventArgs.Empty);

        protected void RaiseLayout() => Layout?.Invoke(this, EventArgs.Empty);
        internal void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        internal void RaiseClick(EventArgs e) => Click?.Invoke(this, e);
        internal void RaiseMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        /// <summary>Shows the view in its grid's table.</summary>
        internal abstract void Attach(DataGridView dgv);
        internal abstract void Detach(DataGridView dgv);
    }

    /// <summary>A view of rows and columns.</summary>
    public abstract partial class ColumnView : BaseView
    {
        #region Fields

        protected DataGridView _dgv;
        private IList _list;
        private IBindingList _bindingList;
        private readonly List<int> _order = new List<int>();
        private readonly List<GroupInfo> _groups = new List<GroupInfo>();
        private readonly List<int> _display = new List<int>();
        private int _iFocused = GridControl.InvalidRowHandle;
        private object _objFocused;
        private int _iUpdate;
        private bool _bRowModified;
        private bool _bBuilding;
        private string _strFind;
        internal int _iGroupCount;

        #endregion

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        #region Events

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowObjectEventHandler RowUpdated;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler RowCountChanged;
        public event EventHandler TopRowChanged;
        public event EventHandler ColumnFilterChanged;

        #endregion

        #region Properties

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();

        /// <summary>Number of data rows shown (after the find panel's filter).</summary>
        public int RowCount => _order.Count;
        /// <summary>
        /// RowCount and DataRowCount both count data rows in this stub, so group rows are never
        /// counted; in DevExpress RowCount counts the visible rows, group rows among them.
        /// </summary>
        public int DataRowCount => _order.Count;

        public int FocusedRowHandle
        {
            get { return _iFocused; }
            set { SetFocusedRow(value, true); }
        }

        /// <summary>
        /// FocusedColumn has no setter in this stub, unlike DevExpress, where setting it moves the
        /// focus to that column.
        /// </summary>
        public GridColumn FocusedColumn
        {
            get { return _dgv?.CurrentCell == null ? null : _dgv.Columns[_dgv.CurrentCell.ColumnIndex].Tag as GridColumn; }
        }

        public int TopRowIndex
        {
            get { return _dgv == null || _dgv.FirstDisplayedScrollingRowIndex < 0 ? 0 : _dgv.FirstDisplayedScrollingRowIndex; }
            set { if (_dgv != null && value >= 0 && value < _dgv.RowCount) _dgv.FirstDisplayedScrollingRowIndex = value; }
        }

        public int SelectedRowsCount => GetSelectedRows().Length;

        public override object SourceRow => GetFocusedRow();

        public bool IsFindPanelVisible => GridControl?.FindPanel.Visible == true;

        #endregion

        #region Rows and values

        /// <summary>The row object of a data row handle (null for group rows and bad handles).</summary>
        public object GetRow(int rowHandle)
        {
            int i = GetDataSourceRowIndex(rowHandle);
            return i >= 0 && _list != null && i < _list.Count ? _list[i] : null;
        }

        public object GetFocusedRow() => GetRow(_iFocused);

        public int GetDataSourceRowIndex(int rowHandle) => rowHandle >= 0 && rowHandle < _order.Count ? _order[rowHandle] : GridControl.InvalidRowHandle;

        public int GetRowHandle(int dataSourceIndex)
        {
            int i = _order.IndexOf(dataSourceIndex);
            return i >= 0 ? i : GridControl.InvalidRowHandle;
        }

        public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < _order.Count;
        public bool IsValidRowHandle(int rowHandle) => IsDataRow(rowHandle) || IsGroupRow(rowHandle);

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            return c != null ? GetRowCellValue(rowHandle, c) : GetFieldValue(GetRow(rowHandle), fieldName);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (IsGroupRow(rowHandle)) return column == GroupColumn(rowHandle) ? GetGroupRowValue(rowHandle) : null;
            object row = GetRow(rowHandle);
            if (row == null) return null;
            if (column.IsUnbound)
            {
                var e = new CustomColumnDataEventArgs(column, GetDataSourceRowIndex(rowHandle), row, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return GetFieldValue(row, column.FieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => GetDisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            if (c != null) SetRowCellValue(rowHandle, c, value);
            else { SetFieldValue(GetRow(rowHandle), fieldName, value); AfterCellChanged(rowHandle); }
        }

        /// <summary>Sets a cell; the focused row is posted when left (or by UpdateCurrentRow), others at once.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (column.IsUnbound)
            {
                var e = new CustomColumnDataEventArgs(column, GetDataSourceRowIndex(rowHandle), row, value, false);
                CustomUnboundColumnData?.Invoke(this, e);
            }
            else SetFieldValue(row, column.FieldName, value);
            AfterCellChanged(rowHandle);
        }

        private void AfterCellChanged(int rowHandle)
        {
            if (rowHandle == _iFocused) _bRowModified = true;
            else PostRow(rowHandle);
            RefreshRow(rowHandle);
        }

        /// <summary>The value of a field of a row object (a data row, a persistent object, or any object's property).</summary>
        internal static object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            if (row is XPLiteObject xp && xp.ClassInfo.FindMember(fieldName) != null) return xp.GetMemberValue(fieldName);
            object target = row;
            foreach (string strPart in fieldName.Split('.'))
            {
                if (target == null) return null;
                PropertyDescriptor pd = TypeDescriptor.GetProperties(target)[strPart];
                if (pd == null) return null;
                target = pd.GetValue(target);
            }
            return target is DBNull ? null : target;
        }

        internal static void SetFieldValue(object row, string fieldName, object value)
        {
            if (row == null) return;
            if (row is XPLiteObject xp) { xp.SetMemberValue(fieldName, value); return; }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row)[fieldName];
            if (pd == null || pd.IsReadOnly) return;
            pd.SetValue(row, ConvertTo(value, pd.PropertyType));
        }

        /// <summary>A value as the given type, where it converts.</summary>
        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? (type == typeof(object) ? null : Activator.CreateInstance(type)) : null;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value)) return value;
            try
            {
                if (t.IsEnum) return value is string s ? Enum.Parse(t, s) : Enum.ToObject(t, value);
                if (value is string str && str.Length == 0 && t != typeof(string)) return null;
                return Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
            }
            catch (Exception) { return value; }
        }

        /// <summary>The text shown for a cell: the column's format, its editor's display text, then CustomColumnDisplayText.</summary>
        internal string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            string strText;
            if (column.ColumnEdit != null) strText = column.ColumnEdit.GetDisplayText(value);
            else strText = value == null ? "" : column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(column, value, strText, GetDataSourceRowIndex(rowHandle));
                CustomColumnDisplayText(this, e);
                strText = e.DisplayText;
            }
            return strText;
        }

        /// <summary>The first data row whose field holds the value.</summary>
        public int LocateByValue(string fieldName, object value) => LocateByValue(0, Columns.ColumnByFieldName(fieldName), value);

        /// <summary>
        /// The completed callback is ignored in this stub, and the search runs at once and returns
        /// its result; in DevExpress the callback is called when an asynchronous source has
        /// finished the search.
        /// </summary>
        public int LocateByValue(string fieldName, object value, Delegate completed) => LocateByValue(fieldName, value);

        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            if (column == null) return GridControl.InvalidRowHandle;
            for (int h = Math.Max(0, startRowHandle); h < _order.Count; h++)
            {
                object v = GetRowCellValue(h, column);
                if (Equals(v, value) || (v != null && value != null && Equals(v, ConvertTo(value, v.GetType())))) return h;
            }
            return GridControl.InvalidRowHandle;
        }

        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            for (int h = Math.Max(0, startRowHandle); h < _order.Count; h++)
                if (GetRowCellDisplayText(h, column) == text) return h;
            return GridControl.InvalidRowHandle;
        }

        #endregion

        #region Focus, selection, posting

        private void SetFocusedRow(int rowHandle, bool bMoveCurrent)
        {
            if (rowHandle != GridControl.InvalidRowHandle && !IsValidRowHandle(rowHandle)) rowHandle = _order.Count > 0 ? Math.Max(0, Math.Min(rowHandle, _order.Count - 1)) : GridControl.InvalidRowHandle;
            if (rowHandle == _iFocused) return;
            if (_bRowModified && !PostRow(_iFocused)) return;
            int iPrev = _iFocused;
            _iFocused = rowHandle;
            _objFocused = GetRow(rowHandle);
            if (bMoveCurrent && _dgv != null)
            {
                int iDisplay = _display.IndexOf(rowHandle);
                if (iDisplay < 0 && IsDataRow(rowHandle)) { ExpandParent(rowHandle); iDisplay = _display.IndexOf(rowHandle); }
                _bBuilding = true;
                try
                {
                    if (iDisplay >= 0 && _dgv.ColumnCount > 0)
                    {
                        int iCol = _dgv.CurrentCell?.ColumnIndex ?? FirstVisibleGridColumn();
                        _dgv.CurrentCell = _dgv.Rows[iDisplay].Cells[Math.Max(0, iCol)];
                        if (!_dgv.MultiSelect || _dgv.SelectedRows.Count <= 1) { _dgv.ClearSelection(); _dgv.Rows[iDisplay].Selected = true; }
                    }
                    else if (rowHandle == GridControl.InvalidRowHandle) _dgv.CurrentCell = null;
                }
                catch (InvalidOperationException) { }
                finally { _bBuilding = false; }
            }
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iPrev, rowHandle));
            // The navigator shows the focused row's place.
            GridControl?.EmbeddedNavigator?.Strip.Invalidate();
        }

        private int FirstVisibleGridColumn()
        {
            foreach (DataGridViewColumn c in _dgv.Columns) if (c.Visible) return c.Index;
            return 0;
        }

        public int[] GetSelectedRows()
        {
            if (_dgv == null) return IsValidRowHandle(_iFocused) ? new[] { _iFocused } : new int[0];
            var set = new SortedSet<int>();
            foreach (DataGridViewRow r in _dgv.SelectedRows) if (r.Index < _display.Count) set.Add(r.Index);
            foreach (DataGridViewCell c in _dgv.SelectedCells) if (c.RowIndex < _display.Count) set.Add(c.RowIndex);
            if (set.Count == 0 && _display.IndexOf(_iFocused) >= 0) set.Add(_display.IndexOf(_iFocused));
            return set.Select(i => _display[i]).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            int i = _display.IndexOf(rowHandle);
            if (_dgv != null && i >= 0) _dgv.Rows[i].Selected = true;
        }

        public void UnselectRow(int rowHandle)
        {
            int i = _display.IndexOf(rowHandle);
            if (_dgv != null && i >= 0) _dgv.Rows[i].Selected = false;
        }

        public void ClearSelection() => _dgv?.ClearSelection();

        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);

        public override void CloseEditor()
        {
            if (_dgv != null && _dgv.IsCurrentCellInEditMode) _dgv.EndEdit();
        }

        public override bool UpdateCurrentRow()
        {
            CloseEditor();
            return !_bRowModified || PostRow(_iFocused);
        }

        /// <summary>
        /// Posts a changed row: ValidateRow may refuse it (InvalidRowException then says what
        /// happens); a persistent object is saved; RowUpdated follows.
        /// </summary>
        internal bool PostRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (rowHandle == _iFocused) _bRowModified = false;
            if (row == null) return true;
            var v = new ValidateRowEventArgs(rowHandle, row);
            ValidateRow?.Invoke(this, v);
            if (!v.Valid)
            {
                var ex = new InvalidRowExceptionEventArgs(rowHandle, row, v.ErrorText);
                InvalidRowException?.Invoke(this, ex);
                switch (ex.ExceptionMode)
                {
                    case ExceptionMode.DisplayError:
                        MessageBox.Show(GridControl?.FindForm(), ex.ErrorText, ex.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (rowHandle == _iFocused) _bRowModified = true;
                        return false;
                    case ExceptionMode.ThrowException:
                        throw new InvalidOperationException(ex.ErrorText);
                    case ExceptionMode.NoAction:
                        if (rowHandle == _iFocused) _bRowModified = true;
                        return false;
                    default:
                        CancelRow(row);
                        RefreshRow(rowHandle);
                        return true;
                }
            }
            if (row is XPLiteObject xp) xp.Save();
            else if (row is IEditableObject eo) eo.EndEdit();
            RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, row));
            return true;
        }

        private static void CancelRow(object row)
        {
            if (row is XPLiteObject xp) xp.Reload();
            else if (row is IEditableObject eo) eo.CancelEdit();
        }

        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null || _list == null) return;
            if (row is XPLiteObject xp) xp.Delete();
            if (row is System.Data.DataRowView drv) drv.Delete();
            else if (!_list.IsReadOnly && !_list.IsFixedSize) _list.Remove(row);
            if (_bindingList == null) RefreshData();
        }

        public void DeleteSelectedRows()
        {
            foreach (int h in GetSelectedRows().Where(IsDataRow).OrderByDescending(h => h).ToArray()) DeleteRow(h);
        }

        public void RefreshRow(int rowHandle)
        {
            int i = _display.IndexOf(rowHandle);
            if (_dgv != null && i >= 0) _dgv.InvalidateRow(i);
        }

        public void MakeRowVisible(int rowHandle)
        {
            ExpandParent(rowHandle);
            int i = _display.IndexOf(rowHandle);
            if (_dgv == null || i < 0 || _dgv.DisplayedRowCount(false) == 0) return;
            int iFirst = _dgv.FirstDisplayedScrollingRowIndex;
            int iCount = _dgv.DisplayedRowCount(false);
            if (i < iFirst || i >= iFirst + iCount) _dgv.FirstDisplayedScrollingRowIndex = Math.Max(0, i - iCount / 2);
        }

        /// <summary>Adds a row to a list that can make one, and focuses it.</summary>
        public void AddNewRow()
        {
            if (_bindingList == null || !_bindingList.AllowNew) return;
            object row = _bindingList.AddNew();
            // The new row is committed at once in this stub through EndNew, so
            // CancelUpdateCurrentRow will not remove it; in DevExpress the new row stays
            // uncommitted until it is posted, and cancelling the row removes it.
            if (_bindingList is ICancelAddNew can) can.EndNew(_bindingList.IndexOf(row));
            RebuildRows();
            FocusedRowHandle = GetRowHandle(_list.IndexOf(row));
        }

        /// <summary>Drops the focused row's changes not posted yet.</summary>
        public void CancelUpdateCurrentRow()
        {
            if (_dgv != null && _dgv.IsCurrentCellInEditMode) _dgv.CancelEdit();
            if (!_bRowModified) return;
            _bRowModified = false;
            object row = GetFocusedRow();
            if (row != null) CancelRow(row);
            RefreshRow(_iFocused);
        }

        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = _order.Count - 1;

        #endregion

        #region Find panel

        public void ShowFindPanel()
        {
            if (GridControl == null) return;
            GridControl.FindPanel.Visible = true;
            GridControl.FindBox.Focus();
        }

        public void HideFindPanel()
        {
            if (GridControl == null) return;
            GridControl.FindBox.Text = "";
            GridControl.FindPanel.Visible = false;
        }

        /// <summary>Shows the rows whose shown text holds the find text.</summary>
        internal void ApplyFindText(string strText)
        {
            _strFind = string.IsNullOrWhiteSpace(strText) ? null : strText.Trim();
            RebuildRows();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Data binding

        public override void BeginUpdate() { _iUpdate++; }

        public override void EndUpdate()
        {
            if (_iUpdate > 0) _iUpdate--;
            // The rows shown before may be gone: the table gets its rows after its columns, from the rows now there.
            if (_iUpdate == 0) { _display.Clear(); BuildColumns(); RebuildRows(); }
        }

        public void BeginSort() => BeginUpdate();
        public void EndSort() => EndUpdate();

        /// <summary>Reads the rows of the data source again.</summary>
        public override void RefreshData()
        {
            ResolveList();
            RebuildRows();
        }

        public virtual void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor pd in ListProperties())
                if (pd.IsBrowsable) Columns.AddVisible(pd.Name, pd.DisplayName);
        }

        private IEnumerable<PropertyDescriptor> ListProperties()
        {
            if (_list == null) return Enumerable.Empty<PropertyDescriptor>();
            if (_list.Count > 0 && _list[0] is XPLiteObject xp) return TypeDescriptor.GetProperties(xp).Cast<PropertyDescriptor>();
            return ListBindingHelper.GetListItemProperties(_list).Cast<PropertyDescriptor>();
        }

        internal override void OnDataSourceChanged()
        {
            ResolveList();
            if (Columns.Count == 0 && _list != null) { _iUpdate++; try { PopulateColumns(); } finally { _iUpdate--; } }
            _iFocused = GridControl.InvalidRowHandle;
            _bRowModified = false;
            _display.Clear();
            BuildColumns();
            RebuildRows();
            base.OnDataSourceChanged();
        }

        /// <summary>The list behind the grid's data source.</summary>
        private void ResolveList()
        {
            if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
            _bindingList = null;
            object src = GridControl?.DataSource;
            IList list = null;
            if (src is IListSource ls) list = ls.GetList();
            else if (src is IList l) list = l;
            else if (src is IEnumerable en && !(src is string)) list = en.Cast<object>().ToList();
            if (list is IListSource inner) list = inner.GetList();
            _list = list;
            _bindingList = list as IBindingList;
            if (_bindingList != null) _bindingList.ListChanged += OnListChanged;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { RefreshRow(GetRowHandle(e.NewIndex)); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) return;
            RebuildRows();
        }

        internal void OnColumnsChanged()
        {
            if (_iUpdate > 0) return;
            BuildColumns();
            RaiseLayout();
        }

        internal void OnSortChanged()
        {
            if (_iUpdate > 0) return;
            RebuildRows();
        }

        /// <summary>Orders, groups and filters the rows, and shows them.</summary>
        internal void RebuildRows()
        {
            if (_iUpdate > 0) return;
            object focused = _objFocused;
            // An editor whose row left the data closes without writing into the row that takes its place.
            if (_dgv != null && _dgv.IsCurrentCellInEditMode && focused != null && _list?.Contains(focused) != true) _dgv.CancelEdit();
            int iOldCount = _order.Count;
            _order.Clear();
            if (_list != null)
            {
                IEnumerable<int> idx = Enumerable.Range(0, _list.Count);
                if (_strFind != null)
                {
                    GridColumn[] visible = VisibleColumns().ToArray();
                    idx = idx.Where(i => visible.Any(c => (DisplayOf(i, c) ?? "").IndexOf(_strFind, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToList();
                }
                IOrderedEnumerable<int> sorted = null;
                foreach (GridColumnSortInfo si in SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None))
                {
                    GridColumn c = si.Column;
                    Func<int, object> key = i => ValueOf(i, c);
                    bool bDesc = si.SortOrder == ColumnSortOrder.Descending;
                    sorted = sorted == null ? (bDesc ? idx.OrderByDescending(key, ValueComparer.Instance) : idx.OrderBy(key, ValueComparer.Instance))
                                            : (bDesc ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
                }
                _order.AddRange(sorted ?? idx);
            }
            BuildGroups();
            ShowRows();
            // The focused row stays on its row object where it is still there, else it is the first row shown (a grouped view's first group row).
            int iNew = focused != null && _list != null ? GetRowHandle(_list.IndexOf(focused)) : (_display.Count > 0 ? _display[0] : GridControl.InvalidRowHandle);
            if (iNew == GridControl.InvalidRowHandle && _order.Count > 0) iNew = Math.Min(Math.Max(_iFocused, 0), _order.Count - 1);
            _bRowModified = false;
            if (iNew != _iFocused) SetFocusedRow(iNew, true);
            else if (_dgv != null) { _bBuilding = true; try { SetFocusedRowSilently(iNew); } finally { _bBuilding = false; } }
            if (iOldCount != _order.Count) RowCountChanged?.Invoke(this, EventArgs.Empty);
            // The navigator's count follows the rows.
            GridControl?.EmbeddedNavigator?.Strip.Invalidate();
        }

        private void SetFocusedRowSilently(int rowHandle)
        {
            _iFocused = rowHandle;
            _objFocused = GetRow(rowHandle);
            int iDisplay = _display.IndexOf(rowHandle);
            if (_dgv == null || iDisplay < 0 || _dgv.ColumnCount == 0) return;
            try
            {
                int iCol = _dgv.CurrentCell?.ColumnIndex ?? FirstVisibleGridColumn();
                _dgv.CurrentCell = _dgv.Rows[iDisplay].Cells[Math.Max(0, iCol)];
            }
            catch (InvalidOperationException) { }
        }

        private object ValueOf(int dataIndex, GridColumn c)
        {
            object row = _list[dataIndex];
            if (!c.IsUnbound) return GetFieldValue(row, c.FieldName);
            var e = new CustomColumnDataEventArgs(c, dataIndex, row, null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        private string DisplayOf(int dataIndex, GridColumn c)
        {
            object v = ValueOf(dataIndex, c);
            return c.ColumnEdit != null ? c.ColumnEdit.GetDisplayText(v) : (v == null ? "" : c.DisplayFormat.GetDisplayText(v));
        }

        /// <summary>Orders values of mixed kinds: nulls first, then by comparison, else by text.</summary>
        private class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                if (x == null) return y == null ? 0 : -1;
                if (y == null) return 1;
                if (x.GetType() == y.GetType() && x is IComparable cx) return cx.CompareTo(y);
                if (IsNumber(x) && IsNumber(y)) return Convert.ToDouble(x).CompareTo(Convert.ToDouble(y));
                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }

            private static bool IsNumber(object o) => o is int || o is long || o is short || o is byte || o is double || o is float || o is decimal || o is uint || o is ulong;
        }

        internal IEnumerable<GridColumn> VisibleColumns() => Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex);

        #endregion

        #region Groups

        private class GroupInfo
        {
            public GridColumn Column;
            public object Value;
            public int First;
            public int Count;
            public bool Expanded;
        }

        public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle && -rowHandle - 1 < _groups.Count;

        public object GetGroupRowValue(int rowHandle) => IsGroupRow(rowHandle) ? _groups[-rowHandle - 1].Value : null;

        public string GetGroupRowDisplayText(int rowHandle)
        {
            if (!IsGroupRow(rowHandle)) return "";
            GroupInfo g = _groups[-rowHandle - 1];
            return g.Column.Caption + ": " + GetDisplayText(g.First, g.Column, g.Value) + " (" + g.Count + ")";
        }

        public int GetParentRowHandle(int rowHandle)
        {
            if (!IsDataRow(rowHandle)) return GridControl.InvalidRowHandle;
            for (int g = 0; g < _groups.Count; g++)
                if (rowHandle >= _groups[g].First && rowHandle < _groups[g].First + _groups[g].Count) return -g - 1;
            return GridControl.InvalidRowHandle;
        }

        public int GetChildRowCount(int rowHandle) => IsGroupRow(rowHandle) ? _groups[-rowHandle - 1].Count : 0;
        public int GetChildRowHandle(int rowHandle, int childIndex) => IsGroupRow(rowHandle) ? _groups[-rowHandle - 1].First + childIndex : GridControl.InvalidRowHandle;

        public bool GetRowExpanded(int rowHandle) => IsGroupRow(rowHandle) && _groups[-rowHandle - 1].Expanded;

        public void ExpandGroupRow(int rowHandle) => SetRowExpanded(rowHandle, true);
        public void CollapseGroupRow(int rowHandle) => SetRowExpanded(rowHandle, false);

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            if (!IsGroupRow(rowHandle) || _groups[-rowHandle - 1].Expanded == expanded) return;
            _groups[-rowHandle - 1].Expanded = expanded;
            ShowRows();
        }

        public void ExpandAllGroups() { foreach (GroupInfo g in _groups) g.Expanded = true; ShowRows(); }
        public void CollapseAllGroups() { foreach (GroupInfo g in _groups) g.Expanded = false; ShowRows(); }

        private void ExpandParent(int rowHandle)
        {
            int g = GetParentRowHandle(rowHandle);
            if (g != GridControl.InvalidRowHandle) ExpandGroupRow(g);
        }

        internal GridColumn GroupColumn(int rowHandle) => IsGroupRow(rowHandle) ? _groups[-rowHandle - 1].Column : null;

        internal int GroupIndexOf(GridColumn column) => SortInfo.Take(_iGroupCount).ToList().FindIndex(s => s.Column == column);

        /// <summary>Puts a column at a place among the grouping sort entries, or takes it out of them (index -1).</summary>
        internal void SetGroupIndex(GridColumn column, int index)
        {
            List<GridColumnSortInfo> infos = SortInfo.Where(s => s.Column != column).ToList();
            _iGroupCount = SortInfo.Take(_iGroupCount).Count(s => s.Column != column);
            if (index >= 0) { infos.Insert(Math.Min(index, _iGroupCount), new GridColumnSortInfo(column, ColumnSortOrder.Ascending)); _iGroupCount++; }
            SortInfo.Reset(infos);
        }

        /// <summary>Groups the ordered rows by the first group column (the first GroupCount sort entries).</summary>
        private void BuildGroups()
        {
            var expanded = _groups.Where(g => g.Expanded).Select(g => g.Value).ToList();
            bool bFirstTime = _groups.Count == 0;
            _groups.Clear();
            // Only the first grouping column makes groups in this stub, even when more than one
            // column is grouped; DevExpress nests one level of group rows for each grouped column.
            GridColumn gc = _iGroupCount > 0 && SortInfo.Count > 0 ? SortInfo[0].Column : null;
            if (gc == null) return;
            for (int h = 0; h < _order.Count; h++)
            {
                object v = ValueOf(_order[h], gc);
                if (_groups.Count > 0 && Equals(_groups[_groups.Count - 1].Value, v)) { _groups[_groups.Count - 1].Count++; continue; }
                _groups.Add(new GroupInfo { Column = gc, Value = v, First = h, Count = 1, Expanded = !bFirstTime && expanded.Any(o => Equals(o, v)) });
            }
        }

        #endregion

        #region Table

        /// <summary>Fills the table's rows: group rows and the rows of expanded groups.</summary>
        private void ShowRows()
        {
            _display.Clear();
            if (_groups.Count == 0) _display.AddRange(Enumerable.Range(0, _order.Count));
            else
            {
                for (int g = 0; g < _groups.Count; g++)
                {
                    _display.Add(-g - 1);
                    if (_groups[g].Expanded) _display.AddRange(Enumerable.Range(_groups[g].First, _groups[g].Count));
                }
            }
            if (_dgv == null) return;
            _bBuilding = true;
            try
            {
                SetTableRowCount();
                SetFocusedRowSilently(_iFocused);
                _dgv.Invalidate();
            }
            finally { _bBuilding = false; }
        }

        internal int HandleOfDisplayRow(int iDisplay) => iDisplay >= 0 && iDisplay < _display.Count ? _display[iDisplay] : GridControl.InvalidRowHandle;
        internal int DisplayRowOfHandle(int rowHandle) => _display.IndexOf(rowHandle);

        /// <summary>Makes the table's columns from the visible grid columns.</summary>
        internal void BuildColumns()
        {
            if (_dgv == null || _iUpdate > 0) return;
            _bBuilding = true;
            try
            {
                ApplyTableOptions(_dgv);
                _dgv.Columns.Clear();
                foreach (GridColumn c in VisibleColumns())
                {
                    DataGridViewColumn dc;
                    Type t = ColumnType(c);
                    if (c.ColumnEdit is RepositoryItemCheckEdit || t == typeof(bool)) dc = new DataGridViewCheckBoxColumn { ThreeState = false };
                    else dc = new DataGridViewTextBoxColumn();
                    dc.Tag = c;
                    dc.HeaderText = c.OptionsColumn.ShowCaption ? c.Caption : "";
                    dc.Width = Math.Max(20, c.Width);
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    // Check cells are toggled by the view itself after the click events, so a
                    // handled RowCellClick leaves them as they are.
                    dc.ReadOnly = dc is DataGridViewCheckBoxColumn || !IsEditable(c);
                    _dgv.Columns.Add(dc);
                }
                SetTableRowCount();
                SetFocusedRowSilently(_iFocused);
            }
            finally { _bBuilding = false; }
        }

        /// <summary>A table without columns can hold no rows.</summary>
        private void SetTableRowCount()
        {
            if (_dgv.RowCount > 0) _dgv.Rows.Clear();
            if (_dgv.ColumnCount > 0 && _display.Count > 0) _dgv.RowCount = _display.Count;
        }

        private Type ColumnType(GridColumn c)
        {
            if (c.IsUnbound) return c.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : typeof(object);
            PropertyDescriptor pd = ListProperties().FirstOrDefault(p => p.Name == c.FieldName);
            return pd == null ? typeof(object) : Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
        }

        /// <summary>Shows the view's options on the table.</summary>
        internal virtual void ApplyTableOptions(DataGridView dgv) { }

        /// <summary>Shows changed options and columns.</summary>
        public override void LayoutChanged()
        {
            BuildColumns();
            _dgv?.Invalidate();
        }

        internal virtual bool IsEditable(GridColumn c) => c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;

        internal override void Attach(DataGridView dgv)
        {
            _dgv = dgv;
            dgv.VirtualMode = true;
            dgv.AutoGenerateColumns = false;
            dgv.CellValueNeeded += OnCellValueNeeded;
            dgv.CellValuePushed += OnCellValuePushed;
            dgv.CellFormatting += OnCellFormatting;
            dgv.CellPainting += OnCellPainting;
            dgv.RowPrePaint += OnRowPrePaint;
            dgv.CurrentCellChanged += OnCurrentCellChanged;
            dgv.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            dgv.CellValidating += OnCellValidating;
            dgv.RowValidating += OnRowValidating;
            dgv.CellMouseClick += OnCellMouseClick;
            dgv.CellMouseDoubleClick += OnCellMouseDoubleClick;
            dgv.CellBeginEdit += OnCellBeginEdit;
            dgv.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            dgv.ColumnDisplayIndexChanged += OnColumnDisplayIndexChanged;
            dgv.Scroll += OnScroll;
            dgv.DoubleClick += OnTableDoubleClick;
            dgv.Click += OnTableClick;
            dgv.MouseUp += OnTableMouseUp;
            dgv.MouseDown += OnTableMouseDown;
            dgv.KeyDown += OnTableKeyDown;
            dgv.SizeChanged += OnTableSizeChanged;
            BuildColumns();
            RebuildRows();
        }

        internal override void Detach(DataGridView dgv)
        {
            dgv.CellValueNeeded -= OnCellValueNeeded;
            dgv.CellValuePushed -= OnCellValuePushed;
            dgv.CellFormatting -= OnCellFormatting;
            dgv.CellPainting -= OnCellPainting;
            dgv.SizeChanged -= OnTableSizeChanged;
            dgv.RowPrePaint -= OnRowPrePaint;
            dgv.CurrentCellChanged -= OnCurrentCellChanged;
            dgv.CurrentCellDirtyStateChanged -= OnCurrentCellDirtyStateChanged;
            dgv.CellValidating -= OnCellValidating;
            dgv.RowValidating -= OnRowValidating;
            dgv.CellMouseClick -= OnCellMouseClick;
            dgv.CellMouseDoubleClick -= OnCellMouseDoubleClick;
            dgv.CellBeginEdit -= OnCellBeginEdit;
            dgv.ColumnHeaderMouseClick -= OnColumnHeaderMouseClick;
            dgv.ColumnDisplayIndexChanged -= OnColumnDisplayIndexChanged;
            dgv.Scroll -= OnScroll;
            dgv.DoubleClick -= OnTableDoubleClick;
            dgv.Click -= OnTableClick;
            dgv.MouseUp -= OnTableMouseUp;
            dgv.MouseDown -= OnTableMouseDown;
            dgv.KeyDown -= OnTableKeyDown;
            dgv.Columns.Clear();
            _dgv = null;
        }

        internal GridColumn ColumnOf(int iColumn) => _dgv != null && iColumn >= 0 && iColumn < _dgv.ColumnCount ? _dgv.Columns[iColumn].Tag as GridColumn : null;

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int h = HandleOfDisplayRow(e.RowIndex);
            GridColumn c = ColumnOf(e.ColumnIndex);
            if (c == null) return;
            if (IsGroupRow(h)) { e.Value = e.ColumnIndex == 0 ? GetGroupRowDisplayText(h) : null; return; }
            object v = GetRowCellValue(h, c);
            if (_dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) v = v != null && !(v is DBNull) && ToBool(v);
            e.Value = v;
        }

        private static bool ToBool(object v)
        {
            if (v is bool b) return b;
            if (v is string s) return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
            try { return Convert.ToDouble(v) != 0; } catch (Exception) { return false; }
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            int h = HandleOfDisplayRow(e.RowIndex);
            GridColumn c = ColumnOf(e.ColumnIndex);
            if (c == null || !IsDataRow(h)) return;
            object value = e.Value;
            object old = GetRowCellValue(h, c);
            // A check cell keeps the kind of value the field holds (1/0 for numbers).
            if (value is bool b && old != null && !(old is bool)) value = ConvertTo(b ? 1 : 0, old.GetType());
            SetRowCellValue(h, c, value);
            c.ColumnEdit?.RaiseEditValueChanged(c.ColumnEdit);
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (_bBuilding || ValidatingEditor == null || !_dgv.IsCurrentCellInEditMode) return;
            var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, args);
            if (!args.Valid) { e.Cancel = true; _dgv.Rows[e.RowIndex].ErrorText = args.ErrorText; }
            else _dgv.Rows[e.RowIndex].ErrorText = "";
        }

        /// <summary>Raises ValidatingEditor; false where a handler refused the value.</summary>
        internal bool RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            ValidatingEditor?.Invoke(this, e);
            return e.Valid;
        }

        private void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (_bBuilding || !_bRowModified) return;
            int h = HandleOfDisplayRow(e.RowIndex);
            if (h == _iFocused && !PostRow(h)) e.Cancel = true;
        }

        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Check boxes take their value at once.
            if (_dgv.IsCurrentCellDirty && _dgv.CurrentCell is DataGridViewCheckBoxCell) _dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Mono's table keeps the rows it scrolled past to show the current row while it was small, with
        /// no scroll bar left to bring them back once it has room: going to the first row and back scrolls
        /// them into view again.
        /// </summary>
        private void OnTableSizeChanged(object sender, EventArgs e)
        {
            DataGridViewCell cell = _dgv.CurrentCell;
            if (cell == null || _dgv.IsCurrentCellInEditMode) return;
            _bBuilding = true;
            try
            {
                _dgv.CurrentCell = null;
                _dgv.CurrentCell = _dgv.Rows[0].Cells[cell.ColumnIndex];
                _dgv.CurrentCell = cell;
            }
            catch (InvalidOperationException) { }
            finally { _bBuilding = false; }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (_bBuilding || _dgv.CurrentCell == null) return;
            int h = HandleOfDisplayRow(_dgv.CurrentCell.RowIndex);
            if (h != _iFocused) SetFocusedRow(h, false);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int h = HandleOfDisplayRow(e.RowIndex);
            GridColumn c = ColumnOf(e.ColumnIndex);
            if (c == null) return;
            if (IsGroupRow(h)) return;
            ApplyRowStyle(h, e.CellStyle);
            if (!c.AppearanceCell.BackColor.IsEmpty) e.CellStyle.BackColor = c.AppearanceCell.BackColor;
            if (!c.AppearanceCell.ForeColor.IsEmpty) e.CellStyle.ForeColor = c.AppearanceCell.ForeColor;
            if (_dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) return;
            e.Value = GetDisplayText(h, c, GetRowCellValue(h, c));
            e.FormattingApplied = true;
        }

        internal virtual void ApplyRowStyle(int rowHandle, DataGridViewCellStyle style) { }

        /// <summary>CustomDrawCell may draw a cell; cells of button editors show their buttons.</summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int h = HandleOfDisplayRow(e.RowIndex);
            GridColumn c = ColumnOf(e.ColumnIndex);
            if (c == null || IsGroupRow(h)) return;
            bool bButtons = c.ColumnEdit is RepositoryItemButtonEdit;
            if (CustomDrawCell == null && !bButtons) return;
            var cell = new Grid.ViewInfo.GridCellInfo(c, h, e.CellBounds);
            var cache = new Utils.Drawing.GraphicsCache(e.Graphics);
            if (CustomDrawCell != null)
            {
                var app = new Utils.AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
                var args = new RowCellCustomDrawEventArgs(cache, e.CellBounds, app, h, c, GetRowCellValue(h, c), Convert.ToString(e.FormattedValue), cell);
                CustomDrawCell(this, args);
                if (args.Handled) { e.Handled = true; return; }
                e.CellStyle.BackColor = app.BackColor;
                e.CellStyle.ForeColor = app.ForeColor;
            }
            if (!bButtons) return;
            var vi = (XtraEditors.ViewInfo.ButtonEditViewInfo)cell.ViewInfo;
            bool bSelected = (e.State & DataGridViewElementStates.Selected) != 0;
            // A selected cell is filled with the selection's back colour, as the row's other cells (Mono's PaintBackground paints the plain one).
            using (var brush = new SolidBrush(bSelected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) e.Graphics.FillRectangle(brush, e.CellBounds);
            e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, vi.ClientRect,
                bSelected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            new XtraEditors.Drawing.ButtonEditPainter().Draw(new XtraEditors.Drawing.ControlGraphicsInfoArgs(vi, cache, e.CellBounds));
            e.Handled = true;
        }

        private void OnRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            int h = HandleOfDisplayRow(e.RowIndex);
            if (!IsGroupRow(h)) return;
            Rectangle rc = _dgv.GetRowDisplayRectangle(e.RowIndex, false);
            PaintGroupRow(e.Graphics, h, rc);
            e.Handled = true;
        }

        internal virtual void PaintGroupRow(Graphics g, int rowHandle, Rectangle bounds) { }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            int h = HandleOfDisplayRow(e.RowIndex);
            Rectangle rc = _dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            // Locations given to the code are in the grid control's coordinates.
            var pt = new Point(rc.X + e.X + TableOffset.X, rc.Y + e.Y + TableOffset.Y);
            GridColumn c = ColumnOf(e.ColumnIndex);
            if (OnRowCellMouseClick(h, c, e.Button, e.Clicks, pt)) return;
            // A click on a data cell clicks its in-place editor, which raises its repository item's Click.
            if (e.Button == MouseButtons.Left && c?.ColumnEdit != null && IsDataRow(h)) c.ColumnEdit.RaiseClick(c.ColumnEdit, EventArgs.Empty);
            // A click on a button of a button editor's cell raises the repository item's ButtonClick.
            if (e.Button == MouseButtons.Left && c?.ColumnEdit is RepositoryItemButtonEdit be && IsDataRow(h))
            {
                var vi = (XtraEditors.ViewInfo.ButtonEditViewInfo)new Grid.ViewInfo.GridCellInfo(c, h, rc).ViewInfo;
                var hit = vi.LeftButtons.Concat(vi.RightButtons).FirstOrDefault(b => b.Bounds.Contains(rc.X + e.X, rc.Y + e.Y));
                if (hit != null) be.RaiseButtonClick(be, hit.Button);
            }
            if (e.Button == MouseButtons.Left && c != null && IsDataRow(h) && _dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && IsEditable(c))
            {
                object old = GetRowCellValue(h, c);
                bool bNew = !(old != null && ToBool(old));
                SetRowCellValue(h, c, old != null && !(old is bool) ? ConvertTo(bNew ? 1 : 0, old.GetType()) : bNew);
                c.ColumnEdit?.RaiseEditValueChanged(c.ColumnEdit);
            }
        }

        /// <summary>Raises the click events of a row or cell; true where a handler handled the click.</summary>
        internal virtual bool OnRowCellMouseClick(int rowHandle, GridColumn column, MouseButtons button, int clicks, Point location) => false;

        private void OnCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            int h = HandleOfDisplayRow(e.RowIndex);
            if (IsGroupRow(h)) SetRowExpanded(h, !GetRowExpanded(h));
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int h = HandleOfDisplayRow(e.RowIndex);
            if (!IsDataRow(h)) { e.Cancel = true; return; }
            if (!OnShowingEditor(h, ColumnOf(e.ColumnIndex))) e.Cancel = true;
        }

        internal virtual bool OnShowingEditor(int rowHandle, GridColumn column) => true;

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = ColumnOf(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || !AllowSortBy(c)) return;
            GridColumnSortInfo current = SortInfo.Skip(_iGroupCount).FirstOrDefault();
            ColumnSortOrder order = current != null && current.Column == c && current.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // A header click always sorts by that one column, placed after the grouping entries;
            // in DevExpress a Shift+click adds the column to the sort and a Ctrl+click clears the
            // column's sort.
            SortInfo.SetSingle(c, order, Math.Min(_iGroupCount, SortInfo.Count));
            _dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        internal virtual bool AllowSortBy(GridColumn c) => c.OptionsColumn.AllowSort != Utils.DefaultBoolean.False;

        private void OnColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_bBuilding) return;
            _iUpdate++;
            try
            {
                foreach (DataGridViewColumn dc in _dgv.Columns)
                    if (dc.Tag is GridColumn c) c.VisibleIndex = dc.DisplayIndex;
            }
            finally { _iUpdate--; }
        }

        private int _iLastTop = -1;

        private void OnScroll(object sender, ScrollEventArgs e)
        {
            if (TopRowIndex == _iLastTop) return;
            _iLastTop = TopRowIndex;
            TopRowChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnTableDoubleClick(object sender, EventArgs e) => OnViewDoubleClick(e);
        internal virtual void OnViewDoubleClick(EventArgs e) => RaiseDoubleClick(e);
        private void OnTableClick(object sender, EventArgs e) => RaiseClick(e);
        private void OnTableMouseUp(object sender, MouseEventArgs e) => RaiseMouseUp(ToGrid(e));

        private void OnTableMouseDown(object sender, MouseEventArgs e)
        {
            // A click on a row's indicator focuses its row, as a click on one of its cells does (Mono's table only selects it).
            DataGridView.HitTestInfo hit = _dgv.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.RowHeader) FocusedRowHandle = HandleOfDisplayRow(hit.RowIndex);
            RaiseMouseDown(ToGrid(e));
        }

        /// <summary>Where the table sits in the grid control (below the find panel, when shown).</summary>
        internal Point TableOffset => _dgv?.Location ?? Point.Empty;

        private MouseEventArgs ToGrid(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + TableOffset.X, e.Y + TableOffset.Y, e.Delta);
        private void OnTableKeyDown(object sender, KeyEventArgs e) => OnViewKeyDown(e);
        internal virtual void OnViewKeyDown(KeyEventArgs e) => RaiseKeyDown(e);

        protected override void OnGridControlChanged()
        {
        }

        #endregion
    }
}
