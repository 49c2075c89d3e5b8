// Stands in for DevExpress.XtraGrid.GridControl: a plain stand-in over WinForms. The control
// shows its main view in a DataGridView, with a find panel above and, when asked for, a small
// navigator below; the view binds to the control's DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : ComponentEditorContainer, ISupportInitialize
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private readonly DataGridView _dgv;
        private BaseView _mainView;
        private object _dataSource;
        private bool _bInit;
        private int _iUpdate;

        public GridControl()
        {
            _dgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
            };
            FindBox = new TextBox { Dock = DockStyle.Fill };
            FindPanel = new Panel { Dock = DockStyle.Top, Height = FindBox.PreferredHeight + 6, Padding = new Padding(3), Visible = false };
            var btnClose = new Button { Text = "×", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.Flat, TabStop = false };
            btnClose.Click += (s, e) => (_mainView as ColumnView)?.HideFindPanel();
            FindPanel.Controls.Add(FindBox);
            FindPanel.Controls.Add(btnClose);
            FindBox.TextChanged += (s, e) => (_mainView as ColumnView)?.ApplyFindText(FindBox.Text);
            EmbeddedNavigator = new GridControlNavigator(this);
            Controls.Add(_dgv);
            Controls.Add(FindPanel);
            Controls.Add(EmbeddedNavigator);
            Size = new Size(400, 200);
        }

        #region Properties

        public event EventHandler DataSourceChanged;

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public GridControlNavigator EmbeddedNavigator { get; private set; }
        public object MenuManager { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        internal Panel FindPanel { get; private set; }
        internal TextBox FindBox { get; private set; }
        internal DataGridView Table => _dgv;

        public bool UseEmbeddedNavigator
        {
            get { return EmbeddedNavigator.Visible; }
            set { EmbeddedNavigator.Visible = value; }
        }

        /// <summary>The view shown; setting it shows it in the table.</summary>
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView == value) return;
                _mainView?.Detach(_dgv);
                _mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.GridControl = this;
                if (!_bInit) AttachMainView();
            }
        }

        public BaseView FocusedView => _mainView;
        public BaseView DefaultView => _mainView;

        /// <summary>A list, a list source (DataTable, XPO source), or a binding source.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (!_bInit) _mainView?.OnDataSourceChanged();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// DataMember is only stored in this stub, and the view always reads the list straight from
        /// DataSource; in DevExpress it picks the list or table within the data source.
        /// </summary>
        public string DataMember { get; set; }

        #endregion

        #region Methods

        public void BeginInit() { _bInit = true; }

        public void EndInit()
        {
            _bInit = false;
            AttachMainView();
        }

        private void AttachMainView()
        {
            if (_mainView == null) return;
            _mainView.Detach(_dgv);
            _mainView.Attach(_dgv);
            _mainView.OnDataSourceChanged();
        }

        public void BeginUpdate()
        {
            if (_iUpdate++ == 0) _dgv.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (_iUpdate == 0 || --_iUpdate > 0) return;
            _dgv.ResumeLayout();
            _dgv.Invalidate();
        }

        /// <summary>Reads the data source again (for lists that don't tell of their changes).</summary>
        public void RefreshDataSource() => _mainView?.RefreshData();

        public void ForceInitialize() { if (_bInit) EndInit(); }

        /// <summary>Options set after the view was shown take effect once the control is made.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _mainView?.LayoutChanged();
        }

        #endregion
    }

    public class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        private readonly List<BaseView> _list = new List<BaseView>();

        public int Count => _list.Count;
        public BaseView this[int index] => _list[index];

        public void Add(BaseView view) { if (!_list.Contains(view)) _list.Add(view); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        public bool Contains(BaseView view) => _list.Contains(view);

        public IEnumerator<BaseView> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #region Navigator

    /// <summary>
    /// The navigator strip below the table: its buttons (shown, hidden and enabled as the code
    /// sets them) move the focus, append, remove and post rows, and the position is shown.
    /// </summary>
    public class GridControlNavigator : BaseControl
    {
        private readonly GridControl _grid;
        private readonly ToolStripLabel _lblPosition = new ToolStripLabel();

        internal GridControlNavigator(GridControl grid)
        {
            _grid = grid;
            Strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
            Dock = DockStyle.Bottom;
            Height = Strip.PreferredSize.Height;
            Visible = false;
            Controls.Add(Strip);
            NavigatorButtons b = Buttons;
            Add(b.First, "|<", v => v.MoveFirst());
            Add(b.PrevPage, "<<", v => v.FocusedRowHandle = Math.Max(0, v.FocusedRowHandle - PageSize()));
            Add(b.Prev, "<", v => v.FocusedRowHandle = Math.Max(0, v.FocusedRowHandle - 1));
            Strip.Items.Add(_lblPosition);
            Add(b.Next, ">", v => v.FocusedRowHandle = v.FocusedRowHandle + 1);
            Add(b.NextPage, ">>", v => v.FocusedRowHandle = v.FocusedRowHandle + PageSize());
            Add(b.Last, ">|", v => v.MoveLast());
            Add(b.Append, "+", v => v.AddNewRow());
            Add(b.Remove, "-", v => v.DeleteRow(v.FocusedRowHandle));
            Add(b.Edit, "Edit", v => { if (v is GridView gv && gv.OptionsBehavior.EditingMode != GridEditingMode.Default && gv.OptionsBehavior.EditingMode != GridEditingMode.Inplace) gv.ShowEditForm(); else _grid.Table.BeginEdit(true); });
            Add(b.EndEdit, "OK", v => v.UpdateCurrentRow());
            Add(b.CancelEdit, "Cancel", v => v.CancelUpdateCurrentRow());
            Strip.Paint += (s, e) =>
            {
                var v = _grid.MainView as ColumnView;
                string strText = v == null ? "" : string.Format(string.IsNullOrEmpty(TextStringFormat) ? "{0} / {1}" : TextStringFormat, v.FocusedRowHandle >= 0 ? v.FocusedRowHandle + 1 : 0, v.RowCount);
                if (_lblPosition.Text != strText) _lblPosition.Text = strText;
            };
        }

        internal ToolStrip Strip { get; private set; }
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        /// <summary>
        /// TextLocation is only stored in this stub, and the position label always sits between the
        /// Prev and Next buttons; in DevExpress this setting decides where the text is shown.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string TextStringFormat { get; set; }

        private int PageSize() => Math.Max(1, _grid.Table.DisplayedRowCount(false));

        private void Add(NavigatorButton button, string strText, Action<ColumnView> action)
        {
            var item = new ToolStripButton(strText) { ToolTipText = button.Hint };
            item.Click += (s, e) =>
            {
                if (Buttons.RaiseButtonClick(button) || !(_grid.MainView is ColumnView v)) return;
                action(v);
                Strip.Invalidate();
            };
            button.Changed += (s, e) => { item.Visible = button.Visible; item.Enabled = button.Enabled; item.ToolTipText = button.Hint; };
            Strip.Items.Add(item);
        }
    }

    #endregion

    #region Levels and summaries

    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new GridLevelNodeCollection();
        }

        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : IEnumerable<GridLevelNode>
    {
        private readonly List<GridLevelNode> _list = new List<GridLevelNode>();

        public int Count => _list.Count;
        public void Add(GridLevelNode node) => _list.Add(node);
        public void AddRange(GridLevelNode[] nodes) => _list.AddRange(nodes);

        public IEnumerator<GridLevelNode> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Detail views by relation (kept; the table shows the main view only).</summary>
    public class GridLevelTree : GridLevelNode
    {
    }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : IEnumerable<GridSummaryItem>
    {
        private readonly List<GridSummaryItem> _list = new List<GridSummaryItem>();

        public int Count => _list.Count;
        public void Add(GridSummaryItem item) => _list.Add(item);
        public void AddRange(GridSummaryItem[] items) => _list.AddRange(items);

        public IEnumerator<GridSummaryItem> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #endregion
}
