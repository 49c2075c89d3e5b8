/*
 * Drives three batch-tool forms end to end as a user would. Fields are filled through their
 * private controls and the start or export button is clicked. The test then pumps the message loop
 * until the tool's closing message box appears and compares its title with one of the program's
 * resource strings. Each test works in a fresh temp folder that is deleted in finally. The WFS and
 * map tests first initialise the engine and set the model SRID to 25832. Local WFS and tile
 * servers supply the data, and the written files are read back to check the results, through
 * SQLite for the databases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AlvoZo.UI.Batch.ModelExtractor;
using AlvoZo.XML.Tools;
using DevExpress.XtraEditors;
using DotSpatial.Projections;
using MapServers;
using Microsoft.Data.Sqlite;
using NetTopologySuite.Geometries;
using Shared.UI.Forms;
using Xunit;

namespace Program.Tests.AlvoZo.Exporters
{
    /// <summary>The batch tools of 001: model extractor, local vector database from a WFS, local map database.</summary>
    [Collection("WinForms")]
    public class BatchToolTests
    {
        /// <summary>The engine stand-in's own setter of the loaded model's SRID.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        /// <summary>
        /// Reads a private instance field declared on the object's runtime type; with a wrong name
        /// GetField returns null and the call fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        private static Form CreateForm(string strType, params object[] args)
        {
            // The type is looked up by name in the program assembly, the one that holds
            // ExtractorForm. The binder picks the constructor, public or not, whose parameters
            // match the given arguments.
            Type type = typeof(ExtractorForm).Assembly.GetType(strType);
            return (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        /// <summary>Keeps the UI going until the tool's closing message box shows; closes it and gives its title.</summary>
        private static string WaitForMessageBox(int iSeconds)
        {
            string strTitle = null;
            // A WinForms timer ticks on the UI thread and only while messages are pumped, which
            // the DoEvents loop below does every 20 ms. Each tick looks for the box, so it is
            // checked every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.OfType<TemplateMessageBox>().FirstOrDefault();
                if (box != null)
                {
                    timer.Stop();
                    strTitle = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            var watch = Stopwatch.StartNew();
            // Ends when the title is captured or after iSeconds; on timeout null is returned, so
            // the caller's Assert.Equal fails instead of hanging.
            while (strTitle == null && watch.Elapsed.TotalSeconds < iSeconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            timer.Dispose();
            return strTitle;
        }

        private static string Resource(string strName)
        {
            // The expected title comes from the program's own generated resource property rather
            // than a literal in the test.
            return (string)typeof(ExtractorForm).Assembly.GetType("AlvoZo.Properties.Resources")
                .GetProperty(strName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        private static long Scalar(string strFile, string strSql)
        {
            // Opens a fresh connection for each query and returns the first column of the first
            // row as a long.
            using (var conn = new SqliteConnection("Data Source=" + strFile))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    return Convert.ToInt64(cmd.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void ModelExtractorTakesTheModelOutOfItsDatabase()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                string strModel = Path.Combine(strFolder, "model.ccf");
                string strOutput = Path.Combine(strFolder, "out");
                // Builds the input model: a file database holding one five-byte buffer under the
                // key cloud/tile0.bin, which the extractor must write back out.
                IntPtr db = global::AlvoZo.NET.FileDatabase.Open(strModel, 0);
                byte[] abCloud = { 1, 2, 3, 4, 5 };
                // StoreBuffer takes an unmanaged pointer, so the bytes are first copied to native
                // memory, which is freed once they are stored.
                IntPtr ptr = Marshal.AllocHGlobal(abCloud.Length);
                Marshal.Copy(abCloud, 0, ptr, abCloud.Length);
                Assert.Equal(1, global::AlvoZo.NET.FileDatabase.StoreBuffer(db, "cloud/tile0.bin", ptr, abCloud.Length));
                Marshal.FreeHGlobal(ptr);
                // The database is closed before the form works on the same file.
                global::AlvoZo.NET.FileDatabase.Close(db);

                using (var form = new ExtractorForm())
                {
                    form.Show();
                    Field<TextEdit>(form, "_textInput").Text = strModel;
                    Field<TextEdit>(form, "_textOutput").Text = strOutput;
                    // Only the point-cloud part is selected for extraction.
                    Field<CheckEdit>(form, "_checkPointcloud").Checked = true;
                    Field<SimpleButton>(form, "_btnStartStop").PerformClick();
                    Assert.Equal(Resource("strExtractionFinished"), WaitForMessageBox(30));
                }

                // The slash in the key comes back as a cloud subfolder of the output, and the
                // bytes must match exactly.
                Assert.Equal(abCloud, File.ReadAllBytes(Path.Combine(strOutput, "cloud", "tile0.bin")));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        /// <summary>Runs the WFS batch on the layer of the service into strDestination and gives the closing message's title.</summary>
        private static string RunWfs2Db(string strService, string strDestination)
        {
            // The engine is initialised with zero pointers and the model SRID is set to 25832,
            // matching the region's coordinates and the layer's coordinate system below.
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            SetModelSrid(25832);
            // Four x y z triples make a 200 m square, from 690900 to 691100 east and from 5333900
            // to 5334100 north. It is passed to the form's constructor as its only region.
            var region = new RegionsSettings.RegionWrapper { Points = "690900 5333900 0 691100 5333900 0 691100 5334100 0 690900 5334100 0" };
            using (var form = CreateForm("AlvoZo.UI.Batch.Wfs2Db.Wfs2DbForm", new List<RegionsSettings.RegionWrapper> { region }))
            {
                form.Show();
                Field<TextEdit>(form, "_textService").Text = strService;
                Field<TextEdit>(form, "_textDestination").Text = strDestination;
                // the layer as the engine lists it after a query: name and coordinate system
                Type typeLayer = form.GetType().GetNestedType("LayerWrapper", BindingFlags.NonPublic);
                // The nested LayerWrapper is private, so it is created by reflection from the
                // server's type name and the WKT of EPSG 25832. It goes straight into the combo
                // without a query to the server.
                object layer = Activator.CreateInstance(typeLayer, WfsServer.TypeName, ProjectionInfo.FromEpsgCode(25832).CoordinateSystem.WKT);
                ComboBoxEdit layers = Field<ComboBoxEdit>(form, "_comboLayers");
                layers.Properties.Items.Add(layer);
                layers.SelectedIndex = 0;
                // Chooses export by region and picks the one region given to the constructor.
                Field<CheckEdit>(form, "_radioRegionSelection").Checked = true;
                Field<ComboBoxEdit>(form, "_comboRegion").SelectedIndex = 0;
                Field<SimpleButton>(form, "_btnExport").PerformClick();
                return WaitForMessageBox(60);
            }
        }

        [Fact]
        public void WfsLayerFillsASpatiaLiteTable()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                string strDb = Path.Combine(strFolder, "objects.db");
                // The WFS server lives only for the export; the database is read after the server
                // is disposed.
                using (var server = new WfsServer())
                {
                    server.Start();
                    Assert.Equal(Resource("strObjectsSaved"), RunWfs2Db(server.WfsUrl, strDb));
                }

                string strTable = null;
                using (var conn = new SqliteConnection("Data Source=" + strDb))
                {
                    conn.Open();
                    using (var cmd = conn.CreateCommand())
                    {
                        // The tool chooses the table name, so it is read from SpatiaLite's
                        // geometry_columns metadata rather than assumed.
                        cmd.CommandText = "SELECT f_table_name FROM geometry_columns";
                        strTable = (string)cmd.ExecuteScalar();
                    }
                }
                // Every feature the server serves must arrive with a geometry, and exactly one
                // must keep the attributes name Eiche and height 20.
                Assert.Equal(WfsServer.Features.Length, Scalar(strDb, "SELECT count(*) FROM \"" + strTable + "\" WHERE geom IS NOT NULL"));
                Assert.Equal(1, Scalar(strDb, "SELECT count(*) FROM \"" + strTable + "\" WHERE name = 'Eiche' AND height = 20"));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void WfsThatDoesNotAnswerEndsInAnError()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                // a port that nothing listens on
                var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                listener.Start();
                int iPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();

                string strDb = Path.Combine(strFolder, "objects.db");
                Assert.Equal(Resource("strError"), RunWfs2Db("http://127.0.0.1:" + iPort + "/wfs", strDb));
                // A failed request must leave no database file behind.
                Assert.False(File.Exists(strDb));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void MapDatabaseHoldsTheTilesOfTheRegion()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                string strMbTiles = Path.Combine(strFolder, "map.mbtiles");
                using (var server = new TileWmsServer())
                {
                    server.Start();
                    global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
                    SetModelSrid(25832);
                    Type typeForm = typeof(ExtractorForm).Assembly.GetType("AlvoZo.UI.Batch.MbTiler.MbTilerForm");
                    // TileUrl is a public static field; it is set before the form is created so
                    // the tiles come from the local server's osm template.
                    typeForm.GetField("TileUrl").SetValue(null, server.TileTemplate("osm"));
                    var settings = new MapSettings("AlvoZo.UI.Tools.Map.MapForm");
                    // The constructor receives the map settings, false, a position of 691000,
                    // 5334000, 0 in the model's coordinates, and null.
                    using (var form = CreateForm(typeForm.FullName, settings, false, new Shared.Geo.Common.GeoVector3(691000m, 5334000m, 0m), null))
                    {
                        form.Show();
                        Field<TextEdit>(form, "_textExport").Text = strMbTiles;
                        // The resolution track bar is set to 12, the highest zoom level the
                        // assertions below expect in the file.
                        Field<TrackBarControl>(form, "_trackResolution").Value = 12;
                        // a region drawn on the map (web mercator), about 1 km wide, near Munich
                        var region = new GeometryFactory().ToGeometry(new Envelope(1288000, 1289000, 6130000, 6131000));
                        // Calling the private handler has the same effect here as the user
                        // finishing a drawn region on the map.
                        typeForm.GetMethod("OnMapGeometryDefined", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { region });
                        Field<SimpleButton>(form, "_btnExport").PerformClick();
                        Assert.Equal(Resource("strSuccess"), WaitForMessageBox(60));
                    }
                }

                // one tile a zoom level from 0 to 12 at least, each a PNG
                Assert.InRange(Scalar(strMbTiles, "SELECT count(DISTINCT zoom_level) FROM tiles"), 13, 13);
                // Compares the hex of each tile's first four bytes with a fixed prefix; no tile
                // may differ.
                Assert.Equal(0, Scalar(strMbTiles, "SELECT count(*) FROM tiles WHERE substr(hex(tile_data), 1, 8) <> '89504E47'"));
                // Zoom level 0 holds a single tile, column 0, row 0, which must be present exactly
                // once.
                Assert.Equal(1, Scalar(strMbTiles, "SELECT count(*) FROM tiles WHERE zoom_level = 0 AND tile_column = 0 AND tile_row = 0"));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }
    }
}
