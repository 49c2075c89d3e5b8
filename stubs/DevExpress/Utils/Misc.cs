// Stands in for DevExpress (DevExpress.Utils): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>A keyboard shortcut.</summary>
	public class KeyShortcut
	{
		public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

		public KeyShortcut() : this(Keys.None) { }
		public KeyShortcut(Keys key) { Key = key; }

		public Keys Key { get; private set; }
		public bool IsExist { get { return Key != Keys.None; } }

		public override string ToString() { return Key == Keys.None ? "" : Key.ToString(); }
	}

	/// <summary>Raised when a saved layout of an older version is restored.</summary>
	public class LayoutUpgradeEventArgs : EventArgs
	{
		public LayoutUpgradeEventArgs(string previousVersion) { PreviousVersion = previousVersion; }

		public string PreviousVersion { get; private set; }
		public string NewHotTrackedItemName { get; set; }
	}

	public delegate void LayoutUpgradeEventHandler(object sender, LayoutUpgradeEventArgs e);

	/// <summary>Mouse event arguments that a handler can mark handled.</summary>
	public class DXMouseEventArgs : MouseEventArgs
	{
		public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }

		public bool Handled { get; set; }
		public bool IsHMouseWheel { get { return false; } }

		/// <summary>The given mouse arguments as DXMouseEventArgs (the same object where it is one).</summary>
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
		{
			DXMouseEventArgs dx = e as DXMouseEventArgs;
			if (dx != null) return dx;
			return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
		}
	}
}
