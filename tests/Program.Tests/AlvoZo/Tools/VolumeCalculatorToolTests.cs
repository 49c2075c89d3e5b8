/*
 * Two tests drive the volume calculator through its WinForms classes. The first initializes the
 * engine, writes a point cloud into a new temp folder and loads it. It then opens a
 * NewCalculationForm on one polygon region, clicks its private start button by reflection once the
 * dialog shows, and checks the hull volume. The second swaps the static Project property for a
 * project beside a model file, calls the non-public SaveAs by reflection with the volume tool, and
 * restores the old project in finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.VolumeCalculator;
using AlvoZo.XML.Projects;
using DevExpress.XtraEditors;
using Xunit;
using RegionWrapper = AlvoZo.XML.Tools.RegionsSettings.RegionWrapper;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The volume tool's calculation (NewCalculationForm): the cloud of a region exported by the engine, its hull's volume.</summary>
    [Collection("WinForms")]
    public class VolumeCalculatorToolTests
    {
        [Fact]
        public void TheVolumeOfARegionIsTheHullVolumeOfTheCloudInIt()
        {
            Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero));
            string strModel = Path.Combine(Path.GetTempPath(), "VolumeModel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strModel);
            // A 2 x 3 x 4 block of points (volume 24) inside the region, and points outside it that must not count.
            var sb = new StringBuilder();
            // The fixed seed keeps the random interior points, and so the test's result, the same
            // on every run.
            var random = new Random(7);
            // The grid gives x of 10, 11 and 12, y of 20, 21.5 and 23, and z of 0, 2 and 4. That
            // makes extents 2 by 3 by 4, so a hull volume of 24.
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    for (int k = 0; k < 3; k++)
                        sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", 10 + i, 20 + 1.5 * j, 2 * k));
            // These points fall within x 10.2 to 11.8, y 20.2 to 22.8 and z 0.2 to 3.8. They lie
            // strictly inside the block, so they must leave the hull unchanged.
            for (int i = 0; i < 10; i++)
                sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", 10.2 + 1.6 * random.NextDouble(), 20.2 + 2.6 * random.NextDouble(), 0.2 + 3.6 * random.NextDouble()));
            // The first point has x 50 and the second has y 40, both beyond the region's
            // rectangle. Counting either would raise the volume above 24.
            sb.AppendLine("50 20 9").AppendLine("11 40 -5");
            File.WriteAllText(Path.Combine(strModel, "cloud.xyz"), sb.ToString());
            global::AlvoZo.NET.AlvoZoNET.LoadModel(strModel, 0);

            // The corners span x 9 to 13 and y 19 to 24. This covers the block's footprint of x 10
            // to 12 and y 20 to 23 but neither outlying point.
            var region = new RegionWrapper { Caption = "block", Type = RegionWrapper.RegionType.Polygon, Points = "9 19 0 13 19 0 13 24 0 9 24 0" };
            using (var form = new NewCalculationForm(new List<RegionWrapper> { region }))
            {
                var btnStart = (SimpleButton)typeof(NewCalculationForm).GetField("_btnStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                // ShowDialog blocks until the form closes, so the click has to come from the Shown
                // event inside the modal loop.
                form.Shown += (s, e) => btnStart.PerformClick();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                // The volume must match 24 to six decimal places.
                Assert.Equal(24.0, form.HullVolume, 6);
            }
        }

        [Fact]
        public void SavingAProjectLeavesTheOtherFilesOfItsFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "VolumeProject-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            string strModel = Path.Combine(strFolder, "model.ccf");
            File.WriteAllText(strModel, "");
            // The property is static and shared, so its old value is kept and restored afterwards.
            var project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            object oldProject = project.GetValue(null);
            using (var scene = new ToolScene("VolumeTest"))
            using (var map = new global::AlvoZo.UI.Tools.Map.MapForm())
            using (var regions = new global::AlvoZo.UI.Tools.Regions.RegionsForm(map))
            using (var tool = (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.VolumeCalculator.VolumeCalculatorForm"), map, regions))
            {
                tool.Load();
                try
                {
                    // File > Save project beside the model, with the volume tool among the main form's tools
                    var saved = new AlvoZoProject { ModelPath = strModel, Filename = Path.Combine(strFolder, "project.p3dp") };
                    project.SetValue(null, saved);
                    typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Utils.ProjectHelper").GetMethod("SaveAs", BindingFlags.Static | BindingFlags.NonPublic)
                        .Invoke(null, new object[] { saved, saved.Filename, new List<TemplateToolControl> { tool }, false });
                    Assert.True(File.Exists(saved.Filename));
                    // The model file must still exist beside the saved project, proving the save
                    // left the folder's other files alone.
                    Assert.True(File.Exists(strModel));
                }
                finally
                {
                    project.SetValue(null, oldProject);
                }
            }
        }
    }
}
