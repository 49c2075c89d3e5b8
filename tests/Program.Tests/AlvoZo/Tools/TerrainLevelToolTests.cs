/*
 * Tests the terrain-level tool in two parts: the point import dialog, which reads XYZ text and
 * shapefiles into a SpatiaLite TERRAIN table, and the tool form, whose levels database and points
 * grid are reached through reflection. Each test works in its own temp folder. Import builds the
 * database and runs the dialog modally; the tests then query the table or read the dialog's
 * imported and skipped counts. The tool-form test sets the static project and the model SRID, and
 * resets both in finally, because that state outlives the test.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools.TerrainLevel;
using Microsoft.Data.Sqlite;
using NetTopologySuite.IO;
using Shared.Sqlite.Utils;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The terrain-level tool's point import (ImportPointsForm) into its SpatiaLite database.</summary>
    [Collection("WinForms")]
    public class TerrainLevelToolTests
    {
        /// <summary>
        /// One folder per test instance, named with a fresh GUID. xUnit makes a new instance for
        /// each test, so no two tests share the database file.
        /// </summary>
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "TerrainLevel-" + Guid.NewGuid().ToString("N"));

        /// <summary>The points table that the tool reads (TE_NAME, TE_GEOM), with an old point the import replaces; the file imported into it.</summary>
        private DbConnection Import(string strFile, string strText, out ImportPointsForm form)
        {
            // Created before the file and the database are written; CreateDirectory does nothing
            // if the folder already exists.
            Directory.CreateDirectory(_strFolder);
            // A null text means the caller has already written the file, as the shapefile test
            // does, so nothing is overwritten.
            if (strText != null)
                File.WriteAllText(Path.Combine(_strFolder, strFile), strText);
            var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "TerrainLevel.sqlite") }.ConnectionString, true);
            using (var command = conn.CreateCommand())
            {
                // The 'old' row has a name but no geometry. After an import the tests find only
                // the imported rows, which shows the dialog replaced it.
                command.CommandText = "CREATE TABLE TERRAIN (TE_NAME TEXT, TE_GEOM BLOB); INSERT INTO TERRAIN (TE_NAME) VALUES ('old');";
                command.ExecuteNonQuery();
            }
            form = new ImportPointsForm(conn, Path.Combine(_strFolder, strFile));
            // ShowDialog returns only when the dialog closes. The assertion requires it to end
            // with OK without any user input.
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            // The caller owns and disposes the connection; the form comes back through the out
            // parameter so its counts can be read.
            return conn;
        }

        [Fact]
        public void XyzPointsAreImportedIntoTheTerrainTable()
        {
            ImportPointsForm form;
            // A space-separated line and a comma-separated line: both forms are accepted and
            // produce the same underscore-joined name format.
            using (var conn = Import("levels.xyz", "100.5 200 3.25\n101,201,4\n", out form))
            using (var command = conn.CreateCommand())
            {
                Assert.Equal(2, form.ImportedCount);
                // Ordering by name fixes the row order: "100.5_200_3.25" sorts before "101_201_4".
                command.CommandText = "SELECT TE_NAME, TE_GEOM FROM TERRAIN ORDER BY TE_NAME";
                using (var reader = command.ExecuteReader())
                {
                    // TE_GEOM holds a SpatiaLite geometry blob, which NetTopologySuite's
                    // GaiaGeoReader decodes so that X, Y and Z can be checked.
                    var geoReader = new GaiaGeoReader();
                    // Each name is the line's three numbers as written, joined by underscores:
                    // 100.5 200 3.25 becomes "100.5_200_3.25".
                    foreach (var expected in new[] { Tuple.Create("100.5_200_3.25", 100.5, 200.0, 3.25), Tuple.Create("101_201_4", 101.0, 201.0, 4.0) })
                    {
                        Assert.True(reader.Read());
                        Assert.Equal(expected.Item1, reader.GetString(0));
                        var point = geoReader.Read((byte[])reader.GetValue(1));
                        Assert.Equal(expected.Item2, point.Coordinate.X);
                        Assert.Equal(expected.Item3, point.Coordinate.Y);
                        Assert.Equal(expected.Item4, point.Coordinate.Z);
                    }
                    // There is no third row, because the 'old' row inserted by Import is gone.
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void AnXyzLineThatDoesNotParseIsSkipped()
        {
            ImportPointsForm form;
            // The second line does not hold three numbers. It is counted as skipped, and the first
            // line is still imported.
            using (var conn = Import("levels.txt", "5 6 7\nheight: 12\n", out form))
            using (var command = conn.CreateCommand())
            {
                Assert.Equal(1, form.ImportedCount);
                Assert.Equal(1, form.SkippedCount);
                command.CommandText = "SELECT group_concat(TE_NAME) FROM TERRAIN";
                // group_concat over the remaining rows gives just "5_6_7", so neither the skipped
                // line nor 'old' is stored.
                Assert.Equal("5_6_7", command.ExecuteScalar());
            }
        }
    

        [Fact]
        public void AnXyzFileThatCannotBeReadIsReportedAsAFailure()
        {
            Directory.CreateDirectory(_strFolder);
            using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "TerrainLevel.sqlite") }.ConnectionString, true))
            {
                using (var command = conn.CreateCommand())
                {
                    // The table is built by hand rather than through Import, because Import
                    // asserts an OK result and this dialog must not end with OK.
                    command.CommandText = "CREATE TABLE TERRAIN (TE_NAME TEXT, TE_GEOM BLOB);";
                    command.ExecuteNonQuery();
                }
                // the file is gone: the error is shown, and the dialog closed by the user does not report an import
                bool bAsked = false;
                // missing.xyz is never written.
                using (var form = new ImportPointsForm(conn, Path.Combine(_strFolder, "missing.xyz")))
                using (var timer = new Timer { Interval = 200 })
                {
                    // The timer ticks while the modal loop runs. The first tick that finds the
                    // message box closes it and records it. A later tick, once the box is gone,
                    // cancels the dialog so that ShowDialog returns.
                    timer.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.OfType<Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault();
                        if (box != null)
                        {
                            bAsked = true;
                            box.Close();
                        }
                        else if (bAsked)
                            form.DialogResult = DialogResult.Cancel;
                    };
                    timer.Start();
                    Assert.NotEqual(DialogResult.OK, form.ShowDialog());
                }
                // This shows the error was reported, rather than the dialog simply closing.
                Assert.True(bAsked);
            }
        }

        [Fact]
        public void ShapefilePointsAreImportedWithTheirHeights()
        {
            Directory.CreateDirectory(_strFolder);
            var factory = new NetTopologySuite.Geometries.GeometryFactory();
            // WriteGeometryCollection takes the path without an extension and writes levels.shp,
            // which Import then opens by name.
            ShapefileWriter.WriteGeometryCollection(Path.Combine(_strFolder, "levels"), factory.CreateGeometryCollection(new NetTopologySuite.Geometries.Geometry[]
            {
                factory.CreatePoint(new NetTopologySuite.Geometries.CoordinateZ(7, 8, 9.5)),
                factory.CreatePoint(new NetTopologySuite.Geometries.CoordinateZ(1, 2, 3))
            }));
            ImportPointsForm form;
            // The text is null, so the shapefile already written is left as it is.
            using (var conn = Import("levels.shp", null, out form))
            using (var command = conn.CreateCommand())
            {
                Assert.Equal(2, form.ImportedCount);
                // Sorting in the subquery makes group_concat join the names in order. The Z values
                // 3 and 9.5 from CoordinateZ appear in the names.
                command.CommandText = "SELECT group_concat(TE_NAME, ' ') FROM (SELECT TE_NAME FROM TERRAIN ORDER BY TE_NAME)";
                Assert.Equal("1_2_3 7_8_9.5", command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Sets the loaded model's SRID in the native AlvoZo.Interop library; this state is shared
        /// by every test in the process.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        [Fact]
        public void TheToolMakesItsLevelsDatabaseAndListsItsLevels()
        {
            // Project is a static, non-public property of TemplateToolControl. The project file
            // placed in this test's folder decides where the tool keeps its files.
            PropertyInfo project = typeof(global::AlvoZo.UI.Tools.TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new global::AlvoZo.XML.Projects.AlvoZoProject { Filename = Path.Combine(_strFolder, "project.p3dp") });
            // 25832 is the EPSG code the tests use for the model.
            SetModelSrid(25832);
            try
            {
                using (var scene = new ToolScene("TerrainLevelTest"))
                using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
                using (var tool = (Control)Activator.CreateInstance(typeof(ImportPointsForm).Assembly.GetType("AlvoZo.UI.Tools.TerrainLevel.TerrainLevelForm"),
                           BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { map }, null))
                {
                    // the tool's database, made as the tool opens on a saved project
                    ToolScene.Call(tool, "InitializeDatabase", true);
                    // InitializeDatabase(true) has to leave the tool holding an open levels
                    // connection.
                    Assert.NotNull(ToolScene.Field<DbConnection>(tool, "_connLevelDb"));

                    // a level in its table (as a licensed Add stores it) is listed, and the points bar is enabled
                    var conn = ToolScene.Field<DbConnection>(tool, "_connLevelDb");
                    using (var command = conn.CreateCommand())
                    {
                        // Pt_Id holds easting/northing/height with three decimals, separated by
                        // slashes.
                        command.CommandText = "INSERT INTO TerrainLevel (Pt_Id, Visible, Distances, TerrainProfile) VALUES (@Pt_Id, 1, 0, 0)";
                        command.AddParameter("@Pt_Id", "691000.000/5334000.000/12.500");
                        command.ExecuteNonQuery();
                    }
                    // PopulateGrid reloads the grid from _connLevelDb, so the inserted row appears
                    // only after this call.
                    ToolScene.Call(tool, "PopulateGrid");
                    var view = ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvPoints");
                    Assert.Equal(1, view.RowCount);
                    Assert.Equal("691000.000/5334000.000/12.500", view.GetRowCellValue(0, "Pt_Id"));
                    // With a level listed, the points Add button is enabled.
                    Assert.True(ToolScene.Field<DevExpress.XtraBars.BarButtonItem>(tool, "_barBtnPointsAdd").Enabled);
                    // Closed explicitly, because the using blocks above do not cover this
                    // connection.
                    conn.Dispose();
                }
            }
            finally
            {
                // Reset in finally, so a failed assertion still leaves SRID 0 and no project for
                // the tests that follow.
                SetModelSrid(0);
                project.SetValue(null, null);
            }
        }

        [Fact]
        public void TheToolsGridListsTheTerrainTableAndReportsTheFocusedRow()
        {
            Directory.CreateDirectory(_strFolder);
            using (var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "TerrainLevel.sqlite") }.ConnectionString, true))
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var tool = (Control)Activator.CreateInstance(typeof(ImportPointsForm).Assembly.GetType("AlvoZo.UI.Tools.TerrainLevel.TerrainLevelForm"),
                       BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { map }, null))
            {
                using (var command = conn.CreateCommand())
                {
                    // A TerrainLevel table made by hand; 'a' is visible and 'b' is not.
                    command.CommandText = "CREATE TABLE TerrainLevel (Id INTEGER PRIMARY KEY, Pt_Id TEXT, Visible INTEGER, Geom BLOB); INSERT INTO TerrainLevel (Pt_Id, Visible) VALUES ('a', 1), ('b', 0);";
                    command.ExecuteNonQuery();
                }
                // Reads a private instance field of the tool by name.
                Func<string, object> field = strName => tool.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
                // The injected connection takes the place of the database InitializeDatabase would
                // make, so this test needs neither a project nor an SRID.
                tool.GetType().GetField("_connLevelDb", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tool, conn);
                tool.GetType().GetMethod("PopulateGrid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, null);

                // the grid lists the table's rows, its checkbox filled by the tool from Visible
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)field("_gvPoints");
                Assert.Equal(2, view.RowCount);
                Assert.Equal("a", view.GetRowCellValue(0, "Pt_Id"));
                Assert.Equal("b", view.GetRowCellValue(1, "Pt_Id"));
                // Visible 0 on 'b' appears in the grid as an unchecked box.
                Assert.Equal(false, view.GetRowCellValue(1, (DevExpress.XtraGrid.Columns.GridColumn)field("_visible_")));

                // moving off every row, then onto the second, reaches the tool's Remove button
                var remove = (DevExpress.XtraBars.BarButtonItem)field("_barBtnPointsRemove");
                // InvalidRowHandle means no row has focus, which disables Remove.
                view.FocusedRowHandle = DevExpress.XtraGrid.GridControl.InvalidRowHandle;
                Assert.False(remove.Enabled);
                view.FocusedRowHandle = 1;
                Assert.True(remove.Enabled);
            }
        }
    }
}
