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

        public event CardCaptionCustomDrawEventHandler CustomDrawCardCaption;

        public CardOptionsBehavior OptionsBehavior { get; } = new CardOptionsBehavior();
        public CardOptionsView OptionsView { get; } = new CardOptionsView();
        public int FocusedCardTopFieldIndex { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }

        protected override string ViewName => "CardView";

        internal override void ApplyTableOptions(DataGridView dgv)
        {
            dgv.ReadOnly = !OptionsBehavior.Editable;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ColumnHeadersVisible = OptionsView.ShowFieldCaptions;
            dgv.RowHeadersVisible = CustomDrawCardCaption != null;
            dgv.RowHeadersWidth = 120;
            // Cards as wide as the view, their fields as high as their text.
            dgv.AutoSizeColumnsMode = OptionsBehavior.AutoHorzWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            dgv.DefaultCellStyle.WrapMode = OptionsBehavior.FieldAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
            dgv.AutoSizeRowsMode = OptionsBehavior.FieldAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
        }

        internal override void Attach(DataGridView dgv)
        {
            dgv.CellPainting += OnCaptionPainting;
            base.Attach(dgv);
        }

        internal override void Detach(DataGridView dgv)
        {
            dgv.CellPainting -= OnCaptionPainting;
            base.Detach(dgv);
        }

        /// <summary>The card caption (the row header) comes from CustomDrawCardCaption.</summary>
        private void OnCaptionPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 || e.RowIndex < 0 || CustomDrawCardCaption == null) return;
            var args = new CardCaptionCustomDrawEventArgs(HandleOfDisplayRow(e.RowIndex));
            CustomDrawCardCaption(this, args);
            e.PaintBackground(e.CellBounds, false);
            TextRenderer.DrawText(e.Graphics, args.CardCaption ?? "", e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }
    }
}
