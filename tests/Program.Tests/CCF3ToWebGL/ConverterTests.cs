/*
 * Tests the CCF3-to-WebGL converter in two ways: some run the built converter under mono as a
 * child process on input model files that CityModelFiles.Write lays out, then inspect the
 * model.json, bbox.json, gzipped mesh block, textures and preview it writes; others call its
 * classes directly. Each test instance works in its own temporary directory, made in the
 * constructor and deleted with all outputs in Dispose. The gzipped mesh block is walked field by
 * field with a BinaryReader, and ReadZeroString reads its zero-terminated strings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.CCF3ToWebGL
{
    public class ConverterTests : IDisposable
    {
        private readonly string _strDir;

        public ConverterTests()
        {
            // xUnit builds one instance per test, so each test gets a fresh directory name and
            // never sees another test's output.
            _strDir = Path.Combine(Path.GetTempPath(), "ccf3webgl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            // Recursive, so the input and output trees the tests create go with it.
            Directory.Delete(_strDir, true);
        }

        /// <summary>Starts the program as its users do, without console input; returns its exit code.</summary>
        private static int Run(string strIn, string strOut, out string strOutput, string strSwitches = "")
        {
            // The executable is looked up beside the test assembly. The input and output paths are
            // quoted so temporary paths with spaces stay single arguments, while the switches are
            // appended unquoted so each space-separated switch becomes an argument of its own.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CCF3ToWebGLConverter.exe") + "\" \"" + strIn + "\" \"" + strOut + "\" " + strSwitches)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var p = Process.Start(psi))
            {
                // Closing standard input first means any read from the console gets end of input
                // instead of waiting for a key.
                p.StandardInput.Close();
                // Standard output is read to its end before standard error, and both go into one
                // log that the tests use as their failure message.
                strOutput = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                // Waiting after the streams are drained makes ExitCode available.
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void ModelSavedAgainKeepsItsLegend()
        {
            string strLegend = Path.Combine(_strDir, "legend.png");
            // The legend's bytes don't matter here; the assertion looks only at the URL written
            // for it.
            File.WriteAllBytes(strLegend, new byte[] { 1, 2, 3 });
            Directory.CreateDirectory(Path.Combine(_strDir, "out"));
            string strModel = Path.Combine(_strDir, "out", "model.json");
            var model = new CCF3ToWebGLConverter.ModelJSON { ModelName = "Testtown", Min = new[] { 0, 0 }, Max = new[] { 0, 0 }, LegendUrl = strLegend };

            // Saved twice to the same path with the same object: after the second save the
            // LegendUrl in the file must still be Icons/legend.png.
            model.Save(strModel, null, 0.7);
            model.Save(strModel, null, 0.7);

            Assert.Equal("Icons/legend.png", (string)JObject.Parse(File.ReadAllText(strModel))["LegendUrl"]);
        }

        [Fact]
        public void ModelConvertsToWebGLData()
        {
            string strIn = Path.Combine(_strDir, "in"), strOut = Path.Combine(_strDir, "out");
            CityModelFiles.Write(Path.Combine(strIn, "town"), "Testtown");

            // A nonzero exit code fails the test and shows the program's log.
            Assert.True(Run(strIn, strOut, out string strLog) == 0, strLog);

            string strWebGL = Path.Combine(strOut, "town", "WebGL");
            Assert.True(File.Exists(Path.Combine(strWebGL, "model.json")), strLog);
            JObject json = JObject.Parse(File.ReadAllText(Path.Combine(strWebGL, "model.json")));
            Assert.Equal("Testtown", (string)json["ModelName"]);
            Assert.True((bool)json["ModelIsGZipped"]);
            Assert.Equal("Welcome to Testtown", (string)json["ModelDescription"]);
            Assert.Equal(25832, (int)json["SRID"]);
            Assert.Contains("+proj=tmerc", (string)json["SRIDDefinition"]);
            Assert.Equal(new[] { 500000m, 5400000m, 40m }, json["GeoOffset"].ToObject<decimal[]>());
            Assert.Equal(new[] { 0, 0 }, json["Min"].ToObject<int[]>());
            Assert.Equal(new[] { 200, 50, 40, 20, 60, 220 }, json["materials"].ToObject<int[]>());
            // The bounding ring is a 100 by 100 square from the geo offset (500000, 5400000),
            // closed by repeating its first corner.
            Assert.Contains("\"rings\": POLYGON ((500100 5400000, 500000 5400000, 500000 5400100, 500100 5400100, 500100 5400000))", File.ReadAllText(Path.Combine(strWebGL, "bbox.json")));

            // The block, gzipped as model.json says (by the 7z.exe beside the program): header
            // (bounding box, 3 meshes: terrain, house1, house2), then the meshes, then the texture
            // table naming the converted terrain texture.
            using (var r = new BinaryReader(new GZipStream(File.OpenRead(Path.Combine(strWebGL, "0_0", "mesh.bin.gz")), CompressionMode.Decompress)))
            {
                // The block header starts with six floats of the bounding box, read here in the
                // order the file holds them.
                Assert.Equal(new float[] { 0, 100, 0, 12, 0, 100 }, new[] { r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle() });
                Assert.Equal(3, r.ReadInt32());
                var ids = new System.Collections.Generic.List<string>();
                var textures = new System.Collections.Generic.List<int>();
                for (int m = 0; m < 3; m++)
                {
                    // Each mesh starts with a count of zero-terminated ID strings; the terrain has
                    // none, so only the two houses add IDs.
                    int nStrings = r.ReadInt32();
                    for (int s = 0; s < nStrings; s++)
                        ids.Add(ReadZeroString(r));
                    // A counted run of 8-byte entries is skipped unread.
                    r.ReadBytes(r.ReadInt32() * 8);
                    Assert.Equal(m == 0 ? 0 : 1, r.ReadInt32());       // type: terrain, building
                    textures.Add(r.ReadInt32());
                    Assert.Equal(m - 1, r.ReadInt32());                 // material: none, 0, 1
                    int nFaces = r.ReadInt32(), nVertices = r.ReadInt32();
                    // Every mesh is 2 faces over 4 vertices; the skip below steps over 6 bytes per
                    // face and 32 per vertex to reach the next mesh.
                    Assert.Equal(new[] { 2, 4 }, new[] { nFaces, nVertices });
                    r.ReadBytes(nFaces * 6 + nVertices * 32);
                }
                Assert.Equal(new[] { "\"house1\"", "\"house2\"" }, ids);
                // Only the terrain refers to texture 0; the buildings carry -1.
                Assert.Equal(new[] { 0, -1, -1 }, textures);
                // The texture table follows the meshes: one entry, a quoted path.
                Assert.Equal(1, r.ReadInt32());
                Assert.Equal("\"0_0/0_0.jpg\"", ReadZeroString(r));
            }
            using (var texture = new System.Drawing.Bitmap(Path.Combine(strWebGL, "0_0", "0_0.jpg")))
                Assert.InRange(texture.GetPixel(8, 8).G, 140, 180);
            Assert.True(File.Exists(Path.Combine(strWebGL, "Preview", "0_0.ascii")));
        }

        [Fact]
        public void LowResImageIsMadeFromAPaletteTexture()
        {
            Directory.CreateDirectory(Path.Combine(_strDir, "0_0"));
            // An 8-bit indexed bitmap; the next assertion checks the saved PNG still loads as
            // indexed, so the call below really gets a palette texture.
            using (var palette = new System.Drawing.Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
                palette.Save(Path.Combine(_strDir, "0_0", "0_0.png"), System.Drawing.Imaging.ImageFormat.Png);
            using (var image = System.Drawing.Image.FromFile(Path.Combine(_strDir, "0_0", "0_0.png")))
                Assert.NotEqual(0, (int)(image.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed));
            // Maps the texture key to a triple of 0, the file extension, and the path without it.
            var dicTextures = new System.Collections.Generic.Dictionary<string, Shared.Core.Common.Triple<int, string, string>>
            {
                { "0_0/0_0", new Shared.Core.Common.Triple<int, string, string>(0, ".png", "0_0/0_0") }
            };
            System.Drawing.Color? clearColor = null;

            // clearColor starts null and is passed by reference.
            CCF3ToWebGLConverter.BlockBuffer.CreateLowResImage(_strDir, new System.Collections.Generic.List<string> { "0_0/0_0" }, "0_0", dicTextures, 100, 100, null, null, ref clearColor);

            // The expected output name has the .png extension twice.
            Assert.True(File.Exists(Path.Combine(_strDir, "0_0", "globetile.png.png")));
        }

        [Fact]
        public void SixArgumentsOfTheCubeTilerSetTheSwitches()
        {
            string strIn = Path.Combine(_strDir, "in"), strOut = Path.Combine(_strDir, "out");
            CityModelFiles.Write(Path.Combine(strIn, "town"), "Testtown");

            // The four switches, with the input and output paths, make six arguments; this
            // combination leaves the model not gzipped.
            Assert.True(Run(strIn, strOut, out string strLog, "0 0 1 0") == 0, strLog);

            JObject json = JObject.Parse(File.ReadAllText(Path.Combine(strOut, "town", "WebGL", "model.json")));
            Assert.False((bool)json["ModelIsGZipped"]);
        }

        [Fact]
        public void NumbersWithAnUppercaseExponentAreReadWhole()
        {
            // Exponents with an uppercase E and a sign must be read as part of the number: 1E-06
            // gives 0.000001 and 4E+02 gives 400.
            CCF3ToWebGLConverter.Tools.GetDecimals("1E-06 2.5 4E+02", out decimal[] values);

            Assert.Equal(new[] { 0.000001m, 2.5m, 400m }, values);
        }

        [Fact]
        public void FeatureFileWithoutItsModelIsReportedAndTheRunEnds()
        {
            string strIn = Path.Combine(_strDir, "in"), strOut = Path.Combine(_strDir, "out");
            CityModelFiles.Write(Path.Combine(strIn, "town"), "Testtown");
            // With model.ccm removed only the feature file remains; the run still exits with 0,
            // names the missing file in its log and writes no WebGL folder.
            File.Delete(Path.Combine(strIn, "town", "model.ccm"));

            Assert.Equal(0, Run(strIn, strOut, out string strLog));

            Assert.Contains("model.ccm", strLog);
            Assert.False(Directory.Exists(Path.Combine(strOut, "town", "WebGL")));
        }

        [Fact]
        public void IDLookupReturnsToTheFirstRunAfterTheLastOne()
        {
            // The assertions read the runs as pairs of start and ID index: 3 lies in the run from
            // 0 (house1), 9 in the run from 6 (house2). Asking for 3 again after 9 checks that the
            // lookup goes back to the first run instead of staying at the last.
            var manager = new CCF3ToWebGLConverter.IDManager(new[] { "house1", "house2" }, new System.Collections.Generic.List<int[]> { new[] { 0, 0 }, new[] { 6, 1 } });

            Assert.Equal("house1", manager.GetIDString(3));
            Assert.Equal("house2", manager.GetIDString(9));
            Assert.Equal("house1", manager.GetIDString(3));
        }

        [Fact]
        public void DamagedBlockFileIsLoggedAndTheOtherModelsConvert()
        {
            string strIn = Path.Combine(_strDir, "in"), strOut = Path.Combine(_strDir, "out");
            CityModelFiles.Write(Path.Combine(strIn, "damaged"), "Damaged");
            CityModelFiles.Write(Path.Combine(strIn, "town"), "Testtown");
            // Eight arbitrary bytes replace the damaged model's block file, so reading it must
            // fail with the logged message while the other model still converts and the run still
            // exits with 0.
            File.WriteAllBytes(Path.Combine(strIn, "damaged", "0_0.ccg"), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });

            Assert.Equal(0, Run(strIn, strOut, out string strLog));

            Assert.Contains("No CCF3 block container", strLog);
            Assert.False(File.Exists(Path.Combine(strOut, "damaged", "WebGL", "model.json")));
            Assert.True(File.Exists(Path.Combine(strOut, "town", "WebGL", "model.json")), strLog);
            Assert.True(File.Exists(Path.Combine(strOut, "town", "WebGL", "0_0", "mesh.bin.gz")));
        }

        [Fact]
        public void DebugGeometryKeepsTheBlockFileReadable()
        {
            string strIn = Path.Combine(_strDir, "in"), strOut = Path.Combine(_strDir, "out");
            CityModelFiles.Write(Path.Combine(strIn, "town"), "Testtown");

            // These switches also write mesh.ascii, yet the gzipped block must keep the layout
            // walked below.
            Assert.True(Run(strIn, strOut, out string strLog, "1 1 1 1") == 0, strLog);

            string strWebGL = Path.Combine(strOut, "town", "WebGL");
            Assert.True(File.Exists(Path.Combine(strWebGL, "0_0", "mesh.ascii")), strLog);
            using (var r = new BinaryReader(new GZipStream(File.OpenRead(Path.Combine(strWebGL, "0_0", "mesh.bin.gz")), CompressionMode.Decompress)))
            {
                // Skips the six-float bounding box.
                r.ReadBytes(24);
                Assert.Equal(3, r.ReadInt32());
                var ids = new System.Collections.Generic.List<string>();
                for (int m = 0; m < 3; m++)
                {
                    int nStrings = r.ReadInt32();
                    for (int s = 0; s < nStrings; s++)
                        ids.Add(ReadZeroString(r));
                    // Skips the 8-byte entries plus 12 bytes, the type, texture and material
                    // integers that the first conversion test checks.
                    r.ReadBytes(r.ReadInt32() * 8 + 12);
                    int nFaces = r.ReadInt32(), nVertices = r.ReadInt32();
                    r.ReadBytes(nFaces * 6 + nVertices * 32);
                }
                Assert.Equal(new[] { "\"house1\"", "\"house2\"" }, ids);
                Assert.Equal(1, r.ReadInt32());
                Assert.Equal("\"0_0/0_0.jpg\"", ReadZeroString(r));
            }
        }

        [Fact]
        public void PreviewNamesTheLowResTextureItWrote()
        {
            string strIn = Path.Combine(_strDir, "in"), strOut = Path.Combine(_strDir, "out");
            CityModelFiles.Write(Path.Combine(strIn, "town"), "Testtown");

            Assert.True(Run(strIn, strOut, out string strLog) == 0, strLog);

            string strWebGL = Path.Combine(strOut, "town", "WebGL");
            string strPreview = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(strWebGL, "Preview", "0_0.ascii")));
            // Starting the backward search three characters before the end steps past the closing
            // quote and terminator, so the last opening quote is found; TrimEnd then strips that
            // closing quote and the zero, leaving the texture path relative to the WebGL folder.
            string strTexture = strPreview.Substring(strPreview.LastIndexOf('"', strPreview.Length - 3) + 1).TrimEnd('\0', '"');
            Assert.True(File.Exists(Path.Combine(strWebGL, strTexture)), strTexture);
        }

        [Fact]
        public void ModelFileNamedTerrainIsLoadedOnce()
        {
            string strIn = Path.Combine(_strDir, "in");
            CityModelFiles.Write(strIn, "Testtown");
            // Both files are renamed to terrain.ccf and terrain.ccm.
            File.Move(Path.Combine(strIn, "model.ccf"), Path.Combine(strIn, "terrain.ccf"));
            File.Move(Path.Combine(strIn, "model.ccm"), Path.Combine(strIn, "terrain.ccm"));

            var converter = new CCF3ToWebGLConverter.Converter(Path.Combine(strIn, "terrain.ccf"), Path.Combine(_strDir, "out"));

            // The loaded model is private, so the test reads the _Ccm field by reflection; a
            // single block shows the model was loaded only once despite its terrain name.
            var ccm = (Shared.CCF3.CompactCityModel)typeof(CCF3ToWebGLConverter.Converter).GetField("_Ccm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(converter);
            Assert.Single(ccm.Blocks);
        }

        private static string ReadZeroString(BinaryReader r)
        {
            var sb = new System.Text.StringBuilder();
            // Each byte is taken as one character until a zero byte; the quotes around the strings
            // are kept, as the assertions expect.
            for (char c = (char)r.ReadByte(); c != 0; c = (char)r.ReadByte())
                sb.Append(c);
            return sb.ToString();
        }
    }
}
