// Stands in for DevExpress.XtraGrid.Columns: a plain stand-in. A column names the field it shows
// (or is unbound, filled through CustomUnboundColumnData), its caption, visibility and order;
// changes are shown by the view at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public DefaultBoolean Printable { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnEditForm
    {
        public string Caption { get; set; }
        public EditFormColumnCaptionLocation CaptionLocation { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public int VisibleIndex { get; set; }
        public DefaultBoolean Visible { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        private string _strFieldName = "";
        private string _strCaption;
        private int _iVisibleIndex = -1;
        private bool _bVisible;
        private RepositoryItem _columnEdit;
        private UnboundColumnType _unboundType = UnboundColumnType.Bound;
        private int _iWidth = 75;

        public GridColumn() { }

        public string Name { get; set; }
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        /// <summary>The column's place among the columns that group the rows (-1: none); setting it groups or ungroups them.</summary>
        public int GroupIndex
        {
            get { return View?.GroupIndexOf(this) ?? -1; }
            set { View?.SetGroupIndex(this, value); }
        }
        /// <summary>
        /// Setting SortOrder only stores the value in this stub. DevExpress sorts the view by the
        /// column, while here the view's SortInfo stays as it was.
        /// </summary>
        public ColumnSortOrder SortOrder { get; set; }
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;

        public string FieldName
        {
            get { return _strFieldName; }
            set { _strFieldName = value ?? ""; Changed(); }
        }

        public string Caption
        {
            get { return string.IsNullOrEmpty(_strCaption) ? _strFieldName : _strCaption; }
            set { _strCaption = value; Changed(); }
        }

        public string GetCaption() => Caption;

        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set { _columnEdit = value; Changed(); }
        }

        public UnboundColumnType UnboundType
        {
            get { return _unboundType; }
            set { _unboundType = value; Changed(); }
        }

        public int Width
        {
            get { return _iWidth; }
            set { _iWidth = value; Changed(); }
        }

        /// <summary>Shown or not; showing a column puts it last among the shown ones.</summary>
        public bool Visible
        {
            get { return _bVisible; }
            set
            {
                if (_bVisible == value) return;
                _bVisible = value;
                if (!value) _iVisibleIndex = -1;
                else if (_iVisibleIndex < 0) _iVisibleIndex = View == null ? 0 : View.Columns.Count(c => c != this && c.Visible);
                Changed();
            }
        }

        /// <summary>Position among the shown columns; a negative index hides the column.</summary>
        public int VisibleIndex
        {
            get { return _iVisibleIndex; }
            set
            {
                // Only this column's index changes, and the other columns keep theirs, so two
                // shown columns can end up with the same index. DevExpress instead moves the
                // column to that place and shifts the rest.
                _iVisibleIndex = value < 0 ? -1 : value;
                _bVisible = value >= 0;
                Changed();
            }
        }

        internal bool IsUnbound => _unboundType != UnboundColumnType.Bound;

        private void Changed() => View?.OnColumnsChanged();

        public override string ToString() => Caption;
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> _list = new List<GridColumn>();
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view)
        {
            _view = view;
        }

        public int Count => _list.Count;
        public GridColumn this[int index] => _list[index];

        /// <summary>The column of a field name (or, failing that, of that name).</summary>
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);

        public GridColumn ColumnByFieldName(string fieldName) => _list.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string columnName) => _list.FirstOrDefault(c => c.Name == columnName);

        public int Add(GridColumn column)
        {
            column.View = _view;
            _list.Add(column);
            _view.OnColumnsChanged();
            return _list.Count - 1;
        }

        public GridColumn Add() { var c = new GridColumn(); Add(c); return c; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) { c.View = _view; _list.Add(c); }
            _view.OnColumnsChanged();
        }

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName };
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName) => AddVisible(fieldName, null);

        public GridColumn AddVisible(string fieldName, string caption)
        {
            var c = new GridColumn { FieldName = fieldName, Caption = caption };
            Add(c);
            c.Visible = true;
            return c;
        }

        public void Remove(GridColumn column)
        {
            if (!_list.Remove(column)) return;
            column.View = null;
            _view.OnColumnsChanged();
        }

        public void Clear()
        {
            foreach (GridColumn c in _list) c.View = null;
            _list.Clear();
            _view.OnColumnsChanged();
        }

        public int IndexOf(GridColumn column) => _list.IndexOf(column);

        public IEnumerator<GridColumn> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo() { }

        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>The sort order of a view; its first GroupCount entries group the rows.</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly List<GridColumnSortInfo> _list = new List<GridColumnSortInfo>();
        private readonly ColumnView _view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            _view = view;
        }

        public int Count => _list.Count;
        public GridColumnSortInfo this[int index] => _list[index];

        public void Add(GridColumnSortInfo info) { _list.Add(info); _view.OnSortChanged(); }
        public void AddRange(GridColumnSortInfo[] infos) { _list.AddRange(infos); _view.OnSortChanged(); }
        public void Clear() { _list.Clear(); _view.OnSortChanged(); }
        internal void Reset(List<GridColumnSortInfo> infos) { _list.Clear(); _list.AddRange(infos); _view.OnSortChanged(); }

        internal void SetSingle(GridColumn column, ColumnSortOrder order, int iKeep)
        {
            _list.RemoveRange(iKeep, _list.Count - iKeep);
            _list.Add(new GridColumnSortInfo(column, order));
            _view.OnSortChanged();
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
