using DevExpress.XtraGrid;

namespace Shared.UI.Controls.Grid
{
    /// <summary>
    /// The grid control that shows a NonModalEditFormGridView (its callers set that view as the
    /// main view); in the designer it offers the view through NonModalEditFormGridViewInfoRegistrator.
    /// </summary>
    public class GridControlEx : GridControl
    {
    }
}
