using System;
using System.Collections.Generic;
using System.IO;
using Shared.Core;
using Shared.Formats.Pointcloud;
using SlimMath;

namespace AlvoZo.PANOProcess.Pointcloud.Octree
{
    /// <summary>
    /// Provides access to point data.
    /// </summary>
    public class PointProvider : IPointProvider
    {
        private readonly PointCloudMetaData _pointCloudMetaData;

        /// <summary>
        /// All points in a byte array with the length VertexStride
        /// </summary>
        private byte[] _arrPoints;

        /// <summary>
        /// Size of a float in byte
        /// </summary>
        private static readonly int FLOAT_SIZE = 4;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointProvider"/> class.
        /// </summary>
        /// <param name="pointCloudMetaData">Metadata about the points.</param>
        public PointProvider(PointCloudMetaData pointCloudMetaData)
        {
            _pointCloudMetaData = pointCloudMetaData;
        }

        /// <summary>
        /// Adds a file to the points.
        /// </summary>
        /// <param name="streamInput">File input stream.</param>
        /// <param name="strName">Name of the file. If it is an .octree file, the octree data gets read first.</param>
        /// <param name="iInterleaving">Interleaving of the points. From every n-th point the points will be used.</param>
        public void AddFile(Stream streamInput, string strName, int iInterleaving = 1)
        {
            int iBytesPerPoint = _pointCloudMetaData.CPCBytesPerVertexTotal;
            // Disposing the reader also closes the caller's stream.
            using (BinaryReader br = new BinaryReader(streamInput))
            {
                if (strName.EndsWith(".octree"))
                {
                    // The header is loaded only to move the stream past it, so the length
                    // calculation below covers just the point bytes.
                    OctreeInfo octreeInfo = new OctreeInfo();
                    octreeInfo.Load(br);
                    // An .octree chunk is always read in full, so any interleaving passed in is
                    // ignored once its header has been consumed.
                    iInterleaving = 1;
                }

                // Interleaving divides the remaining byte count before any point is read, so the
                // array grows by roughly 1/n of the chunk; with 1200 bytes left and n = 3 the
                // array grows by 400 bytes. The check below then requires that share to be a whole
                // number of points.
                int iPointByteLength = (int) (streamInput.Length - streamInput.Position)/iInterleaving;
                if (iPointByteLength % iBytesPerPoint != 0)
                    throw new InvalidDataException("invalid cpc data");

                //existing point byte (previous chunk loaded)
                int iExistingBytes = _arrPoints != null ? _arrPoints.Length : 0;

                //resize array, add pointByte to the end
                Array.Resize(ref _arrPoints, iPointByteLength + iExistingBytes);

                // With no interleaving the chunk is copied in one block instead of point by point.
                if (iInterleaving == 1)
                {
                    // This single read assumes the reader returns every requested byte. Bytes it
                    // does not fill stay zero at the end of the array.
                    br.Read(_arrPoints, iExistingBytes, iPointByteLength);
                }
                else
                {
                    int iPointCount = (int) (streamInput.Length - streamInput.Position)/iBytesPerPoint;
                    for (int i = 0; i < iPointCount; i++)
                    {
                        byte[] arrVertexBytes = br.ReadBytes(iBytesPerPoint);

                        // Only points whose index within this chunk is a multiple of the
                        // interleaving are kept. Each chunk starts again at index 0, so the first
                        // point of every chunk is always kept.
                        if (i % iInterleaving != 0)
                            continue;

                        arrVertexBytes.CopyTo(_arrPoints, iExistingBytes);
                        iExistingBytes += arrVertexBytes.Length;
                    }
                }
            }
        }

        /// <summary>
        /// The amount of stored points.
        /// </summary>
        public long Count
        {
            get
            {
                // Stays at 0 until a file has been added.
                return _arrPoints != null ? _arrPoints.Length/_pointCloudMetaData.CPCBytesPerVertexTotal : 0;
            }
        }

        /// <summary>
        /// Gets the point of a certain index.
        /// </summary>
        /// <param name="idx">Index of the point.</param>
        /// <returns>Returns a point.</returns>
        public TaggedPoint GetPoint(long idx)
        {
            int iBytesPerPoint = _pointCloudMetaData.CPCBytesPerVertexTotal;

            byte[] arrPointBytes = new byte[iBytesPerPoint];
            long idxStart = idx * iBytesPerPoint;

            Array.Copy(_arrPoints, idxStart, arrPointBytes, 0, iBytesPerPoint);

            Vector3 vecPos = new Vector3(
                BitConverter.ToSingle(arrPointBytes, 0),
                BitConverter.ToSingle(arrPointBytes, FLOAT_SIZE),
                BitConverter.ToSingle(arrPointBytes, 2*FLOAT_SIZE));

            // The extra bytes come right after the position, so a returned point holds position
            // plus VertexMetadataLength bytes.
            byte[] arrMetaData = arrPointBytes.SubArray(PointCloudMetaData.CPCBytesPerVertexPos,
                _pointCloudMetaData.VertexMetadataLength);

            TaggedPoint taggedPoint = new TaggedPoint(vecPos, arrMetaData);

            return taggedPoint;
        }

        /// <summary>
        /// Sets a point to an index.
        /// </summary>
        /// <param name="idx">Index to set the point to.</param>
        /// <param name="pt">Point to set.</param>
        public void SetPoint(long idx, TaggedPoint pt)
        {
            long idxStart = idx*_pointCloudMetaData.CPCBytesPerVertexTotal;

            byte[] arrCurvePoint = new byte[_pointCloudMetaData.CPCBytesPerVertexTotal];
            Array.Copy(BitConverter.GetBytes(pt.Vector.X), 0, arrCurvePoint, 0, FLOAT_SIZE);
            Array.Copy(BitConverter.GetBytes(pt.Vector.Y), 0, arrCurvePoint, FLOAT_SIZE, FLOAT_SIZE);
            Array.Copy(BitConverter.GetBytes(pt.Vector.Z), 0, arrCurvePoint, 2*FLOAT_SIZE, FLOAT_SIZE);

            // A tag that is not a byte array leaves the extra bytes zeroed. A byte array tag is
            // copied in full, so it must fit after the position.
            if (pt.Tag is byte[])
            {
                byte[] arrMetaData = pt.Tag as byte[];
                Array.Copy(arrMetaData, 0, arrCurvePoint, PointCloudMetaData.CPCBytesPerVertexPos, arrMetaData.Length);
            }

            // The index must refer to a point that is already loaded. The array never grows here.
            Array.Copy(arrCurvePoint, 0, _arrPoints, idxStart, _pointCloudMetaData.CPCBytesPerVertexTotal);
        }
    }
}
