using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.LicenseClient.Client;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The objects tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class ObjectsToolTests
    {
        /// <summary>The engine stand-in's own setter of the loaded model's features (its permissions).</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelFeature(int iFeature, int bHas);

        /// <summary>The engine stand-in's own export standing in for the user's click on a point in the 3D view.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern int PickMeasurementPoint(double dX, double dY, double dZ);

        [Fact]
        public void AnObjectPlacedAtAPickedPointIsListedAndItsWorkbookExportWaitsForALicence()
        {
            string strModel = Path.GetTempFileName();
            Type program = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program");
            var client = new LicenseClientNew();
            client.Init(null, "ObjectsTest");
            program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new AlvoZoProject { DimensionX = 2, DimensionY = 3, DimensionZ = 4, ColorAlpha = 255, ColorRed = 200 });
            PropertyInfo view = typeof(TemplateToolControl).GetProperty("CalleToControl", BindingFlags.Static | BindingFlags.NonPublic);
            Engine.Initialize(IntPtr.Zero, IntPtr.Zero);
            SetModelFeature(Engine.CF_OBJECT, 1);
            Assert.True(Engine.LoadModelAsync(strModel).Wait(5000));
            try
            {
                using (var calleTo = new global::AlvoZo.UI.Controls.CalleToControl())
                using (var map = new MapForm())
                using (var tool = new ObjectsForm(map))
                using (var timer = new Timer { Interval = 200 })
                {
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
                    var settings = (ObjectSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);

                    // a box placed at a point the user picks in the view
                    tool.CreateObject(ObjectSettings.ObjectWrapper.ObjectTypeBox, AlvoZoProject.ObjectInsertMode.AtPoint);
                    Assert.Equal(1, PickMeasurementPoint(691000, 5334000, 12.5));

                    var box = settings.ObjectList.Single();
                    Assert.Equal(ObjectSettings.ObjectWrapper.ObjectTypeBox, box.Type);
                    Assert.Equal(new[] { 691000, 5334000, 12.5 }, new[] { box.PositionX, box.PositionY, box.PositionZ });
                    Assert.Equal(new[] { 2f, 3f, 4f }, new[] { box.DimensionX, box.DimensionY, box.DimensionZ });
                    Assert.Null(strAsked);

                    // unlicensed, the workbook export stays closed: the licence message comes before any file dialog
                    typeof(ObjectsForm).GetMethod("OnExportExcelBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, new object[] { null, null });
                    Assert.Equal("TemplateMessageBox", strAsked);
                }
            }
            finally
            {
                client.ShutDown();
                program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                project.SetValue(null, null);
                view.SetValue(null, null);
                SetModelFeature(Engine.CF_OBJECT, 0);
                Engine.StopMeasurement(1);
                Engine.CloseModel();
                File.Delete(strModel);
                foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
                    foreach (Delegate d in (typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                        if (d.Target is Control) ev.RemoveEventHandler(null, d);
            }
        }
    }
}
