// Stands in for DevExpress (DevExpress.LookAndFeel): the plain stand-in over WinForms (see shared/DESIGN.md).
// Look and feel is looks-only: its settings are kept as plain properties.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
	/// <summary>Whether controls are laid out for touch.</summary>
	public enum TouchUIMode { Default, False, True, Enabled, Desktop }

	/// <summary>The paint style of the controls.</summary>
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

	/// <summary>The look and feel of a control, or the default one of the application.</summary>
	public class UserLookAndFeel
	{
		private static readonly UserLookAndFeel _default = new UserLookAndFeel(null);

		public UserLookAndFeel(object owner) { Owner = owner; }

		/// <summary>The look and feel of the whole application.</summary>
		public static UserLookAndFeel Default { get { return _default; } }

		/// <summary>Raised when the style or skin changes.</summary>
		public event EventHandler StyleChanged;

		public object Owner { get; private set; }
		public string SkinName { get { return _skinName; } set { _skinName = value; OnStyleChanged(); } }
		public LookAndFeelStyle Style { get { return _style; } set { _style = value; OnStyleChanged(); } }
		public bool UseDefaultLookAndFeel { get; set; } = true;
		public bool UseWindowsXPTheme { get; set; }
		public TouchUIMode TouchUIMode { get; set; }
		public float TouchScaleFactor { get; set; } = 1f;
		public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != _default ? _default : this; } }
		public string ActiveSkinName { get { return ActiveLookAndFeel.SkinName; } }

		private string _skinName = "";
		private LookAndFeelStyle _style = LookAndFeelStyle.Skin;

		/// <summary>Sets the skin and stops using the default look and feel.</summary>
		public void SetSkinStyle(string skinName) { UseDefaultLookAndFeel = false; SkinName = skinName; }

		public void SetDefaultStyle() { UseDefaultLookAndFeel = true; }

		internal void OnStyleChanged() { StyleChanged?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>A component that sets the default look and feel.</summary>
	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel() { }
		public DefaultLookAndFeel(IContainer container) : this() { container?.Add(this); }

		public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
	}

	/// <summary>Helpers around the default look and feel.</summary>
	public static class LookAndFeelHelper
	{
		/// <summary>Tells the controls that the default look and feel changed.</summary>
		public static void ForceDefaultLookAndFeelChanged() { UserLookAndFeel.Default.OnStyleChanged(); }
	}
}
