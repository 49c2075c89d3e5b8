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
    /// <summary>The favourites tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class FavoritesToolTests
    {
        [Fact]
        public void FavouriteIsSavedAtTheCameraAndItsXyzExportWaitsForALicence()
        {
            string strModel = Path.GetTempFileName();
            Type program = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program");
            var client = new LicenseClientNew();
            client.Init(null, "FavoritesTest");
            program.GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
            Engine.Initialize(IntPtr.Zero, IntPtr.Zero);
            Assert.True(Engine.LoadModelAsync(strModel).Wait(5000));
            Engine.SetCameraPosition(0, 691000, 5334000, 500);
            try
            {
                using (var map = new MapForm())
                using (var tool = (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Favorites.FavoritesForm"),
                           BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { map }, null))
                using (var timer = new Timer { Interval = 200 })
                {
                    tool.Load();
                    Type type = tool.GetType();
                    type.GetMethod("OnAddBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, new object[] { null, null });
                    var settings = (FavoritesSettings)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
                    var favourite = settings.FavoriteList.Single();
                    Assert.Equal(691000, favourite.PositionX);
                    Assert.Equal(5334000, favourite.PositionY);
                    Assert.Equal(500, favourite.PositionZ);

                    // unlicensed, the export stays closed: XYZ export and import run only under a licence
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
                    type.GetMethod("DoXyzExport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, null);
                    timer.Stop();
                    // the licence message, before any file dialog
                    Assert.Equal("TemplateMessageBox", strAsked);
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
