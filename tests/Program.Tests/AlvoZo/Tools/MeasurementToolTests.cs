using System;
using System.Linq;
using System.Reflection;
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
