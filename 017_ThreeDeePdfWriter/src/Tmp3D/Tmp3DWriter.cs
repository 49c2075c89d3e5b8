/*
 * Turns a model into binary files in a temporary directory. Write first calls Init to derive the
 * objects, materials and cloud paths from that directory, which the path properties hold as empty
 * strings until then. It then optionally calls PrepareMaterialsOnDisk, writes the materials file
 * and writes the objects file. The objects file holds a group count, then each group's name,
 * vertex data, faces, per-face material indexes and attributes, with subgroups written recursively
 * on request. Unless geo orientation is requested, positions and normals change axes from (x, y,
 * z) to (-x, z, y).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using System.IO;

using SlimMath;

using ThreeDeePdfWriter.Tmp3D.Data;
using ThreeDeePdfWriter.Properties;
using VertexPositionNormalTexture = ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D
{
    public class Tmp3DWriter
    {
        /// <summary>
        /// Full paths of the three output files, combined with the temp directory in Init.
        /// </summary>
        public string ObjectsFilename { get; private set; }
        public string MaterialsFilename { get; private set; }
        public string CloudFilename { get; private set; }

        /// <summary>
        /// Strips every carriage return and line feed, so "a\r\nb" becomes "ab"; tabs and other
        /// characters stay. A null value throws, because Replace is called on it.
        /// </summary>
        public static string CleanString(string value)
        {
            return value.Replace("\n", "").Replace("\r", "");
        }

        // Find the next power of 2.
        private static int FindNextPowerOfTwo(int iValue)
        {
            // Decrement NumberToRoundUp by 1 to make sure a power of 2 returns itself and not the next one up.
            int iJustOver = iValue - 1; // 0x44FF FE2D

            // Keep Oring NumberToRoundUp with itself shifted to the right by 1, 2, 4, 8 and 16 bits.
            iJustOver |= iJustOver >> 1; // 0x66FF FF2D
            // Example: 100 becomes 99 (binary 1100011), the shifts fill every bit below its top
            // bit to give 127, and 128 is returned; 64 becomes 63, which the shifts leave
            // unchanged, so 64 is returned. Zero and every negative input except int.MinValue
            // smear to -1 and return 0. Inputs above 2^30 reach int.MaxValue, and the final
            // addition wraps to int.MinValue.
            iJustOver |= iJustOver >> 2; // 0x77FF FF2D
            iJustOver |= iJustOver >> 4; // 0x7FFF FF2D
            iJustOver |= iJustOver >> 8; // 0x7FFF FFFD
            iJustOver |= iJustOver >> 16; // 0x7FFF FFFF
            // NumberToRoundUp now consists of all 1s below its highest set bit.

            //Should be ok for values of NumberToRoundUp that are a power of 2 also
            return (iJustOver + 1); // Add one to NumberToRoundUp and it is now the next power of 2
        }

        public Tmp3DWriter()
        {
            ObjectsFilename = String.Empty;
            MaterialsFilename = String.Empty;
            CloudFilename = String.Empty;
        }

        /// <summary>
        /// The file names are fixed, so repeated writes into one directory replace earlier files;
        /// the directory itself is not created here.
        /// </summary>
        private void Init(string strTempDirectory)
        {
            ObjectsFilename = Path.Combine(strTempDirectory, "objects.xtf");
            CloudFilename = Path.Combine(strTempDirectory, "cloud.xtf");
            MaterialsFilename = Path.Combine(strTempDirectory, "materials.xtf");
        }

        /// <summary>
        /// Init must run first, because both writers open the paths it sets. The materials and
        /// objects files are written whatever the flags; the geo flags and bExportSubgroups only
        /// change the objects file.
        /// </summary>
        public void Write<G, V>(BaseModel<G, V> model, string strTempDirectory, bool bPrepareMaterials, bool bLicensed, bool bExportMetadata, int iJpegQuality, bool bExportSubgroups = false, bool bExportGeoOrientation = false, bool bExportGeoOffset = false)
            where G : BaseGroup<V>
            where V : VertexPositionNormalTexture
        {
            Init(strTempDirectory);

            if (bPrepareMaterials)
            {
                PrepareMaterialsOnDisk<G, V>(model, bLicensed, iJpegQuality);
            }

            WriteMaterials(model, iJpegQuality);
            WriteObjects<G, V>(model, bLicensed, bExportMetadata, bExportSubgroups, bExportGeoOrientation,
                bExportGeoOffset);
            return;
        }

        public void PrepareMaterialsOnDisk<G, V>(BaseModel<G, V> model, bool bLicensed, int iJpegQuality)
            where G : BaseGroup<V>
            where V : VertexPositionNormalTexture
        {
            if (true)
                return; //We don't need this now.

            foreach (Material material in model.Materials)
            {
                try
                {
                    if (!String.IsNullOrEmpty(material.Texture))
                    {
                        Image image = null;

                        try
                        {
                            // Prepare texture for use.

                            image = Image.FromFile(material.Texture);

                            // Each side is rounded up to a power of two, so a 300 x 200 texture
                            // becomes 512 x 256, while a texture already sized in powers of two
                            // keeps its size.
                            int iPow2Width = FindNextPowerOfTwo(image.Width);
                            int iPow2Height = FindNextPowerOfTwo(image.Height);

                            // A licensed texture with power-of-two sides is left as it is. An
                            // unlicensed texture is always rewritten, even when its size already
                            // fits.
                            if (!bLicensed || iPow2Width != image.Width || iPow2Height != image.Height)
                            {
                                using (var newImage = ImageProcessor.ResizeImage(image, iPow2Width, iPow2Height))
                                {
                                    // The source is disposed before File.Delete because an image
                                    // loaded with Image.FromFile keeps its file open until
                                    // disposal; setting it to null keeps the finally block from
                                    // disposing it a second time.
                                    image.Dispose();
                                    image = null;

                                    File.Delete(material.Texture);

                                    // The watermark appears only on unlicensed output, with no
                                    // debugger attached, and when both resized sides exceed 32
                                    // pixels.
                                    if (!bLicensed && !Debugger.IsAttached && iPow2Width > 32 && iPow2Height > 32)
                                    {
                                        // Draw watermark text at the center.
                                        using (var graphics = Graphics.FromImage(newImage))
                                        {
                                            // The font is a tenth of the width, so a 512-wide
                                            // texture uses size 51.2, and the measured text size
                                            // centers the string on both axes.
                                            float fFontSize = newImage.Width/10.0f;

                                            using (Font drawFont = new Font("Arial Black", fFontSize, FontStyle.Bold))
                                            {
                                                SizeF size = graphics.MeasureString(Properties.Resources.strUnlicensed, drawFont);

                                                graphics.DrawString(Properties.Resources.strUnlicensed, drawFont,
                                                    SystemBrushes.GrayText, newImage.Width/2f - size.Width/2f,
                                                    newImage.Height/2f - size.Height/2f);
                                            }
                                        }
                                    }

                                    // The result is saved under the original texture path, so the
                                    // material still names the same file.
                                    ImageProcessor.SaveImage(material.Texture, newImage, iJpegQuality);
                                }
                            }
                        }
                        finally
                        {
                            // Disposes the loaded image when no resize was needed, or when a step
                            // after loading throws before the resize branch has disposed it.
                            if (image != null)
                            {
                                image.Dispose();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The file starts with an int group count, and each top-level group is written in full
        /// before the next. The flags reach WriteGroup as offset before orientation, which matches
        /// that method's parameter order even though this method lists them the other way round.
        /// </summary>
        private void WriteObjects<G, V>(BaseModel<G, V> model, bool bLicensed, bool bExportMetadata,
            bool bExportSubroups, bool bExportGeoOrientation = false, bool bExportGeoOffset = false)
            where G : BaseGroup<V>
            where V : VertexPositionNormalTexture
        {
            using (FileStream stream = new FileStream(this.ObjectsFilename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(model.Groups.Count);

                    foreach (G g in model.Groups)
                    {
                        WriteGroup(model, writer, g, bLicensed, bExportMetadata, bExportSubroups, bExportGeoOffset,
                            bExportGeoOrientation);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one group record and recurses into subgroups. A reader must consume the fields
        /// in exactly this order and must know bExportSubroups, because no subgroup count is
        /// written when that flag is false.
        /// </summary>
        private void WriteGroup<G, V>(BaseModel<G, V> model, BinaryWriter writer, G g, bool bLicensed, bool bExportMetadata, bool bExportSubroups, bool bExportGeoOffset, bool bExportGeoOrientation)
            where G : BaseGroup<V>
            where V : VertexPositionNormalTexture
        {
            // Write out name of group.
            writer.Write(CleanString(g.Id));

            writer.Write((byte)(g.GenerateNormals ? 1 : 0));

            // Write out vertices.
            writer.Write(g.Vertices.Count);
            // Three floats per vertex. For position (1, 2, 3) and GeoReference (10, 20, 30):
            // orientation with offset gives (11, 22, 33); orientation alone gives (1, 2, 3);
            // offset alone gives (-11, 33, 22); neither gives (-1, 3, 2).
            foreach (V vert in g.Vertices)
            {
                VertexPositionNormalTexture v = vert;

                if (bExportGeoOrientation)
                {
                    if (bExportGeoOffset)
                    {
                        writer.Write(Convert.ToSingle(v.Position.X + model.GeoReference.X));
                        writer.Write(Convert.ToSingle(v.Position.Y + model.GeoReference.Y));
                        writer.Write(Convert.ToSingle(v.Position.Z + model.GeoReference.Z));
                    }
                    else
                    {
                        writer.Write(v.Position.X);
                        writer.Write(v.Position.Y);
                        writer.Write(v.Position.Z);
                    }
                }
                else
                {
                    if (bExportGeoOffset)
                    {
                        // The Geo Orientation isn't set, but we want to set the geo offset.
                        writer.Write(-Convert.ToSingle(v.Position.X + model.GeoReference.X));

                        //Z is up for PDF, Z is North in KMZ
                        writer.Write(Convert.ToSingle(v.Position.Z + model.GeoReference.Z));

                        //Y is up for KMZs
                        writer.Write(Convert.ToSingle(v.Position.Y + model.GeoReference.Y));
                    }
                    else
                    {
                        // Negating X and swapping Y with Z has determinant +1, so the change is a
                        // rotation rather than a mirror and keeps handedness.
                        writer.Write(-v.Position.X); writer.Write(v.Position.Z); writer.Write(v.Position.Y);
                    }
                }
            }

            // Write out normals.
            foreach (V vert in g.Vertices)
            {
                VertexPositionNormalTexture v = vert;
                // Normals get the same axis change as the positions.
                if (bExportGeoOrientation)
                {
                    // Normals take only the axis change, never the geo offset, because they are
                    // directions rather than positions.
                    writer.Write(v.Normal.X); writer.Write(v.Normal.Y); writer.Write(v.Normal.Z);
                }
                else
                {
                    writer.Write(-v.Normal.X); writer.Write(v.Normal.Z); writer.Write(v.Normal.Y);
                }
            }

            // Write out UVs.
            foreach (V vert in g.Vertices)
            {
                // UVs, like normals, have no count of their own; a reader reuses the vertex count
                // written before the positions.
                VertexPositionNormalTexture v = vert;
                writer.Write(v.Texture.X);
                writer.Write(v.Texture.Y);
            }

            // Write out faces.
            writer.Write(g.Faces.Count);
            // Three ints per face, still relative to this group's vertex list.
            foreach (Face f in g.Faces)
            {
                writer.Write(f.Index1);
                writer.Write(f.Index2);
                writer.Write(f.Index3);
            }

            // Write out indexes to materials.
            foreach (Face f in g.Faces)
            {
                // One int per face, in face order, taken from GetIndex on the model's material
                // collection.
                writer.Write(model.Materials.GetIndex(f.Material));
            }

            if (bExportMetadata)
            {
                // Write out attributes.
                writer.Write(g.Attributes.Count);
                foreach (var kvp in g.Attributes)
                {
                    string sValue = CleanString(kvp.Key);
                    writer.Write(sValue);

                    sValue = CleanString(kvp.Value);
                    // Keys are written as given. Without a license every value becomes the same
                    // resource string, so attribute names survive but their values do not.
                    if (!bLicensed)
                        sValue = Properties.Resources.strUnlicensed;

                    writer.Write(sValue);
                }
            }
            else
            {
                // A zero count keeps the record layout the same whether or not metadata is
                // exported.
                writer.Write(0);
            }

            if (bExportSubroups)
            {
                // Write out sub group meshes.
                writer.Write(g.SubGroups.Count);
                foreach (BaseGroup<V> x in g.SubGroups)
                {
                    // A non-null subgroup that is not of type G makes this cast throw
                    // InvalidCastException. The recursion passes the same flags, so nested groups
                    // get the same axes and offset.
                    var subgroup = (G) x;
                    WriteGroup(model, writer, subgroup, bLicensed, bExportMetadata, bExportSubroups,
                        bExportGeoOffset, bExportGeoOrientation);
                }
            }
        }

        /// <summary>
        /// Strings here use code page 1252, whereas the objects writer uses the BinaryWriter
        /// default of UTF-8. Each record starts with a mode byte, 0 for textured and 1 for color
        /// only, and the two kinds differ in length, so a reader must branch on that byte.
        /// </summary>
        private void WriteMaterials<G, V>(BaseModel<G, V> model, int iJpegQuality)
            where G : BaseGroup<V>
            where V : VertexPositionNormalTexture
        {
            using (BinaryWriter writer = new BinaryWriter(new FileStream(this.MaterialsFilename, FileMode.Create, FileAccess.Write, FileShare.None), System.Text.Encoding.GetEncoding(1252)))
            {
                // Write out materials.
                writer.Write(model.Materials.MaterialCount);
                foreach (Material mat in model.Materials)
                {
                    if (!String.IsNullOrEmpty(mat.Texture))
                    {
                        writer.Write((byte)0); // Write mode = texture.
                        writer.Write(mat.Lighted);
                        // Convert.ToByte throws OverflowException for a quality outside 0 to 255;
                        // the quality is repeated in every textured record.
                        writer.Write(Convert.ToByte(iJpegQuality));
                        writer.Write(mat.Texture);
                        writer.Write(mat.Red);
                        writer.Write(mat.Green);
                        writer.Write(mat.Blue);
                        writer.Write(mat.Alpha);
                    }
                    else
                    {
                        writer.Write((byte)1); // Write mode = color.
                        writer.Write(mat.Red);
                        writer.Write(mat.Green);
                        writer.Write(mat.Blue);
                        writer.Write(mat.Alpha);
                    }
                }
            }
        }

        /// <summary>
        /// Flattens all groups into one indexed mesh that keeps its colors on the vertices, so a
        /// vertex shared by faces of different colors is split. The output is an index count and
        /// the indices, then a vertex count and, per vertex, position, normal and four color bytes.
        /// Unlike WriteGroup, no axis change is applied.
        /// </summary>
        public void WriteUntexturedBinaryMesh(TexturedModel model, string strFilename)
        {
            if (true)
                return; //We don't need this now.
            
            List<VertexPositionNormalColor> lstVertices = new List<VertexPositionNormalColor>();
            List<int> lstIndices = new List<int>();

            // Generate meshes.
            foreach (Group g in model.Groups)
            {
                // Group indices are shifted by the number of vertices already collected, so a
                // second group that follows 8 vertices maps its index 0 to 8.
                int iCurrentVertexBase = lstVertices.Count;
                foreach (VertexPositionNormalTexture v in g.Vertices)
                {
                    // An alpha of -1 marks a vertex that no face has colored yet; the check below
                    // treats any negative alpha as unset.
                    lstVertices.Add(new VertexPositionNormalColor(v.Position, v.Normal, new Color4(-1, 0, 0, 0)));
                }

                foreach (Face f in g.Faces)
                {
                    // Assign vertex color based on material.
                    Color4 col = new Color4(f.Material.Alpha / 255.0f, 0.8f, 0.8f, 0.8f);
                    if (!f.Material.HasTexture)
                        col = new Color4(f.Material.Alpha / 255.0f, f.Material.Red / 255.0f, f.Material.Green / 255.0f,
                            f.Material.Blue / 255.0f);

                    int[] v = new int[3];
                    v[0] = f.Index1 + iCurrentVertexBase;
                    v[1] = f.Index2 + iCurrentVertexBase;
                    v[2] = f.Index3 + iCurrentVertexBase;

                    for (int iVert = 0; iVert < 3; iVert++)
                    {
                        if (lstVertices[v[iVert]].Color.Alpha < 0) // Color not set yet.
                        {
                            lstVertices[v[iVert]].Color = col;
                        }
                        else if (!lstVertices[v[iVert]].Color.Equals(col)) // Wrong color; duplicate vertex and use the new color.
                        {
                            // Duplicate vertex so we can set its vertex color.
                            VertexPositionNormalColor vOriginal = lstVertices[v[iVert]];
                            // The face is redirected to a copy appended at the end, so vertex 5,
                            // colored red by an earlier face, gives a blue face index Count.
                            // Copies are not reused: a second blue face on vertex 5 appends
                            // another copy.
                            v[iVert] = lstVertices.Count;
                            VertexPositionNormalColor vT = new VertexPositionNormalColor(vOriginal.Position,
                                vOriginal.Normal, col);
                            lstVertices.Add(vT);
                        }
                    }

                    // Add triangle.
                    lstIndices.Add(v[0]);
                    lstIndices.Add(v[1]);
                    lstIndices.Add(v[2]);
                }
            }

            // Write mesh as binary to disk.
            using (BinaryWriter writer = new BinaryWriter(new FileStream(strFilename, FileMode.Create, FileAccess.Write, FileShare.None)))
            {
                // Write indices.
                writer.Write(lstIndices.Count);
                foreach (int i in lstIndices)
                {
                    writer.Write(i);
                }

                // Write vertices.
                writer.Write(lstVertices.Count);
                foreach (VertexPositionNormalColor v in lstVertices)
                {
                    writer.Write(v.Position.X); writer.Write(v.Position.Y); writer.Write(v.Position.Z);
                    writer.Write(v.Normal.X); writer.Write(v.Normal.Y); writer.Write(v.Normal.Z);

                    // Color is BGR w/caps.
                    writer.Write(Convert.ToByte(Math.Abs(Math.Min(v.Color.Blue*255f, 255f))));
                    writer.Write(Convert.ToByte(Math.Abs(Math.Min(v.Color.Green*255f, 255f))));
                    writer.Write(Convert.ToByte(Math.Abs(Math.Min(v.Color.Red*255f, 255f))));
                    writer.Write(Convert.ToByte(Math.Abs(Math.Min(v.Color.Alpha*255f, 255f))));
                }
            }
        }

        /// <summary>
        /// Reads a space-separated text point list and writes the cloud file: a vertex count, the
        /// point size fSize, then seven floats per point. Points are shifted by vecOffset and only
        /// X is negated, without the Y/Z swap that WriteGroup applies.
        /// </summary>
        public void ConvertPointcloud(string strTempDirectory, string strCloudFilename, Vector3d vecOffset, float fSize)
        {
            if (true)
                return; //We don't need this now.

            Init(strTempDirectory);

            using (StreamReader reader = new StreamReader(strCloudFilename))
            {
                int iVertices = 0;

                // Count lines.
                while (!String.IsNullOrEmpty(reader.ReadLine()))
                {
                    // Counting stops at the first empty line or at the end of the file, the same
                    // rule that ends the copy loop below.
                    iVertices += 1;
                }

                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                reader.BaseStream.Position = 0;

                using (FileStream stream = new FileStream(this.CloudFilename, FileMode.Create, FileAccess.Write))
                {
                    using (BinaryWriter writer = new BinaryWriter(stream))
                    {
                        // Write out vertices.
                        writer.Write(iVertices);
                        writer.Write(fSize);

                        for (;;)
                        {
                            string strLine = reader.ReadLine();
                            if (String.IsNullOrEmpty(strLine))
                                break;

                            // Fields are split on single spaces, so doubled spaces or tabs give a
                            // field count other than six and the line is skipped by the check
                            // below.
                            string[] splitArray = strLine.Split(' ');

                            if (splitArray.Length == 6)
                            {
                                // The invariant culture makes a dot the decimal separator whatever
                                // the system locale.
                                double x = Convert.ToDouble(splitArray[0],
                                    System.Globalization.CultureInfo.InvariantCulture);
                                double y = Convert.ToDouble(splitArray[1],
                                    System.Globalization.CultureInfo.InvariantCulture);
                                double z = Convert.ToDouble(splitArray[2],
                                    System.Globalization.CultureInfo.InvariantCulture);
                                // The last three columns fill red, green and blue, each scaled
                                // from 0 to 255 into 0 to 1; alpha is fixed at 1.
                                float r = (Convert.ToInt32(splitArray[3],
                                    System.Globalization.CultureInfo.InvariantCulture))/255.0f;
                                float g = (Convert.ToInt32(splitArray[4],
                                    System.Globalization.CultureInfo.InvariantCulture))/255.0f;
                                float b = (Convert.ToInt32(splitArray[5],
                                    System.Globalization.CultureInfo.InvariantCulture))/255.0f;
                                float a = 1.0f;
                                
                                // The offset is subtracted in double before narrowing to float,
                                // which keeps precision for large coordinates. For the line "1.5 2
                                // 3 255 128 0" and offset (1, 0, 0), the writer outputs -0.5, 2,
                                // 3, then 1, about 0.502, 0 and alpha 1.
                                float tx = Convert.ToSingle(x - vecOffset.X);
                                float ty = Convert.ToSingle(y - vecOffset.Y);
                                float tz = Convert.ToSingle(z - vecOffset.Z);

                                writer.Write(-tx);
                                writer.Write(ty);
                                writer.Write(tz);
                                writer.Write(r);
                                writer.Write(g);
                                writer.Write(b);
                                writer.Write(a);
                            }
                        }
                    }
                }
            }
        }
    }
}
