/*
 * Tests the panorama back office by driving PANOProcessForm the way a user would, but through
 * reflection: private text boxes and check boxes are filled in, private click handlers are
 * invoked, and any task a handler queues is run on the test thread. Each test builds its inputs in
 * a PanoProcessLab folder, such as position lists in several layouts and small generated JPEGs. It
 * then converts them to panorama metadata and loads that file back to compare positions, dates or
 * headings. Some tests feed the metadata from one conversion into the tiler or the XYZ export and
 * import. PanoProcessLab.CloseDialogsDuring closes the form's dialogs and returns strings that the
 * error tests search.
 */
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
        /// <summary>
        /// Every field, handler and DoWork lookup uses these flags. If a name is wrong, GetField or
        /// GetMethod returns null and the helper throws a NullReferenceException rather than
        /// failing an assertion.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>Three positions 20 m apart along x, one second apart (GPS week 1911).</summary>
        private static readonly double[][] Positions =
        {
            new[] { 500000.25, 5400000.50, 100.75, 3600.0 },
            new[] { 500020.25, 5400000.50, 101.00, 3601.0 },
            new[] { 500040.25, 5400000.50, 101.25, 3602.0 },
        };

        /// <summary>
        /// The field is cast to Control, so any text box works. Its Text is set as if typed, and
        /// the handler reads it only when it is clicked.
        /// </summary>
        private static void Set(PANOProcessForm form, string field, string text) => ((Control)typeof(PANOProcessForm).GetField(field, Private).GetValue(form)).Text = text;

        private static void Check(PANOProcessForm form, string field, bool value) => ((CheckBox)typeof(PANOProcessForm).GetField(field, Private).GetValue(form)).Checked = value;

        /// <summary>
        /// Handlers take (sender, EventArgs), so the form is passed as the sender. An exception
        /// inside a handler arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static void Click(PANOProcessForm form, string handler) => typeof(PANOProcessForm).GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>
        /// Each picture is a 64 x 32 JPEG with its top half filled, so it decodes to a real image.
        /// The dimension correction test depends on this size.
        /// </summary>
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
        /// no offsets, then "convert"; runs the queued task (<see cref="RunTask"/>).
        /// </summary>
        private static List<string> ConvertPano(string input, string output, bool bSkipMissing = false, bool bRemoveDoubles = false)
        {
            // Collects the strings CloseDialogsDuring returns, so callers can check what the form
            // reported.
            var said = new List<string>();
            var form = new PANOProcessForm();
            try
            {
                // The form is shown before its fields are set, as the page would be when a user
                // fills it in.
                form.Show();
                Set(form, "_textInputFilePano", input);
                Set(form, "_textOutputpathPano", output);
                // Input and output use the same SRID and the offsets are zero, so every converted
                // position should equal its input row. AssertPositions relies on that.
                Set(form, "_textSRIDInputPano", PanoProcessLab.Srid.ToString());
                Set(form, "_textSRIDOutputPano", PanoProcessLab.Srid.ToString());
                Set(form, "_textEastOffsetPano", "0");
                Set(form, "_textNorthOffsetPano", "0");
                Set(form, "_textHeightOffsetPano", "0");
                // Both check boxes are set on every call, so a test never depends on their
                // designer defaults.
                Check(form, "_checkSkipNotExist", bSkipMissing);
                Check(form, "_checkRemoveDoubles", bRemoveDoubles);
                said.AddRange(PanoProcessLab.CloseDialogsDuring(() => RunTask(form, "_btnConvertPano_Click")));
            }
            finally
            {
                // Disposing in finally closes the form even when the conversion throws.
                form.Dispose();
            }
            return said;
        }

        /// <summary>
        /// Clicks the button whose handler queues a task, waits (running the form's messages) until
        /// the task is in the form's queue and runs it there behind the program's licence gate (the
        /// queue starts a task only with the conversion feature, which this machine has no licence
        /// for), as <see cref="PanoProcessLab.Run"/> does: its initialisation, then its work.
        /// Without a queued task (the handler refused the input) it returns after a few seconds.
        /// </summary>
        private static void RunTask(PANOProcessForm form, string handler)
        {
            Click(form, handler);
            // The task list is read straight from the form and locked while read, because the
            // handler adds the task off the UI thread.
            var tasks = (List<ITask>)typeof(PANOProcessForm).GetField("_Tasks", Private).GetValue(form);
            ITask task = null;
            // Polls for up to five seconds, about a hundred passes of 50 ms. DoEvents runs any
            // messages the handler posts back to the form while the test thread waits.
            var until = DateTime.Now.AddSeconds(5);
            while (task == null && DateTime.Now < until)
            {
                Application.DoEvents();
                lock (tasks)
                    task = tasks.FirstOrDefault();
                Thread.Sleep(50);
            }
            // A missing task is not an error here. Tests that expect a refusal check the dialog
            // text or the absent output instead.
            if (task == null)
                return;
            // Runs the task on the test thread, initialisation first and then DoWork. Its output
            // is therefore complete when RunTask returns. DoWork is non-public, so it is found by
            // reflection on ITask.
            task.DoInitialize();
            typeof(ITask).GetMethod("DoWork", Private).Invoke(task, null);
        }

        private static PanoramaMetaData LoadMeta(string output)
        {
            var meta = new PanoramaMetaData();
            // The metadata file sits in ClientMetadataOutputFolder under the chosen output path,
            // named by PanoramaConverter.PanoramaMetaDataFileName.
            meta.Load(Path.Combine(output, global::AlvoZo.PANOProcess.Hardcoded.ClientMetadataOutputFolder, global::AlvoZo.PANOProcess.Panorama.PanoramaConverter.PanoramaMetaDataFileName));
            return meta;
        }

        private static void AssertPositions(PanoramaMetaData meta, IEnumerable<double[]> expected)
        {
            // Pictures are sorted by x because their stored order is not relied on. Expected rows
            // must also come in rising x. Positions does: 500000.25, 500020.25, 500040.25.
            var pics = meta._Pictures.OrderBy(p => p.PositionX).ToArray();
            var exp = expected.ToArray();
            // The count is compared first, so a dropped or extra picture fails here, before the
            // loop indexes past either array.
            Assert.Equal(exp.Length, pics.Length);
            for (int i = 0; i < exp.Length; i++)
            {
                // Precision 2 rounds both values to two decimals before comparing, so 500000.25
                // matches 500000.2504.
                Assert.Equal(exp[i][0], pics[i].PositionX, 2);
                Assert.Equal(exp[i][1], pics[i].PositionY, 2);
                Assert.Equal(exp[i][2], pics[i].PositionZ, 2);
            }
        }

        /// <summary>Writes a TopScan list (sensor "_R1_L10_") of the positions, naming pano0.jpg...; images only for those given.</summary>
        private static string WriteTopScanList(PanoProcessLab lab, IList<double[]> positions, Func<int, bool> withImage = null)
        {
            // The header names the columns. Each row follows it: GPS seconds, picture name, x, y,
            // z, two zero columns and a heading of 45.
            var lines = new List<string> { "time name x y z a b heading" };
            for (int i = 0; i < positions.Count; i++)
            {
                var p = positions[i];
                // The first row comes out as "3600 pano0.jpg 500000.25 5400000.5 100.75 0 0 45".
                // Invariant culture keeps the decimal point whatever the machine's locale.
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} pano{1}.jpg {2} {3} {4} 0 0 45", p[3], i, p[0], p[1], p[2]));
                // With no predicate every row gets its picture. Otherwise only the indices it
                // accepts do, which leaves the other rows naming missing files.
                if (withImage == null || withImage(i))
                    WriteImage(lab.File("pano" + i + ".jpg"));
            }
            // The list's name carries the "_R1_L10_" part and the .imagelist extension.
            var list = lab.File("route_R1_L10_01.imagelist");
            File.WriteAllLines(list, lines);
            return list;
        }

        [Fact]
        public void TrimbleListConvertsToPanoramaMetadata()
        {
            using (var lab = new PanoProcessLab())
            {
                // A tab-separated list with a header. Each row holds the GPS week and seconds, an
                // image number, position and bearing.
                var lines = new List<string> { "Week\tSeconds\tImage\tEasting\tNorthing\tHeight\tBearing" };
                for (int i = 0; i < Positions.Length; i++)
                {
                    var p = Positions[i];
                    // The first row is "1911, 3600, 1, 500000.25, 5400000.5, 100.75, 90.0", tab
                    // separated. Image numbers start at 1.
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "1911\t{0}\t{1}\t{2}\t{3}\t{4}\t90.0", p[3], i + 1, p[0], p[1], p[2]));
                    // These picture files have no extension and end in the image number. The final
                    // assertion shows the converter matched each row's number to one of them.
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
                var output = lab.File("out");

                ConvertPano(WriteTopScanList(lab, Positions), output);

                var meta = LoadMeta(output);
                AssertPositions(meta, Positions);
                // Dates are taken in the same x order as AssertPositions uses, so dates[i] belongs
                // to Positions[i].
                var dates = meta._Pictures.OrderBy(p => p.PositionX).Select(p => p.Date).ToArray();
                // The list rows carry only the seconds (3600, 3601, 3602). Each date must still
                // equal GPS week 1911 at those seconds.
                for (int i = 0; i < Positions.Length; i++)
                    Assert.Equal(Shared.Core.CoreTools.DateTimeFromGPSTime(1911, Positions[i][3]), dates[i]);
            }
        }

        [Fact]
        public void CyclomediaLogKeepsEachPicturesHeading()
        {
            using (var lab = new PanoProcessLab())
            {
                // Name, x, y, z, date, heading in degrees; tab separated, no header.
                var headings = new[] { 30.0, 120.0, 200.0 };
                var lines = new List<string>();
                for (int i = 0; i < Positions.Length; i++)
                {
                    var p = Positions[i];
                    // The index fills both the picture name and the last digit of the timestamp's
                    // seconds, so this layout holds only up to ten rows. No header line is
                    // written.
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "pano{0}.jpg\t{1}\t{2}\t{3}\t2024-05-01T10:00:0{0}\t{4}", i, p[0], p[1], p[2], headings[i]));
                    WriteImage(lab.File("pano" + i + ".jpg"));
                }
                File.WriteAllLines(lab.File("cyclomedia.txt"), lines);
                var output = lab.File("out");

                ConvertPano(lab.File("cyclomedia.txt"), output);

                // Turned as the sources with the common convention are (negated, then -90 degrees).
                var pics = LoadMeta(output)._Pictures.OrderBy(p => p.PositionX).ToArray();
                Assert.Equal(headings.Length, pics.Length);
                for (int i = 0; i < headings.Length; i++)
                {
                    // Heading 30 gives 240 degrees, 120 gives 150 and 200 gives 70. Cosine and
                    // sine are compared to three decimals rather than the angle itself, so a
                    // stored yaw that differs by whole turns, such as -120 for 240 degrees, still
                    // passes.
                    double expected = (270 - headings[i]) * Math.PI / 180;
                    Assert.Equal(Math.Cos(expected), Math.Cos(pics[i].Yaw), 3);
                    Assert.Equal(Math.Sin(expected), Math.Sin(pics[i].Yaw), 3);
                }
            }
        }

        [Fact]
        public void GentiumCsvFindsThePicturesNamedAfterItsOwnLog()
        {
            using (var lab = new PanoProcessLab())
            {
                // 44 columns: GPS seconds in 2, x y z in 4 to 6, yaw in 17, the picture number in 43.
                var lines = new List<string> { string.Join(";", Enumerable.Range(0, 44).Select(c => "c" + c)) };
                for (int i = 0; i < Positions.Length; i++)
                {
                    var p = Positions[i];
                    var values = Enumerable.Repeat("0", 44).ToArray();
                    // GPS seconds 1234567890, 1234567891 and 1234567892 go in column 2.
                    values[2] = (1234567890 + i).ToString(CultureInfo.InvariantCulture);
                    values[4] = p[0].ToString(CultureInfo.InvariantCulture);
                    values[5] = p[1].ToString(CultureInfo.InvariantCulture);
                    values[6] = p[2].ToString(CultureInfo.InvariantCulture);
                    // The picture number becomes "0001", "0002" and "0003". The matching picture
                    // is the CSV's own base name "route" plus that number and ".JPG", for example
                    // route0001.JPG.
                    values[43] = "000" + (i + 1);
                    lines.Add(string.Join(";", values));
                    WriteImage(lab.File("route000" + (i + 1) + ".JPG"));
                }
                File.WriteAllLines(lab.File("route.csv"), lines);
                var output = lab.File("out");

                ConvertPano(lab.File("route.csv"), output, bSkipMissing: true);

                AssertPositions(LoadMeta(output), Positions);
            }
        }

        [Fact]
        public void ReducerDropsADuplicatePosition()
        {
            using (var lab = new PanoProcessLab())
            {
                // The second picture stands again where the first stood.
                var positions = new List<double[]>(Positions);
                // The extra row repeats the first position at 3600.5 seconds, giving four rows.
                // The reducer must bring them back to the three of Positions.
                positions.Insert(1, new[] { Positions[0][0], Positions[0][1], Positions[0][2], 3600.5 });
                var output = lab.File("out");

                ConvertPano(WriteTopScanList(lab, positions), output, bRemoveDoubles: true);

                AssertPositions(LoadMeta(output), Positions);
            }
        }

        [Fact]
        public void TilerTilesAGeneratedImage()
        {
            using (var lab = new PanoProcessLab())
            {
                var output = lab.File("out");
                // A single-row list converts one picture, pano0.jpg. Its metadata then feeds the
                // tiler.
                ConvertPano(WriteTopScanList(lab, Positions.Take(1).ToList()), output);
                var tiles = lab.File("tiles");

                var form = new PANOProcessForm();
                try
                {
                    form.Show();
                    Set(form, "_textPanoramaMetadata2", Path.Combine(output, Hardcoded.ClientMetadataOutputFolder, global::AlvoZo.PANOProcess.Panorama.PanoramaConverter.PanoramaMetaDataFileName));
                    // The tiler reads pictures from the lab folder, where WriteTopScanList saved
                    // pano0.jpg.
                    Set(form, "_textPictureTilesInput", lab.Folder);
                    Set(form, "_textPictureTilesOutput", tiles);
                    PanoProcessLab.CloseDialogsDuring(() => RunTask(form, "OnGeneratePictureTilesBtnClick"));
                }
                finally
                {
                    form.Dispose();
                }
                // The tiles of route 0, in the panorama store the page chose (its files database).
                using (var storage = Shared.Formats.Utils.FormatDataProvider.GetPanoramaFileStorage(tiles, true, true))
                using (var segment = storage.GetSegment("0", false))
                {
                    // Only .jpg entries count. Each one is decoded to prove it is a readable
                    // image, not just a file.
                    var written = segment.GetFiles().Where(f => f.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase)).ToList();
                    Assert.NotEmpty(written);
                    foreach (var f in written)
                        using (var stream = segment.Read(f))
                        using (var img = Image.FromStream(stream))
                            Assert.True(img.Width > 0);
                }
            }
        }

        [Fact]
        public void TrabbiXyzWrittenAndReadBackUpdatesThePositions()
        {
            using (var lab = new PanoProcessLab())
            {
                var output = lab.File("out");
                ConvertPano(WriteTopScanList(lab, Positions), output);
                var metaFile = Path.Combine(output, Hardcoded.ClientMetadataOutputFolder, global::AlvoZo.PANOProcess.Panorama.PanoramaConverter.PanoramaMetaDataFileName);
                var xyz = lab.File("positions.xyz");

                var form = new PANOProcessForm();
                try
                {
                    form.Show();
                    Set(form, "_textPanoramaMetadataXYZ", metaFile);
                    Set(form, "_textXYZ", xyz);
                    // SRID 25833 is typed here. After the read, the metadata must carry it, as
                    // asserted below.
                    Set(form, "_textSRID", "25833");
                    // The write and read handlers are clicked directly, not through RunTask. The
                    // next line reads the XYZ file at once, so the write must be finished when the
                    // handler returns.
                    PanoProcessLab.CloseDialogsDuring(() => Click(form, "OnWriteXYZClick"));
                    // Every position moved 1 m east, as a surveyor's correction would.
                    var moved = File.ReadAllLines(xyz).Select(l => l.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
                    // Only x moves, for example 500000.25 becomes 500001.25. Any other values a
                    // line had are dropped.
                    File.WriteAllLines(xyz, moved.Select(v => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", v[0] + 1, v[1], v[2])));
                    PanoProcessLab.CloseDialogsDuring(() => Click(form, "OnReadXYZClick"));
                }
                finally
                {
                    form.Dispose();
                }

                // The metadata is loaded again from disk. The read handler must therefore have
                // saved its changes into the same file the conversion wrote.
                var meta = LoadMeta(output);
                Assert.Equal(25833, meta.SRID);
                AssertPositions(meta, Positions.Select(p => new[] { p[0] + 1, p[1], p[2] }));
            }
        }

        [Fact]
        public void UnknownListFormatIsReportedAndConvertsNothing()
        {
            using (var lab = new PanoProcessLab())
            {
                // Semicolon-separated lines with letters for a header, a layout none of the other
                // tests use.
                File.WriteAllLines(lab.File("positions.dat"), new[] { "a;b;c", "1;2;3" });
                var output = lab.File("out");

                var said = ConvertPano(lab.File("positions.dat"), output);

                Assert.Contains(said, x => x.Contains("Unknown input file"));
                // No output folder exists, so the input was refused before anything was written.
                Assert.False(Directory.Exists(output));
            }
        }

        [Fact]
        public void ImagePositionDataListIsTakenAsTheMmoFormat()
        {
            using (var lab = new PanoProcessLab())
            {
                // The file holds only a header line. The test checks which input type the
                // converter picked; it does not run the conversion.
                File.WriteAllLines(lab.File("imageposition_data.dat"), new[] { "ImageName" });
                var form = new PANOProcessForm();
                try
                {
                    form.Show();
                    Set(form, "_textInputFilePano", lab.File("imageposition_data.dat"));
                    Set(form, "_textOutputpathPano", lab.File("out"));
                    Set(form, "_textSRIDInputPano", PanoProcessLab.Srid.ToString());
                    Set(form, "_textSRIDOutputPano", PanoProcessLab.Srid.ToString());
                    Set(form, "_textEastOffsetPano", "0");
                    Set(form, "_textNorthOffsetPano", "0");
                    Set(form, "_textHeightOffsetPano", "0");
                    Click(form, "_btnConvertPano_Click");
                    // The task is queued off the UI thread (see RunTask); it is looked at, not run.
                    var tasks = (List<ITask>)typeof(PANOProcessForm).GetField("_Tasks", Private).GetValue(form);
                    ITask task = null;
                    // The same polling as RunTask, but the task found is only inspected, never
                    // initialised or run.
                    for (var until = DateTime.Now.AddSeconds(5); task == null && DateTime.Now < until; Thread.Sleep(50))
                    {
                        Application.DoEvents();
                        lock (tasks)
                            task = tasks.FirstOrDefault();
                    }
                    // The queued task is taken as a PanoramaConversionTask, and its private
                    // converter shows which input type the handler detected.
                    var converter = (global::AlvoZo.PANOProcess.Panorama.PanoramaConverter)typeof(global::AlvoZo.PANOProcess.Panorama.PanoramaConversionTask).GetField("_PanoConverter", Private).GetValue(task);

                    Assert.Equal(global::AlvoZo.PANOProcess.Panorama.PanoramaConverter.InputFileTypeEnum.Imageposition_from_Mmo, converter.InputFileType);
                }
                finally
                {
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void DimensionCorrectionSavesTheStitchedTilesAtTheOutputWidth()
        {
            using (var lab = new PanoProcessLab())
            {
                // A 64 x 32 picture in two 32-pixel tiles, and the file that names the result.
                var folder = lab.File(Path.Combine("in", "pano"));
                // Pictures go in a subfolder named pano under in. The pano.jpg in that subfolder
                // is what the assertion reads back.
                Directory.CreateDirectory(folder);
                // All three files are 64 x 32 JPEGs from WriteImage: two tiles and the picture
                // they form.
                foreach (var name in new[] { "t0_0.jpeg", "t0_1.jpeg", "pano.jpg" })
                    WriteImage(Path.Combine(folder, name));

                // After Correct, pano.jpg in the input folder measures 32 x 16, half of each side
                // of the 64 x 32 written above. The file is checked where it was written, not
                // under out.
                new global::AlvoZo.PANOProcess.Panorama.ZoomProcessing.ImageDimensionCorrection().Correct(lab.File("in"), lab.File("out"), 64, 32, 32);

                using (var img = Image.FromFile(lab.File(Path.Combine("in", "pano.jpg"))))
                    Assert.Equal(new Size(32, 16), img.Size);
            }
        }

        [Fact]
        public void ListNamingMissingImagesKeepsTheOthersAndLogsTheMissing()
        {
            using (var lab = new PanoProcessLab())
            {
                var output = lab.File("out");

                // Only pano0.jpg exists, while rows 1 and 2 name missing pictures. With skipping
                // on, they are dropped instead of stopping the conversion.
                ConvertPano(WriteTopScanList(lab, Positions, i => i == 0), output, bSkipMissing: true);

                // One picture is left, the first position.
                AssertPositions(LoadMeta(output), Positions.Take(1));
                // The dropped names are logged under PanoramaLog in the output folder, in the file
                // named by removed_panoramachains_log.
                var removed = File.ReadAllText(Path.Combine(output, "PanoramaLog", global::AlvoZo.PANOProcess.Panorama.PanoramaConverter.removed_panoramachains_log));
                Assert.Contains("pano1.jpg", removed);
            }
        }
    }
}
