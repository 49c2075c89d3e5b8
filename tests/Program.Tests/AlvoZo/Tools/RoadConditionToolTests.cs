/*
 * Exercises the road-condition tool end to end: rating parts with the AP 9 computation, importing
 * a street layer into a workspace, logging in, driving the wizards, highlighting parts, theming
 * map layers and exporting to shapefiles. The tool, its dialogs and its wizards are reached
 * through reflection on their private fields, properties and methods, because the tests act as the
 * UI would. Dialogs that open modal message boxes are run while a WinForms timer closes those
 * boxes or confirms them, so a test fails instead of blocking. Each test that builds a tool
 * removes the tool's handlers from the engine's static events in a finally block. This keeps later
 * tests in the same collection from calling into a disposed tool.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.UI.Tools.Address;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.RoadCondition;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML.Tools;
using Program.Tests.SharedSqlite;
using Shared.Sqlite.Utils;
using Xunit;
using EsriShapefile = NetTopologySuite.IO.Esri.Shapefile;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>
    /// The road-condition tool: a part rated by the wizards' AP 9 computation (AP9Parameter) and the
    /// workspace's parts exported to a shapefile with their ratings (ConditionColumnsProvider over
    /// Spatialite2Shp, as RoadConditionDataManager.SaveConditionShape does).
    /// </summary>
    [Collection("WinForms")]
    public class RoadConditionToolTests
    {
        /// <summary>
        /// Lets reflection reach the private and public instance members of the tool, dialogs and
        /// wizards. It also lets Activator reach the non-public constructor of RoadConditionForm.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>The engine stand-in's own setter of the loaded model's SRID (the .prj follows it).</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        /// <summary>
        /// Rates an asphalt part as the asphalt wizard does: AUN as given, the other values from
        /// their damage shares (%).
        /// </summary>
        private static StreetPart RateAsphaltPart(int iPkUid, double dAUN, double dSPT, double dRIS, double dFLI, double dOBS)
        {
            var part = new StreetPart(iPkUid) { Name = "part " + iPkUid, Status = StreetPartWorkingStatus.DONE };
            // The later assertions read these values back through part.Condition, so c is the
            // part's own condition object, not a detached copy.
            Condition c = part.Condition;
            c.ZWAUN = dAUN;
            c.ZWSPT_percent = dSPT;
            // Each value is computed from its share by the same AP9Parameter function the wizard
            // uses, so the share and its value always agree; for example, 12 % SPT gives 2.5.
            c.ZWSPT = AP9Parameter.calculateZWSPT(dSPT);
            c.ZWRIS_percent = dRIS;
            c.ZWRIS = AP9Parameter.calculateZWRIS(dRIS);
            c.ZWFLI_percent = dFLI;
            c.ZWFLI = AP9Parameter.calculateZWFLI(dFLI);
            c.ZWOBS_percent = dOBS;
            c.ZWOBS = AP9Parameter.calculateZWOBS(dOBS);
            return part;
        }

        /// <summary>A workspace database with a section's parts as lines (SpatiaLite), as the tool keeps them.</summary>
        private static DbConnection CreateWorkspace(SqliteTestDb file, int iParts)
        {
            // The caller owns the returned connection and must dispose it.
            DbConnection conn = SqliteHelper.GetSqliteConnection(file.ConnectionString, true);
            // The SpatiaLite metadata has to exist before AddGeometryColumn can register the
            // Geometry column in the next command.
            SqliteHelper.InitializeSpatialiteDb(conn);
            using (DbCommand cmd = conn.CreateCommand())
            {
                // The Geometry column gets SRID 25832, the same SRID the inserts below pass to
                // GeomFromText.
                cmd.CommandText = "CREATE TABLE parts (PK_UID INTEGER PRIMARY KEY, Section TEXT, StreetName TEXT);" +
                                  "SELECT AddGeometryColumn('parts', 'Geometry', 25832, 'LINESTRING', 'XY');";
                cmd.ExecuteNonQuery();
            }
            // The ids run from 1 to iParts, so they match the keys the tests use in their part
            // dictionaries.
            for (int i = 1; i <= iParts; i++)
            {
                using (DbCommand cmd = conn.CreateCommand())
                {
                    // Every part goes into section 'A1' of 'Main Street'.
                    cmd.CommandText = "INSERT INTO parts VALUES (@id, 'A1', 'Main Street', GeomFromText(@wkt, 25832))";
                    SqliteHelper.AddParameter(cmd, "@id", i);
                    SqliteHelper.AddParameter(cmd, "@wkt", "LINESTRING(" + (i * 100) + " 0, " + (i * 100 + 100) + " 0)");
                    cmd.ExecuteNonQuery();
                }
            }
            return conn;
        }

        /// <summary>
        /// One section's two street parts, imported by the new-workspace dialog (ogr2ogr) and taken
        /// into the tool's settings as its new-rating button takes the dialog's layers; the parts
        /// lie in the given section, and the street name is taken from the given column.
        /// </summary>
        private static RoadConditionSettings ImportStreetsLayer(SqliteTestDb file, RoadConditionForm tool, string strSection = "A1", string strStreetNameColumn = "NAME")
        {
            // Both features share the KEY S1, the street name and the section, so the import forms
            // one section with two parts; only their colours differ.
            string strSource = Path.Combine(file.Directory, "streets.geojson");
            File.WriteAllText(strSource, "{\"type\":\"FeatureCollection\",\"features\":[" +
                "{\"type\":\"Feature\",\"properties\":{\"KEY\":\"S1\",\"NAME\":\"Main Street\",\"SECTION\":\"" + strSection + "\",\"COLOR\":\"#FF0000\",\"REMARK\":\"\"},\"geometry\":{\"type\":\"LineString\",\"coordinates\":[[9.0,48.0],[9.001,48.0]]}}," +
                "{\"type\":\"Feature\",\"properties\":{\"KEY\":\"S1\",\"NAME\":\"Main Street\",\"SECTION\":\"" + strSection + "\",\"COLOR\":\"#00FF00\",\"REMARK\":\"\"},\"geometry\":{\"type\":\"LineString\",\"coordinates\":[[9.001,48.0],[9.002,48.0]]}}]}");
            // This is the tool's own settings object, so the layer added at the end becomes
            // visible to the tool's data manager.
            var config = (RoadConditionSettings)typeof(RoadConditionForm).GetProperty("SettingsRoadCondition", Members).GetValue(tool);
            using (var form = new NewConditionDbLayerForm(file.Directory, tool))
            {
                Type type = typeof(NewConditionDbLayerForm);
                ((Control)type.GetField("_textSource", Members).GetValue(form)).Text = strSource;
                ((Control)type.GetField("_textName", Members).GetValue(form)).Text = "streets";
                // The source path and layer name must be in the text boxes before ImportSource
                // reads them; the column combos are set after it runs.
                type.GetMethod("ImportSource", Members).Invoke(form, null);
                // The combos map the GeoJSON properties KEY, the chosen name column, SECTION and
                // COLOR; REMARK is left unmapped.
                foreach (var combo in new[] { ("_comboStreetKey", "KEY"), ("_comboStreetName", strStreetNameColumn), ("_comboSection", "SECTION"), ("_comboColor", "COLOR") })
                    ((Control)type.GetField(combo.Item1, Members).GetValue(form)).Text = combo.Item2;
                // A WinForms timer still ticks while a modal message box pumps messages on the UI
                // thread, so its handler can close a box that the OK click opens.
                using (var timer = new Timer { Interval = 200 })
                {
                    // an error's message box is closed, so a failing import fails the test instead of waiting
                    timer.Tick += (s, e) => Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault()?.Close();
                    timer.Start();
                    // The sender is null because the handler is invoked directly rather than
                    // through a real click.
                    type.GetMethod("OnOkBtnClick", Members).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                // A DialogResult of OK is the sign that the import succeeded; if the import failed
                // and the box was closed, the result differs and the test stops here.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Single throws unless the dialog imported exactly one layer.
                config.Layers.Add(form.ImportedLayers.Single());
            }
            return config;
        }

        /// <summary>
        /// The imported workspace set on the tool's data manager as its login does, with a mandatory
        /// REMARK field left empty; returns the first part as the parts list hands it to a wizard.
        /// </summary>
        private static StreetPartBinding CreateWorkspaceForAWizard(SqliteTestDb file, RoadConditionForm tool)
        {
            RoadConditionSettings config = ImportStreetsLayer(file, tool);
            // The workspace path is the test database's directory, so the data manager finds the
            // imported layer there.
            config.PathWorkspace = file.Directory;
            // An empty mandatory REMARK is what makes the note wizard ask for a value when it is
            // left.
            config.Layers[0].Fields["REMARK"] = new VectorDataSettings.FieldWrapper("REMARK") { Mandatory = true };
            ((RoadConditionDataManager)typeof(RoadConditionForm).GetField("_dataManager", Members).GetValue(tool)).SetConfig(config);
            // Single requires the import to have produced exactly one section; the binding wraps
            // that section's first part at list index 0.
            return new StreetPartBinding(0, config._dicStreetSections.Values.Single().StreetParts[0]);
        }

        /// <summary>
        /// Runs the test on a road-condition tool made as the main form makes it, with a test
        /// database; then takes the tool off the engine's events.
        /// </summary>
        private static void WithATool(Action<SqliteTestDb, RoadConditionForm> test)
        {
            // The using blocks dispose in reverse order, so the tool is disposed before the
            // vector, address and map forms it was built on.
            using (var file = new SqliteTestDb())
            using (var map = new MapForm())
            using (var address = new AddressForm())
            using (var vector = new VectorDataForm(map, address))
            using (var tool = (RoadConditionForm)Activator.CreateInstance(typeof(RoadConditionForm), Members, null, new object[] { map, vector, null }, null))
            {
                try
                {
                    test(file, tool);
                }
                finally
                {
                    // The release runs in finally so that a failing test still leaves no handlers
                    // of this tool on the engine's events.
                    ReleaseEngineEvents();
                }
            }
        }

        /// <summary>
        /// Opens the named wizard on the first part of a workspace made for it, as the parts list
        /// does, and runs the test on the wizard's type, the wizard and the part.
        /// </summary>
        private static void WithAWizardOnAPart(string strWizard, Action<Type, Form, StreetPartBinding> test)
        {
            WithATool((file, tool) =>
            {
                StreetPartBinding binding = CreateWorkspaceForAWizard(file, tool);
                // The wizard is looked up by name in the tool's assembly; an unknown name gives a
                // null type, and the calls below then fail.
                Type type = typeof(RoadConditionForm).Assembly.GetType("AlvoZo.UI.Tools.RoadCondition." + strWizard);
                // the note wizard takes the tool alone, the others also a handler for their close
                object[] args = strWizard == "NoteWizardForm" ? new object[] { tool } : new object[] { tool, (EventHandler)((s, e) => { }) };
                using (var wizard = (Form)Activator.CreateInstance(type, Members, null, args, null))
                {
                    // The wizard is shown before SetPart, the same order every wizard test in this
                    // class follows.
                    wizard.Show();
                    type.GetMethod("SetPart").Invoke(wizard, new object[] { binding });
                    test(type, wizard, binding);
                }
            });
        }

        /// <summary>
        /// Logs in to the imported workspace as the tool's login does: the data manager reads it
        /// back, after the schema dialog that a new layer asks for is confirmed.
        /// </summary>
        private static RoadConditionDataManager LogIn(RoadConditionForm tool, RoadConditionSettings config, string strDirectory)
        {
            var manager = (RoadConditionDataManager)typeof(RoadConditionForm).GetField("_dataManager", Members).GetValue(tool);
            manager.SetConfig(config);
            // Reading Handle creates the tool's window handle if it does not exist yet; the assert
            // makes sure a handle exists before the workspace is loaded.
            Assert.NotEqual(IntPtr.Zero, tool.Handle);
            using (var timer = new Timer { Interval = 200 })
            {
                // Each tick closes any open message box and applies a pending schema dialog, so
                // LoadWorkspace can return without a user.
                timer.Tick += (s, e) =>
                {
                    Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault()?.Close();
                    RoadLayerSchemaForm schema = Application.OpenForms.OfType<RoadLayerSchemaForm>().FirstOrDefault();
                    // The apply button is a private field of the base LayerSchemaForm, so it is
                    // read through that type rather than through RoadLayerSchemaForm.
                    if (schema != null) ((Button)typeof(LayerSchemaForm).GetField("_btnApply", Members).GetValue(schema)).PerformClick();
                };
                timer.Start();
                // LoadWorkspace runs while the timer is live; the timer is disposed only after the
                // load has returned.
                manager.LoadWorkspace(strDirectory);
            }
            return manager;
        }

        /// <summary>Takes the tool's handlers off the engine's static events, so later tests don't call into it.</summary>
        private static void ReleaseEngineEvents()
        {
            // For every public static event, the delegate is read from the private static field
            // with the same name. When there is no such field or no handler, the list is empty.
            foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
                foreach (Delegate d in (typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                    if (d.Target is global::AlvoZo.UI.Tools.TemplateToolControl) ev.RemoveEventHandler(null, d);
        }

        [Fact]
        public void PartRatedByTheWizardComputationGetsItsConditionValue()
        {
            // SPT 12 %, RIS 8 %, FLI and OBS 13 % each give the value 2.5; the weighted TWRIO is
            // 1 + 1.25 ln(2.5²) = 3.2907, TWSUB 0.25 * 2.5 + 0.75 * 3.2907 = 3.093.
            StreetPart part = RateAsphaltPart(1, 2.0, 12, 8, 13, 13);

            // Each share is chosen so that its value comes out at exactly 2.5, so an exact
            // comparison is safe here.
            Assert.Equal(2.5, part.Condition.ZWSPT);
            Assert.Equal(2.5, part.Condition.ZWRIS);
            Assert.Equal(2.5, part.Condition.ZWFLI);
            // The precision of 4 compares to four decimal places, because 3.093 is rounded.
            Assert.Equal(3.093, part.Condition.ConditionValue, 4);
            // A condition value of 3.093 falls into class 5.
            Assert.Equal(5, AP9Parameter.calculateZustandsklasse(part.Condition.ConditionValue));
        }

        [Fact]
        public void TheWorkspacesButtonsStayHiddenUntilAWorkspaceIsOpen()
        {
            using (var map = new MapForm())
            using (var address = new AddressForm())
            using (var vector = new VectorDataForm(map, address))
            using (var tool = (RoadConditionForm)Activator.CreateInstance(typeof(RoadConditionForm), Members, null, new object[] { map, vector, null }, null))
            using (var form = new Form())
            {
                // The tool sits on a shown form because Visible reads false for any control whose
                // parent is hidden.
                form.Controls.Add(tool);
                form.Show();
                Func<string, bool> shown = strName => ((Control)typeof(RoadConditionForm).GetField(strName, Members).GetValue(tool)).Visible;
                Assert.True(shown("_groupWorkspace"));
                // With no workspace open, all four workspace buttons stay hidden while their group
                // is shown.
                Assert.Equal(new[] { false, false, false, false }, new[] { "_btnProperties", "_btnSchema", "_btnSaveShapeResult", "_btnLogout" }.Select(shown).ToArray());
            }
        }

        [Fact]
        public void StreetSectionWithPartsIsCreatedInTheWorkspaceAndADonePartLoadsAgain()
        {
            using (var file = new SqliteTestDb())
            using (var map = new MapForm())
            using (var address = new AddressForm())
            using (var vector = new VectorDataForm(map, address))
            using (var tool = (RoadConditionForm)Activator.CreateInstance(typeof(RoadConditionForm), Members, null, new object[] { map, vector, null }, null))
            {
                try
                {
                    RoadConditionSettings config = ImportStreetsLayer(file, tool);

                    // Single holds because both imported features share section A1 and key S1.
                    StreetSection section = config._dicStreetSections.Values.Single();
                    Assert.Equal("A1", section.Section);
                    Assert.Equal("Main Street", section.StreetName);
                    Assert.Equal(2, section.StreetParts.Count);

                    // rated as the asphalt wizard rates it and done, then written to the part's row
                    StreetPart part = section.StreetParts[0];
                    // This repeats what RateAsphaltPart does, but on an imported part, so
                    // UpdatePartInDB has a row to write to.
                    part.Status = StreetPartWorkingStatus.DONE;
                    part.Condition.ZWAUN = 2.0;
                    part.Condition.ZWSPT_percent = 12;
                    part.Condition.ZWSPT = AP9Parameter.calculateZWSPT(12);
                    var manager = (RoadConditionDataManager)typeof(RoadConditionForm).GetField("_dataManager", Members).GetValue(tool);
                    // The update writes the part into its row in the layer's database table.
                    manager.UpdatePartInDB(part);

                    // The private _tab1 object serves as the connection factory for a layer's
                    // database.
                    var factory = (RoadConditionForm.IConnectionFactory)typeof(RoadConditionForm).GetField("_tab1", Members).GetValue(tool);
                    using (DbConnection conn = factory.GetConnection(config.Layers[0]))
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        // The subquery counts the section's rows in streets_mainSection; the outer
                        // query reads the part's status and its AUN and SPT share columns. The
                        // part's PK_UID serves as the row's OGC_FID.
                        cmd.CommandText = "SELECT (SELECT COUNT(*) FROM streets_mainSection WHERE Section = 'A1' AND StreetKey = 'S1'), ROC, ZWA, ZWS FROM streets WHERE OGC_FID = @id";
                        SqliteHelper.AddParameter(cmd, "@id", part.PK_UID);
                        using (DbDataReader reader = cmd.ExecuteReader())
                        {
                            Assert.True(reader.Read());
                            // Exactly one row in streets_mainSection describes section A1 of key
                            // S1.
                            Assert.Equal(1L, Convert.ToInt64(reader.GetValue(0)));
                            // The status is stored by its name, and the two numbers are the AUN
                            // value and the SPT share that were set above.
                            Assert.Equal("DONE", reader.GetValue(1));
                            Assert.Equal(2.0, Convert.ToDouble(reader.GetValue(2)));
                            Assert.Equal(12.0, Convert.ToDouble(reader.GetValue(3)));
                        }
                    }

                    // logged in as the tool's login does: the data manager reads the workspace back,
                    // after the schema dialog that a new layer asks for is confirmed
                    manager.SetConfig(config);
                    // Same as the LogIn helper: the handle must exist before the workspace is
                    // loaded.
                    Assert.NotEqual(IntPtr.Zero, tool.Handle);
                    using (var timer = new Timer { Interval = 200 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault()?.Close();
                            RoadLayerSchemaForm schema = Application.OpenForms.OfType<RoadLayerSchemaForm>().FirstOrDefault();
                            if (schema != null) ((Button)typeof(LayerSchemaForm).GetField("_btnApply", Members).GetValue(schema)).PerformClick();
                        };
                        timer.Start();
                        // Loading replaces the config's sections and parts with the ones read from
                        // the database, which the assertions below check.
                        manager.LoadWorkspace(file.Directory);
                    }
                    // The layer's fields are filled in by the load.
                    Assert.NotEmpty(config.Layers[0].Fields);
                    StreetSection loaded = config._dicStreetSections.Values.Single();
                    Assert.Equal("A1", loaded.Section);
                    Assert.Equal("Main Street", loaded.StreetName);
                    Assert.Equal(2, loaded.StreetParts.Count);
                    // _dicStreetParts is keyed by PK_UID, so the reloaded part is found by the id
                    // of the part written above.
                    StreetPart rated = config._dicStreetParts[part.PK_UID];
                    Assert.Equal(StreetPartWorkingStatus.DONE, rated.Status);
                    Assert.Equal(2.0, rated.Condition.ZWAUN);
                    Assert.Equal(12.0, rated.Condition.ZWSPT_percent);
                    // the done part's status colour is in its row of the overlay table
                    using (DbConnection conn = factory.GetConnection(config.Layers[0]))
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        // The overlay table holds one row per feature id, and a done part gets a
                        // non-empty colour text.
                        cmd.CommandText = "SELECT pColorType FROM Overlay_streets WHERE FeatureId = @id";
                        SqliteHelper.AddParameter(cmd, "@id", part.PK_UID);
                        Assert.False(string.IsNullOrEmpty(cmd.ExecuteScalar() as string));
                    }
                }
                finally
                {
                    // Does the same as ReleaseEngineEvents.
                    foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
                        foreach (Delegate d in (typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                            if (d.Target is global::AlvoZo.UI.Tools.TemplateToolControl) ev.RemoveEventHandler(null, d);
                }
            }
        }

        [Fact]
        public void PartsExportedToAShapefileWithTheirRatingsReadBack()
        {
            using (var file = new SqliteTestDb())
            {
                var dicParts = new Dictionary<int, StreetPart>
                {
                    { 1, RateAsphaltPart(1, 2.0, 12, 8, 13, 13) },
                    { 2, new StreetPart(2) { Name = "part 2" } },
                };
                string strShape = Path.Combine(file.Directory, "condition.shp");
                var listWarnings = new List<string>();
                // The SRID is set before the export, so the shapefile's projection follows it.
                SetModelSrid(25832);
                using (DbConnection conn = CreateWorkspace(file, 2))
                {
                    // The exporter leaves out any column named Visible.
                    var exporter = new Spatialite2Shp { ExcludeColumns = new List<string> { "Visible" } };
                    // The provider adds the condition columns of each row's part, which it looks
                    // up in dicParts by the row's id.
                    exporter.Convert(strShape, conn, "parts", listWarnings,
                        new ConditionColumnsProvider(dicParts, new RoadConditionSettings.LayerWrapper(), 0));
                }

                Assert.Empty(listWarnings);
                // dBase field names hold at most ten characters, so the assertions below use the
                // names as the shapefile stores them.
                var features = EsriShapefile.ReadAllFeatures(strShape);
                Assert.Equal(2, features.Length);
                // The first feature is part 1, whose line CreateWorkspace made 100 units long.
                Assert.Equal(100.0, features[0].Geometry.Length, 6);
                var rated = features[0].Attributes;
                Assert.Equal("DONE", rated["BEARBEITUN"]);
                Assert.Equal(3.093, Convert.ToDouble(rated["ZUSTAND"]), 4);
                // TWRIO and the condition value are the numbers worked out in the first test for
                // the same shares.
                Assert.Equal(3.2907, Convert.ToDouble(rated["TWRIO"]), 4);
                Assert.Equal(5, Convert.ToInt32(rated["Zustandskl"]));
                Assert.Equal(2.0, Convert.ToDouble(rated["ZW_AUN_in_"]), 4);
                Assert.Equal("TODO", features[1].Attributes["BEARBEITUN"]);
            }
        }

        [Fact]
        public void RatingsWrittenUnderTheConditionColumnsReadBackIntoAPart()
        {
            // a layer holding a rated part's condition columns, as a new workspace reads its source
            var dicParts = new Dictionary<int, StreetPart> { { 1, RateAsphaltPart(1, 2.0, 12, 8, 13, 13) } };
            // The row passed in holds only the id 1; the provider returns part 1's condition
            // values in the order of Columns.
            object[] row = new ConditionColumnsProvider(dicParts, new RoadConditionSettings.LayerWrapper(), 0).GetAdditionalValues(new object[] { 1 });
            var part = new StreetPart(1);

            // Every column is declared REAL, so FillCondition reads each value back as a number
            // into the new part.
            ConditionColumnsProvider.FillCondition(part, ConditionColumnsProvider.Columns.Select(c => (c, "REAL")).ToList(), row);

            // The values come in pairs, each computed value followed by its share, for SPT, RIS,
            // FLI and OBS.
            Assert.Equal(new[] { 2.5, 12, 2.5, 8, 2.5, 13, 2.5, 13 }, new[] { part.Condition.ZWSPT, part.Condition.ZWSPT_percent,
                part.Condition.ZWRIS, part.Condition.ZWRIS_percent, part.Condition.ZWFLI, part.Condition.ZWFLI_percent,
                part.Condition.ZWOBS.d, part.Condition.ZWOBS_percent });
            // The condition value is computed again from the filled values, so it matches 3.093
            // without being stored.
            Assert.Equal(3.093, part.Condition.ConditionValue, 4);
        }

        [Fact]
        public void NoteWizardExitedWithAMandatoryFieldEmptyAsksOnceAndCloses()
        {
            using (var file = new SqliteTestDb())
            using (var map = new MapForm())
            using (var address = new AddressForm())
            using (var vector = new VectorDataForm(map, address))
            using (var tool = (RoadConditionForm)Activator.CreateInstance(typeof(RoadConditionForm), Members, null, new object[] { map, vector, null }, null))
            {
                try
                {
                    StreetPartBinding binding = CreateWorkspaceForAWizard(file, tool);
                    // Setting an overwrite value gives the note wizard something to hold while
                    // REMARK is still empty.
                    binding.GetPart().Condition.ConditionValueOverwrite = 2.0;
                    Type type = typeof(RoadConditionForm).Assembly.GetType("AlvoZo.UI.Tools.RoadCondition.NoteWizardForm");
                    using (var wizard = (Form)Activator.CreateInstance(type, Members, null, new object[] { tool }, null))
                    {
                        var grid = (global::Shared.UI.Controls.Grid.NonModalEditFormGridView)type.GetField("_gvData", Members).GetValue(wizard);
                        int iAsked = 0;
                        // each ask would open the edit form, which is left closed here; past a few asks
                        // the ask fails, which ends a loop of asks
                        grid.ShowingPopupEditForm += (s, e) =>
                        {
                            // Setting Allow to false keeps the edit form from opening, so the test
                            // does not block on it.
                            e.Allow = false;
                            if (++iAsked > 3) throw new InvalidOperationException("asked again");
                        };
                        wizard.Show();
                        type.GetMethod("SetPart").Invoke(wizard, new object[] { binding });
                        var exit = (Button)type.GetField("_btnExit", Members).GetValue(wizard);
                        // The exit button gets the focus before it is clicked.
                        exit.Focus();
                        exit.PerformClick();

                        // Exactly one ask means the wizard asked for the mandatory field once and
                        // did not ask again on its way out.
                        Assert.Equal(1, iAsked);
                        Assert.Equal(StreetPartWorkingStatus.TODO, binding.Status);
                        // The wizard is hidden once the exit has gone through.
                        Assert.False(wizard.Visible);
                    }
                }
                finally
                {
                    ReleaseEngineEvents();
                }
            }
        }

        [Fact]
        public void ConcretePatternAppliedInTheConcreteWizardKeepsItsCrackLength()
        {
            using (var file = new SqliteTestDb())
            using (var map = new MapForm())
            using (var address = new AddressForm())
            using (var vector = new VectorDataForm(map, address))
            using (var tool = (RoadConditionForm)Activator.CreateInstance(typeof(RoadConditionForm), Members, null, new object[] { map, vector, null }, null))
            {
                try
                {
                    StreetPartBinding binding = CreateWorkspaceForAWizard(file, tool);
                    // a concrete part with 3 m and 5 % of cracks (LQR), and a pattern saved from
                    // another with 2 m and 5 %, no asphalt values
                    binding.GetPart().Condition.ZWLQR_meter = 3;
                    binding.GetPart().Condition.ZWLQR_percent = 5;
                    var rated = new StreetPart(99);
                    rated.Condition.ZWLQR_meter = 2;
                    rated.Condition.ZWLQR_percent = 5;
                    // The pattern carries no extra field values, only the rated condition.
                    var pattern = new ConditionPattern("cracks", StreetPartWorkingStatus.TODO, new Dictionary<string, string>(), rated.Condition);
                    Type type = typeof(RoadConditionForm).Assembly.GetType("AlvoZo.UI.Tools.RoadCondition.ZWBetonWizardForm");
                    using (var wizard = (Form)Activator.CreateInstance(type, Members, null, new object[] { tool, (EventHandler)((s, e) => { }) }, null))
                    {
                        wizard.Show();
                        type.GetMethod("SetPart").Invoke(wizard, new object[] { binding });
                        // The pattern is applied after SetPart, so its values land on the bound
                        // part.
                        type.GetMethod("ApplyPattern").Invoke(wizard, new object[] { pattern });

                        Func<string, string> text = strName => ((Control)type.GetField(strName, Members).GetValue(wizard)).Text;
                        // The boxes show the pattern's 2 m and 5 %, not the part's own 3 m.
                        Assert.Equal(new[] { "2", "5" }, new[] { text("_textLQRL"), text("_textLQRP") });
                        // The part's crack length follows the pattern, from 3 to 2.
                        Assert.Equal(2, binding.GetPart().Condition.ZWLQR_meter);
                    }
                }
                finally
                {
                    ReleaseEngineEvents();
                }
            }
        }

        [Fact]
        public void ShareTypedIntoTheAsphaltWizardRatesThePart()
        {
            WithAWizardOnAPart("ZWWizardForm", (type, wizard, binding) =>
            {
                ((Control)type.GetField("_textRIS", Members).GetValue(wizard)).Text = "10";

                // Typing into the box computes the part's RIS value from the share at once, using
                // the same function as the rating helper.
                Assert.Equal(AP9Parameter.calculateZWRIS(10), binding.GetPart().Condition.ZWRIS);
            });
        }

        [Fact]
        public void FractionalPatternShareAppliedUnderADecimalCommaCultureKeepsItsValue()
        {
            var rated = new StreetPart(99);
            rated.Condition.ZWRIS_percent = 2.5;
            var pattern = new ConditionPattern("cracks", StreetPartWorkingStatus.TODO, new Dictionary<string, string>(), rated.Condition);
            // The thread culture is saved so it can be restored in finally, because later tests on
            // this thread read numbers under it.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                WithAWizardOnAPart("ZWWizardForm", (type, wizard, binding) =>
                {
                    // The culture is switched only inside the wizard callback, so the workspace
                    // import and the wizard setup run under the original culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    type.GetMethod("ApplyPattern").Invoke(wizard, new object[] { pattern });

                    // A share of 2.5 must survive the round trip through the wizard under a
                    // culture whose decimal separator is a comma.
                    Assert.Equal(2.5, binding.GetPart().Condition.ZWRIS_percent);
                });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("ZWWizardForm")]
        [InlineData("NoteWizardForm")]
        public void PatternWithAStatusAppliedInAWizardWithNoPartDoesNotFail(string strWizard)
        {
            var pattern = new ConditionPattern("to do", StreetPartWorkingStatus.TODO, new Dictionary<string, string>(), new StreetPart(99).Condition);
            WithAWizardOnAPart(strWizard, (type, wizard, binding) =>
            {
                StreetPartWorkingStatus status = binding.Status;
                // A null part detaches the wizard from the binding it was given.
                type.GetMethod("SetPart").Invoke(wizard, new object[] { null });
                // If the wizard threw here, Invoke would pass it on as a TargetInvocationException
                // and the test would fail.
                type.GetMethod("ApplyPattern").Invoke(wizard, new object[] { pattern });

                // the part left before keeps its status
                Assert.Equal(status, binding.Status);
            });
        }

        [Fact]
        public void NumberTypedIntoTheNoteWizardWithNoPartDoesNotFail()
        {
            WithAWizardOnAPart("NoteWizardForm", (type, wizard, binding) =>
            {
                // The wizard is detached first, so the typed number has no part to go to.
                type.GetMethod("SetPart").Invoke(wizard, new object[] { null });
                ((Control)type.GetField("_textNote", Members).GetValue(wizard)).Text = "3";

                // The part the wizard held before keeps a null overwrite value.
                Assert.Null(binding.GetPart().Condition.ConditionValueOverwrite);
            });
        }

        [Fact]
        public void SectionFilledInForAStreetNamedByItsKeyIsWrittenToThePartsRows()
        {
            WithATool((file, tool) =>
            {
                // no section given and the street named by its key column: the section is filled in
                RoadConditionSettings config = ImportStreetsLayer(file, tool, "", "KEY");

                var factory = (RoadConditionForm.IConnectionFactory)typeof(RoadConditionForm).GetField("_tab1", Members).GetValue(tool);
                using (DbConnection conn = factory.GetConnection(config.Layers[0]))
                using (DbCommand cmd = conn.CreateCommand())
                {
                    // ExecuteScalar returns the first distinct SECTION value, which must equal the
                    // name the tool gave the section.
                    cmd.CommandText = "SELECT DISTINCT SECTION FROM streets";
                    Assert.Equal(config._dicStreetSections.Values.Single().Section, cmd.ExecuteScalar());
                }
            });
        }

        [Fact]
        public void RenovatedColumnHoldingOneLoadsThePartsAsRenovated()
        {
            WithATool((file, tool) =>
            {
                RoadConditionSettings config = ImportStreetsLayer(file, tool);
                var factory = (RoadConditionForm.IConnectionFactory)typeof(RoadConditionForm).GetField("_tab1", Members).GetValue(tool);
                using (DbConnection conn = factory.GetConnection(config.Layers[0]))
                using (DbCommand cmd = conn.CreateCommand())
                {
                    // Every row gets RENOV = 1 before the login reads the workspace.
                    cmd.CommandText = "ALTER TABLE streets ADD COLUMN RENOV INTEGER; UPDATE streets SET RENOV = 1;";
                    cmd.ExecuteNonQuery();
                }
                // RenovatedAttribute names the column that is read as each part's renovated flag.
                config.Layers[0].RenovatedAttribute = "RENOV";

                LogIn(tool, config, file.Directory);

                // Both parts carry a 1 in RENOV, so both load as renovated.
                Assert.Equal(new[] { true, true }, config._dicStreetParts.Values.Select(p => p.Condition.Renovated).ToArray());
            });
        }

        [Fact]
        public void PartAddedWithTheIdOfAnotherPartIsRenamedInItsOwnRow()
        {
            WithATool((file, tool) =>
            {
                // a workspace whose parts are named by a text id column
                RoadConditionSettings config = ImportStreetsLayer(file, tool);
                var factory = (RoadConditionForm.IConnectionFactory)typeof(RoadConditionForm).GetField("_tab1", Members).GetValue(tool);
                using (DbConnection conn = factory.GetConnection(config.Layers[0]))
                using (DbCommand cmd = conn.CreateCommand())
                {
                    // Each part's text id is 'P' followed by its OGC_FID, giving P1 and P2.
                    cmd.CommandText = "ALTER TABLE streets ADD COLUMN PARTID TEXT; UPDATE streets SET PARTID = 'P' || OGC_FID;";
                    cmd.ExecuteNonQuery();
                }
                // IdAttribute makes PARTID the column that names the parts.
                config.Layers[0].IdAttribute = "PARTID";
                RoadConditionDataManager manager = LogIn(tool, config, file.Directory);
                // a copy of the first part's row, with its id, added afterwards
                DbConnection conn2 = factory.GetConnection(config.Layers[0]);
                using (DbCommand cmd = conn2.CreateCommand())
                {
                    // Row 3 copies row 1 in every column, PARTID P1 included, so two rows now
                    // share one id.
                    cmd.CommandText = "INSERT INTO streets (OGC_FID, KEY, NAME, SECTION, COLOR, PARTID, GEOMETRY) SELECT 3, KEY, NAME, SECTION, COLOR, PARTID, GEOMETRY FROM streets WHERE OGC_FID = 1;";
                    cmd.ExecuteNonQuery();
                }

                // The part is inserted after the login, as a part added to an open workspace would
                // be.
                StreetPart added = manager.InsertNewPart(config.Layers[0], 3);

                // The added part must not keep the name P1, which part 1 already has.
                Assert.NotEqual("P1", added.Name);
                using (DbCommand cmd = conn2.CreateCommand())
                {
                    cmd.CommandText = "SELECT PARTID FROM streets WHERE OGC_FID = 3";
                    // The new name is written to row 3 itself, so the database agrees with the
                    // part.
                    Assert.Equal(added.Name, cmd.ExecuteScalar());
                }
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EmphasisedPartSwitchedOffWhileSelectedLeavesTheSelection(bool bSelectNone)
        {
            // the engine draws the emphasis
            Engine.Initialize(IntPtr.Zero, IntPtr.Zero);
            WithATool((file, tool) =>
            {
                // All parts of the section come from the first part's parent section.
                StreetPart[] parts = CreateWorkspaceForAWizard(file, tool).GetPart().Parent.StreetParts.ToArray();
                // each part's overlay, as logging in makes them
                var manager = (RoadConditionDataManager)typeof(RoadConditionForm).GetField("_dataManager", Members).GetValue(tool);
                object tab1 = typeof(RoadConditionForm).GetField("_tab1", Members).GetValue(tool);
                Type tag = typeof(Overlay).Assembly.GetType("AlvoZo.UI.Tools.RoadCondition.OverlayTag");
                foreach (StreetPart p in parts)
                {
                    // Each part gets an overlay built on the data manager with the colour red.
                    var overlay = new Overlay(p, manager, false, Color.Red);
                    // Tag has a private setter, so the OverlayTag is created by reflection from
                    // the tab, the part, the colour and a null fourth argument.
                    typeof(Overlay).GetProperty("Tag", Members).SetValue(overlay, Activator.CreateInstance(tag, tab1, p, Color.Red, null));
                    p.Overlay = overlay;
                }
                var highlighter = (Highlighter)typeof(RoadConditionForm).GetField("_highlighter", Members).GetValue(tool);
                // ShowParts is switched off before the first part is highlighted.
                highlighter.ShowParts = false;
                // the first part selected, and so emphasised, then switched off
                highlighter.AddHighLight((Overlay)parts[0].Overlay, false);
                // The emphasised part is switched off while it is still selected.
                parts[0].Show = false;

                // the emphasis handed on to another part, or the selection set to none
                if (bSelectNone)
                    highlighter.SetHighlights(new List<Overlay>(), new Dictionary<int, string>());
                else
                    highlighter.SetSuperHighlight(parts[1]);

                // With no selection the emphasised part is null; otherwise it is the second part.
                Assert.Same(bSelectNone ? null : parts[1], highlighter.SuperHightlightPart);
                // The hidden part is no longer in the selection either way.
                Assert.Empty(highlighter.Selected);
            });
        }

        [Fact]
        public void MapLayerThemeGivesEachPartTheColourOfItsValue()
        {
            // GetTempFileName creates an empty file, whose path is loaded as the model and deleted
            // in finally.
            string strModel = Path.GetTempFileName();
            Engine.Initialize(IntPtr.Zero, IntPtr.Zero);
            SetModelSrid(25832);
            // The model load must finish within 5000 ms; otherwise Wait returns false and the test
            // fails.
            Assert.True(Engine.LoadModelAsync(strModel).Wait(5000));
            try
            {
                using (var file = new SqliteTestDb())
                using (var host = new Form { Width = 600, Height = 500 })
                using (var map = new MapForm { Dock = DockStyle.Fill })
                using (var address = new AddressForm())
                using (var vector = new VectorDataForm(map, address))
                using (var tool = (RoadConditionForm)Activator.CreateInstance(typeof(RoadConditionForm), Members, null, new object[] { map, vector, null }, null))
                {
                    ((MapSettings)typeof(MapForm).GetProperty("Settings", Members).GetValue(map)).SelectedService = -14;
                    // the main form's dock panel, whose caption names the tool's map layers
                    typeof(global::AlvoZo.UI.Tools.TemplateToolControl).GetProperty("DockPanel", Members).SetValue(tool, new DevExpress.XtraBars.Docking.DockPanel { Text = "Road condition" });
                    // The map fills the shown host, is loaded, and DoEvents runs the pending
                    // messages before any layers are registered.
                    host.Controls.Add(map);
                    host.Show();
                    map.Load();
                    Application.DoEvents();

                    // a done part in the status colour as the overlays write it (#AARRGGBB), a part in a
                    // colour of its own and a part without one (the layer's colour)
                    using (DbConnection conn = CreateWorkspace(file, 3))
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        // Part 1 has an eight-digit colour in the #AARRGGBB form, part 2 a
                        // six-digit one, and part 3 none.
                        cmd.CommandText = "ALTER TABLE parts ADD COLUMN COLOR TEXT; UPDATE parts SET COLOR = '#FF90EE90' WHERE PK_UID = 1; UPDATE parts SET COLOR = '#FF0000' WHERE PK_UID = 2;";
                        cmd.ExecuteNonQuery();
                    }
                    // For part 3, which has no colour, the layer's own colour is used: alpha 255
                    // and blue 255 give the blue expected below.
                    var w = new RoadConditionSettings.LayerWrapper("parts") { SourceAbs = file.File, ColorAttribute = "COLOR", ColorAlpha = 255, ColorBlue = 255 };
                    var config = (RoadConditionSettings)typeof(RoadConditionForm).GetProperty("SettingsRoadCondition", Members).GetValue(tool);
                    config.Layers.Add(w);
                    object tab1 = typeof(RoadConditionForm).GetField("_tab1", Members).GetValue(tool);
                    // RegisterMapLayers creates a map layer for each layer in the settings.
                    tab1.GetType().GetMethod("RegisterMapLayers", Members).Invoke(tab1, null);

                    // _dicMapLayers is keyed by the layer wrapper, and its value exposes the map's
                    // vector layer as V2.
                    var pair = ((System.Collections.IDictionary)tab1.GetType().GetField("_dicMapLayers", Members).GetValue(tab1))[w];
                    var layer = (SharpMap.Layers.VectorLayer)pair.GetType().GetProperty("V2").GetValue(pair);
                    Assert.IsType<RoadConditionLayerTheme>(layer.Theme);
                    var ds = new SharpMap.Data.FeatureDataSet();
                    // Querying the whole envelope of the layer returns every part's row.
                    layer.ExecuteIntersectionQuery(layer.Envelope, ds);
                    // The rows are sorted by PK_UID, so the colours line up with parts 1, 2 and 3.
                    var colours = ds.Tables[0].Cast<SharpMap.Data.FeatureDataRow>().OrderBy(r => Convert.ToInt32(r["PK_UID"]))
                        .Select(r => ((SharpMap.Styles.VectorStyle)layer.Theme.GetStyle(r)).Line.Color.ToArgb()).ToArray();
                    // The eight-digit text becomes light green and the six-digit text red; the
                    // part without a colour gets the layer's blue.
                    Assert.Equal(new[] { Color.LightGreen.ToArgb(), Color.Red.ToArgb(), Color.Blue.ToArgb() }, colours);
                }
            }
            finally
            {
                // The model is closed and its file deleted even when an assertion above fails.
                Engine.CloseModel();
                File.Delete(strModel);
                // Does the same as ReleaseEngineEvents.
                foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
                    foreach (Delegate d in (typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                        if (d.Target is global::AlvoZo.UI.Tools.TemplateToolControl) ev.RemoveEventHandler(null, d);
            }
        }

        [Fact]
        public void ShareTypedIntoABarsBoxBeyondItsTrackStepsIsKept()
        {
            // as the asphalt wizard's patch bar: 20 track steps over the bar's 100 %
            using (var track = new DevExpress.XtraEditors.TrackBarControl())
            using (var picture = new DevExpress.XtraEditors.PictureEdit())
            using (var box = new DevExpress.XtraEditors.TextEdit())
            {
                // 20 steps over 100 % make each step worth 5 %.
                track.Properties.Maximum = 20;
                // The array and the 1.0 are passed as the bar's settings and are not checked by
                // this test.
                using (new ColorHintTrackbar(track, picture, box, new[] { 4, 20, 30 }, 1.0))
                {
                    // 22 % is 4.4 steps, and the bar settles on step 4.
                    box.Text = "22";
                    // The box keeps what was typed rather than being reset to the bar's step.
                    Assert.Equal("22", box.Text);
                    Assert.Equal(4, track.Value);
                }
            }
        }

        [Fact]
        public void RatingBeyondTheScaleIsCappedAtTheWorstValue()
        {
            // 100 % cracks and patches lie past the end of every scale: each value stops at 5 and
            // the part falls into the worst class.
            StreetPart part = RateAsphaltPart(1, 5.0, 100, 100, 100, 100);

            // Each capped value is 5.0, so the weighted condition value is 5.0 as well.
            Assert.Equal(5.0, part.Condition.ZWSPT);
            Assert.Equal(5.0, part.Condition.ZWRIS);
            Assert.Equal(5.0, part.Condition.ConditionValue, 4);
            // A condition value of 5.0 falls into class 8.
            Assert.Equal(8, AP9Parameter.calculateZustandsklasse(part.Condition.ConditionValue));
        }

        [Fact]
        public void AnAreaIdAndAShareIdWithTheSameTextAreNotEqual()
        {
            // The two types differ, so the same text "1.5" does not make them equal.
            Assert.False(new ZWOBAstr("1.5").Equals(new ZWOBSstr("1.5")));
        }

        [Fact]
        public void WorkspaceThatIsNoDatabaseIsNotExported()
        {
            using (var file = new SqliteTestDb())
            {
                // The text is written over the test database file, so the file holds no database.
                File.WriteAllText(file.File, "this is no workspace database, just text that is long enough to be read as a header");
                string strShape = Path.Combine(file.Directory, "condition.shp");

                // The open or the export must throw; ThrowsAny accepts any exception type.
                Assert.ThrowsAny<Exception>(() =>
                {
                    using (DbConnection conn = SqliteHelper.GetSqliteConnection(file.ConnectionString, true))
                        new Spatialite2Shp().Convert(strShape, conn, "parts", new List<string>(),
                            new ConditionColumnsProvider(new Dictionary<int, StreetPart>(), new RoadConditionSettings.LayerWrapper(), 0));
                });
                // A failed export leaves no file whose name starts with "condition" in the
                // directory.
                Assert.False(Directory.EnumerateFiles(file.Directory, "condition*").Any());
            }
        }
    }
}
