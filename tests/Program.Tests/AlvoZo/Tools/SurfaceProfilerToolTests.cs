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

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The surface profiler's profile computation (SurfaceProfilerProgressForm) over the engine's cloud.</summary>
    [Collection("WinForms")]
    public class SurfaceProfilerToolTests
    {
        private static T Field<T>(object form, string strName)
        {
            return (T)form.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void AProfileAlongALineFollowsTheTerrain()
        {
            Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero));
            string strModel = Path.Combine(Path.GetTempPath(), "ProfileModel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strModel);
            // A terrain rising to the east: z = 0.5 x + 2, sampled every metre.
            var sb = new StringBuilder();
            for (int x = 0; x <= 10; x++)
                for (int y = 0; y <= 4; y++)
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, 0.5 * x + 2));
            File.WriteAllText(Path.Combine(strModel, "cloud.xyz"), sb.ToString());
            global::AlvoZo.NET.AlvoZoNET.LoadModel(strModel, 0);

            using (var form = new SurfaceProfilerProgressForm(new List<GeoVector3> { new GeoVector3(0.0, 2.0, 0.0), new GeoVector3(6.0, 2.0, 0.0) }))
            {
                // The step size is asked for in the profiling-parameters dialog; Close is pressed once the profile is there.
                var timer = new Timer { Interval = 50 };
                DateTime dtEnd = DateTime.Now.AddSeconds(20);
                timer.Tick += (s, e) =>
                {
                    var parameters = Application.OpenForms.OfType<ProfilingParametersForm>().FirstOrDefault(f => f.Visible);
                    if (parameters != null)
                    {
                        Field<SpinEdit>(parameters, "_udStepSize").Value = 2;
                        Field<SimpleButton>(parameters, "_btnOk").PerformClick();
                    }
                    else if ((form.ProfileFilename != null && Field<SimpleButton>(form, "_btnClose").Enabled) || DateTime.Now > dtEnd)
                    {
                        timer.Stop();
                        Field<SimpleButton>(form, "_btnClose").PerformClick();
                    }
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                timer.Dispose();

                var profile = File.ReadAllLines(form.ProfileFilename).Select(l => l.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
                Assert.Equal(new[] { 0.0, 2.0, 4.0, 6.0 }, profile.Select(p => p[0]));
                Assert.All(profile, p => Assert.Equal(2.0, p[1]));
                Assert.Equal(new[] { 2.0, 3.0, 4.0, 5.0 }, profile.Select(p => p[2]));
            }
        }

        [Fact]
        public void TheProfileDiagramPlotsHeightOverDistance()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "ProfileDiagram-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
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
                form.Shown += (s, e) => form.Close();
                form.ShowDialog();
                var pane = Field<ZedGraph.ZedGraphControl>(form, "_graphProfile").GraphPane;
                Assert.Equal(2, pane.CurveList.Count);
                Assert.Equal(new[] { 0.0, 5.0 }, Enumerable.Range(0, 2).Select(i => Math.Round(pane.CurveList[0].Points[i].X, 6)));
                Assert.Equal(new[] { "A", "B" }, pane.GraphObjList.OfType<ZedGraph.TextObj>().Select(t => t.Text));
                var curve = pane.CurveList[1];
                Assert.Equal(3, curve.Points.Count);
                Assert.Equal(new[] { 0.0, 5.0, 5.0005 }, Enumerable.Range(0, 3).Select(i => Math.Round(curve.Points[i].X, 6)));
                Assert.Equal(new[] { 10.0, 12.5, 13.0 }, Enumerable.Range(0, 3).Select(i => curve.Points[i].Y));
            }
        }
    }
}
