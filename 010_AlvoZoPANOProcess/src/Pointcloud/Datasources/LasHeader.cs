/*
 * Reads and writes the public header block of LAS point-cloud files, together with the variable
 * length records that follow it. Read checks the signature, picks Read1_3 or Read4 by version,
 * fills the public fields, and leaves the reader positioned at OffsetToPointData so point records
 * can be read next. Write emits a header in the 1.0–1.3 layout followed by the stored records, and
 * remembers where the point count and bounds sit. CorrectHeaderValues must be called after Write
 * on the same stream to patch those values once the real points are known. Text fields are
 * fixed-width byte runs, mapped one byte per character and zero-padded.
 */
using System;
using System.Diagnostics;
using Shared.Core;
using System.IO;
using Shared.Formats;
using Shared.Geo;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public class LasHeader
    {
        public string FileSignature;
        public ushort FileSourceID;
        public ushort GlobalEncoding;
        public UInt32 ProjectID_GUID_data1;
        public UInt16 ProjectID_GUID_data2;
        public UInt16 ProjectID_GUID_data3;
        public byte[] ProjectID_GUID_data4;
        public sbyte VersionMajor;
        public sbyte VersionMinor;
        public string SystemIdentifier;
        public string GeneratingSoftware;
        public ushort FileCreationDayOfYear;
        public ushort FileCreationYear;
        public ushort HeaderSize;
        public UInt32 OffsetToPointData;
        public UInt32 NumberOfVariableLengthRecords;
        public sbyte PointDataFormatID;
        public ushort PointDataRecordLength;

        public ulong NumberOfPointRecords;

        /// <summary>
        /// Holds five entries when filled by Read1_3 and fifteen when filled by Read4; Write emits
        /// however many entries are present.
        /// </summary>
        public UInt32[] NumberOfPointsByReturn; //15
        public double ScaleFactorX;
        public double ScaleFactorY;
        public double ScaleFactorZ;
        public double OffsetX;
        public double OffsetY;
        public double OffsetZ;
        /// <summary>
        /// Bounds are stored in file order (max before min, per axis), which Write and
        /// CorrectHeaderValues reproduce byte for byte.
        /// </summary>
        public double MaxX;
        public double MinX;
        public double MaxY;
        public double MinY;
        public double MaxZ;
        public double MinZ;
        /// <summary>
        /// One variable length record. It has a fixed 54-byte part (2 reserved, 16 user ID, 2
        /// record ID, 2 length, 32 description) followed by RecordLengthAfterHeader bytes of
        /// payload.
        /// </summary>
        public class VariableLengthRecordHeader
        {
            public byte[] Reserved; //2
            public string UserID;
            public ushort RecordID;
            public ushort RecordLengthAfterHeader;
            public string Description;
            public byte[] VariableData;

            public void Read(BinaryReader r)
            {
                this.Reserved = r.ReadBytes(2);
                // Each byte becomes one char and copying stops at the first zero byte. If the
                // stream ends early, ReadBytes returns fewer bytes and the length check bounds the
                // copy instead.
                byte[] UserIDBytes = r.ReadBytes(16);
                char[] UserIDArray = new char[16];
                int i = 0;
                for (i = 0; (i < UserIDArray.Length) && (i < UserIDBytes.Length) && (UserIDBytes[i] != 0); i++)
                    UserIDArray[i] = (char)UserIDBytes[i];
                this.UserID = new string(UserIDArray, 0, i);
                this.RecordID = r.ReadUInt16();
                this.RecordLengthAfterHeader = r.ReadUInt16();
                byte[] DescriptionBytes = r.ReadBytes(32);
                char[] DescriptionArray = new char[32];
                for (i = 0; (i < DescriptionArray.Length) && (i < DescriptionBytes.Length) && (DescriptionBytes[i] != 0); i++)
                    DescriptionArray[i] = (char)DescriptionBytes[i];
                this.Description = new string(DescriptionArray, 0, i);
                // The payload length comes from the record itself, so the stream ends up at the
                // start of the next record.
                this.VariableData = r.ReadBytes(this.RecordLengthAfterHeader);
            }
            public void Write(BinaryWriter w)
            {
                w.Write(this.Reserved);
                LasHeader.Write(w, this.UserID, 16);
                w.Write(this.RecordID);
                w.Write(this.RecordLengthAfterHeader);
                LasHeader.Write(w, this.Description, 32);
                w.Write(this.VariableData);
            }
        }

        /// <summary>
        /// Sized to NumberOfVariableLengthRecords by the readers. Write walks it in order, so it
        /// must not be null when writing.
        /// </summary>
        public VariableLengthRecordHeader[] VariableLengthRecordHeaders;

        /// <summary>
        /// Writes exactly byteCount bytes: up to byteCount chars truncated to their low byte, then
        /// zero padding. For example, "LASF" with byteCount 32 gives 4 text bytes and 28 zeros. A
        /// longer string is cut, since the padding loop then does not run. A null str throws at
        /// ToCharArray.
        /// </summary>
        internal static void Write(BinaryWriter w, string str, int byteCount)
        {
            char[] chars = str.ToCharArray();
            for (int i = 0; (i < byteCount && i < chars.Length); i++)
                w.Write((byte)chars[i]);
            for (int i = chars.Length; i < byteCount; i++)
                w.Write((byte)0);
        }

        /// <summary>
        /// pos1 is the stream offset of the legacy point count field and pos2 the offset of MaxX.
        /// Both are set only by Write and consumed by CorrectHeaderValues.
        /// </summary>
        long pos1;
        long pos2;
        /// <summary>
        /// Seeks back to the positions Write recorded and overwrites the point count and the six
        /// bounds in place. The stream is left just after MinZ (pos2 + 48), not at its end, so a
        /// caller appending more data must reposition first.
        /// </summary>
        public void CorrectHeaderValues(BinaryWriter w, UInt32 pointCount, double maxX, double minX, double maxY, double minY, double maxZ, double minZ)
        {
            // Flushing before each seek pushes buffered bytes out, so they land at the old
            // position rather than after the jump.
            w.Flush();
            w.BaseStream.Position = this.pos1;
            w.Write(pointCount);
            w.Flush();
            w.BaseStream.Position = this.pos2;
            w.Write((double)maxX);
            w.Write((double)minX);
            w.Write((double)maxY);
            w.Write((double)minY);
            w.Write((double)maxZ);
            w.Write((double)minZ);
            w.Flush();
         }
        /// <summary>
        /// Writes the 1.0–1.3 header layout regardless of VersionMinor. The signature and
        /// generating-software fields come from fixed strings here, not from FileSignature or
        /// GeneratingSoftware.
        /// </summary>
        public void Write(BinaryWriter w)
       {
            Write(w, "LASF", 4);
            w.Write(this.FileSourceID);
            w.Write(this.GlobalEncoding);
            w.Write(this.ProjectID_GUID_data1);
            w.Write(this.ProjectID_GUID_data2);
            w.Write(this.ProjectID_GUID_data3);
            w.Write(this.ProjectID_GUID_data4);
            w.Write(this.VersionMajor);
            w.Write(this.VersionMinor);
            Write(w, this.SystemIdentifier, 32);
            Write(w, "AlvoZo", 32);
            w.Write(this.FileCreationDayOfYear);
            w.Write(this.FileCreationYear);
            w.Write(this.HeaderSize);
            w.Write(this.OffsetToPointData);
            w.Write(this.NumberOfVariableLengthRecords);
            w.Write(this.PointDataFormatID);
            w.Write(this.PointDataRecordLength);
            w.Flush();

            // Recorded so CorrectHeaderValues can later rewrite the count at this spot.
            this.pos1 = w.BaseStream.Position;
            // Only the low 32 bits of the 64-bit count fit this field.
            w.Write((UInt32)this.NumberOfPointRecords);
            foreach (UInt32 n in this.NumberOfPointsByReturn)
            {
                w.Write((UInt32)n);
            }
            w.Write((double)this.ScaleFactorX);
            w.Write((double)this.ScaleFactorY);
            w.Write((double)this.ScaleFactorZ);
            w.Write((double)this.OffsetX);
            w.Write((double)this.OffsetY);
            w.Write((double)this.OffsetZ);
            w.Flush();

            // Recorded so CorrectHeaderValues can later rewrite the six bounds starting here.
            this.pos2 = w.BaseStream.Position;
            w.Write((double)this.MaxX);
            w.Write((double)this.MinX);
            w.Write((double)this.MaxY);
            w.Write((double)this.MinY);
            w.Write((double)this.MaxZ);
            w.Write((double)this.MinZ);
            w.Flush();

            long pos = w.BaseStream.Position;
            // 227 = 107 bytes up to the count, + 4 count, + 5 × 4 return counts, + 48 scale and
            // offset, + 48 bounds. This holds only when NumberOfPointsByReturn has five entries
            // and writing began at stream position 0.
            System.Diagnostics.Debug.Assert(pos == 227);

            foreach (VariableLengthRecordHeader h in this.VariableLengthRecordHeaders)
            {
                h.Write(w);
            }
            w.Flush();
            // Checks that header plus records fill exactly the space up to OffsetToPointData, so
            // the caller's point records start where the header says.
            System.Diagnostics.Debug.Assert(w.BaseStream.Position == this.OffsetToPointData);
        }

        /// <summary>
        /// Reads the fields common to all versions, then hands the rest to a version-specific
        /// reader. For example, 1.2 goes to Read1_3, 1.4 to Read4, and 1.5 or 2.0 throws.
        /// </summary>
        public void Read(BinaryReader r)
        {
            char[] sig = r.ReadChars(4);
            this.FileSignature = new string(sig);
            if (this.FileSignature != "LASF")
                throw new Exception("Source file is not in las format");

            this.FileSourceID = r.ReadUInt16();
            this.GlobalEncoding = r.ReadUInt16();
            this.ProjectID_GUID_data1 = r.ReadUInt32();
            this.ProjectID_GUID_data2 = r.ReadUInt16();
            this.ProjectID_GUID_data3 = r.ReadUInt16();
            this.ProjectID_GUID_data4 = r.ReadBytes(8);
            this.VersionMajor = r.ReadSByte();
            this.VersionMinor = r.ReadSByte();

            if (this.VersionMajor == 1)
            {
                if (this.VersionMinor >= 0 && this.VersionMinor <= 3)
                    Read1_3(r);
                else if (this.VersionMinor == 4)
                    Read4(r);
                else
                    throw new Exception("Unsupported LAS file version: " + this.VersionMajor + "." + this.VersionMinor);
            }
            else
                throw new Exception("Unsupported LAS file version: " + this.VersionMajor + "." + this.VersionMinor);
        }

        /// <summary>
        /// Bounds the record count by the bytes left in the stream before the array is allocated.
        /// For example, 1000 remaining bytes allow at most 18 records (1000 / 54), so a count of 19
        /// throws.
        /// </summary>
        private static void CheckVariableLengthRecordCount(BinaryReader r, UInt32 count)
        {
            // each variable length record header occupies at least 54 bytes
            long remaining = r.BaseStream.Length - r.BaseStream.Position;
            if (count > remaining / 54)
                throw new Exception("Invalid number of variable length records: " + count);
        }

        /// <summary>
        /// Parses the 1.4 header. The legacy 32-bit count and five-entry return array are read into
        /// locals and discarded; the 64-bit fields that follow replace them.
        /// </summary>
        private void Read4(BinaryReader r)
        {
            byte[] SystemIdentifierBytes = r.ReadBytes(32);
            char[] SystemIdentifierArray = new char[32];
            int i = 0;
            for (i = 0; (i < SystemIdentifierArray.Length) && (i < SystemIdentifierBytes.Length) && (SystemIdentifierBytes[i] != 0); i++)
                SystemIdentifierArray[i] = (char)SystemIdentifierBytes[i];
            this.SystemIdentifier = new string(SystemIdentifierArray, 0, i);
            byte[] GeneratingSoftwareBytes = r.ReadBytes(32);
            char[] GeneratingSoftwareArray = new char[32];
            for (i = 0; (i < GeneratingSoftwareArray.Length) && (i < GeneratingSoftwareBytes.Length) && (GeneratingSoftwareBytes[i] != 0); i++)
                GeneratingSoftwareArray[i] = (char)GeneratingSoftwareBytes[i];
            this.GeneratingSoftware = new string(GeneratingSoftwareArray, 0, i);
            this.FileCreationDayOfYear = r.ReadUInt16();
            this.FileCreationYear = r.ReadUInt16();
            this.HeaderSize = r.ReadUInt16();
            this.OffsetToPointData = r.ReadUInt32();
            this.NumberOfVariableLengthRecords = r.ReadUInt32();
            this.PointDataFormatID = r.ReadSByte();
            this.PointDataRecordLength = r.ReadUInt16();
            UInt32 NumberOfPointRecords = r.ReadUInt32();
            UInt32[] NumberOfPointsByReturn = new UInt32[5];
            for (i = 0; i < 5; i++)
                NumberOfPointsByReturn[i] = r.ReadUInt32();
            this.ScaleFactorX = r.ReadDouble();
            this.ScaleFactorY = r.ReadDouble();
            this.ScaleFactorZ = r.ReadDouble();
            this.OffsetX = r.ReadDouble();
            this.OffsetY = r.ReadDouble();
            this.OffsetZ = r.ReadDouble();
            this.MaxX = r.ReadDouble();
            this.MinX = r.ReadDouble();
            this.MaxY = r.ReadDouble();
            this.MinY = r.ReadDouble();
            this.MaxZ = r.ReadDouble();
            this.MinZ = r.ReadDouble();

            // These waveform and extended-record fields are read only to advance the stream; their
            // values are not kept.
            UInt64 iWaveformDataPacketRecord = r.ReadUInt64();
            UInt64 iStartWFDataRecord = r.ReadUInt64();
            UInt32 iNumExtendedVariableLengthRecords = r.ReadUInt32();
            this.NumberOfPointRecords = r.ReadUInt64();
            this.NumberOfPointsByReturn = new UInt32[15];
            for (i = 0; i < 15; i++)
                this.NumberOfPointsByReturn[i] = (UInt32)r.ReadUInt64();

            long pos = r.BaseStream.Position;

            // Records are read from the current position, 375 bytes from the stream start, without
            // seeking to HeaderSize first as Read1_3 does.
            CheckVariableLengthRecordCount(r, this.NumberOfVariableLengthRecords);
            this.VariableLengthRecordHeaders = new VariableLengthRecordHeader[this.NumberOfVariableLengthRecords];
            for (int n = 0; n < this.NumberOfVariableLengthRecords; n++)
            {
                this.VariableLengthRecordHeaders[n] = new VariableLengthRecordHeader();
                this.VariableLengthRecordHeaders[n].Read(r);
            }

            // Jumps to the point data so the caller reads points from the offset the header gives,
            // even if there are gaps or trailing bytes after the records.
            if (r.BaseStream.Position != this.OffsetToPointData)
            {
                r.BaseStream.Position = this.OffsetToPointData;
            }
        }

        /// <summary>
        /// Parses the 1.0–1.3 header layout, then the variable length records, and leaves the
        /// stream at the point data.
        /// </summary>
        private void Read1_3(BinaryReader r)
        {
            byte[] SystemIdentifierBytes = r.ReadBytes(32);
            char[] SystemIdentifierArray = new char[32];
            int i = 0;
            for (i = 0; (i < SystemIdentifierArray.Length) && (i < SystemIdentifierBytes.Length) && (SystemIdentifierBytes[i] != 0); i++)
                SystemIdentifierArray[i] = (char)SystemIdentifierBytes[i];
            this.SystemIdentifier = new string(SystemIdentifierArray,0,i);
            byte[] GeneratingSoftwareBytes = r.ReadBytes(32);
            char[] GeneratingSoftwareArray = new char[32];
            for (i = 0; (i < GeneratingSoftwareArray.Length) && (i < GeneratingSoftwareBytes.Length) && (GeneratingSoftwareBytes[i] != 0); i++)
                GeneratingSoftwareArray[i] = (char)GeneratingSoftwareBytes[i];
            this.GeneratingSoftware = new string(GeneratingSoftwareArray,0,i);
            this.FileCreationDayOfYear = r.ReadUInt16();
            this.FileCreationYear = r.ReadUInt16();
            this.HeaderSize = r.ReadUInt16();
            this.OffsetToPointData = r.ReadUInt32();
            this.NumberOfVariableLengthRecords = r.ReadUInt32();
            this.PointDataFormatID = r.ReadSByte();
            this.PointDataRecordLength = r.ReadUInt16();
            this.NumberOfPointRecords = r.ReadUInt32();
            this.NumberOfPointsByReturn = new UInt32[5];
            for (i = 0; i < 5; i++)
                NumberOfPointsByReturn[i] = r.ReadUInt32();
            this.ScaleFactorX = r.ReadDouble();
            this.ScaleFactorY = r.ReadDouble();
            this.ScaleFactorZ = r.ReadDouble();
            this.OffsetX = r.ReadDouble();
            this.OffsetY = r.ReadDouble();
            this.OffsetZ = r.ReadDouble();
            this.MaxX = r.ReadDouble();
            this.MinX = r.ReadDouble();
            this.MaxY = r.ReadDouble();
            this.MinY = r.ReadDouble();
            this.MaxZ = r.ReadDouble();
            this.MinZ = r.ReadDouble();

            long pos = r.BaseStream.Position;
            // The fixed fields end at 227. Seeking to HeaderSize skips any bytes a longer header
            // carries after MinZ, such as the 1.3 waveform offset.
            Debug.Assert(pos <= this.HeaderSize);
            r.BaseStream.Position = this.HeaderSize;

            CheckVariableLengthRecordCount(r, this.NumberOfVariableLengthRecords);
            this.VariableLengthRecordHeaders = new VariableLengthRecordHeader[this.NumberOfVariableLengthRecords];
            for (int n = 0; n < this.NumberOfVariableLengthRecords; n++)
            {
                this.VariableLengthRecordHeaders[n] = new VariableLengthRecordHeader();
                this.VariableLengthRecordHeaders[n].Read(r);
            }

            if (r.BaseStream.Position != this.OffsetToPointData)
            {
                r.BaseStream.Position = this.OffsetToPointData;
            }

            // The zero check avoids dividing by zero. The point count is replaced only when the
            // header gives zero and bytes remain after OffsetToPointData.
            if (this.PointDataRecordLength != 0)
            {
                long recSize = r.BaseStream.Length - r.BaseStream.Position;
                if (recSize != 0)
                {
                    // Integer division drops any partial record. For example, 2,000,020 remaining
                    // bytes with a record length of 20 gives 100,001 points.
                    ulong n = (ulong)(recSize / this.PointDataRecordLength);
                    if (this.NumberOfPointRecords == 0)
                    {
                        // some las files seem to not write correct header information so we fake it
                        this.NumberOfPointRecords = n;
                    }
                }
            }
        }
    }
}
