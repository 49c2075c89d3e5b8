// Stands in for DevExpress.XtraGrid.Views.Card: a plain stand-in. A card view shows its rows in
// the same table as a grid view, one row a card.
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardOptionsBehavior
    {
        public bool AutoHorzWidth { get; set; }
        public bool Editable { get; set; } = true;
        public bool FieldAutoHeight { get; set; }
    }

    public class CardOptionsView
    {
        public bool ShowFieldCaptions { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowLines { get; set; } = true;
        public bool ShowQuickCustomizeButton { get; set; } = true;
    }

    public class CardCaptionCustomDrawEventArgs : EventArgs
    {
        public CardCaptionCustomDrawEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
        public string CardCaption { get; set; }
    }

    public delegate void CardCaptionCustomDrawEventHandler(object sender, CardCaptionCustomDrawEventArgs e);

    public class CardView : ColumnView
    {
        public CardView() { }

        public CardView(GridControl ownerGrid)
        {
            if (ownerGrid != null) GridControl = ownerGrid;
        }

        /// <summary>
        /// Here a card caption, the row header, appears only while this event has a handler, and
        /// the handler only sets the CardCaption text; it is never given graphics to draw on.
        /// DevExpress cards show a caption by default and let this event draw it.
        /// </summary>
        public event CardCaptionCustomDrawEventHandler CustomDrawCardCaption;

        public CardOptionsBehavior OptionsBehavior { get; } = new CardOptionsBehavior();
        public CardOptionsView OptionsView { get; } = new CardOptionsView();
        public int FocusedCardTopFieldIndex { get; set; }
        /// <summary>
        /// Stored only: ApplyTableOptions never reads it, so the vertical scroll bar does not
        /// follow it as it does in DevExpress.
        /// </summary>
        public ScrollVisibility VertScrollVisibility { get; set; }

        protected override string ViewName => "CardView";

        internal override void ApplyTableOptions(DataGridView dgv)
        {
            dgv.ReadOnly = !OptionsBehavior.Editable;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ColumnHeadersVisible = OptionsView.ShowFieldCaptions;
            dgv.RowHeadersVisible = CustomDrawCardCaption != null;
            dgv.RowHeadersWidth = 120;
            // Cards as wide as the view; their fields as high as their text: OnFitRowHeights.
            dgv.AutoSizeColumnsMode = OptionsBehavior.AutoHorzWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        internal override void Attach(DataGridView dgv)
        {
            dgv.CellPainting += OnCaptionPainting;
            dgv.CellPainting += OnFieldPainting;
            dgv.RowsAdded += OnFitRowHeights;
            dgv.ColumnWidthChanged += OnFitRowHeights;
            dgv.RowHeadersWidthChanged += OnFitRowHeights;
            base.Attach(dgv);
        }

        internal override void Detach(DataGridView dgv)
        {
            dgv.CellPainting -= OnCaptionPainting;
            dgv.CellPainting -= OnFieldPainting;
            dgv.RowsAdded -= OnFitRowHeights;
            dgv.ColumnWidthChanged -= OnFitRowHeights;
            dgv.RowHeadersWidthChanged -= OnFitRowHeights;
            base.Detach(dgv);
        }

        private const TextFormatFlags WrapFlags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl | TextFormatFlags.Left;

        /// <summary>Mono's table neither wraps a cell's text nor sizes its rows to it, so with
        /// FieldAutoHeight the card does both: each row is as high as its longest wrapped text.</summary>
        private void OnFitRowHeights(object sender, EventArgs e)
        {
            var dgv = (DataGridView)sender;
            if (!OptionsBehavior.FieldAutoHeight) return;
            for (int r = 0; r < dgv.RowCount; r++)
            {
                int iHeight = dgv.RowHeadersVisible ? TextHeight(dgv, Caption(r), dgv.RowHeadersWidth) : 0;
                for (int c = 0; c < dgv.ColumnCount; c++)
                    iHeight = Math.Max(iHeight, TextHeight(dgv, Convert.ToString(dgv[c, r].FormattedValue), dgv.Columns[c].Width));
                dgv.Rows[r].Height = Math.Max(dgv.RowTemplate.Height, iHeight);
            }
        }

        private static int TextHeight(DataGridView dgv, string strText, int iWidth)
            => TextRenderer.MeasureText(strText, dgv.DefaultCellStyle.Font ?? dgv.Font, new System.Drawing.Size(Math.Max(1, iWidth - 6), 0), WrapFlags).Height + 6;

        private string Caption(int iRow)
        {
            var args = new CardCaptionCustomDrawEventArgs(HandleOfDisplayRow(iRow));
            CustomDrawCardCaption?.Invoke(this, args);
            return args.CardCaption ?? "";
        }

        /// <summary>A field's text wrapped within its cell (FieldAutoHeight).</summary>
        private void OnFieldPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || !OptionsBehavior.FieldAutoHeight) return;
            bool bSelected = (e.State & DataGridViewElementStates.Selected) != 0;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            var rc = System.Drawing.Rectangle.Inflate(e.CellBounds, -3, -3);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, rc, bSelected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, WrapFlags);
            e.Handled = true;
        }

        /// <summary>The card caption (the row header) comes from CustomDrawCardCaption.</summary>
        private void OnCaptionPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 || e.RowIndex < 0 || CustomDrawCardCaption == null) return;
            e.PaintBackground(e.CellBounds, false);
            TextRenderer.DrawText(e.Graphics, Caption(e.RowIndex), e.CellStyle.Font, System.Drawing.Rectangle.Inflate(e.CellBounds, -3, -3), e.CellStyle.ForeColor,
                OptionsBehavior.FieldAutoHeight ? WrapFlags : TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }
    }
}
