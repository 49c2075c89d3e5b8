using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using NetTopologySuite.Geometries;
using NetTopologySuite.Index.Strtree;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;

namespace AlvoZo.PANOProcess.Utils
{
    public class TimestampChecker
    {
        private string _logOutputTxt;
        private readonly string _ccfPath;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimestampChecker(string ccfPath, string logOutputTxt )
        {
            _logOutputTxt = logOutputTxt;
            _ccfPath = ccfPath;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Check()
        {
            
#if DEBUG
            return;
#endif

            try
            {
                string pathPtc = Path.Combine(Path.GetDirectoryName(_ccfPath), "pano.ptc.xml");
                string pathCpc = Path.Combine(Path.GetDirectoryName(_ccfPath), @"index\cpc");
                string pathCpcMeta = Path.Combine(pathCpc, "meta.bin");

                PanoramaMetaData mdPanorama = new PanoramaMetaData();
                mdPanorama.Load(pathPtc);
                
                PointCloudMetaData mdPoints = new PointCloudMetaData();
                mdPoints.Load(pathCpcMeta);

                bool noDiffFound = false;

                STRtree<PictureMeta> strTree = new STRtree<PictureMeta>();

                foreach (var picture in mdPanorama._Pictures )
                {
                    Point pt = new Point(picture.PositionX, picture.PositionY);
                    strTree.Insert(pt.EnvelopeInternal, picture);
                }

                double tolerance;
                switch (mdPoints.LoadedMagicNumber)
                {
                    case "CCF1.4":
                        tolerance = 1.4d;
                        break;
                    case "CCF1.5":
                        tolerance = 1.5d;
                        break;
                    case "CCF1.6":
                        tolerance = 1.6d;
                        break;
                    default:
                        throw new NotImplementedException(mdPoints.LoadedMagicNumber);
                }

                int missingFilesCount = 0;
                var dicCpcPaths = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Pair<Square, string>>>();

                foreach (var square in mdPoints.Squares)
                {
                    string pathCpcFile = string.Concat(square.IndexX, "_", square.IndexY, ".cpc");
                    string pathFullCpcFile;

                    if (tolerance <= 1.5d)
                        pathFullCpcFile = Path.Combine(pathCpc, pathCpcFile);
                    else
                        pathFullCpcFile = Path.Combine(pathCpc, square.RouteNr.ToString(), pathCpcFile);


                    if (!File.Exists(pathFullCpcFile))
                    {
                        missingFilesCount++;
                        continue;
                    }

                    System.Collections.Generic.List<Pair<Square, string>> list;

                    if (!dicCpcPaths.TryGetValue(pathCpcFile, out list))
                        dicCpcPaths.Add(pathCpcFile, list = new System.Collections.Generic.List<Pair<Square, string>>());

                    list.Add(new Pair<Square, string>(square, pathFullCpcFile));
                }

                var listMissingPictures = new System.Collections.Generic.List<PictureMeta>();
                int missingSquares = 0;

                foreach (var list in dicCpcPaths.Values)
                {
                    missingSquares++;

                    var search = new Point(list[0].V1.PositionCenterX, list[0].V1.PositionCenterY).Buffer(mdPoints.SquareLength / 2.0d).Envelope;
                    var collection = strTree.Query(search.EnvelopeInternal);

                    var dictionaryPointTimestampMilliseconds = new System.Collections.Generic.Dictionary<int, int>();

                    foreach (var pair in list)
                    {
                        Square square = pair.V1;
                        string pathFullCpcFile = pair.V2;

                        var listMeta = new Pair<VertexFieldType, object>[mdPoints._listMeta.Count];

                        using (var fs = new FileStream(pathFullCpcFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            var br = new BinaryReader(fs);
                            var oi = new OctreeInfo();
                            oi.Load(br);

                            long remainingBytes = fs.Length - fs.Position;

                            int pointCount = (int)remainingBytes / mdPoints.CPCBytesPerVertexTotal;
                            noDiffFound |= (pointCount != square.PointCount);

                            if (pointCount != square.PointCount)
                                square.PointCount = pointCount;

                            int idx = 0;
                            try
                            {
                                for (; idx < square.PointCount; idx++)
                                {

                                    float verticeX = br.ReadSingle();
                                    float verticeZ = br.ReadSingle();
                                    float verticeY = br.ReadSingle();

                                    if (square.OffsetX != 0) verticeX += square.OffsetX;
                                    if (square.OffsetY != 0) verticeY += square.OffsetY;

                                    double point3DX = mdPoints.OriginX - verticeX;
                                    double point3DY = mdPoints.OriginY + verticeY;
                                    double point3DZ = verticeZ;

                                    int metaIdx = 0;
                                    foreach (var vertexField in mdPoints._listMeta)
                                    {
                                        byte[] dataBlock = br.ReadBytes((int)vertexField.FieldSizeInBytes);

                                        switch (vertexField.Type)
                                        {
                                            case VertexFieldType.VertexClassification:
                                                break;
                                            case VertexFieldType.VertexColorBGRA:
                                                break;
                                            case VertexFieldType.VertexIsShadowPoint:
                                                break;
                                            case VertexFieldType.VertexIsSelected:
                                                break;
                                            case VertexFieldType.VertexTimestamp_ms:
                                            case VertexFieldType.VertexTimeDifference_ms:
                                                {
                                                    float value = BitConverter.ToSingle(dataBlock, 0);
                                                    value *= 1000f;

                                                    int valueInt = (int)Math.Round(value);

                                                    dictionaryPointTimestampMilliseconds[valueInt] = 0;
                                                    break;
                                                }
                                            default:
                                                if (Debugger.IsAttached) Debugger.Break();
                                                throw new NotImplementedException(vertexField.Type.ToString());
                                        }
                                        metaIdx++;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if (Debugger.IsAttached) Debugger.Break();
                            }

                            Debug.Assert(fs.Position == fs.Length);
                        }
                    }

                    var listPointTimestampMilliseconds = new System.Collections.Generic.List<int>(dictionaryPointTimestampMilliseconds.Keys);
                    listPointTimestampMilliseconds.Sort();

                    foreach (var element in collection)
                    {
                        string strFileNamePicture = element.FileName;
                        Point pointPicture = new Point(element.PositionX, element.PositionY);
                        if (!search.Contains(pointPicture))
                        {
                            continue;
                        }
                        int elementTimestamp = element.Timestamp;

                        bool foundTimestamp = dictionaryPointTimestampMilliseconds.ContainsKey(elementTimestamp);

                        if (!foundTimestamp)
                        {
                            foreach (var timestampMilliseconds in listPointTimestampMilliseconds)
                            {
                                int diff = Math.Abs(timestampMilliseconds - elementTimestamp);
                                if (diff < 30)
                                {
                                    foundTimestamp = true;
                                    break;
                                }
                            }

                            if (!foundTimestamp)
                                listMissingPictures.Add(element);
                        }
                    }
                }


                var dicDirectoryName = new System.Collections.Generic.Dictionary<string, string>();
                StringBuilder sbDirectoryName = new StringBuilder();

                foreach (var picture in listMissingPictures)
                {
                    string directoryName = Path.GetDirectoryName(picture.FileName);

                    if (directoryName == null)
                        continue;

                    if (dicDirectoryName.ContainsKey(directoryName))
                        continue;

                    dicDirectoryName.Add(directoryName, directoryName);
                    sbDirectoryName.AppendLine(directoryName);
                }




                if (noDiffFound)
                    mdPoints.Save(pathCpcMeta, tolerance);

                Log("MissingPanoramaCount = ");
                Log(missingFilesCount.ToString());
                Log("");
                Log("DirectoryName = ");
                Log(sbDirectoryName.ToString());
                Log("");
                Log("**************************************************************************");
                StringBuilder sb = new StringBuilder();
                foreach (var picture in listMissingPictures)
                    sb.AppendLine(picture.FileName);
                Log(sb.ToString());
            }
            catch (Exception ex)
            {
                try
                {
                    if (Debugger.IsAttached) Debugger.Break();

                    Log(ex.Message);
                    Log(ex.StackTrace);
                }
                catch (Exception)
                {

                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Log(string line)
        {
            using (var fs = new FileStream(_logOutputTxt, FileMode.OpenOrCreate))
            {
                fs.Position = fs.Length;

                var sw = new StreamWriter(fs);
                sw.WriteLine(line);
                sw.Flush();
            }
        }
    }
}
