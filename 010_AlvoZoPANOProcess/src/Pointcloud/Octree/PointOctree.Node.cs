/*
 * Octree nodes hold lists of point indices into the owning tree's point provider and split into
 * eight children when they hold too many points, or, while optimizing, when half their size still
 * exceeds the point density. Add stores the indices and calls SplitIfRequired, which splits
 * through SplitChildren, and SplitChildren feeds each child through its own Add, so splitting
 * recurses. Outside optimization, empty children are then pruned, and all-leaf children are merged
 * back when their total fits. TraverseLeafs walks leaves depth-first and stops once a callback
 * returns true.
 */
using System.IO;
using System.Collections.Generic;
using SlimMath;
using Shared.Core.Interfaces;
using Shared.Core.Common;
using Shared.Formats.Common;

using debug = System.Diagnostics.Debug;
using Shared.Core;
namespace AlvoZo.PANOProcess.Pointcloud.Octree
{
	public partial class PointOctree
	{
		internal enum NodePosition : int
		{
			ROOT = -1,
			LowerFrontLeft = 0,
			LowerFrontRight = 1,
			LowerBackLeft = 2,
			LowerBackRight = 3,
			UpperFrontLeft = 4,
			UpperFrontRight = 5,
			UpperBackLeft = 6,
			UpperBackRight = 7
		}

		public delegate void SaveTagCallback(BinaryWriter writer, object o);

		protected class Node
		{
			public readonly PointOctree Parent;
			public readonly float _fSize;
			public readonly int iDepth;
			public IList<long> Points;
			public Node[] children;

			public BoundingSphere Sphere
			{
				get
				{
					// The sphere encloses the box: its center is the box center and its radius is
					// half the box diagonal.
					Vector3 halfSize = (OctBox.Maximum - OctBox.Minimum) * 0.5f;
					return new BoundingSphere(OctBox.Minimum + halfSize, halfSize.Length());
				}
			}

			/// <summary>
			/// A node without a children array counts as a leaf even when Points is null, so leaf
			/// callbacks can receive a null list.
			/// </summary>
			public bool IsLeaf { get { return children == null; } }

			public bool IsEmpty { get { return Points == null && children == null; } }

			public BoundingBox OctBox { get; protected set; }

			public int PointsOnNode { get { return Points != null ? Points.Count : 0; } }

			public Node(PointOctree parent, int iDepth, float fSize, BoundingBox box)
			{
				Parent = parent;
				this.iDepth = iDepth;
				this._fSize = fSize;
				OctBox = box;
			}

			public override string ToString()
			{
				return iDepth + ": leaf" + (IsLeaf ? " (pts=" + PointsOnNode : "");
			}

			public bool TraverseLeafs(Ray ray, OnVisitLeafInternal delOnVisitLeaf)
			{
				if (IsLeaf)
				{
					// Returning true propagates up every recursive call and ends the whole walk.
					bool bBreak = delOnVisitLeaf(this);
					if (bBreak) return true;
				}
				else
				{
					foreach (Node node in children)
					{
						if (node != null)
						{
							float intersectionDistance;
							if (node.OctBox.Intersects(ref ray, out intersectionDistance))
							{
								bool bBreak = node.TraverseLeafs(ray, delOnVisitLeaf);
								if (bBreak) return true;
							}
						}
					}
				}
				return false;
			}

			public bool TraverseLeafs(OnVisitLeafInternal delOnVisitLeaf)
			{
				if (IsLeaf)
				{
					bool bBreak = delOnVisitLeaf(this);
					if (bBreak) return true;
				}
				else
				{
					foreach (Node node in children)
					{
						if (node != null)
						{
							bool bBreak = node.TraverseLeafs(delOnVisitLeaf);
							if (bBreak) return true;
						}
					}
				}
				return false;
			}

			public void Add(IList<long> pointIndices, bool bIsOptimizing)
			{
				if (Points == null) Points = pointIndices;
				else Points.AddRange(pointIndices);
				SplitIfRequired(bIsOptimizing);
			}

			private void SplitIfRequired(bool bIsOptimizing)
			{
				if (NeedsSplit(bIsOptimizing)) SplitChildren(bIsOptimizing);
				else if (Parent._fPointDensity > 0 && !bIsOptimizing)
				{
					// With a point density set, this node is split by density, its leaves are
					// merged by the tree's OptimizeTraverse, and the surviving indices are
					// collected back into this node.
					if (NeedsSplit(true)) SplitChildren(true);
					TraverseLeafs(Parent.OptimizeTraverse);
					List<long> cleanedPoints = new List<long>();
					TraverseLeafs(n =>
					{
						if (n.Points != null)
							cleanedPoints.AddRange(n.Points);
						return false;
					});
					Points = cleanedPoints;

					// Dropping the children leaves this node a leaf holding only the merged
					// points.
					children = null;
				}

				if (!bIsOptimizing && children != null)
				{
					//merge up if all children are lists and sum of them is lt max count
					int totalPoints = 0;
					bool bNotAllItemsAreLeaves = false;
					for (int i = 0; i < 8; i++)
					{
						Node child = children[i];
						if (child != null)
						{
							// Children with no points and no children are removed, so they are
							// neither counted nor saved.
							if ((child.Points == null || child.Points.IsEmpty()) && child.children == null)
							{
								children[i] = null;
								continue;
							}
							if (child.Points != null) totalPoints += child.Points.Count;
							if (!child.IsLeaf) bNotAllItemsAreLeaves = true;
						}
					}

					// For example, with a limit of 1000 and leaf children of 300 and 400 points,
					// the 700 indices move up and this node becomes a leaf.
					if (!bNotAllItemsAreLeaves && totalPoints < Parent._iMaxPointsPerNode)
					{
						Points = new List<long>(totalPoints);
						for (int i = 0; i < 8; i++)
						{
							Node child = children[i];
							if (child != null)
							{
								if (child.Points != null) Points.AddRange(child.Points);
							}
						}
						children = null;
					}
				}
			}

			public virtual bool NeedsSplit(bool bIsOptimizing)
			{
				int count = Points != null ? Points.Count : 0;

				if (bIsOptimizing)
				{
					// For example, with density 0.2, a node of size 1.0 splits (0.5 > 0.2), but a
					// node of size 0.4 does not (0.2 is not greater than 0.2).
					if (count > 1 && this._fSize / 2.0f > Parent._fPointDensity) return true;
					else return false;
				}
				else if (count > Parent._iMaxPointsPerNode)
				{
					// A count split also needs room for another level and a child size of at least
					// fMinSize.
					if (iDepth + 1 < Parent.iMaxNodeDepth && this._fSize / 2.0f >= Parent.fMinSize) return true;
				}

				return false;
			}

			protected void SplitChildren(bool bIsOptimizing)
			{
				if (children != null)
				{
					if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
				}

				children = new Node[8];
				float fChildSize = _fSize / 2.0f;
				BoundingBox[] childBoundingBoxes = Parent.GetChildBoxes(OctBox.Minimum, fChildSize);
				for (int i = 0; i < 8; i++) children[i] = Parent.CreateNewNode(iDepth + 1, fChildSize, childBoundingBoxes[i]);
				int oldPtCount = Points.Count;
				int capacity = oldPtCount / 16;
				if (capacity > 256 * 1024) capacity = 256 * 1024;
				if (capacity < 4) capacity = 4;

				Vector3 center = OctBox.Minimum + (OctBox.Maximum - OctBox.Minimum) * 0.5f;

				List<long>[] capacities = new List<long>[8];
				for (int i = 0; i < 8; i++) capacities[i] = new List<long>();

				foreach (long index in Points)
				{
					TaggedPoint p = Parent._pointProvider.GetPoint(index);
					// The child index uses bit 0 for X, bit 1 for Z and bit 2 for Y, matching the
					// order of GetChildBoxes. A point above center in X and Y but not in Z gives 1
					// + 0 + 4 = 5; coordinates equal to the center go to the lower side.
					int bits = (p.Vector.X <= center.X ? 0 : 1) +
								(p.Vector.Z <= center.Z ? 0 : 1) * 2 +
								(p.Vector.Y <= center.Y ? 0 : 1) * 4;
					capacities[bits].Add(index);
				}
				// From here, the indices live only in the children lists.
				Points.Clear();
				Points = null;

				if (oldPtCount > 100000)
				{
					for (int i = 0; i < 8; i++)
					{
						capacities[i].TrimExcess();
					}
				}

				for (int i = 0; i < 8; i++)
				{
					// Children that received no points stay allocated but empty until a later
					// merge pass in the parent prunes them.
					if (capacities[i].Count > 0) children[i].Add(capacities[i], bIsOptimizing);
				}
			}
		}
	}
}
