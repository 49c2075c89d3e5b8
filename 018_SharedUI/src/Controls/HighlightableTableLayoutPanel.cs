using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Shared.UI.Controls
{
    /// <summary>
    /// Vererbt von TableLayoutPanel. Das Highlighting von Zeilen ist eine zusätzliche Funktion
    /// </summary>
    public class HighlightableTableLayoutPanel : TableLayoutPanel
    {
        private readonly IDictionary<int, System.Drawing.SolidBrush> _dicRowHighlighting;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public HighlightableTableLayoutPanel()
        {
            _dicRowHighlighting = new Dictionary<int, SolidBrush>();
        }

        /// <summary>
        /// Fügt die Einfärbung für die übergebene Zeile in _dicRowHighlighting hinzu
        /// </summary>
        /// <param name="iRow"></param>
        /// <param name="color"></param>
        public void AddRowHighlighting(int iRow, Color color)
        {
            // Dictionary.Add throws on an existing key, so any old entry for the row is removed
            // first and the new colour replaces it.
            if (_dicRowHighlighting.ContainsKey(iRow))
            {
                _dicRowHighlighting.Remove(iRow);
            }
            _dicRowHighlighting.Add(iRow, new SolidBrush(color));

            // The fill happens only in OnCellPaint, so a repaint is needed for the change to show.
            Invalidate();
        }

        /// <summary>
        /// Löscht das Highlighting für die übergebene Zeile aus _dicRowHighlighting
        /// </summary>
        /// <param name="iRow"></param>
        public void RemoveRowHighlighting(int iRow)
        {
            if (_dicRowHighlighting.ContainsKey(iRow))
            {
                _dicRowHighlighting.Remove(iRow);
            }

            // Invalidates even when the row had no entry.
            Invalidate();
        }

        /// <summary>
        /// Wirft das Control Added Event und setzt anschließend den Hintergrund von Labels transparent
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Control control = e.Control;
            //Label controls are transparent to prevent the display of the emtpy space between  the text and the celll borders
            if (control is Label)
            {
                control.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Wirft das OnCellPaint Event. Wenn in _dicRowHighlighting für die Zeile 
        /// ein Highlighting-Brush existiert, wird der Hintergrund mit der hinterlegten Brush bemalt.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellPaint(TableLayoutCellPaintEventArgs e)
        {
            // Base painting runs first, so the highlight fill lies on top of it and covers the
            // whole cell; child controls are drawn later over the fill.
            base.OnCellPaint(e);
            // Rows without an entry keep the normal background; entries for rows the panel doesn't
            // have are never painted.
            if (_dicRowHighlighting.ContainsKey(e.Row))
            {
                SolidBrush brush = _dicRowHighlighting[e.Row];
                e.Graphics.FillRectangle(brush, e.CellBounds);
            }
        }
    }
}
