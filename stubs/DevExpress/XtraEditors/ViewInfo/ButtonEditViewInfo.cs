// Stands in for DevExpress (DevExpress.XtraEditors.ViewInfo): the plain stand-in over WinForms (see shared/DESIGN.md).
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
	/// <summary>The layout of a button edit drawn without a control: its text area and its buttons.</summary>
	public class ButtonEditViewInfo
	{
		private readonly EditorButtonObjectInfoArgsCollection _rightButtons = new EditorButtonObjectInfoArgsCollection();
		private readonly EditorButtonObjectInfoArgsCollection _leftButtons = new EditorButtonObjectInfoArgsCollection();

		public ButtonEditViewInfo(RepositoryItem item)
		{
			Item = item;
			RepositoryItemButtonEdit be = item as RepositoryItemButtonEdit;
			if (be == null) return;
			foreach (EditorButton b in be.Buttons)
				if (b.Visible) (b.IsLeft ? _leftButtons : _rightButtons).Add(new EditorButtonObjectInfoArgs(b));
		}

		public RepositoryItem Item { get; private set; }
		public Rectangle Bounds { get; set; }
		public Rectangle ClientRect { get; private set; }
		public object EditValue { get; set; }
		public EditorButtonObjectInfoArgsCollection RightButtons { get { return _rightButtons; } }
		public EditorButtonObjectInfoArgsCollection LeftButtons { get { return _leftButtons; } }

		/// <summary>Lays the buttons out in the bounds, each as wide as the bounds are high.</summary>
		public void CalcViewInfo(Graphics g)
		{
			Rectangle r = Bounds;
			int w = System.Math.Max(1, r.Height);
			int left = r.Left, right = r.Right;
			foreach (EditorButtonObjectInfoArgs a in _leftButtons) { int bw = a.Button.Width > 0 ? a.Button.Width : w; a.Bounds = new Rectangle(left, r.Top, bw, r.Height); left += bw; }
			for (int i = _rightButtons.Count - 1; i >= 0; i--) { EditorButtonObjectInfoArgs a = _rightButtons[i]; int bw = a.Button.Width > 0 ? a.Button.Width : w; right -= bw; a.Bounds = new Rectangle(right, r.Top, bw, r.Height); }
			ClientRect = new Rectangle(left, r.Top, System.Math.Max(0, right - left), r.Height);
		}
	}
}

namespace DevExpress.XtraEditors.Drawing
{
	/// <summary>The bounds and state of an editor button being drawn.</summary>
	public class EditorButtonObjectInfoArgs : ObjectInfoArgs
	{
		public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; State = button.Enabled ? ObjectState.Normal : ObjectState.Disabled; }

		public EditorButton Button { get; private set; }
	}

	/// <summary>The buttons of a button edit's layout.</summary>
	public class EditorButtonObjectInfoArgsCollection : List<EditorButtonObjectInfoArgs>
	{
	}

	/// <summary>What a painter draws: a layout, the graphics and the bounds.</summary>
	public class ControlGraphicsInfoArgs
	{
		public ControlGraphicsInfoArgs(object viewInfo, GraphicsCache cache, Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }

		public object ViewInfo { get; private set; }
		public GraphicsCache Cache { get; private set; }
		public Graphics Graphics { get { return Cache.Graphics; } }
		public Rectangle Bounds { get; private set; }
	}

	/// <summary>Draws a button edit from its layout: the buttons, each in its state, with its text.</summary>
	public class ButtonEditPainter
	{
		public virtual void Draw(ControlGraphicsInfoArgs info)
		{
			ViewInfo.ButtonEditViewInfo vi = info.ViewInfo as ViewInfo.ButtonEditViewInfo;
			if (vi == null || info.Cache == null) return;
			Graphics g = info.Graphics;
			List<EditorButtonObjectInfoArgs> all = new List<EditorButtonObjectInfoArgs>(vi.LeftButtons);
			all.AddRange(vi.RightButtons);
			foreach (EditorButtonObjectInfoArgs a in all)
			{
				if (a.Bounds.Width <= 0 || a.Bounds.Height <= 0) continue;
				System.Windows.Forms.ButtonState state = (a.State & ObjectState.Disabled) != 0 ? System.Windows.Forms.ButtonState.Inactive
					: (a.State & ObjectState.Pressed) != 0 ? System.Windows.Forms.ButtonState.Pushed : System.Windows.Forms.ButtonState.Normal;
				System.Windows.Forms.ControlPaint.DrawButton(g, a.Bounds, state);
				Image image = a.Button.Image;
				if (image != null)
					g.DrawImage(image, a.Bounds.X + (a.Bounds.Width - image.Width) / 2, a.Bounds.Y + (a.Bounds.Height - image.Height) / 2, image.Width, image.Height);
				else
					System.Windows.Forms.TextRenderer.DrawText(g, a.Button.DisplayText, System.Drawing.SystemFonts.DefaultFont, a.Bounds,
						(a.State & ObjectState.Disabled) != 0 ? SystemColors.GrayText : SystemColors.ControlText,
						System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter);
			}
		}
	}
}
