using System;
using System.Linq;
using System.Reflection;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Tools;
using AlvoZo.UI.Tools.Measurement;
using DevExpress.XtraEditors;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;
using static Program.Tests.AlvoZo.Tools.ToolScene;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The measurement tool's dialogs over the engine's measurements.</summary>
    [Collection("WinForms")]
    public class MeasurementToolTests
    {
        [Fact]
        public void AMeasurementIsShownAsWkt()
        {
            Assert.Equal(1, Engine.Initialize(IntPtr.Zero, IntPtr.Zero));
            int iIndex = Engine.RestoreMeasurement(Engine.MT_DISTANCE, "Wkt", "10 20 1.5 13 24 2.5", 0, 0, 0);
            Assert.True(iIndex >= 0);
            using (var form = new WktDisplayForm(iIndex, "Wkt"))
            {
                Field<CheckEdit>(form, "_rbLineString2D").Checked = true;
                Assert.Equal("LINESTRING (10 20, 13 24)", Field<MemoEdit>(form, "_memoWkt").Text);
            }
        }

        /// <summary>
        /// The user measures in the view: the tool starts a measurement of the type, the points are picked, the engine
        /// stops it. The view shows the point cloud, which measuring relies on. Gives the tool's measurements.
        /// </summary>
        private static MeasurementSettings Measure(MeasurementForm tool, int iType, params double[] arrPoints)
        {
            Engine.SetVisible(Engine.CS_CLOUD_VISIBLE, 1);
            tool.Load();
            tool.StartMeasurement(iType, false);
            for (int i = 0; i < arrPoints.Length; i += 3)
                Assert.Equal(1, PickMeasurementPoint(arrPoints[i], arrPoints[i + 1], arrPoints[i + 2]));
            Engine.StopMeasurement(0);
            Engine.SetVisible(Engine.CS_CLOUD_VISIBLE, 0);
            return Settings<MeasurementSettings>(tool);
        }

        [Fact]
        public void ADistanceMeasuredInTheViewIsSavedInTheProject()
        {
            using (var scene = new ToolScene("MeasurementTest", Engine.CF_MEASURING))
            using (var map = new MapForm())
            using (var tool = new MeasurementForm(map))
            {
                var measurement = Measure(tool, Engine.MT_DISTANCE, 10, 20, 1.5, 13, 24, 2.5).MeasurementList.Single();
                Assert.Equal(Engine.MT_DISTANCE, measurement.Type);
                Assert.Equal("10 20 1.5 13 24 2.5", measurement.Points);
                Assert.Equal(5.0, measurement.Geometry.Length, 6);
                // listed shown, as the engine shows a new one; selected, its slope is that of a 1 m rise over 5 m
                Assert.True(measurement.Visible);
                Call(tool, "UpdateMeasurementValues", measurement);
                Assert.Equal("11.31\u00b0", Field<TextEdit>(tool, "_textSlope").Text);
                // no fault in the engine's handlers showed an error dialog
                Assert.Null(scene.Asked);
            }
        }

        [Fact]
        public void AnAreaMeasuredInTheViewHandedOverToTheRegionsToolBecomesARegion()
        {
            using (var scene = new ToolScene("MeasurementTest", Engine.CF_MEASURING))
            using (var map = new MapForm())
            using (var tool = new MeasurementForm(map))
            using (var regions = new global::AlvoZo.UI.Tools.Regions.RegionsForm(map))
            {
                tool.RegisterRegionTool(regions);
                regions.Load();
                var measurement = Measure(tool, Engine.MT_POLYGON, 0, 0, 5, 10, 0, 5, 0, 10, 5).MeasurementList.Single();

                // the measurement's context menu hands it over (its points go as "x,y,z,x,y,z,...")
                Field<DevExpress.XtraBars.BarStaticItem>(tool, "_barLblMeasurement").Tag = measurement;
                Call(tool, "OnTransferRegionBtnClick", null, null);
                var region = Settings<RegionsSettings>(regions).RegionList.Single();
                Assert.Equal(new[] { "0", "0", "5", "10", "0", "5", "0", "10", "5" }, region.Points.Split(';'));
            }
        }

        [Fact]
        public void AnAreaDrawnOnTheMapIsAMeasurement()
        {
            using (var scene = new ToolScene("MeasurementTest", Engine.CF_MEASURING))
            using (var map = new MapForm())
            using (var tool = new MeasurementForm(map))
            {
                tool.Load();
                // the map hands its outline over as "x;y;0;..."; the tool keeps the engine's points
                Assert.True(tool.AddMeasurementSync("Drawn", 3, "0;0;0;10;0;0;0;10;0", 2, true) >= 0);
                var measurement = Settings<MeasurementSettings>(tool).MeasurementList.Single();
                Assert.Equal(50, measurement.Geometry.Area);
                // shown in an opaque colour, so the map draws it
                Assert.True(measurement.Visible && measurement.ColorAlpha > 0);
                // a project restores it from its points as stored ("x\ty\tz\t...")
                Assert.True(Engine.RestoreMeasurement(2, Settings<MeasurementSettings>(tool).MeasurementCategoryProperties.Name, measurement.Points, 0, 0, 0) >= 0);
                Assert.Null(scene.Asked);
            }
        }

        [Fact]
        public void ADistanceMeasurementsExportWaitsForALicence()
        {
            using (var scene = new ToolScene("MeasurementTest"))
            using (var map = new MapForm())
            using (var tool = new MeasurementForm(map))
            {
                tool.Load();
                var settings = Settings<MeasurementSettings>(tool);
                Assert.True(Engine.RestoreMeasurement(Engine.MT_DISTANCE, settings.MeasurementCategoryProperties.Name, "10 20 1.5 13 24 2.5", 0, 0, 0) >= 0);

                // unlicensed, the tool's export button opens no export form (SHP/DXF export runs only under a licence)
                Call(tool, "OnExportBtnClick", null, null);
                Assert.NotEqual("MeasurementExportForm", scene.Asked);
            }
        }

        [Fact]
        public void TheCategoryPanelScaledOnceKeepsItsSizeWhenScaledAgainWithoutChange()
        {
            using (var panel = new global::AlvoZo.UI.Controls.MeasurementCategoryCustomizer())
            {
                int iWidth = panel.Width;
                // the first pass doubles it (a font twice as large); a later pass with no change keeps it
                panel.Scale(new System.Drawing.SizeF(2, 2));
                Assert.Equal(2 * iWidth, panel.Width);
                panel.Scale(new System.Drawing.SizeF(1, 1));
                Assert.Equal(2 * iWidth, panel.Width);
            }
        }

        [Fact]
        public void AnExportWhoseFileDialogIsCancelledReportsNothingSaved()
        {
            using (var scene = new ToolScene("MeasurementTest"))
            using (var map = new MapForm())
            using (var tool = new MeasurementForm(map))
            {
                tool.Load();
                var settings = Settings<MeasurementSettings>(tool);
                Assert.True(Engine.RestoreMeasurement(Engine.MT_DISTANCE, settings.MeasurementCategoryProperties.Name, "10 20 1.5 13 24 2.5", 0, 0, 0) >= 0);
                using (var form = new MeasurementExportForm(settings))
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    // each dialog that comes up is noted and closed as the user's Cancel closes it (here alone)
                    Field<System.Windows.Forms.Timer>(scene, "_timer").Stop();
                    var listShown = new System.Collections.Generic.List<System.Windows.Forms.Form>();
                    timer.Tick += (s, e) =>
                    {
                        var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal && f.Visible);
                        if (dialog != null && !listShown.Contains(dialog))
                        {
                            listShown.Add(dialog);
                            dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    form.Show();
                    // Export, the save dialog cancelled: no message says the measurements were saved
                    Call(form, "OnExportBtnClick", null, EventArgs.Empty);
                    Assert.Contains(listShown, f => !(f is global::Shared.UI.Forms.TemplateMessageBox));
                    Assert.DoesNotContain(listShown, f => f.Text == global::AlvoZo.Properties.Resources.strSuccess);
                }
            }
        }
    }
}
