/*
 * Holds one block's geometry as parallel per-vertex float arrays and per-triangle index arrays,
 * with start-index lists that split the triangles into tin meshes followed by building meshes.
 * Make16BitGeoms repacks such a buffer into several buffers of at most 65535 vertices each, and
 * GetMeshes cuts a buffer into one BlockMesh per texture with its own compact vertex numbering.
 * GetMeshes also builds a low-poly preview tile and a mosaic preview image from the tin meshes.
 * Both paths merge vertices that are equal in value through thread-static scratch buffers:
 * AddVertex fills them, then FinishNew16BitGeom or GetMesh_private copies them out and clears
 * them. Every pass therefore expects those buffers to be empty when it starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SlimMath;
using Shared.Core.Common;
using Shared.Classes;
using Shared.Formats.Common;
using Shared.Geo.Interfaces;

using ImageProcessing = AlvoZo.Shared.Classes.ImageProcessing;

namespace CCF3ToWebGLConverter
{
    /// <summary>
    /// Geometry in structure-of-arrays form: entry k of the p, n and t arrays together is vertex k,
    /// and entry j of i1, i2 and i3 gives the three vertex numbers of triangle j. Start indices
    /// count index positions, three per triangle, so triangle j begins at position 3*j.
    /// </summary>
    public class BlockBuffer
    {
        /// <summary>
        /// Texture coordinates, one pair per vertex; they must match the length of every other
        /// per-vertex array, as ConsistencyCheck asserts.
        /// </summary>
        public float[] t1;
        public float[] t2;

        /// <summary>
        /// Per-vertex normal components nX, nY and nZ, parallel to the position arrays.
        /// </summary>
        public float[] nX;

        public float[] nY;

        public float[] nZ;

        /// <summary>
        /// Per-vertex positions; pX.Length is the vertex count that every triangle corner index
        /// must stay below.
        /// </summary>
        public float[] pX;

        public float[] pY;

        public float[] pZ;

        /// <summary>
        /// One entry per triangle: i1[j], i2[j] and i3[j] are its corner vertex numbers. The
        /// element type stays uint after conversion to 16-bit buffers; only the values are then
        /// bounded by ushort.MaxValue.
        /// </summary>
        public uint[] i1;
        public uint[] i2;
        public uint[] i3;

        /// <summary>
        /// Bounding box of the positions, computed in FinishNew16BitGeom. The extreme start values
        /// mean any real coordinate replaces them, and a buffer with no vertices keeps them.
        /// </summary>
        public float minPX = float.MaxValue, maxPX = float.MinValue, minPY = float.MaxValue, maxPY = float.MinValue, minPZ = float.MaxValue, maxPZ = float.MinValue;

        /// <summary>
        /// Index position where each mesh begins, in ascending order. A mesh ends at the next entry
        /// or, for the last one, at the end of its range. All tin meshes come before all building
        /// meshes in the index arrays.
        /// </summary>
        public readonly List<uint> startIndicesTin;
        public readonly List<uint> startIndicesBuilding;

        /// <summary>
        /// Texture name per mesh, parallel to the matching start-index list.
        /// </summary>
        public readonly List<string> texturesTin;
        public readonly List<string> texturesBuilding;

        /// <summary>
        /// Material number per mesh, parallel to the matching start-index list.
        /// </summary>
        public readonly List<short> materialsTin;
        public readonly List<short> materialsBuilding;

        /// <summary>
        /// Full vertex value used as a dictionary key, so vertices equal in all eight components
        /// collapse into one output vertex whatever their source numbers.
        /// </summary>
        private class vertex
        {
            public float pX, pY, pZ, nX, nY, nZ, t1, t2;

            public vertex(float _pX, float _pY, float _pZ, float _nX, float _nY, float _nZ, float _t1, float _t2)
            {
                pX = _pX;
                pY = _pY;
                pZ = _pZ;
                nX = _nX;
                nY = _nY;
                nZ = _nZ;
                t1 = _t1;
                t2 = _t2;
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as vertex);
            }

            public bool Equals(vertex other)
            {
                if (ReferenceEquals(null, other)) return false;
                if (ReferenceEquals(this, other)) return true;
                // Uses float.Equals, so a NaN component equals NaN and such a key can still be
                // found again.
                return other.pX.Equals(pX) && other.pY.Equals(pY) && other.pZ.Equals(pZ) && other.nX.Equals(nX) && other.nY.Equals(nY) && other.nZ.Equals(nZ) && other.t1.Equals(t1) && other.t2.Equals(t2);
            }

            public override int GetHashCode()
            {
                // Combines all eight components by multiplying by 397 and XOR-ing. unchecked lets
                // the multiplication wrap instead of throwing when the build enables overflow
                // checking.
                unchecked
                {
                    int result = pX.GetHashCode();
                    result = (result * 397) ^ pY.GetHashCode();
                    result = (result * 397) ^ pZ.GetHashCode();
                    result = (result * 397) ^ nX.GetHashCode();
                    result = (result * 397) ^ nY.GetHashCode();
                    result = (result * 397) ^ nZ.GetHashCode();
                    result = (result * 397) ^ t1.GetHashCode();
                    result = (result * 397) ^ t2.GetHashCode();
                    return result;
                }
            }

            /// <summary>
            /// Both operators go through static object.Equals, which handles nulls and same
            /// references and otherwise reaches the overridden Equals.
            /// </summary>
            public static bool operator ==(vertex left, vertex right)
            {
                return Equals(left, right);
            }

            public static bool operator !=(vertex left, vertex right)
            {
                return !Equals(left, right);
            }
        }
        /// <summary>
        /// Per-thread scratch state. The dictionary maps a vertex value to its number in the output
        /// being built, and the lists below hold that output's attributes and triangles in the same
        /// order. ThreadStatic fields start null on every thread, so each one is reached through a
        /// property that creates it on first use.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<vertex, ushort> _dicVb;

        [ThreadStatic]
        private static List<float> _listVbX;

        [ThreadStatic]
        private static List<float> _listVbY;

        [ThreadStatic]
        private static List<float> _listVbZ;

        [ThreadStatic]
        private static List<float> _listNbX;

        [ThreadStatic]
        private static List<float> _listNbY;

        [ThreadStatic]
        private static List<float> _listNbZ;

        [ThreadStatic]
        private static List<float> _listTb1;

        [ThreadStatic]
        private static List<float> _listTb2;

        /// <summary>
        /// Triangle corner lists for the output under construction; listIb1.Count is the number of
        /// triangles added so far.
        /// </summary>
        [ThreadStatic]
        private static List<uint> _listIb1;
        [ThreadStatic]
        private static List< uint> _listIb2;
        [ThreadStatic]
        private static List<uint> _listIb3;

        /// <summary>
        /// ID data read by IDManager to get an ID string per index position, and produced for new
        /// buffers by IDBuilder.
        /// </summary>
        public string[] IDMarkerStringTable;

        public List<int[]> IdMarker;

        /// <summary>
        /// The setter is private; FinishNew16BitGeom sets the flag once the buffer's vertex numbers
        /// fit a ushort.
        /// </summary>
        private bool _isConvertedTo16BitIndexBuffer;
        public bool IsConvertedTo16BitIndexBuffer
        {
            get { return _isConvertedTo16BitIndexBuffer; }
            private set { _isConvertedTo16BitIndexBuffer = value;}
        }

        /// <summary>
        /// Only the per-mesh lists are created here. The geometry arrays stay null until they are
        /// filled, and ConsistencyCheck needs them set.
        /// </summary>
        public BlockBuffer()
        {

            startIndicesTin = new List<uint>();
            startIndicesBuilding = new List<uint>();

            texturesTin = new List<string>();
            texturesBuilding = new List<string>();

            materialsTin = new List<short>();
            materialsBuilding = new List<short>();
        }

        /// <summary>
        /// Debug-only validation of the invariants that the other methods index by, since
        /// Debug.Assert is dropped from release builds. It checks that parallel lists and arrays
        /// agree in length, that start indices lie within the index positions, and that every
        /// triangle corner names an existing vertex. With bCheck16bit the corners must also fit a
        /// ushort.
        /// </summary>
        public void ConsistencyCheck(bool bCheck16bit)
        {
            Debug.Assert(texturesTin.Count == startIndicesTin.Count);

            Debug.Assert(materialsTin.Count == startIndicesTin.Count);

            Debug.Assert(texturesBuilding.Count == startIndicesBuilding.Count);

            Debug.Assert(materialsBuilding.Count == startIndicesBuilding.Count);

            Debug.Assert(i1.Length == i2.Length);

            Debug.Assert(i1.Length == i3.Length);

            Debug.Assert(t1.Length == t2.Length);

            Debug.Assert(t1.Length == nX.Length);

            Debug.Assert(t1.Length == nY.Length);

            Debug.Assert(t1.Length == nZ.Length);

            Debug.Assert(t1.Length == pX.Length);

            Debug.Assert(t1.Length == pY.Length);

            Debug.Assert(t1.Length == pZ.Length);

            foreach (uint t in startIndicesTin)
            {
                uint i = (uint) t;

                // Equality is allowed, so a start index may sit exactly at the end of the index
                // data.
                Debug.Assert(i <= i1.Length * 3);
            }

            foreach (uint t in startIndicesBuilding)
            {
                uint i = (uint)t;

                Debug.Assert(i <= i1.Length * 3);
            }

            foreach (uint t in i1)
            {
                uint i = t;

                if (bCheck16bit)
                    Debug.Assert(i <= ushort.MaxValue);

                Debug.Assert(i < pX.Length);

            }

            foreach (uint t in i2)
            {
                uint i = t;

                if (bCheck16bit)
                    Debug.Assert(i <= ushort.MaxValue);

                Debug.Assert(i < pX.Length);

            }

            foreach (uint t in i3)
            {
                uint i = t;

                if (bCheck16bit)
                    Debug.Assert(i <= ushort.MaxValue);

                Debug.Assert(i < pX.Length);

            }
        }

        /// <summary>
        /// Each scratch property creates the calling thread's instance on first read; the setter
        /// lets ClearBuffer swap in new instances.
        /// </summary>
        private static Dictionary<vertex, ushort> dicVb
        {
            set { _dicVb = value; }
            get { return _dicVb ?? (_dicVb = new Dictionary<vertex, ushort>()); }
        }

        private static List<float> listVbX
        {
            set { _listVbX = value; }
            get { return _listVbX ?? (_listVbX = new List<float>()); }
        }

        private static List<float> listVbY
        {
            set { _listVbY = value; }
            get { return _listVbY ?? (_listVbY = new List<float>()); }
        }

        private static List<float> listVbZ
        {
            set { _listVbZ = value; }
            get { return _listVbZ ?? (_listVbZ = new List<float>()); }
        }

        private static List<float> listNbX
        {
            set { _listNbX = value; }
            get { return _listNbX ?? (_listNbX = new List<float>()); }
        }

        private static List<float> listNbY
        {
            set { _listNbY = value; }
            get { return _listNbY ?? (_listNbY = new List<float>()); }
        }

        private static List<float> listNbZ
        {
            set { _listNbZ = value; }
            get { return _listNbZ ?? (_listNbZ = new List<float>()); }
        }

        private static List<float> listTb1
        {
            set { _listTb1 = value; }
            get { return _listTb1 ?? (_listTb1 = new List<float>()); }
        }

        private static List<float> listTb2
        {
            set { _listTb2 = value; }
            get { return _listTb2 ?? (_listTb2 = new List<float>()); }
        }
        private static List<uint> listIb1
        {
            set { _listIb1 = value; }
            get { return _listIb1 ?? (_listIb1 = new List<uint>()); }
        }
        private static List<uint > listIb2
        {
            set { _listIb2 = value; }
            get { return _listIb2 ?? (_listIb2 = new List<uint>()); }
        }

        private static List<uint> listIb3
        {
            set { _listIb3 = value; }
            get { return _listIb3 ?? (_listIb3 = new List<uint>()); }
        }

        /// <summary>
        /// With bClear true, the current lists are emptied and keep their capacity for the next
        /// output. With false, they are replaced by new empty instances, dropping the old ones and
        /// the capacity they grew. Either way the dictionary and all lists are empty afterwards.
        /// </summary>
        private static void ClearBuffer( bool bClear)
        {
            if (bClear)
            {
                dicVb.Clear();
                listVbX.Clear();
                listVbY.Clear();
                listVbZ.Clear();
                listNbX.Clear();
                listNbY.Clear();
                listNbZ.Clear();
                listTb1.Clear();
                listTb2.Clear();
                listIb1.Clear();
                listIb2.Clear();
                listIb3.Clear();
            }
            else
            {
                dicVb = new Dictionary<vertex, ushort>();
                listVbX = new List<float>();
                listVbY = new List<float>();
                listVbZ = new List<float>();
                listNbX = new List<float>();
                listNbY = new List<float>();
                listNbZ = new List<float>();
                listTb1 = new List<float>();
                listTb2 = new List<float>();
                listIb1 = new List<uint>();
                listIb2 = new List<uint>();
                listIb3 = new List<uint>();
            }
        }

        /// <summary>
        /// Repacks geom32 into buffers that each hold at most 65535 vertices, keeping mesh order,
        /// textures, materials and IDs. Triangles are copied in order. When a triangle's new
        /// vertices would push the current buffer past the limit, that buffer is finished, a new
        /// one is started, and the mesh being copied is opened again in it at index 0.
        /// </summary>
        public static List<BlockBuffer> Make16BitGeoms(BlockBuffer geom32)
        {

            // Starts from fresh scratch lists in case an earlier pass on this thread left data in
            // them.
            ClearBuffer(false);

            List<BlockBuffer> geoms = new List<BlockBuffer>();

            BlockBuffer geom16 = new BlockBuffer();

            uint nextIndexPerFrame;


            // IDManager reads IDs of the source by source index position; idBuilder16 collects
            // them by position in the output buffer in progress.
            IDManager idManager = new IDManager(geom32.IDMarkerStringTable, geom32.IdMarker);
            IDBuilder idBuilder16 = new IDBuilder();

            geom32.ConsistencyCheck(false);

            uint globalIndexLocation = 0;
            uint localIndexLocation;

            uint localIndexBound = 0;
            uint globalIndexBound = 0;

            // Slot 0 of these arrays is the tin group and slot 1 the building group, so all tin
            // meshes are copied before any building mesh, matching the source layout.
            List<uint>[] listStartIndices = new []{ geom32.startIndicesTin, geom32.startIndicesBuilding };
            List<string>[] listTextures = new []{ geom32.texturesTin, geom32.texturesBuilding };
            List<short>[] listMaterials = new []{ geom32.materialsTin, geom32.materialsBuilding };

            for (int iIndex = 0; iIndex < 2; iIndex++)
            {
                // End of the current group in index positions. Tin meshes end where the first
                // building mesh starts, or at the data end if there are no buildings; building
                // meshes end at the data end. Example: 100 triangles with buildings starting at
                // 240 give 240 for tins and 300 for buildings.
                uint rangeEnd = iIndex == 1 || listStartIndices[1].Count == 0 ? (uint)(geom32.i1.Length * 3) : listStartIndices[1][0];

                var startIndicesBasetruct = listStartIndices[iIndex];

                var texturesBasetruct = listTextures[iIndex];

                var materialBasetruct = listMaterials[iIndex];

                // These point into the output buffer in progress and are re-pointed whenever a new
                // output buffer is started.
                List<string> listTextuesBaseIteration =  iIndex == 0 ? geom16.texturesTin : geom16.texturesBuilding;

                List<short> listMateralsBaseIteration = iIndex == 0 ? geom16.materialsTin : geom16.materialsBuilding;

                List<uint> listStartIndicesBaseIteration = iIndex == 0 ? geom16.startIndicesTin : geom16.startIndicesBuilding;
                
                for (int iMesh = 0; iMesh < startIndicesBasetruct.Count; ++iMesh)
                {
                    string strTextureCurrentMesh = texturesBasetruct[iMesh];
                    short strMaterialCurrentMesh = materialBasetruct[iMesh];

                    listTextuesBaseIteration.Add(strTextureCurrentMesh);
                    listMateralsBaseIteration.Add(strMaterialCurrentMesh);

                    // The mesh begins at the current output position, which restarts at 0 in each
                    // new output buffer.
                    listStartIndicesBaseIteration.Add(globalIndexBound);

                    uint offsetMeshIndexGlobal = startIndicesBasetruct[iMesh];

                    if (iMesh < startIndicesBasetruct.Count - 1) // look at next texture base index
                    {
                        nextIndexPerFrame = startIndicesBasetruct[iMesh + 1];
                    }
                    else // until reach geometry end
                    {
                        nextIndexPerFrame = rangeEnd;
                    }


                    // A mesh must span whole triangles, a multiple of 3 index positions.
                    Debug.Assert((nextIndexPerFrame - offsetMeshIndexGlobal) % 3 == 0);

                    localIndexLocation = offsetMeshIndexGlobal;

                    for (; localIndexLocation < nextIndexPerFrame; localIndexLocation += 3)
                    {
                        // The ID is fetched by source position so it can be re-recorded at the
                        // triangle's new position; a null result records nothing.
                        string idNext = idManager.GetIDString((int)localIndexLocation);

                        // Triangle number in the source, for example position 45 gives triangle
                        // 15. After the loops it holds the last triangle copied, which the
                        // assertion below checks.
                        globalIndexLocation = (uint)(localIndexLocation / 3);

                        uint nI1 = geom32.i1[globalIndexLocation];
                        uint nI2 = geom32.i2[globalIndexLocation];
                        uint nI3 = geom32.i3[globalIndexLocation];

                        // Full vertex values are built so that equal vertices from different
                        // source numbers still merge.
                        vertex verI1 = new vertex(geom32.pX[nI1], geom32.pY[nI1], geom32.pZ[nI1], geom32.nX[nI1], geom32.nY[nI1], geom32.nZ[nI1], geom32.t1[nI1], geom32.t2[nI1]);
                        vertex verI2 = new vertex(geom32.pX[nI2], geom32.pY[nI2], geom32.pZ[nI2], geom32.nX[nI2], geom32.nY[nI2], geom32.nZ[nI2], geom32.t1[nI2], geom32.t2[nI2]);
                        vertex verI3 = new vertex(geom32.pX[nI3], geom32.pY[nI3], geom32.pZ[nI3], geom32.nX[nI3], geom32.nY[nI3], geom32.nZ[nI3], geom32.t1[nI3], geom32.t2[nI3]);

                        ushort bI1, bI2, bI3;
                        bool bF1, bF2, bF3;

                        bF1 = dicVb.TryGetValue(verI1, out bI1);
                        bF2 = dicVb.TryGetValue(verI2, out bI2);
                        bF3 = dicVb.TryGetValue(verI3, out bI3);

                        // Counts the corners not yet in the current output. Two equal new corners
                        // are counted twice, which can only close a buffer earlier and never lets
                        // it pass the limit.
                        int numVerticesToAdd =
                            (bF1 ? 0 : 1) +
                            (bF2 ? 0 : 1) +
                            (bF3 ? 0 : 1);

                        


                        // Flushes before adding would exceed 65535 vertices. Example: with 65534
                        // vertices held and two new corners, 65536 > 65535, so the current buffer
                        // is closed and this triangle starts the next one.
                        if (numVerticesToAdd > 0 && dicVb.Count + numVerticesToAdd > ushort.MaxValue)
                        {
                            // Finishing also empties dicVb and the scratch lists and hands
                            // idBuilder16 a new builder through ref.
                            FinishNew16BitGeom(geom16, ref idBuilder16);
                            geoms.Add(geom16);
                             
                            geom16 = new BlockBuffer();

                            // The mesh in progress continues in the new buffer with the same
                            // texture and material, starting at its position 0.
                            listTextuesBaseIteration = iIndex == 0 ? geom16.texturesTin : geom16.texturesBuilding;
                            listMateralsBaseIteration = iIndex == 0 ? geom16.materialsTin : geom16.materialsBuilding;

                            listStartIndicesBaseIteration = iIndex == 0 ? geom16.startIndicesTin : geom16.startIndicesBuilding;

                            listTextuesBaseIteration.Add(strTextureCurrentMesh);
                            listMateralsBaseIteration.Add(strMaterialCurrentMesh);

                            globalIndexBound = 0;

                            listStartIndicesBaseIteration.Add(globalIndexBound);

                            // The new buffer's dictionary is empty, so all three corners must be
                            // added again.
                            bF3 = bF2 = bF1 = false;
                        }



                        // After each addition the later corners are looked up again. A corner
                        // equal to one just added must reuse its number rather than be appended a
                        // second time.
                        if(!bF1)
                        {
                            bI1 = AddVertex(verI1,geom32,nI1);
                            bF2 = dicVb.TryGetValue(verI2, out bI2);
                            bF3 = dicVb.TryGetValue(verI3, out bI3);
                        }

                        if (!bF2)
                        {
                            bI2 = AddVertex(verI2, geom32, nI2);
                            bF3 = dicVb.TryGetValue(verI3, out bI3);
                        }

                        if (!bF3)
                            bI3 = AddVertex(verI3, geom32, nI3);

                        // Output index position of this triangle: three times the number of
                        // triangles already in the buffer.
                        uint localIndexCurrentFrameGeom =(uint)( listIb1.Count * 3);

                        // Recorded once per triangle at its first position, and only when an ID
                        // was found.
                        if (idNext != null)
                            idBuilder16.Index(localIndexCurrentFrameGeom, idNext);

                        listIb1.Add(bI1);
                        listIb2.Add(bI2);
                        listIb3.Add(bI3);
    
                        

                        localIndexBound += 3;
                        // Tracks the output position; its value becomes the start index of the
                        // next mesh.
                        globalIndexBound += 3;
                    } 
                }


            }

            // Every source triangle must have been visited, ending on the last one.
            Debug.Assert(globalIndexLocation == geom32.i1.Length - 1);

            // The last buffer is always finished but kept only if it holds triangles.
            FinishNew16BitGeom(geom16,ref idBuilder16);

            if (geom16.i1.Length > 0)
            {
                geoms.Add(geom16);
            }


            // Replacing the scratch lists releases the capacity they grew during this pass.
            ClearBuffer(false);

            return geoms;
        }

        /// <summary>
        /// Appends the vertex to the scratch buffers and returns its new number, which is the
        /// vertex count before adding, so numbers stay dense from 0. Attributes are copied from
        /// geom32 at index, the source number of the same vertex. If the vertex is already present,
        /// the existing number is returned and nothing is appended. The checked cast throws
        /// OverflowException once 65536 vertices are present.
        /// </summary>
        private static ushort AddVertex(vertex vertex, BlockBuffer geom32, uint index)
        {
            ushort vIndex;

            if (!dicVb.TryGetValue(vertex, out vIndex))
            {

                vIndex = checked((ushort)dicVb.Count);
                dicVb.Add(vertex, vIndex);

                // pX is appended here and the other attributes after the branch. The early return
                // for a known vertex skips both, keeping every list as long as the dictionary.
                listVbX.Add(geom32.pX[index]);
            }
            else
            {
                if (Debugger.IsAttached)
                    Debugger.Break();

                return vIndex;
            }

            listVbY.Add(geom32.pY[index]);
            listVbZ.Add(geom32.pZ[index]);
            listNbX.Add(geom32.nX[index]);
            listNbY.Add(geom32.nY[index]);
            listNbZ.Add(geom32.nZ[index]);
            listTb1.Add(geom32.t1[index]);
            listTb2.Add(geom32.t2[index]);

            return vIndex;
        }

        /// <summary>
        /// Moves everything gathered for the current output into blockBuffer: the ID data from
        /// builder16, arrays copied from the scratch lists, and then the bounding box. The copies
        /// must be taken before ClearBuffer(true) at the end empties the lists for the next output.
        /// builder16 is replaced through ref so the caller continues with an empty builder.
        /// </summary>
        private static void FinishNew16BitGeom(BlockBuffer blockBuffer,ref IDBuilder builder16)
        {

            string[] i_buffer_ID_marker_stringtable = builder16.GetArray();
            List<int[]> i_buffer_ID_marker = builder16.GetList();

            blockBuffer.IDMarkerStringTable = i_buffer_ID_marker_stringtable;
            blockBuffer.IdMarker = i_buffer_ID_marker;

            builder16 = new IDBuilder();

            blockBuffer.pX = listVbX.ToArray();
            blockBuffer.pY = listVbY.ToArray();
            blockBuffer.pZ = listVbZ.ToArray();
            blockBuffer.nX = listNbX.ToArray();
            blockBuffer.nY = listNbY.ToArray();
            blockBuffer.nZ = listNbZ.ToArray();
            blockBuffer.t1 = listTb1.ToArray();
            blockBuffer.t2 = listTb2.ToArray();
            blockBuffer.i1 = listIb1.ToArray();
            blockBuffer.i2 = listIb2.ToArray();
            blockBuffer.i3 = listIb3.ToArray();



            // Bounding box over all vertices; with no vertices the initial extremes stay in place.
            for (int i = 0; i < blockBuffer.pX.Length; i++)
            {
                if (blockBuffer.pX[i] > blockBuffer.maxPX)
                    blockBuffer.maxPX = blockBuffer.pX[i];

                if (blockBuffer.pX[i] < blockBuffer.minPX)
                    blockBuffer.minPX = blockBuffer.pX[i];

                if (blockBuffer.pY[i] > blockBuffer.maxPY)
                    blockBuffer.maxPY = blockBuffer.pY[i];

                if (blockBuffer.pY[i] < blockBuffer.minPY)
                    blockBuffer.minPY = blockBuffer.pY[i];

                if (blockBuffer.pZ[i] > blockBuffer.maxPZ)
                    blockBuffer.maxPZ = blockBuffer.pZ[i];

                if (blockBuffer.pZ[i] < blockBuffer.minPZ)
                    blockBuffer.minPZ = blockBuffer.pZ[i];
            }

            // Asserts the 16-bit range that the splitting in Make16BitGeoms maintains.
            blockBuffer.ConsistencyCheck(true);


            blockBuffer.IsConvertedTo16BitIndexBuffer = true;

            ClearBuffer(true);

        }

        /// <summary>
        /// Distance in the X-Z plane between v1 and (x2, z2); height is ignored.
        /// </summary>
        private static float Distance(Vector2 v1, float x2, float z2)
        {
            return (v1 - new Vector2(x2, z2)).Length();
        }

        /// <summary>
        /// Writes a preview tile mesh covering the bounding boxes of the given tin meshes
        /// </summary>
        private BlockMesh WriteDGMTile(List<BlockMesh> tins, string idx, Dictionary<Pair<int>, float> dicHeights, Dictionary<string, Pair<float>> dicWidthHeight, Dictionary<string, Triple<int, string, string>> dicTextures, string strPathModel, int typeTinpreview, string geolocation, bool bCreatePreviews, ref Color? previewDefaultClearColor)
        {
            // Each tin with vertices becomes one quad of two triangles over its X-Z bounding box,
            // so the tile has 4 vertices and 2 triangles per such tin. Corner heights come from
            // the tin vertex nearest each corner. Any exception breaks into an attached debugger
            // and is then rethrown with its stack intact.
            try
            {
                // Null or empty input yields no tile.
                if (tins == null || tins.Count == 0)
                    return null;

                BlockMesh tile = new BlockMesh();
                tile.type = typeTinpreview;
                tile.materialindex = -1;
                tile.textureName = string.Empty;
                tile.IDMarkerStringTable = new string[0];
                tile.IdMarker = new List<int[]>();

                List<Vector3> listVertex = new List<Vector3>();
                List<Face16> listIndices = new List<Face16>();

                // Union of all tin boxes, used for the tile's texture coordinates and its recorded
                // size.
                float xMin = float.MaxValue;
                float zMin = float.MaxValue;
                float xMax = float.MinValue;
                float zMax = float.MinValue;

                foreach (BlockMesh tin in tins)
                {
                    // A tin without vertices has no box or height to sample, so it adds no quad.
                    if (tin.pX.Length == 0)
                    {
                        continue;
                    }

                    float x1, y1, z1, x2, y2, z2;

                    // (x1, z1) is used as the lower corner and (x2, z2) as the upper corner; the
                    // texture-coordinate assertions below depend on that.
                    tin.GetBoundingbox(out x1, out y1, out z1, out x2, out y2, out z2);

                    xMin = Math.Min(xMin, x1);
                    zMin = Math.Min(zMin, z1);

                    xMax = Math.Max(xMax, x2);
                    zMax = Math.Max(zMax, z2);

                    Vector2 vec1 = new Vector2(x1, z1);
                    Vector2 vec2 = new Vector2(x1, z2);
                    Vector2 vec3 = new Vector2(x2, z2);
                    Vector2 vec4 = new Vector2(x2, z1);

                    // Each corner starts with the first vertex's height and takes the height of
                    // whichever vertex lies closest to it in X-Z. On equal distances the earlier
                    // vertex wins.
                    float height1 = tin.pY[0];
                    float height2 = tin.pY[0];
                    float height3 = tin.pY[0];
                    float height4 = tin.pY[0];

                    float dist1 = float.MaxValue;
                    float dist2 = float.MaxValue;
                    float dist3 = float.MaxValue;
                    float dist4 = float.MaxValue;

                    for (int k = 0; k < tin.pX.Length; k++)
                    {
                        float currX = tin.pX[k];
                        float currY = tin.pY[k];
                        float currZ = tin.pZ[k];

                        float d1 = Distance(vec1, currX, currZ);
                        float d2 = Distance(vec2, currX, currZ);
                        float d3 = Distance(vec3, currX, currZ);
                        float d4 = Distance(vec4, currX, currZ);

                        if (d1 < dist1)
                        {
                            dist1 = d1;
                            height1 = currY;
                        }

                        if (d2 < dist2)
                        {
                            dist2 = d2;
                            height2 = currY;
                        }

                        if (d3 < dist3)
                        {
                            dist3 = d3;
                            height3 = currY;
                        }

                        if (d4 < dist4)
                        {
                            dist4 = d4;
                            height4 = currY;
                        }
                            
                    }

                    // dicHeights is shared across calls and keyed by corner coordinates rounded to
                    // whole units. The first height stored for a corner is reused by every later
                    // quad touching it, so neighbouring quads meet at one height. Example: corners
                    // (99.6, 200.2) and (100.4, 199.9) both map to (100, 200).
                    Pair<int> pair1 = new Pair<int>((int)Math.Round(x1), (int)Math.Round(z1));

                    float v1;
                    if (!dicHeights.TryGetValue(pair1, out v1))
                        dicHeights.Add(pair1, v1 = height1);

                    Pair<int> pair2 = new Pair<int>((int)Math.Round(x1), (int)Math.Round(z2));

                    float v2;
                    if (!dicHeights.TryGetValue(pair2, out v2))
                        dicHeights.Add(pair2, v2 = height2);

                    Pair<int> pair3 = new Pair<int>((int)Math.Round(x2), (int)Math.Round(z2));

                    float v3;
                    if (!dicHeights.TryGetValue(pair3, out v3))
                        dicHeights.Add(pair3, v3 = height3);

                    Pair<int> pair4 = new Pair<int>((int)Math.Round(x2), (int)Math.Round(z1));

                    float v4;
                    if (!dicHeights.TryGetValue(pair4, out v4))
                        dicHeights.Add(pair4, v4 = height4);

                    // Vertices are added in the order (x1,z1), (x2,z1), (x2,z2), (x1,z2). The
                    // faces (0,2,1) and (0,3,2) split the quad along the diagonal from the first
                    // vertex to the third.
                    int indexCount = listVertex.Count;
                    listVertex.Add(new Vector3(x1, v1, z1));
                    listVertex.Add(new Vector3(x2, v4, z1));
                    listVertex.Add(new Vector3(x2, v3, z2));
                    listVertex.Add(new Vector3(x1, v2, z2));

                    // The checked context makes the ushort casts throw once a vertex number passes
                    // 65535, which happens beyond 16384 quads.
                    listIndices.Add(checked(new Face16((ushort)(indexCount + 0), (ushort)(indexCount + 2), (ushort)(indexCount + 1))));
                    listIndices.Add(checked(new Face16((ushort)(indexCount + 0), (ushort)(indexCount + 3), (ushort)(indexCount + 2))));
                }


                tile.pX = new float[listVertex.Count];
                tile.pY = new float[listVertex.Count];
                tile.pZ = new float[listVertex.Count];
                tile.nX = new float[listVertex.Count];
                tile.nY = new float[listVertex.Count];
                tile.nZ = new float[listVertex.Count];

                tile.t1 = new float[listVertex.Count];
                tile.t2 = new float[listVertex.Count];


                // Called height but measured along Z: the tile's extent on the ground.
                float width = xMax - xMin;
                float height = zMax - zMin;

                // The size is stored per tile id only when a dictionary is given.
                if (dicWidthHeight != null)
                    dicWidthHeight[idx] = new Pair<float>(width, height);


                // Same relative path that CreateLowResImage records for the preview image.
                string outPath = Path.Combine(idx, "globetile" + ".png");


                texturesTin.Add(outPath);

                tile.textureName = outPath;


                    // The preview image is built only on request, and only from tins that have a
                    // texture name.
                    if (bCreatePreviews && tins != null && tins.Count > 0)
                    {
                        List<string> textures = new List<string>();
                        foreach (BlockMesh _tin in tins)
                        {
                            if (!string.IsNullOrEmpty(_tin.textureName))
                                textures.Add(_tin.textureName);
                        }
                        CreateLowResImage(strPathModel, textures, idx, dicTextures, width, height, geolocation, texturesTin, ref previewDefaultClearColor);
                    }
                
                
                int vertexIndex  = 0;
                foreach (Vector3 vector3 in listVertex)
                {
                    tile.pX[vertexIndex] = vector3.X;
                    tile.pY[vertexIndex] = vector3.Y;
                    tile.pZ[vertexIndex] = vector3.Z;
                    // Every normal points straight up along +Y.
                    tile.nX[vertexIndex] = 0.0f;
                    tile.nY[vertexIndex] = 1f;
                    tile.nZ[vertexIndex] = 0.0f;

                    // Coordinates are normalized to 0..1 over the union box and then inverted.
                    // Example: xMin 100, width 200 and X 150 give 0.25, stored as 0.75.
                    float t1 = vector3.X - xMin;

                    Debug.Assert(t1 >= 0);

                    t1 = t1 /width;

                    Debug.Assert(t1 <= 1);

                    float t2 = vector3.Z - zMin;

                    Debug.Assert(t2 >= 0);

                    t2 = t2 / height;

                    Debug.Assert(t2 <= 1);

                    tile.t1[vertexIndex] = 1 - t1;
                    tile.t2[vertexIndex] = 1 - t2;

                    vertexIndex++;

                }

                // Face indices are copied into the tile's ushort arrays in the same order.
                tile.i1 = new ushort[listIndices.Count];
                tile.i2 = new ushort[listIndices.Count];
                tile.i3 = new ushort[listIndices.Count];

                int index = 0;
                foreach (Face16 faceIndex in listIndices)
                {
                    tile.i1[index] = faceIndex.i1;
                    tile.i2[index] = faceIndex.i2;
                    tile.i3[index] = faceIndex.i3;

                    index++;
                }


                return tile;
            }
            catch (Exception)
            {
                if(Debugger.IsAttached)
                    Debugger.Break();

                throw;
            }

        }

        /// <summary>
        /// Returns a power of two near nValue: nValue itself if it already is one, otherwise the
        /// next higher (mode 1), the next lower (mode -1) or the nearer one, with ties going up.
        /// Zero gives 1. Example: 5 gives 8, 4 or 4 by mode; 6 gives 8 in the nearest mode, since
        /// 6-4 is not less than 8-6.
        /// </summary>
        private static int FindPowerOfTwo(int nValue, int mode)
        {
            if (nValue == 0)
                return 1;

            int nResult = 1;
            int nSrc = nValue;
            // nResult ends as 2 raised to the bit length of nValue, the power just above it. 5
            // (binary 101) takes three shifts, giving 8.
            while (nValue > 0)
            {
                nValue >>= 1;

                nResult <<= 1;
            }

            // Exact powers of two come back unchanged: 4 gives nResult 8, and 4*2 equals 8.
            if (nSrc * 2 == nResult)
                return nSrc;

            switch (mode)
            {
                case 1:
                    return nResult;
                case -1:
                    return nResult >> 1;
                default:
                    int p1 = nResult >> 1;
                    return nSrc - p1 < nResult - nSrc ? p1 : nResult;
            }
        }

        /// <summary>
        /// Builds one preview image by laying the textures of the given blocks side by side on
        /// their block grid. They are scaled to fit a bitmap sized from the tile's ground extent,
        /// saved under strPathModel, and a DDS conversion is attempted. Block coordinates come from
        /// the texture file names; if none qualify, nothing is written. previewDefaultClearColor is
        /// filled on first use and carried to later calls through ref.
        /// </summary>
        public static void CreateLowResImage(string strPathModel, List<string> textures, string idx, Dictionary<string, Triple<int, string, string>> dicTextures, float width_m, float height_m, string geolocation, List<string> texturesTin_, ref Color? previewDefaultClearColor)
        {
            Dictionary<BlockIdx, Pair<string, Pair<int>>> dic = new Dictionary<BlockIdx, Pair<string, Pair<int>>>();

            int minX = int.MaxValue;
            int minY = int.MaxValue;

            int maxX = int.MinValue;
            int maxY = int.MinValue;

            foreach (string field in textures)
            {
                if (string.IsNullOrEmpty(field))
                    continue;


                // The name without extension and with _webgl removed is what BlockIdx is built
                // from; names with fewer than two underscore-separated parts are skipped.
                string s1 = Path.GetFileNameWithoutExtension(field).Replace("_webgl", "");

                if (s1.Split('_').Length < 2)
                    continue;

                BlockIdx blockIdx = new BlockIdx(s1);

                minX = Math.Min(minX, blockIdx.X);
                minY = Math.Min(minY, blockIdx.Y);

                maxX = Math.Max(maxX, blockIdx.X);
                maxY = Math.Max(maxY, blockIdx.Y);

   
                // A later texture with the same block index replaces an earlier one. The size slot
                // stays null until the image is read.
                dic[blockIdx] = new Pair<string, Pair<int>>(field, null);
            }

            if (dic.Count == 0)
                return;

            // Stays 24-bit RGB unless a non-indexed source image is read, in which case the last
            // such image's format is used. Indexed formats are avoided because Graphics cannot
            // draw onto them.
            PixelFormat pixelFormat = PixelFormat.Format24bppRgb;

            int numTexturesX = 1 + (maxX - minX);
            int numTexturesY = 1 + (maxY - minY);

            int maxUnitHeight = 0;

            // First pass: for each column of blocks, the heights of the images found are summed,
            // and maxUnitHeight becomes the tallest column in source pixels. Missing files add
            // nothing and leave the size unset.
            for (int x = minX; x <= maxX; x++)
            {
                int maxH = 0;

                for (int y = minY; y <= maxY; y++)
                {
                    BlockIdx blockIdx = new BlockIdx(x , y);

                    Pair<string, Pair<int>> _v;
                    if (dic.TryGetValue(blockIdx, out _v))
                    {
                        // Image path: the texture name joined with the second item of its
                        // dicTextures entry, with .dds swapped for .png. A name missing from
                        // dicTextures throws.
                        string path = Path.Combine(strPathModel, _v.V1 + dicTextures[_v.V1].V2.Replace(".dds", ".png"));

                        if (File.Exists(path))
                        {
                            using (Image image = Image.FromFile(path))
                            {
                                if ((image.PixelFormat & PixelFormat.Indexed) == 0)
                                    pixelFormat = image.PixelFormat;

                                _v.V2 = new Pair<int>(image.Width, image.Height);

                                // The first image read sets the background colour by shrinking it
                                // to a single pixel; if that fails, a fixed colour is used.
                                if (previewDefaultClearColor == null)
                                {
                                    try
                                    {
                                        using (Bitmap preview = ImageProcessing.ResizeImage(image, 1, 1))
                                            previewDefaultClearColor = preview.GetPixel(0, 0);
                                    }
                                    catch (Exception e)
                                    {
                                        previewDefaultClearColor = Color.FromArgb(97, 112, 93);
                                    }
                                }
                            }

                            maxH += _v.V2.V2;
                        }


                    }

                    maxUnitHeight = Math.Max(maxUnitHeight, maxH);

                }
            }

            int maxUnitWidth = 0;

            // Second pass: for each row, the widths of images whose size was read are summed, and
            // maxUnitWidth becomes the widest row.
            for (int y = minY; y <= maxY; y++)
            {
                int maxW = 0;
                for (int x = minX; x <= maxX; x++)
                {
                    BlockIdx blockIdx = new BlockIdx(x, y);

                    Pair<string, Pair<int>> _v;

                    if (dic.TryGetValue(blockIdx, out _v) && _v != null && _v.V2 != null)
                    {
                        maxW += _v.V2.V1;
                    }

                    maxUnitWidth = Math.Max(maxUnitWidth, maxW);
                }
            }


            // One preview pixel per 5 units of ground extent, rounded up to a power of two.
            // Example: width_m 1000 gives 200, then 256.
            int lowResTextureWidth = (int)(width_m / 5);
            int lowResTextureHeight = (int)(height_m / 5);

            lowResTextureWidth = FindPowerOfTwo(lowResTextureWidth, 1);
            lowResTextureHeight = FindPowerOfTwo(lowResTextureHeight, 1);

            float averageSizeM = (width_m / lowResTextureWidth + height_m / lowResTextureHeight) / 2f;

            // Source pixels per preview pixel across the whole mosaic. Example: a row 2048 wide
            // into 256 gives 8, so a 1024-wide image is drawn 128 wide. FindPowerOfTwo returns at
            // least 1 here, and the ratios use the sizes before the minimum of 4 below.
            float resizeXRatio = ((float)maxUnitWidth) / (lowResTextureWidth);
            float resizeYRatio = ((float)maxUnitHeight) / (lowResTextureHeight);

            // The bitmap is at least 4 by 4 pixels.
            if (lowResTextureWidth < 4)
                lowResTextureWidth = 4;

            if (lowResTextureHeight < 4)
                lowResTextureHeight = 4;

            
                        // Background colour when no image supplied one.
                        if (previewDefaultClearColor == null)
            previewDefaultClearColor = Color.FromArgb(97, 112, 93);

            string outPath;

            using (Bitmap preview = new Bitmap(lowResTextureWidth, lowResTextureHeight, pixelFormat))
            {
                using(Graphics graphics = Graphics.FromImage(preview))
                {
                    graphics.Clear(previewDefaultClearColor.Value);

                    int wAccumulator = 0;


                    // Rows are drawn from the highest Y index down and columns from the highest X
                    // index down, so the highest indices land at the top left. wAccumulator is the
                    // vertical offset of the current row and xAccumulator the horizontal offset
                    // within it.
                    for (int y = maxY; y >= minY; y--)
                    {
                        int xAccumulator = 0;
                        int hAccumulator = 0;

                        for (int x = maxX; x >= minX; x--)
                        {
                            BlockIdx blockIdx = new BlockIdx(x, y);

                            Pair<string, Pair<int>> _v;
                            if (dic.TryGetValue(blockIdx, out _v))
                            {

                                {

                                    string path = Path.Combine(strPathModel, _v.V1 + dicTextures[_v.V1].V2.Replace(".dds", ".png"));

                                    if (File.Exists(path))
                                    {


                                        using (Image image = Image.FromFile(path))
                                        {

                                            int w, h;
                                            // The last column and the last row stretch to the
                                            // bitmap edge so that rounding of the scaled sizes
                                            // leaves no gap; the other images are scaled by the
                                            // ratios.
                                            if (x == minX)
                                                w = preview.Width - xAccumulator;
                                            else
                                                w = (int)(image.Width / resizeXRatio);

                                            if (y == minY)
                                                h = preview.Height - wAccumulator;
                                            else
                                                h = (int)(image.Height / resizeYRatio);

                                            // A row is as tall as its tallest scaled image.
                                            hAccumulator = Math.Max(hAccumulator, h);

                                            Rectangle rect = new Rectangle(xAccumulator, wAccumulator, w, h);

                                            graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

                                            xAccumulator += w;
                                        }
                                    }


                                }
                            }
                        }
                        wAccumulator += hAccumulator;
                    }
                }

                // Relative name recorded for the tile; the file itself goes under strPathModel.
                string strT = Path.Combine(idx, "globetile" + ".png");

                if (texturesTin_ != null)
                    texturesTin_.Add(strT);

                outPath = Path.Combine(strPathModel, strT + ".png"); 

                // libgdiplus (Mono) sets no property items, so the tag is written on Windows only.
                if (!string.IsNullOrEmpty(geolocation) && Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    // PropertyItem has no public constructor, so an uninitialized instance is
                    // created and filled. The geolocation is stored as a null-terminated ASCII
                    // string property of the saved image.
                    PropertyItem pi = (PropertyItem)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PropertyItem));
                    pi.Id = 0x010E;
                    pi.Type = 2;
                    pi.Value = System.Text.Encoding.ASCII.GetBytes(geolocation + '\0');
                    pi.Len = pi.Value.Length;
                    preview.SetPropertyItem(pi);
                }

                ImageProcessing.SaveImage(outPath, preview,90);

            }


            // A DDS version is attempted next to the saved image, with the same name and a .dds
            // extension.
            string currentExtenstion = Path.ChangeExtension(outPath, ".dds");
            string targetFormat = ".png";

            DDSWriter ddsWriter = new DDSWriter();
            bool bResult = ddsWriter.ConvertToDDS(outPath, currentExtenstion, false, false, false);
            if (bResult)
                targetFormat = ".dds";

        }

        /// <summary>
        /// returns all meshes inside this block
        /// </summary>
        public List<BlockMesh> GetMeshes(string idx, Dictionary<Pair<int>, float> dicHeights, Dictionary<string, Pair<float>> dicWidthHeight, Dictionary<string, Triple<int, string, string>> dicTextures, string strPathModel, string geolocation, bool bCreatePreviews, ref Color? previewDefaultClearColor, out BlockMesh preview)
        {
            // Tin meshes come first in the result, then building meshes. The preview tile built
            // from the tins is returned separately through preview and stays null if none was
            // built.
            List<BlockMesh> meshes = new List<BlockMesh>();
            preview = null;
            if (startIndicesTin != null)
            {
                int _lastIdx;

                // Tin triangles end where the first building mesh begins. _lastIdx is a triangle
                // count, so that start position is divided by 3; for example, buildings at
                // position 600 leave 200 tin triangles.
                if (startIndicesBuilding != null && startIndicesBuilding.Count > 0)
                    _lastIdx = ((int)startIndicesBuilding[0]) / 3;
                else
                    _lastIdx = i1.Length;

                // Mesh types used here: 0 for tin, 1 for building and 2 for the preview tile.
                List<BlockMesh> tinMeshes = GetMesh_private(texturesTin, materialsTin, startIndicesTin, _lastIdx, 0);

                preview = WriteDGMTile(tinMeshes, idx, dicHeights, dicWidthHeight, dicTextures, strPathModel, 2, geolocation, bCreatePreviews, ref previewDefaultClearColor);

                meshes.AddRange(tinMeshes);
            }

            if (startIndicesBuilding != null && startIndicesBuilding.Count > 0)
            {
                List<BlockMesh> buildingMeshes = GetMesh_private(texturesBuilding, materialsBuilding, startIndicesBuilding, i1.Length, 1);

                meshes.AddRange(buildingMeshes);

            }
            return meshes;

        }

        /// <summary>
        /// Cuts one group's triangles into one BlockMesh per start index, each numbering its
        /// vertices from 0. Vertices are merged through the thread's scratch buffers, which are
        /// copied out and cleared after every mesh. _lastIdx is the triangle count at which the
        /// group's last mesh ends. Meshes without triangles are dropped, so the result can be
        /// shorter than startIndices.
        /// </summary>
        private List<BlockMesh> GetMesh_private(List<string> textures, List<short> materials, List<uint> startIndices, int _lastIdx, int meshType )
        {

            List<BlockMesh> meshes = new List<BlockMesh>();
            int currentIndex = 0;
            int lastIdx = _lastIdx;

            foreach (uint startIndex in startIndices)
            {
                int curIdx;
                // End of this mesh in index positions: the next start, or 3 * lastIdx for the last
                // mesh.
                if (currentIndex + 1 == startIndices.Count)
                    curIdx = lastIdx * 3;
                else
                    curIdx = (int)startIndices[currentIndex + 1];



                BlockMesh tile = new BlockMesh();

                tile.type = meshType;

                tile.textureName = textures[currentIndex];

                tile.materialindex = materials[currentIndex];

                var indexTile1 = new List<ushort>();
                var indexTile2 = new List<ushort>();
                var indexTile3 = new List<ushort>();

                // Source IDs are read by source index position; idBuilder32 records them by the
                // mesh's own positions.
                IDManager idManager = new IDManager(IDMarkerStringTable, IdMarker);
                IDBuilder idBuilder32 = new IDBuilder();

                Debug.Assert(curIdx / 3 <= i1.Length);

                for (uint localIndex = startIndex; localIndex < curIdx; localIndex += 3)
                {
                    string id = idManager.GetIDString((int)localIndex);
                                
                    if(id==null && meshType == 1 &&Debugger.IsAttached)
                        Debugger.Break();


                    int index = (int)(localIndex / 3);

                    uint index1 = i1[index];
                    uint index2 = i2[index];
                    uint index3 = i3[index];

                    vertex ver1 = new vertex(pX[index1], pY[index1], pZ[index1], nX[index1], nY[index1], nZ[index1], t1[index1], t2[index1]);
                    vertex ver2 = new vertex(pX[index2], pY[index2], pZ[index2], nX[index2], nY[index2], nZ[index2], t1[index2], t2[index2]);
                    vertex ver3 = new vertex(pX[index3], pY[index3], pZ[index3], nX[index3], nY[index3], nZ[index3], t1[index3], t2[index3]);

                    // A mesh with more than 65536 distinct vertices makes AddVertex throw, since
                    // its numbers must fit a ushort.
                    ushort bI1;
                    bool bF1 = dicVb.TryGetValue(ver1, out bI1);
                    if (!bF1)
                        bI1 = AddVertex(ver1, this, index1);

                    ushort bI2;
                    bool bF2 = dicVb.TryGetValue(ver2, out bI2);
                    if (!bF2)
                        bI2 = AddVertex(ver2, this, index2);

                    ushort bI3;
                    bool bF3 = dicVb.TryGetValue(ver3, out bI3);
                    if (!bF3)
                        bI3 = AddVertex(ver3, this, index3);

                    uint localIndex16Location = (uint) (indexTile1.Count*3);

                    indexTile1.Add(bI1);
                    indexTile2.Add(bI2);
                    indexTile3.Add(bI3);

                    // The ID is passed for all three positions of the triangle, even when it is
                    // null.
                    idBuilder32.Index(localIndex16Location, id);
                    idBuilder32.Index(localIndex16Location + 1, id);
                    idBuilder32.Index(localIndex16Location + 2, id);
            
                }

                tile.IDMarkerStringTable = idBuilder32.GetArray();
                tile.IdMarker = idBuilder32.GetList();

                tile.i1 = indexTile1.ToArray();
                tile.i2 = indexTile2.ToArray();
                tile.i3 = indexTile3.ToArray();

                tile.pX = listVbX.ToArray();
                tile.pY = listVbY.ToArray();
                tile.pZ = listVbZ.ToArray();
                tile.nX = listNbX.ToArray();
                tile.nY = listNbY.ToArray();
                tile.nZ = listNbZ.ToArray();

                tile.t1 = listTb1.ToArray();
                tile.t2 = listTb2.ToArray();

                // Emptied only after copying, so the next mesh numbers its vertices from 0 again.
                // This relies on the scratch buffers being empty when the method starts.
                ClearBuffer(true);

                if (tile.i1.Length > 0)
                {
                    if (tile.IDMarkerStringTable.Length == 0 && meshType == 1 && Debugger.IsAttached)
                        Debugger.Break();

                    meshes.Add(tile);
                }

                currentIndex++;
            }
            return meshes;
        }
        }

}
