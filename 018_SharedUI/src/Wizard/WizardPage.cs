using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared.UI.Wizard
{
	/// <summary>
	/// A page of a Wizard. The wizard raises CloseFromNext or CloseFromBack on the page it leaves.
	/// </summary>
	[Designer(typeof(WizardPageDesigner))]
	public class WizardPage : Panel
	{
		/// <summary>
		/// Raised when Next leaves this page.
		/// </summary>
		public event PageEventHandler CloseFromNext;

		/// <summary>
		/// Raised when Back leaves this page.
		/// </summary>
		public event PageEventHandler CloseFromBack;

		/// <summary>
		/// Next on a finish page finishes the wizard; its Next button says so.
		/// </summary>
		[DefaultValue(false)]
		[Category("Wizard")]
		public bool IsFinishPage { get; set; }

		public WizardPage()
		{
			Dock = DockStyle.Fill;
		}

		internal void OnCloseFromNext(PageEventArgs e)
		{
			if (CloseFromNext != null)
				CloseFromNext(this, e);
		}

		internal void OnCloseFromBack(PageEventArgs e)
		{
			if (CloseFromBack != null)
				CloseFromBack(this, e);
		}
	}
}
