/*
 * Reads a LAS point cloud file and can write a copy of its points using the same header. Read
 * opens the input, parses the header through LasHeader and remembers where the point data begins.
 * ReadRecords then pulls batches through GetPointRecord, which picks a record class from the
 * header's format ID and turns the scaled integer coordinates into doubles; Reset rewinds to the
 * first record. BeginWrite writes the header that Read loaded, Write appends records while
 * counting them and growing a bounding box, and EndWrite passes the count and bounds to the
 * header. So Read must come before BeginWrite, and Dispose releases both streams.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
  public class LasFile : IDisposable
  {
    public LasHeader Header { get; private set; }
    public ulong CurrentRecordPosition { get; private set; }

    public ulong TotalRecordCount { get { return Header.NumberOfPointRecords; } } // NOTE: this is 64 bit in LAS 1.4 specification

    public string Input { get; private set; }
    /// <summary>
    /// Bit 0 of the header's global encoding selects the result, for example an encoding of 0x0011
    /// gives 1000000000 and 0x0010 gives 0; the record decoding in this class does not apply it.
    /// </summary>
    public double GpsOffset => (Header.GlobalEncoding & 1) == 1 ? 1000000000 : 0;

    public override string ToString() => Input;

    public void Dispose()
    {
      // Each stream is nulled after disposal, so a second call skips it.
      if (_streamRead != null)
      {
        _streamRead.Dispose();
        _streamRead = null;
      }

      if (_streamWrite != null)
      {
        _streamWrite.Dispose();
        _streamWrite = null;
      }
    }

    public void Read(string fileName)
    {
      Input = fileName;

      // A previous input is closed first, so one instance can be pointed at another file; the
      // header and record position are replaced below.
      if (_streamRead != null)
        _streamRead.Dispose();

      _streamRead = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
      _Reader = new BinaryReader(_streamRead);

      Header = new LasHeader();
      Header.Read(_Reader);

      CurrentRecordPosition = 0;
      // Whatever position Header.Read leaves is taken as the first point record, and Reset seeks
      // back here.
      _streamPointDataBegin = _streamRead.Position;
    }

    FileStream _streamRead = null;
    FileStream _streamWrite = null;
    long _streamPointDataBegin;
    BinaryReader _Reader = null;
    BinaryWriter _Writer = null;
    /// <summary>
    /// Counts records written since BeginWrite and becomes the point count handed to the header in
    /// EndWrite.
    /// </summary>
    uint _WritePointCounter;
    public double _WriteMaxX, _WriteMinX, _WriteMaxY, _WriteMinY, _WriteMaxZ, _WriteMinZ;

    public void BeginWrite(string fileName)
    {
      if (_streamWrite != null)
        _streamWrite.Dispose();

      _streamWrite = new FileStream(fileName, FileMode.Create, FileAccess.Write);
      _Writer = new BinaryWriter(_streamWrite);

      // Header is assigned only by Read, so Read must have been called first or this line throws.
      Header.Write(_Writer);
      _WritePointCounter = 0;
      // The extremes start inverted, so the first Write sets both the minimum and the maximum to
      // that point.
      _WriteMaxX = _WriteMaxY = _WriteMaxZ = Double.MinValue;
      _WriteMinX = _WriteMinY = _WriteMinZ = Double.MaxValue;
    }

    public void EndWrite()
    {
      _Writer.Flush();
      // The data is flushed before the header values are corrected, and flushed again so those
      // bytes reach the stream before Close.
      Header.CorrectHeaderValues(_Writer, _WritePointCounter, _WriteMaxX, _WriteMinX, _WriteMaxY, _WriteMinY, _WriteMaxZ, _WriteMinZ);
      _Writer.Flush();
      _Writer = null;
      _streamWrite.Close();
      _streamWrite = null;
    }

    public void Write(PointDataRecord r)
    {
      // These casts also match derived classes, for example a Format3 record is a Format0, so the
      // shared fields are found for every subclass.
      PointDataRecordFormat0 f0 = r as PointDataRecordFormat0;
      PointDataRecordFormat6 f6 = r as PointDataRecordFormat6;

      _WritePointCounter++;

      // calculate bb
      _WriteMaxX = Math.Max(_WriteMaxX, r.X);
      _WriteMaxY = Math.Max(_WriteMaxY, r.Y);
      _WriteMaxZ = Math.Max(_WriteMaxZ, r.Z);

      _WriteMinX = Math.Min(_WriteMinX, r.X);
      _WriteMinY = Math.Min(_WriteMinY, r.Y);
      _WriteMinZ = Math.Min(_WriteMinZ, r.Z);

      // Stored value is (world - offset) / scale rounded to the nearest integer, e.g. X 1000.127 with
      // offset 1000 and scale 0.01 gives 13. The int cast makes results outside the int range
      // unusable, so offset and scale in the header must fit every written point.
      int xi = (int)Math.Round((r.X - Header.OffsetX) / Header.ScaleFactorX);
      int yi = (int)Math.Round((r.Y - Header.OffsetY) / Header.ScaleFactorY);
      int zi = (int)Math.Round((r.Z - Header.OffsetZ) / Header.ScaleFactorZ);

      _Writer.Write(xi);
      _Writer.Write(yi);
      _Writer.Write(zi);
      _Writer.Write(r.Intensity);
      if (f0 != null) _Writer.Write(f0.Bits);
      else if (f6 != null) _Writer.Write(f6.Bits);
      _Writer.Write(r.Classification);
      if (f0 != null) _Writer.Write(f0.ScanAngleRank);
      else if (f6 != null) _Writer.Write(f6.ScanAngleRank);
      _Writer.Write(r.UserData);
      _Writer.Write(r.PointSourceID);

      // The extra fields are chosen by the header's format ID, not by the record's class. A record
      // that does not fit throws InvalidCastException here, for example a Format2 record when the
      // header says 3. IDs 4 and higher are not written.
      switch (Header.PointDataFormatID)
      {
        case 0: break;

        case 1:
          PointDataRecordFormat1 f11 = (PointDataRecordFormat1)r;
          _Writer.Write(f11.GPSTime);
          break;

        case 2:
          PointDataRecordFormat2 f2 = (PointDataRecordFormat2)r;
          _Writer.Write(f2.Red);
          _Writer.Write(f2.Green);
          _Writer.Write(f2.Blue);
          break;

        case 3:
          PointDataRecordFormat3 f3 = (PointDataRecordFormat3)r;
          _Writer.Write(f3.GPSTime);
          _Writer.Write(f3.Red);
          _Writer.Write(f3.Green);
          _Writer.Write(f3.Blue);
          break;

        default:
          if (Debugger.IsAttached)
            Debugger.Break();
          throw new NotImplementedException("Point Data Record Format is currently not supported! ID: " + Header.PointDataFormatID);
      }
    }

    public void Reset()
    {
      // Only the read side is rewound; any write in progress is unaffected.
      _streamRead.Position = _streamPointDataBegin;
      CurrentRecordPosition = 0;
    }

    public PointDataRecord[] ReadRecords(int maxCount) => ReadRecords<PointDataRecord>(maxCount);

    public T[] ReadRecords<T>(int maxCount) where T : PointDataRecord
    {
      // The request is clamped to what the header still promises, for example 1000 records,
      // position 900 and maxCount 500 give 100.
      long recordsToRead = CurrentRecordPosition + (ulong)maxCount > Header.NumberOfPointRecords
        ? (long)(Header.NumberOfPointRecords - CurrentRecordPosition)
        : maxCount;

      // In case of what seems to be a "chunking" problem in the input file, just read as many records as we have left in the file
      if (recordsToRead * Header.PointDataRecordLength + _Reader.BaseStream.Position > _Reader.BaseStream.Length)
      {
        // A partial trailing record is dropped, for example 2000 bytes left with a record length
        // of 28 give 71 records and leave 12 bytes unread.
        long bytesLeft = _Reader.BaseStream.Length - _Reader.BaseStream.Position;
        long recordsLeft = bytesLeft / Header.PointDataRecordLength;
        recordsToRead = recordsLeft;
      }

      T[] records = new T[recordsToRead];

      for (long i = 0; i < recordsToRead; i++)
      {
        // The cast throws InvalidCastException when T does not fit the class chosen by the
        // header's format ID.
        records[i] = (T)GetPointRecord();
      }
      // The count actually read is added, so at the end of the data this adds zero and an empty
      // array is returned.
      CurrentRecordPosition += (ulong)recordsToRead;
      return records;
    }

    PointDataRecord GetPointRecord()
    {
      // The chained assignments in the switch store the same object under every class it derives
      // from. For example, format 3 sets p, f0, f2 and f3, so the f0 block below runs for it.
      PointDataRecord p = null;
      PointDataRecordFormat0 f0 = null;
      PointDataRecordFormat1 f1 = null;
      PointDataRecordFormat2 f2 = null;
      PointDataRecordFormat3 f3 = null;
      PointDataRecordFormat4 f4 = null;
      PointDataRecordFormat5 f5 = null;
      PointDataRecordFormat6 f6 = null;
      PointDataRecordFormat7 f7 = null;
      PointDataRecordFormat8 f8 = null;
      PointDataRecordFormat9 f9 = null;
      PointDataRecordFormat10 f10 = null;

      switch (Header.PointDataFormatID)
      {
        case 0:
          p = f0 = new PointDataRecordFormat0();
          break;

        case 1:
          p = f0 = f1 = new PointDataRecordFormat1();
          break;

        case 2:
          p = f0 = f2 = new PointDataRecordFormat2();
          break;

        case 3:
          p = f0 = f2 = f3 = new PointDataRecordFormat3();
          break;

        case 4:
          p = f0 = f1 = f4 = new PointDataRecordFormat4();
          break;

        case 5:
          p = f0 = f2 = f5 = new PointDataRecordFormat5();
          break;

        case 6:
          p = f6 = new PointDataRecordFormat6();
          break;

        case 7:
          p = f6 = f7 = new PointDataRecordFormat7();
          break;

        case 8:
          p = f6 = f7 = f8 = new PointDataRecordFormat8();
          break;

        case 9:
          p = f6 = f9 = new PointDataRecordFormat9();
          break;

        case 10:
          p = f6 = f7 = f10 = new PointDataRecordFormat10();
          break;
      }

      // Format IDs outside 0 to 10 leave p null.
      if (p == null)
      {
        if (Debugger.IsAttached)
          Debugger.Break();
        throw new NotImplementedException("Point Data Record Format is currently not supported! ID: " + Header.PointDataFormatID);
      }

      long recordStart = _Reader.BaseStream.Position;
      int x = _Reader.ReadInt32();
      int y = _Reader.ReadInt32();
      int z = _Reader.ReadInt32();

      // This inverts the rounding in Write, for example a stored 13 with scale 0.01 and offset
      // 1000 gives 1000.13.
      p.X = x * Header.ScaleFactorX + Header.OffsetX;
      p.Y = y * Header.ScaleFactorY + Header.OffsetY;
      p.Z = z * Header.ScaleFactorZ + Header.OffsetZ;

      p.Intensity = _Reader.ReadUInt16();

      // At most one of the f0 and f6 blocks runs. They differ in field widths and order: format 6
      // and its subclasses read a 16-bit bits field, and read user data before a 16-bit scan
      // angle.
      if (f0 != null)
      {
        f0.Bits = _Reader.ReadByte();
        f0.Classification = _Reader.ReadSByte();
        f0.ScanAngleRank = _Reader.ReadByte();
        f0.UserData = _Reader.ReadSByte();
        f0.PointSourceID = _Reader.ReadUInt16();
      }

      if (f6 != null)
      {
        f6.Bits = _Reader.ReadUInt16();
        f6.Classification = _Reader.ReadSByte();
        f6.UserData = _Reader.ReadSByte();
        f6.ScanAngleRank = _Reader.ReadInt16();
        f6.PointSourceID = _Reader.ReadUInt16();
      }

      // The optional blocks follow the byte order of the record, so GPS time comes before RGB,
      // then NIR, then the wave packet; reordering them would shift every later field.
      IGPSDataRecord f1o = p as IGPSDataRecord;
      if (f1o != null)
        f1o.GPSTime = _Reader.ReadDouble();

      IRGBDataRecord f2o = p as IRGBDataRecord;
      if (f2o != null)
      {
        f2o.Red = _Reader.ReadUInt16();
        f2o.Green = _Reader.ReadUInt16();
        f2o.Blue = _Reader.ReadUInt16();
      }

      INIRDataRecord f8o = p as INIRDataRecord;
      if (f8o != null)
        f8o.NIR = _Reader.ReadUInt16();

      IWaveFormDataRecord f4o = p as IWaveFormDataRecord;
      if (f4o != null)
      {
        f4o.WavePacketDescriptorIndex = _Reader.ReadByte();
        f4o.ByteOffsetToWaveformData = _Reader.ReadUInt64();
        f4o.WaveformPacketSizeInBytes = _Reader.ReadUInt64();
        f4o.ReturnPointWaveformLocation = _Reader.ReadSingle();
        f4o.X_t = _Reader.ReadSingle();
        f4o.Y_t = _Reader.ReadSingle();
        f4o.Z_t = _Reader.ReadSingle();
      }

      // Bytes past the decoded fields are skipped up to the header's record length, so the next
      // record starts aligned. A record shorter than the decoded fields is left wherever decoding
      // stopped.
      if (_Reader.BaseStream.Position < recordStart + Header.PointDataRecordLength)
        _Reader.BaseStream.Position = recordStart + Header.PointDataRecordLength;

      return p;
    }

  }
}
