/*
 * Builds a TexturedModel of one-triangle groups, each with its own textured material, then runs
 * Tmp3DAtlasTool.BuildOptimizedAtlases on it. The packed groups must end up sharing one new
 * material whose texture is the atlas file. Their UVs must be rewritten so that each one samples
 * the same colour from the atlas that the old UV sampled from its source texture. A texture file
 * that does not exist keeps its own material while the other textures are still packed. Image
 * writing and atlas reading reuse the helpers from AtlasGeneratorTests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ThreeDeePdfWriter.Tmp3D.Data;
using Tmp3D.Atlas;
using Xunit;
using Vector2 = SharpDX.Vector2;
using Vector3 = SharpDX.Vector3;

namespace Program.Tests.MELLAZO
{
    public class Tmp3DAtlasToolTests : IDisposable
    {
        private readonly string _strDir;

        public Tmp3DAtlasToolTests()
        {
            _strDir = Path.Combine(Path.GetTempPath(), "tmp3datlas_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        /// <summary>A group of one textured triangle near the origin.</summary>
        private static Group Triangle(int iIndex, Material material)
        {
            // The group index also sets the x position, so the triangles do not overlap. The UVs
            // (0.25, 0.25), (0.75, 0.25) and (0.5, 0.75) all lie well inside the texture, away
            // from its edges.
            var group = new Group(iIndex, null);
            Vector3 normal = new Vector3(0, 1, 0);
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(iIndex, 0, 0), normal, new Vector2(0.25f, 0.25f)));
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(iIndex + 1, 0, 0), normal, new Vector2(0.75f, 0.25f)));
            group.Vertices.Add(new VertexPositionNormalTexture(new Vector3(iIndex, 0, 1), normal, new Vector2(0.5f, 0.75f)));
            // The face indices point at this group's own three vertices, in the order they were
            // added.
            group.Faces.Add(new Face(0, 1, 2) { Material = material });
            return group;
        }

        [Fact]
        public void ModelTexturesArePackedIntoOneAtlasAndUVsFollow()
        {
            var model = new TexturedModel();
            var listTextures = new List<string>();
            int[] arrTints = { 20, 120, 220 };
            for (int i = 0; i < arrTints.Length; i++)
            {
                // All three textures are 64 wide; 32 << i makes them 32, 64 and 128 tall.
                string strTexture = AtlasGeneratorTests.MakeImage(_strDir, "tex" + i + ".png", 64, 32 << i, arrTints[i]);
                listTextures.Add(strTexture);
                // Each call passes a different texture path, and the material is shared by nothing
                // but this group's face.
                Material material = model.Materials.GetMaterial(200, 200, 200, 1f, strTexture, 255, 255);
                model.Groups.Add(Triangle(i, material));
            }
            // The old UVs are copied before the tool runs because it changes the vertices of these
            // same groups. Vector2 is a struct, so ToArray keeps the values.
            var listOldUVs = model.Groups.Select(g => g.Vertices.Select(v => v.Texture).ToArray()).ToList();

            new Tmp3DAtlasTool().BuildOptimizedAtlases(model, _strDir, false);

            // Single throws unless exactly one material is left, so the original materials must
            // have been replaced, not kept next to the atlas material.
            Material atlasMaterial = model.Materials.Single();
            Assert.DoesNotContain(atlasMaterial.Texture, listTextures);
            Assert.True(File.Exists(atlasMaterial.Texture));
            using (Bitmap atlas = AtlasGeneratorTests.ReadAtlas(atlasMaterial.Texture, _strDir))
            {
                for (int g = 0; g < model.Groups.Count; g++)
                {
                    Group group = model.Groups[g];
                    // Same checks that every group points at that one material instance, not
                    // merely a copy of it.
                    Assert.Same(atlasMaterial, group.Faces[0].Material);
                    using (var source = new Bitmap(listTextures[g]))
                    {
                        for (int v = 0; v < 3; v++)
                        {
                            Vector2 uvOld = listOldUVs[g][v];
                            Vector2 uvNew = group.Vertices[v].Texture;
                            // Every UV must have moved into the atlas's coordinate space.
                            Assert.NotEqual(uvOld, uvNew);
                            // The old UV is scaled by the source size and truncated. For example,
                            // (0.25, 0.25) on the 64 × 32 texture gives pixel (16, 8).
                            Color expected = source.GetPixel((int)(uvOld.X * source.Width), (int)(uvOld.Y * source.Height));
                            // The new UV is rounded rather than truncated, so a float product just
                            // below a whole pixel still lands on that pixel.
                            Color actual = atlas.GetPixel((int)Math.Round(uvNew.X * atlas.Width), (int)Math.Round(uvNew.Y * atlas.Height));
                            Assert.Equal(expected.ToArgb(), actual.ToArgb());
                        }
                    }
                }
            }
        }

        [Fact]
        public void AMissingTextureKeepsItsOwnMaterialWhileTheOthersArePacked()
        {
            var model = new TexturedModel();
            string strMissing = Path.Combine(_strDir, "missing.png");
            for (int i = 0; i < 3; i++)
            {
                // For i = 2 the path points at a file that is never written; the other two get
                // real 64 × 64 images.
                string strTexture = i == 2 ? strMissing : AtlasGeneratorTests.MakeImage(_strDir, "tex" + i + ".png", 64, 64, 40 + 80 * i);
                model.Groups.Add(Triangle(i, model.Materials.GetMaterial(200, 200, 200, 1f, strTexture, 255, 255)));
            }

            new Tmp3DAtlasTool().BuildOptimizedAtlases(model, _strDir, false);

            // The group with the missing texture keeps its original path.
            Assert.Equal(strMissing, model.Groups[2].Faces[0].Material.Texture);
            // Same checks that the two packed groups share one material instance, whose texture
            // must then exist as a file.
            Assert.Same(model.Groups[0].Faces[0].Material, model.Groups[1].Faces[0].Material);
            Assert.True(File.Exists(model.Groups[0].Faces[0].Material.Texture));
        }
    }
}
