/*
 * Writes small TexturedModel instances with Tmp3DWriter into a temporary folder, then reads back
 * the leading fields of the objects and materials files with BinaryReader. The first test checks
 * that a group's "layer" attribute becomes the object name and that one material is counted. The
 * second checks how vertex positions are offset by GeoReference and reordered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ThreeDeePdfWriter.Tmp3D;
using ThreeDeePdfWriter.Tmp3D.Data;
using Xunit;
using Vector2 = SharpDX.Vector2;
using Vector3 = SharpDX.Vector3;

namespace Program.Tests.ThreeDeePdfWriter
{
    public class Tmp3DWriterTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "tmp3d_" + Guid.NewGuid().ToString("N"));

        public Tmp3DWriterTests() => Directory.CreateDirectory(_strDir);

        public void Dispose() => Directory.Delete(_strDir, true);

        [Fact]
        public void WrittenModelLeavesTheObjectsAndMaterialsFilesTheU3DConverterReads()
        {
            // one textured triangle, as the 3D PDF export's panorama cube is made
            var model = new TexturedModel();
            // One material with a texture path in the temporary folder, so the materials file must
            // start with a count of 1.
            Material material = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strDir, "pano_front.jpg"), 0, 100);
            var group = new Group(0, new Dictionary<string, string> { { "layer", "panorama_inside" } });
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(0, 0, 0), new Vector3(), new Vector2(0, 0)));
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(1, 0, 0), new Vector3(), new Vector2(1, 0)));
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(0, 1, 0), new Vector3(), new Vector2(0, 1)));
            // The face indices refer to the three vertices just added to this group.
            group.Faces.Add(new Face { Index1 = 0, Index2 = 1, Index3 = 2, Material = material });
            model.Groups.Add(group);

            var writer = new Tmp3DWriter();
            writer.Write(model, _strDir, true, true, true, 90, false, false, false);

            using (var reader = new BinaryReader(File.OpenRead(writer.ObjectsFilename)))
            {
                Assert.Equal(1, reader.ReadInt32());
                Assert.Equal("panorama_inside", reader.ReadString());
            }
            using (var reader = new BinaryReader(File.OpenRead(writer.MaterialsFilename)))
                Assert.Equal(1, reader.ReadInt32());
        }

        [Fact]
        public void GeoOffsetPositionsAreWrittenAsFloats()
        {
            var model = new TexturedModel { GeoReference = new SlimMath.Vector3d(10, 20, 30) };
            var group = new Group(0, new Dictionary<string, string>());
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(1, 2, 3), new Vector3(), new Vector2(0, 0)));
            model.Groups.Add(group);

            var writer = new Tmp3DWriter();
            writer.Write(model, _strDir, false, true, false, 90, false, false, true);

            using (var reader = new BinaryReader(File.OpenRead(writer.ObjectsFilename)))
            {
                // Skips the object count, the object name and one byte to reach the vertex count.
                reader.ReadInt32(); reader.ReadString(); reader.ReadByte();
                // Vertex (1, 2, 3) plus GeoReference (10, 20, 30) gives (11, 22, 33), which the
                // next assert expects as -11, 33, 22.
                Assert.Equal(1, reader.ReadInt32());
                // without geo orientation X is negated and Y and Z are swapped
                Assert.Equal(new[] { -11f, 33f, 22f }, new[] { reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle() });
            }
        }
    }
}
