/*
 * Starts the feedback window on its own. One argument equal to test, in any case, opens a test
 * form, and three arguments give the product, version and build number.
 */
using System;
using System.Windows.Forms;
using Shared.FeedbackClient.Forms;
using Shared.FeedbackClient.Properties;
using Shared.UI.Forms;

namespace Shared.FeedbackClient
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				FeedbackForm wndDialog = null;

				switch (args.Length)
				{
					case 1:
					{
						if (args[0].ToLower() == "test")
						{
							wndDialog = new FeedbackForm("Shared.FeedbackClient", "GIT BUILD", 1000, true, true, null);
						}
					}
						break;
					case 3:
					{
						// The build must parse as a 16-bit integer; a bad or too-large value
						// throws and is shown in the error box below. Any other argument count
						// opens no window.
						wndDialog = new FeedbackForm(args[0], args[1], System.Convert.ToInt16(args[2]), true, false, null);
					}
						break;
				}

				if (wndDialog != null)
				{
					Application.Run(wndDialog);
				}
			}
			catch (Exception ex)
			{
				TemplateMessageBox.ShowDialog(null, Resources.strError, ex);
			}
		}
	}
}
