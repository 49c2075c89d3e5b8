/*
 * Pairs a vertex field type with a raw byte value for that field; both stay settable.
 */
using System;
using Shared.Formats.Pointcloud;

namespace AlvoZo.PANOProcess.Pointcloud.Potree
{
  public class PointMetadata
  {
    public PointMetadata(VertexFieldType type, byte[] bytes)
    {
      Type = type;
      Bytes = bytes;
    }

    public VertexFieldType Type { get; set; }
    public byte[] Bytes { get; set; }
  }
}
