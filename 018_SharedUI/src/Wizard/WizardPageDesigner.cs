/*
 * Adds a designer verb that removes a WizardPage in one designer transaction. A page inside a
 * Wizard is taken out of its Pages and Controls and destroyed through the host. Any other page is
 * just disposed.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Shared.UI.Properties;

namespace Shared.UI.Wizard
{
	public class WizardPageDesigner : ParentControlDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			// Builds a new collection on each read.
			get { return new DesignerVerbCollection(new[] { new DesignerVerb(Resources.strDiscard, handleRemovePage) }); }
		}

		private void handleRemovePage(Object sender, EventArgs e)
		{
			var page = Control as WizardPage;
			var host = (IDesignerHost)GetService(typeof(IDesignerHost));
			var service = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			var transaction = host.CreateTransaction(Resources.strDiscard);
			if (page.Parent is Wizard)
			{
				var wizard = page.Parent as Wizard;
				// The changing and changed calls around the edit tell the designer the wizard was
				// modified.
				service.OnComponentChanging(wizard, null);
				wizard.Pages.Remove(page);
				wizard.Controls.Remove(page);
				service.OnComponentChanged(wizard, null, null, null);
				host.DestroyComponent(page);
			}
			else
			{
				service.OnComponentChanging(page, null);
				page.Dispose();
				service.OnComponentChanged(page, null, null, null);
			}
			transaction.Commit();
		}
	}
}
