/*
 * Checks how the viewer starts, in four ways. It calls AlvoZoApplication's private
 * ProcessCommandlineArgs and reads the result back from its private fields. It runs the viewer
 * executable under mono as a separate process. It hovers the start screen's tiles. It runs full
 * starts of AlvoZoForm in this process's message loop through RunUntil, which cancels each modal
 * dialog and closes the form once a condition holds or a minute passes. The form tests install an
 * unlicensed LicenseClientNew as the program's static LicenseClient and build the form from the
 * application's parsed fields. Much of what a start touches is static and shared between tests:
 * the default project and bar layout files, TemplateToolControl.Project, CoreTools.HandleException
 * and the engine's events. The constructor, Dispose, RunUntil and the finally blocks clear it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using Shared.Geo.Common;
using Shared.LicenseClient.Client;
using Xunit;

namespace Program.Tests.AlvoZo
{
    /// <summary>The viewer's start: its command line (AlvoZoApplication.ProcessCommandlineArgs) and the program itself.</summary>
    [Collection("WinForms")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Another test's form saves the default project with its model, which is gone by now: a start would stop on "The model could not be loaded".
        /// Its window layout would open the panels it left open.
        /// </summary>
        public StartTests()
        {
            // Each file is deleted only if present; both paths are shared by every start in this
            // process.
            if (File.Exists(PathHelper.DefaultProjectPath)) File.Delete(PathHelper.DefaultProjectPath);
            if (File.Exists(PathHelper.BarLayoutFilename)) File.Delete(PathHelper.BarLayoutFilename);
        }

        /// <summary>Each AlvoZoApplication shows the exceptions CoreTools reports in a dialog for the process's lifetime: the next tests' go unshown.</summary>
        public void Dispose()
        {
            // Reads the backing field of the static HandleException event. ?. and the empty array
            // leave nothing to do when the field is not found or has no handlers.
            var handlers = typeof(global::Shared.Core.CoreTools).GetField("HandleException", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate;
            foreach (Delegate d in handlers?.GetInvocationList() ?? new Delegate[0])
                if (d.Target is AlvoZoApplication) global::Shared.Core.CoreTools.HandleException -= (Action<Exception>)d;
        }

        /// <summary>
        /// Calls ProcessCommandlineArgs with the arguments wrapped in a ReadOnlyCollection and
        /// false as the second argument, and returns its bool; the tests below expect false for an
        /// argument that is no URI.
        /// </summary>
        private static bool Process(AlvoZoApplication app, params string[] args)
        {
            return (bool)typeof(AlvoZoApplication).GetMethod("ProcessCommandlineArgs", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(app, new object[] { new ReadOnlyCollection<string>(args), false });
        }

        /// <summary>
        /// Reads a private instance field of AlvoZoApplication; the forms below are built from
        /// these fields.
        /// </summary>
        private static T Field<T>(AlvoZoApplication app, string strName)
        {
            return (T)typeof(AlvoZoApplication).GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app);
        }

        [Fact]
        public void StartTargetAndViewArgumentsAreReadIntoTheirVectorsAndImage()
        {
            var app = new AlvoZoApplication();
            // A single URI carries the project and its start and target as query arguments, each
            // three comma-separated numbers with '.' as the decimal point.
            Assert.True(Process(app, "file:///data/city.p3dp?start=1.5,2,3&target=4,5,6.25"));
            // Only the path part is compared; "/data/city.p3dp" shows the query was cut off the
            // project name.
            Assert.Equal("/data/city.p3dp", new Uri(Field<string>(app, "_strProject")).AbsolutePath);
            Assert.Equal(new GeoVector3(1.5, 2.0, 3.0), Field<GeoVector3>(app, "_vecStart"));
            Assert.Equal(new GeoVector3(4.0, 5.0, 6.25), Field<GeoVector3>(app, "_vecTarget"));

            // a file with its arguments after it
            Assert.True(Process(app, "file:///data/model.ccf", "view=12", "target=7,8,9"));
            Assert.Equal("file:///data/model.ccf", Field<string>(app, "_strModel"));
            Assert.Equal(12, Field<int>(app, "_iImage"));
            Assert.Equal(new GeoVector3(7.0, 8.0, 9.0), Field<GeoVector3>(app, "_vecTarget"));
            // The first call set _vecStart to (1.5, 2, 3); it is Empty now because the second call
            // gave no start.
            Assert.Equal(GeoVector3.Empty, Field<GeoVector3>(app, "_vecStart"));
        }

        [Fact]
        public void AProjectPassedAfterASolutionLeavesNoSolutionToOpenAgain()
        {
            var app = new AlvoZoApplication();
            Assert.True(Process(app, "file:///data/site.p3dsln"));
            // a later launch forwards a project
            Assert.True(Process(app, "file:///data/city.p3dp"));
            // IsNullOrEmpty accepts both null and "" as the cleared solution.
            Assert.True(string.IsNullOrEmpty(Field<string>(app, "_strSolution")));
        }

        [Fact]
        public void AnArgumentThatIsNoUriStopsTheStart()
        {
            // A plain string with spaces is rejected: the call returns false.
            Assert.False(Process(new AlvoZoApplication(), "no uri at all"));
        }

        [Fact]
        public void TheViewerStartsUnlicensedAndStaysUp()
        {
            // The viewer executable is expected beside the assembly of AlvoZoApplication.
            string strExe = Path.Combine(Path.GetDirectoryName(typeof(AlvoZoApplication).Assembly.Location), "AlvoZo.Viewer.exe");
            // Run through mono with the path quoted, so spaces in it survive; standard error is
            // redirected so its text can go into the failure message.
            var info = new ProcessStartInfo("mono", "\"" + strExe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(info))
            {
                string strError = null;
                // Lines arrive on another thread; the null e.Data at the end of the stream adds
                // only a newline.
                process.ErrorDataReceived += (s, e) => strError += e.Data + Environment.NewLine;
                process.BeginErrorReadLine();
                // The viewer passes if it is still up after 20 seconds; WaitForExit returns true
                // only if it ended before that.
                bool bExited = process.WaitForExit(20000);
                if (!bExited)
                {
                    // Ends the viewer that is still running so it does not outlive the test.
                    process.Kill();
                }
                // On failure the message carries the exit code and everything written to standard
                // error.
                Assert.False(bExited, "exit code " + (bExited ? process.ExitCode : 0) + Environment.NewLine + strError);
            }
        }

        [Fact]
        public void ATilesHintOnTheStartScreenGoesAfterItsDelay()
        {
            // The settings instance is shared with every other test; the MRU entry gives the start
            // screen a tile and is removed again in the finally block.
            var settings = global::AlvoZo.XML.Applications.AlvoZoSettings.GetInstance();
            settings.AddModelMruEntry("Hint", "/tmp/hint.ccf");
            try
            {
                using (var form = new Form { Width = 800, Height = 600 })
                using (var start = new global::AlvoZo.UI.Controls.StartControl { Dock = DockStyle.Fill })
                {
                    form.Controls.Add(start);
                    form.Show();
                    // the test's display has no window manager to make the form active: it is given the input focus as one would
                    Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
                    MethodInfo focus = x11.GetMethod("XSetInputFocus", BindingFlags.Static | BindingFlags.NonPublic);
                    focus.Invoke(null, new[] { x11.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), form.Handle, Enum.ToObject(focus.GetParameters()[2].ParameterType, 2), IntPtr.Zero });
                    // Processes pending messages so the focus change is handled before the tile is
                    // hovered.
                    Application.DoEvents();
                    // Private fields lead from the start control to its tile control, then its
                    // tooltip helper, then that helper's ToolTip, then the ToolTip's
                    // tooltip_window, whose Visible says whether the hint shows.
                    var tiles = (DevExpress.XtraEditors.TileControl)typeof(global::AlvoZo.UI.Controls.StartControl).GetField("_ctrlTiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(start);
                    var hints = typeof(global::AlvoZo.UI.Controls.StartControl).GetField("_ctrlToolTips", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(start);
                    var tip = (ToolTip)hints.GetType().GetField("_toolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hints);
                    var window = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tip);

                    // the pointer on a tile shows its hint, which goes after its delay though no move over the start screen hides it
                    var at = Enumerable.Range(0, 400).Select(i => new System.Drawing.Point(i % 20 * tiles.Width / 20, i / 20 * tiles.Height / 20)).First(p => tiles.CalcHitInfo(p).InItem);
                    // The screen cursor is placed over the same point the synthetic move below
                    // reports.
                    Cursor.Position = tiles.PointToScreen(at);
                    // OnMouseMove is invoked once, directly, so no later move can be what hides
                    // the hint.
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tiles, new object[] { new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0) });
                    Assert.True(window.Visible);
                    // Pumps messages in 10 ms steps until the hint window hides or 8 seconds pass;
                    // on timeout the next assertion fails.
                    for (var watch = Stopwatch.StartNew(); window.Visible && watch.ElapsedMilliseconds < 8000; System.Threading.Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.False(window.Visible);
                }
            }
            finally
            {
                // Undoes the MRU entry on the shared settings even when an assertion above fails.
                settings.NamedModelMruList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Runs the main form, closing each dialog of the start (licence, unlicensed hint, a project's missing model) as a user
        /// would, until bDone gives true or a minute has passed; then lets the form's tools go.
        /// </summary>
        private static void RunUntil(AlvoZoForm form, Func<bool> bDone)
        {
            // The one-minute limit counts from this call, not from the first tick.
            var watch = Stopwatch.StartNew();
            // A WinForms Timer ticks on the UI thread, both in Application.Run and in the loop of
            // any modal dialog, so it can answer dialogs the start shows.
            using (var timer = new Timer { Interval = 500 })
            {
                timer.Tick += (s, e) =>
                {
                    // Takes the last modal form among the open forms. Each tick cancels at most
                    // one, so a stack of dialogs closes one per 500 ms.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    // Setting DialogResult on a modal form ends its ShowDialog with Cancel.
                    if (dialog != null)
                        dialog.DialogResult = DialogResult.Cancel;
                    else if (bDone() || watch.Elapsed > TimeSpan.FromMinutes(1))
                    {
                        // The condition is checked only on ticks with no modal dialog open. The
                        // timer stops before Close, so no later tick closes the form again.
                        timer.Stop();
                        form.Close();
                    }
                };
                timer.Start();
                try
                {
                    // Blocks this thread for the whole start and returns once the form has closed.
                    Application.Run(form);
                }
                finally
                {
                    // The form's idle creation of dock tools stops only when every tool is made; later tests' loops don't run it.
                    Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "InitializeToolsOnIdle");
                    // The form and its tools stay subscribed to the engine's events, as they live as long as the program: the next tests let them go.
                    foreach (EventInfo ev in typeof(global::AlvoZo.NET.AlvoZoNET).GetEvents(BindingFlags.Static | BindingFlags.Public))
                    {
                        // For each public static event, the private static field of the same name
                        // is read; if it is not found the result is null and the event is skipped.
                        var handlers = typeof(global::AlvoZo.NET.AlvoZoNET).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate;
                        // Removes every handler whose target is a Control, such as the form or a
                        // tool; the events are static, so RemoveEventHandler gets null as the
                        // target.
                        foreach (Delegate d in handlers?.GetInvocationList() ?? new Delegate[0])
                            if (d.Target is Control) ev.RemoveEventHandler(null, d);
                    }
                }
            }
        }

        [Fact]
        public void AProjectGivenOnTheCommandLineIsOpenedIntoTheMainForm()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "Start-" + Guid.NewGuid().ToString("N"));
            string strFile = Path.Combine(strDir, "start.p3dp");
            // TemplateToolControl's private static Project is read to see which project the start
            // opened, and cleared in the finally block.
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            var client = new LicenseClientNew();
            Directory.CreateDirectory(strDir);
            try
            {
                // The private static SaveAs writes a project with a Region to strFile, given an
                // empty tool list and false.
                typeof(ProjectHelper).GetMethod("SaveAs", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new AlvoZoProject { Region = "POLYGON((0 0,1 0,1 1,0 0))" }, strFile, new List<TemplateToolControl>(), false });
                // Main's licence client, unlicensed: the start-up shows its licence dialogs before it opens the project.
                client.InitAsync(null, "StartTest");
                // Installs the unlicensed client as the program's private static LicenseClient;
                // the same client is shut down in the finally block.
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);

                var app = new AlvoZoApplication();
                // The project is passed as an absolute file URI; the assertions below expect it
                // back as a plain file path.
                Assert.True(Process(app, new Uri(strFile).AbsoluteUri));
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                {
                    // The form closes (and with it the project) once the project is in, or after a minute.
                    AlvoZoProject opened = null;
                    // Each check stores the current project in opened. ?. turns a null project
                    // into false, so the loop waits for a project that is not the default one.
                    RunUntil(form, () => (opened = (AlvoZoProject)project.GetValue(null))?.IsDefault == false);

                    // If the minute ran out, opened is null or the default project, and this line
                    // throws or fails.
                    Assert.False(opened.IsDefault);
                    // the file's path, not its URI: the project's tools find their data folders beside it
                    Assert.Equal(strFile, opened.Filename);
                    // The Region written by SaveAs comes back unchanged from the file.
                    Assert.Equal("POLYGON((0 0,1 0,1 1,0 0))", opened.Region);
                }
            }
            finally
            {
                // Clears the shared static project so later tests do not start with it.
                project.SetValue(null, null);
                client.ShutDown();
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void ASolutionGivenAsAFileUriIsLoadedFromItsLocalPath()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "Start-" + Guid.NewGuid().ToString("N"));
            string strFile = Path.Combine(strDir, "start.p3dsln");
            // The form's private _solution is read on each check of the loop below and once more
            // afterwards.
            FieldInfo solution = typeof(AlvoZoForm).GetField("_solution", BindingFlags.Instance | BindingFlags.NonPublic);
            var client = new LicenseClientNew();
            Directory.CreateDirectory(strDir);
            try
            {
                // An empty AlvoZoSolution is written to strFile by the serializer, which the using
                // block disposes.
                using (var serializer = new Yaowi.Common.Serialization.XmlSerializer())
                    serializer.Serialize(new AlvoZoSolution(), strFile);
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);

                var app = new AlvoZoApplication();
                Assert.True(Process(app, new Uri(strFile).AbsoluteUri));
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                {
                    // The loop ends once _solution is set. In the assertion after it, ?. turns a
                    // solution still null at the timeout into a failed comparison rather than an
                    // exception.
                    RunUntil(form, () => solution.GetValue(form) != null);
                    // read from the file's path, not from its URI taken as a relative path
                    Assert.Equal(strFile, ((AlvoZoSolution)solution.GetValue(form))?.Filename);
                }
            }
            finally
            {
                client.ShutDown();
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void AModelGivenAsAFileUriIsLoadedFromItsLocalPath()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "Start-" + Guid.NewGuid().ToString("N"));
            string strModel = Path.Combine(strDir, "start.ccf");
            var client = new LicenseClientNew();
            Directory.CreateDirectory(strDir);
            // An empty .ccf file stands beside panoramas.txt, a single line, matching the count of
            // 1 asserted below.
            File.WriteAllText(strModel, "");
            File.WriteAllText(Path.Combine(strDir, "panoramas.txt"), "0 1 100.000 a.jpg 10.0 20.0 30.0 0.0 0.0 0.0\n");
            try
            {
                // a model left open by another test would make the start ask before it loads this one
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                // The client is started before being installed, as in the other form tests.
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);

                var app = new AlvoZoApplication();
                Assert.True(Process(app, new Uri(strModel).AbsoluteUri));
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                {
                    // the engine finds the model's panoramas in its folder once it is given the file's path (not the URI)
                    RunUntil(form, () => global::AlvoZo.NET.AlvoZoNET.GetModelPanoramaCount() > 0);
                    // Exactly one panorama, from the single line of panoramas.txt.
                    Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.GetModelPanoramaCount());
                    // the default project keeps the file's path, which the panorama tool hashes its positions database by
                    Assert.Equal(strModel, ((AlvoZoProject)typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).ModelPath);
                }
            }
            finally
            {
                // Closing the model and clearing Project leave the engine and the shared project
                // empty for later tests, whatever the outcome.
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                client.ShutDown();
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void EveryToolGetsTheEventsOfTheModelThatTheStartRestores()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "Start-" + Guid.NewGuid().ToString("N"));
            string strModel = Path.Combine(strDir, "start.ccf");
            var client = new LicenseClientNew();
            Directory.CreateDirectory(strDir);
            File.WriteAllText(strModel, "");
            File.WriteAllText(Path.Combine(strDir, "metadata.txt"), "feature 6\n");
            try
            {
                // Closes any model left loaded, so this start has to load the one from the default
                // project.
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                // The default project that an earlier start saved at its exit holds the model.
                typeof(ProjectHelper).GetMethod("SaveAs", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new AlvoZoProject { CalleToContext = strModel, ModelPath = strModel, Region = "POLYGON((0 0,1 0,1 1,0 0))" }, PathHelper.DefaultProjectPath, new List<TemplateToolControl>(), false });
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
                // No ProcessCommandlineArgs call: the fields stay at their defaults, as for a
                // start without arguments, so the form restores the default project saved above.
                var app = new AlvoZoApplication();
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                {
                    // The objects tool's model-loaded handler subscribes to the engine's object selections: the tool was made on idle after the model had loaded.
                    var tools = (Dictionary<AlvoZoForm.ETool, TemplateToolControl>)typeof(AlvoZoForm).GetField("_dictTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Set inside the condition, on the UI thread, at the first check where both
                    // the model and the objects tool are present.
                    bool bSubscribed = false;
                    RunUntil(form, () =>
                    {
                        // Values of 0 or below from IsModelLoaded count as not loaded. TryGetValue
                        // also waits for the objects tool to have been made.
                        if (global::AlvoZo.NET.AlvoZoNET.IsModelLoaded() <= 0 || !tools.TryGetValue(AlvoZoForm.ETool.Objects, out TemplateToolControl objects))
                            return false;
                        // Scans every private static field of the EntititySelectedCallback
                        // delegate type and looks for a handler whose target is the objects tool.
                        bSubscribed = typeof(global::AlvoZo.NET.AlvoZoNET).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(global::AlvoZo.NET.EntititySelectedCallback))
                            .SelectMany(f => ((Delegate)f.GetValue(null))?.GetInvocationList() ?? new Delegate[0]).Any(d => d.Target == objects);
                        // Returns true whether or not a handler was found, so the loop ends at
                        // that first check and the result is judged once.
                        return true;
                    });
                    Assert.True(bSubscribed);
                }
            }
            finally
            {
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                client.ShutDown();
                // Deletes the default project saved above, so later starts do not restore its
                // model.
                File.Delete(PathHelper.DefaultProjectPath);
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void AToolPanelOpenAtTheExitIsOpenAtTheNextStartWithItsToolsSettings()
        {
            var client = new LicenseClientNew();
            try
            {
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
                var app = new AlvoZoApplication();
                // Each call builds a form from the same unprocessed app, so both starts get
                // default fields.
                Func<AlvoZoForm> start = () => new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs"));
                FieldInfo tools = typeof(AlvoZoForm).GetField("_dictTools", BindingFlags.Instance | BindingFlags.NonPublic);
                // The Measuring button's Tag holds its dock panel, read in the second start to
                // check its visibility.
                FieldInfo button = typeof(AlvoZoForm).GetField("_barBtnMeasuringTool", BindingFlags.Instance | BindingFlags.NonPublic);
                // The Measuring button opens its panel, the plane marker radius is set, and the form closes as File > Exit does.
                using (var form = start())
                    RunUntil(form, () =>
                    {
                        ((DevExpress.XtraBars.BarButtonItem)button.GetValue(form)).PerformClick(null);
                        // The indexer throws if the Measurement tool is not in _dictTools after
                        // the click. 0.45 is set so it can be recognised at the next start.
                        Tools.ToolScene.Settings<global::AlvoZo.XML.Tools.MeasurementSettings>(((Dictionary<AlvoZoForm.ETool, TemplateToolControl>)tools.GetValue(form))[AlvoZoForm.ETool.Measurement]).PlaneMarkerRadius = 0.45f;
                        // Returning true closes the form on this tick; the second start below
                        // expects the panel and the radius to have been kept.
                        return true;
                    });

                // The next start opens the panel from the window layout before the default project hands the tool its settings.
                using (var form = start())
                {
                    TemplateToolControl measuring = null;
                    // TryGetValue stores the tool in measuring as soon as it exists, which ends
                    // the loop.
                    RunUntil(form, () => ((Dictionary<AlvoZoForm.ETool, TemplateToolControl>)tools.GetValue(form)).TryGetValue(AlvoZoForm.ETool.Measurement, out measuring));
                    // The panel is taken from the Tag of the new form's button.
                    Assert.Equal(DevExpress.XtraBars.Docking.DockVisibility.Visible, ((DevExpress.XtraBars.Docking.DockPanel)((DevExpress.XtraBars.BarButtonItem)button.GetValue(form)).Tag).Visibility);
                    Assert.Equal(0.45f, Tools.ToolScene.Settings<global::AlvoZo.XML.Tools.MeasurementSettings>(measuring).PlaneMarkerRadius);
                }
            }
            finally
            {
                // Clears the shared project and deletes the default project and bar layout files,
                // so later starts find neither.
                typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                client.ShutDown();
                File.Delete(PathHelper.DefaultProjectPath);
                File.Delete(PathHelper.BarLayoutFilename);
            }
        }

        [Fact]
        public void EveryDockToolButtonOfTheMainFormOpensItsToolPanel()
        {
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            var client = new LicenseClientNew();
            try
            {
                // Unlicensed: the expert licence stays off, so the parts panel (which has no button) is not registered.
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);

                var app = new AlvoZoApplication();
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                {
                    // _dictToolFactories holds the tools still to be made on idle; it is read on
                    // each check.
                    FieldInfo factories = typeof(AlvoZoForm).GetField("_dictToolFactories", BindingFlags.Instance | BindingFlags.NonPublic);
                    var tools = (Dictionary<AlvoZoForm.ETool, TemplateToolControl>)typeof(AlvoZoForm).GetField("_dictTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Every private BarButtonItem field of the form, keyed by field name; only
                    // those whose Tag is a DockPanel are clicked below.
                    var buttons = typeof(AlvoZoForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(DevExpress.XtraBars.BarButtonItem)).ToDictionary(f => f.Name, f => (DevExpress.XtraBars.BarButtonItem)f.GetValue(form));
                    // For each button name, the panel's visibility and the controls it holds right
                    // after the click.
                    var opened = new Dictionary<string, (DevExpress.XtraBars.Docking.DockVisibility visibility, Control[] content)>();
                    // Once the idle creation has made every dock tool, each tool button is clicked.
                    RunUntil(form, () =>
                    {
                        // A count of 0 means the idle creation has made every tool; until then the
                        // check returns false.
                        if (((System.Collections.IDictionary)factories.GetValue(form)).Count != 0)
                            return false;
                        foreach (var button in buttons.Where(b => b.Value.Tag is DevExpress.XtraBars.Docking.DockPanel))
                        {
                            var panel = (DevExpress.XtraBars.Docking.DockPanel)button.Value.Tag;
                            button.Value.PerformClick(null);
                            // Recorded in the same tick as the click, before any later message
                            // could change the panel.
                            opened[button.Key] = (panel.Visibility, panel.ControlContainer.Controls.Cast<Control>().ToArray());
                        }
                        return true;
                    });

                    // Every button AddDockTool registers (all tools but the parts panel and the debug-only correction) opened its panel holding its own tool.
                    Assert.Equal(tools.Count, opened.Count);
                    // Each panel must be visible and hold exactly one control, one of the form's
                    // tools; the button name serves as the failure message.
                    foreach (var pair in opened)
                    {
                        Assert.True(pair.Value.visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible, pair.Key);
                        Assert.True(pair.Value.content.Length == 1 && tools.ContainsValue(pair.Value.content[0] as TemplateToolControl), pair.Key);
                    }
                    // No two panels hold the same tool: the number of distinct first controls
                    // equals the number of tools.
                    Assert.Equal(tools.Count, opened.Values.Select(v => v.content[0]).Distinct().Count());
                }
            }
            finally
            {
                project.SetValue(null, null);
                client.ShutDown();
            }
        }

        [Fact]
        public void AStartWithoutArgumentsTestsTheConnectionForTheDefaultProjectsModel()
        {
            // The private static InternetAvailable is set false before the start and expected true
            // afterwards, so the start itself must have set it.
            FieldInfo online = typeof(TemplateToolControl).GetField("InternetAvailable", BindingFlags.Static | BindingFlags.NonPublic);
            var client = new LicenseClientNew();
            try
            {
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
                online.SetValue(null, false);
                var app = new AlvoZoApplication();
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                {
                    // The default project's saved context loads its model without LoadModelAsync: without the test the map had no tiles.
                    RunUntil(form, () => true);
                    // The condition true closes the form at the first tick without an open dialog,
                    // so the flag must already be set by then.
                    Assert.True((bool)online.GetValue(null));
                }
            }
            finally
            {
                typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                client.ShutDown();
            }
        }

        [Fact]
        public void AProjectsBarLayoutIsAppliedWithoutAQuestion()
        {
            var client = new LicenseClientNew();
            try
            {
                client.InitAsync(null, "StartTest");
                typeof(AlvoZoApplication).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
                var app = new AlvoZoApplication();
                using (var form = new AlvoZoForm(Field<string>(app, "_strSolution"), Field<string>(app, "_strProject"), Field<string>(app, "_strModel"),
                    Field<GeoVector3>(app, "_vecStart"), Field<GeoVector3>(app, "_vecTarget"), Field<int>(app, "_iImage"), Field<Dictionary<string, bool>>(app, "_dicArgs")))
                using (var layout = new MemoryStream())
                using (var timer = new Timer { Interval = 200 })
                {
                    // The bar layout a project keeps (its BarStates), with a bar hidden.
                    var manager = (DevExpress.XtraBars.BarManager)typeof(AlvoZoForm).GetField("_mgrBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // The first bar is hidden, the layout saved, and the bar shown again, so only
                    // applying the stream can hide it.
                    DevExpress.XtraBars.Bar bar = manager.Bars[0];
                    bar.Visible = false;
                    manager.SaveLayoutToStream(layout);
                    bar.Visible = true;
                    // Rewinds the stream so the apply reads the layout from its start.
                    layout.Position = 0;

                    // Opening the project applies it as is; compared with the dock manager's version, it asked whether to load it.
                    string strAsked = null;
                    // Records the type name of any modal dialog and cancels it, so a question
                    // makes the null check fail instead of blocking.
                    timer.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        if (dialog != null) { strAsked = dialog.GetType().Name; dialog.DialogResult = DialogResult.Cancel; }
                    };
                    timer.Start();
                    // Called with the stream and true, by the method name exactly as the form
                    // declares it.
                    typeof(AlvoZoForm).GetMethod("CheckLayoutCompabilityAndApply", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { layout, true });

                    Assert.Null(strAsked);
                    // The bar is hidden again, so the saved layout was applied.
                    Assert.False(bar.Visible);
                }
            }
            finally
            {
                client.ShutDown();
            }
        }

        [Fact]
        public void AnExportToQgisOfASecondStartIsWrittenByTheRunningInstance()
        {
            string strExe = Path.Combine(Path.GetDirectoryName(typeof(AlvoZoApplication).Assembly.Location), "AlvoZo.Viewer.exe");
            // A unique JSON path in the temp folder, deleted in the finally block.
            string strJson = Path.Combine(Path.GetTempPath(), "Export-" + Guid.NewGuid().ToString("N") + ".json");
            // The first instance starts without arguments; only its standard error is redirected.
            using (var first = System.Diagnostics.Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                try
                {
                    // It must still run after 10 seconds, to be the running instance the second
                    // start finds.
                    Assert.False(first.WaitForExit(10000));
                    // The second start gets --export-to-qgis and the output path, each quoted.
                    using (var second = System.Diagnostics.Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\" --export-to-qgis \"" + strJson + "\"") { UseShellExecute = false }))
                    {
                        // The second process must end within 30 seconds while the first keeps
                        // running.
                        Assert.True(second.WaitForExit(30000));
                        // A start that finds no running instance writes an error and ends with -1 instead.
                        Assert.Equal(0, second.ExitCode);
                    }
                    // The running instance writes its (default) project's layers, none, when its window gets to it.
                    System.Threading.SpinWait.SpinUntil(() => File.Exists(strJson), 10000);
                    // An exact string with empty Errors and Layers arrays and no whitespace.
                    // SpinUntil returns false after 10 seconds without throwing, so a missing file
                    // makes this read throw.
                    Assert.Equal("{\"Errors\":[],\"Layers\":[]}", File.ReadAllText(strJson));
                }
                finally
                {
                    // Ends the first instance only if it is still running.
                    if (!first.HasExited)
                        first.Kill();
                    File.Delete(strJson);
                }
            }
        }
    }
}
