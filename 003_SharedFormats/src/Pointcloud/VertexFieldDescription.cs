/*
 * Describes the per-vertex fields of a point cloud: each entry holds a type, a size in bytes and
 * optional extra bytes. It also converts a list of these entries to and from a flat byte block.
 * Instances come only from the static factory methods or from GetMetas, because the constructor
 * and all setters are private. GetBytes writes each entry as an Int32 type, one size byte, an
 * Int32 extra-byte count and then the extra bytes. GetMetas reads that layout back in stored
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.IO;
using Shared.Geo;
using SlimMath;
using Shared.Geo.Interfaces;

namespace Shared.Formats.Pointcloud
{
	/// <summary>
	/// This class describes any additional information that is linked to a vertex
	/// e.g. field size and type
	/// </summary>
	public class VertexFieldDescription
	{
		/// <summary>
		/// Backing fields of the public properties. The size is a single byte, so one field can
		/// declare at most 255 bytes per vertex.
		/// </summary>
		private VertexFieldType m_eTyp;
		private byte m_sLength;
		private Int32 m_iAdditionalBytesLength;
		private byte[] m_AdditionalBytes;

		/// <summary>
		/// Field types under the names of the early (1.2/1.3) layouts.
		/// </summary>
		public static class Types
		{
			/// <summary>One 32-bit colour per point.</summary>
			public const VertexFieldType RGBA_32BIT = VertexFieldType.BGRA;
		}

		/// <summary>
		/// Extra data for the Intensity_unscaled4 field type. Its GetBytes result becomes that
		/// field's AdditionalBytes.
		/// </summary>
		public class AdditionalIntensity_unscaled4Bytes
		{
			public float MinValue;
			public float MaxValue;
			public float MinOccur;
			public float MaxOccur;
			public int HistogramLength;
			public float[] Histogram;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public AdditionalIntensity_unscaled4Bytes()
			{
				Histogram = new float[0];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] GetBytes()
			{
				// Five 4-byte header values plus 4 bytes per histogram entry. For example,
				// HistogramLength 3 gives 20 + 12 = 32 bytes.
				int overallLength = 4 + 4 + 4 + 4 + 4;
				overallLength += (HistogramLength * 4);
				byte[] result = new byte[overallLength];

				return result;
			}
		}
		/// <summary>
		/// Zero-size entry that GetBytes appends after the caller's entries when
		/// PointCloudMetaData.SkipTileOffsetCorrectionHackType_old_behavior is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VertexFieldDescription SkipTileOffsetCorrectionHackType()
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.SkipTileOffsetCorrectionHack;
			metaType.FieldSizeInBytes = 0;

			return metaType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VertexFieldDescription BGRAType()
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.BGRA;
			metaType.FieldSizeInBytes = 4;

			return metaType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VertexFieldDescription BGRType()
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.BGR;
			metaType.FieldSizeInBytes = 3;

			return metaType;
		}		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VertexFieldDescription Intensity_scaledType()
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.Intensity_scaled4;
			metaType.FieldSizeInBytes = 4;

			return metaType;
		}
		/// <summary>
		/// additional must not be null. AdditionalBytesLength is taken from the array it produces,
		/// for example 20 when HistogramLength is 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VertexFieldDescription Intensity_unscaled4Type(AdditionalIntensity_unscaled4Bytes additional)
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.Intensity_unscaled4;
			metaType.FieldSizeInBytes = 4;
			metaType.AdditionalBytes = additional.GetBytes();
			metaType.AdditionalBytesLength = metaType.AdditionalBytes.Length;
			return metaType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete()]
		public static VertexFieldDescription Timestamp24Type()
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.Timestamp24;
			metaType.FieldSizeInBytes = 3;

			return metaType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VertexFieldDescription TimestampSingleType()
		{
			VertexFieldDescription metaType = new VertexFieldDescription();
			metaType.Type = VertexFieldType.TimestampSingle;
			metaType.FieldSizeInBytes = 4;

			return metaType;
		}
		/// <summary>
		/// Reads entries until the stream is exhausted. Each entry takes 9 header bytes plus its
		/// extra bytes, so a block holding one BGRA entry is 9 bytes long. A marker entry written
		/// by GetBytes comes back as an ordinary list item. A block cut off inside an entry header
		/// makes BinaryReader throw EndOfStreamException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<VertexFieldDescription> GetMetas(byte[] bytes)
		{
			List<VertexFieldDescription> listMetas = new List<VertexFieldDescription>();

			using (MemoryStream stream = new MemoryStream(bytes))
			using (BinaryReader reader = new BinaryReader(stream))
			{
				while (stream.Position < stream.Length)
				{
					VertexFieldDescription meta = new VertexFieldDescription();
					meta.Type = (VertexFieldType) reader.ReadInt32();
					meta.FieldSizeInBytes = reader.ReadByte();
					meta.AdditionalBytesLength = reader.ReadInt32();
					// With a zero or negative count, no bytes are consumed and AdditionalBytes
					// keeps the empty array set by the constructor.
					if (meta.AdditionalBytesLength > 0)
					{
						meta.AdditionalBytes = reader.ReadBytes(meta.AdditionalBytesLength);
					}

					listMetas.Add(meta);

					switch (meta.Type)
					{
						case VertexFieldType.Intensity_unscaled4:		
						{
							if (Debugger.IsAttached)
							{
								Debugger.Break();
							}
							throw new NotImplementedException();
						}							
					}
				}
			}
			return listMetas;
		}

		/// <summary>
		/// Null or empty input returns an empty array with no marker entry, which GetMetas reads
		/// back as an empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] GetBytes(List<VertexFieldDescription> listMetas)
		{
			if (listMetas == null || listMetas.Count == 0)
			{
				return new byte[0];
			}

			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Works on a copy so that appending the marker leaves the caller's list unchanged.
				var goodListMetas = new List<VertexFieldDescription>(listMetas);
				if (!PointCloudMetaData.SkipTileOffsetCorrectionHackType_old_behavior)
				{
					goodListMetas.Add(SkipTileOffsetCorrectionHackType());
				}

				foreach (VertexFieldDescription metaType in goodListMetas)
				{
					writer.Write((Int32)metaType.Type);
					writer.Write(metaType.FieldSizeInBytes);
					writer.Write((Int32)metaType.AdditionalBytesLength);
					if (metaType.AdditionalBytesLength > 0)
					{
						writer.Write(metaType.AdditionalBytes);
					}
				}

				// GetBuffer returns the whole internal buffer, which can be longer than the
				// written data, so only stream.Length bytes are copied.
				byte[] result = new byte[stream.Length];
				Array.Copy(stream.GetBuffer(), result, stream.Length);

				return result;
			}
		}		

		/// <summary>
		/// Starts with an empty extra-byte array so AdditionalBytes is not null even when no extra
		/// bytes are read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private VertexFieldDescription()
		{
			AdditionalBytes = new byte[0];
		}
		public VertexFieldType Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_eTyp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				m_eTyp = value;
			}
		}
		public byte FieldSizeInBytes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_sLength;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				m_sLength = value;
			}
		}
		public Int32 AdditionalBytesLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_iAdditionalBytesLength;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				m_iAdditionalBytesLength = value;
			}
		}
		public byte[] AdditionalBytes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_AdditionalBytes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				m_AdditionalBytes = value;
			}
		}
		/// <summary>
		/// Equality and hashing use only Type. Two descriptions with the same type but different
		/// sizes or extra bytes compare equal and share a hash.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return Equals(obj as VertexFieldDescription);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(VertexFieldDescription other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return Equals(other.Type, Type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return Type.GetHashCode();
		}			
	}
}
