/*
 * Writes small JPEG files, some with an EXIF GPS block built byte by byte, and imports a folder of
 * them through the geo-imager's import dialog into a fresh SQLite database, then reads the rows
 * back. The schema comes from the tool's own SQL strings, read by reflection, with the geometry
 * given SRID 25832. The import uses the WGS84-to-25832 transformation, so stored X/Y are compared
 * with that same transformation. Another test sets a saved project and checks where the tool
 * creates its photo database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.GeoImager;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Projects;
using Microsoft.Data.Sqlite;
using Shared.Geo.Common;
using Shared.Sqlite.Utils;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The geo-imager's photo import (EXIF through the ExifUtils stand-in) into its SpatiaLite database.</summary>
    [Collection("WinForms")]
    public class GeoImagerToolTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own folder.
        /// </summary>
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "GeoImager-" + Guid.NewGuid().ToString("N"));

        /// <summary>A small JPEG, with an EXIF GPS position (big-endian TIFF) where one is given.</summary>
        private static void WriteJpeg(string strFile, double? dLat, double? dLon)
        {
            var ms = new MemoryStream();
            using (var bmp = new Bitmap(32, 24))
            {
                bmp.Save(ms, ImageFormat.Jpeg);
            }
            byte[] abJpeg = ms.ToArray();
            using (var file = File.Create(strFile))
            {
                // The first two bytes are the JPEG start-of-image marker. The EXIF APP1 segment
                // must follow it directly, before the rest of the encoded image.
                file.Write(abJpeg, 0, 2);
                if (dLat.HasValue)
                {
                    byte[] abExif = GpsExif(dLat.Value, dLon.Value);
                    file.Write(abExif, 0, abExif.Length);
                }
                file.Write(abJpeg, 2, abJpeg.Length - 2);
            }
        }

        private static byte[] GpsExif(double dLat, double dLon)
        {
            var t = new List<byte>();
            Action<int> u16 = v => { t.Add((byte)(v >> 8)); t.Add((byte)v); };
            Action<long> u32 = v => { t.Add((byte)(v >> 24)); t.Add((byte)(v >> 16)); t.Add((byte)(v >> 8)); t.Add((byte)v); };
            Action<int, int, int, long> entry = (tag, type, count, value) => { u16(tag); u16(type); u32(count); u32(value); };
            // TIFF header: "MM" marks big-endian, then the number 42, then offset 8 of the first
            // IFD. All offsets count from the "MM".
            t.AddRange(new byte[] { (byte)'M', (byte)'M', 0, 42 });
            u32(8);
            u16(1); entry(0x8825, 4, 1, 26); u32(0);                 // IFD0: the GPS IFD at 26
            // IFD0 fills bytes 8 to 25 (a 2-byte count, one 12-byte entry, a 4-byte next offset),
            // so the GPS IFD starts at 26. With four entries, its values start at 26 + 2 + 48 + 4
            // = 80.
            int iData = 26 + 2 + 4 * 12 + 4;
            u16(4);
            // Each reference is a 2-byte ASCII value, the letter and its terminating zero, held
            // inside the entry, so the letter is shifted into the value field's first byte. Each
            // coordinate is three 8-byte RATIONALs: the latitude at 80, the longitude 24 bytes
            // later at 104.
            entry(1, 2, 2, (long)(dLat >= 0 ? 'N' : 'S') << 24); entry(2, 5, 3, iData);
            entry(3, 2, 2, (long)(dLon >= 0 ? 'E' : 'W') << 24); entry(4, 5, 3, iData + 24);
            u32(0);
            foreach (double d in new[] { Math.Abs(dLat), Math.Abs(dLon) })
            {
                // Degrees and minutes are whole numbers over 1, and seconds are kept in units of
                // 1/10000. For example, 48.137154 gives 48 degrees and 8.22924 minutes, cut to 8,
                // and 0.22924 × 60 = 13.7544 seconds, written as 137544/10000.
                int iDeg = (int)d;
                double dMin = (d - iDeg) * 60;
                u32(iDeg); u32(1); u32((int)dMin); u32(1); u32((long)Math.Round((dMin - (int)dMin) * 60 * 10000)); u32(10000);
            }
            // The segment length counts its own two bytes and the six bytes of "Exif\0\0" as well
            // as the TIFF block, hence t.Count + 8, written big-endian.
            var app1 = new List<byte> { 0xFF, 0xE1, (byte)((t.Count + 8) >> 8), (byte)(t.Count + 8) };
            app1.AddRange(Encoding.ASCII.GetBytes("Exif\0\0"));
            app1.AddRange(t);
            return app1.ToArray();
        }

        private static string Sql(string strClass, string strName)
        {
            // The SQL text is read from non-public static string fields of the named type in the
            // tool's assembly. A missing type or field ends in an exception here.
            return (string)typeof(ImportImagesForm).Assembly.GetType("AlvoZo.UI.Tools.GeoImager." + strClass)
                .GetField(strName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>The photo database as the geo-imager makes it, in UTM 32N; the photos of the folder imported into it.</summary>
        private DbConnection Import()
        {
            var conn = SqliteHelper.GetSqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_strFolder, "photos.sqlite") }.ConnectionString, true);
            // The geometry statement is completed with SRID 25832 and its closing parenthesis,
            // matching the transformation given to the import dialog.
            foreach (string strSql in new[] { Sql("FbHelper", "CreateCoreTable"), Sql("PhotoLayer", "SqlCreatePhotoTable"), Sql("PhotoLayer", "SqlCreatePhotoIndices"),
                                              Sql("PhotoLayer", "SqlCreateGeometry") + "25832);", Sql("PhotoLayer", "SqlInsertStyle") })
            {
                using (var command = conn.CreateCommand())
                {
                    command.CommandText = strSql;
                    command.ExecuteNonQuery();
                }
            }
            using (var form = new ImportImagesForm(conn, CoordinateTransformationService.GetTransformation(4326, 25832), Path.Combine(_strFolder, "photos")))
            {
                // ShowDialog blocks, so this assertion relies on the dialog running the import and
                // closing with OK by itself.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            return conn;
        }

        [Fact]
        public void PhotosWithGpsAreImportedAtTheirPositions()
        {
            Directory.CreateDirectory(Path.Combine(_strFolder, "photos"));
            WriteJpeg(Path.Combine(_strFolder, "photos", "marienplatz.jpg"), 48.137154, 11.575382);
            WriteJpeg(Path.Combine(_strFolder, "photos", "dom.jpg"), 50.941357, 6.958307);
            using (var conn = Import())
            using (var command = conn.CreateCommand())
            {
                // Rows are sorted by caption, the file name without extension, so "dom" comes
                // before "marienplatz". Each tuple below gives longitude before latitude, the
                // order Transform takes.
                command.CommandText = "SELECT caption, X(geometry), Y(geometry), length(bin) FROM photos ORDER BY caption";
                var transformation = CoordinateTransformationService.GetTransformation(4326, 25832);
                using (var reader = command.ExecuteReader())
                {
                    foreach (var photo in new[] { Tuple.Create("dom", 6.958307, 50.941357), Tuple.Create("marienplatz", 11.575382, 48.137154) })
                    {
                        Assert.True(reader.Read());
                        var expected = transformation.Transform(photo.Item2, photo.Item3);
                        Assert.Equal(photo.Item1, reader.GetString(0));
                        // Agreement to whole metres is required, well within the 1/10000-second
                        // precision of the written EXIF.
                        Assert.Equal(expected.X, reader.GetDouble(1), 0);
                        Assert.Equal(expected.Y, reader.GetDouble(2), 0);
                        Assert.True(reader.GetInt64(3) > 0);
                    }
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void ASavedProjectsPhotoDatabaseIsMadeInItsMarkersImages360Folder()
        {
            // the tool on a saved project, its model loaded: the engine opens the database at the path the tool names
            Directory.CreateDirectory(_strFolder);
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            // The non-public static Project property is set by reflection to a project file inside
            // the test folder. The finally block sets it back to null, so later tests start
            // without a project.
            project.SetValue(null, new AlvoZoProject { Filename = Path.Combine(_strFolder, "project.p3dp") });
            try
            {
                using (new ToolScene("GeoImagerTest"))
                using (var map = new MapForm())
                using (var tool = (TemplateToolControl)Activator.CreateInstance(typeof(ImportImagesForm).Assembly.GetType("AlvoZo.UI.Tools.GeoImager.GeoImagerForm"), map))
                {
                    tool.Load();
                    Assert.True(File.Exists(Path.Combine(_strFolder, "Markers", "Images_360", "photos.sqlite")));
                }
            }
            finally
            {
                project.SetValue(null, null);
            }
        }

        [Fact]
        public void PhotoWithoutGpsIsLeftOut()
        {
            Directory.CreateDirectory(Path.Combine(_strFolder, "photos"));
            // With no coordinates no APP1 segment is written, so the file carries no EXIF at all.
            WriteJpeg(Path.Combine(_strFolder, "photos", "nogps.jpg"), null, null);
            using (var conn = Import())
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "SELECT count(*) FROM photos";
                Assert.Equal(0L, Convert.ToInt64(command.ExecuteScalar()));
            }
        }
    }
}
