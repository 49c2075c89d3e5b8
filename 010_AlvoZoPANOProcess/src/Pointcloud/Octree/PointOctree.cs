using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SlimMath;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Common;

using debug = System.Diagnostics.Debug;
using Shared.Core;
using Shared.Formats.Pointcloud;

namespace AlvoZo.PANOProcess.Pointcloud.Octree
{
	public partial class PointOctree : IDisposable
	{
		/// <summary>
		/// Merge callback for a leaf's points. It must return the surviving indices in
		/// outPointIndices; the removed count is counted from its length.
		/// </summary>
		public delegate void DMergeTags(IPointProvider pointProvider, IList<long> pointIndices, out IList<long> outPointIndices, byte[] arrglobal);

		/// <summary>
		/// Padding added around each octree box so that points on a boundary still fall inside a
		/// box despite float rounding.
		/// </summary>
		protected const float delta = 0.005f;
		public readonly GlobalSquareIdx Index;
		protected Node root;
		public readonly int _iMaxPointsPerNode;
		public readonly int iMaxNodeDepth;
		public float fMinSize;

		private IPointProvider _pointProvider;
		private float _fPointDensity;
		private byte[] _arrglobal;
		private DMergeTags _dMergeTags;
		private int _iCleanedPoints = 0;
		private long _lTagSize;

		private int _iPointCount;
		public int PointCount { get { return _iPointCount; } }

		public BoundingBox PointBox { get; protected set; }

		/// <summary>
		/// Master class of point octree per division square.
		/// </summary>
		/// <param name="index">Index of asscociated division square.</param>
		public PointOctree(GlobalSquareIdx index) : this(index, 1000, int.MaxValue, 0.200f)
		{
		}

		public PointOctree(GlobalSquareIdx index, int iMaxPointsPerNodePerNode, int iMaxNodeDepth, float fMinSize)
		{
			Index = index;
			_iMaxPointsPerNode = iMaxPointsPerNodePerNode;
			this.iMaxNodeDepth = iMaxNodeDepth;
			this.fMinSize = fMinSize;
		}

		/// <summary>
		/// Initializes the specified compression and merge callbacks.
		/// </summary>
		/// <param name="fPointDensity">Reduce points to the specified spacing per node/leaf. Set to 0 to disable.</param>
		/// <param name="mergeTags">The merge callback, it is used to merge tags of the child points.</param>
		public void InitOptimize(float fPointDensity, DMergeTags mergeTags)
		{
			_fPointDensity = fPointDensity;
			_dMergeTags = mergeTags;
			_arrglobal = null;
			_iCleanedPoints = 0;
		}

		private bool OptimizeTraverse(Node node)
		{
			if (node.IsLeaf && node.Points != null && node.Points.Count > 1 && !node.NeedsSplit(true))
			{
				IList<long> outIndices;
				_dMergeTags(_pointProvider, node.Points, out outIndices, _arrglobal);
				_iCleanedPoints += node.Points.Count - outIndices.Count;
				node.Points = outIndices;
			}
			return false;
		}

		protected virtual float CorrectRectSize(float fMinRectSize)
		{
			return fMinRectSize;
		}

		/// <summary>
		/// Builds the specified point provider.
		/// </summary>
		/// <param name="pointProvider">The point provider contains all points.</param>
		public void Build(IPointProvider pointProvider)
		{
			// Indices are kept as long, but the count is stored as int, so more than int.MaxValue
			// points cannot be built.
			if (pointProvider.Count > int.MaxValue) throw new System.IndexOutOfRangeException("Point count is too big, more than 2 billion points");
			_iPointCount = (int)pointProvider.Count;
			_pointProvider = pointProvider;
			Vector3 vMin = new Vector3(float.MaxValue), vMax = new Vector3(float.MinValue);

			List<long> pointIndices = new List<long>(_iPointCount);

			// One pass fills the index list with 0..Count-1 and computes the axis-aligned bounds
			// of all points.
			for (int i = 0; i < pointProvider.Count; i++)
			{
				pointIndices.Add(i);
				TaggedPoint v = pointProvider.GetPoint(i);
				if (v.Vector.X < vMin.X) vMin.X = v.Vector.X;
				if (v.Vector.Y < vMin.Y) vMin.Y = v.Vector.Y;
				if (v.Vector.Z < vMin.Z) vMin.Z = v.Vector.Z;
				if (v.Vector.X > vMax.X) vMax.X = v.Vector.X;
				if (v.Vector.Y > vMax.Y) vMax.Y = v.Vector.Y;
				if (v.Vector.Z > vMax.Z) vMax.Z = v.Vector.Z;
			}

			PointBox = new BoundingBox(vMin, vMax);

			// Each axis extent counts only if it is positive and larger than 1e-6, so a flat or
			// single-point cloud gives 0 on that axis instead of a tiny or negative size.
			float fMinRectSize = (Math.Abs(PointBox.Maximum.X - PointBox.Minimum.X) > 1e-6) && (PointBox.Maximum.X > PointBox.Minimum.X) ? (PointBox.Maximum.X - PointBox.Minimum.X) : 0.0f;
			float fMaxRectSize = (Math.Abs(PointBox.Maximum.Y - PointBox.Minimum.Y) > 1e-6) && (PointBox.Maximum.Y > PointBox.Minimum.Y) ? (PointBox.Maximum.Y - PointBox.Minimum.Y) : 0.0f;
			float fHeightRectSize = (Math.Abs(PointBox.Maximum.Z - PointBox.Minimum.Z) > 1e-6) && (PointBox.Maximum.Z > PointBox.Minimum.Z) ? (PointBox.Maximum.Z - PointBox.Minimum.Z) : 0.0f;

			// The root is a cube whose edge is the largest extent. For example, extents 10, 4 and
			// 2 give an edge of 10.
			fMinRectSize = Math.Max(fMinRectSize, fMaxRectSize);
			fMinRectSize = Math.Max(fMinRectSize, fHeightRectSize);
			fMinRectSize = CorrectRectSize(fMinRectSize);

			// This is a half edge plus padding. With an edge of 10 the root box spans the center
			// plus or minus 5.005 on every axis.
			float fMinRealRectSize = delta + fMinRectSize / 2.0f;
			Vector3 vCenter = PointBox.Minimum + (PointBox.Maximum - PointBox.Minimum) * 0.5f;
			Vector3 vHalfSize = new Vector3(fMinRealRectSize);
			BoundingBox RootOctBox = new BoundingBox(vCenter - vHalfSize, vCenter + vHalfSize);

			//build node tree
			root = CreateNewNode(0, fMinRectSize + (delta / 2.0f), RootOctBox);
			// Adding the points splits the tree recursively. When density thinning is on, it also
			// merges points, and the merged count is taken away from the point count below.
			root.Add(pointIndices, false);
			// _iCleanedPoints only grows through OptimizeTraverse, so this stays correct only
			// while InitOptimize has reset it before Build.
			_iPointCount -= _iCleanedPoints;
		}

		/// <summary>
		/// Saves the octree into specified stream.
		/// </summary>
		/// <param name="storage">The storage that provides stream to save data into.</param>
		/// <param name="metaData">Meta data used to reconstruct per-point tag data.</param>
		public OctreeInfo Save(IFileStorage storage, string fileName, PointCloudMetaData metaData, SaveTagCallback delSaveTagCallback)
		{
			// The node list and root box are built in memory first because the header goes before
			// the point data in the file, and the header's node count is only known after the
			// traversal.
			OctreeInfo info = new OctreeInfo();
			try
			{
				//split the writing into two parts
				//the first one is the point data, 12 bytes per point
				//the second one is the node meta data
				using (MemoryStream stream = new MemoryStream())
				{
					BinaryWriter w = new BinaryWriter(stream);
					List<OctreeInfo.NodeInfo> listNodes = new List<OctreeInfo.NodeInfo>();
					_lTagSize = metaData.VertexMetadataLength;
					SaveTraverse(listNodes, root, w, delSaveTagCallback);

					info.NodeCount = listNodes.Count;
					info.Nodes = listNodes.ToArray();
					info.RootSize = root._fSize;
					info.OctBoxMinX = root.OctBox.Minimum.X;
					info.OctBoxMinY = root.OctBox.Minimum.Y;
					info.OctBoxMinZ = root.OctBox.Minimum.Z;
					info.OctBoxMaxX = root.OctBox.Maximum.X;
					info.OctBoxMaxY = root.OctBox.Maximum.Y;
					info.OctBoxMaxZ = root.OctBox.Maximum.Z;
					w.Flush();

					//now we can write the second part of the file
					info.TagSize = metaData.VertexMetadataLength;
                    // The header is written first and the buffered point data after it, so a
                    // reader can use the header's node list to know how many points to read for
                    // each node.
                    storage.Write(fileName, (streamOut) => {
					    BinaryWriter w2 = new BinaryWriter(streamOut);
					    info.Write(w2);
					    w2.Flush();
                        stream.Position = 0;
                        CoreTools.CopyStream(stream, streamOut);
                    });

				}
			}
			catch (Exception)
			{
				// The debugger breaks only when one is attached. The exception is always rethrown.
				if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
				throw;
			}
			return info;
		}

		protected virtual Node CreateNewNode(int iDepth, float fSize, BoundingBox box)
		{
			return new Node(this, iDepth, fSize, box);
		}

		/// <summary>
		/// Nodes are saved depth first and parent first. A node's points are written before its
		/// children are visited, so point blocks follow the same order as listNodes.
		/// </summary>
		protected void SaveTraverse(List<OctreeInfo.NodeInfo> listNodes, Node node, BinaryWriter w, SaveTagCallback delSaveTagCallback)
		{
			if (node.PointsOnNode > 0)
			{
				//save points
				foreach (long iPoint in node.Points)
				{
					TaggedPoint v = _pointProvider.GetPoint(iPoint);
					w.Write(v.Vector.X);
					w.Write(v.Vector.Y);
					w.Write(v.Vector.Z);
					// Tag bytes come from the callback for points that have a tag; points without
					// one get zero bytes of the tag size, so every record has the same length.
					if (delSaveTagCallback != null && v.Tag != null) delSaveTagCallback(w, v.Tag);
					else if (delSaveTagCallback != null) w.Write(new byte[_lTagSize]);
				}
			}

			//visit child nodes
			OctreeInfo.NodeInfo n = new OctreeInfo.NodeInfo();
			// The NodeInfo is added before its fields are filled and before the children recurse,
			// which keeps the parent ahead of its descendants in the list.
			listNodes.Add(n);
			n.PointCount = node.PointsOnNode;
			n.ChildBits = 0;
			if (node.children != null)
			{
				for (int j = 0; j < 8; j++)
				{
					if (node.children[j] != null)
					{
						// Bit j marks child slot j. A reader rebuilds the tree from these bits in
						// the same pre-order.
						n.ChildBits |= (byte)(1 << j);
						SaveTraverse(listNodes, node.children[j], w, delSaveTagCallback);
					}
				}
			}
		}

		public void Dispose()
		{
			root = null;
		}

		/// <summary>
		/// Returns the 8 child cubes with edge size, each padded by delta, ordered x first, then z,
		/// then y. This matches the index bits used in SplitChildren.
		/// </summary>
		protected BoundingBox[] GetChildBoxes(Vector3 boxMin, float size)
		{
			BoundingBox[] result = new BoundingBox[8];
			int index = 0;
			float dy = boxMin.Y + delta;
			for (int iy = 0; iy < 2; iy++, dy += size)
			{
				float dz = boxMin.Z + delta;
				for (int iz = 0; iz < 2; iz++, dz += size)
				{
					float dx = boxMin.X + delta;
					for (int ix = 0; ix < 2; ix++, dx += size)
					{
						Vector3 lowerbound = new Vector3(dx - delta, dy - delta, dz - delta);
						Vector3 upperbound = new Vector3(dx + size + delta, dy + size + delta, dz + size + delta);
						result[index++] = new BoundingBox(lowerbound, upperbound);
					}
				}
			}
			return result;
		}

		public delegate bool OnVisitLeaf(IPointProvider pointProvider, IList<long> pointIndices);
		protected delegate bool OnVisitLeafInternal(Node node);

		public void Traverse(Ray ray, OnVisitLeaf delOnVisitLeaf)
		{
			bool bIntersect = root.OctBox.Intersects(ref ray);
			if (bIntersect)
			{
				root.TraverseLeafs(ray, (node) =>
				{
					return delOnVisitLeaf(_pointProvider, node.Points);
				});
			}
		}

		public void Traverse(OnVisitLeaf delOnVisitLeaf)
		{
			root.TraverseLeafs((node) => { return delOnVisitLeaf(_pointProvider, node.Points); });
		}

		/// <summary>
		/// Perpendicular distance from the point to the infinite line of the ray. This equals the
		/// true distance only when ray.Direction is unit length.
		/// </summary>
		protected static float DistanceRayPoint(ref Ray ray, ref Vector3 tNodeCenter)
		{
			return Vector3.Cross(tNodeCenter - ray.Position, ray.Direction).Length();
		}

		/// <summary>
		/// Collects every point within distance of the ray. When bOnlyPointsCloseToRayStartMatter
		/// is set, fClosestHitDist shrinks to prune leaves that lie farther along the ray than a
		/// leaf already hit.
		/// </summary>
		public void CollisionPointsWithinDistance(Ray ray, float distance, List<Pair<float, Vector3>> listPointsWithinDistance, ref float fClosestHitDist, bool bOnlyPointsCloseToRayStartMatter)
		{
			float fClosestHitDistCopy = fClosestHitDist;
			var sphereRoot = root.Sphere;
			float fDist = sphereRoot.Radius * 2.0f;

			float fDistToCollisionC;
			if (sphereRoot.Intersects(ref ray, out fDistToCollisionC))
			{
				if (bOnlyPointsCloseToRayStartMatter)
				{
					// The root is skipped when its sphere entry point lies more than one diameter
					// beyond the current closest hit.
					if (fDistToCollisionC - fDist > fClosestHitDistCopy) return;
				}

				root.TraverseLeafs((node) =>
				{
					debug.Assert(node.IsLeaf);
					IList<long> pointIndices = node.Points;
					var sphere = node.Sphere;

					bool bSphereIntersectionFound = false;
					float rayToCenterDistance;
					if (!sphere.Intersects(ref ray, out rayToCenterDistance)) return false;
					if (bOnlyPointsCloseToRayStartMatter)
					{
						if (rayToCenterDistance > fClosestHitDistCopy) return false;
					}

					for (int i = 0; i < pointIndices.Count; i++)
					{
						Vector3 tPoint = _pointProvider.GetPoint(pointIndices[i]).Vector;
						float fPointDistance = DistanceRayPoint(ref ray, ref tPoint);
						if (fPointDistance <= distance)
						{
							listPointsWithinDistance.Add(new Pair<float, Vector3>(fPointDistance, tPoint));
							//since the octree node encloses all points this call bounds computation to nodes close to the rays origin.
							//we don't need to test deeper nodes
							if (!bSphereIntersectionFound)
							{
								if (bOnlyPointsCloseToRayStartMatter)
								{
									// This is an upper bound on the distance along the ray to any
									// point of this leaf. Later leaves whose sphere entry lies
									// beyond it are skipped.
									fDist = (ray.Position - sphere.Center).Length() + sphere.Radius + distance;
									if (fDist < fClosestHitDistCopy) fClosestHitDistCopy = fDist;
								}
								bSphereIntersectionFound = true;
							}
						}
					}
					return false;
				});
				fClosestHitDist = fClosestHitDistCopy;
			}
		}

		//Hit testin
		/// <summary>
		/// Returns any point near (<= distance) the specified ray
		/// It is meant for intersection tests, where any point is sufficient, the position doesn't matter
		/// </summary>
		/// <param name="ray">The ray to use</param>
		/// <param name="maxDistance">The maximum distance of points from the ray</param>
		/// <param name="vec">Output vector of a point that can be found</param>
		/// <returns>true, if a point was found, otherwise fals</returns>
		public bool CollisionAnyPointWithinDistance(Ray ray, float maxDistance, out Vector3 vec)
		{
			bool success = false;
			Vector3 result = new Vector3();
			// Traversal stops at the first point found, so which point comes back depends on the
			// visit order of the children, not on its nearness to the ray start.
			this.Traverse(ray, (pointProvider, pointIndices) =>
			{
				for (int i = 0; i < pointIndices.Count; i++)
				{
					TaggedPoint point = pointProvider.GetPoint(pointIndices[i]);
					float distance = DistanceRayPoint(ref ray, ref point.Vector);
					if (distance <= maxDistance)
					{
						result = point.Vector;
						success = true;
						return true;
					}
				}
				return false;
			});
			vec = result;
			return success;
		}
	}
}
