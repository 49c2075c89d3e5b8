/*
 * Lays the model's text files down first, then builds each binary stream in a MemoryStream and
 * wraps it with WriteContainer. The numbers written here are the ones ConverterTests checks in the
 * converter's output.
 */
using System.IO;

namespace Program.Tests.CCF3ToWebGL
{
    /// <summary>
    /// Writes a small CCF3 city model in the format Shared.CCF3 reads: model.ccf, model.ccm,
    /// styles.xml and the block files of block 0_0: a terrain tile (0,0) with a JPEG texture and
    /// one building segment with two buildings ("house1" in material 0, "house2" in material 1).
    /// </summary>
    internal static class CityModelFiles
    {
        /// <summary>
        /// Creates the folder if needed and overwrites any files of the same names.
        /// </summary>
        public static void Write(string strFolder, string strName)
        {
            Directory.CreateDirectory(strFolder);
            // The OpenMsg text is what the converter's model.json reports as ModelDescription,
            // "Welcome to Testtown" in the tests.
            File.WriteAllText(Path.Combine(strFolder, "model.ccf"),
                "<CompactCityFeature><ModelFeatureRecord><OpenMsg>Welcome to " + strName + "</OpenMsg></ModelFeatureRecord></CompactCityFeature>");
            // These values come back in model.json and bbox.json. The SRID comes back as 25832.
            // The OriginTranslation "500000 40 5400000" becomes GeoOffset 500000, 5400000, 40,
            // with the Y-up height moved last. BlockDimension 100 makes block 0_0 span 500000 to
            // 500100 and 5400000 to 5400100.
            File.WriteAllText(Path.Combine(strFolder, "model.ccm"),
                "<CompactCityModel CityModelName=\"" + strName + "\" SRID=\"25832\" BlockDimension=\"100\">" +
                "<CityModelDescription>A test town</CityModelDescription>" +
                "<ModelTransformation OriginTranslation=\"500000 40 5400000\" />" +
                "<BoundingBox CenterPoint=\"50 5 50\" Height=\"10\" />" +
                "<ModelVariant><GeometryVariant Name=\"Main\" /></ModelVariant>" +
                "<Blocks><Block IndexX=\"0\" IndexY=\"0\" BlockMaxY=\"12\" /></Blocks>" +
                "</CompactCityModel>");
            // The two styles' R, G and B values become the flat materials list 200, 50, 40, 20,
            // 60, 220.
            File.WriteAllText(Path.Combine(strFolder, "styles.xml"),
                "<Styles><Style Index=\"0\" R=\"200\" G=\"50\" B=\"40\" /><Style Index=\"1\" R=\"20\" G=\"60\" B=\"220\" A=\"255\" /></Styles>");

            // 12 vertices (t1, t2, normal, position; Y up): the terrain quad, then the two houses' walls.
            float[][] vertices =
            {
                new float[] { 0, 0, 0, 1, 0, 0, 0, 0 }, new float[] { 1, 0, 0, 1, 0, 100, 0, 0 },
                new float[] { 1, 1, 0, 1, 0, 100, 2, 100 }, new float[] { 0, 1, 0, 1, 0, 0, 2, 100 },
                new float[] { 0, 0, 0, 0, 1, 10, 0, 10 }, new float[] { 1, 0, 0, 0, 1, 20, 0, 10 },
                new float[] { 1, 1, 0, 0, 1, 20, 8, 10 }, new float[] { 0, 1, 0, 0, 1, 10, 8, 10 },
                new float[] { 0, 0, 0, 0, 1, 60, 0, 70 }, new float[] { 1, 0, 0, 0, 1, 75, 0, 70 },
                new float[] { 1, 1, 0, 0, 1, 75, 12, 70 }, new float[] { 0, 1, 0, 0, 1, 60, 12, 70 },
            };
            // 18 indices make six triangles, two per quad: the terrain uses vertices 0 to 3,
            // house1 uses 4 to 7, and house2 uses 8 to 11.
            ushort[] indices = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 8, 9, 10, 8, 10, 11 };

            var ccb = new MemoryStream();
            var w = new BinaryWriter(ccb);
            // Each vertex is 8 floats of 4 bytes, so 32 bytes, and the 12 vertices make 384 bytes.
            // Across all vertices, y reaches at most 12, the block's BlockMaxY.
            w.Write(32);
            w.Write(vertices.Length * 32);
            foreach (float[] v in vertices)
                foreach (float f in v)
                    w.Write(f);
            w.Write(6);
            // 16-bit indices take 2 bytes each: 18 indices, 36 bytes.
            w.Write(indices.Length * 2);
            foreach (ushort i in indices)
                w.Write(i);
            WriteContainer(Path.Combine(strFolder, "0_0.ccb"), ccb.ToArray());

            var ccg = new MemoryStream();
            w = new BinaryWriter(ccg);
            w.Write(0);                                   // 16-bit indices
            w.Write(1);                                   // one terrain tile
            w.Write(0); w.Write(0); w.Write(0); w.Write(2); w.Write(4);
            w.Write(1);                                   // one building segment
            w.Write(0); w.Write(0); w.Write(8);
            w.Write(2);                                   // two primitives (houses)
            // The second values, 6 and 12, are where house1's and house2's triangles start in the
            // index list. The fourth values, 0 and 1, are the materials named in the class
            // summary.
            w.Write(0); w.Write(6); w.Write(2); w.Write(0); w.Write(-1); w.Write(1f);
            w.Write(0); w.Write(12); w.Write(2); w.Write(1); w.Write(-1); w.Write(1f);
            // BinaryWriter writes these names with a length prefix, not with a terminating zero.
            w.Write(2); w.Write("house1"); w.Write("house2");
            // Two pairs follow the count: (6, 0) and (12, 1), pairing those index starts with
            // positions in the name list just written.
            w.Write(2); w.Write(6); w.Write(0); w.Write(12); w.Write(1);
            WriteContainer(Path.Combine(strFolder, "0_0.ccg"), ccg.ToArray());

            // The terrain texture: a green 16x16 DDS (uncompressed BGRA), as CCF3 keeps them.
            var dds = new MemoryStream();
            w = new BinaryWriter(dds);
            w.Write("DDS ".ToCharArray());
            foreach (int i in new[] { 124, 0x100F, 16, 16, 64, 0, 0 })
                w.Write(i);
            w.Write(new byte[44]);
            foreach (uint i in new uint[] { 32, 0x41, 0, 32, 0xFF0000, 0xFF00, 0xFF, 0xFF000000, 0x1000, 0, 0, 0, 0 })
                w.Write(i);
            // 256 pixels of four bytes. In the BGRA order named above the green channel is 160,
            // which ConverterTests expects within 140 to 180 after JPEG conversion.
            for (int i = 0; i < 16 * 16; i++)
                w.Write(new byte[] { 40, 160, 30, 255 });
            byte[] texture = dds.ToArray();
            var cct = new MemoryStream();
            w = new BinaryWriter(cct);
            // The inner header is an int and two longs, 4 + 8 + 8 = 20 bytes, so 20 is the offset
            // where the texture bytes begin.
            w.Write(1);
            w.Write(20L);
            w.Write((long)texture.Length);
            w.Write(texture);
            WriteContainer(Path.Combine(strFolder, "0_0_0_0.cctt.cct"), cct.ToArray());
        }

        /// <summary>A block file holding only its main stream (variant 0).</summary>
        private static void WriteContainer(string strPath, byte[] data)
        {
            // The header is four ASCII characters, an int and two longs, 4 + 4 + 8 + 8 = 24 bytes.
            // The offset 24 therefore points just past it, and the data's length follows.
            using (var w = new BinaryWriter(File.Create(strPath)))
            {
                w.Write("CCF3".ToCharArray());
                w.Write(0);
                w.Write(24L);
                w.Write((long)data.Length);
                w.Write(data);
            }
        }
    }
}
