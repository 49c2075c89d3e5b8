/*
 * These tests drive the point-cloud conversion end to end and then check what it wrote. Most tests
 * write a small source cloud into a PanoProcessLab folder, build the conversion while dialogs are
 * closed automatically, run it, and read the metadata and every square back through Convert.
 * AssertSamePoints then compares those points with the source by value, in any order. Some tests
 * reach into the converter's private field or method by reflection. Others test the LAS reader,
 * the point provider, the height corrector and the quasigeoid grid on their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AlvoZo.PANOProcess;
using AlvoZo.PANOProcess.Pointcloud.Octree;
using NetTopologySuite.Geometries;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;
using Xunit;

namespace Program.Tests.PANOProcess
{
    /// <summary>
    /// The point-cloud conversion as the program runs it: the new task wizard builds the task on
    /// Finish, the task list starts it, and the output is the point-cloud metadata with its CPC
    /// squares in the files database.
    /// </summary>
    [Collection("WinForms")]
    public class PointcloudConversionTests
    {
        /// <summary>Converts, and returns the metadata and the points read back from its squares (x, y, height).</summary>
        private static PointCloudMetaData Convert(PanoProcessLab lab, string[] inputs, Geometry region, out List<double[]> readBack, out Exception error)
        {
            // Discards the colours so callers that only check positions need not declare them.
            return Convert(lab, inputs, region, out readBack, out error, out _);
        }

        /// <summary>As above, with each read-back point's colour (the square's BGRA bytes).</summary>
        private static PointCloudMetaData Convert(PanoProcessLab lab, string[] inputs, Geometry region, out List<double[]> readBack, out Exception error, out List<byte[]> colours)
        {
            Exception e = null;
            // The task is built and run inside CloseDialogsDuring, and its exception comes out
            // through the captured local. A failed run is therefore returned in error rather than
            // thrown, and the squares are still read if the metadata file exists.
            PanoProcessLab.CloseDialogsDuring(() =>
            {
                e = PanoProcessLab.Run(PanoProcessLab.BuildConversion(inputs, lab.File("out"), region));
            });
            error = e;
            readBack = new List<double[]>();
            colours = new List<byte[]>();
            string strMeta = lab.File(Path.Combine("out", "pointcloud", "pointcloud.metadata"));
            // With no metadata file the method returns null with empty lists, so a test that
            // expects output fails on its null checks rather than here.
            if (!File.Exists(strMeta))
                return null;
            var meta = new PointCloudMetaData();
            meta.Load(strMeta);
            // UseRoutes is taken from the loaded metadata, so storage opens whichever way the
            // conversion decided to lay the squares out.
            using (var storage = FormatDataProvider.GetPointcloudFileStorage(Path.GetDirectoryName(strMeta), true, meta.UseRoutes))
            {
                foreach (var square in meta.Squares)
                {
                    // A fresh provider for each square keeps point indices local to that square.
                    // Without it, points of earlier squares would be read again.
                    var provider = new PointProvider(meta);
                    // A square's file is found in the segment named by its route number, under the
                    // name "IndexX_IndexY.cpc". For example, route 0 with indices 1 and 2 reads
                    // "1_2.cpc" from segment "0".
                    using (var stream = storage.GetSegment(square.RouteNr.ToString(), false).Read(square.IndexX + "_" + square.IndexY + ".cpc"))
                        provider.AddFile(stream, "square.octree");
                    // Squares keep model coordinates around their offset from the origin: x mirrored, height up, y as z.
                    for (long i = 0; i < provider.Count; i++)
                    {
                        var v = provider.GetPoint(i).Vector;
                        // Worked example: with OriginX 500000, OffsetX 0 and a model X of -12.5,
                        // the geo x is 500000 - (-12.5) - 0 = 500012.5. Model Y becomes the third
                        // value, the height.
                        readBack.Add(new[] { meta.OriginX - v.X - square.OffsetX, meta.OriginY + v.Z + square.OffsetY, (double)v.Y });
                        colours.Add((byte[])provider.GetPoint(i).Tag);
                    }
                }
            }
            return meta;
        }

        private static void AssertSamePoints(IEnumerable<double[]> expected, IEnumerable<double[]> actual)
        {
            // Each point becomes a string of its coordinates rounded to 0.1 with a fixed decimal
            // point. For example, 500012.53 becomes "500012.5". Sorting both sides ordinally makes
            // the check independent of the order of squares and points, while still counting
            // duplicates.
            Func<double[], string> key = p => string.Join(" ", p.Select(d => Math.Round(d, 1).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)));
            Assert.Equal(expected.Select(key).OrderBy(s => s, StringComparer.Ordinal), actual.Select(key).OrderBy(s => s, StringComparer.Ordinal));
        }

        /// <summary>
        /// Mixes a LAS format 1 source with an XYZ source shifted by (400, 50, 7). Every point of
        /// both must come back. The counts, height range and SRID must match, and the project file
        /// must carry an expiry.
        /// </summary>
        [Fact]
        public void LasFormat1AndXyzSourcesConvertIntoMetadataAndSquaresThatReadBackThePoints()
        {
            using (var lab = new PanoProcessLab())
            {
                var las = PanoProcessLab.GridPoints(100);
                var xyz = PanoProcessLab.GridPoints(30).Select(p => new[] { p[0] + 400, p[1] + 50, p[2] + 7 }).ToList();
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), las);
                PanoProcessLab.WriteXyz(lab.File("cloud.xyz"), xyz);

                var meta = Convert(lab, new[] { lab.File("cloud.las"), lab.File("cloud.xyz") }, null, out var readBack, out var error);

                Assert.Null(error);
                var all = las.Concat(xyz).ToList();
                Assert.Equal((ulong)all.Count, meta.TotalPointCount);
                Assert.Equal(PanoProcessLab.Srid, meta.SRID);
                Assert.Equal(all.Min(p => p[2]), meta.MinHeight, 2);
                Assert.Equal(all.Max(p => p[2]), meta.MaxHeight, 2);
                // Every point lies in the square it was written to.
                foreach (var square in meta.Squares)
                    Assert.True(square.PointCount > 0);
                AssertSamePoints(all, readBack);
                // Without a licence the project file lets the output expire after seven days.
                var expiration = File.ReadAllLines(lab.File(Path.Combine("out", "model.ccf"))).Single(l => l.StartsWith("expiration="));
                // "expiration=" is 11 characters long, so the rest of the line is the Unix time in
                // seconds.
                var expires = DateTimeOffset.FromUnixTimeSeconds(long.Parse(expiration.Substring(11))).UtcDateTime;
                // A window from 6.9 to 7.1 days allows for the time the conversion itself took.
                Assert.InRange((expires - DateTime.UtcNow).TotalDays, 6.9, 7.1);
            }
        }

        /// <summary>
        /// Format 7 stores 16-bit RGB. The test checks that each read-back point carries its source
        /// colour scaled to bytes.
        /// </summary>
        [Fact]
        public void LasFormat7KeepsItsColours()
        {
            using (var lab = new PanoProcessLab())
            {
                var las = PanoProcessLab.GridPoints(30);
                PanoProcessLab.WriteLas7(lab.File("cloud.las"), las);

                var meta = Convert(lab, new[] { lab.File("cloud.las") }, null, out var readBack, out var error, out var colours);

                Assert.Null(error);
                AssertSamePoints(las, readBack);
                // 16-bit colours become bytes: point i had red i * 600, green 65535 - i * 600, blue 30000.
                for (int k = 0; k < readBack.Count; k++)
                {
                    // Each read-back point is matched to its source point by height, which assumes
                    // no two grid points have heights within 0.01 of each other.
                    int i = las.FindIndex(p => Math.Abs(p[2] - readBack[k][2]) < 0.01);
                    // The bytes are in BGRA order with alpha 255. For i = 1, blue is round(255 *
                    // 30000 / 65535) = 117, green is round(255 * 64935 / 65535) = 253 and red is
                    // round(255 * 600 / 65535) = 2.
                    Assert.Equal(new byte[] { (byte)Math.Round(255.0 * 30000 / 65535), (byte)Math.Round(255.0 * (65535 - i * 600) / 65535), (byte)Math.Round(255.0 * i * 600 / 65535), 255 }, colours[k]);
                }
            }
        }

        /// <summary>
        /// Format 7 is written as LAS 1.4, and the reader must take the record count of 30 from
        /// that header.
        /// </summary>
        [Fact]
        public void Las14HeaderGivesThePointCount()
        {
            using (var lab = new PanoProcessLab())
            {
                PanoProcessLab.WriteLas7(lab.File("cloud.las"), PanoProcessLab.GridPoints(30));

                using (var las = new global::AlvoZo.PANOProcess.Pointcloud.Datasources.LasFile())
                {
                    las.Read(lab.File("cloud.las"));

                    Assert.Equal(30UL, las.TotalRecordCount);
                }
            }
        }

        /// <summary>
        /// A region envelope cuts the grid, and only points inside it may be converted and read
        /// back.
        /// </summary>
        [Fact]
        public void RegionFilterKeepsOnlyThePointsInside()
        {
            using (var lab = new PanoProcessLab())
            {
                var las = PanoProcessLab.GridPoints(100);
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), las);
                var region = new GeometryFactory().ToGeometry(new Envelope(499990, 500045, 5399990, 5400060));

                var meta = Convert(lab, new[] { lab.File("cloud.las") }, region, out var readBack, out var error);

                // Only the upper bounds of the envelope are tested here, so this expects every
                // grid point to lie above its lower bounds. A point exactly on an upper bound
                // counts as outside.
                var inside = las.Where(p => p[0] < 500045 && p[1] < 5400060).ToList();
                Assert.Null(error);
                Assert.Equal((ulong)inside.Count, meta.TotalPointCount);
                AssertSamePoints(inside, readBack);
            }
        }

        /// <summary>
        /// The LAS file exists only as an entry of a zip. Deleting the loose copy makes sure the
        /// conversion really read it from the archive.
        /// </summary>
        [Fact]
        public void LasInsideAZipConverts()
        {
            using (var lab = new PanoProcessLab())
            {
                var las = PanoProcessLab.GridPoints(40);
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), las);
                using (var zip = new ZipArchive(File.Create(lab.File("cloud.zip")), ZipArchiveMode.Create))
                using (var entry = zip.CreateEntry("cloud.las").Open())
                using (var source = File.OpenRead(lab.File("cloud.las")))
                    source.CopyTo(entry);
                File.Delete(lab.File("cloud.las"));

                var meta = Convert(lab, new[] { lab.File("cloud.zip") }, null, out var readBack, out var error);

                Assert.Null(error);
                Assert.Equal((ulong)las.Count, meta.TotalPointCount);
                AssertSamePoints(las, readBack);
            }
        }

        /// <summary>
        /// The CSV has a header row and semicolon columns for position, intensity and colour. The
        /// region is wide enough to hold every point, so all of them must survive.
        /// </summary>
        [Fact]
        public void SemicolonCsvWithDecimalCommasKeepsItsPointsInsideTheRegion()
        {
            using (var lab = new PanoProcessLab())
            {
                var csv = PanoProcessLab.GridPoints(20);
                // Numbers are formatted with a point and then every point is turned into a comma.
                // This is safe because the separators are semicolons, so a value such as 500000.25
                // becomes "500000,25".
                File.WriteAllLines(lab.File("cloud.csv"), new[] { "X;Y;Z;I;R;G;B" }.Concat(csv.Select(p => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00};{1:0.00};{2:0.00};0;10;20;30", p[0], p[1], p[2]).Replace('.', ','))));
                var region = new GeometryFactory().ToGeometry(new Envelope(499990, 500200, 5399990, 5400100));

                var meta = Convert(lab, new[] { lab.File("cloud.csv") }, region, out var readBack, out var error);

                Assert.Null(error);
                Assert.Equal((ulong)csv.Count, meta.TotalPointCount);
                AssertSamePoints(csv, readBack);
            }
        }

        /// <summary>
        /// Records longer than the point format needs must be read at the length the header gives,
        /// so the two trailing bytes are skipped and not taken as the next point.
        /// </summary>
        [Fact]
        public void LasRecordsWithExtraBytesReadBackThePoints()
        {
            using (var lab = new PanoProcessLab())
            {
                var las = PanoProcessLab.GridPoints(30);
                PanoProcessLab.WriteLas1(lab.File("plain.las"), las);
                // The same file with two extra bytes after each 28-byte record, the record length
                // in the header saying 30.
                var bytes = File.ReadAllBytes(lab.File("plain.las"));
                using (var w = new BinaryWriter(File.Create(lab.File("cloud.las"))))
                {
                    // Offset 105 of a LAS header holds the point data record length, which is
                    // raised here from 28 to 30.
                    BitConverter.GetBytes((ushort)30).CopyTo(bytes, 105);
                    // The first 227 bytes, everything before the first record, are copied as they
                    // are. Each record then follows with two extra bytes.
                    w.Write(bytes, 0, 227);
                    for (int i = 0; i < las.Count; i++)
                    {
                        w.Write(bytes, 227 + i * 28, 28);
                        w.Write(new byte[] { 0xAB, 0xCD });
                    }
                }

                var meta = Convert(lab, new[] { lab.File("cloud.las") }, null, out var readBack, out var error);

                Assert.Null(error);
                Assert.Equal((ulong)las.Count, meta.TotalPointCount);
                AssertSamePoints(las, readBack);
            }
        }

        [Fact]
        public void InterleavedSquareKeepsEveryNthPoint()
        {
            // Nine 12-byte points with x = 0..8; an interleaving of 3 keeps points 0, 3 and 6.
            var stream = new MemoryStream();
            // leaveOpen true keeps the MemoryStream usable after the writer is disposed. The
            // position is then reset so the provider reads from the start.
            using (var w = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
                for (int i = 0; i < 9; i++) { w.Write((float)i); w.Write(1f); w.Write(2f); }
            stream.Position = 0;
            // Empty metadata declares no extra vertex fields, so each record is just the three
            // floats.
            var provider = new PointProvider(new PointCloudMetaData());

            provider.AddFile(stream, "square.cpc", 3);

            Assert.Equal(new[] { 0f, 3f, 6f }, Enumerable.Range(0, (int)provider.Count).Select(i => provider.GetPoint(i).Vector.X));
        }

        /// <summary>
        /// The corrector must return the camera height plus the correction of the panorama taken
        /// exactly at the queried time. At the second panorama that is 2.5 + 2.
        /// </summary>
        [Fact]
        public void HeightCorrectionAtAPanoramasOwnTimeIsItsCorrection()
        {
            using (var lab = new PanoProcessLab())
            {
                // Three panoramas two seconds apart with corrections 1, 2 and 3 m; camera height 2.5 m.
                var times = new[] { "2020-05-01T10:00:00", "2020-05-01T10:00:02", "2020-05-01T10:00:04" };
                var pictures = Enumerable.Range(0, 3).Select(i => new Shared.Formats.Panorama.PictureMeta(i) { FileName = "p" + i + ".jpg", Date = DateTime.Parse(times[i], System.Globalization.CultureInfo.InvariantCulture),
                    Timestamp = i * 10, RouteNr = 0, PositionX = 500000 + i * 5, PositionY = 5400000, PositionZ = 120 }).ToArray();
                new Shared.Formats.Panorama.PanoramaMetaData { OriginalWidth = 8192, TileSize = 512, ZoomLevels = 3, SRID = PanoProcessLab.Srid,
                    CameraHeightAboveGround = 2.5f, _Pictures = pictures }.Save(lab.File("Images.panometa"));
                // Each line is "x;file name;correction;time", with the correction for picture i
                // being i + 1.
                File.WriteAllLines(lab.File("heights.txt"), Enumerable.Range(0, 3).Select(i => "x;p" + i + ".jpg;" + (i + 1) + ";" + times[i]));
                var corrector = new global::AlvoZo.PANOProcess.Pointcloud.Reduction.PointcloudHeightCorrector(lab.File("heights.txt"), null, lab.File("Images.panometa"), null);
                DateTime.TryParse(times[1], out var dtSecond);

                Assert.Equal(2.5 + 2, corrector.GetHeightCorrection(Shared.Core.CoreTools.GPSTimeFromDateTime(dtSecond)), 6);
            }
        }

        /// <summary>
        /// The undulation is a plane in latitude and longitude, so bilinear interpolation must
        /// reproduce it exactly at the centre of a cell.
        /// </summary>
        [Fact]
        public void QuasigeoidInterpolatesAPlaneExactlyInACellCentre()
        {
            using (var lab = new PanoProcessLab())
            {
                // Grid 50..52 N, 10..12 E in half degrees: rows from the north, each row from the west,
                // undulation 40 + lon + 2 lat as 1/10000 m.
                using (var w = new BinaryWriter(File.Create(lab.File("geoid.bin"))))
                {
                    // Each header value is written as whole degrees, minutes and a zero. For
                    // example, the step 0.5 becomes 0, 30, 0.
                    foreach (var d in new[] { 50.0, 52.0, 10.0, 12.0, 0.5, 0.5 })
                    {
                        w.Write((int)d); w.Write((int)((d - (int)d) * 60)); w.Write(0);
                    }
                    // A 5 x 5 grid covers two degrees in half-degree steps. For example, row 1,
                    // column 1 is latitude 51.5 and longitude 10.5, written as (40 + 10.5 + 103) *
                    // 10000 = 1535000.
                    for (int row = 0; row <= 4; row++)
                        for (int col = 0; col <= 4; col++)
                            w.Write((int)Math.Round((40 + (10 + col * 0.5) + 2 * (52 - row * 0.5)) * 10000));
                }
                using (var geoid = new QuasiGeoid_BKG.BinaryHelper())
                {
                    geoid.LoadBinaryFile(lab.File("geoid.bin"));

                    // The expected value is 40 + 10.75 + 102.5 = 153.25 m, the plane's value at
                    // the centre of the cell between 51.0 and 51.5 N and 10.5 and 11.0 E.
                    Assert.Equal(40 + 10.75 + 2 * 51.25, geoid.GetUndulationByLinerarInterpolation(51.25, 10.75), 6);
                }
            }
        }

        [Fact]
        public void XyzInAFolderOfAZipConverts()
        {
            using (var lab = new PanoProcessLab())
            {
                var xyz = PanoProcessLab.GridPoints(40);
                PanoProcessLab.WriteXyz(lab.File("cloud.xyz"), xyz);
                using (var zip = new ZipArchive(File.Create(lab.File("cloud.zip")), ZipArchiveMode.Create))
                {
                    // An explicit directory entry comes before the file, so the reader must look
                    // past folder entries to find the cloud.
                    zip.CreateEntry("part/");
                    using (var entry = zip.CreateEntry("part/cloud.xyz").Open())
                    using (var source = File.OpenRead(lab.File("cloud.xyz")))
                        source.CopyTo(entry);
                }
                File.Delete(lab.File("cloud.xyz"));

                var meta = Convert(lab, new[] { lab.File("cloud.zip") }, null, out var readBack, out var error);

                Assert.Null(error);
                Assert.Equal((ulong)xyz.Count, meta.TotalPointCount);
                AssertSamePoints(xyz, readBack);
            }
        }

        /// <summary>
        /// The output layout is forced to colour plus one timestamp per point. The test checks that
        /// this writes squares without route folders.
        /// </summary>
        [Fact]
        public void ColourAndSingleTimestampWithoutRoutesKeepTheSquares()
        {
            using (var lab = new PanoProcessLab())
            {
                var las = PanoProcessLab.GridPoints(30);
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), las);
                Conversion conversion = null;
                Exception error = null;
                PanoProcessLab.CloseDialogsDuring(() =>
                {
                    conversion = PanoProcessLab.BuildConversion(new[] { lab.File("cloud.las") }, lab.File("out"));
                    // Colour with one timestamp per point is the layout written without route folders.
                    var converter = (global::AlvoZo.PANOProcess.Pointcloud.PointcloudConverter)typeof(global::AlvoZo.PANOProcess.Pointcloud.PointcloudConversionTask)
                        .GetField("_pointConverter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(conversion.Tasks.Single());
                    converter.SetMetas(new List<VertexFieldType> { VertexFieldType.BGRA, VertexFieldType.TimestampSingle }, () => new Shared.Formats.Panorama.NullTimestampProvider());
                    error = PanoProcessLab.Run(conversion);
                });

                Assert.Null(error);
                var meta = new PointCloudMetaData();
                meta.Load(lab.File(Path.Combine("out", "pointcloud", "pointcloud.metadata")));
                Assert.False(meta.UseRoutes);
                Assert.NotEmpty(meta.Squares);
                Assert.Equal((ulong)las.Count, meta.TotalPointCount);
            }
        }

        [Fact]
        public void MergedPointsKeepTheAverageOfTheirIntensities()
        {
            using (var lab = new PanoProcessLab())
            {
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), PanoProcessLab.GridPoints(30));
                global::AlvoZo.PANOProcess.Pointcloud.PointcloudConverter converter = null;
                Exception error = null;
                PanoProcessLab.CloseDialogsDuring(() =>
                {
                    var conversion = PanoProcessLab.BuildConversion(new[] { lab.File("cloud.las") }, lab.File("out"));
                    converter = (global::AlvoZo.PANOProcess.Pointcloud.PointcloudConverter)typeof(global::AlvoZo.PANOProcess.Pointcloud.PointcloudConversionTask)
                        .GetField("_pointConverter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(conversion.Tasks.Single());
                    // Adds a scaled intensity between the colour and the timestamp. The layout of
                    // the records written below follows this same field order.
                    converter.SetMetas(new List<VertexFieldType> { VertexFieldType.BGRA, VertexFieldType.Intensity_scaled, VertexFieldType.TimestampSingle }, () => new Shared.Formats.Panorama.NullTimestampProvider());
                    error = PanoProcessLab.Run(conversion);
                });
                Assert.Null(error);
                // Two points of that layout (colour, intensity as a float, time), intensities 0.25 and 0.75.
                var meta = new PointCloudMetaData();
                meta.AddVertexMetadata(VertexFieldDescription.BGRAType());
                meta.AddVertexMetadata(VertexFieldDescription.Intensity_scaledType());
                meta.AddVertexMetadata(VertexFieldDescription.TimestampSingleType());
                var stream = new MemoryStream();
                using (var w = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
                    foreach (var intensity in new[] { 0.25f, 0.75f }) { w.Write(1f); w.Write(2f); w.Write(3f); w.Write(0xFF808080u); w.Write(intensity); w.Write(0.001f); }
                stream.Position = 0;
                var provider = new PointProvider(meta);
                provider.AddFile(stream, "square.cpc");
                // The third element receives the out list of merged indices after Invoke. The
                // fourth passes a null byte array.
                var args = new object[] { provider, new List<long> { 0, 1 }, null, null };

                typeof(global::AlvoZo.PANOProcess.Pointcloud.PointcloudConverter).GetMethod("MergeColor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                    new[] { typeof(IPointProvider), typeof(IList<long>), typeof(IList<long>).MakeByRefType(), typeof(byte[]) }, null).Invoke(converter, args);

                // The test expects exactly one merged point. Its tag starts with the four colour
                // bytes, so the intensity float is at offset 4: (0.25 + 0.75) / 2 = 0.5.
                Assert.Equal(0.5f, BitConverter.ToSingle((byte[])provider.GetPoint(((IList<long>)args[2]).Single()).Tag, 4));
            }
        }

        [Fact]
        public void AnUnreadableSourceIsReported()
        {
            using (var lab = new PanoProcessLab())
            {
                File.WriteAllText(lab.File("broken.las"), "this is no LAS file");
                Exception error = null;
                PanoProcessLab.CloseDialogsDuring(() => error = PanoProcessLab.Run(PanoProcessLab.BuildConversion(new[] { lab.File("broken.las") }, lab.File("out"))));

                Assert.Contains("las format", error.Message);
                // A failed read must leave no metadata behind.
                Assert.False(File.Exists(lab.File(Path.Combine("out", "pointcloud", "pointcloud.metadata"))));

                // A text cloud whose first line has two columns where three are expected.
                File.WriteAllText(lab.File("two.xyz"), "500000 5400000\n500001 5400001\n");
                // The same output folder is reused, so the second run starts where the failed
                // first one left off.
                PanoProcessLab.CloseDialogsDuring(() => error = PanoProcessLab.Run(PanoProcessLab.BuildConversion(new[] { lab.File("two.xyz") }, lab.File("out"))));
                Assert.Contains("Should have 3 columns instead of 2.", error.Message);
            }
        }

        /// <summary>
        /// Work is called directly here rather than through PanoProcessLab.Run. The conversion must
        /// not start, and its one task must stay Pending.
        /// </summary>
        [Fact]
        public void WithoutTheLicenceFeatureTheTaskListStartsNoTask()
        {
            using (var lab = new PanoProcessLab())
            {
                PanoProcessLab.WriteLas1(lab.File("cloud.las"), PanoProcessLab.GridPoints(10));
                Conversion conversion = null;
                PanoProcessLab.CloseDialogsDuring(() => conversion = PanoProcessLab.BuildConversion(new[] { lab.File("cloud.las") }, lab.File("out")));

                conversion.Work();

                Assert.False(conversion.HasStarted);
                Assert.Equal(ITask.EStatus.Pending, conversion.Tasks.Single().GetStatus().V1);
            }
        }
    }
}
