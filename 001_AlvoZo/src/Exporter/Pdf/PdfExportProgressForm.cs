/*
 * Builds a 3D PDF from the current AlvoZoNET scene while this dialog shows progress. When the form
 * is shown, a background worker writes a panorama cube, point cloud, skybox, objects, measurements
 * and vector layers into a temp folder. The meshconv.exe tool turns those files into a U3D file,
 * which is then placed on a PDF page with title texts and logos. ReadFeatures parses the
 * serialized geometry into groups of vertices and faces, shifted so the camera's geo position
 * becomes the origin. The worker reaches the UI only through methods that marshal onto the UI
 * thread, and the non-null _threadWorker field marks a running export.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GeoAPI.Geometries;
using Ionic.Zip;
using log4net;
using Shared.Core;
using Shared.Geo.Common;
using Shared.UI.Forms;
using SlimMath;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.UI.Tools.Panorama;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.Utils;
using AlvoZo.XML.Interfaces;
using AlvoZo.XML.Tools;
using AlvoZo.XML.Projects;
using AlvoZo.Shared.Classes;
using AlvoZo.Shared.Panorama.Processing;
using AlvoZo.Exporter.Cloud;
using AlvoZo.Exporter.Obfuscator;
using AlvoZo.Exporter.Panorama;


namespace AlvoZo.Exporter.Pdf
{
    /// <summary>
    /// Nothing is exported until the form is shown, because the worker starts in OnFormShown. Each
    /// instance runs one export. With AutomaticMode set, the form closes by itself once the export
    /// has ended.
    /// </summary>
    public class PdfExportProgressForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        #region Variables
        /// <summary>
        /// Created in the constructor, started in OnFormShown and set to null when the export ends.
        /// OnFormClosing and OnCancelBtnClick both test it against null to tell whether an export
        /// is still running. A Thread can be started only once, so a second start on the same
        /// instance would throw.
        /// </summary>
        private Thread _threadWorker;
        /// <summary>
        /// Decides whether OnCancelBtnClick asks the native layer to stop the export before it
        /// aborts the worker; that method clears it after the call.
        /// </summary>
        private bool _bExporting = false;

        /// <summary>
        /// Ordner, in dem die PDF gespeichert werden soll.
        /// </summary>
        private readonly string _strTempDirectory;

        /// <summary>
        /// Chooses which parts are exported (panorama, cloud, skybox, objects, measurements, vector
        /// data) and supplies the radius, the page texts, the logo, the destination file and the
        /// insert position.
        /// </summary>
        private readonly PdfExportSettings _settings;
        /// <summary>
        /// Supplies the object, measurement and panorama settings and the project file's folder,
        /// which object textures are resolved against. Its IsDirty flag is set after the panorama
        /// image dialog.
        /// </summary>
        private readonly AlvoZoProject _project;
        /// <summary>
        /// May be null; vector layers are then skipped even when ExportVectorData is set.
        /// </summary>
        private readonly VectorDataForm _formVectorData;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only log view filled by AppendToLog; it is emptied when it grows past 30000
        /// characters.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit _memoLog;
        /// <summary>
        /// Enabled by OnProcessFinished once the export has ended.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton _btnClose;
        /// <summary>
        /// Disabled by OnProcessFinished; it never shows a percentage.
        /// </summary>
        private DevExpress.XtraEditors.MarqueeProgressBarControl _pbExport;
        /// <summary>
        /// Disabled by OnProcessFinished, so the export can't be cancelled a second time after it
        /// has ended.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton _btnCancel;
        #endregion Variables

        #region Methoden

        /// <summary>
        /// Reads one group record from a reader it shares with the caller: an Int32 character
        /// count, that many characters for the layer name, then a feature block that ReadFeatures
        /// parses. The stream is left just after this record, so the caller can read the next
        /// record with the same reader. The layer name is stored under "layer"; Dictionary.Add
        /// throws if the caller's dictionary already has that key. No IMapFeature is passed on to
        /// ReadFeatures.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateGroupFromSerializedObject(BinaryReader reader, GeoVector3 vecPosition, 
            ThreeDeePdfWriter.Tmp3D.Data.TexturedModel model, Dictionary<string, string> dicAttributes, string strTexture)
        {
            // The model's geo reference point, read from the native layer on every call.
            GeoVector3 vecReference = new GeoVector3(AlvoZoNET.GetModelGeoReferenceX(),
                AlvoZoNET.GetModelGeoReferenceY(), AlvoZoNET.GetModelGeoReferenceZ());
            // The geo difference between the model reference and vecPosition, as GeoVector3.Sub
            // returns it.
            vecReference = (GeoVector3)GeoVector3.Sub(vecReference, vecPosition);

            // This offset is added to every vertex position, and it reorders the axes: the
            // difference's (X, Y, Z) becomes (−X, Z, Y). Example: a difference of (10, −5, −2)
            // gives an offset of (−10, −2, −5).
            var vecOffset = new Vector3(Convert.ToSingle(-vecReference.X), Convert.ToSingle(vecReference.Z), Convert.ToSingle(vecReference.Y));

            // The length prefix counts characters, not bytes. ReadChars decodes with the reader's
            // encoding, which is UTF-8 here because the caller builds the BinaryReader without
            // naming one.
            var iStrLen = reader.ReadInt32();
            var arrName = reader.ReadChars(iStrLen);
            var strLayer = new string(arrName);
            dicAttributes.Add("layer", strLayer);

            // The remaining bytes of this record are the feature block, and ReadFeatures consumes
            // exactly that block.
            ReadFeatures(reader, null, vecOffset, model, dicAttributes, strTexture);
        }

        /// <summary>
        /// Parses a feature block. It starts with an Int32 feature count; each feature then holds a
        /// UInt32 vertex count, a UInt32 index count, an Int32 type, the packed vertex structs and
        /// the Int16 indices. The type picks the vertex struct (0 colored, 1 textured, 2 position
        /// only, 3 normal and colour, 4 normal and texture) and how faces and materials are made.
        /// Each feature becomes one Group in model, and vecOffset is added to every vertex
        /// position. feature gives colours only for type 4, and strTexture names the texture file
        /// used by textured faces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadFeatures(BinaryReader reader, IMapFeature feature, Vector3 vecOffset,
            ThreeDeePdfWriter.Tmp3D.Data.TexturedModel model, Dictionary<string, string> dicAttributes, string strTexture)
        {
            // A count of zero or less adds no groups and reads nothing further.
            var count = reader.ReadInt32();
            for (var k = 0; k < count; k++)
            {
                var vertexcount = reader.ReadUInt32();
                var indexcount = reader.ReadUInt32();
                // Indices are taken three per triangle and any remainder is ignored. Example: 10
                // indices give 3 triangles, and the tenth index is never used.
                var tricount = indexcount / 3;
                // The type is read after both counts and before the vertex bytes, matching the
                // record layout described above.
                var type = reader.ReadInt32();

                // Each group gets its own copy of the attributes, so the suffix added below
                // changes neither the caller's dictionary nor earlier groups. The group id passed
                // here is 0.
                var group = new ThreeDeePdfWriter.Tmp3D.Data.Group(0, new Dictionary<string, string>(dicAttributes));
                // A multi-feature block numbers its layers. Example: "roof" with three features
                // becomes "roof_0", "roof_1" and "roof_2"; a single feature keeps "roof".
                if (group.Attributes.ContainsKey("layer") && count > 1)
                {
                    group.Attributes["layer"] = group.Attributes["layer"] + "_" + k;
                }

                // The group joins the model before it is filled. A type outside 0 to 4 matches no
                // case, and the group stays empty.
                model.Groups.Add(group);
                switch (type)
                {
                    // Colour per vertex, without normals in the data. Every triangle is emitted
                    // twice, once per winding, and each face takes its colour from its first
                    // vertex.
                    case 0: //FeatureTypeColored;
                    {
                        group.GenerateNormals = false;

                        //vertex data
                        var verts = new ColoredVertex[vertexcount];
                        // Each vertex is read as ColoredVertex.SizeInBytes raw bytes and mapped
                        // onto the packed struct, so the struct must match the file byte for byte.
                        for (uint i = 0; i < vertexcount; i++)
                        {
                            //vertex data
                            var vertdata = reader.ReadBytes(ColoredVertex.SizeInBytes);
                            verts[i] = PANOTools.ByteArrayToStructure<ColoredVertex>(vertdata, typeof(ColoredVertex));
                            // The shift is applied before the vertex is copied into the group, so
                            // group positions are already relative to the chosen origin.
                            verts[i].Position += vecOffset;
                        }

                        //index data
                        var indexdata = new short[indexcount];
                        // Indices are signed 16-bit values, so only vertex 0 to 32767 can be
                        // addressed; larger values read back as negative numbers.
                        for (uint i = 0; i < indexcount; i++)
                        {
                            indexdata[i] = reader.ReadInt16();
                        }

                        // Vertices are added in file order with a zero normal and a zero texture
                        // coordinate, so the file's indices address group.Vertices directly.
                        foreach (var colVertex in verts)
                        {
                            group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(colVertex.Position, Vector3.Zero,
                                Vector2.Zero));
                        }

                        //Faces - Vorderseite
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            // Front side: the triangle keeps the winding it has in the file.
                            face.Index1 = indexdata[i * 3];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[(i * 3) + 2];
                            var red = verts[face.Index1].R;
                            var green = verts[face.Index1].G;
                            var blue = verts[face.Index1].B;
                            // The alpha byte is scaled to 0..1; for example, A = 128 gives about
                            // 0.502 and A = 255 gives 1.
                            var alpha = verts[face.Index1].A / 255f;
                            // Colour and alpha are taken from the face's first vertex only, so a
                            // triangle whose corners differ in colour is drawn in one colour.
                            face.Material = model.Materials.GetMaterial(red, green, blue, alpha, string.Empty, 0, 100);


                        }
                        //Faces - Rückseite
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            // Back side: the same triangle with its first and third index swapped,
                            // which reverses the winding. Example: (4, 5, 6) becomes (6, 5, 4), so
                            // the triangle is also drawn when seen from behind.
                            face.Index1 = indexdata[(i * 3) + 2];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[i * 3];
                            var red = verts[face.Index1].R;
                            var green = verts[face.Index1].G;
                            var blue = verts[face.Index1].B;
                            var alpha = verts[face.Index1].A / 255f;
                            face.Material = model.Materials.GetMaterial(red, green, blue, alpha, string.Empty, 0, 100);
                        }

                        break;
                    }
                    // Textured triangles with no normals in the data. GenerateNormals is set, and
                    // only the file's winding is emitted, with no back side.
                    case 1: //FeatureTypeTextured;
                    {
                        group.GenerateNormals = true;

                        //vertex data
                        var verts = new TexturedVertex[vertexcount];
                        for (uint i = 0; i < vertexcount; i++)
                        {
                            //vertex data
                            var vertdata = reader.ReadBytes(TexturedVertex.SizeInBytes);
                            // TexturedVertex records are 20 bytes: a 12-byte position followed by
                            // two floats of texture coordinate.
                            verts[i] = PANOTools.ByteArrayToStructure<TexturedVertex>(vertdata, typeof(TexturedVertex));
                            verts[i].Position += vecOffset;
                        }

                        //index data
                        var indexdata = new short[indexcount];
                        for (uint i = 0; i < indexcount; i++)
                        {
                            indexdata[i] = reader.ReadInt16();
                        }

                        foreach (var colVertex in verts)
                        {
                            // The texture coordinate is carried over, and the normal stays zero.
                            group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(colVertex.Position, Vector3.Zero,
                                colVertex.TexCoord));
                        }

                        //Faces - Vorderseite
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            face.Index1 = indexdata[i * 3];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[(i * 3) + 2];
                            // A face counts as textured when any of its three corners has a
                            // non-zero U or V. Faces whose corners all sit at (0, 0) get the
                            // untextured grey. Example: corners (0, 0), (0.5, 0) and (0, 0) count
                            // as textured.
                            var hasTexture = Math.Abs(verts[face.Index1].TexCoord.X) > float.Epsilon ||
                                             Math.Abs(verts[face.Index1].TexCoord.Y) > float.Epsilon ||
                                             Math.Abs(verts[face.Index2].TexCoord.X) > float.Epsilon ||
                                             Math.Abs(verts[face.Index2].TexCoord.Y) > float.Epsilon ||
                                             Math.Abs(verts[face.Index3].TexCoord.X) > float.Epsilon ||
                                             Math.Abs(verts[face.Index3].TexCoord.Y) > float.Epsilon;
                            // Both kinds of face use grey 196 at full opacity. Textured faces add
                            // strTexture with flag 0, while untextured ones use no texture and
                            // flag 1.
                            face.Material = model.Materials.GetMaterial(196, 196, 196, 1f, hasTexture ? strTexture : string.Empty,
                                hasTexture ? (byte) 0 : (byte) 1, 100);


                        }
                        break;
                    }
                    // Position-only vertices. Every face gets the same opaque grey with flag 1,
                    // and, as in case 0, each triangle also gets a reversed copy.
                    case 2: //FeatureTypeNormal;
                    {
                        group.GenerateNormals = true;

                        //vertex data
                        var verts = new Vertex[vertexcount];
                        for (uint i = 0; i < vertexcount; i++)
                        {
                            //vertex data
                            var vertdata = reader.ReadBytes(Vertex.SizeInBytes);
                            // Vertex records here are 12 bytes, the position alone.
                            verts[i] = PANOTools.ByteArrayToStructure<Vertex>(vertdata, typeof(Vertex));
                            verts[i].Position += vecOffset;
                        }

                        //index data
                        var indexdata = new short[indexcount];
                        for (uint i = 0; i < indexcount; i++)
                        {
                            indexdata[i] = reader.ReadInt16();
                        }

                        foreach (var colVertex in verts)
                        {
                            group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(colVertex.Position, Vector3.Zero,
                                Vector2.Zero));
                        }

                        //Faces - Vorderseite
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            face.Index1 = indexdata[i * 3];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[(i * 3) + 2];
                            // No per-vertex data feeds the material, so all faces of this feature
                            // look alike.
                            face.Material = model.Materials.GetMaterial(196, 196, 196, 1, string.Empty, 1, 100);
                        }
                        //Faces - Rückseite
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            face.Index1 = indexdata[(i * 3) + 2];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[i * 3];
                            face.Material = model.Materials.GetMaterial(196, 196, 196, 1, string.Empty, 1, 100);
                        }

                        break;
                    }
                    // The normals come from the file, so none are generated, and no back faces are
                    // added; colours are taken from the first vertex as in case 0.
                    case 3: //FeatureTypeNormalColored;
                    {
                        group.GenerateNormals = false;

                        var verts = new NormalColoredVertex[vertexcount];
                        for (uint i = 0; i < vertexcount; i++)
                        {
                            // A vertex that fails to read or convert stays at its default (zero
                            // position, zero normal, zero colour), and the loop goes on with the
                            // next one.
                            try
                            {
                                //vertex data
                                var vertdata = reader.ReadBytes(NormalColoredVertex.SizeInBytes);
                                // NormalColoredVertex records are 28 bytes: position, normal and
                                // four colour bytes.
                                verts[i] = PANOTools.ByteArrayToStructure<NormalColoredVertex>(vertdata, typeof(NormalColoredVertex));
                                verts[i].Position += vecOffset;
                            }
                            catch (Exception)
                            {
                                if(Debugger.IsAttached)
                                    Debugger.Break();
                            }
                        }

                        //index data
                        var indexdata = new short[indexcount];
                        for (uint i = 0; i < indexcount; i++)
                        {
                            indexdata[i] = reader.ReadInt16();
                        }

                        foreach (var colVertex in verts)
                        {
                            // The file's normal is kept; only the texture coordinate is zero.
                            group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(colVertex.Position, colVertex.Normal,
                                Vector2.Zero));
                        }

                        //Faces (keine Rückseite)
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            face.Index1 = indexdata[i * 3];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[(i * 3) + 2];
                            var red = verts[face.Index1].R;
                            var green = verts[face.Index1].G;
                            var blue = verts[face.Index1].B;
                            // Same alpha scaling as in case 0; for example, A = 0 gives a fully
                            // transparent material.
                            var alpha = verts[face.Index1].A / 255f;
                            face.Material = model.Materials.GetMaterial(red, green, blue, alpha, string.Empty, 0, 100);
                        }
                        break;
                    }
                    // Normals and texture coordinates both come from the file. No back faces are
                    // made, and the colour comes from feature rather than from the vertices.
                    case 4: //FeatureTypeNormalTextured;
                    {
                        group.GenerateNormals = false;

                        var verts = new NormalTexturedVertex[vertexcount];
                        for (uint i = 0; i < vertexcount; i++)
                        {
                            //vertex data
                            var vertdata = reader.ReadBytes(NormalTexturedVertex.SizeInBytes);
                            // NormalTexturedVertex records are 32 bytes: position, normal and
                            // texture coordinate.
                            verts[i] = PANOTools.ByteArrayToStructure<NormalTexturedVertex>(vertdata, typeof(NormalTexturedVertex));
                            verts[i].Position += vecOffset;
                        }

                        //index data
                        var indexdata = new short[indexcount];
                        for (uint i = 0; i < indexcount; i++)
                        {
                            indexdata[i] = reader.ReadInt16();
                        }

                        foreach (var colVertex in verts)
                        {
                            // Both the normal and the texture coordinate come from the file, which
                            // is why GenerateNormals is off.
                            group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(colVertex.Position, colVertex.Normal,
                                colVertex.TexCoord));
                        }

                        //Faces (keine Rückseite)
                        for (uint i = 0; i < tricount; i++)
                        {
                            var face = new ThreeDeePdfWriter.Tmp3D.Data.Face();
                            group.Faces.Add(face);
                            face.Index1 = indexdata[i * 3];
                            face.Index2 = indexdata[(i * 3) + 1];
                            face.Index3 = indexdata[(i * 3) + 2];
                            // The same non-zero test as in case 1 decides first whether a face has
                            // a texture.
                            var hasTexture = Math.Abs(verts[face.Index1].TexCoord.X) > float.Epsilon ||
                                             Math.Abs(verts[face.Index1].TexCoord.Y) > float.Epsilon ||
                                             Math.Abs(verts[face.Index2].TexCoord.X) > float.Epsilon ||
                                             Math.Abs(verts[face.Index2].TexCoord.Y) > float.Epsilon ||
                                             Math.Abs(verts[face.Index3].TexCoord.X) > float.Epsilon ||
                                             Math.Abs(verts[face.Index3].TexCoord.Y) > float.Epsilon;
                            // When all three corners sit at (−1, −1), the face must stay
                            // untextured even though its coordinates are non-zero. Example:
                            // corners all at (−1, −1) pass the test above and are then turned back
                            // to untextured.
                            var isNoTextureFill = Math.Abs(verts[face.Index1].TexCoord.X - -1f) < float.Epsilon &&
                                                  Math.Abs(verts[face.Index1].TexCoord.Y - -1f) < float.Epsilon &&
                                                  Math.Abs(verts[face.Index2].TexCoord.X - -1f) < float.Epsilon &&
                                                  Math.Abs(verts[face.Index2].TexCoord.Y - -1f) < float.Epsilon &&
                                                  Math.Abs(verts[face.Index3].TexCoord.X - -1f) < float.Epsilon &&
                                                  Math.Abs(verts[face.Index3].TexCoord.Y - -1f) < float.Epsilon;
                            // The result picks both the texture and the alpha in the material
                            // below.
                            hasTexture = hasTexture && !isNoTextureFill;
                            // Without a feature this block is skipped, and the face gets no
                            // material here.
                            if (feature != null)
                            {
                                // The colour comes from the feature's channels; Convert.ToByte
                                // throws for values outside 0..255. Textured faces are forced
                                // opaque and use strTexture. Untextured ones use the feature's
                                // alpha scaled to 0..1; for example, ColorAlpha 255 gives 1.
                                face.Material = model.Materials.GetMaterial(Convert.ToByte(feature.ColorRed), Convert.ToByte(feature.ColorGreen),
                                    Convert.ToByte(feature.ColorBlue),
                                    hasTexture ? 1f : feature.ColorAlpha / 255f, hasTexture ? strTexture : string.Empty, hasTexture ? (byte) 0 : (byte) 1, 100);
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a file written by the native serializer and parses it as a single feature block
        /// with ReadFeatures. It uses the same origin shift as CreateGroupFromSerializedObject. The
        /// file has no layer-name prefix, so the caller's dictionary must already hold "layer" for
        /// the per-feature suffixes to apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateGroupsFromSerializedObject(string strFilename, IMapFeature feature, GeoVector3 vecPosition,
             ThreeDeePdfWriter.Tmp3D.Data.TexturedModel model, Dictionary<string, string> dicAttributes, string strTexture)
        {
            GeoVector3 vecReference = new GeoVector3(AlvoZoNET.GetModelGeoReferenceX(),
                AlvoZoNET.GetModelGeoReferenceY(), AlvoZoNET.GetModelGeoReferenceZ());
            vecReference = (GeoVector3)GeoVector3.Sub(vecReference, vecPosition);

            // Same axis order as in CreateGroupFromSerializedObject: the difference's (X, Y, Z)
            // becomes (−X, Z, Y).
            var vecOffset = new Vector3(Convert.ToSingle(-vecReference.X), Convert.ToSingle(vecReference.Z), Convert.ToSingle(vecReference.Y));

            CoreTools.TestFileAccess(strFilename);
            // The file is opened read-only with FileShare.Read, and both the stream and the reader
            // are disposed before the method returns, so the temp file is not held open
            // afterwards.
            using (var stream = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var reader = new BinaryReader(stream))
                {
                    // feature is passed on here, so type-4 faces of objects and measurements take
                    // their colours from it.
                    ReadFeatures(reader, feature, vecOffset, model, dicAttributes, strTexture);
                }
            }
        }

        /// <summary>
        /// Rückgabe der Matrizen für eine Panorama mit den angegebenen Index.
        /// </summary>
        /// <param name="iIndex">Der Index des Panorama.</param>
        /// <returns>Die Matrix für die Panorama mit den angegebenen Index.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Matrix GetPanoramaTransformation(int iIndex)
        {
            // The native orientation angles are in degrees and are turned into radians; for
            // example, 90 degrees gives about 1.571.
            var dYaw = (float) (AlvoZoNET.GetPanoramaOrientationYaw(iIndex) * (Math.PI / 180));
            var dPitch = (float) (AlvoZoNET.GetPanoramaOrientationPitch(iIndex) * (Math.PI / 180));
            var dRoll = (float) (AlvoZoNET.GetPanoramaOrientationRoll(iIndex) * (Math.PI / 180));

            //Winkel Yaw Pitch Roll
            dYaw -= (float) (Math.PI / 2);
            // Yaw has been turned back by a quarter turn and roll is negated, before the three
            // rotations are built from them.
            dRoll = -dRoll;
            if (dPitch > 180)
                dPitch = (float) (2 * Math.PI) - dPitch;

            var xAxis = new Vector3(1, 0, 0);
            var yAxis = new Vector3(0, 1, 0);
            var zAxis = new Vector3(0, 0, 1);

            // The rotations are applied in a fixed order: yaw about Y, then roll about Z, then
            // pitch about X. Each axis is first passed through the rotation built so far, so later
            // turns use axes already rotated. Changing the order changes the result.
            Matrix rotMatrix = Matrix.Identity;

            // The first step starts from identity, so this axis is plain Y.
            Vector3 worldAxis = Vector3.TransformNormal(yAxis, rotMatrix);
            Matrix rot = Matrix.RotationAxis(worldAxis, dYaw);
            rotMatrix *= rot;

            worldAxis = Vector3.TransformNormal(zAxis, rotMatrix);
            rot = Matrix.RotationAxis(worldAxis, dRoll);
            rotMatrix *= rot;

            worldAxis = Vector3.TransformNormal(xAxis, rotMatrix);
            rot = Matrix.RotationAxis(worldAxis, dPitch);
            rotMatrix *= rot;

            // The matrix holds rotation only, with no translation, so a cube centred on the origin
            // stays centred after the transform.
            var transformMatrix = rotMatrix;
            return transformMatrix;
        }
        #endregion Methoden

        #region Properties
        /// <summary>
        /// When true, OnProcessFinished closes the form as soon as the export has ended.
        /// </summary>
        public bool AutomaticMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// When set, each line written by AppendToLog is also appended to this file; when null,
        /// lines go only to the memo.
        /// </summary>
        public string LogPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion Properties

        #region Konstruktor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PdfExportProgressForm(PdfExportSettings settings, AlvoZoProject project, VectorDataForm formVectorData)
        {
            // The controls must exist before the fields below are used.
            InitializeComponent();

            _settings = settings;
            _project = project;

            _formVectorData = formVectorData;

            // The worker is created here but started only in OnFormShown. IsBackground lets the
            // process exit while the thread is still running.
            _threadWorker = new Thread(ConversionMethod) { IsBackground = true };

            // The temp folder path is fixed here. The folder is created in OnFormShown and deleted
            // by the worker's finally block and by OnFormClosing.
            _strTempDirectory = Utils.PathHelper.GetTempFolder("PdfExportTemp");
        }

        #endregion Konstruktor

        #region Event-Methoden

        /// <summary>
        /// Callable from any thread. Off the UI thread it calls itself again through Invoke, which
        /// blocks the worker until the line has been written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendToLog(string strText)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => AppendToLog(strText)));
                return;
            }

            // When the memo holds more than 30000 characters it is emptied before the new line is
            // added; the file at LogPath keeps every line.
            if (_memoLog.Text.Length > 30000)
            {
                _memoLog.Text = "";
            }

            // The timestamp uses the invariant culture, so its format is the same on every
            // machine.
            strText = @"[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "] " + strText;

            if (LogPath != null)
            {
                // AppendAllText opens and closes the log file on every call, so the file is not
                // held open between lines.
                File.AppendAllText(LogPath, strText + Environment.NewLine);
            }

            _memoLog.Text += strText + Environment.NewLine;
            // Selecting the last character and scrolling to the caret keeps the newest line in
            // view.
            _memoLog.Select(_memoLog.Text.Length - 1, 1);
            _memoLog.ScrollToCaret();
        }

        /// <summary>
        /// Shows the panorama image dialog and stores its result in the project's panorama
        /// settings. The worker calls it, and Invoke blocks the worker until the modal dialog
        /// closes, so the cube conversion that follows waits for the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunObfuscator(string strPanoramaFilename)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => RunObfuscator(strPanoramaFilename)));
                return;
            }

            // The cast assumes the project returns PanoramaSettings for PanoramaForm.
            var panoramaSettings = (PanoramaSettings)_project.GetSettings(typeof(PanoramaForm));

            PanoramaSettings.PanoramaWrapper panoramaWrapper;

            // When the project has no entry yet for the exported panorama id, one is built from
            // the current panorama image file and added, so the dialog's result has somewhere to
            // be stored.
            if (!panoramaSettings.Panoramas.ContainsKey(_settings.PanoramaId))
            {
                //falls automatische Panoramaauslösung
                StringBuilder st = new StringBuilder(512);
                AlvoZoNET.GetCurrentPanoramaImageFilename(
                    st);
                // The native call fills the StringBuilder, whose capacity bounds the length of the
                // name.
                var strFilename = st.ToString();

                panoramaWrapper = new PanoramaSettings.PanoramaWrapper(_settings.PanoramaId, strFilename, false);
                panoramaSettings.Panoramas.Add(_settings.PanoramaId, panoramaWrapper);
            }
            else
            {
                // An existing entry keeps its earlier list, which the dialog then starts from.
                panoramaWrapper = panoramaSettings.Panoramas[_settings.PanoramaId];
            }

            var form = new ObfuscatorForm(strPanoramaFilename, 90, panoramaWrapper.Obfuscations);
            // The dialog is modal, with this form as its owner.
            form.ShowDialog(this);

            // The list the dialog returns replaces the stored one.
            panoramaWrapper.Obfuscations = form.Obfuscations;

            // Marks the project as changed, so the edited list is saved with it.
            _project.IsDirty = true;
        }

        /// <summary>
        /// Logs the cancellation, asks the native layer to stop when _bExporting is set, and then
        /// aborts the worker. Errors from either step are logged and do not stop the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelBtnClick(object sender, EventArgs e)
        {
            try
            {
                // A null worker means the export has already ended or was never started.
                if (_threadWorker != null)
                {
                    AppendToLog(Properties.Resources.strExportProcessCancelled);
                    if (_bExporting)
                    {
                        try
                        {
                            // This native call runs first, so the worker is aborted only after the
                            // stop request; any error it raises is logged and the abort still
                            // happens.
                            AlvoZoNET.CancelExport();
                        }
                        catch (Exception ex)
                        {
                            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            if(Debugger.IsAttached)
                                Debugger.Break();
                        }
                        // Cleared so a second click does not send the stop request again.
                        _bExporting = false;
                    }
                    try
                    {
                        // Thread.Abort raises a ThreadAbortException in the worker. Its finally
                        // block then deletes the temp folder and calls OnProcessFinished.
                        _threadWorker.Abort();
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                        if(Debugger.IsAttached)
                            Debugger.Break();
                    }
                }
                else
                {
                    // Without a worker the buttons are reset here; otherwise the worker's finally block does it.
                    OnProcessFinished();
                }

            }
            catch (Exception ex)
            {
                // Any other error is logged and shown in a message box on this form.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Close runs through OnFormClosing, which refuses while the worker is still running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseBtnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refuses to close while _threadWorker is non-null. After that it removes the temp folder
        /// if it still exists, logging a failure instead of blocking the close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_threadWorker != null)
            {
                e.Cancel = true;
                return;
            }
            try
            {
                // The worker's finally block usually deleted the folder already, hence the
                // existence check.
                if (Directory.Exists(_strTempDirectory))
                {
                    Directory.Delete(_strTempDirectory, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                if(Debugger.IsAttached)
                    Debugger.Break();
            }
        }

        /// <summary>
        /// Ereignis, wenn die Form gezeigt wird.
        /// </summary>
        /// <param name="sender">Das Objekt, welches das Event ausgelöst hat.</param>
        /// <param name="e">Die dazugehörigen Argumente.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormShown(object sender, EventArgs e)
        {
            // The temp folder must exist before the worker writes its files into it.
            try
            {
                if (!Directory.Exists(_strTempDirectory))
                {
                    Directory.CreateDirectory(_strTempDirectory);
                }

                // Start throws if the thread has already been started; the catch then shows the
                // error.
                _threadWorker.Start();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Resets the buttons and ends the export state on the UI thread. BeginInvoke only queues
        /// the call, so the worker moves on to its own cleanup without waiting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProcessFinished()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnProcessFinished));
                return;
            }

            // This line is logged after any error lines from the worker, so the log ends with it.
            AppendToLog(Properties.Resources.strExportProcessFinished);

            // Clearing the field lets OnFormClosing allow the close, and a later cancel click only
            // resets the buttons.
            _threadWorker = null;

            _btnClose.Enabled = true;
            _btnCancel.Enabled = false;
            _pbExport.Enabled = false;

            // The field was just cleared, so Close here passes OnFormClosing and also deletes the
            // temp folder.
            if (AutomaticMode)
            {
                Close();
            }
        }

        /// <summary>
        /// The worker body. It fills one TexturedModel in this order: panorama cube, point cloud,
        /// skybox, objects, measurements and vector layers. Tmp3DWriter then writes files to the
        /// temp folder, meshconv.exe turns them into cloud.u3d, and that file is placed on a PDF
        /// page. An exception outside the guarded steps ends the export and is logged. The skybox
        /// step, each vector layer and the renaming of an existing PDF catch their own errors and
        /// carry on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConversionMethod()
        {
            try
            {
                ThreeDeePdfWriter.Tmp3D.Data.TexturedModel model = new ThreeDeePdfWriter.Tmp3D.Data.TexturedModel();

                ThreeDeePdfWriter.Tmp3D.Tmp3DWriter objWriter = new ThreeDeePdfWriter.Tmp3D.Tmp3DWriter();

                AppendToLog(Properties.Resources.strExportProcessStarted);

                // Half the edge of the panorama cube. With a panorama it is the larger of 750 and
                // 8 × the cloud radius; for example, radius 50 gives 750 and radius 200 gives
                // 1600. Without a panorama it is radius + 1, and no cube is built.
                float dPlaneNormal = _settings.PanoramaId >= 0 ? Math.Max(750, _settings.CloudExportRadius*8) : _settings.CloudExportRadius + 1;

                // Half the edge of the skybox cube: the larger of 1500 and 16 × radius, which is
                // always twice the panorama value when both exist. Example: radius 50 gives 1500
                // against 750, so the skybox encloses the panorama cube.
                float dSkyboxNormal = _settings.SkyBoxId > 0 ? Math.Max(1500, _settings.CloudExportRadius * 16) : _settings.CloudExportRadius + 1;


                // The local origin of the exported scene. The camera sits here, and all geometry
                // is shifted relative to the camera's geo position, vecCamera.
                Vector3 vecZero = new Vector3(0,0,0);
                GeoVector3 vecCamera = new GeoVector3(AlvoZoNET.GetCameraPositionX(0),
                    AlvoZoNET.GetCameraPositionY(0), AlvoZoNET.GetCameraPositionZ(0));

                // The camera position as a geometry point, used only for the distance filter on
                // objects and measurements.
                NetTopologySuite.Geometries.Point pntCenter =
                    new NetTopologySuite.Geometries.Point(new CoordinateZ(Convert.ToDouble(vecCamera.X),
                        Convert.ToDouble(vecCamera.Y), Convert.ToDouble(vecCamera.Z)));

                // Used below only as the largest allowed distance between the centroid of an
                // object or measurement and pntCenter.
                var factor = AlvoZoNET.GetFactor(44);


                //Panorama, Skybox, Cloud exportieren
                string strPanoramaFilename = Path.Combine(_strTempDirectory, "Panorama.jpg");

                //Panorama exportieren
                if (_settings.PanoramaId >= 0)
                {
                    //Panorama
                    PanoramaExporter pe = new PanoramaExporter();
                    // The exporter writes the panorama image to Panorama.jpg. A false result
                    // aborts the whole export through the outer catch.
                    if (!pe.Run(_settings.PanoramaId, strPanoramaFilename))
                    {
                        throw new Exception(Properties.Resources.strPanoramaExportFailed);
                    }

                    // obscure some sensitive detail
                    if (_settings.ObfuscateImage)
                    {
                        // This waits for the dialog, so the image can change before it is cut into
                        // cube faces.
                        RunObfuscator(strPanoramaFilename);
                    }

                    using (var sph = new Process())
                    {
                        CoreTools.TestFileAccess(strPanoramaFilename);
                        // Splits the image into six cube-face files in the temp folder; the
                        // materials below look them up by their pano_*.jpg names.
                        EquirectangularToCubic.processImageFile(strPanoramaFilename, _strTempDirectory, false, 2048, -1, true, true, "pano.jpg");

                        // Six opaque materials, one per face image, each given a texture path.
                        var materialLeft = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strTempDirectory, "pano_left.jpg"), 0, 100);
                        var materialFront = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strTempDirectory, "pano_front.jpg"), 0, 100);
                        var materialRight = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strTempDirectory, "pano_right.jpg"), 0, 100);
                        var materialBack = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strTempDirectory, "pano_back.jpg"), 0, 100);
                        var materialUp = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strTempDirectory, "pano_up.jpg"), 0, 100);
                        var materialDown = model.Materials.GetMaterial(0, 0, 0, 1f, Path.Combine(_strTempDirectory, "pano_down.jpg"), 0, 100);
                        
                        // These attributes are stored on the panorama group: its layer name, the
                        // panorama id, the image name and the image's time.
                        var dicAttributes = new Dictionary<string, string>();
                        dicAttributes.Add("layer", "panorama_inside");
                        dicAttributes.Add("panoramaid", _settings.PanoramaId.ToString(CultureInfo.InvariantCulture));
                        // The native call writes the current panorama image name into this buffer.
                        StringBuilder st = new StringBuilder(1024);
                        AlvoZoNET.GetCurrentPanoramaImageFilename(
                            st);
                        dicAttributes.Add("panorama", st.ToString());
                        int intTime = AlvoZoNET.GetCurrentPanoramaImageTimestamp();
                        // The native timestamp is read as seconds after the Unix epoch; for
                        // example, 86400 gives one day after it. It is stored in invariant format.
                        var dateTime = new DateTime(1970, 01, 01) + new TimeSpan(0, 0, 0, intTime);
                        dicAttributes.Add("panoramatimestamp", dateTime.ToString(CultureInfo.InvariantCulture));
                        // The group id is the number of groups already in the model, which is 0
                        // here because this is the first group.
                        var groupInside = new ThreeDeePdfWriter.Tmp3D.Data.Group(model.Groups.Count, dicAttributes);
                        // 24 vertices, four per cube face, at ±dPlaneNormal around the origin. The
                        // texture coordinates run from 0.001 to 0.999, and U runs the opposite way
                        // from the skybox cube.
                        List<ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture> lstVertices = new List<ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture>()
                        {
                        //vorne
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        //rechts
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        //hinten
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        //links
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        //oben
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y + dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        //unten
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z - dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dPlaneNormal, vecZero.Y - dPlaneNormal, vecZero.Z + dPlaneNormal), new Vector3(), new Vector2(0.001f, 0.001f))
                        };

                        // The cube is turned by the panorama's own orientation, so the face images
                        // line up with the recorded view.
                        var matPano = GetPanoramaTransformation(_settings.PanoramaId);


                        // The loop variable is changed in place, which compiles only because
                        // VertexPositionNormalTexture is a reference type.
                        foreach (var ptVertex in lstVertices)
                        {
                            ptVertex.Position = Vector3.TransformCoordinate(ptVertex.Position, matPano);
                            // The normals are zero vectors and stay zero after the transform.
                            ptVertex.Normal = Vector3.TransformNormal(ptVertex.Normal, matPano);
                        }

                        // Vertices are added in list order, so the face indices below refer to
                        // positions in lstVertices.
                        groupInside.Vertices.AddRange(lstVertices);
                        //Faces
                        groupInside.Faces.AddRange(new List<ThreeDeePdfWriter.Tmp3D.Data.Face>()
                        {
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 0, Index2 = 1, Index3 = 2, Material = materialLeft},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 3, Index2 = 2, Index3 = 1, Material = materialLeft},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 4, Index2 = 5, Index3 = 6, Material = materialFront},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 7, Index2 = 6, Index3 = 5, Material = materialFront},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 8, Index2 = 9, Index3 = 10, Material = materialRight},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 11, Index2 = 10, Index3 = 9, Material = materialRight},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 12, Index2 = 13, Index3 = 14, Material = materialBack},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 15, Index2 = 14, Index3 = 13, Material = materialBack},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 16, Index2 = 17, Index3 = 18, Material = materialUp},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 19, Index2 = 18, Index3 = 17, Material = materialUp},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 20, Index2 = 21, Index3 = 22, Material = materialDown},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 23, Index2 = 22, Index3 = 21, Material = materialDown},
                        });

                        //Group hinzufügen
                        model.Groups.Add(groupInside);
                    }
                }

                // The cloud file path is set even when no cloud is exported.
                string strCloudFilename = Path.Combine(_strTempDirectory, "pointcloud.dat");
                //Cloud exportieren
                if (_settings.ExportCloud)
                {
                    // A closed square of side 2 × radius around the camera at camera height, with
                    // the first corner repeated to close the ring. Example: camera X 1000 and
                    // radius 25 give X from 975 to 1025.
                    List<GeoVector3> vertices = new List<GeoVector3>();
                    var radius = Convert.ToDecimal(_settings.CloudExportRadius);
                    vertices.Add(new GeoVector3(vecCamera.X - radius, vecCamera.Y - radius, vecCamera.Z));
                    vertices.Add(new GeoVector3(vecCamera.X + radius, vecCamera.Y - radius, vecCamera.Z));
                    vertices.Add(new GeoVector3(vecCamera.X + radius, vecCamera.Y + radius, vecCamera.Z));
                    vertices.Add(new GeoVector3(vecCamera.X - radius, vecCamera.Y + radius, vecCamera.Z));
                    vertices.Add(new GeoVector3(vecCamera.X - radius, vecCamera.Y - radius, vecCamera.Z));

                    CloudExporter cloudExporter = new CloudExporter();
                    // The cloud is written as XYZ plus RGB points. A false result aborts the whole
                    // export.
                    if (!cloudExporter.Run(vertices, strCloudFilename, string.Empty, CloudExporter.CloudPointFormat.XyzRgb, 0f, false))
                    {
                        throw new Exception(Properties.Resources.strCloudExportFailed);
                    }

                    // Because vecZero is the origin, this equals the camera position itself.
                    Vector3d vecTransformCamera = new Vector3d(AlvoZoNET.GetCameraPositionX(0) - vecZero.X,
                        AlvoZoNET.GetCameraPositionY(0) - vecZero.Y, AlvoZoNET.GetCameraPositionZ(0) - vecZero.Z);

                    // The native factor divided by 200 is passed on as given.
                    objWriter.ConvertPointcloud(_strTempDirectory, strCloudFilename, vecTransformCamera,
                        AlvoZoNET.GetFactor(18)/200);
                }

                // Panorama id 0 is a valid panorama, but skybox id 0 or less means no skybox.
                if (_settings.SkyBoxId > 0)
                {
                    try
                    {

                        // The embedded resource name is built from the id; for example, id 3 gives
                        // "AlvoZo_Exporter_Pdf.Resources.skybox_3.3dt". That resource is a zip
                        // archive holding the six skybox images.
                        using (var stream = Resources.ResourceManager.GetBinaryResourceStream("AlvoZo_Exporter_Pdf.Resources.skybox_"+ _settings.SkyBoxId.ToString() +".3dt"))
                        {
                            //Skybox, 6 Seitenflächen
                            string strSkyBoxZip = Path.Combine(_strTempDirectory, "Skybox.zip");
                            // The archive is copied to disk first, so ZipFile can open it by path.
                            CoreTools.TestFileAccess(strSkyBoxZip);
                            using (var streamDestination = new FileStream(strSkyBoxZip, FileMode.Create, FileAccess.Write))
                            {
                                CoreTools.CopyStream(stream, streamDestination);
                            }


                            // ExtractAll puts skybox_left.jpg and the other face images into the
                            // temp folder, where the materials below expect them.
                            using (var archive = new ZipFile(strSkyBoxZip))
                            {
                                archive.ExtractAll(_strTempDirectory);
                            }
                        }

                        // Six opaque materials, one per skybox face image.
                        var materialLeftSky = model.Materials.GetMaterial(0, 0, 0, 1, Path.Combine(_strTempDirectory, "skybox_left.jpg"), 0, 100);
                        var materialFrontSky = model.Materials.GetMaterial(0, 0, 0, 1, Path.Combine(_strTempDirectory, "skybox_front.jpg"), 0, 100);
                        var materialRightSky = model.Materials.GetMaterial(0, 0, 0, 1, Path.Combine(_strTempDirectory, "skybox_right.jpg"), 0, 100);
                        var materialBackSky = model.Materials.GetMaterial(0, 0, 0, 1, Path.Combine(_strTempDirectory, "skybox_back.jpg"), 0, 100);
                        var materialUpSky = model.Materials.GetMaterial(0, 0, 0, 1, Path.Combine(_strTempDirectory, "skybox_up.jpg"), 0, 100);
                        var materialDownSky = model.Materials.GetMaterial(0, 0, 0, 1, Path.Combine(_strTempDirectory, "skybox_down.jpg"), 0, 100);

                        //Skybox, Pano und Cloud zusammenfügen
                        Dictionary<string, string> dicAttributesSky = new Dictionary<string, string>();
                        dicAttributesSky.Add("layer", "panorama_environment");
                        // The group id is the current number of groups, which depends on whether a
                        // panorama cube was added first.
                        var groupSky = new ThreeDeePdfWriter.Tmp3D.Data.Group(model.Groups.Count, dicAttributesSky);
                        // The same corner layout as the panorama cube, at ±dSkyboxNormal and with
                        // U mirrored. The cube is not rotated, so it keeps the axes of the model.
                        List<ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture> lstVerticesSky = new List<ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture>()
                        {
                        //vorne
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        //rechts
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        //hinten
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        //links
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        //oben
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y + dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.001f)),
                        //unten
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X - dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.001f, 0.001f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z - dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.999f)),
                        new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(new Vector3(vecZero.X + dSkyboxNormal, vecZero.Y - dSkyboxNormal, vecZero.Z + dSkyboxNormal), new Vector3(), new Vector2(0.999f, 0.001f))
                        };

                        groupSky.Vertices.AddRange(lstVerticesSky);
                        //Faces
                        groupSky.Faces.AddRange(new List<ThreeDeePdfWriter.Tmp3D.Data.Face>()
                        {
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 0, Index2 = 1, Index3 = 2, Material = materialLeftSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 3, Index2 = 2, Index3 = 1, Material = materialLeftSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 4, Index2 = 5, Index3 = 6, Material = materialFrontSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 7, Index2 = 6, Index3 = 5, Material = materialFrontSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 8, Index2 = 9, Index3 = 10, Material = materialRightSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 11, Index2 = 10, Index3 = 9, Material = materialRightSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 12, Index2 = 13, Index3 = 14, Material = materialBackSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 15, Index2 = 14, Index3 = 13, Material = materialBackSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 16, Index2 = 17, Index3 = 18, Material = materialUpSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 19, Index2 = 18, Index3 = 17, Material = materialUpSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 20, Index2 = 21, Index3 = 22, Material = materialDownSky},
                            new ThreeDeePdfWriter.Tmp3D.Data.Face() {Index1 = 23, Index2 = 22, Index3 = 21, Material = materialDownSky},
                        });

                        //Group hinzufügen
                        model.Groups.Add(groupSky);
                    }
                    catch (Exception)
                    {
                        // An error anywhere in the skybox step drops only the skybox. The group is
                        // added last, so a half-built skybox never reaches the model.
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                    
                    
                }

                // Objects come from the project's object settings; null settings skip the step.
                if (_settings.ExportObjects)
                {
                    var feature_settings = (ObjectSettings)_project.GetSettings(typeof(ObjectsForm));
                    if (feature_settings != null)
                    {
                        foreach (var info in feature_settings.ObjectList)
                        {
                            // Keeps visible objects whose centroid lies within factor of
                            // pntCenter. Written as !(d > factor), it also keeps a distance
                            // exactly equal to factor.
                            if (info.Visible && !(info.Geometry.Centroid.Distance(pntCenter) > factor))
                            {
                                // A GUID file name gives each object its own temp file.
                                string tempFilename = Path.Combine(_strTempDirectory, Guid.NewGuid().ToString());
                                // The native serializer addresses objects by their position in
                                // ObjectList.
                                int intIndex = feature_settings.ObjectList.IndexOf(info);
                                // Only a positive return leads to reading the file; otherwise the
                                // object is skipped.
                                if (AlvoZoNET.SerializeObject(intIndex, feature_settings.ObjectCategoryProperties.Name, tempFilename) >
                                    0)
                                {
                                    Dictionary<string, string> dicAttributesSky = new Dictionary<string, string>();

                                    // Appends underscores until no group in the model uses the id.
                                    // Example: if "Door_Wood_" is taken, "Door_Wood__" is
                                    // returned.
                                    string CreateNewId(string text)
                                    {
                                        while (model.HasGroup(text))
                                        {
                                            text += "_";
                                        }

                                        return text;
                                    }
                                    
                                    // The layer name is built from caption and category and made
                                    // unique among existing groups.
                                    dicAttributesSky.Add("layer", CreateNewId(info.Caption + "_" + info.Category + "_"));
                                    dicAttributesSky.Add("name", info.Caption);
                                    dicAttributesSky.Add("category", info.Category);
                                    dicAttributesSky.Add("type", ObjectsForm.GetObjectTypeString(info.Type));

                                    var texture = string.Empty;

                                    if (!string.IsNullOrEmpty(info.Texture))
                                    {
                                        // Textures are found under the project file's folder plus
                                        // DataPath and copied into the temp folder. The temp path
                                        // is what goes into the materials.
                                        var fullPath = Path.Combine(Path.Combine(Path.GetDirectoryName(_project.Filename), feature_settings.DataPath), info.Texture);
                                        texture = Path.Combine(_strTempDirectory, info.Texture);
                                        // A texture already copied for an earlier object is
                                        // reused.
                                        if (!File.Exists(texture))
                                            File.Copy(fullPath, texture);
                                    }

                                    // The camera's geo position is the origin, and the object
                                    // itself supplies the colours for type-4 faces.
                                    CreateGroupsFromSerializedObject(tempFilename, info,  vecCamera, model, dicAttributesSky, texture);
                                }
                            }
                        }
                    }
                }

                // Works like the object step, but with measurement settings and extra measured
                // values in the attributes.
                if (_settings.ExportMeasurements)
                {
                    var measurement_settings = (MeasurementSettings)_project.GetSettings(typeof(MeasurementForm));
                    if (measurement_settings != null)
                    {
                        foreach (var info in measurement_settings.MeasurementList)
                        {
                            // The same distance filter as for objects.
                            if (info.Visible && !(info.Geometry.Centroid.Distance(pntCenter) > factor))
                            {
                                string tempFilename = Path.Combine(_strTempDirectory, Guid.NewGuid().ToString());
                                int intIndex = measurement_settings.MeasurementList.IndexOf(info);
                                 // Only a positive return leads to reading the file.
                                 if (AlvoZoNET.SerializeMeasurement(intIndex, measurement_settings.MeasurementCategoryProperties.Name, tempFilename) >
                                    0)
                                {
                                    Dictionary<string, string> dicAttributesSky = new Dictionary<string, string>();
                                        
                                    string CreateNewId(string text)
                                    {
                                        while (model.HasGroup(text))
                                        {
                                            text += "_";
                                        }

                                        return text;
                                    }

                                    // Same unique layer naming as for objects.
                                    dicAttributesSky.Add("layer", CreateNewId(info.Caption + "_" + info.Category + "_"));
                                    dicAttributesSky.Add("name", info.Caption);
                                    dicAttributesSky.Add("category", info.Category);
                                    dicAttributesSky.Add("type", MeasurementForm.GetMeasurementTypeString(info.Type));
                                    // One variable holds the four measured values in turn. Each is
                                    // stored as invariant-culture text, for example "12.5" rather
                                    // than "12,5".
                                    var area2d = AlvoZoNET.GetMeasurementArea2d(intIndex,
                                        measurement_settings.MeasurementCategoryProperties.Name);
                                    dicAttributesSky.Add("area2d", area2d.ToString(CultureInfo.InvariantCulture));
                                    area2d = AlvoZoNET.GetMeasurementArea3d(intIndex,
                                        measurement_settings.MeasurementCategoryProperties.Name);
                                    dicAttributesSky.Add("area3d", area2d.ToString(CultureInfo.InvariantCulture));
                                    area2d = AlvoZoNET.GetMeasurementDistance2d(intIndex,
                                        measurement_settings.MeasurementCategoryProperties.Name);
                                    dicAttributesSky.Add("distance2d", area2d.ToString(CultureInfo.InvariantCulture));
                                    area2d = AlvoZoNET.GetMeasurementDistance3d(intIndex,
                                        measurement_settings.MeasurementCategoryProperties.Name);
                                    dicAttributesSky.Add("distance3d", area2d.ToString(CultureInfo.InvariantCulture));
                                    // The number of points in the measurement, stored as text
                                    // under "pointcount".
                                    var intCount = AlvoZoNET.GetMeasurementPointCount(intIndex,
                                        measurement_settings.MeasurementCategoryProperties.Name);
                                    dicAttributesSky.Add("pointcount", intCount.ToString(CultureInfo.InvariantCulture));
                                    // Measurements get no texture, so their textured faces use no
                                    // texture file.
                                    CreateGroupsFromSerializedObject(tempFilename, info, vecCamera, model, dicAttributesSky, string.Empty);
                           }
                            }
                        }
                    }
                }

                // Vector layers are read from the vector data form.
                if (_settings.ExportVectorData && _formVectorData != null)
                {
                    List<VectorDataSettings.LayerWrapper> lstLayer = _formVectorData.GetFeatureLayers();

                    foreach (var info in lstLayer)
                    {
                        // Each layer has its own try, so a failing layer is logged and the next
                        // layer is still exported.
                        try
                        {
                            // A layer must be visible in 3D and have its geometry shown.
                            if (info.Visible3D && info.GeometryVisible)
                            {
                                // A negative index means the form does not know the layer, and it
                                // is skipped.
                                int intIndex = _formVectorData.GetFeatureLayerIndex(info);
                                if (intIndex >= 0)
                                {
                                    string tempFilename = Path.Combine(_strTempDirectory, Guid.NewGuid().ToString());

                                    // Serializes the layer's features around the camera position;
                                    // "-1" and 50 are passed as given. A count of zero skips the
                                    // layer.
                                    int intCount = AlvoZoNET.SerializeFeatures(intIndex, "-1", tempFilename,
                                        Convert.ToDouble(vecCamera.X), Convert.ToDouble(vecCamera.Y),
                                        Convert.ToDouble(vecCamera.Z), 50);
                                    //Group zu PDF hinzufügen
                                    if (intCount > 0)
                                    {
                                        CoreTools.TestFileAccess(tempFilename);
                                        using (var stream = new FileStream(tempFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                                        {
                                            using (var reader = new BinaryReader(stream))
                                            {
                                                // The file starts with the number of groups. Each
                                                // group record is read in turn from this one reader,
                                                // because CreateGroupFromSerializedObject leaves the
                                                // stream at the next record.
                                                int iGroupCount = reader.ReadInt32();

                                                for (int i = 0; i < iGroupCount; i++)
                                                {
                                                    // A fresh dictionary is needed for each group,
                                                    // because CreateGroupFromSerializedObject adds
                                                    // "layer" with Add, which throws on a key that
                                                    // already exists.
                                                    Dictionary<string, string> dicAttributesSky = new Dictionary<string, string>();
                                                    dicAttributesSky.Add("name", info.Title);
                                                    CreateGroupFromSerializedObject(reader, vecCamera, model, dicAttributesSky, string.Empty);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged both to log4net and to the on-screen log, with
                            // its stack trace.
                            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                            AppendToLog(ex.Message + Environment.NewLine + ex.StackTrace);
                        }
                    }
                }

                //PDF erstellen
                objWriter.Write(model, _strTempDirectory, true, true, true, 90, false, false, false);

                // The writer's file names are known only after Write. Conversion runs only if a
                // cloud or objects file exists; otherwise no PDF is written.
                if (File.Exists(objWriter.CloudFilename) || File.Exists(objWriter.ObjectsFilename))
                {
                    // The U3D output path that meshconv.exe is given.
                    string strU3D = Path.Combine(_strTempDirectory, "cloud.u3d");
                    // Four quoted paths in this order: objects, materials, cloud and the U3D
                    // output.
                    string strPdfArguments = @"""" + objWriter.ObjectsFilename + @""" """ + objWriter.MaterialsFilename + @""" """
                                    + objWriter.CloudFilename + @""" """ + strU3D + @"""";
                    // The tool is located at run time through ToolPath.
                    string strPdfExe = ToolPath.Find("meshconv.exe");
                    using (Process pdf = new Process())
                    {
                        pdf.StartInfo.FileName = strPdfExe;
                        pdf.StartInfo.Arguments = strPdfArguments;
                        pdf.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        pdf.StartInfo.CreateNoWindow = true;
                        pdf.StartInfo.UseShellExecute = false;
                        pdf.Start();
                        // WaitForExit blocks the worker until the conversion ends. Success is
                        // judged only by whether the U3D file exists below.
                        pdf.WaitForExit();
                    }

                    CoreTools.TestFileAccess(strU3D);
                    //PDF erstellen
                    if (File.Exists(strU3D))
                    {
                        var strOriginalPdf = string.Empty;
                        // An existing destination PDF is kept and becomes the base document that
                        // the new page is inserted into.
                        if (File.Exists(_settings.DestinationFile))
                        {
                            // The existing file is moved aside under the same name with extension
                            // "pdf.pdfex"; for example, report.pdf becomes report.pdf.pdfex.
                            strOriginalPdf = Path.ChangeExtension(_settings.DestinationFile, "pdf.pdfex");
                            try
                            {
                                // A leftover file from an earlier run is deleted first, because
                                // File.Move throws when the target already exists.
                                if (File.Exists(strOriginalPdf))
                                {
                                    File.Delete(strOriginalPdf);
                                }
                                File.Move(_settings.DestinationFile, strOriginalPdf);

                            }
                            catch (Exception)
                            {
                                if (Debugger.IsAttached)
                                    Debugger.Break();
                            }


                        }


                        // Opens the moved-aside PDF as the base document, or starts a new document
                        // when there was none.
                        using (var pdf = !string.IsNullOrEmpty(strOriginalPdf) ? new ThreeDeePdfWriter.U3DPdf(strOriginalPdf) : new ThreeDeePdfWriter.U3DPdf())
                        {
                            iTextSharp.text.Rectangle pageSize;
                            // The page rectangle starts as (12, 20, 284, 172). A subtext raises
                            // the bottom to 28, and without a subtitle the top rises by 8.
                            // Example: subtext and no subtitle give (12, 28, 284, 180).
                            if (string.IsNullOrEmpty(_settings.Subtext))
                                pageSize = new iTextSharp.text.Rectangle(12, 20, 284, 172);
                            else
                                pageSize = new iTextSharp.text.Rectangle(12, 28, 284, 172);

                            if (string.IsNullOrEmpty(_settings.Subtitle))
                                pageSize.Top = pageSize.Top + 8;

                            // The camera direction sets where the view looks. The target is the
                            // origin plus this direction, so the view starts at the origin and
                            // looks along the camera.
                            Vector3 vecDirection = new Vector3(Convert.ToSingle(AlvoZoNET.GetCameraDirectionX(0)),
                                Convert.ToSingle(AlvoZoNET.GetCameraDirectionY(0)),
                                Convert.ToSingle(AlvoZoNET.GetCameraDirectionZ(0)));
                            // 45 degrees in radians divided by a native factor; for example, a
                            // factor of 1 gives about 0.785.
                            float dFOV = Convert.ToSingle(45.0 * (Math.PI / 180) * (1.0 / (AlvoZoNET.GetFactor(45))));
                            Vector3 vecTarget = vecZero + vecDirection;
                            ThreeDeePdfWriter.BasePage page;

                            // A panorama export uses the panorama page, and any other export uses
                            // the city page with two extra 0.2 values. Both get the same view and
                            // background colour.
                            if (_settings.PanoramaId >= 0)
                            {
                                page = new ThreeDeePdfWriter.U3DPanoramaPage(strU3D, pageSize, dFOV, new ThreeDeePdfWriter.Vector(vecZero.X, vecZero.Y, vecZero.Z), new ThreeDeePdfWriter.Vector(vecTarget.X, vecTarget.Y, vecTarget.Z), new iTextSharp.text.BaseColor(_settings.BackgroundColor.R, _settings.BackgroundColor.G, _settings.BackgroundColor.B));
                            }
                            else
                            {
                                page = new ThreeDeePdfWriter.U3DCityPage(strU3D, pageSize, dFOV, new ThreeDeePdfWriter.Vector(vecZero.X, vecZero.Y, vecZero.Z), new ThreeDeePdfWriter.Vector(vecTarget.X, vecTarget.Y, vecTarget.Z), 0.2f, 0.2f, new iTextSharp.text.BaseColor(_settings.BackgroundColor.R, _settings.BackgroundColor.G, _settings.BackgroundColor.B));
                            }

                            // Arial is loaded with the Identity-H encoding and embedded, so titles
                            // can hold any character the font covers.
                            var fontTitle = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(@"c:\Windows\Fonts\arial.ttf", "Identity-H", true));
                            fontTitle.Color = iTextSharp.text.BaseColor.Black;

                            // Each text is added only when it is non-empty, at its own position
                            // and size.
                            if (!string.IsNullOrEmpty(_settings.Title))
                            {
                                page.AddText(_settings.Title, 12, 186, 30, fontTitle);
                            }

                            if (!string.IsNullOrEmpty(_settings.Subtitle))
                            {
                                page.AddText(_settings.Subtitle, 12, 177, 18, fontTitle);
                            }

                            if (!string.IsNullOrEmpty(_settings.Subtext))
                            {
                                page.AddText(_settings.Subtext, 12, 20, 18, fontTitle);
                            }

                            // An optional logo is scaled to fit and placed at the top right of the
                            // page.
                            if (!string.IsNullOrEmpty(_settings.LogoPath))
                            {
                                int imageWidth;
                                int imageHeight;
                                float imgWidth;
                                float imgHeight;
                                using (var image = Image.FromFile(_settings.LogoPath))
                                {
                                    imageWidth = image.Width;
                                    imageHeight = image.Height;

                                    // Pixel size becomes length at 96 pixels per inch and 25.4
                                    // units per inch; for example, 192 px gives 2 inches, or 50.8.
                                    imgWidth = (((float) imageWidth / 96) * 2.54f) * 10;
                                    imgHeight = (((float) imageHeight / 96) * 2.54f) * 10;

                                    // Shrinks the logo, keeping its aspect ratio, until it fits
                                    // within half the page width and half the page height; width
                                    // is fitted first. Example with half width 136: a 1000 × 500
                                    // px logo goes from 264.6 × 132.3 to 136 × 68.0.
                                    while (imgWidth > (page.Pagesize.Width/2) || imgHeight > (page.Pagesize.Height/2))
                                    {
                                        //in Breite anpassen
                                        if (imgWidth > (page.Pagesize.Width/2))
                                        {
                                            float dFactor = (page.Pagesize.Width/2)/imgWidth;
                                            imgWidth = (page.Pagesize.Width/2);
                                            imgHeight *= dFactor;
                                        }
                                        else if (imgHeight > (page.Pagesize.Height/2))
                                        {
                                            //in Höhe anpassen
                                            float dFactor = (page.Pagesize.Height/2)/imgHeight;
                                            imgHeight = (page.Pagesize.Height/2);
                                            imgWidth *= dFactor;
                                        }
                                    }
                                }

                                // The logo's top-right corner sits 12 in from the right edge and
                                // 14 down from the top.
                                page.AddLogo(_settings.LogoPath,
                                    new iTextSharp.text.Rectangle(page.Pagesize.Right - 12 - imgWidth,
                                        page.Pagesize.Top - 14 - imgHeight, 
                                        page.Pagesize.Right - 12,
                                        page.Pagesize.Top - 14));
                            }

                            // A strip 14 high across the bottom of the page holds the grey box and
                            // the small logo.
                            var line = new iTextSharp.text.Rectangle(page.Pagesize.Left, page.Pagesize.Bottom, page.Pagesize.Right, page.Pagesize.Bottom + 14);
                            // The embedded logo is copied to a temp file because AddLogo takes a
                            // file path.
                            using (var stream = Resources.ResourceManager.GetBinaryResourceStream("powered_by_logo-1.png"))
                            {
                                using (var streamDestination = new FileStream(Path.Combine(_strTempDirectory, "powered_by_logo-1.png"), FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    CoreTools.CopyStream(stream, streamDestination);
                                }
                            }

                            page.AddBox(line, 192, 192, 192);
                            // The small logo fills the rightmost 20 of the strip, kept 1 from the
                            // right edge and 5 below the strip's top.
                            page.AddLogo(Path.Combine(_strTempDirectory, "powered_by_logo-1.png"), new iTextSharp.text.Rectangle(page.Pagesize.Right - 20, line.Bottom, line.Right - 1, line.Top - 5),
                                "bottomcenter");

                            // Pages made without a valid license get a short hint text.
                            if (!Program.LicenseClient.CheckLicenseStatus(false))
                            {
                                page.AddText(Properties.Resources.strUnlicensedPdfHint, 6, 5, 12, fontTitle);
                            }

                            // In an existing PDF the page goes in at InsertPosition − 1; for
                            // example, 3 becomes 2. A new document gets it at 0.
                            pdf.AddU3DPage(page, !string.IsNullOrEmpty(strOriginalPdf) ? _settings.InsertPosition - 1 : 0);
                            // Title, author and the other metadata are set only for a new
                            // document.
                            if (string.IsNullOrEmpty(strOriginalPdf))
                                pdf.AddMetaInformation(_settings.PdfTitle, _settings.PdfAuthor, "AlvoZo", _settings.PdfSubject, _settings.PdfKeywords);

                            // The result is written to DestinationFile, which holds the merged
                            // document when a base PDF was used.
                            pdf.Close(_settings.DestinationFile);
                        }
                    }
                }
                // Runs before the finally block deletes the temp folder.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // A ThreadAbortException from cancelling is also logged here. The runtime raises
                // it again at the end of the catch, and the finally block still runs.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                AppendToLog(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                try
                {
                    // The temp folder is removed after success, failure or abort alike; a failed
                    // delete is left for OnFormClosing to try again.
                    if (Directory.Exists(_strTempDirectory))
                    {
                        Directory.Delete(_strTempDirectory, true);
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }

                // Queued onto the UI thread; the worker does not wait for it.
                OnProcessFinished();

                // Also cleared here on the worker, so OnFormClosing sees null even before the
                // queued OnProcessFinished has run.
                _threadWorker = null;
            }
        }
        #endregion Methoden














        #region Dispose
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfExportProgressForm));
            _memoLog = new DevExpress.XtraEditors.MemoEdit();
            _btnClose = new DevExpress.XtraEditors.SimpleButton();
            _pbExport = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            _btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(_memoLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pbExport.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _memoLog
            // 
            resources.ApplyResources(this._memoLog, "_memoLog");
            this._memoLog.Name = "_memoLog";
            this._memoLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // _btnClose
            // 
            resources.ApplyResources(this._btnClose, "_btnClose");
            this._btnClose.Name = "_btnClose";
            this._hlpProvider.SetShowHelp(this._btnClose, ((bool)(resources.GetObject("_btnClose.ShowHelp"))));
            this._btnClose.Click += new System.EventHandler(this.OnCloseBtnClick);
            // 
            // _pbExport
            // 
            resources.ApplyResources(this._pbExport, "_pbExport");
            this._pbExport.Name = "_pbExport";
            this._hlpProvider.SetShowHelp(this._pbExport, ((bool)(resources.GetObject("_pbExport.ShowHelp"))));
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._hlpProvider.SetShowHelp(this._btnCancel, ((bool)(resources.GetObject("_btnCancel.ShowHelp"))));
            this._btnCancel.Click += new System.EventHandler(this.OnCancelBtnClick);
            // 
            // PdfExportProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._pbExport);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._memoLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "PdfExportProgressForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Controls.SetChildIndex(this._memoLog, 0);
            this.Controls.SetChildIndex(this._btnClose, 0);
            this.Controls.SetChildIndex(this._pbExport, 0);
            this.Controls.SetChildIndex(this._btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbExport.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Felder
        /// <summary>
        /// Packed structs that mirror the vertex records in the serialized files. Pack = 1 with
        /// sequential layout keeps the fields at the file's byte offsets, and SizeInBytes is how
        /// many bytes ReadFeatures reads per vertex. Vertex is three floats, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Vertex
        {
            public Vector3 Position;
            public const int SizeInBytes = 12;
        }

        /// <summary>
        /// Position plus normal, two 12-byte vectors, 24 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NormalVertex
        {
            public Vector3 Position;
            public Vector3 Normal;
            public const int SizeInBytes = 24;
        }

        /// <summary>
        /// A 12-byte position followed by four colour bytes, 16 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ColoredVertex//0x10 bytes
        {
            public Vector3 Position;//0xC bytes
            /// <summary>
            /// The colour bytes are stored blue first. ReadFeatures uses R, G and B by name, so
            /// this order matters only for matching the file.
            /// </summary>
            public byte B;
            public byte G;
            public byte R;
            public byte A;
            public const int SizeInBytes = 16;
        }

        /// <summary>
        /// Position, normal and four colour bytes: 12 + 12 + 4 = 28 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NormalColoredVertex//0x1C bytes
        {
            public Vector3 Position;//0xC bytes
            public Vector3 Normal;
            public byte B;
            public byte G;
            public byte R;
            public byte A;
            public const int SizeInBytes = 28;
        }

        /// <summary>
        /// A 12-byte position plus two floats of texture coordinate: 20 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TexturedVertex//0x14 bytes
        {
            public Vector3 Position;
            public Vector2 TexCoord;
            public const int SizeInBytes = 20;
        }

        /// <summary>
        /// Position, normal and texture coordinate: 12 + 12 + 8 = 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NormalTexturedVertex//0x20 bytes
        {
            public Vector3 Position;
            public Vector3 Normal;
            public Vector2 TexCoord;
            public const int SizeInBytes = 32;
        }
        #endregion Felder





    }
}
