/*
 * Runs the update window only when exactly three command-line arguments are given: the first two
 * and the third, converted to a 16-bit number, go to the update client's initialization, and the
 * first also goes to the form. Any exception is shown in an error dialog.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Shared.UpdateClient.Client;
using Shared.UpdateClient.Forms;
using Shared.UI.Forms;

namespace Shared.UpdateClient
{
	internal static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Main(string[] args)
		{
			try
			{
				if (args.Length == 3)
				{
					// see commandline parameters
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					// Convert.ToInt16 throws on a non-numeric or out-of-range third argument, such
					// as "40000", and that lands in the catch below.
					Client.UpdateClient.Initialize(args[0], args[1], Convert.ToInt16(args[2]), null, true, false, true, false, true, null);
					Application.Run(new UpdateForm(true, args[0], false, false, false));
				}
			}
			catch (Exception e)
			{
				TemplateMessageBox.ShowDialog(null, Properties.Resources.strError, e, true);
			}
		}
	}
}
