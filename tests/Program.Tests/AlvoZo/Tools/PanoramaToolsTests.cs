/*
 * Exercises the viewer's panorama tools, panorama correction, model explorer, single-image, import
 * and extractor tools against the AlvoZo engine. Each test gets its own temporary model folder
 * holding a three-line panoramas.txt: images 0 and 1 on route 1, image 2 on route 2. The
 * constructor initializes the engine, and Dispose closes the model, unhooks the tools from the
 * engine's static events, clears the static project and deletes the folder. Tools are internal, so
 * they are made and inspected by reflection through the Field and Call helpers imported from
 * ToolScene. UI work is driven by pumping Application.DoEvents until a condition holds or a
 * timeout passes. Static engine or program state that a test sets is put back in its finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.SingleImages;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.Formats.singleimages;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;
using static Program.Tests.AlvoZo.Tools.ToolScene;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>
    /// The panorama tools over the engine's stand-in, whose model folder holds its panoramas in
    /// panoramas.txt (index route timestamp filename x y z yaw pitch roll).
    /// </summary>
    [Collection("WinForms")]
    public class PanoramaToolsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own model folder and no
        /// files are shared between tests.
        /// </summary>
        private readonly string _strModel = Path.Combine(Path.GetTempPath(), "Model-" + Guid.NewGuid().ToString("N"));

        public PanoramaToolsTests()
        {
            // The three panoramas.txt lines give index, route, timestamp, filename, x, y, z, yaw,
            // pitch and roll. Images 0 and 1 lie on route 1 at times 100 and 101, and image 2 lies
            // on route 2 at time 102 with a yaw of 5.
            Directory.CreateDirectory(_strModel);
            File.WriteAllLines(Path.Combine(_strModel, "panoramas.txt"), new[]
            {
                "0 1 100.000 1/a.jpg 10.000000 20.000000 30.000000 0.000000 0.000000 0.000000",
                "1 1 101.000 1/b.jpg 11.000000 20.000000 30.000000 0.000000 0.000000 0.000000",
                "2 2 102.000 2/c.jpg 50.000000 60.000000 70.000000 5.000000 0.000000 0.000000"
            });
            // Initialize returns 1 on success. CloseModel then drops any model the static engine
            // still holds from an earlier test, so each test loads its own.
            Assert.Equal(1, Engine.Initialize(IntPtr.Zero, IntPtr.Zero));
            Engine.CloseModel();
        }

        public void Dispose()
        {
            // Teardown runs in this order: close the model, release tool event handlers, clear the
            // static Project, then delete the folder. Run in reverse, the engine or a tool could
            // still be using files in the folder when it is deleted.
            Engine.CloseModel();
            ReleaseTools();
            // Project is a static, non-public property shared by all tools. It is reset to null so
            // the next test starts without a project.
            typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Directory.Delete(_strModel, true);
        }

        /// <summary>The engine stand-in's own setter of the loaded model's SRID.</summary>
        [System.Runtime.InteropServices.DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        /// <summary>The panorama tool's grid rows (its one column) once the tool has bound it, after the engine wrote its positions database.</summary>
        private static List<string> GridRows(TemplateToolControl tool)
        {
            // The tool fills the grid only after the engine has written its positions database.
            // The loop pumps messages every 10 ms until DataSource is set or 10 seconds have
            // passed.
            var grid = Field<DevExpress.XtraGrid.GridControl>(tool, "_gridImages");
            for (DateTime end = DateTime.Now.AddSeconds(10); grid.DataSource == null && DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            var rows = new List<string>();
            // Each row is an XPO object. Its single column is read by the member name that the
            // resource strCameraPositions gives.
            foreach (DevExpress.Xpo.XPLiteObject row in ((System.ComponentModel.IListSource)grid.DataSource).GetList())
                rows.Add((string)row.GetMemberValue(global::AlvoZo.Properties.Resources.strCameraPositions));
            return rows;
        }

        /// <summary>The panorama tool beside the map tool, in its dock panel, keeping its data in the model's folder (not on the desktop).</summary>
        private TemplateToolControl PanoramaTool(global::AlvoZo.UI.Tools.Map.MapForm map)
        {
            // The constructor is found with public and non-public binding flags and takes the map
            // form as its only argument.
            var tool = (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Panorama.PanoramaForm"),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { map }, null);
            // The tool gets a dock panel titled "Panorama" in its private _dockPanel field, since
            // no main form docks it here.
            typeof(TemplateToolControl).GetField("_dockPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tool, new DevExpress.XtraBars.Docking.DockPanel { Text = "Panorama" });
            // With DataPath on the model folder, the tool's files, such as fotos.sqlite, land
            // where Dispose deletes them.
            Field<global::AlvoZo.XML.Tools.ToolSettings>(tool, "_settings").DataPath = _strModel;
            return tool;
        }

        /// <summary>The panorama tool reads the start's switches from the main form (none here).</summary>
        private static void SetMainForm(bool bSet)
        {
            object appForm = null;
            if (bSet)
            {
                // GetUninitializedObject makes the main form without running its constructor, so
                // no window or other startup work is created. Only the _dicArgs field is filled,
                // with an empty dictionary, so no switches are set.
                appForm = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(global::AlvoZo.UI.Forms.AlvoZoForm));
                // The form's constructor never ran, so its finalizer is suppressed and will not
                // run on an object whose fields were never set.
                GC.SuppressFinalize(appForm);
                typeof(global::AlvoZo.UI.Forms.AlvoZoForm).GetField("_dicArgs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(appForm, new Dictionary<string, bool>());
            }
            // Passing false stores null into the program's static appForm field, which undoes the
            // set.
            typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program").GetField("appForm", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, appForm);
        }

        /// <summary>The tools stay subscribed to the engine's events, as they live as long as the program: the next tests let them go.</summary>
        private static void ReleaseTools()
        {
            // A field-like static event keeps its delegate in a private static field with the
            // event's name. When no one is subscribed, or no such field exists, handlers is null
            // and the loop sees an empty list.
            foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
            {
                var handlers = typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate;
                // Only handlers whose target is a tool are removed. Any other subscribers of the
                // engine's events stay in place.
                foreach (Delegate d in handlers?.GetInvocationList() ?? new Delegate[0])
                    if (d.Target is TemplateToolControl) ev.RemoveEventHandler(null, d);
            }
        }

        /// <summary>The tool classes are internal to the program: they are made by name.</summary>
        private static TemplateToolControl Tool(string strClass)
        {
            // The true argument lets Activator use a non-public parameterless constructor.
            return (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools." + strClass), true);
        }

        private void LoadModel(string strModel)
        {
            // Wait returns false after 5 seconds, so a load that hangs fails the test instead of
            // blocking it.
            Assert.True(Engine.LoadModelAsync(strModel).Wait(5000));
        }

        [Fact]
        public void PanoramaToolShowsThePanoramaOfTheMetadataThatTheEngineStepsTo()
        {
            // The main form is set and the project is given both a model path and a file before
            // the tool loads, since the tool reads both.
            SetMainForm(true);
            typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new AlvoZoProject { ModelPath = _strModel, Filename = Path.Combine(_strModel, "project.xml") });
            // A nonzero SRID on the loaded model is set before the engine writes the positions
            // database. The finally block sets it back to 0.
            SetModelSrid(25832);
            try
            {
                using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
                using (var tool = PanoramaTool(map))
                {
                    tool.Load();
                    LoadModel(_strModel);
                    // This starts on image 0 of the first list, so the next step lands on image 1
                    // (1/b.jpg).
                    Engine.SetCurrentPanoramaImageIndex(0, 0);

                    // the engine steps to the next image of panoramas.txt and the tool shows it
                    Assert.Equal(1, Engine.GoNextPanoramaImage());
                    // Five passes of the message loop let the tool handle the engine's step event
                    // before its text boxes are read.
                    for (int i = 0; i < 5; i++) Application.DoEvents();
                    Assert.Equal("1", Field<DevExpress.XtraEditors.TextEdit>(tool, "_textIndex").Text);
                    Assert.Equal("1/b.jpg", Field<DevExpress.XtraEditors.TextEdit>(tool, "_textFilename").Text);
                    // The timestamp 101 is shown as 101 seconds after 1970-01-01, formatted with
                    // the invariant culture.
                    Assert.Equal(new DateTime(1970, 1, 1).AddSeconds(101).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                 Field<DevExpress.XtraEditors.TextEdit>(tool, "_textTimestamp").Text);

                    // the grid lists the images of the positions database that the engine wrote, one row an image
                    Assert.Equal(new[] { "0;1;100.0;1/a.jpg", "1;1;101.0;1/b.jpg", "2;2;102.0;2/c.jpg" }, GridRows(tool).ConvertAll(r => r.Substring(0, r.IndexOf(".jpg") + 4)));
                    Assert.True(File.Exists(Path.Combine(_strModel, "fotos.sqlite")));
                    // its columns show each image's index, time, route and file, and its focus follows the engine's step
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvImages");
                    // Row 2 holds image 2/c.jpg. Its columns display, in order, index 2, time
                    // 102.0, route 2 and the file.
                    Assert.Equal(new[] { "2", "102.0", "2", "2/c.jpg" }, view.Columns.Select(c => view.GetRowCellDisplayText(2, c)).ToArray());
                    Assert.Equal(1, Engine.GoNextPanoramaImage());
                    for (int i = 0; i < 5; i++) Application.DoEvents();
                    // The second step moves the engine from image 1 to image 2, and the grid's
                    // focus follows to row handle 2.
                    Assert.Equal(2, view.FocusedRowHandle);
                }
            }
            finally
            {
                // This undoes the static settings made at the start of the test, so they do not
                // leak into other tests that share the engine and program statics.
                SetModelSrid(0);
                ReleaseTools();
                SetMainForm(false);
            }
        }

        [Fact]
        public void ThePanoramaListsSourceOverItsQueryHasEachColumnOnceAndReadsItUnderItsOwnName()
        {
            // the list's query, as the tool makes it (one column of the images' fields joined, over a view), with a
            // second column whose name has an umlaut
            string strDb = Path.Combine(_strModel, "fotos.sqlite");
            using (var conn = global::Shared.Sqlite.Utils.SqliteHelper.GetSqliteConnection(new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = strDb }.ConnectionString, true))
            {
                using (var cmd = conn.CreateCommand())
                {
                    // Inserting one fotos row with an auto-numbered id gives the query exactly one
                    // row to return.
                    cmd.CommandText = "CREATE TABLE fotos (idfotos INTEGER PRIMARY KEY, filename TEXT); INSERT INTO fotos (filename) VALUES ('1/a.jpg')";
                    cmd.ExecuteNonQuery();
                }
                // The query names its joined column 'Positions' and its second column 'Bildgröße',
                // a name with an umlaut. This checks that the source reads a non-ASCII column name
                // under that name.
                var source = global::AlvoZo.Utils.SqliteDataBindingHelper.CreateAsyncServerModeQuerySource(conn, "fotos", "select group_concat(idfotos||';'||filename) AS 'Positions', filename AS 'Bildgröße' from fotos group by idfotos");
                // Positions must appear exactly once among the source's members, not once for each
                // place it is used in the query.
                Assert.Single(source.ObjectClassInfo.Members, m => m.Name == "Positions");
                var row = (DevExpress.Xpo.XPLiteObject)((System.ComponentModel.IListSource)source).GetList()[0];
                // The last member is the umlaut column. Reading it by its own name must give the
                // filename.
                Assert.Equal("1/a.jpg", row.GetMemberValue(source.ObjectClassInfo.Members.Last().Name));
            }
            // Pooled SQLite connections can keep fotos.sqlite open after the using ends. Clearing
            // the pools releases the file before Dispose deletes the folder.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        }

        [Fact]
        public void TheDefaultProjectsPositionsDatabaseIsWrittenByTheEngineIntoTheViewersTempFolder()
        {
            // the panorama tool's path for the default project, its folder made as the tool makes it; the engine takes the path as it stands
            string strFile = Guid.NewGuid().ToString("N") + "_fotos.sqlite";
            // GetTempFilename builds the path for the viewer's default temp folder and a unique
            // file name.
            string strPath = global::AlvoZo.Utils.PathHelper.GetTempFilename(global::AlvoZo.Utils.PathHelper.DEFAULT_TEMP_DIR_NAME, strFile);
            // This is the folder the file is expected in: the temp path, then the entry assembly's
            // title, then DEFAULT_TEMP_DIR_NAME.
            string strFolder = Path.Combine(Path.GetTempPath(), global::Shared.Assembly.Paths.GetAssemblyTitle(Assembly.GetEntryAssembly()), global::AlvoZo.Utils.PathHelper.DEFAULT_TEMP_DIR_NAME);
            // The folder is created here because the engine writes to the path as given.
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            SetModelSrid(25832);
            LoadModel(_strModel);
            try
            {
                Assert.Equal(1, Engine.SavePanoramaMetadataToSpatialDb(strPath, 0));
                // The check uses the separately built folder, which proves that strPath points
                // into the viewer's temp folder.
                Assert.True(File.Exists(Path.Combine(strFolder, strFile)));
            }
            finally
            {
                SetModelSrid(0);
                // The file sits outside the model folder, so Dispose would not remove it and it is
                // deleted here.
                File.Delete(strPath);
            }
        }

        [Fact]
        public void RouteOffsetsSetInTheCorrectionToolAreSavedBackToTheMetadata()
        {
            // The correction form is made by name with its non-public constructor.
            using (TemplateToolControl tool = Tool("PanoramaCorrection.PanoramaCorrectionForm"))
            {
                tool.Load();
                LoadModel(_strModel);

                // the tool lists the model's routes from the engine's metadata, and a route's images
                ListBox routes = Field<ListBox>(tool, "_lbRoutes");
                // The route list is built from the engine's metadata, giving routes 1 and 2 in
                // file order.
                Assert.Equal(new[] { "1", "2" }, new[] { routes.Items[0].ToString(), routes.Items[1].ToString() });
                routes.SelectedIndex = 0;
                // Selecting route 1 lists its two images, a.jpg and b.jpg.
                Assert.Equal(2, Field<ListBox>(tool, "_lbImages").Items.Count);

                // A Z offset of 1.5 and a yaw offset of 10 are set on the tool's controls. They
                // have reached the engine by the time the tool is disposed and the metadata is
                // saved below.
                Field<NumericUpDown>(tool, "_udZ").Value = 1.5m;
                Field<NumericUpDown>(tool, "_udYaw").Value = 10m;
            }

            string strMetadata = Path.Combine(_strModel, "panoramas.txt");
            Assert.Equal(1, Engine.SavePanoramaMetadata(strMetadata));
            string[] lines = File.ReadAllLines(strMetadata);
            // Route 1's images gain the offsets: z goes from 30 to 31.5 and yaw from 0 to 10.
            // Their x and y are unchanged.
            Assert.Equal("0 1 100.000 1/a.jpg 10.000000 20.000000 31.500000 10.000000 0.000000 0.000000", lines[0]);
            Assert.Equal("1 1 101.000 1/b.jpg 11.000000 20.000000 31.500000 10.000000 0.000000 0.000000", lines[1]);
            // the other route keeps its values
            Assert.Equal("2 2 102.000 2/c.jpg 50.000000 60.000000 70.000000 5.000000 0.000000 0.000000", lines[2]);
            // The engine is static, so route 1's offsets are set back to zero and later loads of
            // this model are not shifted.
            Engine.SetPanoramaRouteOffsets(1, 0, 0, 0, 0, 0, 0);
        }

        [Fact]
        public void TheCorrectionToolsRoutesAreReadBackFromTheFileTheEngineWroteIntoTheGlobalTempFolder()
        {
            // the correction tool's temp file, named as the tool names it; the engine takes the path as it stands
            string strFile = Guid.NewGuid().ToString("N") + ".tmp";
            // GlobalTempPath is the correction tool's temp folder. The check below expects it to
            // be the Temp folder under the common application data folder.
            string strPath = Path.Combine(global::AlvoZo.Utils.PathHelper.GlobalTempPath, strFile);
            LoadModel(_strModel);
            try
            {
                // SavePanoramaMetadataToText returns 1 on success.
                Assert.Equal(1, Engine.SavePanoramaMetadataToText(strPath));
                Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Temp", strFile)));
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void TheModelExplorerListsTheModelsPartsActiveAndAClickOnOneMakesItInactive()
        {
            // This project has a model path but no file, which is enough for the explorer.
            typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new AlvoZoProject { ModelPath = _strModel });
            // the explorer asks the (unlicensed) licence client whether to show a part's segments
            PropertyInfo licence = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic);
            // A licence client is set up without a licence, because the explorer asks it whether
            // to show a part's segments. It is shut down and cleared in finally.
            var client = new Shared.LicenseClient.Client.LicenseClientNew();
            client.Init(null, "ModelExplorerTest");
            licence.SetValue(null, client);
            try
            {
                using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
                using (var explorer = (TemplateToolControl)Activator.CreateInstance(typeof(global::AlvoZo.UI.Tools.ModelExplorer.ModelExplorerForm), map))
                {
                    explorer.Load();
                    LoadModel(_strModel);

                    // the parts are the model's routes 0 (no images), 1 and 2, each shown active as the engine has it
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(explorer, "_gvModel");
                    var active = Field<DevExpress.XtraGrid.Columns.GridColumn>(explorer, "_colActive");
                    // The explorer shows routes 0, 1 and 2 as rows. Route 0 has no images in
                    // panoramas.txt but is still listed.
                    Assert.Equal(3, view.RowCount);
                    Assert.Equal(true, view.GetRowCellValue(1, active));

                    // a click on route 1's Active cell makes that part inactive, in the list and in the engine
                    var table = Field<DevExpress.XtraGrid.GridControl>(explorer, "_gridModel").Controls.OfType<DataGridView>().Single();
                    int iColumn = table.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == active).Index;
                    // OnCellMouseClick is non-public, so the left click at (5, 5) in row 1 of the
                    // Active column is delivered by reflection.
                    typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(view, new object[] { table, new DataGridViewCellMouseEventArgs(iColumn, 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                    Assert.Equal(false, view.GetRowCellValue(1, active));
                    // IsPanoramaVariantActive returns 0 for route 1, which shows the click reached
                    // the engine and not just the grid.
                    Assert.Equal(0, Engine.IsPanoramaVariantActive(1));
                    // The model is closed while the explorer still exists, before the using blocks
                    // dispose it.
                    Engine.CloseModel();
                }
            }
            finally
            {
                client.ShutDown();
                licence.SetValue(null, null);
            }
        }

        /// <summary>The single-image metadata of the model (singleimages/ beside the model file) given; the tool made and the model loaded.</summary>
        private SingleImagesFormNew LoadSingleImages(Action<string> writeMetadata)
        {
            // An empty model.ccf stands as the model file. The single-image folder is looked up
            // beside it.
            string strModelFile = Path.Combine(_strModel, "model.ccf");
            File.WriteAllText(strModelFile, "");
            Directory.CreateDirectory(Path.Combine(_strModel, SingleImagesMetaData.strExportFolderName));
            // The callback writes projectPhoto.dat itself, so a test can supply valid or invalid
            // metadata.
            writeMetadata(Path.Combine(_strModel, SingleImagesMetaData.strExportFolderName, "projectPhoto.dat"));
            // a saved project has its file: the tool keeps its docking layout beside it when its handle goes
            typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new AlvoZoProject { ModelPath = strModelFile, Filename = Path.Combine(_strModel, "project.xml") });

            // The tool is made and loaded before the model loads, so it reacts to the engine's
            // load.
            var tool = new SingleImagesFormNew();
            tool.Load();
            LoadModel(strModelFile);
            return tool;
        }

        [Fact]
        public void SingleImagesOfTheModelAreListedForTheirPanorama()
        {
            using (SingleImagesFormNew tool = LoadSingleImages(strFile =>
            {
                var meta = new SingleImagesMetaData();
                // Two images of panorama 1 (front and rear) and one of panorama 2 are written.
                // Panorama 0 gets none.
                meta.Images.Add(new SingleImage { Name = "front/1.jpg", Sensor = "front", RouteNr = 1, PanoramaIndex = new[] { 1 }, Timestamp = DateTime.Now, Orientations = new float[0] });
                meta.Images.Add(new SingleImage { Name = "rear/1.jpg", Sensor = "rear", RouteNr = 1, PanoramaIndex = new[] { 1 }, Timestamp = DateTime.Now, Orientations = new float[0] });
                meta.Images.Add(new SingleImage { Name = "front/2.jpg", Sensor = "front", RouteNr = 2, PanoramaIndex = new[] { 2 }, Timestamp = DateTime.Now, Orientations = new float[0] });
                meta.Save(strFile);
            }))
            {
                Assert.True(tool.Enabled);
                // The tool groups images by panorama index into _dicSingleImages. Panorama 0 has
                // no images, so it gets no key at all rather than an empty list.
                var images = Field<Dictionary<int, List<SingleImage>>>(tool, "_dicSingleImages");
                Assert.Equal(new[] { "front/1.jpg", "rear/1.jpg" }, images[1].ConvertAll(i => i.Name));
                Assert.Equal(new[] { "front/2.jpg" }, images[2].ConvertAll(i => i.Name));
                Assert.False(images.ContainsKey(0));
            }
        }

        [Fact]
        public void ASingleImageTabLetsItsImageGoWhenItsCameraHasNoneForTheNextPanorama()
        {
            using (var tool = new SingleImagesFormNew())
            using (var tab = new SingleImages(tool))
            using (var rear = new Bitmap(64, 48))
            using (var front = new Bitmap(64, 48))
            {
                // Both cameras are offered, with "rear" selected, so the tab shows the rear image
                // of a batch.
                tab.UpdateCombobox(new List<string> { "front", "rear" }, "rear");
                tab.UpdateImage(new Dictionary<string, (string, Image)> { ["front"] = ("front/1.jpg", front), ["rear"] = ("rear/1.jpg", rear) });
                // SourceImage is the very bitmap passed in for the selected camera.
                Assert.Same(rear, tab.SourceImage);

                // the next panorama has a front image only, and the tool disposes the batch before
                tab.UpdateImage(new Dictionary<string, (string, Image)> { ["front"] = ("front/2.jpg", front) });
                // The new batch has no rear entry, so the tab drops its reference to the earlier
                // rear image instead of keeping a disposed bitmap.
                Assert.Null(tab.SourceImage);
            }
        }

        [Fact]
        public void SingleImagesMetadataThatDoesntLoadLeavesTheToolLocked()
        {
            using (SingleImagesFormNew tool = LoadSingleImages(strFile => File.WriteAllText(strFile, "IMGPOS1.0 this is no metadata")))
            {
                // A metadata file that fails to load leaves the tool disabled and its _metadata
                // field null.
                Assert.False(tool.Enabled);
                Assert.Null(Field<SingleImagesMetaData>(tool, "_metadata"));
            }
        }

        [Fact]
        public void OwnEquirectangularImageIsImportedIntoTheProjectsExtraPanoramas()
        {
            // a 2:1 image and the import's metadata file (filename;x;y;z) beside it
            using (var bmp = new Bitmap(256, 128))
                bmp.Save(Path.Combine(_strModel, "own.jpg"), ImageFormat.Jpeg);
            string strMeta = Path.Combine(_strModel, "own.txt");
            // The import file has one line, own.jpg;10.5;20.5;3, giving filename and x, y, z
            // separated by semicolons.
            File.WriteAllText(strMeta, "own.jpg;10.5;20.5;3\n");
            typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new AlvoZoProject { ModelPath = _strModel, Filename = Path.Combine(_strModel, "project.xml") });

            // the tool opens the project's extra-panorama database, and the import button's dialog fills it
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var tool = PanoramaTool(map))
            {
                // InitializeExtraDatabase is non-public. Called with true, it opens the project's
                // extra-panorama database in _connExtraPanoramas.
                tool.GetType().GetMethod("InitializeExtraDatabase", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, new object[] { true });
                var conn = Field<System.Data.Common.DbConnection>(tool, "_connExtraPanoramas");
                string strData = Path.Combine(_strModel, "panorama_extra");
                // The dialog receives the metadata file, the open connection and the data folder,
                // and starts the import when shown.
                using (var dlg = new global::AlvoZo.UI.Tools.Panorama.ImportPanoramaForm(strMeta, conn, strData))
                {
                    dlg.Show();
                    DateTime end = DateTime.Now.AddSeconds(30);
                    var memo = Field<DevExpress.XtraEditors.MemoEdit>(dlg, "_memoLog");
                    // The import's progress appears in the dialog's log. The loop pumps messages
                    // until the log holds the success text or 30 seconds have passed.
                    while (!memo.Text.Contains(global::AlvoZo.Properties.Resources.strSuccess) && DateTime.Now < end)
                        Application.DoEvents();
                    Assert.Contains(global::AlvoZo.Properties.Resources.strSuccess, memo.Text);
                }

                using (var comm = conn.CreateCommand())
                {
                    // X, Y and Z read the coordinates from the geometry column. The ID read here
                    // also names the image's tile folder.
                    comm.CommandText = "select ID, caption, X(geometry), Y(geometry), Z(geometry) from panoramas_extra";
                    using (var reader = comm.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        // The caption is the file name without its extension.
                        Assert.Equal("own", reader.GetString(1));
                        Assert.Equal(new[] { 10.5, 20.5, 3.0 }, new[] { reader.GetDouble(2), reader.GetDouble(3), reader.GetDouble(4) });
                        // its preview and its tiles in the folder of its id
                        Assert.True(File.Exists(Path.Combine(strData, "1_1.jpg")));
                        // The tiles go in a folder named after the data folder plus "_" and the
                        // row's id.
                        Assert.NotEmpty(Directory.GetFiles(strData + "_" + reader.GetInt32(0), "*", SearchOption.AllDirectories));
                        // One metadata line gives exactly one imported row.
                        Assert.False(reader.Read());
                    }
                }
            }
        }

        [Fact]
        public void ConcealmentSavedWithTheProjectHidesItsPanoramasAgainWhenRestored()
        {
            string strProject = Path.Combine(_strModel, "project.p3dp");
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            // SaveAs and Restore are non-public static methods of ProjectHelper, called by
            // reflection.
            MethodInfo helper = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Utils.ProjectHelper").GetMethod("SaveAs", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new AlvoZoProject { ModelPath = _strModel, Filename = strProject });
            SetModelSrid(25832);
            SetMainForm(true);
            // the explorer asks the (unlicensed) licence client whether to show a part's segments
            PropertyInfo licence = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic);
            var client = new Shared.LicenseClient.Client.LicenseClientNew();
            client.Init(null, "ConcealmentTest");
            licence.SetValue(null, client);
            try
            {
                // Run 0 builds a concealment and saves the project. Run 1 makes fresh tools,
                // restores the saved project into them and checks the result.
                for (int iRun = 0; iRun < 2; iRun++)
                {
                    // the model explorer beside the panorama tool, as the main form registers them
                    using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
                    using (var panorama = PanoramaTool(map))
                    using (var explorer = (TemplateToolControl)Activator.CreateInstance(typeof(global::AlvoZo.UI.Tools.ModelExplorer.ModelExplorerForm), map))
                    {
                        // The panorama tool is registered with the explorer the way the main form
                        // does it, before either tool loads.
                        explorer.GetType().GetMethod("RegisterPanoramaTool", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(explorer, new object[] { panorama });
                        var tools = new List<TemplateToolControl> { panorama, explorer };
                        if (iRun == 1)
                            project.SetValue(null, typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Utils.ProjectHelper").GetMethod("Restore", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, strProject, tools }));
                        panorama.Load();
                        explorer.Load();
                        LoadModel(_strModel);
                        // the panorama tool has the engine's positions database (written on another thread the first time)
                        GridRows(panorama);
                        if (iRun == 0)
                        {
                            // route 1, a part of the model, with its image 1 concealed; the project saved
                            var part = new ModelExplorerSettings.VariantWrapper("1", "1");
                            part.PanoramaVariants.Add(1);
                            // The range runs from image 1 at time 100.998 to image 1 at time
                            // 101.002. It brackets only image 1, whose timestamp is 101.
                            part.Concealments.Add(new ModelExplorerSettings.Concealment(1, 100.998f, 1, 101.002f));
                            Field<ModelExplorerSettings>(explorer, "_settings").Variants.Add(part);
                            // The project is saved with both tools. The trailing false is passed
                            // to SaveAs as it stands.
                            helper.Invoke(null, new object[] { project.GetValue(null), strProject, tools, false });
                        }
                        else
                        {
                            // restored, the range hides its image in the positions database (the map shows Visible<>0)
                            using (var comm = Field<System.Data.Common.DbConnection>(panorama, "_connPanoramas").CreateCommand())
                            {
                                comm.CommandText = "select group_concat(IdFotos || ':' || Visible) from fotos";
                                // Each fotos row reads as id:Visible. Only image 1 has Visible set
                                // to 0, so the result is "0:1,1:0,2:1".
                                Assert.Equal("0:1,1:0,2:1", comm.ExecuteScalar());
                            }
                            // and the tool's list leaves it out
                            Assert.Equal(2, GridRows(panorama).Count);
                        }
                        // The model is closed inside the using blocks, so each run loads it
                        // afresh.
                        Engine.CloseModel();
                    }
                    // Each run creates new tools, so the engine handlers of the disposed tools are
                    // removed before the next run.
                    ReleaseTools();
                }
            }
            finally
            {
                client.ShutDown();
                licence.SetValue(null, null);
                ReleaseTools();
                SetMainForm(false);
                SetModelSrid(0);
            }
        }

        [Fact]
        public void AConcealmentRunningIntoAnotherIsJoinedWithIt()
        {
            var part = new ModelExplorerSettings.VariantWrapper("1", "1");
            // The existing concealment covers images 5 to 8 at times 105 to 108.
            part.Concealments.Add(new ModelExplorerSettings.Concealment(5, 105f, 8, 108f));
            using (var form = new global::AlvoZo.UI.Tools.ModelExplorer.ConcealmentConfigurationForm(part, null))
            {
                // the images 3 to 6 picked: they run into the range 5 to 8, which takes them in
                Field<DevExpress.XtraEditors.SpinEdit>(form, "_spinEnd").Value = 6;
                Field<DevExpress.XtraEditors.SpinEdit>(form, "_spinStart").Value = 3;
                // Call invokes the form's non-public OK handler with a null sender, as a click
                // would.
                Call(form, "OnOkBtnClick", null, EventArgs.Empty);
                var range = part.Concealments.Single();
                // The new range 3 to 6 overlaps 5 to 8. The two are joined into one range, 3 to 8,
                // so a single concealment remains.
                Assert.Equal(new[] { 3, 8 }, new[] { range.StartIndex, range.EndIndex });
            }
        }

        private static string Run(string strProgram, string strArguments)
        {
            var info = new System.Diagnostics.ProcessStartInfo(strProgram, strArguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(info))
            {
                // Standard output and standard error are read asynchronously while the process
                // runs, so neither pipe can fill and stall it.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                // The process gets up to 2 minutes and is killed after that.
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                }
                // A nonzero exit code fails the test, with the process's output and error text as
                // the message.
                Assert.True(process.ExitCode == 0, output.Result + error.Result);
                return output.Result.Trim();
            }
        }

        [Fact]
        public void AreaInViewIsExtractedIntoARectifiedJpegThroughNona()
        {
            // a 720 x 360 panorama: green within 60 degrees of the middle column, red elsewhere
            Directory.CreateDirectory(Path.Combine(_strModel, "1"));
            using (var bmp = new Bitmap(720, 360))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                    // The lime strip covers columns 300 to 419, 120 pixels wide. At 2 pixels per
                    // degree across the 720 columns, that is 60 degrees centred on column 360.
                    g.FillRectangle(Brushes.Lime, 300, 0, 120, 360);
                }
                bmp.Save(Path.Combine(_strModel, "1", "a.jpg"), ImageFormat.Jpeg);
            }
            string strJpeg = Path.Combine(_strModel, "extracted.jpg");

            // The extractor looks for a shipped Nona beside the entry program, which the test host's domain
            // lacks: it runs in a small program beside AlvoZo.Viewer.exe, compiled by the test. The camera looks at
            // the middle of the panorama with a field of view of 45 degrees; the export runs on a worker
            // thread, as the tool starts it, and reports back in a message box.
            string strDir = Path.GetDirectoryName(typeof(TemplateToolControl).Assembly.Location);
            string strName = "PanoramaExtractor-" + Guid.NewGuid().ToString("N");
            string strSource = Path.Combine(_strModel, strName + ".cs");
            string strExe = Path.Combine(strDir, strName + ".exe");
            // The helper loads the model given as its first argument, sets panorama image 0 and
            // the camera direction, and starts the tool's ProcessingMethod on a thread with the
            // output path and false. A 200 ms timer watches for the message box, records its
            // title, closes it and prints the title.
            File.WriteAllText(strSource, @"
using System; using System.Linq; using System.Threading; using System.Windows.Forms;
using AlvoZo.NET; using AlvoZo.UI.Tools; using Shared.UI.Forms;
class P {
  [STAThread] static void Main(string[] a) {
    AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
    AlvoZoNET.LoadModelAsync(a[0]).Wait(5000);
    AlvoZoNET.SetCurrentPanoramaImageIndex(0, 0);
    AlvoZoNET.SetCameraDirection(0, 1, 0, 0);
    var tool = (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType(""AlvoZo.UI.Tools.PanoramaExtractor.PanoramaExtractorForm""), true);
    tool.Load();
    string title = null;
    var timer = new System.Windows.Forms.Timer { Interval = 200 };
    timer.Tick += (s, e) => { Form box = Application.OpenForms.OfType<TemplateMessageBox>().FirstOrDefault(); if (box != null) { timer.Stop(); title = box.Text; box.Close(); } };
    timer.Start();
    new Thread((ParameterizedThreadStart)Delegate.CreateDelegate(typeof(ParameterizedThreadStart), tool, ""ProcessingMethod"")).Start(new object[] { a[1], false });
    DateTime end = DateTime.Now.AddSeconds(60);
    while (title == null && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
    Console.Write(title);
    AlvoZoNET.CloseModel();
  } }");
            try
            {
                // The program is compiled with mcs, referencing Windows Forms, System.Core and the
                // viewer's assemblies.
                Run("mcs", "-r:System.Windows.Forms -r:System.Core -r:\"" + Path.Combine(strDir, "AlvoZo.Viewer.exe") + "\" -r:\"" + Path.Combine(strDir, "AlvoZo.NET.dll") + "\" -r:\"" + Path.Combine(strDir, "Shared.UI.dll") + "\" -r:\"" + Path.Combine(strDir, "DevExpress.dll") + "\" -out:\"" + strExe + "\" \"" + strSource + "\"");
                // The helper prints the title of the message box it closed. That title must be the
                // success text.
                Assert.Equal(global::AlvoZo.Properties.Resources.strSuccess, Run("mono", "\"" + strExe + "\" \"" + _strModel + "\" \"" + strJpeg + "\""));
            }
            finally
            {
                // The executable sits in the viewer's folder, outside the model folder, so it is
                // deleted here. The source file goes with the model folder in Dispose.
                File.Delete(strExe);
            }

            using (var img = new Bitmap(strJpeg))
            {
                // 45 of 360 degrees of a 720 pixels wide panorama
                Assert.Equal(90, img.Width);
                // The centre pixel must be mostly green. The loose bounds (green over 200, red
                // under 80) allow for JPEG compression.
                Color middle = img.GetPixel(img.Width / 2, img.Height / 2);
                Assert.True(middle.G > 200 && middle.R < 80, middle.ToString());
            }
        }
    }
}
