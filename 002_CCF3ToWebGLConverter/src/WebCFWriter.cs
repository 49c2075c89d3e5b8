/*
 * Converts in-memory block geometry into per-block WebGL output. WriteBlock runs once per block
 * and streams a binary mesh file, plus optional ASCII debug copies, through WriteModelData,
 * WriteMeshes and the small Write* helpers. Those helpers emit a header, the per-mesh records and
 * a texture table, in that order. Each WriteBlock call also records the block index, the extent,
 * one texture per buffer and a compact material numbering in instance state, under locks that let
 * several threads call it. After all blocks are written, WriteModelAndMaterialJSON turns that
 * state into a placeholder terrain texture, a boundary file and the model JSON with material
 * colors; GzipModel, WritePreviews and the static boundary and cluster-merging helpers are
 * separate steps, and most steps are switched by WorkingMode operation-mode checks.
 */
#undef _DEBUG

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Shared.Classes;
using Shared.Core;
using Shared.Core.Common;
using System.Drawing.Drawing2D;
using Shared.Formats;
using Shared.Formats.Common;
using NetTopologySuite.Geometries;
using Newtonsoft.Json;
using Shared.Formats.Utils;
using Shared.Geo;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using GeoAPI.Geometries;
using NetTopologySuite.Simplify;
using Tools = Shared.Classes.Tools;
using ImageProcessing = AlvoZo.Shared.Classes.ImageProcessing;

namespace CCF3ToWebGLConverter
{
    public class WebCFWriter
    {
        /// <summary>
        /// Supplies the color for a material; WriteMaterialsToString calls it twice per material,
        /// once for the RGB list and once for the alpha list, passing each sorted entry's Tag.
        /// </summary>
        public delegate System.Drawing.Color GetMaterialColor(int idx);

		/// <summary>
		/// Optional callback used by WriteBlock to turn the parsed block X and Y into a geolocation
		/// string, which is passed on to BlockBuffer.GetMeshes.
		/// </summary>
		public delegate string GetGeolocationFromBlockIndex(ModelJSON modelJson, int x, int y);

        /// <summary>
        /// Default value of _WebCFFormatVersion, which is passed to ModelJSON.Save.
        /// </summary>
        public const double WebCFFormatVersion = 0.6;
        public const double WebCFFormatVersionVariant = 0.7;

        /// <summary>
        /// Log sink for progress messages; LogLine starts as the no-op Temp, so nothing is logged
        /// until a caller assigns another delegate.
        /// </summary>
        public delegate void DelLog(string value);
        public static DelLog LogLine = Temp;
        /// <summary>
        /// Static and mutable, so a value assigned here applies to every writer instance when
        /// WriteModelAndMaterialJSON saves the model JSON.
        /// </summary>
        public static double _WebCFFormatVersion = WebCFFormatVersion;

        /// <summary>
        /// Passed unchanged to BlockBuffer.GetMeshes for every buffer of every block, so all blocks
        /// share one instance.
        /// </summary>
        public readonly Dictionary<Pair<int>, float> _dicHeights;
        /// <summary>
        /// Not created by the constructor; whatever a caller assigns, including null, is passed on
        /// to GetMeshes.
        /// </summary>
        public Dictionary<string, Pair<float>> _dicWidthHeight;
        /// <summary>
        /// Maps each material index seen on a mesh to the compact sequential index assigned by
        /// WriteMaterialIndex; WriteMaterialsToString emits one color per entry.
        /// </summary>
        private readonly Dictionary<short, short> _dicMaterials;

        /// <summary>
        /// Holds the first non-empty texture name of each written buffer, duplicates included;
        /// WriteDummyTerrainTextureFolder samples these to tint the placeholder terrain.
        /// </summary>
        private readonly List<string> _listDummyTextures;
        private readonly string _strPathModel;
        /// <summary>
        /// Block extent over all WriteBlock calls; it starts at int.MaxValue and int.MinValue so
        /// the first block sets both ends, and if no block is written these sentinels become
        /// json.Min and json.Max.
        /// </summary>
        private int _minBlockX;
        private int _maxBlockX;
        private int _minBlockY;
        private int _maxBlockY;
        /// <summary>
        /// Every block index passed to WriteBlock, in call order; WriteModelBoundaryWKT builds the
        /// model outline from it.
        /// </summary>
        public readonly List<Pair<int>> _listBlocks;

        /// <summary>
        /// Passed by ref through WriteModelData into GetMeshes, so a color set while one block is
        /// written is seen by later blocks.
        /// </summary>
        public System.Nullable<System.Drawing.Color> _previewDefaultClearColor;

        /// <summary>
        /// Writes a model's blocks, textures table and model.json into the given folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebCFWriter(string strPathModel)
        {
            // Only empty collections are set up here; nothing reaches disk until WriteBlock.
            _strPathModel = strPathModel;
            _dicHeights = new Dictionary<Pair<int>, float>();
            _dicMaterials = new Dictionary<short, short>();
            _listDummyTextures = new List<string>();
            _listBlocks = new List<Pair<int>>();
            _minBlockX = _minBlockY = int.MaxValue;
            _maxBlockX = _maxBlockY = int.MinValue;
        }


        #region Boundary

        /// <summary>
        /// Turns each block index into an axis-aligned 2D polygon spanning that block's region in
        /// the model's original coordinate system, using the JSON's geo offset and block size. The
        /// result has one polygon per input index, in the same order, and is the input for
        /// GetBoundary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<IGeometry> GetBoundaryGeometrys(ModelJSON json, List<Pair<int>> listBlocks)
        {
            var listGeometrys = new List<IGeometry>();
            var brh = new BlockRasteringHelper(new GeoVector3(json.GeoOffsetX, json.GeoOffsetY, 0M), json.Blocksize, true);

            IGeoBox gb;
            IPolygon polygon;

            foreach (var p in listBlocks)
            {
                gb = brh.GetBlockRegionInOriginalCoordinatesystemForInputSource(new BlockIdx(p.V1, p.V2), false);
                polygon = Tools.Geometry.GetPolygon2D(gb.LowerLeft, gb.UpperRight);
                listGeometrys.Add(polygon);
            }

            return listGeometrys;
        }

        /// <summary>
        /// Builds the model outline. It unions the polygons, splits the union into single polygons,
        /// drops holes no larger than two blocks' area, then simplifies. ModelBoundary gets the
        /// hole-filtered union as WKT, and ModelBoundaryInner gets the area between a buffered
        /// envelope and the simplified outline. Returns null when the union is null or empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boundary GetBoundary(ModelJSON json, List<IGeometry> listGeometrys)
        {
            var union = GeoTools.UnionRobust(listGeometrys, GeoTools.Fixed3);
            var listData = GeoTools.SplitPolygons(union);
            var listUnion = new List<IPolygon>();
            List<ILinearRing> listLinRings;

            foreach (var poly in listData)
            {
                if (poly.InteriorRings != null)
                {
                    listLinRings = new List<ILinearRing>();
                    foreach (var hole in poly.InteriorRings)
                    {
                        // A hole must exceed twice the square of the block size to survive: with
                        // Blocksize 100 the limit is 20000, so a hole of area 10000 is filled in
                        // and one of 30000 is kept.
                        if (hole.Area > (double)(2M * (json.Blocksize * json.Blocksize)))
                            listLinRings.Add(new LinearRing(hole.Coordinates));
                    }
                    listUnion.Add(new Polygon(poly.Shell, listLinRings.ToArray()));
                }
                else
                    listUnion.Add(poly);
            }
            // If splitting yields no polygons, union keeps the value from UnionRobust and the
            // empty check below decides.
            if (listUnion.Count > 1)
                union = new MultiPolygon(listUnion.ToArray());
            else if (listUnion.Count == 1)
                union = listUnion[0];

            IGeometry simplifiedGeometry = null;
            IGeometry bufferedUnion = null;

            if (union != null && !union.IsEmpty)
            {
                var simplifier = new DouglasPeuckerSimplifier(union);
                var multiSimplified = simplifier.GetResultGeometry();
                // The first pass uses the simplifier's default tolerance; only when more than 200
                // coordinates remain is it redone with a tolerance tied to the block size.
                if (multiSimplified.Coordinates.Length > 200)
                {
                    simplifier = new DouglasPeuckerSimplifier(union);
                    var tolerance = (double)json.Blocksize;
                    // t*t / sqrt(2*t*t) reduces to t / sqrt(2); for Blocksize 100 that is 10000 /
                    // 141.42 ≈ 70.71.
                    simplifier.DistanceTolerance = tolerance * tolerance / Math.Sqrt(2 * (tolerance * tolerance));
                    multiSimplified = simplifier.GetResultGeometry();
                }
                if (multiSimplified != null && !multiSimplified.IsEmpty)
                {
                    simplifiedGeometry = multiSimplified;
                    var env = simplifiedGeometry.EnvelopeInternal;
                    // The envelope is grown by at least 10000 units, or by its own width or height
                    // if larger, and the simplified outline is cut out, leaving the surrounding
                    // area outside the model.
                    var bufDifference = simplifiedGeometry.Envelope.Buffer(Math.Max(10000, Math.Max(env.Width, env.Height)));
                    bufferedUnion = bufDifference.Difference(multiSimplified);
                }

                var boundary = new Boundary();
                // The stored outline is the filtered union, not the simplified one; simplification
                // only shapes ModelBoundaryInner.
                boundary.ModelBoundary = union.AsText();
                if (bufferedUnion != null)
                    boundary.ModelBoundaryInner = bufferedUnion.AsText();

                return boundary;
            }
            return null;
        }

        /// <summary>
        /// Runs only in CLUSTERS_WRITE_BOUNDARYJSON mode. Treats every subfolder of strPath as a
        /// cluster model, then loads or computes each cluster's boundary. Finally writes one merged
        /// model JSON and one merged boundary into strOutPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClusterModelJson(string strPath, string strOutPath)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.CLUSTERS_WRITE_BOUNDARYJSON))
            {
                var directoriesCLUSTERS = Directory.GetDirectories(strPath);
                var RDOlistmodelnamejson = new List<Triple<ModelJSON, string, Boundary>>();
                foreach (var m in directoriesCLUSTERS)
                {
                    // The USE_MODEL_JSON file takes precedence over MODEL_JSON, and folders with
                    // neither are skipped.
                    var modelnames = Path.Combine(m, CSCore.USE_MODEL_JSON);
                    Triple<ModelJSON, string, Boundary> boundary = null;
                    if (File.Exists(modelnames))
                        boundary = new Triple<ModelJSON, string, Boundary>(new ModelJSON(modelnames), modelnames, null);
                    else
                    {
                        modelnames = Path.Combine(m, CSCore.MODEL_JSON);
                        if (File.Exists(modelnames))
                            boundary = new Triple<ModelJSON, string, Boundary>(new ModelJSON(modelnames), modelnames, null);
                    }
                    if (boundary == null)
                        continue;

                    // The boundary is looked up in the same order, BOUNDARY_USE_JSON and then
                    // BOUNDARY_JSON; only when both are missing is it computed from the block
                    // folders.
                    var strBoundaryname = Path.Combine(m, CSCore.BOUNDARY_USE_JSON);

                    if (File.Exists(strBoundaryname))
                        boundary.V3 = new Boundary(strBoundaryname);
                    else
                    {
                        strBoundaryname = Path.Combine(m, CSCore.BOUNDARY_JSON);
                        if (File.Exists(strBoundaryname))
                            boundary.V3 = new Boundary(strBoundaryname);
                        else
                        {
                            // Block indices come from the names of the model folder's subfolders;
                            // the Preview folder is skipped, and any name BlockIdx cannot parse is
                            // dropped by the empty catch.
                            var listBlocks = new List<Pair<int>>();
                            var directories = Directory.GetDirectories(Path.GetDirectoryName(boundary.V2));
                            foreach (var s in directories)
                            {
                                try
                                {
                                    var str = Path.GetFileNameWithoutExtension(s);
                                    if (str == "Preview")
                                    {
                                        continue;
                                    }
                                    var idx = new BlockIdx(str);
                                    listBlocks.Add(new Pair<int>(idx.X, idx.Y));
                                }
                                catch (Exception e)
                                {
                                }
                            }
                            // The computed boundary is saved under the BOUNDARY_JSON name, because
                            // strBoundaryname was last set to that path; a null result is not
                            // saved, but the cluster is still merged.
                            boundary.V3 = GetBoundary(boundary.V1, GetBoundaryGeometrys(boundary.V1, listBlocks));
                            if (boundary.V3 != null)
                                boundary.V3.Save(strBoundaryname);
                        }
                    }

                    RDOlistmodelnamejson.Add(boundary);
                }

                if (RDOlistmodelnamejson.Count > 0)
                {
                    var listG = new List<IGeometry>();

                    // The merged model starts as a clone of the first cluster, so its other
                    // settings come from that cluster; only the Min and Max extent is widened to
                    // cover every cluster.
                    var mergedModel = RDOlistmodelnamejson[0].V1.Clone();
                    foreach (var triple in RDOlistmodelnamejson)
                    {
                        mergedModel.Min[0] = Math.Min(mergedModel.Min[0], triple.V1.Min[0]);
                        mergedModel.Min[1] = Math.Min(mergedModel.Min[1], triple.V1.Min[1]);
                        mergedModel.Max[0] = Math.Max(mergedModel.Max[0], triple.V1.Max[0]);
                        mergedModel.Max[1] = Math.Max(mergedModel.Max[1], triple.V1.Max[1]);

                        // Clusters without a stored outline add nothing to the merged boundary.
                        if (triple.V3 != null && !string.IsNullOrEmpty(triple.V3.ModelBoundary))
                            listG.Add(new NetTopologySuite.IO.WKTReader().Read(triple.V3.ModelBoundary));
                    }

                    // The first cluster's model supplies the block size used for hole filtering
                    // and simplification of the merged outline.
                    var b = GetBoundary(RDOlistmodelnamejson[0].V1, listG);
                    mergedModel.Save_deprecated(Path.Combine(strOutPath, CSCore.MODEL_JSON));
                    if (b != null)
                        b.Save(Path.Combine(strOutPath, CSCore.BOUNDARY_JSON));
                }
            }
        }
        #endregion

        /// <summary>
        /// No-op default for LogLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Temp(string tmp) {}

        #region Write Functions
        /// <summary>
        /// Writes one block. It parses idx as X_Y, records the block, and opens
        /// &lt;model&gt;/&lt;idx&gt;/mesh.bin.gz plus, when requested, two ASCII debug files. It
        /// then writes the geometry and the texture table. Returns the preview meshes produced by
        /// GetMeshes. int.Parse throws if either part of idx is not an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<BlockMesh> WriteBlock(List<BlockBuffer> geoms, string idx, Dictionary<string, Triple<int, string, string>> dicTexturesOnBlock, bool bGzip, bool bWithDebugAsciGeometry, bool bCreatePreviews, GetGeolocationFromBlockIndex getGeolocationFromBlockIndex = null, ModelJSON modelJson = null)
        {
            var strBlockid = idx;
            // For example, "12_-3" gives X = 12 and Y = -3; any parts after the second are
            // ignored.
            var arrXY = strBlockid.Split('_');
            var iX = int.Parse(arrXY[0]);
            var iY = int.Parse(arrXY[1]);
            // The block list and the extent below are both updated inside the lock.
            lock(this)
            {
                _listBlocks.Add(new Pair<int>(iX, iY));
                _minBlockX = Math.Min(_minBlockX, iX);
                _minBlockY = Math.Min(_minBlockY, iY);
                _maxBlockX = Math.Max(_maxBlockX, iX);
                _maxBlockY = Math.Max(_maxBlockY, iY);
            }

            string strGeolocation = null;
            if (getGeolocationFromBlockIndex != null)
                strGeolocation = getGeolocationFromBlockIndex(modelJson, iX, iY);

            // Only the first non-empty texture of each buffer is recorded; these names feed the
            // dummy terrain color.
            foreach (BlockBuffer buffer in geoms)
            {
                if (buffer.texturesTin != null && buffer.texturesTin.Count > 0)
                {
                    foreach (string tex in buffer.texturesTin)
                    {
                        if (!string.IsNullOrEmpty(tex))
                        {
                            lock (this)
                                _listDummyTextures.Add(tex);
                            break;
                        }
                    }
                }
            }

            var strBlockPath = Path.Combine(_strPathModel, idx.ToString());
            if (!Directory.Exists(strBlockPath))
                Directory.CreateDirectory(strBlockPath);

            var strPathAscii = Path.Combine(strBlockPath, "mesh.ascii");
            var strPathAscii2 = Path.Combine(strBlockPath, "mesh.ascii2");
            // Plain binary is written under this name here; GzipModel later swaps in a
            // gzip-compressed file with the same name.
            string strPathModelFile;
            if (bGzip)
                strPathModelFile = Path.Combine(strBlockPath, "mesh.bin.gz");
            else
                strPathModelFile = Path.Combine(strBlockPath, "mesh.bin.gz");

            // Collects the debug FileStreams so the finally block closes them even if writing
            // throws; the StreamWriters on top are never disposed, so they are flushed explicitly
            // below.
            var iToDispose = new List<IDisposable>();
            List<BlockMesh> meshes;
            try
            {
                StreamWriter wASCI;
                StreamWriter wASCI2;
                if (bWithDebugAsciGeometry)
                {
                    var fsASCI = new FileStream(strPathAscii, FileMode.Create);
                    iToDispose.Add(fsASCI);
                    wASCI = new StreamWriter(fsASCI);
                    // Both debug files start with the same marker line.
                    wASCI.WriteLine("Blockthreshold;");

                    var fsASCI2 = new FileStream(strPathAscii2, FileMode.Create);
                    iToDispose.Add(fsASCI2);
                    wASCI2 = new StreamWriter(fsASCI2);
                    wASCI2.WriteLine("Blockthreshold;");
                }
                else
                {
                    wASCI = null;
                    wASCI2 = null;
                }
                // ww receives the shared text sections such as headers and the texture list; with
                // debugging off it is empty, so those loops write nothing.
                var watchers = (bWithDebugAsciGeometry ? new[] {wASCI, wASCI2} : new StreamWriter[0]);

                using (var stream = new FileStream(strPathModelFile, FileMode.Create))
                {
                    // The BinaryWriter is not disposed; it passes its writes to stream, which the
                    // using block closes.
                    var wBinaryData = new BinaryWriter(stream);

                    // Header and meshes must come before the texture table, because WriteTextures
                    // appends at the current end of the binary stream.
                    meshes = WriteModelData(watchers, wASCI, wASCI2, wBinaryData, geoms, dicTexturesOnBlock, _dicMaterials, idx, _dicHeights, _dicWidthHeight, _strPathModel, strGeolocation, bCreatePreviews, ref _previewDefaultClearColor);

                    WriteTextures(watchers, wBinaryData, dicTexturesOnBlock, idx);

                    // wASCI is flushed before the model stream closes and wASCI2 right after. Both
                    // flushes come before the finally block closes their FileStreams; without
                    // them, buffered text would be lost.
                    if (wASCI != null)
                        wASCI.Flush();
                }

                if (wASCI2 != null)
                    wASCI2.Flush();
            }
            finally
            {
                foreach (var disposable in iToDispose)
                    disposable.Dispose();
            }

            return meshes;
        }
        
        /// <summary>
        /// Writes the block header, then the meshes of every buffer. The header needs the combined
        /// bounding box and the total mesh count first, so geoms is walked twice: once for bounds
        /// and for the count of TIN plus building start indices, then for GetMeshes and writing.
        /// The wBinary parameter holds the second debug text writer and receives only face and
        /// vertex counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<BlockMesh> WriteModelData(StreamWriter[] ww, StreamWriter wASCI, StreamWriter wBinary, BinaryWriter wBinaryData, IList<BlockBuffer> geoms, Dictionary<string, Triple<int, string, string>> dicTextures, Dictionary<short, short> dicMaterials, string idx, Dictionary<Pair<int>, float> dicHeights, Dictionary<string, Pair<float>> dicWidthHeight, string strPathModel, string geolocation, bool bCreatePreviews, ref System.Nullable<System.Drawing.Color> previewDefaultClearColor)
        {
            var gMax = new BlockBuffer();
            // Any real buffer replaces these sentinel bounds; with an empty geoms list, the
            // sentinels themselves and a count of 0 are written.
            gMax.minPX = gMax.minPY = gMax.minPZ = float.MaxValue;
            gMax.maxPX = gMax.maxPY = gMax.maxPZ = float.MinValue;

            var iTotal = 0;
            lock(geoms)
            {
                foreach (var g in geoms)
                {
                    gMax.minPX = Math.Min(gMax.minPX, g.minPX);
                    gMax.minPY = Math.Min(gMax.minPY, g.minPY);
                    gMax.minPZ = Math.Min(gMax.minPZ, g.minPZ);
                    gMax.maxPX = Math.Max(gMax.maxPX, g.maxPX);
                    gMax.maxPY = Math.Max(gMax.maxPY, g.maxPY);
                    gMax.maxPZ = Math.Max(gMax.maxPZ, g.maxPZ);
                }

                foreach (var buffer in geoms)
                {
                    var nTIN = buffer.startIndicesTin != null ? buffer.startIndicesTin.Count : 0;
                    var nBuilding = buffer.startIndicesBuilding != null ? buffer.startIndicesBuilding.Count : 0;
                    // For example, a buffer with 3 TIN and 2 building start indices adds 5 to the
                    // mesh count in the header.
                    iTotal += nTIN + nBuilding;
                }
            }

            // The count is written before any mesh exists; the Debug.Assert at the end checks that
            // GetMeshes produced exactly that many.
            WriteStartGeom(ww, gMax, wBinaryData, iTotal);

            var nWrittenBufferTotal = 0;

            var meshes = new List<BlockMesh>();
            lock(geoms)
            {
                foreach (var buffer in geoms)
                {
                    // Buffers without start indices are skipped; they added 0 to iTotal, so the
                    // count still matches. Execution pauses here when a debugger is attached.
                    if (buffer.startIndicesBuilding.Count == 0 && buffer.startIndicesTin.Count == 0)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();
                        continue;
                    }

                    buffer.ConsistencyCheck(true);

                    BlockMesh preview;

                    // The preview mesh, if any, is returned to the caller instead of being written
                    // into this block's file.
                    var ms = buffer.GetMeshes(idx, dicHeights, dicWidthHeight, dicTextures, strPathModel, geolocation, bCreatePreviews, ref previewDefaultClearColor, out preview);
                    if (preview != null)
                        meshes.Add(preview);

                    nWrittenBufferTotal += ms.Count;
                    WriteMeshes(ms, ww, wBinaryData, dicTextures, dicMaterials, wBinary, wASCI);
                }
            }
            
            // ReSharper disable HeuristicUnreachableCode
            System.Diagnostics.Debug.Assert(iTotal == nWrittenBufferTotal);
            // ReSharper restore HeuristicUnreachableCode
            return meshes;
        }

        /// <summary>
        /// Writes each mesh as one record: ID markers, type and texture index, material index, face
        /// and vertex counts, then indices, vertices, normals and texture coordinates. Each section
        /// can be switched off by its own operation mode, and nothing is written in PARANOID_CHECK
        /// mode, so a reader of the binary must assume the same mode settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteMeshes(List<BlockMesh> meshes, StreamWriter[] ww, BinaryWriter wBinaryData, Dictionary<string, Triple<int, string, string>> dicTextures, Dictionary<short, short> dicMaterials, StreamWriter wBinary, StreamWriter wASCI)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.PARANOID_CHECK))
                return;
            var i = 0;

            foreach (var mesh in meshes)
            {
                foreach (var wcurrent in ww)
                {
                    wcurrent.WriteLine();
                    wcurrent.WriteLine("Output Geometry " + i);
                    wcurrent.WriteLine("---------------------\n");
                }
                i++;
                WriteStartMesh(ww, wBinaryData, mesh);
                WriteTypeAndTextureIndex(ww, wBinaryData, dicTextures, mesh);
                WriteMaterialIndex(ww, wBinaryData, dicMaterials, mesh);

                var ni1 = mesh.i1.Length;
                var np = mesh.pX.Length;

                if (wBinary != null)
                {
                    wBinary.WriteLine("# face indices: " + ni1 + ";");
                    wBinary.WriteLine("# vertex count: " + np);
                }
                
                // Writes ni1 faces of three indices each and np vertices; the sections that follow
                // use these lengths.
                wBinaryData.Write(ni1);
                wBinaryData.Write(np);
                
                WriteIndices(wASCI, wBinaryData, mesh);
                WriteVertices(wASCI, wBinaryData, mesh);
                WriteNormals(wASCI, wBinaryData, mesh);
                WriteTexCoords(wASCI, wBinaryData, false, mesh);

                foreach (var wr in ww)
                {
                    wr.WriteLine("-----------------------------------------------");
                }
            }
        }

#endregion

#region Write Startup Structure and Meshes

        /// <summary>
        /// Final step after all WriteBlock calls, since it reads the block list, extent, material
        /// table and recorded textures those calls filled. Runs only in MODELJSON mode. It
        /// recreates the Textures folder, writes the boundary file and sets the extent. It then
        /// saves USE_MODEL_JSON with the material string and the format version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteModelAndMaterialJSON(ModelJSON json, GetMaterialColor getMaterialFromManager, bool bCreateDummyTerrain)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.MODELJSON))
            {
                if (!string.IsNullOrEmpty(json.ModelName))
                {
                    // JsonConvert.ToString returns a quoted, escaped JSON literal, and trimming
                    // the quotes keeps only the escaped text; for example, a line break inside the
                    // name becomes the two characters backslash and n.
                    var cleaned = JsonConvert.ToString(Shared.Classes.Tools.RemoveCdata(json.ModelName));
                    json.ModelName = cleaned.Trim('"');
                }
                if (!string.IsNullOrEmpty(json.ModelDescription))
                {
                    var cleaned = JsonConvert.ToString(Shared.Classes.Tools.RemoveCdata(json.ModelDescription));
                    json.ModelDescription = cleaned.Trim('"');
                }

                WriteDummyTerrainTextureFolder(bCreateDummyTerrain);

                WriteModelBoundaryWKT(json);

                json.Min = new[] { _minBlockX, _minBlockY };
                json.Max = new[] { _maxBlockX, _maxBlockY };

                var strMaterials = WriteMaterialsToString(getMaterialFromManager);

                json.Save(Path.Combine(_strPathModel, CSCore.USE_MODEL_JSON), strMaterials, _WebCFFormatVersion);

                LogLine("ModelJSONWriteComplete");
            }
        }

        /// <summary>
        /// Computes the outline from every written block and writes it to BOUNDARY_USE_JSON,
        /// inserting both WKT texts into fixed surrounding text. Skipped in
        /// CLUSTERS_BATCHCREATION_DEEP mode. Nothing is written unless both boundary strings exist,
        /// and any exception is swallowed, so a failure leaves no file and no log entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteModelBoundaryWKT(ModelJSON json)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.CLUSTERS_BATCHCREATION_DEEP))
                return;

            try
            {
                var boundary = GetBoundary(json, GetBoundaryGeometrys(json, _listBlocks));
                if (boundary != null && boundary.ModelBoundaryInner != null && boundary.ModelBoundary != null)
                {
                    using (var file = new FileStream(Path.Combine(_strPathModel, CSCore.BOUNDARY_USE_JSON), FileMode.Create))
                    {
                        var strWriter = new StreamWriter(file);
                        strWriter.WriteLine("{");
                        strWriter.Write("'geometryType': 'esriGeometryPolygon',");
                        strWriter.WriteLine("\"features\": [{ 'geometry': {\"rings\": " + boundary.ModelBoundary + "],\"spatialReference\" : {\"wkid\" : 32631}}},");
                        strWriter.Write("'spatialReference': {'wkid': 32631},");
                        strWriter.WriteLine("'geometries': [{\"rings\": " + boundary.ModelBoundaryInner + "]}]");
                        strWriter.WriteLine("}");
                        strWriter.Flush();
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Recreates &lt;model&gt;/Textures and writes a 4x4 single-color placeholder as JPEG and
        /// as DDS. The color is LightGray unless dummy terrain is requested and textures were
        /// recorded; in that case it blends up to eight sampled textures. Skipped in
        /// PUREMODEL_CREATION_THREADING_MODE mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteDummyTerrainTextureFolder(bool bCreateDummyTerrain)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.PUREMODEL_CREATION_THREADING_MODE))
                return;

            var c = Color.LightGray;

            var strFolder = Path.Combine(_strPathModel, "Textures");
            // Any existing Textures folder is deleted with its content first.
            if (Directory.Exists(strFolder))
                CoreTools.SaveDeleteDirectory(strFolder, true);
            Directory.CreateDirectory(strFolder);

            if (_listDummyTextures.Count > 0 && bCreateDummyTerrain)
            {
                try
                {
                    var mergePointsColors = new List<Color>();
                    var validDummyTextures = _listDummyTextures.ToArray();

                    // Sets the step between samples. Twenty recorded textures give step 2 (indices
                    // 0, 2, 4, ...), and 100 give step 12 (0, 12, ..., 96), with the loop stopping
                    // once 8 files are found; fewer than 16 give step 1.
                    var totalWork = Math.Max(1, validDummyTextures.Length / 8);

                    var list = new List<string>();

                    for (var j = 0; j < validDummyTextures.Length; j += totalWork)
                    {
                        var v = validDummyTextures[j];
                        var str = Path.Combine(_strPathModel, v);

                        // Recorded names carry no extension, so .jpg is tried first and then .png;
                        // names with neither file are skipped and not counted.
                        var strExt = str + ".jpg";

                        if (!File.Exists(strExt))
                            strExt = str + ".png";

                        if (File.Exists(strExt))
                            list.Add(strExt);

                        if (list.Count == 8)
                            break;
                    }

                    var i = 0;

                    foreach (var bm in list)
                    {
                        i++;
                        using (var img = Image.FromFile(bm))
                        {
                            // Shrinking each image to 1x1 reduces it to one representative color;
                            // the row of these colors is then shrunk again to blend them.
                            using (var img2 = ImageProcessing.ResizeImage(img, 1, 1, InterpolationMode.Low))
                            {
                                var cPoint = img2.GetPixel(0, 0);

                                mergePointsColors.Add(cPoint);
                            }
                        }
                    }

                    // If no sampled file existed, the Bitmap is requested with width 0, which GDI+
                    // rejects; the catch then keeps LightGray.
                    using (var col = new Bitmap(mergePointsColors.Count, 1))
                    {
                        var k = 0;
                        foreach (var cPoint in mergePointsColors)
                        {
                            col.SetPixel(k++, 0, cPoint);
                        }

                        using (var img3 = ImageProcessing.ResizeImage(col, 1, 1))
                        {
                            c = img3.GetPixel(0, 0);
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }

            try
            {
                var strPathDummyTextureJpg = Path.Combine(strFolder, "dummyTerrain.jpg");
                var strPathDummyTextureDDS = Path.Combine(strFolder, "dummyTerrain_0.dds");

                using (var bmp = new Bitmap(4, 4))
                {
                    for (var i = 0; i < bmp.Width; i++)
                    {
                        for (var i2 = 0; i2 < bmp.Height; i2++)
                        {
                            bmp.SetPixel(i, i2, c);
                        }
                    }


                    // The JPEG is written first because the DDS conversion reads it as its input.
                    ImageProcessing.SaveImage(strPathDummyTextureJpg, bmp, 90);
                }

                var conv = new DDSWriter();

                conv.ConvertToDDS(strPathDummyTextureJpg, strPathDummyTextureDDS, false);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Appends the texture table to the binary stream and writes a matching list line to each
        /// text writer. Runs only in SPARSE_APPEARANCE mode. Each non-empty key becomes an entry
        /// pairing V1 with key plus V2, and the entries are sorted. The binary layout is an int
        /// count followed by each quoted name as ASCII bytes ending in a zero byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTextures(StreamWriter[] ww, BinaryWriter wBinaryData, Dictionary<string, Triple<int, string, string>> dicTextures, string idx)
        {
            if (!WorkingMode.CheckOperationMode(WorkingMode.OperationMode.SPARSE_APPEARANCE))
                return;
            var listTextures = new List<TaggedObject<int, string>>();

            lock (dicTextures)
            {
                foreach (var knv in dicTextures)
                {
                    if (!string.IsNullOrEmpty(knv.Key))
                    {
                        var strKey = knv.Key;
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            if (strKey != knv.Value.V3)
                                System.Diagnostics.Debugger.Break();
                            if (!strKey.StartsWith(idx))
                            {
                            }
                        }
                        // As WritePreviews fills the dictionary, V1 is the texture index and V2
                        // the extension, so key "a/b" with V2 ".jpg" becomes "a/b.jpg".
                        listTextures.Add(new TaggedObject<int, string>(knv.Value.V1, strKey + knv.Value.V2));
                    }
                }
            }
            listTextures.Sort();

            // Only the text lines use this prefix: idx "3_-2" gives "../3_m2", and an empty idx
            // gives "../".
            var strBlockPrefix = idx != null ? "../" + idx.ToString().Replace('-', 'm') : "";

            var iWW = 0;
            foreach (var w in ww)
            {
                var i = 0;
                w.Write("Textures " + strBlockPrefix + "/");
                foreach (var v in listTextures)
                {
                    if (i++ > 0)
                    {
                        w.Write(','); 
                    }
                    // Backslashes are turned into forward slashes here and in the binary list
                    // below.
                    var strStreamValue = "\"" + v.Tag.Replace('\\', '/') + "\"";
                    w.Write(strStreamValue);
                }
                w.Write(';');
                w.WriteLine();
                w.WriteLine();
                iWW++;
            }

            var lStr = new List<string>();
            foreach (var v in listTextures)
            {
                var strStreamValue = "\"" + v.Tag.Replace('\\', '/') + "\"";
                lStr.Add(strStreamValue);
            }
            wBinaryData.Write(lStr.Count);
            foreach (var s in lStr)
            {
                var strStreamValue = s;
                // Encoding.ASCII replaces any non-ASCII character with '?', so such names are not
                // kept byte for byte.
                var data = Encoding.ASCII.GetBytes(strStreamValue);
                wBinaryData.Write(data);
                wBinaryData.Write((byte)0);
            }
        }

        /// <summary>
        /// Builds two JSON properties from _dicMaterials for ModelJSON.Save: "materials" with flat
        /// R,G,B triples and "materialsAlphas" with one alpha per material. For example, opaque red
        /// followed by half-transparent blue gives materials [255,0,0,0,0,255] and alphas
        /// [255,128].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string WriteMaterialsToString(GetMaterialColor getMaterialColor)
        {
            var listMaterials = new List<TaggedObject<short, short>>();
            foreach (KeyValuePair<short, short> knv in _dicMaterials)
            {
                if (knv.Key == -1) // Skip "Transparent" material - Otherwise Browser / WebGL gets confused.
                    continue;
                listMaterials.Add(new TaggedObject<short, short>(knv.Value, knv.Key));
            }
            listMaterials.Sort();

            // Always true here, so only the CRLF-formatted branches run.
            bool bMultiline = true;
            var strb = new StringBuilder();
            if (bMultiline)
                strb.Append("\"materials\" : [\r\n");
            else
                strb.Append("\"materials\" : [");

            var i = 0;
            foreach (var v in listMaterials)
            {
                var iIdx = v.Tag;
                var color = getMaterialColor(iIdx);

                if (i++ > 0)
                {
                    strb.Append(',');
                }
                strb.Append(color.R);
                strb.Append(',');
                strb.Append(color.G);
                strb.Append(',');
                strb.Append(color.B);
            }

            if (bMultiline)
                strb.Append("]\r\n");
            else
            {
                strb.Append("],"); // Insert Alpha Values
                strb.AppendLine();
                strb.AppendLine();
            }

            // The alpha list follows as the second pair of the string passed to ModelJSON.Save.
            strb.AppendLine(",");

            if (bMultiline)
                strb.Append("\"materialsAlphas\" : [\r\n");
            else
                strb.Append("\"materialsAlphas\" : [");

            i = 0;
            foreach (var v in listMaterials)
            {
                var iIdx = v.Tag;
                var color = getMaterialColor(iIdx);

                if (i++ > 0)
                {
                    strb.Append(',');
                }
                strb.Append(color.A);
            }

            if (bMultiline)
                strb.Append("]\r\n");
            else
            {
                strb.Append("],");
                strb.AppendLine();
                strb.AppendLine();
            }

            return strb.ToString();
        }

        /// <summary>
        /// Writes a mesh's ID-marker string table and marker pairs, only in OBJECT_IDX mode. The
        /// binary layout is an int string count and each string in quotes followed by a zero byte.
        /// Then come an int marker count and each marker's local index and string-table index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteStartMesh(StreamWriter[] ww, BinaryWriter wBinaryData, BlockMesh mesh)
        {
            if (!WorkingMode.CheckOperationMode(WorkingMode.OperationMode.OBJECT_IDX))
                return;
            var i = 0;

            foreach (var wcurrent in ww)
            {
                wcurrent.Write("idmarker stringtable {");

                var j = 0;
                foreach (string v in mesh.IDMarkerStringTable)
                {
                    if (j++ > 0)
                        wcurrent.Write(',');
                    var strStreamValue = "\"" + v + "\"";
                    wcurrent.Write(strStreamValue);
                }
                wcurrent.WriteLine("};");
                i++;
            }

            i = 0;
            foreach (var wcurrent in ww)
            {
                wcurrent.Write("idmarker [");

                var j = 0;
                foreach (var e in mesh.IdMarker)
                {
                    var iLocalIdx = e[0];
                    var iStringTableIdx = e[1];

                    if (j++ > 0)
                        wcurrent.Write(", ");

                    wcurrent.Write(iLocalIdx);
                    wcurrent.Write(',');
                    wcurrent.Write(iStringTableIdx);
                }
                wcurrent.WriteLine("];");
                i++;
            }

            var strTable_n = mesh.IDMarkerStringTable.Length;
            wBinaryData.Write(strTable_n);
            foreach (var v in mesh.IDMarkerStringTable)
            {
                var strHead = v;
                var strStreamValue = "\"" + strHead + "\"";
                // Written as a char array, so the BinaryWriter's encoding applies (UTF-8 for the
                // writers created in this class); unlike in WriteTextures, non-ASCII text is kept.
                wBinaryData.Write(strStreamValue.ToCharArray());
                wBinaryData.Write((byte) 0);
            }

            var m_n = mesh.IdMarker.Count;
            wBinaryData.Write(m_n);
            foreach (var e in mesh.IdMarker)
            {
                var iLocalIdx = e[0];
                var iStringTableIdx = e[1];

                wBinaryData.Write(iLocalIdx);
                wBinaryData.Write(iStringTableIdx);
            }
        }

        /// <summary>
        /// Writes the bounding box and mesh count that open every binary block or preview file: six
        /// floats in min/max order for X, Y and Z, then an int. Skipped entirely in
        /// GEOMETRY_LOCALIZATION mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteStartGeom(StreamWriter[] ww, BlockBuffer geom, BinaryWriter wBinaryData, int meshCount)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.GEOMETRY_LOCALIZATION))
                return;

            foreach (var w in ww)
            {
                // Text output uses invariant culture with up to six decimals, so 12.5 prints as
                // "12.5" whatever the machine's culture.
                w.WriteLine("Min-X " + geom.minPX.ToString("0.######", CultureInfo.InvariantCulture) + ";");
                w.WriteLine("Max-X " + geom.maxPX.ToString("0.######", CultureInfo.InvariantCulture) + ";");
                w.WriteLine("Min-Y " + geom.minPY.ToString("0.######", CultureInfo.InvariantCulture) + ";");
                w.WriteLine("Max-Y " + geom.maxPY.ToString("0.######", CultureInfo.InvariantCulture) + ";");
                w.WriteLine("Min-Z " + geom.minPZ.ToString("0.######", CultureInfo.InvariantCulture) + ";");
                w.WriteLine("Max-Z " + geom.maxPZ.ToString("0.######", CultureInfo.InvariantCulture) + ";");
                w.WriteLine();
                w.WriteLine("Number of Meshes " + meshCount + ";");
            }

            wBinaryData.Write((float) geom.minPX);
            wBinaryData.Write((float) geom.maxPX);
            wBinaryData.Write((float) geom.minPY);
            wBinaryData.Write((float) geom.maxPY);
            wBinaryData.Write((float) geom.minPZ);
            wBinaryData.Write((float) geom.maxPZ);
            wBinaryData.Write(meshCount);
        }

        /// <summary>
        /// Writes mesh.type and the texture index looked up by mesh.textureName, only in
        /// SPARSE_MESHTYPE mode; a name missing from dicTextures gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteTypeAndTextureIndex(StreamWriter[] ww, BinaryWriter wBinaryData, Dictionary<string, Shared.Core.Common.Triple<int, string, string>> dicTextures, BlockMesh mesh)
        {
            if (!WorkingMode.CheckOperationMode(WorkingMode.OperationMode.SPARSE_MESHTYPE))
                return;
            var i = 0;
            Triple<int, string, string> index;

            int texIndex;
            if (!dicTextures.TryGetValue(mesh.textureName, out index))
                texIndex = -1;
            else
            {
                texIndex = index.V1;
                if (index.V3 != mesh.textureName && Debugger.IsAttached)
                    Debugger.Break();
            }

            foreach (var w in ww)
            {
                w.WriteLine("Type " + mesh.type);
                w.WriteLine("Texture id " + texIndex);
                i++;
            }

            wBinaryData.Write(mesh.type);
            wBinaryData.Write(texIndex);
        }

        /// <summary>
        /// Writes the compact material index; skipped in XRAY_MATERIAL mode. Material -1 stays -1
        /// and is never added, and any other material gets the next free index on first sight,
        /// shared by all blocks through the lock. Meshes with materials 40, 7, 40 get 0, 1, 0. The
        /// checked cast throws OverflowException at the 32769th distinct material.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteMaterialIndex(StreamWriter[] ww, BinaryWriter wBinaryData, Dictionary<short, short> dicMaterials, BlockMesh mesh)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.XRAY_MATERIAL))
                return;
            var i = 0;
            short iSmallIndex = -1;

            if (mesh.materialindex != -1)
            {
                lock(dicMaterials)
                {
                    if (!dicMaterials.TryGetValue(mesh.materialindex, out iSmallIndex))
                    {
                        iSmallIndex = checked((short) dicMaterials.Count);
                        dicMaterials.Add(mesh.materialindex, iSmallIndex);
                    }
                }
            }

            foreach (var w in ww)
            {
                w.Write("Materialindex " + iSmallIndex);
                w.WriteLine();

                i++;
            }

            // Always written as an int, although the dictionary holds shorts.
            wBinaryData.Write((int) iSmallIndex);
        }

        /// <summary>
        /// Writes three indices per face from the parallel arrays i1, i2 and i3; skipped in
        /// PURE_VERTEX mode. The text header gives the total value count, so 2 faces give
        /// Nindices[6].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteIndices(StreamWriter wASCI, BinaryWriter wBinary, BlockMesh mesh)

        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.PURE_VERTEX))
                return;
            if (wASCI != null)
                wASCI.Write("Nindices[" + (mesh.i1.Length * 3) + "] =\r\n{\r\n");

            var n = mesh.i1.Length;

            for (var j = 0; j < n; j++)
            {
                // Commas separate the values, but none follows the last face.
                if (wASCI != null)
                {
                    wASCI.Write(mesh.i1[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.i2[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.i3[j].ToString(CultureInfo.InvariantCulture));

                    if (j < n - 1)
                        wASCI.Write(',');
                }
                wBinary.Write(mesh.i1[j]);
                wBinary.Write(mesh.i2[j]);
                wBinary.Write(mesh.i3[j]);
            }

            if (wASCI != null)
            {
                wASCI.Write("};");
                wASCI.WriteLine();
                wASCI.WriteLine();
            }
        }

        /// <summary>
        /// Writes pX, pY and pZ of each vertex as floats; skipped in NO_MATERIAL mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteVertices(StreamWriter wASCI, BinaryWriter wBinary, BlockMesh mesh)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.NO_MATERIAL))
                return;
            if (wASCI != null)
                wASCI.Write("Vertices[" + (mesh.pX.Length * 3) + "] =\r\n{\r\n");

            var n = mesh.pX.Length;

            for (var j = 0; j < n; j++)
            {
                if (wASCI != null)
                {
                    wASCI.Write(mesh.pX[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.pY[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.pZ[j].ToString(CultureInfo.InvariantCulture));

                    if (j < n - 1)
                        wASCI.Write(',');
                }
                wBinary.Write((float) mesh.pX[j]);
                wBinary.Write((float) mesh.pY[j]);
                wBinary.Write((float) mesh.pZ[j]);
            }
            if (wASCI != null)
            {
                wASCI.Write("};");
                wASCI.WriteLine();
                wASCI.WriteLine();
            }
        }

        /// <summary>
        /// Writes nX, nY and nZ for each vertex, looping over pX's length, so the normal arrays
        /// must be at least that long; skipped in NORMALS_EXPORT mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteNormals(StreamWriter wASCI, BinaryWriter wBinary, BlockMesh mesh)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.NORMALS_EXPORT))
                return;
            if (wASCI != null)
                wASCI.Write("Normals[" + (mesh.pX.Length * 3) + "] =\r\n{\r\n");

            var n = mesh.pX.Length;

            for (var j = 0; j < n; j++)
            {
                if (wASCI != null)
                {
                    wASCI.Write(mesh.nX[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.nY[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.nZ[j].ToString(CultureInfo.InvariantCulture));

                    if (j < n - 1)
                        wASCI.Write(',');
                }
                wBinary.Write((float) mesh.nX[j]);
                wBinary.Write((float) mesh.nY[j]);
                wBinary.Write((float) mesh.nZ[j]);
            }
            if (wASCI != null)
            {
                wASCI.Write("};");
                wASCI.WriteLine();
                wASCI.WriteLine();
            }
        }

        /// <summary>
        /// Writes t1 and t2 for each vertex; skipped in TEXTURES_EXPORT mode. bWithComma only adds
        /// a comma after the text array, and WriteMeshes passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteTexCoords(StreamWriter wASCI, BinaryWriter wBinary, bool bWithComma, BlockMesh mesh)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.TEXTURES_EXPORT))
                return;
            if (wASCI != null)
                wASCI.Write("Texcoords[" + (mesh.pX.Length * 2) + "] =\r\n" + "{\r\n");

            var n = mesh.pX.Length;

            for (var j = 0; j < n; j++)
            {
                if (wASCI != null)
                {
                    wASCI.Write(mesh.t1[j].ToString(CultureInfo.InvariantCulture) + ',');
                    wASCI.Write(mesh.t2[j].ToString(CultureInfo.InvariantCulture));

                    if (j < n - 1)
                        wASCI.Write(',');
                }
                wBinary.Write((float) mesh.t1[j]);
                wBinary.Write((float) mesh.t2[j]);
            }

            if (wASCI != null)
            {
                wASCI.Write("};");

                if (bWithComma)
                    wASCI.Write(',');

                wASCI.WriteLine();
                wASCI.WriteLine();
            }
        }
#endregion

        /// <summary>
        /// Replaces each block's mesh.bin.gz with a gzip-compressed file of the same name, using
        /// 7z.exe from the assembly's folder. Files with extensions .ascii, .png and .gz in
        /// non-empty subfolders are moved into a parallel &lt;model&gt;.tmp tree, compressed there
        /// and moved back; other files stay in place. Returns silently in NO_MODEL_GZIP mode or
        /// when 7z.exe is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GzipModel(bool bKeepInputFiles)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.NO_MODEL_GZIP))
                return;
            var strMyBasePath = Path.GetDirectoryName(GetType().Assembly.Location);
            var strGzipExe = Path.Combine(strMyBasePath, "7z.exe");

            if (!File.Exists(strGzipExe))
                return;

            var strSub = Directory.GetDirectories(_strPathModel);

            var strZipResultDir = _strPathModel + ".tmp";
            if (!Directory.Exists(strZipResultDir))
                Directory.CreateDirectory(strZipResultDir);
            foreach (var s in strSub)
            {
                var strCurrentBlockDirectory = s;
                var files = Directory.GetFiles(strCurrentBlockDirectory);
                if (files.Length == 0)
                {
                    continue;
                }

                // The target path is found by replacing the model path text with the temporary
                // path, so out/m/3_4 becomes out/m.tmp/3_4.
                var strBlockPath = strCurrentBlockDirectory.Replace(_strPathModel, strZipResultDir);

                if (!Directory.Exists(strBlockPath))
                    Directory.CreateDirectory(strBlockPath);

                foreach (var sF in files)
                {
                    var strFile = sF;
                    var strExt = Path.GetExtension(strFile);
                    switch (strExt)
                    {
                        case ".ascii":
                        case ".png":
                        case ".gz":
                            {
                                var strTarget = strFile.Replace(_strPathModel, strZipResultDir);
                                CoreTools.SafeDeleteFile(strTarget);
                                try
                                {
                                    // If the move fails, the file is copied instead; the original
                                    // stays until the move back overwrites it.
                                    CoreTools.SaveMoveFile(strFile, strTarget);
                                }
                                catch (Exception e)
                                {
                                    File.Copy(strFile, strTarget, true);
                                }
                                break;
                            }
                    }
                }
            }

            using (var process = new ProcessLauncher())
            {
                // Each mesh (<block>/mesh.bin.gz, written uncompressed) is gzipped into <block>/mesh.gz,
                // which the loop below moves back as mesh.bin.gz.
                foreach (var strMesh in Directory.GetFiles(strZipResultDir, "*.bin.gz", SearchOption.AllDirectories))
                {
                    var strCMDMOD = "a -tgzip -mx9 \"" + strMesh.Substring(0, strMesh.Length - ".bin.gz".Length) + ".gz\" \"" + strMesh + "\"";
                    LogLine(strGzipExe + " executed with the following arguments: " + strCMDMOD);
                    // LaunchSync waits for 7z, so mesh.gz exists before the uncompressed input is
                    // deleted.
                    process.LaunchSync(strGzipExe, strCMDMOD);
                    File.Delete(strMesh);
                }
            }

            var strBldirs = Directory.GetDirectories(strZipResultDir);
            LogLine("Handling over " + strBldirs.Length + " folders.");
            foreach (var bldi in strBldirs)
            {
                var files = Directory.GetFiles(bldi, "*.*", SearchOption.AllDirectories);

                foreach (var strF in files)
                {
                    string strTarget;
                    var strExt1 = Path.GetExtension(strF);

                    strTarget = strF;

                    // mesh.gz becomes mesh.bin.gz again, while .ascii and .png files keep their
                    // names.
                    if (strExt1 == ".gz")
                        strTarget = Path.Combine(Path.GetDirectoryName(strTarget), Path.GetFileNameWithoutExtension(strF)) + ".bin.gz";
                    strTarget = strTarget.Replace(strZipResultDir, _strPathModel);

                    // Any existing file at the target is removed first, because File.Move does not
                    // overwrite.
                    CoreTools.SafeDeleteFile(strTarget);

                    File.Move(strF, strTarget);
                }
            }

            CoreTools.SaveDeleteDirectory(strZipResultDir, true);
        }

        /// <summary>
        /// Writes one combined preview file, Preview/&lt;previewx&gt;_&lt;previewy&gt;.ascii under
        /// strOutPathModel, from the preview meshes returned by WriteBlock, in the same binary
        /// layout as a block file. Returns without writing in NO_PREVIEW mode or when the list is
        /// empty. No text copy is made because ww is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WritePreviews(int previewx, int previewy, string strOutPathModel, List<BlockMesh> previewsBigTile)
        {
            if (WorkingMode.CheckOperationMode(WorkingMode.OperationMode.NO_PREVIEW))
                return;
            if (previewsBigTile.Count == 0)
                return;

            var strPreviewFolder = Path.Combine(strOutPathModel, "Preview");
            if (!Directory.Exists(strPreviewFolder))
                Directory.CreateDirectory(strPreviewFolder);
            var strPreviewUri = Path.Combine(strPreviewFolder, "" + previewx + "_" + previewy + ".ascii");

            var n = previewsBigTile.Count;
            
            var ww = new StreamWriter[] {};

            // The file holds binary data despite its .ascii extension.
            var fsPreview = new FileStream(strPreviewUri, FileMode.Create);
            using (var wBinaryData = new BinaryWriter(fsPreview))
            {
                var bounds = new BlockBuffer();

                bounds.minPX = bounds.minPY = bounds.minPZ = float.MaxValue;
                bounds.maxPX = bounds.maxPY = bounds.maxPZ = float.MinValue;

                foreach (var p in previewsBigTile)
                {
                    float minX;
                    float minY;
                    float minZ;
                    float maxX;
                    float maxY;
                    float maxZ;

                    p.GetBoundingbox(out minX, out minY, out minZ, out maxX, out maxY, out maxZ);

                    bounds.minPX = Math.Min(bounds.minPX, minX);
                    bounds.minPY = Math.Min(bounds.minPY, minY);
                    bounds.minPZ = Math.Min(bounds.minPZ, minZ);
                    bounds.maxPX = Math.Max(bounds.maxPX, maxX);
                    bounds.maxPY = Math.Max(bounds.maxPY, maxY);
                    bounds.maxPZ = Math.Max(bounds.maxPZ, maxZ);
                }

                // Material indices in the preview start from 0 in this file's own table,
                // independent of the model's _dicMaterials and of the colors in the model JSON.
                var dicMaterials = new Dictionary<short, short>();
                var dicTextures = new Dictionary<string, Shared.Core.Common.Triple<int, string, string>>();

                foreach (var mesh in previewsBigTile)
                {
                    if(!string.IsNullOrEmpty(mesh.textureName))
                    {
                        var textureName = mesh.textureName;
                        var extension = ".jpg";
                        var strBPath = Path.Combine(strOutPathModel, mesh.textureName + extension);
                        // The .png extension is chosen when the .jpg file does not exist.
                        if (!File.Exists(strBPath))
                            extension = ".png";
                        // The index follows the order of first appearance; a repeated name keeps
                        // its first entry, so every mesh using it shares that index.
                        var v = new Triple<int, string, string>(dicTextures.Count, extension, textureName);
                        if (!dicTextures.ContainsKey(textureName))
                            dicTextures.Add(textureName, v);
                        else if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }
                }

                WriteStartGeom(ww, bounds, wBinaryData, n);
                WriteMeshes(previewsBigTile, ww, wBinaryData, dicTextures, dicMaterials, null, null);
                // With no text writers, the prefix for the empty idx has no effect, and the binary
                // table has the same layout as in block files.
                WriteTextures(ww, wBinaryData, dicTextures, string.Empty);
            }
        }
    }
}
