/*
 * Tests the map tool and its WMS dialogs. ShowMap puts the camera at a known UTM position, picks a
 * Web Mercator background through the non-public Settings, and loads the map into a shown host.
 * The tests then call non-public handlers by reflection and check the engine camera, the regions
 * tool's settings or the rendered image, predicting values by converting between EPSG:25832 and
 * EPSG:3857. The WMS tests run the manager, the legend form and capabilities reading against local
 * servers and read the resulting MapSettings.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Tools;
using MapServers;
using Shared.Geo.Common;
using Shared.UI.Forms;
using Xunit;
using static Program.Tests.AlvoZo.Tools.ToolScene;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The map tool's WMS manager over the WMS stand-in (stubs/servers/MapServers).</summary>
    [Collection("WinForms")]
    public class MapToolTests
    {
        /// <summary>Types the address into the manager and presses its Add button.</summary>
        private static void AddService(WmsManagerForm form, string strUrl)
        {
            Field<TextBox>(form, "_textNewUrl").Text = strUrl;
            // PerformClick raises Click synchronously, so the add, including any message box it
            // opens, has finished when this returns.
            Field<Button>(form, "_btnAdd").PerformClick();
        }

        /// <summary>The engine stand-in's own setter of the loaded model's SRID.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        /// <summary>
        /// The map tool shown in the window over a UTM model (EPSG:25832, the camera at 691000/5334000) on the blank
        /// background (the source combo's 14th entry, a Web Mercator map); gives its map box.
        /// </summary>
        private static SharpMap.Forms.MapBox ShowMap(Form host, MapForm map)
        {
            // 691000/5334000 is the point the tests below convert, click away from and draw
            // around.
            global::AlvoZo.NET.AlvoZoNET.SetCameraPosition(0, 691000, 5334000, 500);
            ((MapSettings)typeof(MapForm).GetProperty("Settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map)).SelectedService = -14;
            host.Controls.Add(map);
            host.Show();
            map.Load();
            // DoEvents lets the shown host process pending layout and paint messages before the
            // box is used.
            Application.DoEvents();
            return Field<SharpMap.Forms.MapBox>(map, "_mapBox");
        }

        [Fact]
        public void DoubleClickOnTheMapMovesTheCameraToItsWorldPosition()
        {
            SetModelSrid(25832);
            using (var scene = new ToolScene("MapTest"))
            using (var host = new Form { Width = 600, Height = 500 })
            using (var map = new MapForm { Dock = DockStyle.Fill })
            {
                var box = ShowMap(host, map);
                Assert.True(box.Enabled);
                // A point at one third of the width and one quarter of the height lies off the
                // box's centre, so its world position differs from the camera's start.
                var pt = new Point(box.Width / 3, box.Height / 4);
                var world = box.Map.ImageToWorld(pt);
                // The cursor is moved to the same point as the event arguments, so the handler
                // finds that point whether it reads the event or the cursor.
                Cursor.Position = box.PointToScreen(pt);
                // OnMouseDoubleClick is protected, so it is invoked by reflection to raise the
                // double-click without real input.
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 2, pt.X, pt.Y, 0) });

                var expected = CoordinateTransformationService.GetTransformation(3857, 25832).Transform(world.X, world.Y);
                Assert.Equal(expected.X, global::AlvoZo.NET.AlvoZoNET.GetCameraPositionX(0), 3);
                Assert.Equal(expected.Y, global::AlvoZo.NET.AlvoZoNET.GetCameraPositionY(0), 3);
                // The expected easting must differ from the start at 691000, so the test cannot
                // pass if the camera never moved.
                Assert.NotEqual(691000, expected.X, 0);
            }
        }

        [Fact]
        public void RegionDrawnOnTheMapBecomesThatRegionInTheRegionsTool()
        {
            SetModelSrid(25832);
            using (var scene = new ToolScene("MapTest"))
            using (var host = new Form { Width = 600, Height = 500 })
            using (var map = new MapForm { Dock = DockStyle.Fill })
            using (var regions = new global::AlvoZo.UI.Tools.Regions.RegionsForm(map))
            {
                ShowMap(host, map);
                regions.Load();
                map.RegisterRegionTool(regions);
                Call(map, "OnNewRegionBtnClick", null, null);

                // a triangle drawn on the (Web Mercator) map, its ring closed
                var toMap = CoordinateTransformationService.GetTransformation(25832, 3857);
                // The corners are given in EPSG:25832 and converted to Web Mercator, as the map
                // would deliver them. The ring repeats its first point to close, so it has four
                // coordinates.
                var ring = new[] { new[] { 691000d, 5334000d }, new[] { 691100d, 5334000d }, new[] { 691000d, 5334100d }, new[] { 691000d, 5334000d } }
                    .Select(p => toMap.Transform(p[0], p[1])).Select(p => new NetTopologySuite.Geometries.Coordinate(p.X, p.Y)).ToArray();
                Call(map, "OnMapGeometryDefined", new NetTopologySuite.Geometries.GeometryFactory().CreatePolygon(ring));

                double[] values = Settings<RegionsSettings>(regions).RegionList.Single().Points.Split(';').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                // The twelve values are four points of three values each, the closing point
                // included. Index 3 is the second point's easting, 691100, and index 7 is the
                // third point's northing, 5334100. This shows the region came back in EPSG:25832,
                // within 0.1 m after both transformations.
                Assert.Equal(12, values.Length);
                Assert.Equal(691100, values[3], 1);
                Assert.Equal(5334100, values[7], 1);
            }
        }

        [Fact]
        public void ShapefileLayerShowsItsFeaturesInTheMap()
        {
            string strShp = Path.Combine(Path.GetTempPath(), "MapShp-" + Guid.NewGuid().ToString("N"));
            // The factory tags the line with SRID 25832. Its ends at 690900 and 691100 lie 100 m
            // either side of the camera's easting, at the same northing.
            var factory = new NetTopologySuite.Geometries.GeometryFactory(new NetTopologySuite.Geometries.PrecisionModel(), 25832);
            NetTopologySuite.IO.ShapefileWriter.WriteGeometryCollection(strShp, factory.CreateGeometryCollection(new NetTopologySuite.Geometries.Geometry[]
            {
                factory.CreateLineString(new[] { new NetTopologySuite.Geometries.Coordinate(690900, 5334000), new NetTopologySuite.Geometries.Coordinate(691100, 5334000) })
            }));
            SetModelSrid(25832);
            try
            {
                using (var scene = new ToolScene("MapTest"))
                using (var host = new Form { Width = 600, Height = 500 })
                using (var map = new MapForm { Dock = DockStyle.Fill })
                {
                    var box = ShowMap(host, map);

                    // the shapefile's line, added the way the map adds every vector layer
                    var geom = new NetTopologySuite.IO.ShapefileReader(strShp + ".shp").ReadAll().GetGeometryN(0);
                    // InitializeVectorLayer is non-public and returns a pair. Its V2 property,
                    // read by reflection, holds the vector layer, which must already be among the
                    // map's layers.
                    var pair = typeof(MapForm).GetMethod("InitializeVectorLayer", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(map, new object[] { new SharpMap.Layers.VectorLayer("roads", new SharpMap.Data.Providers.GeometryProvider(geom)) });
                    var layer = (SharpMap.Layers.VectorLayer)pair.GetType().GetProperty("V2").GetValue(pair);
                    Assert.Contains(layer, box.Map.Layers);

                    var ds = new SharpMap.Data.FeatureDataSet();
                    // The query over the view's envelope must find the line with its second vertex
                    // at 691100.
                    layer.ExecuteIntersectionQuery(box.Map.Envelope, ds);
                    Assert.Equal(691100, ds.Tables[0][0].Geometry.Coordinates[1].X, 3);

                    // the box's size comes from the resources under hidden names: it is given here
                    box.Size = new Size(400, 300);
                    // The camera point, the middle of the line, is converted to Web Mercator and
                    // then to a pixel of the 400×300 image.
                    var mid = CoordinateTransformationService.GetTransformation(25832, 3857).Transform(691000d, 5334000d);
                    PointF px = box.Map.WorldToImage(new NetTopologySuite.Geometries.Coordinate(mid.X, mid.Y));
                    using (var img = (Bitmap)box.Map.GetMap())
                    {
                        // The pixel on the line's middle must be yellow in the rendered map.
                        Assert.Equal(Color.Yellow.ToArgb(), img.GetPixel((int)px.X, (int)px.Y).ToArgb());
                    }
                }
            }
            finally
            {
                // The writer creates several files sharing the base name with different
                // extensions. All are removed, even when the test fails.
                foreach (string strFile in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(strShp) + ".*"))
                    File.Delete(strFile);
            }
        }

        [Fact]
        public void WmsLayerAddedFromTheServersCapabilities()
        {
            using (var server = new TileWmsServer())
            {
                server.Start();
                // These settings, built from the form's type name, collect what the dialog adds
                // and are read after it closes.
                var settings = new MapSettings("AlvoZo.UI.Tools.Map.MapForm");
                using (var form = new WmsManagerForm(settings, 25832))
                {
                    form.Show();
                    // the address as a user copies it, with its own capabilities request
                    AddService(form, server.WmsUrl + "?service=WMS&request=GetCapabilities");
                    var services = Field<ListBox>(form, "_lbServices");
                    Assert.Equal(1, services.Items.Count);

                    // selecting the service reads its capabilities into the layer tree
                    services.SelectedIndex = 0;
                    var tree = Field<TreeView>(form, "_tvLayers");
                    // The root's children are the capability layers. The one titled "Streets
                    // (streets)" is found and its first child node is selected before Add Layer is
                    // pressed.
                    TreeNode streets = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Streets (streets)");
                    tree.SelectedNode = streets.Nodes[0];
                    Field<Button>(form, "_btnAddLayer").PerformClick();
                    form.Close();
                }

                Assert.Equal("Stand-in WMS", settings.Services.Single().Title);
                // The added layer is stored as layer name in value1 and style in value2.
                Assert.Equal("streets", settings.SelectedStyledLayers.Single().value1);
                Assert.Equal("default", settings.SelectedStyledLayers.Single().value2);
            }
        }

        [Fact]
        public void AddingAServiceKeepsTheOpacityOfTheServiceSelected()
        {
            using (var server = new TileWmsServer())
            {
                server.Start();
                var settings = new MapSettings("AlvoZo.UI.Tools.Map.MapForm");
                using (var form = new WmsManagerForm(settings, 25832))
                {
                    form.Show();
                    AddService(form, server.WmsUrl + "?service=WMS&request=GetCapabilities");
                    var services = Field<ListBox>(form, "_lbServices");
                    services.SelectedIndex = 0;
                    Field<DevExpress.XtraEditors.TrackBarControl>(form, "_sliderOpacity").Value = 40;
                    // a second service added while the first is still selected
                    AddService(form, server.WmsUrl + "?service=WMS&request=GetCapabilities");
                    Assert.Equal(2, services.Items.Count);
                    form.Close();
                }

                // The first service keeps the 40 set while it was selected, and the new one starts
                // at 100. Adding a service must neither give the slider's value to the new service
                // nor reset the selected one.
                Assert.Equal(new[] { 40, 100 }, settings.Services.Select(s => s.Opacity));
            }
        }

        [Fact]
        public void WmsLegendIsShownFromTheServer()
        {
            using (var server = new TileWmsServer())
            {
                server.Start();
                var layer = new SharpMap.Layers.WmsLayer("Stand-in", server.WmsUrl, TimeSpan.FromHours(1), null, null);
                using (var form = new MapLegendForm(layer))
                {
                    form.Show();
                    var legends = Field<TableLayoutPanel>(form, "_tloLegends");
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // The legend arrives later, so messages are pumped every 20 ms until the table
                    // holds at least two controls or 20 seconds pass.
                    while (legends.Controls.Count < 2 && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }

                    // Row 0 holds the style name. Row 1 holds a container whose first control is
                    // the PictureBox with the legend image, expected at 120×30.
                    Assert.Equal("default", legends.GetControlFromPosition(0, 0).Text);
                    Image legend = ((PictureBox)legends.GetControlFromPosition(0, 1).Controls[0]).Image;
                    Assert.Equal(new Size(120, 30), legend.Size);
                }
            }
        }

        [Fact]
        public void DocumentThatIsNoCapabilitiesAddsNoService()
        {
            using (var server = new GeocodingServer())
            using (var form = new WmsManagerForm(new MapSettings("AlvoZo.UI.Tools.Map.MapForm")))
            {
                server.Start();
                form.Show();
                string strError = null;
                // The error comes as a modal message box, and PerformClick does not return while
                // it is open. This WinForms timer still ticks on the box's message loop, so every
                // 200 ms it looks among the open forms for the box, keeps its Text and closes it.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.OfType<TemplateMessageBox>().FirstOrDefault();
                    if (box != null)
                    {
                        timer.Stop();
                        strError = box.Text;
                        box.Close();
                    }
                };
                timer.Start();
                // the geocoder's search answer is XML, but no WMS capabilities
                AddService(form, server.BaseUrl + "nominatim/v1/search?q=Berlin");
                timer.Dispose();

                // A null text means no message box appeared before AddService returned.
                Assert.NotNull(strError);
                Assert.Equal(0, Field<ListBox>(form, "_lbServices").Items.Count);
            }
        }
    }
}
