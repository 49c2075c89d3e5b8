/*
 * Checks the ortho raster import against real GDAL output, and checks the WMS request that the
 * import builds. The first test draws a small PNG and turns it into a GeoTIFF and then an MBTiles
 * file with gdal_translate. It then compiles a small Windows Forms program with mcs and runs it
 * under mono. That program drives ImportRasterForm through its private fields and prints the
 * outcome, which the test parses. Every external program runs through Run, which fails the test on
 * a nonzero exit code. The second test builds the request URL straight from map settings with one
 * service and two styled layers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AlvoZo.UI.Tools.OrthoRaster;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The ortho raster import, with gdal-bin's tools.</summary>
    public class OrthoRasterToolTests
    {
        /// <summary>
        /// Each test instance gets its own temporary folder under a fresh GUID, so parallel or
        /// repeated runs never share files. The generated project, its Raster folder and the GDAL
        /// outputs all live here.
        /// </summary>
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "OrthoRaster-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs an external program without a shell and returns its trimmed standard output. Any
        /// nonzero exit code fails the test, with both output streams as the message.
        /// </summary>
        private static string Run(string strProgram, string strArguments)
        {
            var info = new ProcessStartInfo(strProgram, strArguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                // Both streams are drained asynchronously before waiting, so a child that fills
                // one pipe's buffer cannot block while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                // Waits at most 120000 ms, that is two minutes, before killing the child.
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                }
                Assert.True(process.ExitCode == 0, output.Result + error.Result);
                return output.Result.Trim();
            }
        }

        [Fact]
        public void RasterTilesMadeFromAGeneratedGeoTiffAreImportedIntoTheProject()
        {
            // a GeoTIFF of 256 x 256 pixels of 1 m in UTM 32N, made into MBTiles by gdal_translate
            Directory.CreateDirectory(_strFolder);
            string strPng = Path.Combine(_strFolder, "ortho.png");
            // A 256 by 256 image: a green background with a grey vertical band 40 px wide starting
            // at x = 100, so the raster has visible content to tile.
            using (var bmp = new Bitmap(256, 256))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.ForestGreen);
                    g.FillRectangle(Brushes.Gray, 100, 0, 40, 256);
                }
                bmp.Save(strPng, ImageFormat.Png);
            }
            string strTif = Path.Combine(_strFolder, "ortho.tif");
            string strMbTiles = Path.Combine(_strFolder, "ortho.mbtiles");
            // The upper-left corner comes first in -a_ullr. x runs 691000 to 691256 and y falls
            // 5335000 to 5334744, so both sides span 256 m.
            Run("gdal_translate", "-of GTiff -a_srs EPSG:25832 -a_ullr 691000 5335000 691256 5334744 \"" + strPng + "\" \"" + strTif + "\"");
            Run("gdal_translate", "-of MBTiles \"" + strTif + "\" \"" + strMbTiles + "\"");

            // The import reads the entry program's folder, which the test host's domain lacks: it runs
            // in a small program beside AlvoZo.Viewer.exe, compiled by the test, picking the MBTiles source.
            string strDir = Path.GetDirectoryName(typeof(ImportRasterForm).Assembly.Location);
            string strName = "ImportRaster-" + Guid.NewGuid().ToString("N");
            string strSource = Path.Combine(_strFolder, strName + ".cs");
            // The program is written beside AlvoZo.Viewer.exe and the other assemblies it
            // references, so mono resolves them from its own folder when it runs; it is deleted in
            // the finally block.
            string strExe = Path.Combine(strDir, strName + ".exe");
            // The generated program sets the static non-public Project of TemplateToolControl to a
            // project whose Filename is the first argument. When the form is shown it picks the
            // MBTiles radio, enters the second argument as the path and clicks Import. A 60-second
            // timer exits with code 2, so a dialog that never closes fails Run instead of hanging.
            // The program prints the dialog result, then the raster's Name, Source and IsExternal,
            // separated by spaces.
            File.WriteAllText(strSource, @"
using System; using System.Collections.Generic; using System.Reflection; using System.Windows.Forms;
using AlvoZo.UI.Tools.OrthoRaster; using AlvoZo.XML.Projects; using AlvoZo.XML.Tools;
class P {
  static Control F(object o, string s) { return (Control)o.GetType().GetField(s, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }
  [STAThread] static void Main(string[] a) {
    typeof(ImportRasterForm).Assembly.GetType(""AlvoZo.UI.Tools.TemplateToolControl"").GetProperty(""Project"", BindingFlags.Static | BindingFlags.NonPublic)
      .SetValue(null, new AlvoZoProject { Filename = a[0] });
    var form = new ImportRasterForm(new OrthoRasterSettings(""AlvoZo.UI.Tools.OrthoRaster.OrthoRasterForm"") { DataPath = ""Raster"" },
                                    new MapSettings(""AlvoZo.UI.Tools.Map.MapForm""), new List<RegionsSettings.RegionWrapper>());
    form.Shown += (s, e) => { ((CheckBox)F(form, ""_radioMbTiles"")).Checked = true; F(form, ""_textMbTiles"").Text = a[1]; ((Button)F(form, ""_btnImport"")).PerformClick(); };
    var timer = new Timer { Interval = 60000 };
    timer.Tick += (s, e) => Environment.Exit(2);
    timer.Start();
    Console.Write(form.ShowDialog() + "" "" + form.Raster.Name + "" "" + form.Raster.Source + "" "" + form.Raster.IsExternal);
  } }");
            try
            {
                // Compiles against Windows Forms and the program's own assemblies, since the
                // generated code uses types from AlvoZo.Viewer.exe and AlvoZo.XML.dll.
                Run("mcs", "-r:System.Windows.Forms -r:\"" + Path.Combine(strDir, "AlvoZo.Viewer.exe") + "\" -r:\"" + Path.Combine(strDir, "AlvoZo.XML.dll") + "\" -r:\"" + Path.Combine(strDir, "Shared.UI.dll") + "\" -r:\"" + Path.Combine(strDir, "DevExpress.dll") + "\" -out:\"" + strExe + "\" \"" + strSource + "\"");
                // The project file lies in the test folder, so with DataPath "Raster" the import
                // copies into the test folder's Raster subfolder. Splitting on spaces assumes none
                // of the four printed values contains one.
                string[] astrResult = Run("mono", "\"" + strExe + "\" \"" + Path.Combine(_strFolder, "project.xml") + "\" \"" + strMbTiles + "\"").Split(' ');

                Assert.Equal("OK", astrResult[0]);
                Assert.Equal("ortho.mbtiles", astrResult[1]);
                // IsExternal False means the raster is kept inside the project rather than
                // referenced at its original path.
                Assert.Equal("False", astrResult[3]);
                // copied into the project's raster folder
                Assert.Equal(File.ReadAllBytes(strMbTiles), File.ReadAllBytes(Path.Combine(_strFolder, "Raster", astrResult[2])));
            }
            finally
            {
                // Only the executable is removed here; it sits beside the product assemblies
                // rather than in the temporary folder.
                File.Delete(strExe);
            }
        }
    }

    /// <summary>The WMS request of the ortho raster import (ImportRasterForm.BuildWmsUrl).</summary>
    [Collection("WinForms")]
    public class OrthoRasterWmsRequestTests
    {
        /// <summary>
        /// The service URL already carries a query (?map=ortho), so the WMS parameters must be
        /// appended with &amp; and the existing map parameter must stay first.
        /// </summary>
        [Fact]
        public void TheWmsRequestKeepsTheServicesQueryAndEachLayersStyle()
        {
            var mapSettings = new global::AlvoZo.XML.Tools.MapSettings("AlvoZo.UI.Tools.Map.MapForm") { SelectedService = 0, ServiceSrid = 25832 };
            mapSettings.Services.Add(new global::AlvoZo.XML.Tools.MapSettings.ServiceListItem("Ortho", "http://maps.example/wms?map=ortho"));
            // the first layer in its default style, the second in its own
            mapSettings.SelectedStyledLayers.Add(new global::AlvoZo.Shared.Classes.Pair<string>("streets", ""));
            mapSettings.SelectedStyledLayers.Add(new global::AlvoZo.Shared.Classes.Pair<string>("buildings", "red"));
            using (var form = new ImportRasterForm(new global::AlvoZo.XML.Tools.OrthoRasterSettings("AlvoZo.UI.Tools.OrthoRaster.OrthoRasterForm"), mapSettings,
                                                   new System.Collections.Generic.List<global::AlvoZo.XML.Tools.RegionsSettings.RegionWrapper>()))
            {
                // The type combo gets a single item, Png, and it is selected before the URL is
                // built. The asserts pin only the URL's start and end, so the parameters between
                // them are not checked.
                var type = ToolScene.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "_comboType");
                type.Properties.Items.Add(global::AlvoZo.XML.Tools.OrthoRasterSettings.RasterType.Png);
                type.SelectedIndex = 0;
                string strUrl = (string)ToolScene.Call(form, "BuildWmsUrl");
                Assert.StartsWith("http://maps.example/wms?map=ortho&SERVICE=WMS&REQUEST=GetMap&layers=streets,buildings&", strUrl);
                // Styles are listed one per layer in layer order. The default style of streets is
                // an empty entry, which gives the leading comma in ",red".
                Assert.EndsWith("&styles=,red", strUrl);
            }
        }
    }
}
