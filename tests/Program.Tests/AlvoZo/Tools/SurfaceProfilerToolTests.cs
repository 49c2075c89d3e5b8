/*
 * Checks that the profile diagram form reads a profile's XYZ file from a folder and plots it in
 * its ZedGraph pane. The samples are plotted as height over distance along the line. A second
 * curve, drawn from the profile's own points, is labelled with their captions and serves as the
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AlvoZo.UI.Tools.SurfaceProfiler;
using DevExpress.XtraEditors;
using Shared.Geo.Common;
using Xunit;
using static Program.Tests.AlvoZo.Tools.ToolScene;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The surface profiler's profile computation (SurfaceProfilerProgressForm) over the engine's cloud.</summary>
    [Collection("WinForms")]
    public class SurfaceProfilerToolTests
    {
        [Fact]
        public void TheProfileDiagramPlotsHeightOverDistance()
        {
            // A fresh GUID-named folder keeps this run's profile file apart from any other run's.
            string strFolder = Path.Combine(Path.GetTempPath(), "ProfileDiagram-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            // Three samples. The third lies 0.5 m north of the second, so its distance is 5000 +
            // 0.5 = 5000.5 m, plotted as 5.0005. Distances are summed from sample to sample and
            // shown in kilometres.
            File.WriteAllText(Path.Combine(strFolder, "profile.xyz"), "1000 2000 10\n4000 6000 12.5\n4000 6000.5 13\n");
            var profile = new global::AlvoZo.XML.Tools.SurfaceProfilerSettings.ProfileWrapper { Caption = "road", ProfileFilename = "profile.xyz" };
            // The line the profile was taken along: its points make the reference curve, labelled with their captions.
            profile.Points = new List<global::AlvoZo.XML.Tools.SurfaceProfilerSettings.PointWrapper>
            {
                new global::AlvoZo.XML.Tools.SurfaceProfilerSettings.PointWrapper { Caption = "A", X = 1000, Y = 2000, Z = 9 },
                new global::AlvoZo.XML.Tools.SurfaceProfilerSettings.PointWrapper { Caption = "B", X = 4000, Y = 6000, Z = 12 }
            };
            using (var form = new SurfaceProfileDiagramForm(profile, strFolder))
            {
                // Closing on Shown lets the modal ShowDialog return once the form has loaded and
                // built its graph, so the pane can be read afterwards.
                form.Shown += (s, e) => form.Close();
                form.ShowDialog();
                // The graph control is private and is read by field name.
                var pane = Field<ZedGraph.ZedGraphControl>(form, "_graphProfile").GraphPane;
                Assert.Equal(2, pane.CurveList.Count);
                // A to B is sqrt(3000² + 4000²) = 5000 m, so the reference curve runs from 0 to
                // 5.0 km.
                Assert.Equal(new[] { 0.0, 5.0 }, Enumerable.Range(0, 2).Select(i => Math.Round(pane.CurveList[0].Points[i].X, 6)));
                Assert.Equal(new[] { "A", "B" }, pane.GraphObjList.OfType<ZedGraph.TextObj>().Select(t => t.Text));
                var curve = pane.CurveList[1];
                Assert.Equal(3, curve.Points.Count);
                // The sample curve's third point is 0.5 m past B, at 5.0005 km.
                Assert.Equal(new[] { 0.0, 5.0, 5.0005 }, Enumerable.Range(0, 3).Select(i => Math.Round(curve.Points[i].X, 6)));
                Assert.Equal(new[] { 10.0, 12.5, 13.0 }, Enumerable.Range(0, 3).Select(i => curve.Points[i].Y));
            }
        }
    }
}
