using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Tools;
using Shared.LicenseClient.Client;
using AlvoZo.UI.Tools.Measurement;
using DevExpress.XtraEditors;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The measurement tool's dialogs over the engine's measurements.</summary>
    [Collection("WinForms")]
    public class MeasurementToolTests
    {
        private static T Field<T>(object form, string strName)
        {
            return (T)form.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void AMeasurementIsShownAsWkt()
        {
            Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero));
            int iIndex = global::AlvoZo.NET.AlvoZoNET.RestoreMeasurement(global::AlvoZo.NET.AlvoZoNET.MT_DISTANCE, "Wkt", "10 20 1.5 13 24 2.5", 0, 0, 0);
            Assert.True(iIndex >= 0);
            using (var form = new WktDisplayForm(iIndex, "Wkt"))
            {
                Field<CheckEdit>(form, "_rbLineString2D").Checked = true;
                Assert.Equal("LINESTRING (10 20, 13 24)", Field<MemoEdit>(form, "_memoWkt").Text);
            }
        }

        /// <summary>The engine stand-in's own setter of the loaded model's features (its permissions).</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelFeature(int iFeature, int bHas);

        /// <summary>The engine stand-in's own export standing in for the user's click on a point in the 3D view.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern int PickMeasurementPoint(double dX, double dY, double dZ);

        [Fact]
        public void ADistanceMeasuredInTheViewIsSavedInTheProject()
        {
            var engine = typeof(global::AlvoZo.NET.AlvoZoNET);
            string strModel = System.IO.Path.GetTempFileName();
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            SetModelFeature(global::AlvoZo.NET.AlvoZoNET.CF_MEASURING, 1);
            // the 3D view shows the point cloud, which measuring relies on
            global::AlvoZo.NET.AlvoZoNET.SetVisible(global::AlvoZo.NET.AlvoZoNET.CS_CLOUD_VISIBLE, 1);
            Assert.True(global::AlvoZo.NET.AlvoZoNET.LoadModelAsync(strModel).Wait(5000));
            PropertyInfo view = typeof(TemplateToolControl).GetProperty("CalleToControl", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                using (var calleTo = new global::AlvoZo.UI.Controls.CalleToControl())
                using (var map = new MapForm())
                using (var tool = new MeasurementForm(map))
                using (var timer = new Timer { Interval = 200 })
                {
                    // a fault in the engine's handlers shows an error dialog: recorded and closed
                    string strAsked = null;
                    timer.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        if (dialog != null)
                        {
                            strAsked = strAsked ?? dialog.GetType().Name;
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    view.SetValue(null, calleTo);
                    tool.Load();
                    var settings = (MeasurementSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);

                    // the user measures a distance: two points picked in the view, then the engine stops it
                    tool.StartMeasurement(global::AlvoZo.NET.AlvoZoNET.MT_DISTANCE, false);
                    Assert.Equal(1, PickMeasurementPoint(10, 20, 1.5));
                    Assert.Equal(1, PickMeasurementPoint(13, 24, 2.5));
                    global::AlvoZo.NET.AlvoZoNET.StopMeasurement(0);

                    var measurement = settings.MeasurementList.Single();
                    Assert.Equal(global::AlvoZo.NET.AlvoZoNET.MT_DISTANCE, measurement.Type);
                    Assert.Equal("10 20 1.5 13 24 2.5", measurement.Points);
                    Assert.Equal(5.0, measurement.Geometry.Length, 6);
                    Assert.Null(strAsked);
                }
            }
            finally
            {
                SetModelFeature(global::AlvoZo.NET.AlvoZoNET.CF_MEASURING, 0);
                global::AlvoZo.NET.AlvoZoNET.SetVisible(global::AlvoZo.NET.AlvoZoNET.CS_CLOUD_VISIBLE, 0);
                view.SetValue(null, null);
                global::AlvoZo.NET.AlvoZoNET.StopMeasurement(1);
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                System.IO.File.Delete(strModel);
                foreach (EventInfo ev in engine.GetEvents(BindingFlags.Static | BindingFlags.Public))
                    foreach (Delegate d in (engine.GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                        if (d.Target is Control) ev.RemoveEventHandler(null, d);
            }
        }

        [Fact]
        public void AnAreaMeasuredInTheViewHandedOverToTheRegionsToolBecomesARegion()
        {
            var engine = typeof(global::AlvoZo.NET.AlvoZoNET);
            string strModel = System.IO.Path.GetTempFileName();
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            SetModelFeature(global::AlvoZo.NET.AlvoZoNET.CF_MEASURING, 1);
            global::AlvoZo.NET.AlvoZoNET.SetVisible(global::AlvoZo.NET.AlvoZoNET.CS_CLOUD_VISIBLE, 1);
            Assert.True(global::AlvoZo.NET.AlvoZoNET.LoadModelAsync(strModel).Wait(5000));
            PropertyInfo view = typeof(TemplateToolControl).GetProperty("CalleToControl", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                using (var calleTo = new global::AlvoZo.UI.Controls.CalleToControl())
                using (var map = new MapForm())
                using (var tool = new MeasurementForm(map))
                using (var regions = new global::AlvoZo.UI.Tools.Regions.RegionsForm(map))
                using (var timer = new Timer { Interval = 200 })
                {
                    // an error dialog is closed, so a fault fails the test instead of holding it
                    timer.Tick += (s, e) => { foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) dialog.DialogResult = DialogResult.Cancel; };
                    timer.Start();
                    view.SetValue(null, calleTo);
                    tool.RegisterRegionTool(regions);
                    tool.Load();
                    regions.Load();
                    var settings = (MeasurementSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
                    tool.StartMeasurement(global::AlvoZo.NET.AlvoZoNET.MT_POLYGON, false);
                    PickMeasurementPoint(0, 0, 5);
                    PickMeasurementPoint(10, 0, 5);
                    PickMeasurementPoint(0, 10, 5);
                    global::AlvoZo.NET.AlvoZoNET.StopMeasurement(0);

                    // the measurement's context menu hands it over (its points go as "x,y,z,x,y,z,...")
                    Field<DevExpress.XtraBars.BarStaticItem>(tool, "_barLblMeasurement").Tag = settings.MeasurementList.Single();
                    typeof(MeasurementForm).GetMethod("OnTransferRegionBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, new object[] { null, null });
                    var region = ((RegionsSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(regions)).RegionList.Single();
                    Assert.Equal(new[] { "0", "0", "5", "10", "0", "5", "0", "10", "5" }, region.Points.Split(';'));
                }
            }
            finally
            {
                SetModelFeature(global::AlvoZo.NET.AlvoZoNET.CF_MEASURING, 0);
                global::AlvoZo.NET.AlvoZoNET.SetVisible(global::AlvoZo.NET.AlvoZoNET.CS_CLOUD_VISIBLE, 0);
                view.SetValue(null, null);
                global::AlvoZo.NET.AlvoZoNET.StopMeasurement(1);
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                System.IO.File.Delete(strModel);
                foreach (EventInfo ev in engine.GetEvents(BindingFlags.Static | BindingFlags.Public))
                    foreach (Delegate d in (engine.GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                        if (d.Target is Control) ev.RemoveEventHandler(null, d);
            }
        }

        [Fact]
        public void ADistanceMeasurementsExportWaitsForALicence()
        {
            Type program = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program");
            var client = new LicenseClientNew();
            client.Init(null, "MeasurementTest");
            program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
            var engine = typeof(global::AlvoZo.NET.AlvoZoNET);
            string strModel = System.IO.Path.GetTempFileName();
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            Assert.True(global::AlvoZo.NET.AlvoZoNET.LoadModelAsync(strModel).Wait(5000));
            try
            {
                using (var map = new MapForm())
                using (var tool = new MeasurementForm(map))
                using (var timer = new Timer { Interval = 200 })
                {
                    tool.Load();
                    var settings = (MeasurementSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
                    string strAsked = null;
                    timer.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        if (dialog != null)
                        {
                            strAsked = strAsked ?? dialog.GetType().Name;
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                    };
                    int iIndex = global::AlvoZo.NET.AlvoZoNET.RestoreMeasurement(global::AlvoZo.NET.AlvoZoNET.MT_DISTANCE, settings.MeasurementCategoryProperties.Name, "10 20 1.5 13 24 2.5", 0, 0, 0);
                    Assert.True(iIndex >= 0);

                    // unlicensed, the tool's export button opens no export form (SHP/DXF export runs only under a licence)
                    timer.Start();
                    typeof(MeasurementForm).GetMethod("OnExportBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, new object[] { null, null });
                    timer.Stop();
                    Assert.NotEqual("MeasurementExportForm", strAsked);
                }
            }
            finally
            {
                client.ShutDown();
                program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                global::AlvoZo.NET.AlvoZoNET.StopMeasurement(1);
                global::AlvoZo.NET.AlvoZoNET.CloseModel();
                System.IO.File.Delete(strModel);
                foreach (EventInfo ev in engine.GetEvents(BindingFlags.Static | BindingFlags.Public))
                    foreach (Delegate d in (engine.GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                        if (d.Target is TemplateToolControl) ev.RemoveEventHandler(null, d);
            }
        }
    }
}
