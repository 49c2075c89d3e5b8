/*
 * Describes one grid tile of a point cloud and the octree header that goes with it. Square holds
 * the tile's grid indices, center, height range and integer offsets, and builds its file name and
 * label from the indices. OctreeInfo reads and writes a fixed binary layout: an int tag size, nine
 * floats for root size and box bounds, a node count, then one record per node.
 */
using System;
using Shared.Geo.Interfaces;
using System.Runtime.CompilerServices;

namespace Shared.Formats.Pointcloud
{
    public class Square
    {
        /// <summary>
        /// Starts at -1, so a square whose route was never set prints as "-1:X_Y" in ToString.
        /// </summary>
        public int RouteNr = -1;
        public int IndexX;
        public int IndexY;
        public double PositionCenterX;
        public double PositionCenterY;
        public int PointCount;
        public float MinHeight;
        public float MaxHeight;
        public float? TerrainLevel;
        public int OffsetX;
        public int OffsetY;
        public decimal UndulationOffset;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteOffsetValues(Square square, IVertex vecCenter, IVertex vecOrigin)
        {
            decimal dtmpX = vecCenter.X - vecOrigin.X;
            decimal dtmpY = vecCenter.Y - vecOrigin.Y;

            // Offsets are written only when either axis difference exceeds 100 in magnitude;
            // otherwise both keep their previous values. Example: dX=50, dY=150 gives OffsetX=-50
            // and OffsetY=150 under the default branch, and the int casts truncate toward zero.
            if (Math.Abs(dtmpX) > 100 || Math.Abs(dtmpY) > 100)
            {
                // The flag only flips the sign of OffsetX; OffsetY is never negated.
                if (PointCloudMetaData.SkipTileOffsetCorrectionHackType_old_behavior)
                    square.OffsetX = (int)dtmpX;
                else
                    square.OffsetX = -(int)dtmpX;

                square.OffsetY = (int)dtmpY;
            }
        }

        /// <summary>
        /// Example: IndexX=3, IndexY=-2 gives "3_-2.pcl".
        /// </summary>
        public string Filename { [MethodImpl(MethodImplOptions.NoInlining)]

            get { return IndexX + "_" + IndexY + ".pcl"; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return RouteNr + ":" + IndexX + "_" + IndexY;
        }
    }

    public class OctreeInfo
    {
        public int TagSize;
        public float RootSize;

        public float OctBoxMinX;
        public float OctBoxMinY;
        public float OctBoxMinZ;
        public float OctBoxMaxX;
        public float OctBoxMaxY;
        public float OctBoxMaxZ;

        public int NodeCount;
        public NodeInfo[] Nodes;
        public class NodeInfo
        {
            // eight bits are set if a child is not empty
            public byte ChildBits;
            public int PointCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader r)
        {
            this.TagSize = r.ReadInt32();
            this.RootSize = r.ReadSingle();
            this.OctBoxMinX = r.ReadSingle();
            this.OctBoxMinY = r.ReadSingle();
            this.OctBoxMinZ = r.ReadSingle();
            this.OctBoxMaxX = r.ReadSingle();
            this.OctBoxMaxY = r.ReadSingle();
            this.OctBoxMaxZ = r.ReadSingle();
            this.NodeCount = r.ReadInt32();
            // Each node record is five bytes: one ChildBits byte followed by an Int32 point count.
            this.Nodes = new NodeInfo[this.NodeCount];
            for (int i = 0; i < this.NodeCount; i++)
            {
                var node = new NodeInfo();
                node.ChildBits = r.ReadByte();
                node.PointCount = r.ReadInt32();
                this.Nodes[i] = node;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(System.IO.BinaryWriter w)
        {
            w.Write(this.TagSize);
            w.Write(this.RootSize);
            w.Write(this.OctBoxMinX);
            w.Write(this.OctBoxMinY);
            w.Write(this.OctBoxMinZ);
            w.Write(this.OctBoxMaxX);
            w.Write(this.OctBoxMaxY);
            w.Write(this.OctBoxMaxZ);
            w.Write(this.NodeCount);
            // Load reads back exactly NodeCount records, so Nodes.Length must equal NodeCount for
            // a written header to load correctly.
            foreach (NodeInfo node in this.Nodes)
            {
                w.Write(node.ChildBits);
                w.Write(node.PointCount);
            }
        }
    }
}
