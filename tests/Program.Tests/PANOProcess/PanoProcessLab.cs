using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvoZo.PANOProcess;
using AlvoZo.PANOProcess.UI.User;

namespace Program.Tests.PANOProcess
{
    /// <summary>
    /// What the PANOProcess tests share: a temp folder, the small inputs they make (LAS format 1,
    /// XYZ text), the program's licence client initialised as Main does, and a conversion task
    /// built by the new task wizard from its own finish handler.
    /// </summary>
    internal sealed class PanoProcessLab : IDisposable
    {
        /// <summary>UTM 32N: input and output in the same system, so points keep their values.</summary>
        public const int Srid = 25832;

        private static readonly object _lckInit = new object();
        private static bool _bInitialized;

        public PanoProcessLab()
        {
            Folder = Path.Combine(Path.GetTempPath(), "panoprocess-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            lock (_lckInit)
            {
                if (!_bInitialized)
                {
                    // Main initialises the program's licence client before any form; this machine has
                    // no licence for the product, so the program's unlicensed rule applies.
                    var client = (Shared.LicenseClient.Client.LicenseClientNew)typeof(Conversion).Assembly
                        .GetType("AlvoZo.PANOProcess.Program").GetField("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                    client.Init(null, "PanoProcessTest" + Guid.NewGuid().ToString("N").Substring(0, 8));
                    GeoAPI.GeometryServiceProvider.Instance = NetTopologySuite.NtsGeometryServices.Instance;
                    _bInitialized = true;
                }
            }
        }

        public string Folder { get; }

        public string File(string name) => Path.Combine(Folder, name);

        /// <summary>Points on a 10 m grid: x 500000.., y 5400000.., z 100 + i.</summary>
        public static List<double[]> GridPoints(int iCount)
        {
            var list = new List<double[]>();
            for (int i = 0; i < iCount; i++)
                list.Add(new[] { 500000.0 + (i % 10) * 10.25, 5400000.0 + (i / 10) * 10.5, 100.0 + i * 0.5 });
            return list;
        }

        /// <summary>Writes a LAS 1.2 file of point format 1 (28-byte records with GPS time).</summary>
        public static void WriteLas1(string path, IList<double[]> points)
        {
            const double scale = 0.01;
            using (var w = new BinaryWriter(System.IO.File.Create(path)))
            {
                w.Write(new[] { (byte)'L', (byte)'A', (byte)'S', (byte)'F' });
                w.Write((ushort)0); w.Write((ushort)0);
                w.Write(new byte[16]);
                w.Write((byte)1); w.Write((byte)2);
                w.Write(new byte[32]); w.Write(new byte[32]);
                w.Write((ushort)1); w.Write((ushort)2024);
                w.Write((ushort)227); w.Write((uint)227); w.Write((uint)0);
                w.Write((byte)1); w.Write((ushort)28); w.Write((uint)points.Count);
                w.Write((uint)points.Count); w.Write(0u); w.Write(0u); w.Write(0u); w.Write(0u);
                w.Write(scale); w.Write(scale); w.Write(scale);
                w.Write(0.0); w.Write(0.0); w.Write(0.0);
                w.Write(points.Max(p => p[0])); w.Write(points.Min(p => p[0]));
                w.Write(points.Max(p => p[1])); w.Write(points.Min(p => p[1]));
                w.Write(points.Max(p => p[2])); w.Write(points.Min(p => p[2]));
                int i = 0;
                foreach (var p in points)
                {
                    w.Write((int)Math.Round(p[0] / scale)); w.Write((int)Math.Round(p[1] / scale)); w.Write((int)Math.Round(p[2] / scale));
                    w.Write((ushort)(1000 + i)); w.Write((byte)0x09); w.Write((byte)2); w.Write((sbyte)0); w.Write((byte)0); w.Write((ushort)1);
                    w.Write(1000.0 + i++);
                }
            }
        }

        /// <summary>
        /// Writes a LAS 1.4 file of point format 7 (36-byte records: GPS time and 16-bit RGB), the
        /// colour of point i being (i * 600, 65535 - i * 600, 30000).
        /// </summary>
        public static void WriteLas7(string path, IList<double[]> points)
        {
            const double scale = 0.01;
            using (var w = new BinaryWriter(System.IO.File.Create(path)))
            {
                w.Write(new[] { (byte)'L', (byte)'A', (byte)'S', (byte)'F' });
                w.Write((ushort)0); w.Write((ushort)0x10);
                w.Write(new byte[16]);
                w.Write((byte)1); w.Write((byte)4);
                w.Write(new byte[32]); w.Write(new byte[32]);
                w.Write((ushort)1); w.Write((ushort)2024);
                w.Write((ushort)375); w.Write((uint)375); w.Write((uint)0);
                w.Write((byte)7); w.Write((ushort)36); w.Write(0u);
                w.Write(new byte[20]);
                w.Write(scale); w.Write(scale); w.Write(scale);
                w.Write(0.0); w.Write(0.0); w.Write(0.0);
                w.Write(points.Max(p => p[0])); w.Write(points.Min(p => p[0]));
                w.Write(points.Max(p => p[1])); w.Write(points.Min(p => p[1]));
                w.Write(points.Max(p => p[2])); w.Write(points.Min(p => p[2]));
                w.Write(0UL); w.Write(0UL); w.Write(0u);
                w.Write((ulong)points.Count);
                w.Write((ulong)points.Count); w.Write(new byte[14 * 8]);
                int i = 0;
                foreach (var p in points)
                {
                    w.Write((int)Math.Round(p[0] / scale)); w.Write((int)Math.Round(p[1] / scale)); w.Write((int)Math.Round(p[2] / scale));
                    w.Write((ushort)100); w.Write((byte)0x11); w.Write((byte)0); w.Write((byte)2); w.Write((byte)0); w.Write((short)0); w.Write((ushort)1);
                    w.Write(1000.0 + i);
                    w.Write((ushort)(i * 600)); w.Write((ushort)(65535 - i * 600)); w.Write((ushort)30000);
                    i++;
                }
            }
        }

        /// <summary>Writes "x y z" lines.</summary>
        public static void WriteXyz(string path, IList<double[]> points)
        {
            System.IO.File.WriteAllLines(path, points.Select(p => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00}", p[0], p[1], p[2])));
        }

        /// <summary>
        /// Builds the conversion as the new task wizard does on Finish: the sources added as from
        /// its file dialog, both coordinate systems <see cref="Srid"/>, the output folder and the
        /// region filter set, local files chosen.
        /// </summary>
        public static Conversion BuildConversion(IEnumerable<string> inputs, string outDir, NetTopologySuite.Geometries.Geometry region = null)
        {
            using (var wizard = new NewTaskWizardForm())
            {
                var t = typeof(NewTaskWizardForm);
                const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
                wizard.CreateControl();
                foreach (var input in inputs)
                    t.GetMethod("AddPointInputSource", f).Invoke(wizard, new object[] { input });
                ((DevExpress.XtraEditors.ComboBoxEdit)t.GetField("_comboInputSrid", f).GetValue(wizard)).EditValue = Srid.ToString();
                ((DevExpress.XtraEditors.ComboBoxEdit)t.GetField("_comboOutputSrid", f).GetValue(wizard)).EditValue = Srid.ToString();
                ((DevExpress.XtraEditors.TextEdit)t.GetField("_textOutput", f).GetValue(wizard)).Text = outDir;
                ((DevExpress.XtraEditors.CheckEdit)t.GetField("_radioLocal", f).GetValue(wizard)).Checked = true;
                t.GetField("_geomFilterBounds", f).SetValue(wizard, region);
                t.GetMethod("OnWizardFinishBtnClick", f).Invoke(wizard, new object[] { wizard, new System.ComponentModel.CancelEventArgs() });
                return wizard.Conversion;
            }
        }

        /// <summary>
        /// Runs the conversion's task behind the program's licence gate (the task list starts it only
        /// with the conversion feature, which this machine has no licence for): its initialisation,
        /// then its work. Returns what the work threw, or null.
        /// </summary>
        public static Exception Run(Conversion conversion)
        {
            ITask task = conversion.Tasks.Single();
            try
            {
                task.DoInitialize();
                typeof(ITask).GetMethod("DoWork", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(task, null);
                return null;
            }
            catch (Exception e)
            {
                return (e as TargetInvocationException)?.InnerException ?? e;
            }
        }

        /// <summary>
        /// Answers every dialog that opens while <paramref name="action"/> runs (message boxes and
        /// questions with OK, the exception dialog by closing it) and returns what they said:
        /// "title: text" of each.
        /// </summary>
        public static List<string> CloseDialogsDuring(Action action)
        {
            var said = new List<string>();
            bool bDone = false;
            var watcher = new Thread(() =>
            {
                while (!Volatile.Read(ref bDone))
                {
                    Thread.Sleep(200);
                    Form[] forms;
                    try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch (InvalidOperationException) { continue; }
                    // The program's own forms under test stay; message boxes and error dialogs are closed.
                    foreach (var form in forms.Where(x => x.Visible && x.Modal && !x.GetType().Namespace.StartsWith("AlvoZo.PANOProcess")))
                    {
                        try
                        {
                            form.Invoke(new Action(() =>
                            {
                                lock (said) said.Add(form.Text + ": " + string.Join(" ", AllTexts(form)));
                                // A question is answered with its first button (OK); the exception dialog is only closed.
                                if (form.GetType().Name == "ExceptionForm") form.Close();
                                else form.DialogResult = DialogResult.OK;
                            }));
                        }
                        catch (Exception) { }
                    }
                }
            }) { IsBackground = true };
            watcher.Start();
            try { action(); }
            finally { Volatile.Write(ref bDone, true); watcher.Join(); }
            lock (said) return new List<string>(said);
        }

        private static IEnumerable<string> AllTexts(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (!string.IsNullOrEmpty(c.Text)) yield return c.Text;
                foreach (var t in AllTexts(c)) yield return t;
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
