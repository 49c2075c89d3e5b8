/*
 * Runs a license client either as a command-line check or as a window. "/validate" with license
 * text and an optional feature name initialises a LicenseClientNew, checks it, and returns 4711 as
 * the exit code on success and 0 otherwise. Any other arguments open LicenseFormNew on a client
 * initialised with the single argument or, when there are several, with the form's type name.
 * Exceptions are shown in an error dialog, and Main still returns the current result.
 */
using Shared.LicenseClient.Forms;
using Shared.LicenseClient.Client;
using Shared.LicenseClient.Forms;
using Shared.LicenseClient.Properties;
using Shared.UI.Forms;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Shared.LicenseClient
{
    static class Program
    {
     ///<summary>
     ///The main entry point for the application.
     ///</summary>
      [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Main(string[] args)
        {
            int res = 0;
            try
            {
                // With no arguments nothing runs and the exit code is 0.
                if (args.Length >= 1)
                {
                    if (args[0] == "/validate")
                    {
                        // With "/validate" alone, args[1] throws IndexOutOfRangeException, so the
                        // catch shows the error and 0 is returned.
                        string licenseansitext = args[1];
                        LicenseClientNew lc1 = new LicenseClientNew();
                        lc1.Init(null, licenseansitext);
                        if (args.Length == 2)
                        {
                            res = lc1.CheckLicenseStatus() ? 4711 : 0;
                        }
                        else if (args.Length == 3)
                        {
                            string featureName = args[2];
                            if (lc1.CheckLicenseStatus())
                            {
                                // The feature is checked only once the license itself checks out,
                                // so a failed status leaves the result at 0.
                                res = lc1.CheckFeature(featureName) ? 4711 : 0;
                            }
                        }   
                        // With more than three arguments neither branch runs, so 0 is returned
                        // without a check. The client's renewal loop is stopped before the exit.
                        lc1.ShutDown();
                        return res;
                    }
                    else if (args.Length == 1)
                    {
                        string LicenseInstallationFolder = args[0];
                        LicenseClientNew lc = new LicenseClientNew();
                        lc.Init(null, LicenseInstallationFolder);
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        Application.Run(new LicenseFormNew(lc));
                    }
                    else
                    {
                        string LicenseInstallationName = typeof(LicenseFormNew).Name;
                        LicenseClientNew lc = new LicenseClientNew();
                        lc.Init(null, LicenseInstallationName);
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        Application.Run(new LicenseFormNew(lc));
                    }
                }
            }
            catch (Exception ex)
            {
                // If ShutDown throws after res was set, the catch still returns that 4711.
                TemplateMessageBox.ShowDialog(null, Resources.strError, ex);
            }
            return res;
            
        }
    }
}
