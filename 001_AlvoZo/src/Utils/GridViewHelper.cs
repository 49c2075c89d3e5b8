/*
 * Paints a DevExpress ButtonEdit into a grid group row: GetButtonBounds places a rectangle near
 * the row's right edge, and DrawButton draws the editor's look into a given rectangle, so the
 * first's result can serve as the second's r.
 */
namespace AlvoZo.Utils
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    internal static class GridViewHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetButtonBounds(GridGroupRowInfo info, ButtonEdit btn)
        {
            Rectangle r = info.ButtonBounds;

            r.Offset(r.Width * 2, 0);
            r.Width = btn.Width;
            // X is the row's right edge minus one group button width minus 10, e.g. Right 500 and
            // ButtonBounds.Width 16 give 474; Y and height stay those of the group row's own
            // button.
            r.Location = new Point(info.Bounds.Right - info.ButtonBounds.Width - 10, r.Location.Y);

            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawButton(Graphics g, Rectangle r, ButtonEdit btn)
        {
            ButtonEditViewInfo vi = btn.Properties.CreateViewInfo() as ButtonEditViewInfo;
            ButtonEditPainter pn = btn.Properties.CreatePainter() as ButtonEditPainter;

            vi.Bounds = r;
            // Layout is calculated for r before painting, since the painter draws from the
            // computed view info.
            vi.CalcViewInfo(g);

            ControlGraphicsInfoArgs info = new ControlGraphicsInfoArgs(vi, new GraphicsCache(g), r);
            pn.Draw(info);

            info.Cache.Dispose();
        }
    }
}
