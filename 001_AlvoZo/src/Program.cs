/*
 * Starts the desktop program: it sets up logging and a last-chance error handler, loads Spatialite
 * and registers how SQLite connections are opened, starts the licence client, then runs
 * AlvoZoApplication and, if its startup form failed, a fallback AlvoZoForm. Spatialite is cleaned
 * up in a finally block, so cleanup runs after the UI has exited or failed. Only after all of that
 * does Main act on the shared static fields: a non-empty TerminationRequester is launched,
 * otherwise a set RestartApplication restarts the program.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Shared.FeedbackClient;
using Shared.LicenseClient.Client;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using IOPath = System.IO.Path;
using AlvoZo.Shared.Log;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using Application = System.Windows.Forms.Application;

namespace AlvoZo {
    /// <summary>
    /// The types of the files the program writes.
    /// </summary>
    internal enum FactoryTypeEnum { PDF }

    static partial class Program {
        /// <summary>
        /// Set in Main before the application runs; stays null if setup fails earlier.
        /// </summary>
        internal static AlvoZoApplication app = null;
        /// <summary>
        /// Only assigned when the fallback form is created after a startup form failure.
        /// </summary>
        internal static AlvoZoForm appForm = null;
        /// <summary>
        /// Program or path started with Process.Start once the UI has exited; the empty default
        /// means nothing is launched, and a non-empty value takes precedence over
        /// RestartApplication.
        /// </summary>
        internal static String TerminationRequester = string.Empty;

        /// <summary>
        /// Set when the main form closes to apply a changed licence: the program starts anew.
        /// </summary>
        internal static bool RestartApplication = false;

        /// <summary>
        /// The extensions (without dot) of the files the program writes, by type (the PDF
        /// export's save dialog asks for its default).
        /// </summary>
        internal static class Factory
        {
            internal static string FileExtension(FactoryTypeEnum type)
            {
                switch (type)
                {
                    case FactoryTypeEnum.PDF: return "pdf";
                    // Any other value, such as an integer cast to the enum that names no member,
                    // is rejected.
                    default: throw new ArgumentOutOfRangeException(nameof(type));
                }
            }
        }

        /// <summary>
        /// Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        internal static void Main(String[] args)
        {
            // Outer guard: a failure while setting up logging or the error handler, or any
            // exception escaping the inner catch, ends in a message box instead of an unhandled
            // crash.
            try
            {
                // Log4Net für CalleToLog
                log4netConfigurator.Configure(IOPath.Combine(PathHelper.GlobalSettingsPath, "AlvoZoLog.Configuration.xml"), bUseConsole: false);

                // Fehler-Handling
                LastChanceExceptionHandler.Initialize(bInBrowser: false, bInFirefox: false);

                try
                {
                    // Spatialite is initialised before the connection builder is registered, so it
                    // is set up before any connection can be built; the finally block below pairs
                    // this with Cleanup.
                    System.Data.SQLite.Spatialite.Init(0);

                    SqliteHelper.CustomSqliteConnectionBuilder(SqliteConnectionBuilder);

                    // Needed to trigger a refresh of the license
                    var licenseClient = new LicenseClientNew();
                    licenseClient.InitAsync(log4netConfigurator.GetLogger(typeof(LicenseClientNew)), Application.ProductName);

                    LicenseClient = licenseClient;

                    // Working Directory auf den Programmpfad setzen
                    Environment.CurrentDirectory = Application.StartupPath;

                    // Both calls have to come before the first window is created; WinForms throws
                    // if SetCompatibleTextRenderingDefault is called after that.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // App erstellen und ausführen (starten)
                    app = new AlvoZoApplication();
                    try {
                        // Errors from the application run are handled here, so the fallback check
                        // below and the Spatialite cleanup still run.
                        app.Run(args);
                    } catch (Exception ex) {
                        LastChanceExceptionHandler.ProcessException(ex);
                    }

                    // If the startup form failed, the values the application parsed at startup are
                    // handed to a main form run directly, so the user still gets a window.
                    if (app.StartupFormExceptionOccured)
                    {
                        appForm = new AlvoZoForm(app._strSolution, app._strProject, app._strModel, app._vecStart, app._vecTarget, app._iImage, app._dicArgs);
                        Application.Run(appForm);
                    }
                } catch (Exception ex) {
                    LastChanceExceptionHandler.ProcessException(ex);
                } finally {
                    // Runs whether startup succeeded or failed, including when Init itself threw.
                    System.Data.SQLite.Spatialite.Cleanup();
                }
            } catch (Exception ex) {
                TemplateMessageBox.ShowDialog(null, Properties.Resources.strError, ex, true);
            }

            // Runs after the whole UI part, even when that part failed; any error here is
            // swallowed, breaking into the debugger only if one is attached.
            try {
                // Was ist mit dem Termination-Requester ???
                if (string.IsNullOrEmpty(TerminationRequester) == false)
                {
                    Process.Start(TerminationRequester);
                    // Keeps this process alive for three seconds after launching the requester,
                    // before Main returns.
                    Thread.Sleep(3000);
                }
                else if (RestartApplication)
                {
                    // Application.Restart closes the program and starts a new instance with the
                    // same command line.
                    Application.Restart();
                }
            } catch (Exception) {
                if (Debugger.IsAttached) {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Registered with SqliteHelper as the connection factory: returns an already opened
        /// connection that the caller owns and must dispose. parseViaFramework makes the connection
        /// string parse with the framework's DbConnectionStringBuilder rules. With loadSpatialite
        /// true it first runs SELECT LoadSpatialiteExtension() on the connection and discards the
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DbConnection SqliteConnectionBuilder((string connectionString, bool loadSpatialite) arg) {
            var connection = new SQLiteConnection(arg.connectionString, parseViaFramework: true);
            connection.Open();

            if (arg.loadSpatialite) {
                using (var command = connection.CreateCommand()) {
                    command.CommandText = @"SELECT LoadSpatialiteExtension();";
                    var value = command.ExecuteScalar();
                }
            }
            return connection;
        }
    }
}
