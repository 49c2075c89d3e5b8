/*
 * Builds a spatial octree over an indexed triangle list, so that each triangle ends up in the
 * deepest node along its descent whose box fully contains the triangle's bounding box. The
 * constructor calls SetTriangles, which stores the vertex and index arrays and derives the
 * triangle count. BuildOctree must run after that. It computes a box for each triangle and a cubic
 * root box, then walks each triangle down from the root, creating child nodes on demand through
 * CreateAABox. Nodes are first collected as BuildNode objects in a growing list and then flattened
 * into the Node array, where child links are positions in that array. Clear and Dispose drop the
 * arrays.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using SlimMath;

namespace AlvoZo.PANOProcess.Mesh
{

    /// <summary>
    /// Creates an octree from triangle data
    /// </summary>
    internal class TriangleOctree : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Number of triangles, one for every three index-buffer entries; it is set by
        /// SetTriangles, not derived from the vertex count.
        /// </summary>
        private int _iTriangleCount;
        private Vector3[] _arrVertices;
        /// <summary>
        /// Flattened tree filled by BuildOctree; entry 0 is the root, and each node's child indices
        /// point into this array.
        /// </summary>
        private Node[] arrNodes;
        /// <summary>
        /// Only one index buffer is used: the 16-bit one when it is non-null, otherwise the 32-bit
        /// one.
        /// </summary>
        internal ushort[] _arrIndexBuffer16;
        internal int[] _arrIndexBuffer32;
        /// <summary>
        /// Cubic box of the root node, computed by BuildOctree; it holds its default value before
        /// that.
        /// </summary>
        internal BoundingBox _bbRoot;

        #endregion

        #region Private Enums

        /// <summary>
        /// Each bit picks the upper half of a node along one axis (X, Y or Z), so the values 0 to 7
        /// cover all eight octants; BuildOctree iterates them as plain integers.
        /// </summary>
        [Flags]
        private enum EChild
        {
            XP = 1 << 0,
            YP = 1 << 1,
            ZP = 1 << 2,

            PPP = XP | YP | ZP,
            PPM = XP | YP,
            PMP = XP | ZP,
            PMM = XP,

            MPP = YP | ZP,
            MPM = YP,
            MMP = ZP,
            MMM = 0
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// total triangle count in this tree
        /// </summary>
        public int TriangleCount { get { return _iTriangleCount; } set { _iTriangleCount = value; } }

        /// <summary>
        /// box of the root node
        /// </summary>
        public BoundingBox RootNodeBox { get { return _bbRoot; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Triangle Information as Triangle List access
        /// </summary>
        public TriangleOctree(Vector3[] arrVertices, ushort[] arrIndices16, int[] arrIndices32)
        {
            // Only stores the arrays; the tree stays empty until BuildOctree is called.
            SetTriangles(arrVertices, arrIndices16, arrIndices32);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Clear();
        }

        public void Clear()
        {
            // TriangleCount and the root box keep their values, so SetTriangles must be called
            // again before BuildOctree can run.
            _arrVertices = null;
            _arrIndexBuffer16 = null;
            _arrIndexBuffer32 = null;
            arrNodes = null;
        }

        #endregion

        #region Public Methods

        public void SetTriangles(Vector3[] arrPositions, ushort[] arrIndices16, int[] arrIndices32)
        {
            _arrVertices = arrPositions;
            _arrIndexBuffer16 = arrIndices16;
            _arrIndexBuffer32 = arrIndices32;
            // The count comes from the index buffer, so vertices may be shared between triangles;
            // a length not divisible by three drops the trailing indices, e.g. 10 indices give 3
            // triangles.
            TriangleCount = _arrIndexBuffer16 != null ? (_arrIndexBuffer16.Length / 3) : (_arrIndexBuffer32.Length / 3);
        }

        /// <summary>
        /// A triangle stops descending at a node with any edge shorter than fMinBoxSize, or at
        /// depth iMaxDepth with the root at depth 0; iMaxDepth 0 therefore keeps every triangle in
        /// the root.
        /// </summary>
        public void BuildOctree(float fMinBoxSize, int iMaxDepth)
        {
            //build the bounding box of each triangle
            //and the root node box simultaneously
            BoundingBox[] arrBoundingBoxes = new BoundingBox[TriangleCount];
            // Starting at +infinity and -infinity lets the first triangle's box replace both
            // corners through Min and Max. With zero triangles the loops never run and the tree is
            // a single root node holding no triangles.
            _bbRoot = new BoundingBox(
                new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity),
                new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity));

            for (int i = 0; i < TriangleCount; i++)
            {
                //access the vertices of the triangle
                int i0 = (i * 3) + 0;
                // Triangle i uses index-buffer entries 3i, 3i+1 and 3i+2; just below, these
                // positions are replaced by the vertex indices stored there.
                int i1 = (i * 3) + 1;
                int i2 = (i * 3) + 2;

                //dissolve indices if indexbuffer is present
                if (_arrIndexBuffer16 != null) { i0 = _arrIndexBuffer16[i0]; i1 = _arrIndexBuffer16[i1]; i2 = _arrIndexBuffer16[i2]; }
                else { i0 = _arrIndexBuffer32[i0]; i1 = _arrIndexBuffer32[i1]; i2 = _arrIndexBuffer32[i2]; }

                // Component-wise minimum of the three vertices, taken in two pairwise steps; the
                // maximum below is built the same way, and both then widen the root box.
                Vector3.Min(ref _arrVertices[i1], ref _arrVertices[i2], out arrBoundingBoxes[i].Minimum);
                Vector3.Min(ref _arrVertices[i0], ref arrBoundingBoxes[i].Minimum, out arrBoundingBoxes[i].Minimum);

                Vector3.Max(ref _arrVertices[i1], ref _arrVertices[i2], out arrBoundingBoxes[i].Maximum);
                Vector3.Max(ref _arrVertices[i0], ref arrBoundingBoxes[i].Maximum, out arrBoundingBoxes[i].Maximum);

                Vector3.Min(ref _bbRoot.Minimum, ref arrBoundingBoxes[i].Minimum, out _bbRoot.Minimum);
                Vector3.Max(ref _bbRoot.Maximum, ref arrBoundingBoxes[i].Maximum, out _bbRoot.Maximum);

            }

            //make root box a square (quad/cube)
            float m = Math.Max(_bbRoot.Maximum.X - RootNodeBox.Minimum.X, _bbRoot.Maximum.Y - RootNodeBox.Minimum.Y);
            m = Math.Max(m, _bbRoot.Maximum.Z - RootNodeBox.Minimum.Z);
            // The root becomes a cube anchored at the minimum corner, with an edge equal to the
            // longest extent; e.g. extents 10, 4 and 2 give a 10-unit cube. Halving a cube keeps
            // every child a cube as well.
            _bbRoot = new BoundingBox(_bbRoot.Minimum, _bbRoot.Minimum + new Vector3(m));

            //create temporary build nodes
            List<BuildNode> listBuildNodes = new List<BuildNode>();
            // The root build node is always at index 0 with depth 0.
            listBuildNodes.Add(new BuildNode(0));
            listBuildNodes[0].bbNode = _bbRoot;

            //allocate memory for child nodes for less allocations
            BoundingBox[] arrChildNodes = new BoundingBox[8];

            //main loop to assign triangles to nodes
            for (int t = 0; t < TriangleCount; t++)
            {
                int n = 0;
                // n and bbNode always describe the same node. The loop only moves into a child box
                // already tested to contain the triangle, so it ends through one of the breaks
                // below, which store t in node n.
                for (BoundingBox bbNode = _bbRoot; bbNode.Contains(ref arrBoundingBoxes[t]) == ContainmentType.Contains; )
                {
                    int childType = -1;
                    //test condition and determine child type
                    //if exceeded or this node has no enclosing node found 
                    if ((bbNode.Maximum.X - bbNode.Minimum.X) < fMinBoxSize ||
                        (bbNode.Maximum.Y - bbNode.Minimum.Y) < fMinBoxSize ||
                        (bbNode.Maximum.Z - bbNode.Minimum.Z) < fMinBoxSize ||
                        listBuildNodes[n].iDepth + 1 > iMaxDepth)
                    {

                        // Example: with iMaxDepth 3, a triangle reaching a depth-3 node stops here
                        // because 3 + 1 > 3.
                        listBuildNodes[n].listTriIndices.Add(t);
                        break; //break out of _NEXT_TRIANGLE_;
                    }

                    //create Child bounding boxes
                    for (int i = 0; i < 8; i++)
                    {
                        // Children are tried in order 0 to 7 and the first that fully contains the
                        // triangle wins. Because child boxes overlap slightly, a triangle lying on
                        // a midplane within that tolerance goes to the lowest-numbered child.
                        CreateAABox(ref bbNode, (EChild)i, out arrChildNodes[i]);
                        if (arrChildNodes[i].Contains(ref arrBoundingBoxes[t]) == ContainmentType.Contains)
                        {
                            childType = i;
                            //found a box in which triangle fits
                            break;
                        }
                    }

                    // No child holds the whole triangle box, meaning it straddles a splitting
                    // plane, so it stays in the current node rather than being split or
                    // duplicated.
                    if (childType == -1)
                    {
                        listBuildNodes[n].listTriIndices.Add(t);
                        break; //do not find further, break out of _NEXT_TRIANGLE_
                    }

                    else
                    {
                        //try to find it in existing child list
                        int nodeIndex = -1;
                        // Scans the existing children, at most eight, for one created for the same
                        // octant; nodeIndex is a position in the parent's child list, not in
                        // listBuildNodes.
                        for (int i = 0; i < listBuildNodes[n].listNodeIndices.Count; i++)
                        {
                            if (listBuildNodes[listBuildNodes[n].listNodeIndices[i]].iChildType == childType)
                            {
                                nodeIndex = i;
                                break;
                            }
                        }

                        //if child node not found create
                        if (nodeIndex == -1)
                        {
                            // The parent reference is kept because n is reassigned to the new node
                            // before the parent is linked to it.
                            BuildNode buildNode = listBuildNodes[n];
                            //create new child node
                            listBuildNodes.Add(new BuildNode(buildNode.iDepth + 1));
                            listBuildNodes[listBuildNodes.Count - 1].iChildType = childType;
                            listBuildNodes[listBuildNodes.Count - 1].bbNode = arrChildNodes[childType];
                            // New nodes are appended, so a child's index is always greater than
                            // its parent's.
                            n = listBuildNodes.Count - 1;
                            bbNode = arrChildNodes[childType];

                            //link parent node to child node
                            buildNode.listNodeIndices.Add(n);
                        }

                        //node should be found/created
                        else
                        {
                            // Converts the position in the child list into the node's index in
                            // listBuildNodes.
                            n = listBuildNodes[n].listNodeIndices[nodeIndex];
                            bbNode = arrChildNodes[childType];
                        }

                    }
                }
            }

            //rebuild all nodes in a convenient way
            arrNodes = new Node[listBuildNodes.Count];
            // Child indices are stored as int, so any node index in the list fits.
            for (int i = 0; i < arrNodes.Length; i++)
            {
                //assing node child nodes array
                arrNodes[i].arrNodeIndices = new int[listBuildNodes[i].listNodeIndices.Count];
                // Indices are copied unchanged because arrNodes keeps the order of listBuildNodes.
                for (int c = 0; c < arrNodes[i].arrNodeIndices.Length; c++)
                {
                    arrNodes[i].arrNodeIndices[c] = listBuildNodes[i].listNodeIndices[c];
                }

                //assign triangle array of this node
                arrNodes[i].arrTreeIndices = new int[listBuildNodes[i].listTriIndices.Count];
                // These are triangle numbers t, not vertex indices; the vertices of triangle t are
                // found through index-buffer entries 3t to 3t+2.
                listBuildNodes[i].listTriIndices.CopyTo(arrNodes[i].arrTreeIndices);

                //assign bounding box of node
                arrNodes[i].bbNode = listBuildNodes[i].bbNode;
            }

            //clear temporary build nodes
            listBuildNodes.Clear();
            listBuildNodes = null;

        }

        #endregion

        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateAABox(ref BoundingBox aabb, EChild child, out BoundingBox result)
        {
            Vector3 size;
            // Each child is half the parent's size on every axis.
            Vector3.Subtract(ref aabb.Maximum, ref aabb.Minimum, out size);
            Vector3.Multiply(ref size, 0.5f, out size);
            Vector3 volumeDirection = Vector3.Zero;
            // Every value from 0 to 7 has a case, so BuildOctree never reaches the default branch.
            switch (child)
            {
                case EChild.PPP:
                    volumeDirection = new Vector3(1, 1, 1);
                    break;
                case EChild.PPM:
                    volumeDirection = new Vector3(1, 1, 0);
                    break;
                case EChild.PMP:
                    volumeDirection = new Vector3(1, 0, 1);
                    break;
                case EChild.XP:
                    volumeDirection = new Vector3(1, 0, 0);
                    break;
                case EChild.MPP:
                    volumeDirection = new Vector3(0, 1, 1);
                    break;
                case EChild.YP:
                    volumeDirection = new Vector3(0, 1, 0);
                    break;
                case EChild.ZP:
                    volumeDirection = new Vector3(0, 0, 1);
                    break;
                case EChild.MMM:
                    volumeDirection = new Vector3(0, 0, 0);
                    break;
                default:
                    Debug.WriteLine("Octree malfunction!");
                    break;
            }

            result = new BoundingBox();
            // Offsets the minimum by half the size on each axis whose bit is set; e.g. a parent
            // from 0 to 10 with XP gives a child from (5,0,0) to (10,5,5).
            result.Minimum = new Vector3(volumeDirection.X * size.X, volumeDirection.Y * size.Y, volumeDirection.Z * size.Z);
            Vector3.Add(ref result.Minimum, ref aabb.Minimum, out result.Minimum);
            Vector3.Add(ref result.Minimum, ref size, out result.Maximum);

            //overlap slightly relative to box size to take into account inaccurace of float conversion
            float fOverlap = 0.00001f;
            Vector3 overlap;
            // The growth is proportional to the half size. The child from the example above
            // becomes (4.99995,-0.00005,-0.00005) to (10.00005,5.00005,5.00005), so a triangle
            // touching the box boundary still counts as contained.
            Vector3.Multiply(ref size, fOverlap, out overlap);
            Vector3.Subtract(ref result.Minimum, ref overlap, out result.Minimum);
            Vector3.Add(ref result.Maximum, ref overlap, out result.Maximum);
        }

        /// <summary>
        /// Keeps returned arrays on a stack for reuse. GetNew hands out a pooled array or a fresh
        /// one of the configured length, and GiveBack accepts any array without checking its
        /// length.
        /// </summary>
        private class ArrayResourcePool<T>
        {
            private readonly Stack<T[]> _stack;

            private int _iArrayLength;

            public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return _stack.Count; } }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ArrayResourcePool(int iArrayLength)
            {
                _stack = new Stack<T[]>();
                _iArrayLength = iArrayLength;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ResetResourcePool()
            {
                // Drops the pooled arrays; arrays already handed out are unaffected.
                _stack.Clear();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void GiveBack(T[] obj)
            {
                _stack.Push(obj);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public T[] GetNew()
            {
                // When the pool is empty, a new array is pushed and immediately popped, so the
                // caller always gets one.
                if (_stack.Count == 0)
                {
                    _stack.Push(new T[_iArrayLength]);
                }
                return _stack.Pop();
            }

        }//ArrayResourcePool<T>

        /// <summary>
        /// node variables
        /// </summary>
        private struct Node
        {
            /// <summary>
            /// Indices into arrNodes of this node's children, in the order they were created.
            /// </summary>
            public int[] arrNodeIndices;
            public int[] arrTreeIndices;
            public BoundingBox bbNode;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Shows how many triangles the node holds, for debugging.
                return arrTreeIndices != null ? arrTreeIndices.Length + " triangle indices" : base.ToString();
            }
        }

        /// <summary>
        /// Class that temporarily holds node information to build tree
        /// </summary>
        private class BuildNode
        {
            /// <summary>
            /// Depth counted from the root, which is 0; BuildOctree compares it against iMaxDepth.
            /// </summary>
            public readonly int iDepth;
            /// <summary>
            /// Octant number 0 to 7 relative to the parent. The root keeps the default 0, which is
            /// never compared because the root is never in a child list.
            /// </summary>
            public int iChildType;
            public BoundingBox bbNode;
            public List<int> listNodeIndices;
            public List<int> listTriIndices;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BuildNode(int iDepth)
            {
                listNodeIndices = new List<int>();
                listTriIndices = new List<int>();
                this.iDepth = iDepth;
            }

        }//BuildNode

        #endregion

    }//TriangleOctree

}//namespace
