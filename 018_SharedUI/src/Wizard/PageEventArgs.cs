using System;

namespace Shared.UI.Wizard
{
	/// <summary>
	/// Handles a page's CloseFromNext or CloseFromBack.
	/// </summary>
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	/// <summary>
	/// Data of a step of the wizard: Page is the page about to be shown (null when Next finishes
	/// the wizard); a handler may point it at another page, the current one to stay, or set
	/// Cancel to stop the step.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
		public PageEventArgs(WizardPage page)
		{
			Page = page;
		}

		/// <summary>
		/// The page the wizard goes to.
		/// </summary>
		public WizardPage Page { get; set; }

		/// <summary>
		/// True stops the step: the wizard stays on the current page.
		/// </summary>
		public bool Cancel { get; set; }
	}
}
