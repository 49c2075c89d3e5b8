// Stands in for DevExpress.XtraGrid.Views.Grid.ViewInfo: a plain stand-in. Hit infos and row
// infos describe what the view's table shows where.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InGroupRow { get; internal set; }
        public bool InColumn { get; internal set; }
        public bool InDataRow => InRow && !InGroupRow && RowHandle >= 0;
        public bool IsValid => InRow || InColumn;
    }

    /// <summary>Fills rectangles for a painter.</summary>
    public class XPaint
    {
        public void FillRectangle(Graphics g, Brush brush, Rectangle r) => g.FillRectangle(brush, r);
        public void DrawRectangle(Graphics g, Pen pen, Rectangle r) => g.DrawRectangle(pen, r);
    }

    public class GridRowInfo : ObjectInfoArgs
    {
        internal GridRowInfo(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
        public XPaint Paint { get; } = new XPaint();
    }

    public class GridDataRowInfo : GridRowInfo
    {
        internal GridDataRowInfo(int rowHandle) : base(rowHandle) { }
    }

    /// <summary>A group row: its bounds, its expand button and its text.</summary>
    public class GridGroupRowInfo : GridRowInfo
    {
        internal GridGroupRowInfo(int rowHandle, string groupText, bool expanded) : base(rowHandle)
        {
            GroupText = groupText;
            Expanded = expanded;
        }

        public Rectangle ButtonBounds { get; set; }
        public string GroupText { get; set; }
        public bool Expanded { get; private set; }
    }

    /// <summary>A cell: its column, row and, for button editors, the layout of the buttons.</summary>
    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
            // Only button editors get a view info here, so ViewInfo stays null for every other
            // column, unlike DevExpress, where each shown cell carries the view info of its
            // editor.
            if (column.ColumnEdit is RepositoryItemButtonEdit)
            {
                var vi = new ButtonEditViewInfo(column.ColumnEdit) { Bounds = bounds };
                using (var bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                    vi.CalcViewInfo(g);
                ViewInfo = vi;
            }
        }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object ViewInfo { get; private set; }
    }

    public class GridRowInfoCollection
    {
        private readonly GridView _view;

        internal GridRowInfoCollection(GridView view)
        {
            _view = view;
        }

        /// <summary>The info of a shown row, or null when the row isn't shown.</summary>
        public GridRowInfo GetInfoByHandle(int rowHandle)
        {
            Rectangle rc = _view.GetRowBounds(rowHandle);
            if (rc.IsEmpty) return null;
            if (_view.IsGroupRow(rowHandle)) return _view.GetGroupRowInfo(rowHandle, rc);
            return new GridDataRowInfo(rowHandle) { Bounds = rc };
        }
    }

    public class GridViewInfo
    {
        internal GridViewInfo(GridView view)
        {
            View = view;
            RowsInfo = new GridRowInfoCollection(view);
        }

        public GridView View { get; private set; }
        public GridRowInfoCollection RowsInfo { get; private set; }
    }
}
