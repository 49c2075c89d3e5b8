using System.Globalization;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
  /// <summary>
  /// Common fields of every point format. X, Y and Z hold world coordinates after scale and offset,
  /// not the stored integers.
  /// </summary>
  public abstract class PointDataRecord
  {
    /// <summary>
    /// X-Coordinate
    /// </summary>
    public double X { get; set; }

    /// <summary>
    /// Y-Coordinate
    /// </summary>
    public double Y { get; set; }

    /// <summary>
    /// Z-Coordinate
    /// </summary>
    public double Z { get; set; }

    /// <summary>
    /// Intensity value
    /// The intensity value is the integer representation of the pulse return magnitude
    /// </summary>
    public ushort Intensity { get; set; }

    /// <summary>
    /// Classification code
    /// </summary>
    public sbyte Classification { get; set; }

    /// <summary>
    /// This field may be used at the user’s discretion.
    /// </summary>
    public sbyte UserData { get; set; }

    /// <summary>
    /// The source ID
    /// </summary>
    public ushort PointSourceID { get; set; }

    /// <summary>
    /// Invariant culture keeps the decimal point independent of the machine locale.
    /// </summary>
    public override string ToString() => X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) + ", " + Z.ToString(CultureInfo.InvariantCulture);
  }

  /// <summary>
  /// Refer to the LAS 1.2 spec
  /// </summary>
  public class PointDataRecordFormat0 : PointDataRecord
  {
    /// <summary>
    /// Packed flag byte written and read as a whole; its bit fields are not decoded here.
    /// </summary>
    public byte Bits { get; set; }
    /// <summary>
    /// Unsigned single byte here, while format 6 uses a signed 16-bit value.
    /// </summary>
    public byte ScanAngleRank { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.4 spec
  /// </summary>
  public class PointDataRecordFormat6 : PointDataRecord, IGPSDataRecord
  {
    /// <summary>
    /// Bit fields encoding a variety of information
    /// </summary>
    public ushort Bits { get; set; }

    /// <summary>
    /// The scan angle is a signed 16-bit integer
    /// </summary>
    public short ScanAngleRank { get; set; }

    /// <summary>
    /// GPS time of the pulse return
    /// </summary>
    public double GPSTime { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.2 spec
  /// </summary>
  public class PointDataRecordFormat1 : PointDataRecordFormat0, IGPSDataRecord
  {
    /// <summary>
    /// GPS time of the pulse return
    /// </summary>
    public double GPSTime { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.2 spec
  /// </summary>
  public class PointDataRecordFormat2 : PointDataRecordFormat0, IRGBDataRecord
  {
    /// <summary>
    /// Read and written in the order red, green, blue as 16-bit values.
    /// </summary>
    public ushort Red { get; set; }
    public ushort Green { get; set; }
    public ushort Blue { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.2 spec
  /// </summary>
  public class PointDataRecordFormat3 : PointDataRecordFormat2, IGPSDataRecord
  {
    /// <summary>
    /// GPS time of the pulse return
    /// </summary>
    public double GPSTime { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.3 spec: format 1 with a wave packet.
  /// </summary>
  public class PointDataRecordFormat4 : PointDataRecordFormat1, IWaveFormDataRecord
  {
    public byte WavePacketDescriptorIndex { get; set; }
    public ulong ByteOffsetToWaveformData { get; set; }
    public ulong WaveformPacketSizeInBytes { get; set; }
    public float ReturnPointWaveformLocation { get; set; }
    public float X_t { get; set; }
    public float Y_t { get; set; }
    public float Z_t { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.3 spec: format 3 with a wave packet.
  /// </summary>
  public class PointDataRecordFormat5 : PointDataRecordFormat3, IWaveFormDataRecord
  {
    public byte WavePacketDescriptorIndex { get; set; }
    public ulong ByteOffsetToWaveformData { get; set; }
    public ulong WaveformPacketSizeInBytes { get; set; }
    public float ReturnPointWaveformLocation { get; set; }
    public float X_t { get; set; }
    public float Y_t { get; set; }
    public float Z_t { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.4 spec: format 6 with RGB.
  /// </summary>
  public class PointDataRecordFormat7 : PointDataRecordFormat6, IRGBDataRecord
  {
    public ushort Red { get; set; }
    public ushort Green { get; set; }
    public ushort Blue { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.4 spec: format 7 with NIR.
  /// </summary>
  public class PointDataRecordFormat8 : PointDataRecordFormat7, INIRDataRecord
  {
    public ushort NIR { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.4 spec: format 6 with a wave packet.
  /// </summary>
  public class PointDataRecordFormat9 : PointDataRecordFormat6, IWaveFormDataRecord
  {
    public byte WavePacketDescriptorIndex { get; set; }
    public ulong ByteOffsetToWaveformData { get; set; }
    public ulong WaveformPacketSizeInBytes { get; set; }
    public float ReturnPointWaveformLocation { get; set; }
    public float X_t { get; set; }
    public float Y_t { get; set; }
    public float Z_t { get; set; }
  }

  /// <summary>
  /// Refer to the LAS 1.4 spec: format 8 with a wave packet.
  /// </summary>
  public class PointDataRecordFormat10 : PointDataRecordFormat8, IWaveFormDataRecord
  {
    public byte WavePacketDescriptorIndex { get; set; }
    public ulong ByteOffsetToWaveformData { get; set; }
    public ulong WaveformPacketSizeInBytes { get; set; }
    public float ReturnPointWaveformLocation { get; set; }
    public float X_t { get; set; }
    public float Y_t { get; set; }
    public float Z_t { get; set; }
  }
}
