/*
 * Builds a textured triangle model from a binary geometry file. Every coordinate is scaled by a
 * unit code that comes from a native library, and the source axes are remapped to the model's
 * axes. Read walks the file group by group and hands each group's surfaces to ProcessSurface and
 * its polylines to ProcessLine. Both append vertices and faces to the group and widen the model's
 * bounding box. ProcessSurface cleans each polygon's rings and tessellates them with a shared
 * Triangulator, whose callback interpolates texture coordinates for the vertices it creates; the
 * per-surface lists that callback reads must be reset before each tessellation.
 */
namespace AlvoZo.Importer.Skp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Text;

    using global::Shared.Core;
    using global::Shared.Core.Common;
    using global::Shared.Geo.Common;

    using SlimMath;

    using ThreeDeePdfWriter.Tmp3D.Data;

    using VertexPositionNormalTexture = SlimMath.VertexPositionNormalTexture;

    internal class SketchUpReader : IDisposable
    {
        /// <summary>
        /// The native entry points use the cdecl convention, so these declarations must say so or
        /// the stack is left unbalanced after each call.
        /// </summary>
        [DllImport("SkpReader.dll", EntryPoint = "Read", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Read(string strFile, string strTempPath, string strSkpLibraryPath, string strBinPath, int bReadLines);

        /// <summary>
        /// Returns a unit code for the given file. Read maps codes 0 to 4 to scale factors and
        /// leaves any other code at factor 1.
        /// </summary>
        [DllImport("SkpReader.dll", EntryPoint = "GetUnitInfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetUnitInfo(string strFile);

        /// <summary>
        /// Called from Dispose once reading is finished.
        /// </summary>
        [DllImport("SkpReader.dll", EntryPoint = "CleanUp", CallingConvention = CallingConvention.Cdecl)]
        private static extern void CleanUp();

        /// <summary>
        /// Raised by Read with the display name of the file's unit, but only when the unit code is
        /// one of the five known codes.
        /// </summary>
        public event EventHandler<EventArgs<string>> ImportMessage;

        /// <summary>
        /// Texture coordinates of the vertices the triangulator creates for the current surface,
        /// appended by AddTextureCoodinatesCallback in creation order. Read creates this list and
        /// ProcessSurface clears it before each polygon.
        /// </summary>
        private IList<Vector2> _listNewTextureCoords;

        /// <summary>
        /// Input vertices of the current surface, in the order they were fed to the triangulator. A
        /// triangulator index below this list's count finds its texture coordinate here.
        /// </summary>
        private IList<VertexPositionNormalTexture> _listCurrentTriangulatedVertices;

        /// <summary>
        /// Created on the first surface and reused for all later ones, so its callback is attached
        /// only once.
        /// </summary>
        private Triangulator _tri;

        /// <summary>
        /// Directory that texture file names read from the file are combined with.
        /// </summary>
        private readonly string _strTempDirectory;

        /// <summary>
        /// Model being built by the current Read call. ProcessLine and ProcessSurface add materials
        /// to it and grow its Minimum and Maximum.
        /// </summary>
        private TexturedModel _model;

        /// <summary>
        /// Only stores the directory; nothing is read until Read is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SketchUpReader(string strTempDirectory)
        {
            _strTempDirectory = strTempDirectory;
        }

        /// <summary>
        /// Gets the unit code from the original file, then parses the geometry file strFilename
        /// into a new model. HandleProcessCorruptedStateExceptions lets the catch below see an
        /// access violation raised inside the native lookup, instead of the process ending. The
        /// file holds a group count and then, for each group, an attribute block, a surface count
        /// with its surfaces, and a line count with its lines. These are read strictly in that
        /// order because no record states its own length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions]
        internal TexturedModel Read(string strFilename, string strOriginalFilename)
        {
            _model = new TexturedModel();

            // Stays -1 if the native call faults; -1 matches no case, so the factor stays 1.
            var unitInfo = -1;

            try
            {
                unitInfo = GetUnitInfo(strOriginalFilename);
            }
            catch (AccessViolationException)
            {
            }

            // Multiplier applied to every coordinate. For code 0 a value of 10 becomes 10 × 0.0254
            // = 0.254.
            var fFactor = 1.0f;

            switch (unitInfo)
            {
                case 0:
                    // The null check avoids invoking an event that has no subscribers.
                    if (ImportMessage != null)
                        ImportMessage(this, new EventArgs<string>("inch"));
                    fFactor = 0.0254f;
                    break;
                case 1:
                    if (ImportMessage != null)
                        ImportMessage(this, new EventArgs<string>("Fuß"));
                    fFactor = 0.3048f;
                    break;
                case 2:
                    if (ImportMessage != null)
                        ImportMessage(this, new EventArgs<string>("Millimeter"));
                    fFactor = 0.001f;
                    break;
                case 3:
                    if (ImportMessage != null)
                        ImportMessage(this, new EventArgs<string>("Centimeter"));
                    fFactor = 0.01f;
                    break;
                case 4:
                    if (ImportMessage != null)
                        ImportMessage(this, new EventArgs<string>("Meter"));
                    fFactor = 1.0f;
                    break;
            }

            CoreTools.TestFileAccess(strFilename, false);

            // FileShare.Read lets other readers open the file meanwhile; the reader and stream
            // close when the block ends, even on an exception.
            using (var reader = new BinaryReader(new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                // A count of zero or less skips the loop and leaves the model without groups.
                int iGroupCount = reader.ReadInt32();

                // Must exist before the first ProcessSurface call, which clears it.
                _listNewTextureCoords = new List<Vector2>();

                for (int iGroup = 0; iGroup < iGroupCount; iGroup++)
                {
                    Dictionary<string, string> dictProperties = GetAttributes(reader);

                    // The group index is its position in the file, so indices keep their file
                    // positions even after empty groups are dropped below.
                    var group = new Group(iGroup, dictProperties);
                    _model.Groups.Add(group);

                    // Surfaces precede lines within each group; swapping these two loops would
                    // misread the stream.
                    int iSurfaceCount = reader.ReadInt32();
                    for (int iSurface = 0; iSurface < iSurfaceCount; iSurface++)
                    {
                        ProcessSurface(group, reader, fFactor);
                    }

                    int iLineCount = reader.ReadInt32();
                    for (int iLine = 0; iLine < iLineCount; iLine++)
                    {
                        ProcessLine(group, reader, fFactor);
                    }
                }
            }

            {
                // Drops groups that received no vertices, such as groups whose surfaces all failed
                // inspection or whose lines had fewer than two points. The index advances only
                // when nothing was removed, so the element shifted into this slot is checked as
                // well.
                int iGroup = 0;
                while (iGroup < _model.Groups.Count)
                {
                    if (_model.Groups[iGroup].Vertices.Count == 0)
                        _model.Groups.RemoveAt(iGroup);
                    else
                        ++iGroup;
                }
            }

            return _model;
        }

        /// <summary>
        /// Reads a count followed by that many key/value pairs. Each string is stored as an Int32
        /// byte length followed by one byte per character. When a key repeats, the first value is
        /// kept and later ones are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, string> GetAttributes(BinaryReader reader)
        {
            var dict = new Dictionary<string, string>();
            int count = reader.ReadInt32();

            StringBuilder builder = new StringBuilder();

            for (int iAttribute = 0; iAttribute < count; iAttribute++)
            {
                // Clears the previous pair's value from the builder before the key is built.
                builder.Remove(0, builder.Length);

                int charCountKey = reader.ReadInt32();

                var arrayCharKey = reader.ReadBytes(charCountKey);

                // Each byte becomes the char with the same code (0 to 255); no multi-byte encoding
                // is decoded.
                for (int jChar = 0; jChar < arrayCharKey.Length; jChar++)
                    builder.Append(Convert.ToChar(arrayCharKey[jChar]));

                string strKey = builder.ToString();

                // A fresh builder for the value; the next pass's Remove empties it before the next
                // key.
                builder = new StringBuilder();

                charCountKey = reader.ReadInt32();
                arrayCharKey = reader.ReadBytes(charCountKey);

                for (int jChar = 0; jChar < arrayCharKey.Length; jChar++)
                    builder.Append(Convert.ToChar(arrayCharKey[jChar], CultureInfo.CurrentUICulture));

                string strValue = builder.ToString();

                string existingValue;

                bool exist = dict.TryGetValue(strKey, out existingValue);
                if (exist)
                {
                    if (existingValue != strValue)
                    {
                    }
                }
                else
                {
                    dict.Add(strKey, strValue);
                }
            }

            return dict;
        }

        /// <summary>
        /// Pauses in the debugger when one is attached and otherwise does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTextureError(object o)
        {
            if (Debugger.IsAttached)
                Debugger.Break();
        }

        /// <summary>
        /// Reads one polyline: a point count, then x, y and z doubles per point, then a colour
        /// text. Each segment between consecutive points becomes two crossing, double-sided ribbons
        /// 0.1 model units wide, so a line still renders as triangles. A line with fewer than two
        /// points consumes its bytes but adds no geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessLine(Group group, BinaryReader reader, float fFactor)
        {
            try
            {
                var lines = new List<Vector3>();

                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    var x = Convert.ToSingle(reader.ReadDouble()) * fFactor;
                    var y = Convert.ToSingle(reader.ReadDouble()) * fFactor;
                    var z = Convert.ToSingle(reader.ReadDouble()) * fFactor;

                    // Source x is negated and y and z are swapped; at factor 1, (1, 2, 3) becomes
                    // (-1, 3, 2).
                    var pos = new Vector3(-Convert.ToSingle(x), Convert.ToSingle(z), Convert.ToSingle(y));

                    lines.Add(pos);

                    // Bounds use the line's centre points only; the half-width ribbon offsets are
                    // not included.
                    _model.Minimum = Vector3.Min(_model.Minimum, pos);
                    _model.Maximum = Vector3.Max(_model.Maximum, pos);
                }

                byte R = 0;
                byte G = 0;
                byte B = 0;
                Material material = null;

                var iTextLength = reader.ReadInt32();

                // A zero length reads no text and leaves the colour black.
                if (iTextLength > 0)
                {
                    var arrayChar = reader.ReadBytes(iTextLength);

                    // The hex pairs at characters 2–3, 4–5 and 6–7 become R, G and B. For the text
                    // 0x1A2B3C this gives R = 26, G = 43, B = 60. A text shorter than 8 bytes
                    // throws on the index and falls back to black.
                    try
                    {
                        var strHex = Convert.ToChar(arrayChar[2]).ToString() + Convert.ToChar(arrayChar[3]).ToString();
                        R = HexToDec(strHex);

                        strHex = Convert.ToChar(arrayChar[4]).ToString() + Convert.ToChar(arrayChar[5]).ToString();
                        G = HexToDec(strHex);

                        strHex = Convert.ToChar(arrayChar[6]).ToString() + Convert.ToChar(arrayChar[7]).ToString();
                        B = HexToDec(strHex);
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();

                        R = 0;
                        G = 0;
                        B = 0;
                    }
                }

                // The channels are passed in the order B, G, R, with alpha 255.
                material = _model.Materials.GetMaterial(B, G, R, 255, string.Empty, 1, 100, false);

                // Ribbon width; each ribbon edge lies half of it away from the line.
                float fThrickness = 0.1f;

                // Each segment runs from the previous point to the current one, so the first point
                // only sets last.
                var last = Vector3.Zero;
                for (int j = 0; j < count; j++)
                {
                    if (j > 0)
                    {
                        // Points from the current point back to the previous one; only its axis
                        // matters for the ribbons.
                        var forward = last - lines[j];

                        forward.Normalize();

                        Vector3 nearAxis;

                        // A reference axis nearly parallel to forward would give a near-zero cross
                        // product. So X replaces Z when forward lies within about 11 degrees of
                        // the Z axis.
                        if (Math.Abs(forward.Z) > 0.98)
                        {
                            nearAxis = new Vector3(1, 0, 0);
                        }
                        else
                        {
                            nearAxis = new Vector3(0, 0, 1);
                        }

                        var right = Vector3.Cross(forward, nearAxis);

                        right.Normalize();

                        // up is perpendicular to both forward and right, giving three orthogonal
                        // axes for the offsets.
                        var up = Vector3.Cross(forward, right);
                        up.Normalize();

                        // Sixteen placeholder vertices are added and then filled by index: four
                        // per side, two sides per ribbon.
                        var iVertexIndex = group.Vertices.Count;
                        for (int n = 0; n < 16; n++)
                            group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(Vector3.Zero, Vector3.Zero, Vector2.Zero));

                        // The first ribbon lies in the plane of forward and right; vertices 0–3
                        // form its side with normal up.
                        group.Vertices[iVertexIndex].Position = last - right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex].Normal = up;

                        group.Vertices[iVertexIndex + 1].Position = lines[j] - right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 1].Normal = up;

                        group.Vertices[iVertexIndex + 2].Position = lines[j] + right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 2].Normal = up;

                        group.Vertices[iVertexIndex + 3].Position = last + right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 3].Normal = up;

                        // Each quad becomes two triangles, 0-1-2 and 2-3-0.
                        var face = new Face();
                        face.Index1 = iVertexIndex;
                        face.Index2 = iVertexIndex + 1;
                        face.Index3 = iVertexIndex + 2;
                        face.Material = material;

                        group.Faces.Add(face);

                        face = new Face();
                        face.Index1 = iVertexIndex + 2;
                        face.Index2 = iVertexIndex + 3;
                        face.Index3 = iVertexIndex;
                        face.Material = material;

                        group.Faces.Add(face);

                        // The second ribbon lies in the plane of forward and up, with normal
                        // right.
                        group.Vertices[iVertexIndex + 4].Position = last - up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 4].Normal = right;

                        group.Vertices[iVertexIndex + 5].Position = lines[j] - up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 5].Normal = right;

                        group.Vertices[iVertexIndex + 6].Position = lines[j] + up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 6].Normal = right;

                        group.Vertices[iVertexIndex + 7].Position = last + up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 7].Normal = right;

                        face = new Face();
                        face.Index1 = iVertexIndex + 4;
                        face.Index2 = iVertexIndex + 5;
                        face.Index3 = iVertexIndex + 6;
                        face.Material = material;

                        group.Faces.Add(face);

                        face = new Face();
                        face.Index1 = iVertexIndex + 6;
                        face.Index2 = iVertexIndex + 7;
                        face.Index3 = iVertexIndex + 4;
                        face.Material = material;

                        group.Faces.Add(face);

                        // Same positions as vertices 0–3 but with the opposite normal. The
                        // triangles below list them in reverse order to match that flipped normal.
                        group.Vertices[iVertexIndex + 8].Position = last - right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 8].Normal = -up;

                        group.Vertices[iVertexIndex + 9].Position = lines[j] - right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 9].Normal = -up;

                        group.Vertices[iVertexIndex + 10].Position = lines[j] + right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 10].Normal = -up;

                        group.Vertices[iVertexIndex + 11].Position = last + right * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 11].Normal = -up;

                        face = new Face();
                        face.Index1 = iVertexIndex + 10;
                        face.Index2 = iVertexIndex + 9;
                        face.Index3 = iVertexIndex + 8;
                        face.Material = material;

                        group.Faces.Add(face);

                        face = new Face();
                        face.Index1 = iVertexIndex + 8;
                        face.Index2 = iVertexIndex + 11;
                        face.Index3 = iVertexIndex + 10;
                        face.Material = material;

                        group.Faces.Add(face);

                        // Back side of the second ribbon, again wound in reverse to match its
                        // flipped normal.
                        group.Vertices[iVertexIndex + 12].Position = last - up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 12].Normal = -right;

                        group.Vertices[iVertexIndex + 13].Position = lines[j] - up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 13].Normal = -right;

                        group.Vertices[iVertexIndex + 14].Position = lines[j] + up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 14].Normal = -right;

                        group.Vertices[iVertexIndex + 15].Position = last + up * (fThrickness / 2.0f);
                        group.Vertices[iVertexIndex + 15].Normal = -right;

                        face = new Face();
                        face.Index1 = iVertexIndex + 14;
                        face.Index2 = iVertexIndex + 13;
                        face.Index3 = iVertexIndex + 12;
                        face.Material = material;

                        group.Faces.Add(face);

                        face = new Face();
                        face.Index1 = iVertexIndex + 12;
                        face.Index2 = iVertexIndex + 15;
                        face.Index3 = iVertexIndex + 14;
                        face.Material = material;

                        group.Faces.Add(face);
                    }

                    // Also set for j = 0, so the first segment starts at the first point.
                    last = lines[j];
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Reads one polygon with optional holes plus its material, cleans the rings, tessellates
        /// them and appends the triangles to the group. The record holds a side flag, a type value,
        /// the rings' points, a material kind with a transparency, and material data whose layout
        /// depends on the kind. All of it is read before the surface can be dropped, so the stream
        /// stays aligned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSurface(Group group, BinaryReader reader, float fFactor)
        {
            try
            {
                IList<List<VertexPositionNormalTexture>> rings = new List<List<VertexPositionNormalTexture>>();

                // A value of 2 reverses every ring further down.
                int sideFacing = reader.ReadInt32();
                int type = reader.ReadInt32();

                // The first ring is taken as the outer boundary and any later rings as holes.
                int loopCount = reader.ReadInt32();
                for (int loop = 0; loop < loopCount; loop++)
                {
                    List<VertexPositionNormalTexture> ring = new List<VertexPositionNormalTexture>();

                    int pointCount = reader.ReadInt32();
                    for (int point = 0; point < pointCount; point++)
                    {
                        float px = Convert.ToSingle(reader.ReadDouble()) * fFactor;
                        float py = Convert.ToSingle(reader.ReadDouble()) * fFactor;
                        float pz = Convert.ToSingle(reader.ReadDouble()) * fFactor;

                        Vector3 pos = new Vector3(-Convert.ToSingle(px), Convert.ToSingle(pz), Convert.ToSingle(py));

                        VertexPositionNormalTexture vertex = new VertexPositionNormalTexture(pos, Vector3.Zero, Vector2.Zero);

                        ring.Add(vertex);
                    }

                    // Repeats the first point at the end so every ring starts out closed; a ring
                    // with no points throws here on ring[0].
                    VertexPositionNormalTexture front = ring[0];
                    ring.Add(front);

                    rings.Add(ring);
                }

                Material material = null;

                int iMaterialKind = reader.ReadInt32();
                double transparency = reader.ReadDouble();

                // Kind 1 is a flat colour and kind 2 a texture with coordinates. Any other kind
                // reads nothing more and leaves the material null, so its faces get the default
                // grey.
                switch (iMaterialKind)
                {
                    case 1:
                        {
                            var textLength = reader.ReadInt32();
                            byte R;
                            byte G;
                            byte B;
                            // A shorter text is still consumed so the next record starts in the
                            // right place, and no material is set.
                            if (textLength >= 8)
                            {
                                var arrayChar = reader.ReadBytes(textLength);

                                try
                                {
                                    // The variable names differ from ProcessLine, but GetMaterial
                                    // still receives the pairs at characters 6–7, 4–5 and 2–3, in
                                    // that order. Here the file's transparency takes the place of
                                    // the 255 used for lines.
                                    var strHex = Convert.ToChar(arrayChar[2]).ToString() + Convert.ToChar(arrayChar[3]).ToString();

                                    G = HexToDec(strHex);

                                    strHex = Convert.ToChar(arrayChar[4]).ToString() + Convert.ToChar(arrayChar[5]).ToString();
                                    R = HexToDec(strHex);

                                    strHex = Convert.ToChar(arrayChar[6]).ToString() + Convert.ToChar(arrayChar[7]).ToString();
                                    B = HexToDec(strHex);
                                }
                                catch (Exception)
                                {
                                    if (Debugger.IsAttached)
                                        Debugger.Break();

                                    R = 0;
                                    G = 0;
                                    B = 0;
                                }

                                material = _model.Materials.GetMaterial(B, R, G, Convert.ToSingle(transparency), string.Empty, 1, 100, false);
                            }
                            else
                            {
                                if (textLength > 0)
                                    reader.ReadBytes(textLength);
                            }
                        }

                        break;

                    case 2:
                        {
                            var textLength = reader.ReadInt32();
                            var resultText = new StringBuilder();
                            {
                                int charIndex = 0;
                                int count = 0;
                                // Collects textLength characters, one per byte; the inner loop
                                // stops once enough have been appended.
                                while (charIndex < textLength)
                                {
                                    byte[] arrayChar = reader.ReadBytes(textLength);
                                    for (int jChar = 0; jChar < arrayChar.Length;)
                                    {
                                        if (charIndex >= textLength)
                                            break;

                                        resultText.Append(Convert.ToChar(arrayChar[jChar]));
                                        jChar++;
                                        charIndex++;
                                    }

                                    count++;
                                }
                            }

                            var texture = string.Empty;

                            // An empty name leaves the texture string empty rather than pointing
                            // at the temporary directory itself.
                            if (resultText.Length > 0)
                                texture = Path.Combine(_strTempDirectory, resultText.ToString());

                            material = _model.Materials.GetMaterial(0, 0, 0, Convert.ToSingle(transparency), texture, 1, 100, false);

                            // Outer-ring coordinates are assigned to its vertices by position, so
                            // more coordinates than the ring has points would throw on the index.
                            // Only u and v are kept, and v is negated: v = 0.25 is stored as
                            // -0.25.
                            var texCoordCount = reader.ReadInt32();

                            for (int i = 0; i < texCoordCount; i++)
                            {
                                var u = Convert.ToSingle(reader.ReadDouble());
                                var v = Convert.ToSingle(reader.ReadDouble());
                                var w = Convert.ToSingle(reader.ReadDouble());

                                var vertex = rings[0][i];

                                vertex.Texture = new Vector2(u, -1 * v);
                                rings[0][i] = vertex;
                            }

                            // The closing copy at the ring's end takes the first vertex's
                            // coordinates so both ends agree.
                            var front = rings[0][rings[0].Count - 1];
                            front.Texture = rings[0][0].Texture;
                            rings[0][rings[0].Count - 1] = front;

                            // Hole records are matched to the rings after the outer one, in order.
                            // ringIndex advances only for records that carried coordinates.
                            int ringIndex = 1;

                            var holeCount = reader.ReadInt32();

                            for (int i = 0; i < holeCount; i++)
                            {
                                texCoordCount = reader.ReadInt32();
                                if (texCoordCount > 0)
                                {
                                    for (int j = 0; j < texCoordCount; j++)
                                    {
                                        double u = reader.ReadDouble();
                                        double v = reader.ReadDouble();
                                        double w = reader.ReadDouble();

                                        var vertex = rings[ringIndex][j];

                                        rings[ringIndex][j] = new VertexPositionNormalTexture(vertex.Position, vertex.Normal, new Vector2(Convert.ToSingle(u), -1 * Convert.ToSingle(v)));
                                    }

                                    front = rings[ringIndex][rings[ringIndex].Count - 1];
                                    front.Texture = rings[ringIndex][0].Texture;

                                    rings[ringIndex][rings[ringIndex].Count - 1] = front;
                                    ringIndex++;
                                }
                            }
                        }

                        break;
                }

                // Reverses the winding of every ring for surfaces whose side flag is 2.
                if (sideFacing == 2)
                {
                    foreach (List<VertexPositionNormalTexture> ring in rings)
                    {
                        ring.Reverse();
                    }
                }

                // inspect and clean rings
                var bInspected = InspectAndCleanSurface(rings);

                // A surface whose outer ring is open or has fewer than three points is skipped
                // here, after all of its bytes have been read.
                if (!bInspected)
                    return;

                try
                {
                    if (_tri == null)
                    {
                        _tri = new Triangulator();
                        _tri.AddTextureCoodinatesCallback += AddTextureCoodinatesCallback;
                    }

                    // Both lists are reset here because the callback reads them while
                    // tessellating. Entries left over from the previous surface would give wrong
                    // texture coordinates.
                    _listCurrentTriangulatedVertices = new List<VertexPositionNormalTexture>();
                    _listNewTextureCoords.Clear();

                    _tri.BeginPolygon();

                    for (int i = 0; i < rings.Count; i++)
                    {
                        _tri.BeginContour();

                        for (int j = 0; j < rings[i].Count; j++)
                        {
                            var vertex = rings[i][j];

                            // A last vertex equal to the first is the closing copy and is not fed
                            // again. This keeps this list and the triangulator's inputs in step.
                            if (j == rings[i].Count - 1 && vertex == rings[i][0])
                                break;

                            _tri.AddVertex(Convert.ToDouble(vertex.Position.X), Convert.ToDouble(vertex.Position.Y), Convert.ToDouble(vertex.Position.Z));

                            _listCurrentTriangulatedVertices.Add(vertex);
                        }

                        _tri.EndContour();
                    }

                    // Under the odd winding rule, a region inside both the outer ring and a hole
                    // is outside the fill, so holes stay empty.
                    _tri.EndPolygon(WindingRule.GLU_TESS_WINDING_ODD);

                    // calculate normals
                    var normals = CalculateNormals(_tri.Vertices, _tri.Indices);

                    // Triangulator indices start at 0 for each polygon, so they are shifted by the
                    // number of vertices the group already holds.
                    int offset = group.Vertices.Count;

                    for (int i = 0; i < _tri.Indices.Length / 3; i++)
                    {
                        Face face = new Face();
                        face.Index1 = _tri.Indices[3 * i] + offset;
                        face.Index2 = _tri.Indices[3 * i + 1] + offset;
                        face.Index3 = _tri.Indices[3 * i + 2] + offset;

                        // Surfaces without a material fall back to a grey at full opacity.
                        if (material != null)
                            face.Material = material;
                        else
                            face.Material = _model.Materials.GetMaterial(163, 163, 144, 1f, string.Empty, 1, 100, false);

                        group.Faces.Add(face);
                    }

                    // Vertices.Count minus the generated ones is the count of vertices that were
                    // fed in. Output vertices below this value take texture coordinates from the
                    // input list in order; the rest take the callback's coordinates in order. For
                    // example, with 10 output vertices of which 2 were generated, vertices 0–7 use
                    // the input list and vertex 9 uses the second callback coordinate.
                    int generatedVertices = _tri.Vertices.Count - _tri.GetGeneratedVertexCount();

                    for (int i = 0; i < _tri.Vertices.Count; i++)
                    {
                        var pos = new Vector3(Convert.ToSingle(_tri.Vertices[i].X), Convert.ToSingle(_tri.Vertices[i].Y), Convert.ToSingle(_tri.Vertices[i].Z));
                        Vector2 uv;

                        if (i < generatedVertices)
                        {
                            uv = _listCurrentTriangulatedVertices[i].Texture;
                        }
                        else
                        {
                            var newVertexIndex = i - generatedVertices;

                            // A generated vertex with no recorded coordinate gets (0, 0).
                            if (newVertexIndex < _listNewTextureCoords.Count)
                                uv = _listNewTextureCoords[newVertexIndex];
                            else
                                uv = Vector2.Zero;
                        }

                        _model.Minimum = Vector3.Min(_model.Minimum, pos);
                        _model.Maximum = Vector3.Max(_model.Maximum, pos);

                        group.Vertices.Add(new ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture(pos, normals[i], uv));
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Blends the texture coordinates of the four vertices a new triangulator vertex is built
        /// from, using their weights, and appends the result. An index at or beyond the input count
        /// refers to an earlier generated vertex, found at index minus that count. For weights 0.5,
        /// 0.5, 0, 0 over (0, 0) and (1, 1), the result is (0.5, 0.5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTextureCoodinatesCallback(int[] index, float[] weight, int newIndex)
        {
            var p = new Vector2(0f);

            for (int i = 0; i < 4; i++)
            {
                Vector2 uv;

                var iIndex = index[i];

                if (iIndex >= _listCurrentTriangulatedVertices.Count)
                {
                    uv = _listNewTextureCoords[iIndex - _listCurrentTriangulatedVertices.Count];
                }
                else
                {
                    uv = _listCurrentTriangulatedVertices[iIndex].Texture;
                }

                p.X += weight[i] * uv.X;
                p.Y += weight[i] * uv.Y;
            }

            _listNewTextureCoords.Add(p);
        }

        /// <summary>
        /// Sums the face normals of every triangle touching each vertex, scanning all triangles per
        /// vertex. Where a sum is zero it falls back on a neighbouring normal. Finally it sets
        /// every entry to the normalized sum of all of them, so the whole surface shares one
        /// normal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Vector3> CalculateNormals(IList<Vector3d> listVertices, int[] arrIndices)
        {
            IList<Vector3> listNormals = new Vector3[listVertices.Count];
            var bAllZero = false;

            for (int i = 0; i < listVertices.Count; i++)
            {
                int count = arrIndices.Length / 3;
                for (int face = 0; face < count; face++)
                {
                    if (arrIndices[face * 3] == i || arrIndices[face * 3 + 1] == i || arrIndices[face * 3 + 2] == i)
                    {
                        var vertex1 = listVertices[arrIndices[face * 3]];
                        var vertex2 = listVertices[arrIndices[face * 3 + 1]];
                        var vertex3 = listVertices[arrIndices[face * 3 + 2]];

                        var lux = vertex3.X - vertex1.X;
                        var luy = vertex3.Y - vertex1.Y;
                        var luz = vertex3.Z - vertex1.Z;

                        var lvx = vertex2.X - vertex1.X;
                        var lvy = vertex2.Y - vertex1.Y;
                        var lvz = vertex2.Z - vertex1.Z;

                        var cross1 = new Vector3(Convert.ToSingle(lux), Convert.ToSingle(luy), Convert.ToSingle(luz));
                        var cross2 = new Vector3(Convert.ToSingle(lvx), Convert.ToSingle(lvy), Convert.ToSingle(lvz));

                        // For the triangle (0,0,0), (1,0,0), (0,1,0) this is (1,0,0) × (0,1,0) =
                        // (0,0,1). The result is not normalized, so larger triangles weigh more.
                        var n = Vector3.Cross(cross2, cross1);

                        listNormals[i] = listNormals[i] + n;
                    }
                }

                // A vertex in no non-degenerate triangle copies the previous vertex's normal; the
                // first vertex has no predecessor and is flagged instead.
                if (listNormals[i] == Vector3.Zero)
                {
                    if (i > 0)
                    {
                        listNormals[i] = listNormals[i - 1];
                    }
                    else
                    {
                        bAllZero = true;
                    }
                }
                else
                {
                    var normalized = listNormals[i];
                    normalized.Normalize();
                    listNormals[i] = normalized;
                }
            }

            // Gives the first entry the first non-zero normal found later. The scan stops at the
            // last entry, which is used even if it is zero.
            if (bAllZero)
            {
                int z = 0;
                for (; z < listNormals.Count - 1 && listNormals[z] == Vector3.Zero; z++)
                {
                }

                listNormals[0] = listNormals[z];
            }

            // Every entry is replaced with one normalized average, so the surface is shaded flat.
            Vector3 normal = Vector3.Zero;

            for (int i = 0; i < listNormals.Count; i++)
            {
                normal += listNormals[i];
            }

            normal.Normalize();

            for (int i = 0; i < listNormals.Count; i++)
            {
                listNormals[i] = normal;
            }

            return listNormals;
        }

        /// <summary>
        /// Strips any "0x" and parses the rest as hexadecimal, so "1A" and "0x1A" both give 26.
        /// Non-hex text throws a FormatException, and values above FF throw an OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte HexToDec(string strValue)
        {
            strValue = strValue.Replace("0x", "");

            var b = byte.Parse(strValue, NumberStyles.HexNumber);

            return b;
        }

        /// <summary>
        /// Formats as at least two upper-case hex digits: 10 gives "0A" and 300 gives "12C".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecToHex(int iValue)
        {
            return string.Format("{0:X2}", iValue);
        }

        /// <summary>
        /// Marks the ring closed when its first and last positions match, and removes that closing
        /// copy. It then drops any vertex that repeats the position of the vertex before it, and
        /// returns how many were dropped. The comparison stops before the final pair. For example,
        /// A, B, B, C, A loses its last A and one B, leaving A, B, C with a count of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int InspectAndCleanRing(List<VertexPositionNormalTexture> vertices, out bool bRingClosed)
        {
            var iCountForcedCuts = 0;
            bRingClosed = false;

            if (vertices.Count > 1)
            {
                bRingClosed = vertices[0].Position == vertices[vertices.Count - 1].Position;

                if (bRingClosed)
                {
                    vertices.RemoveAt(vertices.Count - 1);
                }
            }

            // After a removal, i is stepped back so the vertex is compared again with its new
            // neighbour.
            for (int i = 0; i < vertices.Count; i++)
            {
                var next = i + 1;

                if (next < vertices.Count - 1 && vertices[i].Position == vertices[next].Position)
                {
                    iCountForcedCuts++;

                    vertices.RemoveAt(next);
                    i--;
                }
            }

            return iCountForcedCuts;
        }

        /// <summary>
        /// The outer ring decides whether the surface is kept: it must be closed and keep at least
        /// three vertices. Hole rings that fail the same test are removed, and the rest of the
        /// surface is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool InspectAndCleanSurface(IList<List<VertexPositionNormalTexture>> listRings)
        {
            var bInspected = true;
            var iCountForcedCuts = 0;

            {
                var ring = listRings[0];
                iCountForcedCuts = InspectAndCleanRing(ring, out bInspected);

                if (ring.Count < 3 || !bInspected)
                {
                    return false;
                }
            }

            for (int i = 1; i < listRings.Count; i++)
            {
                InspectAndCleanRing(listRings[i], out bInspected);

                if (!bInspected || listRings[i].Count < 3)
                {
                    listRings.RemoveAt(i);
                    // Steps back so the ring shifted into this slot is checked too.
                    i--;
                }
            }

            return true;
        }

        /// <summary>
        /// Calls the native CleanUp and empties the per-surface lists. It then forces a garbage
        /// collection and waits for pending finalizers before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            CleanUp();

            if (_listNewTextureCoords != null)
            {
                _listNewTextureCoords.Clear();
                _listNewTextureCoords = null;
            }
            if (_listCurrentTriangulatedVertices != null)
            {
                _listCurrentTriangulatedVertices.Clear();
                _listCurrentTriangulatedVertices = null;
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
