using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared.UI
{
	/// <summary>
	/// Extensions of WinForms controls: thread-safe calls onto a control's thread and the
	/// design-mode check.
	/// </summary>
	public static class Extension
	{
		/// <summary>
		/// Posts the action to the thread that owns the control and returns at once.
		/// </summary>
		public static IAsyncResult BeginInvoke(this Control control, Action action)
		{
			return control.BeginInvoke(action);
		}

		/// <summary>
		/// Runs the action on the thread that owns the control and waits for it; on that thread
		/// itself it runs at once.
		/// </summary>
		public static void Invoke(this Control control, Action action)
		{
			if (control.InvokeRequired)
				control.Invoke(action);
			else
				action();
		}

		/// <summary>
		/// True while the control is hosted by a designer, itself or through one of its parents.
		/// </summary>
		public static bool IsDesignMode(this Control control)
		{
			// UsageMode alone misses some designer cases, so the Site chain up through the parents
			// is checked as well.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return true;
			while (control != null)
			{
				if (control.Site != null && control.Site.DesignMode) return true;
				control = control.Parent;
			}
			return false;
		}
	}
}
