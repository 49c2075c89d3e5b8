/*
 * Declares timestamp-to-bytes conversion by field type, a per-file notification, and in-place
 * coordinate offsetting.
 */
namespace Shared.Formats.Panorama
{
    public interface ITimestampProvider
    {
        byte[] GetTimeStampBytes(double d, Shared.Formats.Pointcloud.VertexFieldType timestampType);
        void OnNextFile(string strFile);
        void Offset(ref double x, ref double y, ref double z);
    }
}
