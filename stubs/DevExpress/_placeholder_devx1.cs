// TEMPORARY, not committed: shapes of devx1's types until its first commit is merged.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum ToolTipIconType { None }
    public class AppearanceObject { public Color BackColor { get; set; } public Color ForeColor { get; set; } public Font Font { get; set; } public bool Options { get; set; } }
    public class FormatInfo { public string FormatString { get; set; } public FormatType FormatType { get; set; } }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public class LayoutUpgradeEventArgs : EventArgs { public LayoutUpgradeEventArgs(string s) { } public string PreviousVersion { get; } }
    public delegate void LayoutUpgradeEventHandler(object sender, LayoutUpgradeEventArgs e);
    public class DXMouseEventArgs : MouseEventArgs { public DXMouseEventArgs(MouseButtons b, int c, int x, int y, int d) : base(b, c, x, y, d) { } public bool Handled { get; set; } }
}
namespace DevExpress.Utils.Drawing
{
    public class ObjectPainter { public void DrawObject(ObjectInfoArgs e) { } }
    public class ObjectInfoArgs { public Rectangle Bounds { get; set; } public GraphicsCache Cache { get; set; } }
    public class GraphicsCache { public GraphicsCache(Graphics g) { Graphics = g; } public Graphics Graphics { get; } }
}
namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Count, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
}
namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control { public object EditValue { get; set; } public event EventHandler EditValueChanged; }
    public class NavigatorButtons { }
    public enum NavigatorButtonsTextLocation { None }
}
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder, Default }
    public enum ExceptionMode { NoAction, DisplayError, ThrowException, Ignore }
    public class BaseContainerValidateEditorEventArgs : EventArgs { public BaseContainerValidateEditorEventArgs(object v) { Value = v; } public object Value { get; set; } public bool Valid { get; set; } = true; public string ErrorText { get; set; } }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : System.ComponentModel.Component { }
    public class RepositoryItemTextEdit : RepositoryItem { }
    public class RepositoryItemCheckEdit : RepositoryItem { }
    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem> { public void AddRange(RepositoryItem[] a) { foreach (var i in a) Add(i); } }
    public class PersistentRepository : System.ComponentModel.Component { }
}
namespace DevExpress.XtraEditors.Container
{
    public class ComponentEditorContainer : System.ComponentModel.Component { public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection(); public object ToolTipController { get; set; } }
}
