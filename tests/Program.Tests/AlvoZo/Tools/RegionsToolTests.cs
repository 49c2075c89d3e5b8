using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Tools;
using Shared.LicenseClient.Client;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The regions tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class RegionsToolTests
    {
        [Fact]
        public void RegionIsSavedAndItsShapefileImportWaitsForALicence()
        {
            string strModel = Path.GetTempFileName();
            Type program = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program");
            var client = new LicenseClientNew();
            client.Init(null, "RegionsTest");
            program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
            Engine.Initialize(IntPtr.Zero, IntPtr.Zero);
            Assert.True(Engine.LoadModelAsync(strModel).Wait(5000));
            try
            {
                using (var map = new MapForm())
                using (var tool = (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Regions.RegionsForm"),
                           BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { map }, null))
                using (var timer = new Timer { Interval = 200 })
                {
                    tool.Load();
                    Type type = tool.GetType();
                    // a triangle, in the engine's point list form
                    type.GetMethod("AddRegion").Invoke(tool, new object[] { "Plot", 3, "691000 5334000 10 691100 5334000 10 691000 5334100 10", false });
                    var settings = (RegionsSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
                    var region = settings.RegionList.Single();
                    Assert.Equal("Plot", region.Caption);
                    Assert.Equal(new[] { "691000", "5334000", "10", "691100", "5334000", "10", "691000", "5334100", "10" }, region.Points.Split(';', ' '));

                    // unlicensed, the shapefile import stays closed: the licence message comes before any file dialog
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
                    type.GetMethod("DoShapeImport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, null);
                    timer.Stop();
                    Assert.Equal("TemplateMessageBox", strAsked);
                    Assert.Same(region, settings.RegionList.Single());
                }
            }
            finally
            {
                client.ShutDown();
                program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                Engine.CloseModel();
                File.Delete(strModel);
                foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
                    foreach (Delegate d in (typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                        if (d.Target is TemplateToolControl) ev.RemoveEventHandler(null, d);
            }
        }
    }
}
