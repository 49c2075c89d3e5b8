using System.Collections.Generic;
using System.IO;
using Shared.Formats.Common;

namespace Shared.CCF3
{
    /// <summary>
    /// The geometry description of one block variant (.ccg): which runs of the block's CCB
    /// buffers are terrain tiles and which are building segments, with their materials, textures
    /// and object ids. Start indices count index positions (three a triangle); the terrain tiles
    /// come first, the segments after them. Layout, little endian:
    /// Int32 block bit mask;
    /// Int32 tile count, each tile Int32 x, y, start index, primitive count, vertex count;
    /// Int32 segment count, each segment Int32 x, y, vertex count, primitive count, each
    /// primitive Int32 bit mask, start index, primitive count, material index, texture index
    /// (-1: none) and Single opacity; then Int32 id string count and the strings (length-prefixed
    /// UTF-8), Int32 id marker count and each marker's Int32 start index and string index.
    /// </summary>
    public class CCG
    {
        #region subclasses
        public class TileListElement
        {
            public int TileIndexX;
            public int TileIndexY;
            public int StartIndex;
            public int PrimitiveCount;
            public int NumVertices;
        }

        public class SegmentListElement
        {
            public class PrimitiveListElement
            {
                public PrimitiveBitMask PrimitiveBitMask;
                public int StartIndex;
                public int PrimitiveCount;
                public int? MaterialIndex;
                public int? TextureIndex;
                public float? Opacity;
            }

            public class IDMarkerListElement
            {
                /// <summary>Index position (in the block) from which the id holds.</summary>
                public int MarkerStartIndex;
                /// <summary>Index into the segment's IDMarkerStringTable.</summary>
                public int IDMarkerStringTableIndex;
            }

            public int SegmentIndexX;
            public int SegmentIndexY;
            public int NumVertices;
            public List<PrimitiveListElement> PrimitiveList;
            public string[] IDMarkerStringTable;
            public List<IDMarkerListElement> IDMarkerList;

            public int IDMarkerCount { get { return IDMarkerList == null ? 0 : IDMarkerList.Count; } }

            public int GetNumVertices()
            {
                return NumVertices;
            }

            /// <summary>
            /// The primitives of a list that are there (null entries left out), the same objects.
            /// </summary>
            public static List<PrimitiveListElement> GetPrimitiveList(List<PrimitiveListElement> list)
            {
                return list.FindAll(p => p != null);
            }
        }
        #endregion

        #region constructors
        public CCG(BlockIdx idx)
        {
            Idx = idx;
        }
        #endregion

        #region properties
        public BlockIdx Idx { get; private set; }
        public BlockBitMask BlockBitMask { get; private set; }
        public List<TileListElement> TileList { get; private set; }
        public List<SegmentListElement> SegmentList { get; private set; }
        #endregion

        #region methods
        public void Read(BinaryReader br)
        {
            BlockBitMask = (BlockBitMask)br.ReadInt32();

            int iTiles = ReadCount(br);
            TileList = new List<TileListElement>(iTiles);
            for (int i = 0; i < iTiles; i++)
            {
                TileListElement tile = new TileListElement();
                tile.TileIndexX = br.ReadInt32();
                tile.TileIndexY = br.ReadInt32();
                tile.StartIndex = br.ReadInt32();
                tile.PrimitiveCount = br.ReadInt32();
                tile.NumVertices = br.ReadInt32();
                TileList.Add(tile);
            }

            int iSegments = ReadCount(br);
            SegmentList = new List<SegmentListElement>(iSegments);
            for (int i = 0; i < iSegments; i++)
            {
                SegmentListElement segment = new SegmentListElement();
                segment.SegmentIndexX = br.ReadInt32();
                segment.SegmentIndexY = br.ReadInt32();
                segment.NumVertices = br.ReadInt32();

                int iPrimitives = ReadCount(br);
                segment.PrimitiveList = new List<SegmentListElement.PrimitiveListElement>(iPrimitives);
                for (int j = 0; j < iPrimitives; j++)
                {
                    SegmentListElement.PrimitiveListElement primitive = new SegmentListElement.PrimitiveListElement();
                    primitive.PrimitiveBitMask = (PrimitiveBitMask)br.ReadInt32();
                    primitive.StartIndex = br.ReadInt32();
                    primitive.PrimitiveCount = br.ReadInt32();
                    primitive.MaterialIndex = br.ReadInt32();
                    primitive.TextureIndex = br.ReadInt32();
                    primitive.Opacity = br.ReadSingle();
                    segment.PrimitiveList.Add(primitive);
                }

                segment.IDMarkerStringTable = new string[ReadCount(br)];
                for (int j = 0; j < segment.IDMarkerStringTable.Length; j++)
                    segment.IDMarkerStringTable[j] = br.ReadString();

                int iMarkers = ReadCount(br);
                segment.IDMarkerList = new List<SegmentListElement.IDMarkerListElement>(iMarkers);
                for (int j = 0; j < iMarkers; j++)
                {
                    SegmentListElement.IDMarkerListElement marker = new SegmentListElement.IDMarkerListElement();
                    marker.MarkerStartIndex = br.ReadInt32();
                    marker.IDMarkerStringTableIndex = br.ReadInt32();
                    segment.IDMarkerList.Add(marker);
                }
                SegmentList.Add(segment);
            }
        }

        private static int ReadCount(BinaryReader br)
        {
            int iCount = br.ReadInt32();
            if (iCount < 0)
                throw new InvalidDataException("Invalid CCG count " + iCount);
            return iCount;
        }
        #endregion
    }
}
