/*
 * Reads a point cloud stored as binary segments, one per square, listed in a metadata file. The
 * constructor loads the metadata once and sums every square's point count to get the total.
 * GetMinMax works out the extent from the square centres and the shared square length. ReadPoints
 * walks the squares and opens each one's segment by route number and key. It decodes each point's
 * coordinates and attribute fields and hands them to the caller's delegate. _iPointsRead is
 * progress state that ReadPoints restarts at zero and ResetProgress also clears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using AlvoZo.PANOProcess.Utils;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;
using SlimMath;
using GeoAPI.Geometries;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public class CpcInputSource : PointInputSource
    {
        /// <summary>
        /// Set by the constructor and nulled by Dispose. GetMinMax and ReadPoints both dereference
        /// it, so calling either after Dispose throws a NullReferenceException.
        /// </summary>
        private PointCloudMetaData _pointCloudMetaData;
        private readonly string _strInputSource;
        /// <summary>
        /// Fixed at construction as the sum of PointCount over all squares. For example, squares
        /// holding 1000 and 250 points give 1250.
        /// </summary>
        private readonly long _totalPoints;
        /// <summary>
        /// Counts points handed to the delegate during the current ReadPoints call, and is reported
        /// by GetPointsReadCount.
        /// </summary>
        private long _iPointsRead;
        private List<VertexFieldType> _listMetas;

        public override string InputFile
        {
            get { return _strInputSource; }
        }

        public override GeometryDisjointTester InputRegion { get; set; }

        public CpcInputSource(string pathPointCloudMetadata, PointInputSourceDescriptor parent)
            : base(parent)
        {
            _strInputSource = pathPointCloudMetadata;

            // The metadata is parsed once here and reused by every later call, so changes to the
            // file after construction are not seen.
            var meta = new PointCloudMetaData();
            meta.Load(_strInputSource);
            foreach (var squareWithSize in meta.Squares)
            {
                _totalPoints += squareWithSize.PointCount;
            }

            _pointCloudMetaData = meta;
        }

        public override void Dispose()
        {
            _pointCloudMetaData = null;
        }

        public override long GetPointsReadCount()
        {
            return _iPointsRead;
        }

        public override void ResetProgress()
        {
            _iPointsRead = 0;
        }

        public override void SetMetas(List<VertexFieldType> listMetas)
        {
            _listMetas = listMetas;
        }

        public override long GetTotalPoints()
        {
            return _totalPoints;
        }

        /// <summary>
        /// Each square spans its centre plus or minus half the square length on both axes. For
        /// example, with SquareLength 50 and centre (100, 200), the square covers x 75..125 and y
        /// 175..225. The extent is the union of all squares.
        /// </summary>
        public override Envelope GetMinMax(PointcloudConverter.TransformCoordinateDelegate delTransform = null)
        {
            double minX, minY, maxRightX, maxTopY;
            minX = double.MaxValue;
            minY = double.MaxValue;
            maxRightX = double.MinValue;
            maxTopY = double.MinValue;
            double squareHalfLength = _pointCloudMetaData.SquareLength / 2.0;
            foreach (var square in _pointCloudMetaData.Squares)
            {
                double leftX = square.PositionCenterX - squareHalfLength;
                double topY = square.PositionCenterY - squareHalfLength;
                double rightX = square.PositionCenterX + squareHalfLength;
                double bottomY = square.PositionCenterY + squareHalfLength;

                minX = System.Math.Min(leftX, minX);
                minY = System.Math.Min(topY, minY);
                maxRightX = System.Math.Max(rightX, maxRightX);
                maxTopY = System.Math.Max(bottomY, maxTopY);
            }

            // The minimum still at double.MaxValue means no square was seen, so the extent falls
            // back to the origin and index range. X is mirrored (origin minus index times length),
            // so MaxIndexX gives the left edge. For example, with OriginX 1000, length 50 and
            // indices -2..3, X spans 850..1100. The delegate is applied only in this branch.
            if (System.Math.Abs(minX - double.MaxValue) < double.Epsilon || System.Math.Abs(maxRightX - double.MinValue) < double.Epsilon)
            {
                minX = minY = double.MaxValue;
                maxRightX = maxTopY = double.MinValue;
                double leftX = _pointCloudMetaData.OriginX - (_pointCloudMetaData.MaxIndexX * _pointCloudMetaData.SquareLength);
                double topY = _pointCloudMetaData.OriginY + (_pointCloudMetaData.MinIndexY * _pointCloudMetaData.SquareLength);
                double rightX = _pointCloudMetaData.OriginX - (_pointCloudMetaData.MinIndexX * _pointCloudMetaData.SquareLength);
                double bottomY = _pointCloudMetaData.OriginY + (_pointCloudMetaData.MaxIndexY * _pointCloudMetaData.SquareLength);

                minX = System.Math.Min(leftX, minX);
                minY = System.Math.Min(topY, minY);
                maxRightX = System.Math.Max(rightX, maxRightX);
                maxTopY = System.Math.Max(bottomY, maxTopY);

                if (delTransform != null)
                {
                    delTransform(ref minX, ref minY);
                    delTransform(ref maxRightX, ref maxTopY);
                }
            }

            
            // NTS Envelope takes both X values first and then both Y values.
            return new Envelope(minX, maxRightX, minY, maxTopY);
        }

        public override void ReadPoints(PointReadContext context,
                                        PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters,
                                        PointcloudConverter.TransformCoordinateDelegate delTransform, Func<bool> delRun = null)
        {
            // Progress restarts on each call, so the count always reflects only the current pass.
            _iPointsRead = 0;
            bool bContinue = true;

            // A single array is reused for every point and its entries are overwritten each time.
            // A delegate that keeps the array will see it change with the next point.
            var pairList = new Pair<VertexFieldType, object>[_pointCloudMetaData._listMeta.Count];
            using (ISegmentedFileStorage storage = FormatDataProvider.GetPointcloudFileStorage(Path.GetDirectoryName(_strInputSource), false, _pointCloudMetaData.UseRoutes))
            {

                foreach (Square offsetFileSizeEntry in _pointCloudMetaData.Squares)
                {
                    int route = offsetFileSizeEntry.RouteNr;
                    try
                    {
                        // Segments are named by the square's route number. A square whose segment
                        // is missing is skipped without error.
                        IFileStorage fs = storage.GetSegment(route.ToString(), false);
                        if (fs == null)
                        {
                            continue;
                        }
                        // The key is "IndexX_IndexY_0". For example, a square at index 3, -2 reads
                        // "3_-2_0".
                        string pk = offsetFileSizeEntry.IndexX + "_" + offsetFileSizeEntry.IndexY + "_0";
                        using (Stream file = fs.Read(pk))
                        {
                            var datafile = new BinaryReader(file);

                            var octrieinfo = new OctreeInfo();
                            // The octree header is read first so that the reader is positioned at
                            // the first point record.
                            octrieinfo.Load(datafile);

                            for (int i = 0; i < offsetFileSizeEntry.PointCount; i++)
                            {
                                // The cancel check runs before every point. A false result ends
                                // the whole read at once, leaving _iPointsRead at the number of
                                // points already delivered.
                                if (delRun != null && !delRun())
                                    return;

                                float x = datafile.ReadSingle();
                                float y = datafile.ReadSingle();
                                float z = datafile.ReadSingle();

                                // Stored coordinates are local to the square. The square's OffsetY
                                // is added to z because z carries the horizontal second axis in
                                // this layout.
                                if (offsetFileSizeEntry.OffsetX != 0)
                                    x += offsetFileSizeEntry.OffsetX;
                                if (offsetFileSizeEntry.OffsetY != 0)
                                    z += offsetFileSizeEntry.OffsetY;

                                var tempVertex = new Vector3(x, y, z);

                                // The axes are remapped: world X is OriginX minus x, world Y is
                                // OriginY plus z, and height is y. For example, with OriginX 1000
                                // and x 12.5, world X is 987.5.
                                double coordTransX = _pointCloudMetaData.OriginX - tempVertex.X;
                                double coordTransY = _pointCloudMetaData.OriginY + tempVertex.Z;
                                double transformedZ = tempVertex.Y;
                                int l = 0;

                                // Each record is three floats followed by each field's
                                // FieldSizeInBytes bytes, in metadata order. Every field is passed
                                // on as raw bytes, RouteNr included. An unknown type breaks into
                                // an attached debugger and then throws NotImplementedException,
                                // which is not caught below and escapes ReadPoints.
                                foreach (var vertexDesc in _pointCloudMetaData._listMeta)
                                {
                                    byte[] bytes = datafile.ReadBytes((int)vertexDesc.FieldSizeInBytes);
                                    pairList[l] = new Pair<VertexFieldType, object>(vertexDesc.Type, bytes);

                                    switch (vertexDesc.Type)
                                    {
                                        case VertexFieldType.Intensity:
                                            pairList[l].V2 = bytes;
                                            break;
                                        case VertexFieldType.R:
                                            pairList[l].V2 = bytes;
                                            break;
                                        case VertexFieldType.G:
                                            pairList[l].V2 = bytes;
                                            break;
                                        case VertexFieldType.B:
                                            pairList[l].V2 = bytes;
                                            break;
                                        case VertexFieldType.CarDriveState:
                                        case VertexFieldType.Classification:
                                            pairList[l].V2 = bytes;
                                            break;
                                        case VertexFieldType.RouteNr:
                                            break;
                                        default:
                                            if (Debugger.IsAttached)
                                                Debugger.Break();
                                            throw new NotImplementedException(vertexDesc.Type.ToString());
                                    }
                                    l++;
                                }

                                // A false result from the delegate stops reading. It breaks out of
                                // this square's loop and then out of the square loop below.
                                bContinue = delCalcSqureMeters(context, route, coordTransX, coordTransY, transformedZ, pairList);
                                _iPointsRead++;

                                if (!bContinue)
                                {
                                    break; // for
                                }
                            }
                        }

                        if (!bContinue)
                        {
                            break; // foreach
                        }
                    }
                    catch (FileNotFoundException ex)
                    {
                        // A FileNotFoundException for one square is logged at debug level and
                        // reading moves on to the next square.
                        ex.Handle(this, ErrorHandling.LogDebug);
                    }
                }
            }
        }
    }
}
