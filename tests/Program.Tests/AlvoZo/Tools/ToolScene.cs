using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using Shared.LicenseClient.Client;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>
    /// What the tool tests stand on, as the program gives it to its tools: a model loaded in the engine's stand-in (an
    /// empty file) with the features given, the viewer's own (unlicensed) licence client, the 3D view control of the main
    /// form, and the modal dialogs closed as they come up (the first one's type in Asked, with Answer). Dispose lets it all go, the
    /// tools from the engine's events too.
    /// </summary>
    internal sealed class ToolScene : IDisposable
    {
        /// <summary>The engine stand-in's own setter of the loaded model's features (its permissions).</summary>
        [DllImport("AlvoZo.Interop.dll")]
        internal static extern void SetModelFeature(int iFeature, int bHas);

        /// <summary>The engine stand-in's own export standing in for the user's click on a point in the 3D view.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        internal static extern int PickMeasurementPoint(double dX, double dY, double dZ);

        private static readonly PropertyInfo _propLicenseClient = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly PropertyInfo _propView = typeof(TemplateToolControl).GetProperty("CalleToControl", BindingFlags.Static | BindingFlags.NonPublic);

        private readonly string _strModel = Path.GetTempFileName();
        private readonly LicenseClientNew _client = new LicenseClientNew();
        private readonly Control _calleTo = new global::AlvoZo.UI.Controls.CalleToControl();
        private readonly Timer _timer = new Timer { Interval = 200 };
        private readonly int[] _arrFeatures;

        /// <summary>The type name of the first modal dialog that came up (null: none yet).</summary>
        internal string Asked { get; set; }

        /// <summary>The answer the dialogs are closed with (Cancel unless a test says otherwise).</summary>
        internal DialogResult Answer { get; set; } = DialogResult.Cancel;

        internal ToolScene(string strProduct, params int[] arrFeatures)
        {
            _arrFeatures = arrFeatures;
            _client.Init(null, strProduct);
            _propLicenseClient.SetValue(null, _client);
            Engine.Initialize(IntPtr.Zero, IntPtr.Zero);
            foreach (int iFeature in arrFeatures)
                SetModelFeature(iFeature, 1);
            Assert.True(Engine.LoadModelAsync(_strModel).Wait(5000));
            _propView.SetValue(null, _calleTo);
            _timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    Asked = Asked ?? dialog.GetType().Name;
                    dialog.DialogResult = Answer;
                }
            };
            _timer.Start();
        }

        /// <summary>An object's own (private) field.</summary>
        internal static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>A tool's settings (TemplateToolControl's _settings).</summary>
        internal static T Settings<T>(TemplateToolControl tool)
        {
            return (T)typeof(TemplateToolControl).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
        }

        /// <summary>Calls a tool's own (private) method, as its button or menu does.</summary>
        internal static object Call(object tool, string strMethod, params object[] args)
        {
            return tool.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(tool, args);
        }

        public void Dispose()
        {
            _timer.Dispose();
            _client.ShutDown();
            _propLicenseClient.SetValue(null, null);
            _propView.SetValue(null, null);
            _calleTo.Dispose();
            foreach (int iFeature in _arrFeatures)
                SetModelFeature(iFeature, 0);
            Engine.StopMeasurement(1);
            Engine.CloseModel();
            File.Delete(_strModel);
            foreach (EventInfo ev in typeof(Engine).GetEvents(BindingFlags.Static | BindingFlags.Public))
                foreach (Delegate d in (typeof(Engine).GetField(ev.Name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as Delegate)?.GetInvocationList() ?? new Delegate[0])
                    if (d.Target is Control) ev.RemoveEventHandler(null, d);
        }
    }
}
