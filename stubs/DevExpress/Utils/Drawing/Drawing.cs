// Stands in for DevExpress (DevExpress.Utils.Drawing): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
	/// <summary>The state an element is drawn in.</summary>
	[Flags]
	public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

	/// <summary>Holds the Graphics that a paint handler draws on.</summary>
	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }
		public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { }

		public Graphics Graphics { get; private set; }

		public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }
		public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format) { Graphics.DrawString(text, font, brush, rect, format); }

		public void Dispose() { }
	}

	/// <summary>The bounds, state and graphics of an element being drawn.</summary>
	public class ObjectInfoArgs
	{
		public ObjectInfoArgs() { }
		public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
		public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state) { Cache = cache; Bounds = bounds; State = state; }

		public virtual Rectangle Bounds { get; set; }
		public ObjectState State { get; set; }
		public GraphicsCache Cache { get; set; }
		public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
		public virtual void OffsetContent(int x, int y) { Bounds = new Rectangle(Bounds.X + x, Bounds.Y + y, Bounds.Width, Bounds.Height); }
	}

	/// <summary>Draws an element from its info: fills its bounds in the control colour.</summary>
	public class ObjectPainter
	{
		public virtual void DrawObject(ObjectInfoArgs e)
		{
			if (e == null || e.Graphics == null) return;
			e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
			System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, System.Windows.Forms.Border3DStyle.Etched);
		}
	}
}
