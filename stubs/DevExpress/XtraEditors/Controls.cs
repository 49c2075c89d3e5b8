// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// Forms, labels, buttons and panels derive from their WinForms counterparts; appearance and look and feel
// are plain properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>A form.</summary>
	public class XtraForm : Form
	{
		private readonly UserLookAndFeel _lookAndFeel;
		private readonly AppearanceObject _appearance = new AppearanceObject();

		public XtraForm() { _lookAndFeel = new UserLookAndFeel(this); }

		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public AppearanceObject Appearance { get { return _appearance; } }
		public DefaultBoolean AllowFormSkin { get; set; }
		public bool AllowMdiBar { get; set; }
		public FormBorderEffect FormBorderEffect { get; set; }
		/// <summary>Whether the caption shows a close box; without one the form has no control box.</summary>
		public bool CloseBox { get { return ControlBox; } set { ControlBox = value; } }
	}

	/// <summary>The effect around a form's border.</summary>
	public enum FormBorderEffect { Default, None, Shadow, Glow }

	/// <summary>A user control.</summary>
	public class XtraUserControl : UserControl
	{
		private readonly UserLookAndFeel _lookAndFeel;
		private readonly AppearanceObject _appearance = new AppearanceObject();

		public XtraUserControl() { _lookAndFeel = new UserLookAndFeel(this); }

		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public AppearanceObject Appearance { get { return _appearance; } }
	}

	/// <summary>A label.</summary>
	public class LabelControl : Label
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;
		private string _strToolTip;

		public LabelControl() { AutoSize = true; }

		public AppearanceObject Appearance { get { return _appearance; } }

		/// <summary>The border: none for NoBorder and Default, else a single line.</summary>
		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		private BorderStyles _borderStyle = BorderStyles.Default;

		public bool AllowHtmlString { get; set; }
		public LineLocation LineLocation { get; set; }
		public bool LineVisible { get; set; }
		public LabelLineOrientation LineOrientation { get; set; }
		public ImageAlignToText ImageAlignToText { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

		/// <summary>How the label sizes itself: to its text (horizontal), to its width (vertical) or not at all.</summary>
		public new LabelAutoSizeMode AutoSizeMode
		{
			get { return _autoSizeMode; }
			set
			{
				_autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				if (value == LabelAutoSizeMode.Vertical) FitHeight();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (_autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (_autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
		}

		/// <summary>Makes the label as high as its wrapped text.</summary>
		private void FitHeight()
		{
			if (Width <= 0) return;
			Size s = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
			int h = s.Height + Padding.Vertical;
			if (h != Height) Height = h;
		}
	}

	/// <summary>The orientation of a label's line.</summary>
	public enum LabelLineOrientation { Default, Horizontal, Vertical }

	/// <summary>Where a label's image stands beside its text.</summary>
	public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

	/// <summary>A push button.</summary>
	public class SimpleButton : Button
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;
		private ImageLocation _imageLocation;
		private string _strToolTip;

		public SimpleButton() { _lookAndFeel = new UserLookAndFeel(this); }

		public AppearanceObject Appearance { get { return _appearance; } }
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public bool AllowFocus { get { return TabStop; } set { TabStop = value; } }
		public BorderStyles ButtonStyle { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

		/// <summary>Where the image stands: to the left of the text, above it, or alone in the middle.</summary>
		public ImageLocation ImageLocation
		{
			get { return _imageLocation; }
			set
			{
				_imageLocation = value;
				switch (value)
				{
					case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
					case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
					case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
					default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
				}
			}
		}
	}

	/// <summary>A button that stays down when clicked, until clicked again.</summary>
	public class CheckButton : SimpleButton
	{
		private bool _bChecked;

		/// <summary>Raised when the button goes down or up.</summary>
		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return _bChecked; }
			set
			{
				if (_bChecked == value) return;
				_bChecked = value;
				FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
				BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
				UseVisualStyleBackColor = !value;
				if (value && GroupIndex >= 0 && Parent != null)
					foreach (Control c in Parent.Controls)
						if (c is CheckButton other && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>Buttons of the same group index (0 and up) are down one at a time.</summary>
		public int GroupIndex { get; set; } = -1;
		public bool AllowAllUp { get; set; }

		protected override void OnClick(EventArgs e)
		{
			if (!_bChecked || GroupIndex < 0 || AllowAllUp) Checked = !_bChecked;
			base.OnClick(e);
		}
	}

	/// <summary>A panel.</summary>
	public class PanelControl : Panel, ISupportInitialize
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;

		public PanelControl() { _lookAndFeel = new UserLookAndFeel(this); }

		public AppearanceObject Appearance { get { return _appearance; } }
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		private BorderStyles _borderStyle = BorderStyles.Default;

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A panel inside a split container.</summary>
	public class SplitGroupPanel : PanelControl
	{
	}

	/// <summary>A group box with a caption.</summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly AppearanceObject _appearanceCaption = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;
		private bool _bShowCaption = true;
		private string _strCaption;

		public GroupControl() { _lookAndFeel = new UserLookAndFeel(this); }

		public AppearanceObject Appearance { get { return _appearance; } }
		public AppearanceObject AppearanceCaption { get { return _appearanceCaption; } }
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public BorderStyles BorderStyle { get; set; }
		public Locations CaptionLocation { get; set; }

		/// <summary>Whether the caption (the Text) is shown.</summary>
		public bool ShowCaption
		{
			get { return _bShowCaption; }
			set
			{
				if (_bShowCaption == value) return;
				_bShowCaption = value;
				if (value) base.Text = _strCaption ?? base.Text;
				else { _strCaption = base.Text; base.Text = ""; }
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>
		/// Lays out its children once it has a window: a group added, after its designer's ResumeLayout(false), to a
		/// parent already shown is never laid out under Mono, so a docked table stays at 0,0 over the caption.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			PerformLayout();
		}
	}

	/// <summary>Sides of a control.</summary>
	public enum Locations { Default, Top, Bottom, Left, Right }

	/// <summary>A panel that scrolls its contents.</summary>
	public class XtraScrollableControl : Panel
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;

		public XtraScrollableControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			AutoScroll = true;
		}

		public AppearanceObject Appearance { get { return _appearance; } }
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public bool AllowTouchScroll { get; set; }
		public bool FireScrollEventOnMouseWheel { get; set; }
	}

	/// <summary>Two panels side by side (or one above the other) with a splitter between.</summary>
	public class SplitContainerControl : SplitContainer
	{
		private readonly SplitGroupPanel _panel1 = new SplitGroupPanel();
		private readonly SplitGroupPanel _panel2 = new SplitGroupPanel();

		public SplitContainerControl()
		{
			_panel1.Dock = DockStyle.Fill;
			_panel2.Dock = DockStyle.Fill;
			base.Panel1.Controls.Add(_panel1);
			base.Panel2.Controls.Add(_panel2);
		}

		public new SplitGroupPanel Panel1 { get { return _panel1; } }
		public new SplitGroupPanel Panel2 { get { return _panel2; } }

		/// <summary>Whether the panels stand side by side.</summary>
		public bool Horizontal
		{
			get { return Orientation == Orientation.Vertical; }
			set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		}

		public int SplitterPosition { get { return SplitterDistance; } set { if (value > 0) SplitterDistance = value; } }
		public SplitFixedPanel FixedPanel { get; set; }
		public SplitPanelVisibility PanelVisibility
		{
			get { return Panel1Collapsed ? SplitPanelVisibility.Panel2 : Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both; }
			set { Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
		}
	}

	/// <summary>Which panel of a split container keeps its size.</summary>
	public enum SplitFixedPanel { None, Panel1, Panel2 }

	/// <summary>Which panels of a split container are shown.</summary>
	public enum SplitPanelVisibility { Both, Panel1, Panel2 }
}
