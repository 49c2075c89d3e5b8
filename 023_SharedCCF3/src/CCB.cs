using System.IO;

namespace Shared.CCF3
{
    /// <summary>
    /// The buffers of one block variant (.ccb): Int32 vertex stride, Int32 byte count and the
    /// vertex bytes (per vertex t1, t2, normal x/y/z, position x/y/z as Single), then Int32
    /// primitive stride, Int32 byte count and the index bytes (three indices a triangle, UInt16
    /// or UInt32 as the block's CCG says). Their layout is described by the block's CCG.
    /// </summary>
    public class CCB
    {
        #region fields
        private readonly byte[] _dataPositionNormalsT1T2;
        private readonly int _iPositionNormalsT1T2Stride;
        private readonly byte[] _dataPrimitives;
        private readonly int _iPrimitivesStride;
        #endregion

        #region constructors
        public CCB(Stream stream)
        {
            BinaryReader br = new BinaryReader(stream);
            _iPositionNormalsT1T2Stride = br.ReadInt32();
            _dataPositionNormalsT1T2 = ReadBlock(br);
            _iPrimitivesStride = br.ReadInt32();
            _dataPrimitives = ReadBlock(br);
        }
        #endregion

        #region methods
        public void GetRawBufferArrays(out byte[] dataPositionNormalsT1T2, out int dataPositionNormalsT1T2Stride, out byte[] dataPrimitives, out int dataPrimitivesStride)
        {
            dataPositionNormalsT1T2 = _dataPositionNormalsT1T2;
            dataPositionNormalsT1T2Stride = _iPositionNormalsT1T2Stride;
            dataPrimitives = _dataPrimitives;
            dataPrimitivesStride = _iPrimitivesStride;
        }

        private static byte[] ReadBlock(BinaryReader br)
        {
            int iCount = br.ReadInt32();
            byte[] data = br.ReadBytes(iCount);
            if (iCount < 0 || data.Length != iCount)
                throw new EndOfStreamException("CCB buffer is cut short");
            return data;
        }
        #endregion
    }
}
