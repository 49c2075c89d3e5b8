/*
 * Serializes one mesh tile to a binary stream. It writes a list of start indices paired one-to-one
 * with material indices, then a triangle index buffer held as either 32-bit ints or 16-bit values,
 * then the vertices. Write emits these sections in a fixed order. Each vertex position is shifted
 * by the tile offset, and color is added only when the metadata says the vertex format has it, so
 * a reader needs the same metadata to parse the stream.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Diagnostics;
using System.Drawing;

namespace AlvoZo.PANOProcess.Mesh
{
	public class Mesh
	{
		//these are the metadata fields, must be pushed to metastream, offset = 0
		public readonly List<int> StartIndices;
		/// <summary>
		/// Parallel to StartIndices: entry i belongs with StartIndices[i], and Write stores one
		/// count for both lists.
		/// </summary>
		public readonly List<int> StartIndicesMaterialIndex;

		public int StartIndicesCount { get { return StartIndices.Count; } }

		//Write stuff
		//uint faceCount,  <- FaceCount
		//bool is32bit, <- Is32BitIndexBuffer
		//openctm compatible indexbuffer

		public int[] IndexBuffer32;
		public UInt16[] IndexBuffer16;

		//uint vertexCount,
		//openctm compatible vertexbuffer

		public ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalColorTexture[] VertexBuffer;

		public int FaceCount
		{
			// Three indices make one triangle, so 36 indices give 12 faces. IndexBuffer32 is used
			// when set; otherwise IndexBuffer16 must be non-null.
			get { return IndexBuffer32 != null ? IndexBuffer32.Length / 3 : IndexBuffer16.Length / 3; }
		}

		public int Is32BitIndexBuffer
		{
			get
			{
				return IndexBuffer32 != null ? 1 : 0;
			}
		}

		public int VertexCount
		{
			get { return VertexBuffer.Length; }
		}

		public void Write(BinaryWriter w, MeshMetadata meta, MeshTile meshTile)
		{
			if (true)
			{
				Mesh mesh = this; // alias for coding convenience

				// Only one count comes before both lists, so they must have the same length for a
				// reader to split them; the assert checks this only in debug builds.
				w.Write (mesh.StartIndicesCount);
				Debug.Assert(mesh.StartIndices.Count == mesh.StartIndicesMaterialIndex.Count);

				foreach (int index in mesh.StartIndices)
					w.Write (index);

				foreach (int index in mesh.StartIndicesMaterialIndex)
					w.Write (index);

				w.Write (mesh.FaceCount);
				// Written as a 4-byte int flag, 1 or 0, which tells the reader whether each index
				// that follows is 4 or 2 bytes.
				w.Write (mesh.Is32BitIndexBuffer);


				if (mesh.Is32BitIndexBuffer == 1)
				{
					foreach (int index in mesh.IndexBuffer32)
					{
						w.Write (index);
					}
				}
				else
				{
					foreach (var index in mesh.IndexBuffer16)
					{
						w.Write (index);
					}
				}

				w.Write (mesh.VertexCount);
				foreach (var v in mesh.VertexBuffer)
				{
					var x = ((ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture)v).Position.X;
					var z = ((ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture)v).Position.Z;
					// OffsetX goes onto X and OffsetY goes onto Z, and Y is left as it is. A
					// vertex at x=1.5, z=2 in a tile with offsets (100, 200) is written with
					// x=101.5 and z=202.
					if (meshTile.OffsetX != 0)
					{
						x += meshTile.OffsetX;
					}
					if (meshTile.OffsetY != 0)
					{
						z += meshTile.OffsetY;
					}
					w.Write (x);

					w.Write (((ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture)v).Position.Y);
					w.Write (z);
					w.Write (((ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture)v).Normal.X);
					w.Write (((ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture)v).Normal.Y);
					w.Write (((ThreeDeePdfWriter.Tmp3D.Data.VertexPositionNormalTexture)v).Normal.Z);

					// Color follows the normal only for formats that have color, so the size of
					// each vertex record depends on the metadata.
					if (meta.VertexFormatHasColor)
					{
						w.Write (v.Color.R);
						w.Write (v.Color.G);
						w.Write (v.Color.B);
						w.Write (v.Color.A);
					}
				}
			}
		}
	}
}
