// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// The editors derive from their nearest WinForms controls; BaseControl is the base of the few that have none.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	/// <summary>A control with a tooltip and a look and feel.</summary>
	public abstract class BaseControl : Control
	{
		private readonly UserLookAndFeel _lookAndFeel;
		private string _toolTip;

		protected BaseControl() { _lookAndFeel = new UserLookAndFeel(this); }

		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public string ToolTip { get { return _toolTip; } set { _toolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public ToolTipController ToolTipController { get; set; }
		public object StyleController { get; set; }
	}

	/// <summary>Shows the ToolTip of the editors through one WinForms ToolTip.</summary>
	internal static class ToolTipHelper
	{
		private static ToolTip _toolTip;

		internal static void Set(Control control, string text)
		{
			if (_toolTip == null) _toolTip = new ToolTip();
			_toolTip.SetToolTip(control, text);
		}
	}
}
