// Stands in for DevExpress (DevExpress.Utils): the plain stand-in over WinForms (see shared/DESIGN.md).
// Tooltips are shown through a WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>A tooltip of several lines (kept as its text).</summary>
	public class SuperToolTip
	{
		private readonly List<string> _items = new List<string>();

		public List<string> Items { get { return _items; } }
		public bool AllowHtmlText { get; set; }
	}

	/// <summary>Shows hints over controls.</summary>
	public class ToolTipController : Component
	{
		private readonly ToolTip _toolTip = new ToolTip();

		public ToolTipController() { }
		public ToolTipController(IContainer container) : this() { container?.Add(this); }

		public bool AllowHtmlText { get; set; }
		public int InitialDelay { get { return _toolTip.InitialDelay; } set { _toolTip.InitialDelay = value; } }
		public int AutoPopDelay { get { return _toolTip.AutoPopDelay; } set { _toolTip.AutoPopDelay = value; } }

		/// <summary>Sets the tooltip text of a control.</summary>
		public void SetToolTip(Control control, string text) { if (control != null) _toolTip.SetToolTip(control, text); }

		/// <summary>The tooltip text of a control.</summary>
		public string GetToolTip(Control control) { return control == null ? null : _toolTip.GetToolTip(control); }

		/// <summary>Sets the title of the tooltips.</summary>
		public void SetTitle(Control control, string title) { _toolTip.ToolTipTitle = title ?? ""; }

		public void SetSuperTip(Control control, SuperToolTip tip)
		{
			if (control != null && tip != null && tip.Items.Count > 0) _toolTip.SetToolTip(control, string.Join("\n", tip.Items));
		}

		public void SetAllowHtmlText(Control control, DefaultBoolean allow) { }
		public void SetToolTipIconType(Control control, ToolTipIconType type) { }

		/// <summary>Shows a hint with a title at the mouse position, until its delay is over.</summary>
		public void ShowHint(string text, string title)
		{
			Form form = _hintForm = Form.ActiveForm;
			if (form == null) return;
			_toolTip.ToolTipTitle = title ?? "";
			Point p = form.PointToClient(Control.MousePosition);
			_toolTip.Show(text ?? "", form, p.X + 16, p.Y + 16, AutoPopDelay);
		}

		/// <summary>Shows a hint at the mouse position.</summary>
		public void ShowHint(string text) { ShowHint(text, null); }

		/// <summary>The form the hint was shown on.</summary>
		private Form _hintForm;

		/// <summary>Hides the shown hint, from the form it was shown on.</summary>
		public void HideHint()
		{
			if (_hintForm != null) _toolTip.Hide(_hintForm);
			_hintForm = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _toolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>The tooltip controller of a form, set per control.</summary>
	public class DefaultToolTipController : Component
	{
		private readonly ToolTipController _controller = new ToolTipController();

		public DefaultToolTipController() { }
		public DefaultToolTipController(IContainer container) : this() { container?.Add(this); }

		public ToolTipController DefaultController { get { return _controller; } }

		public void SetToolTip(Control control, string text) { _controller.SetToolTip(control, text); }
		public void SetTitle(Control control, string title) { _controller.SetTitle(control, title); }
		public void SetSuperTip(Control control, SuperToolTip tip) { _controller.SetSuperTip(control, tip); }
		public void SetAllowHtmlText(Control control, DefaultBoolean allow) { }
		public void SetToolTipIconType(Control control, ToolTipIconType type) { }
	}
}
