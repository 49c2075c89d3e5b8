// Stands in for DevExpress (DevExpress.Utils): the plain stand-in over WinForms (see shared/DESIGN.md).
// A flyout panel is hidden until ShowPopup shows it at the top of its owner control; HidePopup hides it
// again and raises Hidden.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
	/// <summary>A panel that pops up over its owner control.</summary>
	public class FlyoutPanel : XtraUserControl, ISupportInitialize
	{
		private readonly FlyoutPanelBeakOptions _optionsBeakPanel = new FlyoutPanelBeakOptions();
		private readonly FlyoutPanelOptions _options = new FlyoutPanelOptions();

		public FlyoutPanel() { Visible = false; }

		/// <summary>Raised when the panel is hidden.</summary>
		public event FlyoutPanelEventHandler Hidden;
		/// <summary>Raised when the panel is shown.</summary>
		public event FlyoutPanelEventHandler Shown;

		public Control OwnerControl { get; set; }
		public FlyoutPanelBeakOptions OptionsBeakPanel { get { return _optionsBeakPanel; } }
		public FlyoutPanelOptions Options { get { return _options; } }
		public bool IsPopupOpen { get { return Visible; } }

		/// <summary>Shows the panel at the top of the owner control.</summary>
		public void ShowPopup()
		{
			Control owner = OwnerControl ?? Parent;
			if (owner != null && Parent != owner && !(owner is Form && Parent != null))
				owner.Controls.Add(this);
			if (Parent != null)
			{
				Width = Parent.ClientSize.Width;
				Location = _options.AnchorType == PopupToolWindowAnchor.Bottom ? new Point(0, Parent.ClientSize.Height - Height) : Point.Empty;
			}
			Visible = true;
			BringToFront();
			Shown?.Invoke(this, new FlyoutPanelEventArgs());
		}

		/// <summary>Hides the panel.</summary>
		public void HidePopup() { HidePopup(false); }

		public void HidePopup(bool immediate)
		{
			if (!Visible) return;
			Visible = false;
			Hidden?.Invoke(this, new FlyoutPanelEventArgs());
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>The panel inside a flyout panel that holds its content.</summary>
	public class FlyoutPanelControl : XtraUserControl, ISupportInitialize
	{
		public FlyoutPanelControl() { Dock = DockStyle.Fill; }

		public FlyoutPanel FlyoutPanel { get; set; }

		/// <summary>The border: none for NoBorder and Default, else a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		private BorderStyles _borderStyle = BorderStyles.Default;

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>Where a flyout panel pops up.</summary>
	public enum PopupToolWindowAnchor { Top, Bottom, Left, Right, TopLeft, TopRight, Center, Manual }

	/// <summary>How a flyout panel pops up.</summary>
	public class FlyoutPanelOptions
	{
		public PopupToolWindowAnchor AnchorType { get; set; }
		public bool CloseOnOuterClick { get; set; }
	}

	/// <summary>How a flyout panel's beak is drawn.</summary>
	public class FlyoutPanelBeakOptions
	{
		public Color BackColor { get; set; }
		public Color BorderColor { get; set; }
		public bool CloseOnOuterClick { get; set; } = true;
	}

	public class FlyoutPanelEventArgs : EventArgs
	{
	}

	public delegate void FlyoutPanelEventHandler(object sender, FlyoutPanelEventArgs e);
}
