/*
 * Exercises the vector-data tool's SpatiaLite layer helpers and its WinForms dialogs, mostly
 * through reflection because the types, handlers and fields it drives are internal or private.
 * Each test gets a fresh temporary folder, made in the constructor and deleted in Dispose once the
 * SQLite pools have let go of its files. Helpers build layer databases (CreateLayer,
 * CreateSchemaLayer), run whole dialogs as a user would (Merge, ImportText, ImportThroughOgr2ogr,
 * InTool) and close modal message boxes from a WinForms timer (ClosingBoxes), so a box never
 * blocks the test thread. The tests then read back the database, the exported files or the grids'
 * state. The "WinForms" collection keeps these tests from running in parallel with other tests in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.XML.Tools;
using Microsoft.Data.Sqlite;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using Shared.Sqlite.Utils;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The vector-data tool's SpatiaLite layers, through VectorLayerTools and the tool's forms.</summary>
    [Collection("WinForms")]
    public class VectorDataToolTests : IDisposable
    {
        /// <summary>The engine stand-in's own setter of the loaded model's SRID.</summary>
        [System.Runtime.InteropServices.DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own folder; the
        /// "N" format gives 32 hex digits with no hyphens, which keeps the name usable as a path
        /// part.
        /// </summary>
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "VectorData-" + Guid.NewGuid().ToString("N"));

        public VectorDataToolTests()
        {
            // Made before any test body runs, because every helper writes its databases, CSVs and
            // shapefiles straight into this folder without creating it.
            Directory.CreateDirectory(_strFolder);
        }

        public void Dispose()
        {
            // Pooled connections keep the database files open, and an open file would make the
            // recursive delete below fail, so all pools are closed first.
            SqliteConnection.ClearAllPools();
            // An IOException from a file that is still held is swallowed so that teardown never
            // fails a test that passed; the folder is then left behind in the temp directory.
            try { Directory.Delete(_strFolder, true); } catch (IOException) { }
        }

        private static Type Tool(string strName)
        {
            // The tool's internal types live in the same assembly as the public
            // TemplateToolControl, so that type is used only to reach the assembly; throwOnError
            // true makes a missing type raise TypeLoadException instead of returning null.
            return typeof(global::AlvoZo.UI.Tools.TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.VectorData." + strName, true);
        }

        /// <summary>Calls VectorLayerTools' internal method of that name taking these argument types.</summary>
        private static object Tools(string strMethod, Type[] types, params object[] args)
        {
            // The explicit parameter-type array picks exactly one overload even when several share
            // the name; the null target fits a static method, and the boxed result is cast by the
            // caller (for example to long or bool).
            return Tool("VectorLayerTools").GetMethod(strMethod, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, types, null).Invoke(null, args);
        }

        private static object Feature(VectorDataSettings.LayerWrapper layer, long lId)
        {
            // The wrapper's constructor is given the id as text, so a row id of 1 becomes "1"; the
            // same string form comes back from the tool's Id property in the click test.
            return Activator.CreateInstance(Tool("FeatureWrapper"), layer, lId.ToString());
        }

        private static void Execute(DbConnection conn, params string[] arrSql)
        {
            // Each statement runs on its own command; SELECT statements such as
            // InitSpatialMetadata are executed through ExecuteNonQuery only for their side
            // effects, and their result rows are discarded.
            foreach (string strSql in arrSql)
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A layer table "trees" (EPSG:25832, points) with the tool's internal columns and a schema of several
        /// field types, added as the schema form adds them.
        /// </summary>
        private DbConnection CreateLayer()
        {
            // The builder quotes the file path into a valid connection string; the file is
            // layer.sqlite in the test's folder, so every test that calls this starts from an
            // empty database.
            var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "layer.sqlite") }.ConnectionString, true);
            // InitSpatialMetadata must run before AddGeometryColumn, which registers "geom" in the
            // metadata tables it creates; the point column is 3D (XYZ) in EPSG:25832, matching the
            // factory and the WKT used by the tests.
            Execute(conn, "SELECT InitSpatialMetadata(1)",
                    "CREATE TABLE trees (id INTEGER PRIMARY KEY AUTOINCREMENT, visible INTEGER DEFAULT 1, time_stamp TEXT, type INTEGER, measure REAL)",
                    "SELECT AddGeometryColumn('trees', 'geom', 25832, 'POINT', 'XYZ')");
            // The four user fields go through the same helper as the schema dialog: name and
            // height without a default, age and protected defaulting to 0.
            SqliteHelper.AddColumn(conn, "trees", "name", SqliteHelper.FieldTypeString, null);
            SqliteHelper.AddColumn(conn, "trees", "age", SqliteHelper.FieldTypeInt32, 0);
            SqliteHelper.AddColumn(conn, "trees", "height", SqliteHelper.FieldTypeDouble, null);
            SqliteHelper.AddColumn(conn, "trees", "protected", SqliteHelper.FieldTypeBoolean, 0);
            // The caller owns the returned connection and disposes it; CreateSchemaLayer disposes
            // it at once so only the file remains.
            return conn;
        }

        /// <summary>The layer table written and let go, as the layer that the schema dialog opens, with its four fields.</summary>
        private VectorDataSettings.LayerWrapper CreateSchemaLayer()
        {
            // The empty using body writes the table and closes the connection straight away,
            // leaving only the file for the dialog to open.
            using (CreateLayer()) { }
            // Clearing the pools actually closes the file; a pooled handle would otherwise still
            // hold it while the schema dialog opens, copies or replaces it.
            SqliteConnection.ClearAllPools();
            // SourceAbs is the full path the dialog works on and Source the bare file name; the
            // schema tests compare SourceAbs before and after a save to see whether the layer
            // moved to a new file.
            var layer = new VectorDataSettings.LayerWrapper("trees") { IdAttribute = "id", SourceAbs = Path.Combine(_strFolder, "layer.sqlite"), Source = "layer.sqlite" };
            // Fields holds only the four user columns, keyed by name, and not the internal id,
            // visible, time_stamp, type and measure columns; the cancel test checks that this
            // count of 4 survives.
            layer.Fields = new[] { "name", "age", "height", "protected" }.ToDictionary(s => s, s => new VectorDataSettings.FieldWrapper(s));
            return layer;
        }

        [Fact]
        public void FeatureAddedAndEditedInALayerIsExportedToShapefileAndWorkbook()
        {
            // No source is set: the VectorLayerTools calls below get the open connection directly
            // and take only the table name and the id column from the layer.
            var layer = new VectorDataSettings.LayerWrapper("trees") { IdAttribute = "id" };
            using (var conn = CreateLayer())
            {
                // Passing SRID 25832 to the factory stamps every point it creates with the same
                // system as the layer's geometry column.
                var factory = new GeometryFactory(new PrecisionModel(), 25832);
                // digitised: a point at 691000/5334000, 520 m high
                long lId = (long)Tools("InsertGeometry", new[] { typeof(DbConnection), typeof(VectorDataSettings.LayerWrapper), typeof(Geometry), typeof(int), typeof(double), typeof(bool) },
                                       conn, layer, factory.CreatePoint(new CoordinateZ(691000, 5334000, 520)), 1, 0.0, true);
                // With AUTOINCREMENT a fresh table hands out ids from 1, so a positive id shows
                // that the row was written and its key returned.
                Assert.True(lId > 0);
                // The wrapper pairs the layer with the new row's id, and both the attribute and
                // the geometry updates locate the row through it.
                object feature = Feature(layer, lId);
                // The value parameter is typed object, so the same signature serves both the
                // string name and the double height.
                Type[] attributeTypes = { typeof(DbConnection), Tool("FeatureWrapper"), typeof(string), typeof(object) };
                // Each update returns true when it succeeded; a false here would leave the later
                // export checks failing for the wrong reason.
                Assert.True((bool)Tools("UpdateAttribute", attributeTypes, conn, feature, "name", "Linde"));
                Assert.True((bool)Tools("UpdateAttribute", attributeTypes, conn, feature, "height", 12.5));
                // edited: moved 10 m east
                Assert.True((bool)Tools("UpdateGeometry", new[] { typeof(DbConnection), Tool("FeatureWrapper"), typeof(Geometry), typeof(double), typeof(bool) },
                                        conn, feature, factory.CreatePoint(new CoordinateZ(691010, 5334000, 520)), 0.0, true));
                // The third element starts at 0 and stands for the by-ref int parameter;
                // reflection writes the method's out value back into this array after Invoke.
                var args = new object[] { conn, feature, 0 };
                // A by-ref parameter only matches when its type is given with MakeByRefType, so
                // the method is looked up here directly rather than through the Tools helper.
                var geom = (Geometry)Tool("VectorLayerTools").GetMethod("FetchGeometry", BindingFlags.Static | BindingFlags.NonPublic, null,
                    new[] { typeof(DbConnection), Tool("FeatureWrapper"), typeof(int).MakeByRefType() }, null).Invoke(null, args);
                // X 691010 proves that the stored geometry is the moved point and not the inserted
                // one, which was at 691000.
                Assert.Equal(691010, geom.Coordinate.X);
                // Z stays 520, so the 3D value survived both the insert and the update.
                Assert.Equal(520, geom.Coordinate.Z);
                // the edit touched the feature
                using (var cmd = conn.CreateCommand())
                {
                    // The id is a long concatenated into the SQL text, so no parameter binding is
                    // needed for this single lookup.
                    cmd.CommandText = "SELECT time_stamp FROM trees WHERE id = " + lId;
                    // ExecuteScalar returns DBNull for an unset column, which the "as string"
                    // turns into null, so this fails when the updates left time_stamp empty.
                    Assert.False(string.IsNullOrEmpty(cmd.ExecuteScalar() as string));
                }

                // The model's SRID is set to the layer's own 25832 before the shapefile export is
                // run.
                SetModelSrid(25832);
                // The empty list is passed as the converter's last argument; the converter reports
                // success with true and writes trees.shp with its companion files.
                Assert.True(new Spatialite2Shp().Convert(Path.Combine(_strFolder, "trees.shp"), conn, "trees", new List<string>()));
                // The workbook export takes the layer itself besides the table name; it also
                // reports success with true.
                Assert.True(Spatialite2Xls.Convert(Path.Combine(_strFolder, "trees.xlsx"), conn, "trees", 2, false, layer));
            }

            // Single fails when the shapefile holds zero or several features, so it proves that
            // exactly the one edited point was exported.
            var shp = Shapefile.ReadAllFeatures(Path.Combine(_strFolder, "trees.shp")).Single();
            Assert.Equal("Linde", shp.Attributes["name"]);
            // The attribute read from the DBF may not come back as a double, so it is converted
            // before being compared with 12.5.
            Assert.Equal(12.5, Convert.ToDouble(shp.Attributes["height"]));
            Assert.Equal(691010, shp.Geometry.Coordinate.X);
            // The workbook is read back with the OfficeOpenXml package; the using block releases
            // the file handle before Dispose deletes the folder.
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(Path.Combine(_strFolder, "trees.xlsx"))))
            {
                // The worksheet is named after the table.
                var sheet = package.Workbook.Worksheets["trees"];
                // Row 1 holds the column headers; the first 8 are collected so that columns can be
                // found by name without assuming their order, and IndexOf's 0-based result is
                // shifted by 1 for the 1-based cell index.
                var header = Enumerable.Range(1, 8).Select(i => sheet.Cells[1, i].Value as string).ToList();
                Assert.Equal("Linde", sheet.Cells[2, header.IndexOf("name") + 1].Value);
                // The geometry cell holds WKT text, and the 2D form shows that the workbook leaves
                // out the Z of 520.
                Assert.Equal("POINT (691010 5334000)", sheet.Cells[2, header.IndexOf("geom") + 1].Value);
            }
        }
        /// <summary>
        /// A polygon layer "parcels" of two squares (the second at dEastX), registered with the viewer; the merge
        /// dialog opened on it, both picked in the view and merged. Gives the dialog's result, the names and
        /// areas left in the layer, and the dialog's undo data (features to insert, to delete).
        /// </summary>
        private Tuple<System.Windows.Forms.DialogResult, List<Tuple<string, double>>, int, int> Merge(double dEastX)
        {
            // Only the relative Source is set here; the dialog receives the open connection
            // through the dictionary below.
            var layer = new VectorDataSettings.LayerWrapper("parcels") { IdAttribute = "id", Source = "parcels.sqlite" };
            var settings = new VectorDataSettings("VectorData");
            settings.Layers.Add(layer);
            string strDb = Path.Combine(_strFolder, "parcels.sqlite");
            // The invariant culture keeps a point as decimal separator in the WKT whatever the
            // thread culture; with dEastX 10 this gives POLYGONZ((10 0 1, 20 0 1, 20 10 1, 10 10
            // 1, 10 0 1)), which shares the edge x=10 with the west square, while 15 leaves a 5 m
            // gap.
            string strEast = string.Format(System.Globalization.CultureInfo.InvariantCulture, "POLYGONZ(({0} 0 1, {1} 0 1, {1} 10 1, {0} 10 1, {0} 0 1))", dEastX, dEastX + 10);
            // This connection stays open for the whole dialog run and serves the final area query,
            // so it is disposed only after the form is closed.
            using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = strDb }.ConnectionString, true))
            {
                // The rows are inserted west first, so AUTOINCREMENT gives west id 1 and east id
                // 2, the ids picked in the view below; each square is 10 × 10 = 100 m².
                Execute(conn, "SELECT InitSpatialMetadata(1)",
                        "CREATE TABLE parcels (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, visible INTEGER DEFAULT 1, time_stamp TEXT, type INTEGER, measure REAL)",
                        "SELECT AddGeometryColumn('parcels', 'geom', 25832, 'POLYGON', 'XYZ')",
                        "INSERT INTO parcels (name, type, geom) VALUES ('west', 5, GeomFromText('POLYGONZ((0 0 1, 10 0 1, 10 10 1, 0 10 1, 0 0 1))', 25832))",
                        "INSERT INTO parcels (name, type, geom) VALUES ('east', 5, GeomFromText('" + strEast + "', 25832))");
                // the viewer holds the layer under the tool's category
                int iLayer = global::AlvoZo.NET.AlvoZoNET.CreateFeatureLayer("parcels", "#VectorDataTool#", strDb, "id", "", "", "", "", "", "", "", "", "", "", 0, "", 0);

                // The dialog receives the layer's open connection through this map instead of
                // opening the file itself.
                var dic = new Dictionary<VectorDataSettings.LayerWrapper, DbConnection> { { layer, conn } };
                var type = Tool("MergeGeometryForm");
                // The form is obtained from the static GetInstance factory, given the connections,
                // the settings and the polygon geometry type, and not built with new.
                var form = (System.Windows.Forms.Form)type.GetMethod("GetInstance").Invoke(null, new object[] { dic, settings, OgcGeometryType.Polygon });
                // A WinForms timer ticks on the UI thread while any message loop runs, including a
                // modal box's own loop, so it can close a box that the merge call below is blocked
                // on.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault();
                    if (box != null)
                    {
                        // The timer stops after closing the first box, so at most one box is
                        // closed during the merge.
                        timer.Stop();
                        box.Close();
                    }
                };
                // The finally block disposes the timer and closes the form even when a reflected
                // call throws, so no form outlives the test.
                try
                {
                    form.Show();
                    // both picked in the 3D view
                    var selected = type.GetMethod("OnFeatureSelected", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Picking "1" and "2" in order makes west the first pick, which the merge test
                    // expects to keep the union under its name.
                    selected.Invoke(form, new object[] { "1", iLayer, "#VectorDataTool#", 1, "" });
                    selected.Invoke(form, new object[] { "2", iLayer, "#VectorDataTool#", 1, "" });
                    // The timer starts only now, so just a box raised by the merge click is
                    // closed.
                    timer.Start();
                    // The merge handler runs synchronously; when it opens a modal box the call
                    // returns only after the timer has closed it.
                    type.GetMethod("OnMergeBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    timer.Stop();

                    var listLeft = new List<Tuple<string, double>>();
                    using (var cmd = conn.CreateCommand())
                    {
                        // Area is computed by SpatiaLite on the stored geometry; ORDER BY name
                        // puts "east" before "west", the order the no-merge test expects.
                        cmd.CommandText = "SELECT name, Area(geom) FROM parcels ORDER BY name";
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                                listLeft.Add(Tuple.Create(reader.GetString(0), reader.GetDouble(1)));
                        }
                    }
                    // Undo may be null; then both counts below are taken as 0.
                    object undo = type.GetProperty("Undo").GetValue(form);
                    int iInsert = undo == null ? 0 : ((System.Collections.IList)undo.GetType().GetProperty("Insert").GetValue(undo)).Count;
                    int iDelete = undo == null ? 0 : ((System.Collections.IList)undo.GetType().GetProperty("Delete").GetValue(undo)).Count;
                    // The tuple holds the dialog result, the name and area of each remaining row,
                    // and the undo insert and delete counts, in that order.
                    return Tuple.Create(form.DialogResult, listLeft, iInsert, iDelete);
                }
                finally
                {
                    timer.Dispose();
                    form.Close();
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void TwoAdjacentPolygonsPickedInTheViewAreMergedIntoOneWithUndoData()
        {
            // At dEastX 10 the east square starts where the west one ends, so the two polygons
            // touch along one edge and can be merged.
            var result = Merge(10);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, result.Item1);
            // the originals are gone, the first picked holds their union
            Assert.Equal("west", result.Item2.Single().Item1);
            // The union of the two 100 m² squares is 200 m², compared here to 6 decimal places.
            Assert.Equal(200.0, result.Item2.Single().Item2, 6);
            // the undo data: both originals to put back, the merged copy to remove
            Assert.Equal(2, result.Item3);
            Assert.Equal(1, result.Item4);
        }

        [Fact]
        public void PolygonsThatDoNotTouchAreNotMerged()
        {
            // At dEastX 15 the squares are 5 m apart, so the union would not be a single polygon.
            var result = Merge(15);
            Assert.NotEqual(System.Windows.Forms.DialogResult.OK, result.Item1);
            // Both rows remain, read back in name order, so the database was left unchanged.
            Assert.Equal(new[] { "east", "west" }, result.Item2.Select(t => t.Item1).ToArray());
            // No delete was recorded in the undo data, or there was no undo data at all, which
            // also counts as 0.
            Assert.Equal(0, result.Item4);
        }
        [Fact]
        public void WfsLayerOfferedByTheServiceIsImported()
        {
            // A local WFS server is started for the test and disposed with the using block, so the
            // dialog queries a known service.
            using (var server = new MapServers.WfsServer())
            {
                server.Start();
                // The engine is initialised with zero handles before the dialog is made.
                global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
                using (var form = new global::AlvoZo.UI.Tools.VectorData.ImportWfsLayerForm())
                {
                    var type = form.GetType();
                    Func<string, object> field = strName => type.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // the attribute combos' "no selection" entry is a hidden resource string (no text), which the
                    // combo refuses: the error box that follows is closed
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    // Unlike the merge timer, this one keeps running and closes every box that
                    // opens until it is disposed.
                    timer.Tick += (s, e) =>
                    {
                        var box = System.Windows.Forms.Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault();
                        if (box != null) box.Close();
                    };
                    timer.Start();
                    form.Show();
                    ((System.Windows.Forms.TextBox)field("_textUrl")).Text = server.WfsUrl;
                    // The query is started by calling the button's handler directly with a null
                    // sender.
                    type.GetMethod("OnQueryBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    var query = (System.Windows.Forms.Control)field("_btnQuery");
                    // The loop pumps messages for at most 20 s until the query button is enabled
                    // again, so the test continues once the query has finished or the time has run
                    // out.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!query.Enabled && DateTime.Now < end)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }

                    // the service's feature type
                    var layers = (System.Windows.Forms.ComboBox)field("_comboLayers");
                    // The layer combo must list exactly one entry, the server's feature type name.
                    Assert.Equal(new[] { MapServers.WfsServer.TypeName }, layers.Items.Cast<object>().Select(o => o.ToString()).ToArray());

                    // The OK handler is called directly, just as the query handler was.
                    type.GetMethod("OnOkBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                    Assert.Equal(MapServers.WfsServer.TypeName, form.ImportedLayer.Name);
                    Assert.Equal(server.WfsUrl, form.ImportedLayer.Source);
                    // The timer is disposed before the form, so no further ticks run while the
                    // form closes.
                    timer.Dispose();
                }
            }
        }

        /// <summary>
        /// The text import dialog run on a CSV of these lines (x;y;name, EPSG:25832, decimal point) as the user
        /// runs it: loaded, easting and northing mapped, OK. Error boxes are closed and counted; gives the dialog.
        /// </summary>
        private global::AlvoZo.UI.Tools.VectorData.ImportTextLayerForm ImportText(out int iErrors, params string[] arrLines)
        {
            // The CSV goes to a fixed name in the test's folder, so each ImportText call
            // overwrites the previous file.
            string strCsv = Path.Combine(_strFolder, "points.csv");
            // the dialog's first encoding, Unicode
            File.WriteAllLines(strCsv, arrLines, System.Text.Encoding.Unicode);
            // The model's SRID is set to 25832, the same value later put into the dialog's SRID
            // box.
            SetModelSrid(25832);
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            // The dialog is given a "data" subfolder of the test folder as its argument; the
            // imported layer's SourceAbs is read from the form afterwards.
            var form = new global::AlvoZo.UI.Tools.VectorData.ImportTextLayerForm(Path.Combine(_strFolder, "data"));
            var type = form.GetType();
            Func<string, object> field = strName => type.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // Every UI step runs inside ClosingBoxes, so each error box the dialog shows is closed
            // and counted into iErrors.
            iErrors = ClosingBoxes(() =>
            {
                form.Show();
                ((System.Windows.Forms.TextBox)field("_textPath")).Text = strCsv;
                ((System.Windows.Forms.CheckBox)field("_radioSeparatorSemicolon")).Checked = true;
                ((System.Windows.Forms.CheckBox)field("_radioDecimalPoint")).Checked = true;
                // The path, the separator and the decimal point are set before the load handler is
                // called.
                type.GetMethod("OnLoadBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                ((System.Windows.Forms.ComboBox)field("_comboEastingMapping")).SelectedIndex = 1;
                ((System.Windows.Forms.ComboBox)field("_comboNorthingMapping")).SelectedIndex = 2;
                ((System.Windows.Forms.NumericUpDown)field("_udSrid")).Value = 25832;
                type.GetMethod("OnOkBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            });
            // The form is handed back undisposed; each caller disposes it in its own using block
            // after checking its state.
            return form;
        }

        /// <summary>Runs the action while the message boxes it opens are closed; gives their number.</summary>
        private static int ClosingBoxes(Action action)
        {
            // Counts the boxes closed by the timer; it is captured by the tick handler and read
            // once the action has finished.
            int iBoxes = 0;
            // The using block disposes the timer when the action returns, so no tick fires after
            // the count is read.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // Each tick closes at most the first open TemplateMessageBox; with several boxes,
                // later ticks close the rest one by one.
                timer.Tick += (s, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault();
                    if (box != null)
                    {
                        iBoxes++;
                        box.Close();
                    }
                };
                timer.Start();
                // The action runs on the UI thread, so ticks are handled only while it pumps
                // messages: inside a modal box, ShowDialog or Application.DoEvents.
                action();
            }
            return iBoxes;
        }


        [Fact]
        public void CsvWithCoordinatesIsImportedAsPointLayer()
        {
            int iErrors;
            // The first line is the header; the two data rows hold a decimal easting and a decimal
            // northing to test the decimal-point setting.
            using (var form = ImportText(out iErrors, "x;y;name", "691000.5;5334000;Linde", "691010;5334020.25;Eiche"))
            {
                // Zero boxes means that neither loading nor importing reported an error.
                Assert.Equal(0, iErrors);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                var layer = form.ImportedLayer;
                // The imported layer is opened from its SourceAbs to check what was actually
                // written.
                using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = layer.SourceAbs }.ConnectionString, true))
                using (var cmd = conn.CreateCommand())
                {
                    // ORDER BY rowid returns the points in the order of the CSV lines; the
                    // geometry column is named "geometry".
                    cmd.CommandText = "SELECT name, X(geometry), Y(geometry), Z(geometry) FROM " + layer.Name + " ORDER BY rowid";
                    var listRows = new List<string>();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            listRows.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.000} {2:0.000} {3}", reader[0], reader[1], reader[2], reader[3]));
                    }
                    // to the millimetre: the dialog transforms even from the model's own SRID
                    Assert.Equal(new[] { "Linde 691000.500 5334000.000 0", "Eiche 691010.000 5334020.250 0" }, listRows.ToArray());
                }
            }
        }

        /// <summary>
        /// The third coordinate has the letter O in place of a zero, so that row cannot be read as
        /// a number.
        /// </summary>
        [Fact]
        public void CsvRowWithABadNumberStopsTheImport()
        {
            int iErrors;
            // The first data row is valid, so the failure comes only from the second row.
            using (var form = ImportText(out iErrors, "x;y;name", "691000;5334000;Linde", "691O10;5334020;Eiche"))
            {
                // the error is shown, no layer is handed back and the dialog stays open for another try
                Assert.Equal(1, iErrors);
                // No layer is returned even though the first row was valid, so one bad row stops
                // the whole import.
                Assert.Null(form.ImportedLayer);
                // The dialog stays open with a result other than OK.
                Assert.NotEqual(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void FieldNameStartingWithADigitIsRefusedByTheNewFieldDialog()
        {
            // The new field dialog is given the layer and an empty list of existing fields, so no
            // name clash can cause the refusal.
            using (var form = new global::AlvoZo.UI.Tools.VectorData.NewFieldForm(new VectorDataSettings.LayerWrapper("trees"), new List<VectorDataSettings.FieldWrapper>()))
            {
                var type = form.GetType();
                var name = (System.Windows.Forms.TextBox)type.GetField("_textName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var ok = type.GetMethod("OnOkBtnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                // The form is shown before the name is typed.
                form.Show();
                name.Text = "2nd_height";
                // The refused name shows exactly one box, which ClosingBoxes closes and counts.
                Assert.Equal(1, ClosingBoxes(() => ok.Invoke(form, new object[] { null, EventArgs.Empty })));
                // After the refusal the dialog result is not OK, so the dialog has not accepted
                // the field.
                Assert.NotEqual(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                // the name put right is taken
                name.Text = "height_2nd";
                // The same dialog instance accepts the second try without a box, so the refusal
                // left no state behind that blocks a valid name.
                Assert.Equal(0, ClosingBoxes(() => ok.Invoke(form, new object[] { null, EventArgs.Empty })));
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
        }

        /// <summary>The import dialog converts the file with its own ogr2ogr call and imports the one layer; its name, X, Y, SRID, the table's geometry columns and its database.</summary>
        private object[] ImportThroughOgr2ogr(string strFile, int iSrid = 25832)
        {
            // The model's SRID is fixed to 25832 for every import, and the reprojection tests
            // expect their output in that system.
            SetModelSrid(25832);
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            // The dialog is disposed when this helper returns; only the values read from the
            // imported database are passed back.
            using (var form = new global::AlvoZo.UI.Tools.VectorData.ImportVectorLayerForm(Path.Combine(_strFolder, "data")))
            {
                var type = form.GetType();
                Func<string, object> field = strName => type.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // A polling helper that pumps messages for at most 30 s until its condition holds,
                // used for steps that do not finish while their handler is still running.
                Action<Func<bool>> wait = done =>
                {
                    // The 30 s limit keeps a hung import from blocking the test run; when it is
                    // reached the asserts below report the failure.
                    DateTime end = DateTime.Now.AddSeconds(30);
                    while (!done() && DateTime.Now < end)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                };
                // The whole sequence runs inside ClosingBoxes, so any box the dialog raises is
                // counted and then required to be 0.
                int iErrors = ClosingBoxes(() =>
                {
                    form.Show();
                    ((System.Windows.Forms.NumericUpDown)field("_udSrid")).Value = iSrid;
                    ((System.Windows.Forms.TextBox)field("_textPath")).Text = strFile;
                    // The load handler is called after the SRID and the path are set.
                    type.GetMethod("OnLoadBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    // The load counts as finished once the form's _launcher field is null again.
                    wait(() => field("_launcher") == null);
                    // a file of several layers (OSM) offers them all: the first one is taken
                    type.GetMethod("OnAddBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    // After the first offered layer is added, OK starts the import, which is then
                    // awaited until the dialog result is OK.
                    type.GetMethod("OnOkBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    wait(() => form.DialogResult == System.Windows.Forms.DialogResult.OK);
                });
                Assert.Equal(0, iErrors);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                // Single requires exactly one imported layer, even for a file that offered
                // several.
                var layer = form.ImportedLayers.Single();
                using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = layer.SourceAbs }.ConnectionString, true))
                using (var cmd = conn.CreateCommand())
                {
                    // The geometry column's name differs between sources, so it is read from the
                    // database's metadata and written into the query.
                    SqliteHelper.GetGeometryInfo(conn, layer.Name, out string strGeometry, out _, out _);
                    // The layer name is concatenated into the SQL unquoted, so it must be a plain
                    // identifier such as trees or hydrant.
                    cmd.CommandText = $"SELECT name, X({strGeometry}), Y({strGeometry}), SRID({strGeometry}) FROM " + layer.Name;
                    using (var reader = cmd.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        // Index 0 is the name, 1 and 2 are X and Y, 3 the SRID, 4 is filled below
                        // with the geometry columns, and 5 is the database path, which the rename
                        // test uses to reopen the file.
                        var arrValues = new object[] { reader.GetString(0), reader.GetDouble(1), reader.GetDouble(2), reader.GetInt32(3), null, layer.SourceAbs };
                        // A second Read returning false proves the table holds exactly one
                        // feature.
                        Assert.False(reader.Read());
                        // the table's geometry columns, whatever their case
                        arrValues[4] = SqliteHelper.GetTableColumns(conn, layer.Name).Select(c => c.Name).Where(s => s.ToLowerInvariant().Contains("geometry")).ToArray();
                        return arrValues;
                    }
                }
            }
        }

        /// <summary>The imported feature of that name lies at (x, y) in the model's EPSG:25832, in the table's one geometry column.</summary>
        private static void AssertReprojected(object[] arrValues, string strName, double dX, double dY)
        {
            Assert.Equal(strName, arrValues[0]);
            // Precision 0 compares after rounding to whole metres, which is how the expected
            // eastings and northings are given.
            Assert.Equal(dX, (double)arrValues[1], 0);
            Assert.Equal(dY, (double)arrValues[2], 0);
            // SRID 25832 shows that the stored geometry was reprojected into the model's system.
            Assert.Equal(25832, arrValues[3]);
            // the old geometry column is dropped: the table holds the one reprojected column
            Assert.Equal(new[] { "geometry_temp" }, arrValues[4]);
        }

        [Fact]
        public void ShapefileConvertedByOgr2ogrIsImportedAsLayer()
        {
            // a point shapefile (EPSG:25832) that the dialog's own command line hands to ogr2ogr
            string strShp = Path.Combine(_strFolder, "shp", "trees.shp");
            // The shapefile goes to its own subfolder, so its companion files stay apart from the
            // other files in the test folder.
            Directory.CreateDirectory(Path.GetDirectoryName(strShp));
            var attributes = new NetTopologySuite.Features.AttributesTable { { "name", "Linde" } };
            // The point is written in 2D with a single "name" attribute, the value the import
            // reads back.
            Shapefile.WriteAllFeatures(new[] { new NetTopologySuite.Features.Feature(new Point(691000, 5334000), attributes) }, strShp);
            // The SRID stays at the default 25832, the system the coordinates are already in.
            var arrValues = ImportThroughOgr2ogr(strShp);
            Assert.Equal("Linde", arrValues[0]);
            // Precision 3 checks to the millimetre, which a straight conversion without
            // reprojection should keep.
            Assert.Equal(691000, (double)arrValues[1], 3);
            Assert.Equal(5334000, (double)arrValues[2], 3);
            Assert.Equal(25832, arrValues[3]);
        }

        [Fact]
        public void GeoJsonIsReprojectedByOgr2ogrToTheModelSystem()
        {
            // a GeoJSON point (WGS 84) that ogr2ogr reprojects to the model's EPSG:25832
            string strJson = Path.Combine(_strFolder, "trees.geojson");
            // GeoJSON gives coordinates as longitude then latitude, so this point is at 9° E, 48°
            // N.
            File.WriteAllText(strJson, "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"properties\":{\"name\":\"Eiche\"}," +
                                       "\"geometry\":{\"type\":\"Point\",\"coordinates\":[9.0,48.0]}}]}");
            var arrValues = ImportThroughOgr2ogr(strJson);
            Assert.Equal("Eiche", arrValues[0]);
            // 9° E is the central meridian of UTM zone 32, where UTM eastings equal 500000 m.
            Assert.Equal(500000, (double)arrValues[1], 0);
            // The northing of 48° N is checked to the whole metre.
            Assert.Equal(5316300, (double)arrValues[2], 0);
            Assert.Equal(25832, arrValues[3]);
        }

        [Fact]
        public void OsmPointsAreReprojectedFromWgs84ToTheModelSystem()
        {
            // an OSM node (WGS 84) that the dialog takes as EPSG:4326 and the import reprojects to the model's EPSG:25832
            string strOsm = Path.Combine(_strFolder, "shops.osm");
            // One node with a name tag, 0.0005° east and north of the GeoJSON point, so it lands a
            // few tens of metres from it.
            File.WriteAllText(strOsm, "<osm version=\"0.6\"><node id=\"1\" lat=\"48.0005\" lon=\"9.0005\" version=\"1\"><tag k=\"name\" v=\"Backstube\"/></node></osm>");
            // The expected values lie about 37 m east and 56 m north of the 9° E, 48° N point in
            // the GeoJSON test.
            AssertReprojected(ImportThroughOgr2ogr(strOsm), "Backstube", 500037, 5316356);
        }

        [Fact]
        public void ShapefileInWgs84WhoseFieldNamesHoldTheLayersNameIsReprojected()
        {
            // "hydrant" with "hydrant_id" and "hydrant_ty" (EPSG:4326): the import reprojects it to the model's EPSG:25832
            string strShp = Path.Combine(_strFolder, "shp", "hydrant.shp");
            Directory.CreateDirectory(Path.GetDirectoryName(strShp));
            // Two field names start with the layer's own name "hydrant" and sit beside a plain
            // "name" field.
            var attributes = new NetTopologySuite.Features.AttributesTable { { "name", "H1" }, { "hydrant_id", 7 }, { "hydrant_ty", "UF" } };
            // The point is written in degrees (9, 48), matching the 4326 given to the dialog
            // below.
            Shapefile.WriteAllFeatures(new[] { new NetTopologySuite.Features.Feature(new Point(9.0, 48.0), attributes) }, strShp);
            // 4326 replaces the default SRID, so the dialog reads the coordinates as degrees; the
            // result must match the GeoJSON test's 500000/5316300.
            AssertReprojected(ImportThroughOgr2ogr(strShp, 4326), "H1", 500000, 5316300);
        }

        [Fact]
        public void FieldsOfAnImportedLayerAndAnAddedFieldAreRenamedAndRemovedKeepingTheOtherValues()
        {
            // ogr2ogr writes the columns 'kind' and 'height', AddColumn writes "note"
            string strShp = Path.Combine(_strFolder, "shp", "trees.shp");
            Directory.CreateDirectory(Path.GetDirectoryName(strShp));
            // Three attributes: name is kept, kind is renamed and height is dropped, so the check
            // shows that values survive each schema change.
            var attributes = new NetTopologySuite.Features.AttributesTable { { "name", "Linde" }, { "kind", "T" }, { "height", 12 } };
            Shapefile.WriteAllFeatures(new[] { new NetTopologySuite.Features.Feature(new Point(691000, 5334000), attributes) }, strShp);
            // Element 5 of the import result is the imported database's path, which is reopened
            // here after the dialog has closed.
            using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = (string)ImportThroughOgr2ogr(strShp)[5] }.ConnectionString, true))
            using (var cmd = conn.CreateCommand())
            {
                // The default is passed as a quoted SQL literal, so the existing row gets the text
                // n/a.
                SqliteHelper.AddColumn(conn, "trees", "note", "TEXT", "'n/a'");
                // The column just added is renamed at once, so a new column is renamed as well as
                // one written by ogr2ogr.
                SqliteHelper.RenameColumn(conn, "trees", "note", "remark");
                SqliteHelper.RenameColumn(conn, "trees", "kind", "sort");
                // Dropping height must keep the values in the other columns.
                SqliteHelper.DropColumn(conn, "trees", "height");
                // Intersect keeps the order of the first array, so the result must be exactly
                // remark and sort: height, kind and note are gone.
                Assert.Equal(new[] { "remark", "sort" }, new[] { "height", "kind", "note", "remark", "sort" }.Intersect(SqliteHelper.GetTableColumns(conn, "trees").Select(c => c.Name)));
                // The first row concatenates name, sort and remark, "LindeTn/a" when all values
                // are kept; the second counts tables named trees_Back and must be 0.
                cmd.CommandText = "SELECT name || sort || remark FROM trees UNION ALL SELECT count(*) FROM sqlite_master WHERE name = 'trees_Back'";
                using (var reader = cmd.ExecuteReader())
                    Assert.Equal(new[] { "LindeTn/a", "0" }, new[] { reader.Read() ? reader.GetString(0) : null, reader.Read() ? reader.GetString(0) : null });
            }
        }

        [Fact]
        public void LayersShownInTheLayerGridAreOfferedInTheFeaturesLayerList()
        {
            // Bare map and address forms are made only because the vector form's constructor takes
            // them.
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var address = new global::AlvoZo.UI.Tools.Address.AddressForm())
            using (var vector = new global::AlvoZo.UI.Tools.VectorData.VectorDataForm(map, address))
            {
                // Reading Handle forces the window handle to be created.
                Assert.NotEqual(IntPtr.Zero, vector.Handle);
                var layer = new VectorDataSettings.LayerWrapper("trees");
                // The layer is added to the tool's settings after the handle exists, so it shows
                // up only through the grid update below.
                ToolScene.Settings<VectorDataSettings>(vector).Layers.Add(layer);
                // as the tool does once the model is loaded, and after each import
                ToolScene.Call(vector, "UpdateLayerGrid");
                // The features layer combo is read through its repository item.
                var combo = ToolScene.Field<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>(vector, "_rpiComboLayers");
                // Assert.Same requires the combo to hold the settings' own layer object, not a
                // copy or its name.
                Assert.Same(layer, combo.Items.Cast<object>().Single());
                // The bar's combo must show that layer as its current value.
                Assert.Same(layer, ToolScene.Field<DevExpress.XtraBars.BarEditItem>(vector, "_barComboFeaturesLayer").EditValue);
            }
        }

        [Fact]
        public void FeaturesOfAProjectsLayerAreListedWhenTheToolStarts()
        {
            // One feature is written and the connection closed before the tool starts, so the tool
            // reads a finished file.
            using (var conn = CreateLayer())
                Execute(conn, "INSERT INTO trees (name, geom) VALUES ('Linde', MakePointZ(691000, 5334000, 520, 25832))");
            // The ToolScene is created first and disposed last, after the forms.
            using (new ToolScene("VectorTest"))
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var address = new global::AlvoZo.UI.Tools.Address.AddressForm())
            using (var vector = new global::AlvoZo.UI.Tools.VectorData.VectorDataForm(map, address))
            {
                // Selectable, LabelsVisible and GeometryVisible are set to true, and the
                // properties dialog opened below must show each of them.
                var layer = new VectorDataSettings.LayerWrapper("trees") { IdAttribute = "id", Source = "layer.sqlite", SourceAbs = Path.Combine(_strFolder, "layer.sqlite"), Selectable = true, LabelsVisible = true, GeometryVisible = true };
                ToolScene.Settings<VectorDataSettings>(vector).Layers.Add(layer);
                // its handle made with the model loaded, the tool starts (InitializeUi)
                Assert.NotEqual(IntPtr.Zero, vector.Handle);
                // With only one layer, that layer becomes the features combo's current value.
                Assert.Same(layer, ToolScene.Field<DevExpress.XtraBars.BarEditItem>(vector, "_barComboFeaturesLayer").EditValue);
                // The features grid lists the single inserted row.
                Assert.Equal(1, ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(vector, "_gvData").RowCount);
                // the model loaded, the engine makes the layer and the tool sets the project's properties on it: its properties dialog shows them
                ToolScene.Call(vector, "OnModelLoaded");
                // The dialog is built from the feature layer index, the layer, an empty list and
                // the tool's category name.
                using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(Tool("LayerPropertiesForm"), vector.GetFeatureLayerIndex(layer), layer, new List<(string, string)>(), global::AlvoZo.UI.Tools.VectorData.VectorDataForm.CategoryName))
                {
                    form.Show();
                    // NumericUpDown.Value is a decimal, hence the 1m literal; the three boxes must
                    // be ticked and the scale must read 1.
                    Assert.Equal(new object[] { true, true, true, 1m }, new object[] { ToolScene.Field<System.Windows.Forms.CheckBox>(form, "_checkSelectable").Checked, ToolScene.Field<System.Windows.Forms.CheckBox>(form, "_checkLabelsVisible").Checked,
                                                                           ToolScene.Field<System.Windows.Forms.CheckBox>(form, "_checkGeometryVisible").Checked, ToolScene.Field<System.Windows.Forms.NumericUpDown>(form, "_spinScale").Value });
                }
            }
        }

        [Fact]
        public void TheFocusedFeaturesCellsWithAButtonShowTheirValueOnTheSelectionColour()
        {
            // Two rows, so the grid has a first row to focus and a second one unfocused.
            using (var conn = CreateLayer())
                Execute(conn, "INSERT INTO trees (name, measure, geom) VALUES ('Linde', 1.25, MakePointZ(691000, 5334000, 520, 25832)), ('Eiche', 0.8, MakePointZ(691010, 5334000, 520, 25832))");
            using (new ToolScene("VectorTest"))
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var address = new global::AlvoZo.UI.Tools.Address.AddressForm())
            using (var vector = new global::AlvoZo.UI.Tools.VectorData.VectorDataForm(map, address) { Dock = System.Windows.Forms.DockStyle.Fill })
            using (var form = new System.Windows.Forms.Form { Size = new System.Drawing.Size(1000, 700) })
            {
                // The layer is added before the form is shown, so the grid lists its rows when the
                // tool starts.
                ToolScene.Settings<VectorDataSettings>(vector).Layers.Add(new VectorDataSettings.LayerWrapper("trees") { IdAttribute = "id", SourceAbs = Path.Combine(_strFolder, "layer.sqlite") });
                // The tool fills a 1000 × 700 form, so the grid has room to lay out and draw its
                // cells.
                form.Controls.Add(vector);
                form.Show();
                // the first row is focused: its Measure cell (a spin editor with its buttons) is drawn as the row's other cells
                var table = ToolScene.Field<DevExpress.XtraGrid.GridControl>(vector, "_gridData").Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                // Each column's Tag holds its GridColumn, so the "measure" cell is found by field
                // name and not by position.
                var cell = table.Rows[0].Cells.Cast<System.Windows.Forms.DataGridViewCell>().Single(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.OwningColumn.Tag).FieldName == "measure");
                // false asks for the whole cell rectangle and not only its visible part.
                System.Drawing.Rectangle bounds = table.GetCellDisplayRectangle(cell.ColumnIndex, 0, false);
                using (var bitmap = new System.Drawing.Bitmap(table.Width, table.Height))
                {
                    // The whole table is drawn into the bitmap, the same size as the table, so the
                    // cell bounds can be used directly as pixel positions.
                    table.DrawToBitmap(bitmap, new System.Drawing.Rectangle(System.Drawing.Point.Empty, table.Size));
                    // Only the left half of the cell is sampled, inset by 2 px, which leaves out
                    // its right edge; a 100 × 22 cell gives 50 × 18 = 900 pixels.
                    int[] arrText = (from x in Enumerable.Range(bounds.Left + 2, bounds.Width / 2) from y in Enumerable.Range(bounds.Top + 2, bounds.Height - 4) select bitmap.GetPixel(x, y).ToArgb()).ToArray();
                    // Finding both selection colours among the sampled pixels shows the cell
                    // painted with the selection background and text colour.
                    Assert.Contains(cell.InheritedStyle.SelectionBackColor.ToArgb(), arrText);
                    Assert.Contains(cell.InheritedStyle.SelectionForeColor.ToArgb(), arrText);
                }
            }
        }

        /// <summary>The tool started with the model loaded and the one layer of that file, shown in its features grid.</summary>
        private void InTool(string strTable, string strIdAttribute, Action<global::AlvoZo.UI.Tools.VectorData.VectorDataForm, DevExpress.XtraGrid.Views.Grid.GridView> action)
        {
            using (new ToolScene("VectorTest"))
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var address = new global::AlvoZo.UI.Tools.Address.AddressForm())
            using (var vector = new global::AlvoZo.UI.Tools.VectorData.VectorDataForm(map, address))
            {
                // The table name also names the database file, so "walls" opens walls.sqlite in
                // the test folder.
                var layer = new VectorDataSettings.LayerWrapper(strTable) { IdAttribute = strIdAttribute, SourceAbs = Path.Combine(_strFolder, strTable + ".sqlite") };
                ToolScene.Settings<VectorDataSettings>(vector).Layers.Add(layer);
                // Creating the handle starts the tool with the layer already in its settings.
                Assert.NotEqual(IntPtr.Zero, vector.Handle);
                // The action is given the tool and its features grid view while the scene and
                // forms are still alive.
                action(vector, ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(vector, "_gvData"));
            }
        }

        [Fact]
        public void AFeatureOfALayerWithoutIdAttributeIsAddressedByItsRowidWhenClicked()
        {
            // a table without a primary key, as the text import makes
            using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "walls.sqlite") }.ConnectionString, true))
                Execute(conn, "SELECT InitSpatialMetadata(1)", "CREATE TABLE walls (name TEXT)", "SELECT AddGeometryColumn('walls', 'geometry', 25832, 'POINT', 'XYZ')",
                        "INSERT INTO walls (name, geometry) VALUES ('north', MakePointZ(691000, 5334000, 520, 25832)), ('south', MakePointZ(691000, 5333990, 520, 25832))");
            // A null id attribute leaves the feature to be found by its rowid.
            InTool("walls", null, (vector, view) =>
            {
                // the user right-clicks the second feature's name: its menu is for feature 2
                var args = new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new DevExpress.Utils.DXMouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, 0, 0, 0), 1, view.Columns["name"], "south", null);
                // The right click must open no box.
                Assert.Equal(0, ClosingBoxes(() => ToolScene.Call(vector, "OnDataGridRowCellClick", view, args)));
                // The feature menu's label carries the clicked feature in its Tag.
                object feature = ToolScene.Field<DevExpress.XtraBars.BarStaticItem>(vector, "_barLblFeature").Tag;
                // Row 1 of the grid is the second inserted row, whose rowid is 2, passed as the
                // text "2".
                Assert.Equal("2", feature.GetType().GetProperty("Id").GetValue(feature));
                // The popup opened by the right click is hidden before the forms are disposed.
                ToolScene.Field<DevExpress.XtraBars.PopupMenu>(vector, "_pmFeature").HidePopup();
            });
        }

        [Fact]
        public void TheGeometryColumnOfALayerMadeByOgr2ogrIsNotShownInTheFeaturesGrid()
        {
            // ogr2ogr names the column "GEOMETRY", SpatiaLite's metadata "geometry"
            File.WriteAllText(Path.Combine(_strFolder, "trees.geojson"), "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"properties\":{\"name\":\"Linde\"}," +
                                                                      "\"geometry\":{\"type\":\"Point\",\"coordinates\":[691000,5334000]}}]}");
            // ogr2ogr is run with the test folder as working directory, so both file names are
            // relative to it; -a_srs stamps EPSG:25832 without reprojecting the coordinates.
            using (var ogr = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ogr2ogr", "-dsco SPATIALITE=YES -f SQLite trees.sqlite trees.geojson -nln trees -a_srs EPSG:25832") { WorkingDirectory = _strFolder, UseShellExecute = false }))
                Assert.True(ogr.WaitForExit(30000) && ogr.ExitCode == 0);
            // ogc_fid is the key column that ogr2ogr adds, used here as the id attribute.
            InTool("trees", "ogc_fid", (vector, view) =>
            {
                // Only the key and the name are shown, without any geometry column.
                Assert.Equal(new[] { "ogc_fid", "name" }, view.Columns.Select(c => c.FieldName).ToArray());
                // The row's persistent class must have no GEOMETRY member either, whatever the
                // column's case.
                Assert.Null(((global::AlvoZo.Utils.SqliteDataBindingHelper.BasePersistentClass)view.GetRow(0)).ClassInfo.FindMember("GEOMETRY"));
            });
        }

        [Fact]
        public void LayerGridShowsEachLayersTitleAndSwitchesItsVisibility()
        {
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var address = new global::AlvoZo.UI.Tools.Address.AddressForm())
            using (var vector = new global::AlvoZo.UI.Tools.VectorData.VectorDataForm(map, address))
            {
                Assert.NotEqual(IntPtr.Zero, vector.Handle);
                // The title and the 3D visibility are the two values the layer grid must show.
                var layer = new VectorDataSettings.LayerWrapper("trees") { Title = "Trees", Visible3D = true };
                ToolScene.Settings<VectorDataSettings>(vector).Layers.Add(layer);
                // The layer grid is rebuilt after the layer is added.
                ToolScene.Call(vector, "UpdateLayerGrid");
                var view = ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(vector, "_gvLayers");
                var colVisible = ToolScene.Field<DevExpress.XtraGrid.Columns.GridColumn>(vector, "_colVisible");
                // The caption column shows Title and not the table name.
                Assert.Equal("Trees", view.GetRowCellValue(0, ToolScene.Field<DevExpress.XtraGrid.Columns.GridColumn>(vector, "_colCaption")));
                Assert.Equal(true, view.GetRowCellValue(0, colVisible));
                // the user clears the row's check box
                view.SetRowCellValue(0, colVisible, false);
                // Writing the cell updates the layer object itself, with no separate apply step.
                Assert.False(layer.Visible3D);
            }
        }

        [Fact]
        public void TheLayerPropertiesColourMappingsListShowsEachValueWithItsColour()
        {
            // The default constructor is used because only the colour mappings matter here.
            var wrapper = new VectorDataSettings.LayerWrapper();
            wrapper.AttributeColorMappings["Linde"] = System.Drawing.Color.Red;
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(Tool("LayerPropertiesForm"), 0, wrapper, new List<(string, string)>(), "Trees"))
            {
                // UpdateColorMappings fills the list; it is called directly, without showing the
                // form.
                form.GetType().GetMethod("UpdateColorMappings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                var view = ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "_gvMappings");
                // The first row's cells in column order must be the value and then its colour.
                Assert.Equal(new object[] { "Linde", System.Drawing.Color.Red }, view.Columns.Select(c => view.GetRowCellValue(0, c)).ToArray());
            }
        }

        [Fact]
        public void PickingALineStyleInTheLayerPropertiesKeepsThePointAndPolygonStyles()
        {
            // Three different styles, so the test can see which of them the handler changes.
            var wrapper = new VectorDataSettings.LayerWrapper("trees") { PointStyle = 2, LineStyle = 3, PolygonStyle = 1 };
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(Tool("LayerPropertiesForm"), 0, wrapper, new List<(string, string)>(), "Trees"))
            {
                // the user picks the simple quad line style
                var radio = ToolScene.Field<DevExpress.XtraEditors.CheckEdit>(form, "_radioLineSimpleQuad");
                // The radio is checked before its handler is called.
                radio.Checked = true;
                // The handler is called directly with the radio as sender.
                form.GetType().GetMethod("OnStyleRadioCheckedChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { radio, EventArgs.Empty });
                // Only LineStyle changes, to 0; the point style 2 and the polygon style 1 stay as
                // they were.
                Assert.Equal(new[] { 2, 0, 1 }, new[] { wrapper.PointStyle, wrapper.LineStyle, wrapper.PolygonStyle });
            }
        }

        [Fact]
        public void DeletingAFeatureOfALayerWithAnIdAttributeRemovesThatFeature()
        {
            // the trees are numbered in a column of their own, in another order than their rows
            var layer = new VectorDataSettings.LayerWrapper("trees") { IdAttribute = "tree_no" };
            using (var conn = CreateLayer())
            {
                // tree_no is added to the table; Linde gets rowid 1 and tree_no 2, Eiche rowid 2
                // and tree_no 1, so the id and the rowid point at different trees.
                Execute(conn, "ALTER TABLE trees ADD COLUMN tree_no INTEGER",
                        "INSERT INTO trees (tree_no, name) VALUES (2, 'Linde'), (1, 'Eiche')");
                // Feature 1 under IdAttribute tree_no is Eiche, while deleting by rowid 1 would
                // remove Linde.
                Tools("DeleteFeature", new[] { typeof(DbConnection), Tool("FeatureWrapper") }, conn, Feature(layer, 1));
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT group_concat(name) FROM trees";
                    // group_concat over the remaining rows must give just "Linde", so only Eiche,
                    // tree_no 1, was deleted.
                    Assert.Equal("Linde", cmd.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void ARoleColumnDroppedInTheSchemaDialogKeepsItsRoleWhenTheDialogIsCancelled()
        {
            // the layer labels its trees by their height
            var layer = CreateSchemaLayer();
            // The label role is placed on the column that is dropped below.
            layer.LabelAttribute = "height";
            var type = Tool("LayerSchemaForm");
            // The cast picks the constructor that takes IDataSettingsShared.
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(type, (IDataSettingsShared)layer))
            {
                // The drop and the cancel must run without any box.
                Assert.Equal(0, ClosingBoxes(() =>
                {
                    form.Show();
                    // the height column dropped, then the dialog cancelled
                    var drop = type.GetNestedType("TableCommandType", BindingFlags.NonPublic).GetField("DropColumn").GetValue(null);
                    // The handler takes one object array holding the command and the column name.
                    type.GetMethod("ProcessTableCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new object[] { drop, "height" } });
                    // The schema grid is disabled while a command runs; the loop pumps messages
                    // for at most 10 s until it is enabled again.
                    for (DateTime end = DateTime.Now.AddSeconds(10); !((System.Windows.Forms.Control)type.GetField("_gridSchema", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                        System.Windows.Forms.Application.DoEvents();
                    // The dialog's own field list no longer has height, so the drop reached the
                    // dialog.
                    Assert.DoesNotContain(((List<VectorDataSettings.FieldWrapper>)type.GetField("_listFields", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)), f => f.Name == "height");
                    // Cancel is set before Close, so closing the form counts as cancelling.
                    form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    form.Close();
                }));
            }
            // The layer still labels by height, so the drop was not applied to the layer.
            Assert.Equal("height", layer.LabelAttribute);
            // All four fields are still on the layer.
            Assert.Equal(4, layer.Fields.Count);
        }

        [Fact]
        public void TheSchemaDialogLeftOpenByAFailedSaveKeepsTheLayersFileAndSavesOnTheNextTry()
        {
            var layer = CreateSchemaLayer();
            // The original path is kept to check that the first save leaves the layer on it and
            // the second moves it.
            string strSource = layer.SourceAbs;
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(Tool("LayerSchemaForm"), (IDataSettingsShared)layer))
            {
                var arrFolders = new List<string>();
                // Exactly one box, from the failed first save.
                Assert.Equal(1, ClosingBoxes(() =>
                {
                    form.Show();
                    // the first save fails: the new copy's name (the hash of the time) is a folder already, holding
                    // one of the file's name (which Mono would copy into)
                    for (int i = 0; i < 60; i++)
                        arrFolders.Add(Path.Combine(_strFolder, global::Shared.Core.CoreTools.GetMD5HashAsString(DateTime.Now.AddSeconds(i).ToString())));
                    // Each candidate name gets a folder holding a folder named layer.sqlite; the
                    // names hash the current time plus 0 to 59 s, which covers the moment of the
                    // save.
                    arrFolders.ForEach(s => Directory.CreateDirectory(Path.Combine(s, "layer.sqlite")));
                    // OK then Close starts the save, which fails on the folders.
                    form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    form.Close();
                    // the layer stays on its file
                    Assert.Equal(strSource, layer.SourceAbs);
                    // The original file still exists after the failed save.
                    Assert.True(File.Exists(strSource));
                    // the folders gone, the user saves again
                    arrFolders.ForEach(s => Directory.Delete(s, true));
                    // The second Close retries the save once the folders are gone.
                    form.Close();
                }));
            }
            // After a successful save the layer points to a new file, which must exist.
            Assert.NotEqual(strSource, layer.SourceAbs);
            Assert.True(File.Exists(layer.SourceAbs));
        }

        [Fact]
        public void TheSchemaDialogsFieldsStayOnTheLayerWhenItsEditedCopyCannotBeSavedBack()
        {
            var layer = CreateSchemaLayer();
            var type = Tool("LayerSchemaForm");
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(type, (IDataSettingsShared)layer))
            {
                Assert.Equal(1, ClosingBoxes(() =>
                {
                    form.Show();
                    // the height column dropped in the edited copy, which is gone when the user saves
                    var drop = type.GetNestedType("TableCommandType", BindingFlags.NonPublic).GetField("DropColumn").GetValue(null);
                    type.GetMethod("ProcessTableCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new object[] { drop, "height" } });
                    for (DateTime end = DateTime.Now.AddSeconds(10); !ToolScene.Field<System.Windows.Forms.Control>(form, "_gridSchema").Enabled && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                        System.Windows.Forms.Application.DoEvents();
                    // The edited copy's file, named by _strTempFilename, is deleted, so saving it
                    // back must fail.
                    File.Delete(ToolScene.Field<string>(form, "_strTempFilename"));
                    // OK then Close starts the save of the missing copy, which raises the one
                    // expected box.
                    form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    form.Close();
                }));
            }
            // the layer's file still has the column
            Assert.Contains("height", layer.Fields.Keys);
        }

        [Fact]
        public void ADecimalDefaultTypedWithACommaUnderACommaCultureIsStoredAsThatNumber()
        {
            var layer = CreateSchemaLayer();
            // The thread culture is kept so the finally block can restore it for later tests.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as decimal separator, so "2,5" is a valid number under it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // The try/finally restores the culture even when an assert fails.
            try
            {
                using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(Tool("LayerSchemaForm"), (IDataSettingsShared)layer))
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.Show();
                    // the user adds a REAL column "width" with the default 2,5
                    timer.Tick += (s, e) =>
                    {
                        // Each tick looks for the new field dialog, which opens modally from the
                        // add click below.
                        var dlg = System.Windows.Forms.Application.OpenForms.OfType<global::AlvoZo.UI.Tools.VectorData.NewFieldForm>().FirstOrDefault();
                        // Until the dialog is open the tick does nothing.
                        if (dlg == null) return;
                        // The timer is stopped first, so the dialog is filled only once.
                        timer.Stop();
                        ToolScene.Field<DevExpress.XtraEditors.TextEdit>(dlg, "_textName").Text = "width";
                        // REAL is chosen as the type so the default is treated as a number.
                        ToolScene.Field<DevExpress.XtraEditors.ComboBoxEdit>(dlg, "_comboType").SelectedItem = SqliteHelper.FieldDataType.REAL;
                        ToolScene.Field<DevExpress.XtraEditors.TextEdit>(dlg, "_textDefault").Text = "2,5";
                        // Setting DialogResult on a modal form closes it with that result, which
                        // lets the add click return.
                        dlg.DialogResult = System.Windows.Forms.DialogResult.OK;
                    };
                    timer.Start();
                    // The add handler opens the dialog modally; the timer fills in and closes it
                    // from inside that loop.
                    ToolScene.Call(form, "OnAddItemClick", null, null);
                    // The loop waits for at most 10 s until the schema grid is enabled again,
                    // after the column is added.
                    for (DateTime end = DateTime.Now.AddSeconds(10); !ToolScene.Field<System.Windows.Forms.Control>(form, "_gridSchema").Enabled && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                        System.Windows.Forms.Application.DoEvents();
                    // The form's own open connection is used, so the edited copy the dialog is
                    // working on is read.
                    using (var cmd = ToolScene.Field<DbConnection>(form, "_conn").CreateCommand())
                    {
                        cmd.CommandText = "SELECT dflt_value FROM pragma_table_info('trees') WHERE name = 'width'";
                        // The default stored is "2.5" with a point, the same number as the typed
                        // "2,5".
                        Assert.Equal("2.5", cmd.ExecuteScalar());
                    }
                    // Cancel is set before Close, so the form is closed as cancelled.
                    form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    form.Close();
                }
            }
            finally
            {
                // The original culture is restored whatever happened above.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheGeometryOfAFeatureInATableWithoutTypeColumnIsFetched()
        {
            // a table without the tool's internal columns, as the text import makes
            using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "walls.sqlite") }.ConnectionString, true))
            {
                // The table has only a name and a geometry column, without the tool's id, type and
                // other internal columns.
                Execute(conn, "SELECT InitSpatialMetadata(1)", "CREATE TABLE walls (name TEXT)", "SELECT AddGeometryColumn('walls', 'geometry', 25832, 'POINT', 'XYZ')",
                        "INSERT INTO walls (name, geometry) VALUES ('north', MakePointZ(691000, 5334000, 520, 25832))");
                // The layer has no id attribute, so feature 1 is looked up by rowid 1, the only
                // row.
                var args = new object[] { conn, Feature(new VectorDataSettings.LayerWrapper("walls"), 1), 0 };
                var geom = (Geometry)Tool("VectorLayerTools").GetMethod("FetchGeometry", BindingFlags.Static | BindingFlags.NonPublic, null,
                    new[] { typeof(DbConnection), Tool("FeatureWrapper"), typeof(int).MakeByRefType() }, null).Invoke(null, args);
                // A geometry must come back even though the table lacks the type column.
                Assert.NotNull(geom);
                Assert.Equal(691000, geom.Coordinate.X);
                // The by-ref argument went in as 0 and is written back into args[2] by reflection;
                // for this table it must come back as 100.
                Assert.Equal(100, args[2]);
            }
        }
    }
}
