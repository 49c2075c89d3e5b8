using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Data.SQLite;
using AlvoZo.Exporter.Spatialite;
using AlvoZo.Utils;
using NetTopologySuite.IO.Esri;
using Shared.Core.Common;
using Shared.LicenseClient.Client;
using Xunit;

namespace Program.Tests.AlvoZo.Exporters
{
    /// <summary>The exporters of 001: screenshots over the engine stand-in, SpatiaLite to shapefile.</summary>
    [Collection("WinForms")]
    public class ExporterTests
    {
        /// <summary>The engine stand-in's own setter of the loaded model's SRID.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        /// <summary>Saves a screenshot through the helper and gives the error it reported (null on success).</summary>
        private static Exception SaveScreenshot(string strFile, int iWidth, int iHeight)
        {
            // The engine is initialised with zero pointers before any screenshot call.
            global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
            // The helper asks the licence client (set by Main) whether to mark the picture.
            var client = new LicenseClientNew();
            client.Init(null, "ExporterTest");
            typeof(global::AlvoZo.Utils.ScreenshotHelper).Assembly.GetType("AlvoZo.Program")
                .GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);

            Exception result = null;
            bool bFinished = false;
            // The event carries the error, or null on success; bFinished records that the event
            // was raised at all.
            EventHandler<EventArgs<Exception>> handler = (s, e) => { result = e.Value; bFinished = true; };
            ScreenshotHelper.OperationFinished += handler;
            try
            {
                ScreenshotHelper.SaveScreenshot(ScreenshotHelper.ScreenshotSaveMode.ToFile, strFile, ImageFormat.Png, iWidth, iHeight, 80);
            }
            finally
            {
                // Unsubscribing and shutting the client down happen even when SaveScreenshot
                // throws, so later tests see no leftover handler.
                ScreenshotHelper.OperationFinished -= handler;
                client.ShutDown();
            }
            // Without this check, an event that never came would look like success, because the
            // result is null in both cases.
            Assert.True(bFinished);
            return result;
        }

        [Fact]
        public void ScreenshotIsSavedInTheAskedSize()
        {
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            try
            {
                // The size asked for, 320 by 200, must come back as the image size, and the raw
                // format GUID must be PNG's.
                Assert.Null(SaveScreenshot(strFile, 320, 200));
                using (var image = Image.FromFile(strFile))
                {
                    Assert.Equal(new Size(320, 200), image.Size);
                    Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
                }
            }
            finally
            {
                File.Delete(strFile);
            }
        }

        [Fact]
        public void ScreenshotIntoAFolderThatCannotBeWrittenReportsTheError()
        {
            // a file stands where the folder should be
            string strBlocker = Path.GetTempFileName();
            try
            {
                // Combining the temp file's path with shot.png names a file inside a file, so the
                // save cannot succeed. The error must arrive through the event, because an
                // exception would fail the test.
                Assert.NotNull(SaveScreenshot(Path.Combine(strBlocker, "shot.png"), 64, 32));
            }
            finally
            {
                File.Delete(strBlocker);
            }
        }

        [Fact]
        public void CloudExportKeepsItsScratchFileOutOfTheProgramsFolder()
        {
            // the progress form wipes the folder of its scratch file when it is shown
            using (var form = new global::AlvoZo.Exporter.Cloud.CloudExportProgressForm(null, Path.Combine(Path.GetTempPath(), "cloud.xyz"),
                string.Empty, global::AlvoZo.Exporter.Cloud.CloudExporter.ExportFileFormat.Xyz,
                global::AlvoZo.Exporter.Cloud.CloudExporter.CloudPointFormat.Xyz, 25832, 0f, false, 0d))
            {
                // The form is only constructed, never shown. Its worker arguments are in the
                // private _arrParams array, and the second element is the scratch file path.
                var args = (object[])form.GetType().GetField("_arrParams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                string strScratchFolder = Path.GetDirectoryName((string)args[1]);
                Assert.NotEqual(System.Windows.Forms.Application.StartupPath, strScratchFolder);
                // A separator is appended because GetTempPath ends with one. With a temp path of
                // /tmp/, the folder /tmp gives /tmp/ and passes, while /tmpx gives /tmpx/ and
                // fails.
                Assert.StartsWith(Path.GetTempPath(), strScratchFolder + Path.DirectorySeparatorChar);
            }
        }

        [Fact]
        public void ObfuscationPixelatesAndFillsOnlyItsAreas()
        {
            // A 40 by 20 bitmap, white with black rows 0 to 6, so the black/white edge lies
            // between rows 6 and 7.
            var image = new global::AlvoZo.Exporter.Obfuscator.ObfuscatorImage { Image = new Bitmap(40, 20) };
            using (var gr = Graphics.FromImage(image.Image))
            {
                gr.Clear(Color.White);
                gr.FillRectangle(Brushes.Black, 0, 0, 40, 7);
            }
            // a red box on the left, a pixelated box over the black/white edge on the right
            var fill = new global::AlvoZo.XML.Applications.Obfuscation { Type = global::AlvoZo.XML.Applications.ObfuscationType.Color, GeometryType = global::AlvoZo.XML.Applications.GeometryType.Rectangle,
                CenterX = 10, CenterY = 10, RadiusX = 6, RadiusY = 6, ColorR = 255, ColorG = 0, ColorB = 0, ColorA = 255 };
            // Taking the radii as half sizes, the fill box spans 4 to 16 on both axes. The
            // pixelate box spans 22 to 38 across and 2 to 18 down, so it takes in both sides of
            // the edge.
            var pixelate = new global::AlvoZo.XML.Applications.Obfuscation { Type = global::AlvoZo.XML.Applications.ObfuscationType.Pixelize, GeometryType = global::AlvoZo.XML.Applications.GeometryType.Rectangle,
                CenterX = 30, CenterY = 10, RadiusX = 8, RadiusY = 8 };
            image.Obfuscations.List.Add(fill);
            image.Obfuscations.List.Add(pixelate);

            new global::AlvoZo.Exporter.Obfuscator.Obfuscator().PerformObfuscate(image, false);

            // (10,10) is the fill box's centre; (10,18) lies below the box and keeps its white.
            Assert.Equal(Color.Red.ToArgb(), image.Image.GetPixel(10, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), image.Image.GetPixel(10, 18).ToArgb());
            // inside the box the edge became one grey cell (10 x 10 pixels: 7 black rows, 3 white)
            Color cell = image.Image.GetPixel(30, 8);
            // A red channel between 1 and 254 means the cell is neither pure black nor pure white,
            // so black and white pixels were averaged.
            Assert.InRange((int)cell.R, 1, 254);
            // (32,6) was black and (30,8) white before; equal colours now show that both fell into
            // one averaged cell.
            Assert.Equal(cell.ToArgb(), image.Image.GetPixel(32, 6).ToArgb());
            // Both areas must be recorded as performed.
            Assert.Equal(2, image.ObfuscationsPerformed.Count);
        }

        [Fact]
        public void ObfuscatedBitmapIsSavedBackAsABitmap()
        {
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
            // The input is a blank 40 by 20 BMP; the bitmap is disposed right after saving, so the
            // file is not held open.
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(strFile, ImageFormat.Bmp);
            try
            {
                var mark = new global::AlvoZo.XML.Applications.Obfuscation { Type = global::AlvoZo.XML.Applications.ObfuscationType.Color, GeometryType = global::AlvoZo.XML.Applications.GeometryType.Rectangle,
                    CenterX = 10, CenterY = 10, RadiusX = 6, RadiusY = 6, ColorR = 255, ColorG = 0, ColorB = 0, ColorA = 255 };
                // the user saves the picture with its mark
                using (var form = new global::AlvoZo.Exporter.Obfuscator.ObfuscatorForm(strFile, 90, new List<global::AlvoZo.XML.Applications.Obfuscation> { mark }))
                {
                    form.Show();
                    // The private save handler is invoked directly with a null sender, as a click
                    // on the save button would invoke it.
                    typeof(global::AlvoZo.Exporter.Obfuscator.ObfuscatorForm).GetMethod("OnSaveBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }

                // The file is overwritten in place: it must still be a BMP and carry the red mark
                // at the box's centre.
                using (var saved = new Bitmap(strFile))
                {
                    Assert.Equal(ImageFormat.Bmp, saved.RawFormat);
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(10, 10).ToArgb());
                }
            }
            finally
            {
                File.Delete(strFile);
            }
        }

        /// <summary>A SpatiaLite table of two trees (points in EPSG:25832, name and height) in the folder.</summary>
        private static SQLiteConnection CreateLayer(string strFolder)
        {
            // The returned connection stays open; callers dispose it.
            Spatialite.Init(0);
            var conn = new SQLiteConnection("Data Source=" + Path.Combine(strFolder, "layer.sqlite"));
            conn.Open();
            // The statements run in order. The extension is loaded before the metadata tables are
            // created, and AddGeometryColumn registers geom as a 2D POINT column in SRID 25832
            // before the inserts use MakePoint. Eiche's x of 691010.123 has three decimals, so
            // precision and rounding can be checked in the exports.
            foreach (string strSql in new[]
            {
                "SELECT LoadSpatialiteExtension()",
                "SELECT InitSpatialMetadata(1)",
                "CREATE TABLE trees (id INTEGER PRIMARY KEY, name TEXT, height REAL)",
                "SELECT AddGeometryColumn('trees', 'geom', 25832, 'POINT', 'XY')",
                "INSERT INTO trees (name, height, geom) VALUES ('Linde', 12.5, MakePoint(691000, 5334000, 25832))",
                "INSERT INTO trees (name, height, geom) VALUES ('Eiche', 20, MakePoint(691010.123, 5334010, 25832))",
            })
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    cmd.ExecuteNonQuery();
                }
            }
            return conn;
        }

        [Fact]
        public void SpatiaLiteLayerExportedToAShapefileReadsBackWithItsFeaturesAndFields()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                // the shapefile's .prj follows the model's SRID
                SetModelSrid(25832);
                // Warnings from the conversion are collected here and must stay empty.
                var listWarnings = new List<string>();
                using (var conn = CreateLayer(strFolder))
                {
                    Assert.True(new Spatialite2Shp().Convert(Path.Combine(strFolder, "trees.shp"), conn, "trees", listWarnings));
                }

                Assert.Empty(listWarnings);
                // one kind of geometry only: written under the name asked for
                var features = Shapefile.ReadAllFeatures(Path.Combine(strFolder, "trees.shp")).OrderBy(f => f.Attributes["name"]).ToList();
                Assert.Equal(2, features.Count);
                Assert.Equal("Eiche", features[0].Attributes["name"]);
                Assert.Equal(20.0, Convert.ToDouble(features[0].Attributes["height"]));
                // The x must keep 691010.123 to six decimal places, so nothing is rounded on the
                // way into the shapefile.
                Assert.Equal(691010.123, features[0].Geometry.Coordinate.X, 6);
                Assert.Equal("Linde", features[1].Attributes["name"]);
                Assert.Equal(5334000.0, features[1].Geometry.Coordinate.Y);
                // The .prj text must name the UTM zone 32N projection, following the SRID set
                // above.
                Assert.Contains("UTM zone 32N", File.ReadAllText(Path.Combine(strFolder, "trees.prj")));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void ImagesOfRowsWithoutCameraIdAreWrittenEachToItsOwnFile()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                SetModelSrid(25832);
                byte[] arrPng;
                // A blank 4 by 4 PNG becomes each row's photo.
                using (var bmp = new Bitmap(4, 4))
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    arrPng = ms.ToArray();
                }
                var listWarnings = new List<string>();
                using (var conn = CreateLayer(strFolder))
                {
                    // both trees have a photo but no camera id
                    foreach (string strSql in new[] { "ALTER TABLE trees ADD COLUMN CameraId TEXT", "ALTER TABLE trees ADD COLUMN photo BLOB", "UPDATE trees SET photo = @png" })
                    {
                        using (var cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = strSql;
                            // The same @png parameter is bound for all three statements, but only
                            // the UPDATE uses it, giving both rows the same blob.
                            cmd.Parameters.AddWithValue("@png", arrPng);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    Assert.True(new Spatialite2Shp().Convert(Path.Combine(strFolder, "trees.shp"), conn, "trees", listWarnings));
                }

                Assert.Empty(listWarnings);
                // The photo attribute holds a file name for each feature. Two distinct names for
                // identical blobs show that each row's image was written on its own, and each file
                // must exist under the photo subfolder.
                var listNames = Shapefile.ReadAllFeatures(Path.Combine(strFolder, "trees.shp")).Select(f => (string)f.Attributes["photo"]).ToList();
                Assert.Equal(2, listNames.Distinct().Count());
                Assert.All(listNames, strName => Assert.True(File.Exists(Path.Combine(strFolder, "photo", strName))));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void SpatiaLiteLayerExportedToAWorkbookHoldsItsRowsAndRoundedGeometry()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                string strFile = Path.Combine(strFolder, "trees.xlsx");
                using (var conn = CreateLayer(strFolder))
                {
                    // With 2 passed, the geometry text checked below comes out rounded to two
                    // decimals: 691010.123 becomes 691010.12 and 5334010 stays as it is.
                    Assert.True(Spatialite2Xls.Convert(strFile, conn, "trees", 2, false, null));
                }

                using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(strFile)))
                {
                    // The sheet is named after the table; row 1 holds the column names in table
                    // order.
                    var sheet = package.Workbook.Worksheets["trees"];
                    Assert.Equal(new object[] { "id", "name", "height", "geom" }, Enumerable.Range(1, 4).Select(i => sheet.Cells[1, i].Value).ToArray());
                    // Row 3 is the second data row, Eiche, which was inserted after Linde.
                    Assert.Equal("Eiche", sheet.Cells[3, 2].Value);
                    Assert.Equal("POINT (691010.12 5334010)", sheet.Cells[3, 4].Value);
                    // Row 4 is empty, so exactly two data rows were written.
                    Assert.Null(sheet.Cells[4, 1].Value);
                }
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }
    }
}
