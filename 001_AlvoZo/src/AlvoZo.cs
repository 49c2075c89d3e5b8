/*
 * Runs the application's start-up as a Windows Forms application host built on the Visual Basic
 * application model. The constructor sets up skins, instance mode, geometry services and
 * certificate checks. OnInitialize then rejects non-normal boot modes, registers file and URL
 * associations and parses the command line into the location fields. OnCreateMainForm passes those
 * fields to the main form. When the application runs single-instance, a later launch's command
 * line is parsed again on the first instance in OnStartupNextInstance, which opens that location
 * in the existing form. The same parser also answers the "--export-to-qgis" request by writing a
 * JSON file instead of opening anything.
 */
using System;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using Microsoft.VisualBasic.ApplicationServices;
using Newtonsoft.Json;

namespace AlvoZo
{

    public class AlvoZoApplication : WindowsFormsApplicationBase
    {
        /// <summary>
        /// Set only by OnRun, when the base run loop throws NoStartupFormException, so callers can
        /// tell that start-up ended without a main form.
        /// </summary>
        public bool StartupFormExceptionOccured { get; private set; }

        /// <summary>
        /// Switches given as "/name" arguments, keyed by the lower-cased name without the slash and
        /// always mapped to true. For example, "/Debug" becomes the key "debug". The dictionary is
        /// passed to the main form.
        /// </summary>
        internal readonly Dictionary<string, bool> _dicArgs;
        /// <summary>
        /// The solution, project and model paths hold the location parsed from the first argument.
        /// ProcessCommandlineArgs resets them to null, and null or empty means nothing of that kind
        /// was requested.
        /// </summary>
        internal string _strSolution;
        internal string _strProject;
        internal string _strModel;
        /// <summary>
        /// Output path for a QGIS export request; it is the last command-line argument when the
        /// first one is "--export-to-qgis".
        /// </summary>
        internal string _strExportQgis;
        /// <summary>
        /// GeoVector3.Empty means no start position was given; the same holds for _vecTarget.
        /// </summary>
        internal global::Shared.Geo.Common.GeoVector3 _vecStart;
        internal global::Shared.Geo.Common.GeoVector3 _vecTarget;
        /// <summary>
        /// Index passed to the main form as the view to open; -1 means no "view=" parameter was
        /// given or it was discarded after an error.
        /// </summary>
        internal int _iImage;

        /// <summary>
        /// True when the last parsed command line had any arguments. OnCreateSplashScreen skips the
        /// splash screen in that case, and an error during parsing resets it to false.
        /// </summary>
        internal bool _bHasArgs;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AlvoZoApplication()
        {
            // Routes exceptions reported through CoreTools.HandleException to an error dialog
            // owned by the main form; see CoreToolsOnHandleException.
            global::Shared.Core.CoreTools.HandleException += CoreToolsOnHandleException;

            _dicArgs = new Dictionary<string, bool>();
            _strSolution = string.Empty;
            _strProject = string.Empty;
            _strModel = string.Empty;
            _vecTarget = global::Shared.Geo.Common.GeoVector3.Empty;
            _vecStart = global::Shared.Geo.Common.GeoVector3.Empty;
            _iImage = -1;
            _bHasArgs = false;

            try
            {
                // Each set-up step below has its own try/catch, so a failure is logged and the
                // remaining steps still run.
                SkinManager.SetDPIAware();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            // Registers the extra skins before the saved skin name is applied below, so a saved
            // name that refers to one of them can be found.
            DevExpress.UserSkins.BonusSkins.Register();
            SkinManager.EnableFormSkins();
            try
            {
                // The settings decide the skin and whether more than one instance may run. If
                // loading them throws, the instance-mode and shutdown properties in this block
                // stay at their base-class defaults.
                var settings = XML.Applications.AlvoZoSettings.GetInstance();

                if (!string.IsNullOrEmpty(settings.SkinName))
                {
                    UserLookAndFeel.Default.SkinName = settings.SkinName;
                    LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
                }

                EnableVisualStyles = true;
                // With single-instance mode on, a second launch does not open a new window; its
                // command line goes to OnStartupNextInstance on the running instance.
                IsSingleInstance = !settings.AllowMultipleInstances;
                ShutdownStyle = ShutdownMode.AfterMainFormCloses;
                SaveMySettingsOnExit = true;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            //Set the geometry service provider once for each application at initilalization-time
            try
            {
                // Sets a process-wide default that GeoAPI code uses to build geometry objects, so
                // it is done once here, before any form exists.
                GeoAPI.GeometryServiceProvider.Instance = NetTopologySuite.NtsGeometryServices.Instance;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            try
            {
                // Replaces the process-wide check for HTTPS connections made through
                // ServicePointManager: a server certificate is accepted only when the SSL policy
                // check reports no errors.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        /// <summary>
        /// Processes command line arguments supplied on application start-up. Depending on the
        /// processed data this may override application start-up, and cause the application
        /// instance to shutdown before even showing any GUI. The function MUST return <c>True</c>
        /// if additional initialization steps should be taken before exposing the GUI (i.e.
        /// command line arguments are to be ignored). The function MUST return <c>False</c> if the
        /// command line arguments lead to aborting the application start-up sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ProcessCommandlineArgs(ReadOnlyCollection<string> args, bool bNextInstance)
        {
            try
            {
                // All start-up fields are reset on every call, because a later launch reuses this
                // same object. _dicArgs is not cleared here, so its switches carry over from
                // earlier calls.
                _strSolution = null;
                _strProject = null;
                _strModel = null;
                _vecTarget = global::Shared.Geo.Common.GeoVector3.Empty;
                _vecStart = global::Shared.Geo.Common.GeoVector3.Empty;
                _iImage = -1;
                _strExportQgis = null;
                _bHasArgs = args.Count > 0;

                bool bIsFile = false;
                bool bHasErrors = false;

                // Export mode needs at least two arguments, and the first must equal
                // "--export-to-qgis" in lower case. The output file is always the last argument,
                // whatever lies between.
                if (args.Count > 1 && args[0].ToLower() == "--export-to-qgis")
                {
                    _strExportQgis = Enumerable.Last(args);

                    // CommandLine arguments will get send from an instance to itself after startup-time, but obviosly
                    // nothing is to be written. This could be a timing issue, when the database is already locked on
                    // a second run.

                    var qgisExport = new
                    {
                        Errors = new List<string>(),
                        Layers = new List<(string title, string source)>()
                    };

                    // OnInitialize passes false, so an export request that starts a fresh process
                    // writes an error-only JSON file and ends that process with exit code -1. Only
                    // a request passed on to a running instance goes on to read its project.
                    if (bNextInstance == false)
                    {
                        qgisExport.Errors.Add("The project does not appear to be open in any instance.");
                        File.WriteAllText(_strExportQgis, JsonConvert.SerializeObject(qgisExport));
                        Environment.Exit(-1);
                    }

                    // Reads the project that is currently loaded in this running instance through
                    // a static property.
                    var project = UI.Tools.TemplateToolControl.Project;

                    var vectorDataSettings = project.GetSettings<XML.Tools.VectorDataSettings>();

                    if (vectorDataSettings != null && vectorDataSettings.Layers != null)
                    {
                        foreach (var layer in vectorDataSettings.Layers)
                        {
                            // Each layer is added as a title and an absolute source path.
                            // Newtonsoft serializes value tuples by their fields, so in the JSON
                            // these appear as "Item1" and "Item2", not under the tuple names.
                            qgisExport.Layers.Add((layer.Title, layer.SourceAbs));
                        }
                    }

                    File.WriteAllText(_strExportQgis, JsonConvert.SerializeObject(qgisExport));

                    // Returning false tells OnStartupNextInstance not to bring the window forward
                    // or open a location for this request.
                    return false;
                }

                // The loop stops at the first parse error or the first empty argument. Position 0
                // is the location, positions 1 and 2 may carry parameters, and later positions are
                // read only as slash switches.
                for (int i = 0; i < args.Count && !bHasErrors; i++)
                {
                    if (string.IsNullOrEmpty(args[i]))
                        break;

                    // A switch is recognised at any position, including 0. When the first argument
                    // is a switch, no location is parsed from this command line.
                    if (args[i].StartsWith("/"))
                    {
                        _dicArgs[args[i].ToLower().Substring(1, args[i].ToLower().Length - 1)] = true;
                        continue;
                    }

                    if (i == 0)
                    {
                        // A relative path such as "model.ext" makes the Uri constructor throw. The
                        // outer catch then logs it and returns false, so the first argument must
                        // be an absolute path or URL.
                        var uri = new Uri(args[i]);
                        if (uri.Scheme.Equals("alvozo"))
                        {
                            uri = new Uri(args[i].Substring("alvozo".Length + 1));
                        }

                        if (uri.Scheme.Equals(Uri.UriSchemeFile) == false && uri.Scheme.Equals(Uri.UriSchemeHttp) == false && uri.Scheme.Equals(Uri.UriSchemeHttps) == false)
                        {
                            throw new Exception(Properties.Resources.strInvalidUri);
                        }

                        // A local file with no query string is handled as a plain file below. Any
                        // URL with a query, and any http or https address, goes through the query
                        // branch.
                        bIsFile = (uri.Scheme.Equals(Uri.UriSchemeFile) && args[i].Contains("?") == false);

                        if (bIsFile == false)
                        {
                            bool bSupported = false;

                            if (uri.OriginalString.Contains("?"))
                            {
                                var strPath = uri.OriginalString.Substring(0, uri.OriginalString.IndexOf('?'));

                                if (strPath.EndsWith(global::Shared.Core.Common.Constants.strModelExtension, StringComparison.InvariantCultureIgnoreCase) || strPath.EndsWith(global::Shared.Core.Common.Constants.strModelLODExtension, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _strModel = strPath;
                                }
                                else if (strPath.EndsWith(global::Shared.Core.Common.Constants.strProjectExtension, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _strProject = strPath;
                                }
                                else if (strPath.EndsWith(global::Shared.Core.Common.Constants.strSolutionExtension, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _strSolution = strPath;
                                }

                                // Any address with a query is marked supported even when its path
                                // matches none of the known extensions, but parameters are only
                                // read when a model or project was set.
                                bSupported = true;
                            }
                            else if (uri.OriginalString.EndsWith(global::Shared.Core.Common.Constants.strModelExtension, StringComparison.InvariantCultureIgnoreCase) || uri.OriginalString.EndsWith(global::Shared.Core.Common.Constants.strModelLODExtension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                _strModel = uri.OriginalString;
                            }
                            else if (uri.OriginalString.EndsWith(global::Shared.Core.Common.Constants.strProjectExtension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                _strProject = uri.OriginalString;
                            }
                            else if (uri.OriginalString.EndsWith(global::Shared.Core.Common.Constants.strSolutionExtension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                _strSolution = uri.OriginalString;
                            }

                            //First try as an url with internal query parameters (from browser address bar)
                            if ((string.IsNullOrEmpty(_strModel) == false || string.IsNullOrEmpty(_strProject) == false) && bSupported)
                            {
                                try
                                {
                                    // "start=" is checked before "view=", so when both are present
                                    // the view index is ignored.
                                    if (uri.OriginalString.Contains("start="))
                                    {
                                        // The substring runs from just after the last "start=" to
                                        // the end of the whole address. For "a?start=X&target=Y"
                                        // the converter receives "X&target=Y".
                                        string strStartVector = uri.OriginalString.Substring(uri.OriginalString.LastIndexOf("start=") + 6);
                                        _vecStart = global::Shared.Classes.Converter.StringToGeoVector(strStartVector);
                                        if (uri.OriginalString.Contains("target="))
                                        {
                                            string strTargetVector = uri.OriginalString.Substring(uri.OriginalString.LastIndexOf("target=") + 7);
                                            _vecTarget = global::Shared.Classes.Converter.StringToGeoVector(strTargetVector);
                                        }
                                    }
                                    else if (uri.OriginalString.Contains("view="))
                                    {
                                        string strImage = uri.OriginalString.Substring(uri.OriginalString.LastIndexOf("view=") + 5);
                                        // Everything after "view=" must convert as a whole number.
                                        // For example, "view=3" gives 3, but "view=3&x=1" passes
                                        // "3&x=1" and throws. The catch below then marks the
                                        // command line as failed.
                                        _iImage = Convert.ToInt32(strImage);
                                        if (uri.OriginalString.Contains("target="))
                                        {
                                            string strTargetVector = uri.OriginalString.Substring(uri.OriginalString.LastIndexOf("target=") + 7);
                                            _vecTarget = global::Shared.Classes.Converter.StringToGeoVector(strTargetVector);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                                    bHasErrors = true;
                                    // The error dialog is shown with no owner window, because this
                                    // can run before the main form exists.
                                    global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(null, Properties.Resources.strError, ex, true);
                                }
                            }
                        }
                        else
                        {
                            // OriginalString keeps the argument exactly as typed, for example a
                            // Windows path, not a file URL rebuilt by Uri. The glTF extension is
                            // accepted only on this local-file path, not for URLs.
                            var strSource = uri.OriginalString;

                            if (strSource.EndsWith(global::Shared.Core.Common.Constants.strModelExtension, StringComparison.InvariantCultureIgnoreCase) ||
                                strSource.EndsWith(global::Shared.Core.Common.Constants.strModelLODExtension, StringComparison.InvariantCultureIgnoreCase) ||
                                strSource.EndsWith(global::Shared.Core.Common.Constants.strGltfModelExtension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                _strModel = strSource;
                                continue;
                            }
                            else if (strSource.EndsWith(global::Shared.Core.Common.Constants.strProjectExtension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                _strProject = strSource;
                                continue;
                            }
                            else if (strSource.EndsWith(global::Shared.Core.Common.Constants.strSolutionExtension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                _strSolution = strSource;
                                continue;
                            }
                        }
                    }
                    else if (i <= 2) //Then try as a file name with file arguments
                    {
                        try
                        {
                            if (args[i].StartsWith("start="))
                            {
                                string strStartVector = args[i].Substring(args[i].LastIndexOf("start=") + 6);
                                _vecStart = global::Shared.Classes.Converter.StringToGeoVector(strStartVector);
                            }
                            else if (args[i].StartsWith("target="))
                            {
                                string strTargetVector = args[i].Substring(args[i].LastIndexOf("target=") + 7);
                                _vecTarget = global::Shared.Classes.Converter.StringToGeoVector(strTargetVector);
                            }
                            else if (args[i].StartsWith("view="))
                            {
                                string strImage = args[i].Substring(args[i].LastIndexOf("view=") + 5);
                                // As in the URL branch, the text after "view=" must be an integer.
                                // Otherwise Convert.ToInt32 throws, and the catch below sets
                                // bHasErrors, which stops the loop.
                                _iImage = Convert.ToInt32(strImage);
                            }
                        }
                        catch (Exception ex)
                        {
                            log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            bHasErrors = true;
                            global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(null, Properties.Resources.strError, ex, true);
                        }
                    }
                }

                // After a parse error, the model, project, start, target, view, export path and
                // argument flag go back to their defaults, and the switches collected in _dicArgs
                // stay as parsed. Clearing _bHasArgs lets the splash screen appear as for a launch
                // without arguments.
                if (bHasErrors)
                {
                    _strProject = null;
                    _strModel = null;
                    _vecTarget = global::Shared.Geo.Common.GeoVector3.Empty;
                    _vecStart = global::Shared.Geo.Common.GeoVector3.Empty;
                    _iImage = -1;
                    _bHasArgs = false;
                    _strExportQgis = null;
                }

                // Returns true even when a parse error occurred, because the error was already
                // reported and the fields were reset above.
                return true;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                // Only an exception outside the inner handlers leads here, such as an invalid
                // first argument or a failed export write.
                return false;
            }
        }

        /// <summary>
        /// Performs steps before 'OnCreateMainForm'. This event is raised after logon, but
        /// before the MainForm is created, so this provides an opportunity to perform logon-related
        /// tasks that affect the MainForm.
        /// <para></para>
        /// While the splash screen is displayed, it is important to remember to call
        /// <c>System.Windows.Forms.Application.DoEvents()</c> in long-running methods in order to
        /// keep the UI responsive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnCreateSplashScreen()
        {
            // Locks on the application object, the same lock that OnRun takes.
            lock (this)
            {
                try
                {
                    // The splash screen is shown only for a launch with no arguments and no
                    // debugger attached. That relies on ProcessCommandlineArgs having already set
                    // _bHasArgs.
                    if (!_bHasArgs && System.Diagnostics.Debugger.IsAttached == false)
                        SplashScreen = new UI.Forms.SplashForm(Properties.Resources.imgSplash);
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();

                    // Leaves the application with no splash screen if creating the form failed.
                    SplashScreen = null;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnRun()
        {
            lock (this)
            {
                try
                {
                    // The base run loop throws NoStartupFormException when there is no main form,
                    // for example after OnCreateMainForm caught an exception and left MainForm
                    // null. That case is logged and flagged, not rethrown.
                    base.OnRun();
                }
                catch (NoStartupFormException ex)
                {
                    StartupFormExceptionOccured = true;
                    log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Create the initial application form.
        /// <para></para>
        /// This event is raised after the application's <c>System.Threading.Thread.CurrentPrincipal</c>
        /// and <c>System.Threading.Thread.CurrentCulture</c> have been set, but before the MainForm
        /// is created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnCreateMainForm()
        {
            // Keeps an existing main form, so the form is built only once.
            if (MainForm != null)
                return;

            try
            {
                // Hands the fields parsed in OnInitialize to the form. If the constructor throws,
                // MainForm stays null and OnRun later records the start-up failure.
                MainForm = new UI.Forms.AlvoZoForm(_strSolution, _strProject, _strModel, _vecStart, _vecTarget, _iImage, _dicArgs);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            try
            {
                // This will handle crashed and the sending of crashlogs
                global::Shared.FeedbackClient.LastChanceExceptionHandler.ProcessException(e.Exception);
                // Requests shutdown after the exception; the return value below reports the
                // exception as handled.
                e.ExitApplication = true;

                // Close Splashscreen
                try
                {
                    if (SplashScreen != null)
                    {
                        SplashScreen.Close();
                        SplashScreen.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            return true; //I handled all exceptions.
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool OnInitialize(ReadOnlyCollection<string> args)
        {
            try
            {
                // Initialize the expection handler
                global::Shared.FeedbackClient.LastChanceExceptionHandler.UpdateProductInfo(null,
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    global::Shared.Assembly.Paths.GetAssemblyRevision(System.Reflection.Assembly.GetExecutingAssembly()));
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            try
            {
                // When the disk is full, the default file log discards new messages.
                Log.DefaultFileLogWriter.DiskSpaceExhaustedBehavior =
                    Microsoft.VisualBasic.Logging.DiskSpaceExhaustedOption.DiscardMessages;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            var eBootMode = SystemInformation.BootMode;
            // Any boot mode other than Normal, such as a safe-mode boot, shows an error and ends
            // start-up.
            if (eBootMode != BootMode.Normal)
            {
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(null, Properties.Resources.strError, Properties.Resources.strBootModeWarning, System.Drawing.SystemIcons.Error);
                return false;
            }

            // Register file extensions in registry
            try
            {
                // Each association is written only when its check reports it missing. A registry
                // failure is logged and start-up continues.
                if (Utils.RegistryHelper.IsProjectAssociated() == false)
                    Utils.RegistryHelper.AssociateProject();

                if (Utils.RegistryHelper.AreModelsAssociated() == false)
                    Utils.RegistryHelper.AssociateModels();

                if (Utils.RegistryHelper.IsUrlAssociated() == false)
                    Utils.RegistryHelper.AssociateUrl();

                if (Utils.RegistryHelper.IsSolutionAssociated() == false)
                    Utils.RegistryHelper.AssociateSolution();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }

            // The result is ignored here, so a command line with errors still starts the
            // application without a location. Passing false makes an export request on a fresh
            // process write its error file and exit.
            ProcessCommandlineArgs(args, false);

            return base.OnInitialize(args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override async void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            // FYI: NO BASE CALL !
            //
            // https://docs.microsoft.com/en-us/dotnet/api/microsoft.visualbasic.applicationservices.windowsformsapplicationbase.onstartupnextinstance?redirectedfrom=MSDN&view=visualbasicdesktop-19.0.0#Microsoft_VisualBasic_ApplicationServices_WindowsFormsApplicationBase_OnStartupNextInstance_Microsoft_VisualBasic_ApplicationServices_StartupNextInstanceEventArgs_
            //
            // If your application is a single-instance application, you should raise events for shutdown, startup, and
            // startup next instance only; do not call the base class's implementation.This causes all events to occur
            // and the full, regular application method for code flow to be used.
            //
            // When you do not call the base class implementation in OnStartupNextInstance, the MyClosing event will be
            // raised at least twice before the application is closed: the main instance raises it, and any subsequent
            // instances that raised the MyStartup event also raise the MyClosing event when they close.To prevent
            // shutdown code from executing repeatedly, do not write code in the event handler for the MyClosing event.
            // Instead, develop a different mechanism for notifying all instances of the application to quit.

            try
            {
                // MainForm is cast to the concrete form because OnStartOpenLocation belongs to
                // that type.
                var pano3DForm = (global::AlvoZo.UI.Forms.AlvoZoForm)this.MainForm;

                // False means either an export request that was already answered or a command line
                // that failed outright; in both cases the window is left as it is.
                if (ProcessCommandlineArgs(eventArgs.CommandLine, true))
                {
                    try
                    {
                        // Brings the existing window to the foreground before the new location is
                        // loaded. Failures here are logged and the location is still opened.
                        global::Shared.Core.Common.Native.SetForegroundWindow(pano3DForm.Handle);
                        pano3DForm.Activate();
                        pano3DForm.Focus();
                    }
                    catch (Exception ex)
                    {
                        log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();
                    }

                    try
                    {
                        // The same parsed fields are passed as at start-up, but in a different
                        // order, with the project path last. The await happens inside this try, so
                        // an exception from the open is logged here and does not escape the async
                        // void method.
                        await pano3DForm.OnStartOpenLocation(_strSolution, _strModel, _vecStart, _vecTarget, _iImage, _strProject);
                    }
                    catch (Exception ex)
                    {
                        log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();
                    }

                    //Quit the new instance of alvoZo since we'll be using the first instance to open the model or project.
                    return;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CoreToolsOnHandleException(Exception ex)
        {
            // Shows the reported exception in the shared error dialog, owned by the main form when
            // one exists.
            global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(MainForm, Properties.Resources.strError, ex, true);
        }

    }

}
