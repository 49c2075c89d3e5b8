using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvoZo.PANOProcess;
using AlvoZo.PANOProcess.UI.BackOffice;
using Shared.Formats.Panorama;
using Xunit;

namespace Program.Tests.PANOProcess.BackOffice
{
    /// <summary>
    /// The back office's panorama jobs, driven through PANOProcessForm's own handlers: position
    /// lists to panorama metadata, the picture tiler, Trabbi XYZ out and in, and their error paths.
    /// </summary>
    [Collection("WinForms")]
    public class BackOfficeTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>Three positions 20 m apart along x, one second apart (GPS week 1911).</summary>
        private static readonly double[][] Positions =
        {
            new[] { 500000.25, 5400000.50, 100.75, 3600.0 },
            new[] { 500020.25, 5400000.50, 101.00, 3601.0 },
            new[] { 500040.25, 5400000.50, 101.25, 3602.0 },
        };

        private static void Set(PANOProcessForm form, string field, string text) => ((Control)typeof(PANOProcessForm).GetField(field, Private).GetValue(form)).Text = text;

        private static void Check(PANOProcessForm form, string field, bool value) => ((CheckBox)typeof(PANOProcessForm).GetField(field, Private).GetValue(form)).Checked = value;

        private static void Click(PANOProcessForm form, string handler) => typeof(PANOProcessForm).GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });

        private static void WriteImage(string path)
        {
            using (var bmp = new Bitmap(64, 32))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.FillRectangle(Brushes.SteelBlue, 0, 0, 64, 16);
                bmp.Save(path, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Converts a position list as the panorama page does: input and output set, SRIDs equal,
        /// no offsets, then "convert"; waits for the queued task while the form's messages run.
        /// </summary>
        private static List<string> ConvertPano(string input, string output, bool bSkipMissing = false)
        {
            var said = new List<string>();
            var form = new PANOProcessForm();
            try
            {
                form.Show();
                Set(form, "_textInputFilePano", input);
                Set(form, "_textOutputpathPano", output);
                Set(form, "_textSRIDInputPano", PanoProcessLab.Srid.ToString());
                Set(form, "_textSRIDOutputPano", PanoProcessLab.Srid.ToString());
                Set(form, "_textEastOffsetPano", "0");
                Set(form, "_textNorthOffsetPano", "0");
                Set(form, "_textHeightOffsetPano", "0");
                Check(form, "_checkSkipNotExist", bSkipMissing);
                said.AddRange(PanoProcessLab.CloseDialogsDuring(() =>
                {
                    Click(form, "_btnConvertPano_Click");
                    var tasks = (List<ITask>)typeof(PANOProcessForm).GetField("_Tasks", Private).GetValue(form);
                    var until = DateTime.Now.AddSeconds(60);
                    while (DateTime.Now < until)
                    {
                        Application.DoEvents();
                        lock (tasks)
                            if (tasks.Count > 0 && tasks.All(t => t.IsReady))
                                break;
                        Thread.Sleep(50);
                    }
                }));
            }
            finally
            {
                form.Dispose();
            }
            return said;
        }

        private static PanoramaMetaData LoadMeta(string output)
        {
            var meta = new PanoramaMetaData();
            meta.Load(Path.Combine(output, global::AlvoZo.PANOProcess.Hardcoded.ClientMetadataOutputFolder, global::AlvoZo.PANOProcess.Panorama.PanoramaConverter.PanoramaMetaDataFileName));
            return meta;
        }

        private static void AssertPositions(PanoramaMetaData meta, IEnumerable<double[]> expected)
        {
            var pics = meta._Pictures.OrderBy(p => p.PositionX).ToArray();
            var exp = expected.ToArray();
            Assert.Equal(exp.Length, pics.Length);
            for (int i = 0; i < exp.Length; i++)
            {
                Assert.Equal(exp[i][0], pics[i].PositionX, 2);
                Assert.Equal(exp[i][1], pics[i].PositionY, 2);
                Assert.Equal(exp[i][2], pics[i].PositionZ, 2);
            }
        }

        [Fact]
        public void TrimbleListConvertsToPanoramaMetadata()
        {
            using (var lab = new PanoProcessLab())
            {
                var lines = new List<string> { "Week\tSeconds\tImage\tEasting\tNorthing\tHeight\tBearing" };
                for (int i = 0; i < Positions.Length; i++)
                {
                    var p = Positions[i];
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "1911\t{0}\t{1}\t{2}\t{3}\t{4}\t90.0", p[3], i + 1, p[0], p[1], p[2]));
                    WriteImage(lab.File("Station 34 - Gevel - Meetbeeld nummer " + (i + 1)));
                }
                File.WriteAllLines(lab.File("trimble.txt"), lines);
                var output = lab.File("out");

                ConvertPano(lab.File("trimble.txt"), output);

                var meta = LoadMeta(output);
                AssertPositions(meta, Positions);
                Assert.All(meta._Pictures, p => Assert.Contains("Meetbeeld nummer", p.FileName));
            }
        }

        [Fact]
        public void TopScanCsvConvertsToPanoramaMetadata()
        {
            using (var lab = new PanoProcessLab())
            {
                var lines = new List<string> { "time name x y z a b heading" };
                for (int i = 0; i < Positions.Length; i++)
                {
                    var p = Positions[i];
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} pano{1}.jpg {2} {3} {4} 0 0 45", p[3], i, p[0], p[1], p[2]));
                    WriteImage(lab.File("pano" + i + ".jpg"));
                }
                // A TopScan list from the sensor "_R1_L10_" (GPS week 1911).
                File.WriteAllLines(lab.File("route_R1_L10_01.imagelist"), lines);
                var output = lab.File("out");

                ConvertPano(lab.File("route_R1_L10_01.imagelist"), output);

                var meta = LoadMeta(output);
                AssertPositions(meta, Positions);
                var dates = meta._Pictures.OrderBy(p => p.PositionX).Select(p => p.Date).ToArray();
                for (int i = 0; i < Positions.Length; i++)
                    Assert.Equal(Shared.Core.CoreTools.DateTimeFromGPSTime(1911, Positions[i][3]), dates[i]);
            }
        }
    }
}
