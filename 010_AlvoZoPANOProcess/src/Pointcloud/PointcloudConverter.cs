using log4net;
using NetTopologySuite.Index.KdTree;
using AlvoZo.PANOProcess.Panorama;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Pointcloud.Octree;
using AlvoZo.PANOProcess.Pointcloud.Potree;
using AlvoZo.PANOProcess.Pointcloud.Reduction;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared.Classes;
using AlvoZo.Shared.CCF3;
using QuasiGeoid_BKG;
using SharpMap.Converters.WellKnownText;
using SharpMap.Converters.WellKnownText.Exceptions;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Common;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;
using Shared.Formats.Utils;
using Shared.Geo;
using Shared.Geo.Common;
using static Shared.Geo.Common.Location;
using Shared.Geo.Interfaces;
using Shared.UI.Forms;
using SlimMath;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static AlvoZo.PANOProcess.Pointcloud.Octree.PointOctree;
using GeoAPI.Geometries;

namespace AlvoZo.PANOProcess.Pointcloud
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
    public partial class PointcloudConverter : AlvoZo.PANOProcess.Pointcloud.Datasources.IProgress, System.Collections.Generic.IComparer<global::Shared.Formats.Pointcloud.Square>, System.IDisposable
    {
        /// <summary>
        /// EPSG code of the incoming coordinates; TestCoordinate switches on it, and
        /// TransformCoordinate only reprojects when it differs from OutputSrid.
        /// </summary>
        public int InputSrid;
        /// <summary>
        /// Output format version; null counts as the newest for UseRoutes. SetMetas sets 1.4 for
        /// the BGRA plus TimestampSingle layout, Convert sets 1.7 when Potree output is requested,
        /// and the value is passed to PointCloudMetaData.Save.
        /// </summary>
        public Nullable<double> SaveVersion;
        /// <summary>
        /// Thread count handed to every ReadPoints pass; Finish also starts its first octree round
        /// with this many workers and halves it after each round.
        /// </summary>
        public int _iMaxThreads;
        /// <summary>
        /// When nonzero, InitInputSource skips the coverage pass and estimates the covered area as
        /// points times this factor, e.g. 2,000,000 points × 0.25 gives 500,000 m².
        /// </summary>
        public double QuickHack_SquareMeterFactor;
        /// <summary>
        /// Lower end of the grey range; CheckIsGrey lowers it while reading and InspectCoverage
        /// trims it. WriteCPC_callback subtracts it before scaling intensities to 0..255.
        /// </summary>
        public int _minGreyScale;
        public int _maxGreyScale;
        /// <summary>
        /// Width of the grey range (max minus min). WriteCPC_callback divides by it and skips grey
        /// scaling entirely while it is 0.
        /// </summary>
        public int _greyIntensityDiv;

        private string _CurrentInputFile;
        /// <summary>
        /// Static, so memory checks and loading of temporary square files in Octree are serialised
        /// across every converter instance in the process, not just this one.
        /// </summary>
        private readonly static object _objReadToMemoryLock = new object();
        private bool _wroteRgbException;
        private System.Collections.Generic.List<string> _listVariantNames;
        private int _iRouteOffset;
        /// <summary>
        /// Number of points the input bundle reports; Convert compares Finish's count against it to
        /// decide on re-tiling, and Optimize overwrites it with the count after optimisation.
        /// </summary>
        private long _iNumberTotalPoints;
        /// <summary>
        /// Average points per covered square metre from InitRastering; it drives _RectSize and ends
        /// up as AvgPointsPerSquareM in the metadata.
        /// </summary>
        private double _PointsPerSquareM;
        /// <summary>
        /// Origin of the square raster in output coordinates. It is null until the first accepted
        /// point sets it (under _lckSetOffset), unless existing metadata or an earlier log supplies
        /// it. _OffsetDouble holds the same point and becomes OriginX/OriginY.
        /// </summary>
        private global::Shared.Geo.Interfaces.IVertex _vOffset;
        private SlimMath.Vector3d _OffsetDouble;
        /// <summary>
        /// Side length of one square in metres. PreConversionValidation sets it to NaN so that
        /// InitRastering computes it; existing metadata provides it instead when appending.
        /// </summary>
        private double _RectSize;

        private int _iMetasBytesLength;
        private System.Collections.Generic.List<global::Shared.Formats.Pointcloud.VertexFieldType> _listMetas;

        private readonly object _ptrFilesDBLock;
        /// <summary>
        /// Raster anchored at Offset; WriteCPC_callback uses it to map model coordinates to square
        /// indices and centres. _rasteringTransform uses the same square size with a zero origin.
        /// </summary>
        private global::Shared.Formats.Utils.SquareRasteringHelper _rasteringRaster;
        private global::Shared.Formats.Utils.SquareRasteringHelper _rasteringTransform;
        private ITerrainLevelProvider _terrainLevelProvider;

        /// <summary>
        /// KDTree for nearest neighbour searches on panoramaMetaData positions
        /// </summary>
        private KdTree<global::Shared.Formats.Panorama.PictureMeta> _panoramaMetaDataTree;
        /// <summary>
        /// Clip region built from InputRegion; null means every point passes the region test in
        /// CalcSquareMeters and WriteCPC_callback.
        /// </summary>
        private AlvoZo.PANOProcess.Utils.GeometryDisjointTester _geometryDisjointTester;

        /// <summary>
        /// Metadata for Output file
        /// </summary>
        internal global::Shared.Formats.Pointcloud.PointCloudMetaData _pointCloudMetaData;

        /// <summary>
        /// Metadata of an already existing conversion
        /// </summary>
        private global::Shared.Formats.Pointcloud.PointCloudMetaData _pointCloudMetaData0;

        /// <summary>
        /// Metadata for Panorama
        /// </summary>
        private global::Shared.Formats.Panorama.PanoramaMetaData _panoramaMetaData;


        /// <summary>
        /// Points rejected by the bounding-box test for the input file named in
        /// _strLastFailedInputFile. They are folded into _dicBBoxFailures when the file changes,
        /// and once more at the end of WriteCPC.
        /// </summary>
        private int _curInputFileBBoxFails;
        private string _strLastFailedInputFile;

        private System.Collections.Generic.Dictionary<string, int> _dicBBoxFailures;

        #region Inspect Coverage vars
        /// <summary>
        /// Floor of the transformed minimum X; CalcSquareMeters subtracts it so coverage columns
        /// start at 0. _idxOffsetY does the same for rows.
        /// </summary>
        private int _idxOffsetX;
        private int _idxOffsetY;

        /// <summary>
        /// Sparse count of points per 1 m cell, filled by CalcSquareMeters and read by
        /// InspectCoverage; Convert clears it and sets it to null afterwards.
        /// </summary>
        private I2DRaster _squareMetersHavePoints;

        /// <summary>
        /// Input bounding box in raw, untransformed coordinates from GetMinMax; the per-point
        /// callbacks skip any point outside it before applying offsets or transforms.
        /// </summary>
        private Envelope _bboxOrig;

        /// <summary>
        /// Input extent after translation offsets and reprojection to the output SRID. GetBoundary
        /// sets it, CalcSquareMeters clamps points to it, and CPCToPotree builds the export
        /// bounding box from it.
        /// </summary>
        private double _minX;
        private double _maxX;
        private double _minY;
        private double _maxY;
        #endregion

        private string _outPath;
        private string _outPathPoints;

        private ITimeRemainingInfo _timeRemainingInfo;

        /// <summary>
        /// Extent in whole metres, ceiling of max minus floor of min; InspectCoverage walks exactly
        /// this many columns and rows of the coverage raster.
        /// </summary>
        private int _iWidthMeter;

        private int _iHeightMeter;

        /// <summary>
        /// Number of 1 m cells holding at least one point; the Filtered variants feed
        /// InitRastering.
        /// </summary>
        private int _iApproxSquareMeters;

        private int _iApproxSquareMetersFiltered;

        private long _iNumberTotalPointsFiltered;

        /// <summary>
        /// Every square found while writing, keyed by (square index, route); the route is -1 when
        /// routes are off. The value pairs the square with the raster origin at creation time.
        /// Finish drains it into the build queue and sets it to null.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<global::Shared.Core.Common.Pair<global::Shared.Formats.Common.GlobalSquareIdx, int>, global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.Square, global::Shared.Geo.Interfaces.IVertex>> _dicSquares;

        private string _stepInfo;
        private PointInputSourceBundle _InputSourcesBundle;

        /// <summary>
        /// Reports progress to GetCurrentProgressInfo: the input bundle while points are being
        /// read, this converter during merge and octree phases, and null once finished.
        /// </summary>
        private AlvoZo.PANOProcess.Pointcloud.Datasources.IProgress _Progress;
        private AlvoZo.Shared.Classes.FileLogger log;
        private readonly IWin32Window _parent;

        private string _strReducerLogfile;
        private string _strCorrectorLogFile;

        private string _strExcludeCorrectorLogFile;

        /// <summary>
        /// filename of panorama metadata
        /// </summary>
        private string _strPanoramaMetadata;

        /// <summary>
        /// in append mode we don't have to calc point per square again
        /// </summary>
        private bool _bAppendCPCMode;

        /// <summary>
        /// Stop predicate supplied through SetRunCallback; IsRunning calls it, so it must be set
        /// before any step that checks IsRunning.
        /// </summary>
        private System.Func<bool> _getRun = null;
        /// <summary>
        /// Number of Octree calls currently building a tree. While it is 0, the next multithreaded
        /// call may start without waiting for free memory.
        /// </summary>
        private int _iOctreeProcessors;
        private readonly object _lckOctreeProcessors;

        /// <summary>
        /// Get new Instance for every Converter
        /// </summary>
        private System.Func<ITimestampProvider> _getTimestampProvider;
        /// <summary>
        /// Get new Instance for every Converter
        /// </summary>
        private System.Func<PointcloudReducer> _getPointcloudReducer;
        /// <summary>
        /// Get new Instance for every Converter
        /// </summary>
        private System.Func<IPointcloudHeightCorrector> _getPointcloudHeightCorrector;
        /// <summary>
        /// Get new Instance for every Converter
        /// </summary>
        private System.Func<BinaryHelper> _getUndulator;

        /// <summary>
        /// Fileames of pointclouds and optional reductor-Fileames
        /// </summary>
        private readonly System.Collections.Generic.IList<PointInputSourceDescriptor> _listInputSources;

        private readonly string _strOutputDirectory;
        /// <summary>
        /// When true, WriteCPC reuses square files already on disk instead of reading the input
        /// again, and Finish also collects finished CPC files that are not in _dicSquares. It is
        /// set from the log in InitSearchForCPCMechanism or by append mode.
        /// </summary>
        private bool bSearchNoCPC = false;
        /// <summary>
        /// Cleared by the quick-hack mode and by a parsed "Total Points:" log line, because both
        /// already provide density and offset; Convert then skips the coverage pass.
        /// </summary>
        private bool bInspectCoverage = true;
        /// <summary>
        /// Running total of points in optimised octrees plus points in reused CPC files; Finish
        /// resets it and returns it.
        /// </summary>
        private long total_cpc_counts_optimized;

        /// <summary>
        /// Converter is created lazily by TransformCoordinate or from a .crs file in
        /// PreConversionValidation. _undulatorConverterTo4326 maps square centres to lat/lon for
        /// the undulation lookup.
        /// </summary>
        private global::Shared.Geo.Common.CoordinateTransformation _converter;
        private global::Shared.Geo.Common.CoordinateTransformation Converter;
        private global::Shared.Geo.Common.CoordinateTransformation _undulatorConverterTo4326;
        private readonly object _lckTransform;

        /// <summary>
        /// Per read-context limit for the coverage pass; 0 means no limit. InitInputSource sets it
        /// only for very large inputs.
        /// </summary>
        private long _lMaximalPointCount4SquareMeterCalculation;
        private readonly object _lckSetOffset;
        private readonly object _lckMinMaxGrey;

        /// <summary>
        /// Assumes grey data until CheckIsGrey sees a point with unequal channels or an intensity
        /// given as raw bytes; it selects grey-to-colour scaling in WriteCPC_callback.
        /// </summary>
        private bool _bGreyScale;
        /// <summary>
        /// Positions in the sorted _listMetas, which are also positions in each point's metas
        /// array; -1 means the field is absent.
        /// </summary>
        private int _iIdxRGB;
        private int _iIdxRGBA;
        private int _iIdxIntensityScaled;
        private int _iIdxIntensityUnscaled4;
        private int _iIdxTimestamp;

        /// <summary>
        /// Byte offsets of each field inside the per-vertex metadata block, summed from preceding
        /// field sizes; -1 means absent. MergeColor reads and writes the merged block through these
        /// offsets.
        /// </summary>
        private int _iMetaByteArrayIdxBGR;
        private int _iMetaByteArrayIdxBGRA;
        private int _iMetaByteArrayIdxTimestamp;
        private int _iMetaByteArrayIdxIntensityScaled;
        private int _iMetaByteArrayIdxIntensityUnscaled4;

        /// <summary>
        /// Root for relocated temporary files when SwapHack is on; SwapHackPath moves paths under
        /// this folder.
        /// </summary>
        private string SwapPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);

        /// <summary>
        /// grey Histogram
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<int, int> _dicGreyCounter;

        public bool Intensity2RgbHack {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public float MaxBoxSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool ReTileAfterOptimize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool WriteXyzFile {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool WriteWorldFiles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool UseFilesDb {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool AllInputSourcesInSameRoute {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool UseUndulation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int OutputSrid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string CustomerKey {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        protected CoordinateFormat CoordinateFormatInput {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public System.DateTime ExpirationDate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public int ExpirationDateOffset {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public long NumberTotalPoints {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iNumberTotalPoints; }
        }

        public double PointsPerSquareM {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PointsPerSquareM; }
        }
        public global::Shared.Geo.Interfaces.IVertex Offset {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _vOffset; }
        }
        public bool IsRunning {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _getRun(); }
        }

        public string CurrentInputFile {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Takes the bundle's current file while the bundle exists and caches it, so the
                // last known name stays readable after the bundle is disposed.
                if (_InputSourcesBundle != null) {
                    _CurrentInputFile = _InputSourcesBundle.CurrentInputFile;
                }

                return _CurrentInputFile;
            }
        }

        public PointInputSourceBundle InputSources {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _InputSourcesBundle; }
        }

        public bool UseRoutes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Example: a null SaveVersion or 1.6 or 1.7 gives true, 1.4 gives false. With
                // routes, files are stored under a per-route folder and squares are keyed by
                // route; without, route is -1 and temporary files go to per-thread folders.
                return !SaveVersion.HasValue || SaveVersion.Value >= 1.6;
            }
        }

        public bool WriteOutputCpc {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public bool WriteOutputPotree {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool SwapHack {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string OutputDirectory { [MethodImpl(MethodImplOptions.NoInlining)] get { return _strOutputDirectory; } }

        public IGeometry InputRegion {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _geometryDisjointTester != null ? _geometryDisjointTester.Geom : null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Null or empty geometry removes clipping; any other geometry is wrapped in a new
                // tester, which the bundle receives in InitInputSource.
                if (value == null || value.IsEmpty)
                    _geometryDisjointTester = null;
                else
                    _geometryDisjointTester = new GeometryDisjointTester(value);
            }
        }

        #region IDispose
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the log is released here; Convert disposes the log and the input bundle itself
            // in its finally block.
            if (log != null) {
                log.Dispose();
                log = null;
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRunCallback(System.Func<bool> getRun)
        {
            _getRun = getRun;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCurrentProgressInfo(out string stepInfo, out ITimeRemainingInfo timeRemainingInfo)
        {
            stepInfo = _stepInfo;
            // The time estimate comes from whatever _Progress currently points to, so it changes
            // source between reading and octree phases.
            timeRemainingInfo = _Progress?.GetStreamProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMetaFiles(string reducerLogfile, string correctorLogFile, string strExcludeCorrectorLogFile, string panoramaMetadata)
        {
            _strReducerLogfile = reducerLogfile;
            _strCorrectorLogFile = correctorLogFile;
            _strExcludeCorrectorLogFile = strExcludeCorrectorLogFile;

            _strPanoramaMetadata = panoramaMetadata;

            // With panorama metadata present, its file feeds the terrain level provider for square
            // terrain levels and is also loaded for variant names, KD-tree undulation fallback and
            // the shape file lookup.
            if (_strPanoramaMetadata != null) {
                _terrainLevelProvider = new PanoramaTerrainLevelProvider(_strPanoramaMetadata);

                _panoramaMetaData = new global::Shared.Formats.Panorama.PanoramaMetaData();
                _panoramaMetaData.Load(_strPanoramaMetadata);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMetas(List<VertexFieldType> listMetas, Func<ITimestampProvider> getTimestampProvider)
        {
            _listMetas = listMetas;
            _getTimestampProvider = getTimestampProvider;

            SaveVersion = null;
            // Accepted layouts: BGRA alone keeps SaveVersion null; BGRA with TimestampSingle sets
            // 1.4; BGRA, Intensity_scaled and TimestampSingle keeps null. Any other combination
            // throws, and an empty list fails on listMetas[0].
            if (listMetas.Count > 1) {
                if (listMetas.Count == 2 && listMetas.Contains(VertexFieldType.BGRA) && listMetas.Contains(VertexFieldType.TimestampSingle))
                    SaveVersion = 1.4;
                else if (listMetas.Count == 3 && listMetas.Contains(VertexFieldType.BGRA) && listMetas.Contains(VertexFieldType.Intensity_scaled) && listMetas.Contains(VertexFieldType.TimestampSingle))
                    SaveVersion = null;
                else
                    throw new NotImplementedException(listMetas[0].ToString() + " and " + listMetas[1].ToString());
            }
            else {
                switch (listMetas[0]) {
                    case VertexFieldType.BGRA:
                        break;
                    default:
                        throw new NotImplementedException(listMetas[0].ToString());
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFilesInDirectoryAndSubdirectorys(List<string> list, string path, IEnumerable<string> searchStrings)
        {
            // Each pattern is searched separately in this folder, then the method recurses
            // depth-first into every subfolder with the same patterns, appending to the caller's
            // list.
            if (searchStrings != null) {
                foreach (string searchString in searchStrings) {
                    list.AddRange(Directory.GetFiles(path, searchString));
                }
            }
            else
                list.AddRange(Directory.GetFiles(path));

            string[] files = Directory.GetDirectories(path);
            foreach (string file in files) {
                GetFilesInDirectoryAndSubdirectorys(list, file, searchStrings);
            }
        }

        /// <summary>
        /// Init value in property InputSources 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitInputSource()
        {
            // Builds the input bundle, checks the input with an optional confirmation dialog, caps
            // the coverage pass for huge inputs, and works out metadata field order and byte
            // offsets. It needs _listMetas from SetMetas and the log from PreConversionValidation.
            List<string> listInputFiles = new System.Collections.Generic.List<string>();
            _InputSourcesBundle = new PointInputSourceBundle(_listInputSources);
            
            foreach (PointInputSourceDescriptor inputSourceDescriptor in _listInputSources) {
                // Each source gets its own files, not those of the sources before it as well.
                listInputFiles = new System.Collections.Generic.List<string>();
                // A file path is used as is; a folder is searched recursively for the supported
                // extensions listed below.
                string strInputPath = inputSourceDescriptor.InputPath;

                if (CoreTools.IsFile(strInputPath))
                    listInputFiles.Add(strInputPath);
                else {
                    List<string> possibleExtensions = new List<string>(new[]
                    {   
                        "*.las","*.asc","*.panoptic2","*.cpc","*."+global::Shared.Geo.Common.GeoConstants.DMT,
                        "*.xyz","*.pts","*.ptx","*.ply", AlvoZo.Shared.CCF3.CCF3Helper.CompanyNameFileExtension
                    });

                    GetFilesInDirectoryAndSubdirectorys(listInputFiles, strInputPath, possibleExtensions);

                    bool bNeedSearch = false;
                    // A solid-data folder next to an input file is deleted; the folder search then
                    // runs again so files that were inside it drop out of the list.
                    foreach (string filePath in listInputFiles)
                    {
                        string path2solid = filePath + AlvoZoHelper.SolidDataDirectoryPostfix;
                        if (Directory.Exists(path2solid)) {
                            CoreTools.SaveDeleteDirectory(path2solid, true);
                            bNeedSearch = true;
                        }
                    }

                    if (bNeedSearch)
                    {
                        listInputFiles.Clear();
                        GetFilesInDirectoryAndSubdirectorys(listInputFiles, strInputPath, possibleExtensions);
                    }

                    // Keeps only files of the first extension, in list order, that occurs at all.
                    // Example: a folder with .xyz and .las files keeps only the .las files,
                    // because "*.las" comes first; Path.GetExtension("*.las") gives ".las" for the
                    // comparison.
                    bool[] bHasExtensions = new bool[possibleExtensions.Count];
                    foreach (string s in listInputFiles) {
                        int iIdx = possibleExtensions.IndexOf("*" + Path.GetExtension(s));
                        if (iIdx < 0)
                            continue;

                        bHasExtensions[iIdx] = true;
                    }

                    for (int i = 0; i < possibleExtensions.Count; i++) {
                        if (bHasExtensions[i] != true)
                            continue;

                        List<string> inputFilesFiltered = new List<string>();

                        string extension = possibleExtensions[i];
                        string fileExtension = Path.GetExtension(extension);

                        foreach (string s in listInputFiles)
                        {
                            if (Path.GetExtension(s) == fileExtension)
                                inputFilesFiltered.Add(s);
                        }

                        listInputFiles = inputFilesFiltered;
                        break;
                    }
                }

                if (listInputFiles.Count == 0)
                    throw new System.Exception("no " + GeoConstants.DMT + "/PTS/XYZ files found");

                // Natural order keeps numbered files in sequence, e.g. part2 before part10, so
                // points and routes come in that order.
                listInputFiles.Sort(new AlvoZo.Shared.Classes.NaturalComparer());

                // The route offset lets routes continue after those of an existing conversion.
                inputSourceDescriptor.InitInputSource(listInputFiles, log, _iRouteOffset, AllInputSourcesInSameRoute, _InputSourcesBundle);
            }

            // quick and dirty hack to disable red / green / blue mixup
            foreach (System.Collections.Generic.List<Datasources.PointInputSource> listPointInput in _InputSourcesBundle.InputFiles.Values)
            {
                // Copies the Intensity2RgbHack setting to every LAS source after all descriptors
                // have added their files.
                foreach (PointInputSource inputSource in listPointInput) {
                    if (inputSource is LasInputSource) (inputSource as LasInputSource).HACKIntensity2RGB = Intensity2RgbHack;
                }
            }

            // Each new source read may add a variant name; see OnNewInputSourceRead.
            _InputSourcesBundle.OnNewInputSource += OnNewInputSourceRead;
            _InputSourcesBundle.InputRegion = _geometryDisjointTester;

            // Without a parent window the bounds dialog is skipped; choosing Abort ends the setup
            // with TaskAbortException. GetMinMax gets TransformCoordinate, so the listed extents
            // are in output coordinates.
            if (_parent != null) {
                StringBuilder stringBuilder = new System.Text.StringBuilder();
                int i = 1;
                Envelope boundEnv;
                foreach (Pair<PointInputSource, Envelope> pair in _InputSourcesBundle.GetMinMax(out boundEnv, this.TransformCoordinate))
                {
                    if (i == 1) {
                        stringBuilder.AppendLine("Boundaries in m² (km²):");
                        stringBuilder.AppendLine(string.Concat(new object[]
                        {
            " • width: ",
            (boundEnv.Width / 1000.0).ToString("0.000"),
            " km,  height: ",
            (boundEnv.Height / 1000.0).ToString("0.000"),
            " km,  left: ",
            boundEnv.Left(),
            ", top: ",
            boundEnv.Top(),
            ""
                        }));
                    }
                    Envelope inputEnv = pair.V2;
                    stringBuilder.AppendLine(string.Format("\n\nInput {0}, Type {1}:", i++, pair.V1.GetType().Name));
                    stringBuilder.AppendLine(pair.V1.InputFile);
                    stringBuilder.AppendLine(string.Concat(new object[]
                    {
            " • width: ",
            (inputEnv.Width / 1000.0).ToString("0.000"),
            " km,  height: ",
            (inputEnv.Height / 1000.0).ToString("0.000"),
            " km,  left: ",
            inputEnv.Left(),
            ", top: ",
            inputEnv.Top(),
            ""
                    }));
                }

                System.Windows.Forms.DialogResult? dialogResult = TemplateMessageBox.ShowDialog(this._parent, "Input Boundaries", stringBuilder.ToString(), SystemIcons.Question, MessageBoxButtons.OKCancel, null, new string[]
                {
                    "Start conversion",
                    "Abort"
                }, true);
                if (dialogResult == DialogResult.Cancel) {
                    throw new TaskAbortException();
                }
            }

            // Above 1,000,000,000 points and with more than 2 files, each read context in the
            // coverage pass is capped at twice the average points per file if that exceeds
            // 5,000,000. Example: 3,000,000,000 points in 10 files gives 600,000,000.
            // listInputFiles holds the files of the last source processed in the loop above.
            long totalPointCount = _InputSourcesBundle.GetTotalPoints();

            if (totalPointCount > 1000000000) {
                int fileCount = listInputFiles.Count;
                if (fileCount > 2) {
                    long cap = 2 * totalPointCount / fileCount;
                    if (cap > 5000000) {
                        _lMaximalPointCount4SquareMeterCalculation = cap;
                    }
                }
            }

            // Sorting fixes field order; the same sorted list goes to the bundle below, so the
            // _iIdx* positions match each point's metas array and the byte offsets match the
            // metadata layout.
            _listMetas.Sort();

            _iIdxRGBA = _listMetas.IndexOf(VertexFieldType.BGRA);
            _iIdxRGB = _listMetas.IndexOf(VertexFieldType.BGR);
            _iIdxTimestamp = _listMetas.IndexOf(VertexFieldType.Timestamp24);
            if (_iIdxTimestamp == -1) _iIdxTimestamp = _listMetas.IndexOf(VertexFieldType.TimestampSingle);
            // Timestamp fields are written through a provider, so without one the setup stops here
            // rather than failing on the first point.
            if (_iIdxTimestamp != -1 && _getTimestampProvider == null)
                throw new NullReferenceException("getTimestampProvider");
            _iIdxIntensityScaled = _listMetas.IndexOf(VertexFieldType.Intensity_scaled);
            _iIdxIntensityUnscaled4 = _listMetas.IndexOf(VertexFieldType.Intensity_unscaled4);

            if (_iIdxIntensityUnscaled4 != -1) {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                throw new System.NotImplementedException("iIdxIntensityUnscaled4");
            }

            _pointCloudMetaData = new global::Shared.Formats.Pointcloud.PointCloudMetaData();

            // Metadata fields are added in the sorted order, and the byte offsets below are
            // derived from this list.
            foreach (VertexFieldType vertexFieldType in _listMetas)
            {
                VertexFieldDescription fieldDescription;
                switch (vertexFieldType) {
                    case VertexFieldType.Intensity_scaled:
                        fieldDescription = VertexFieldDescription.Intensity_scaledType();
                        break;
                    case VertexFieldType.Intensity_unscaled4:
                        fieldDescription = VertexFieldDescription.Intensity_unscaled4Type(new VertexFieldDescription.AdditionalIntensity_unscaled4Bytes());
                        break;
                    case VertexFieldType.BGRA:
                        fieldDescription = VertexFieldDescription.BGRAType();
                        break;
                    case VertexFieldType.BGR:
                        fieldDescription = VertexFieldDescription.BGRType();
                        break;
                    case VertexFieldType.Timestamp24:
                        fieldDescription = VertexFieldDescription.Timestamp24Type();
                        break;
                    case VertexFieldType.TimestampSingle:
                        fieldDescription = VertexFieldDescription.TimestampSingleType();
                        break;
                    default:
                        throw new InvalidOperationException(vertexFieldType.ToString());
                }

                _pointCloudMetaData.AddVertexMetadata(fieldDescription);
            }

            // Each offset is the sum of the sizes of the fields before it. Example: if a 4-byte
            // field precedes the timestamp, the timestamp offset is 4.
            if (_iIdxRGB != -1) {
                _iMetaByteArrayIdxBGR = 0;
                foreach (VertexFieldDescription vertexFieldDescription in _pointCloudMetaData._listMeta)
                {
                    if (vertexFieldDescription.Type == VertexFieldType.BGR) {
                        break;
                    }
                    _iMetaByteArrayIdxBGR += vertexFieldDescription.FieldSizeInBytes;
                }
            }
            else
                _iMetaByteArrayIdxBGR = -1;

            if (_iIdxRGBA != -1) {
                _iMetaByteArrayIdxBGRA = 0;
                foreach (VertexFieldDescription vertexFieldDescription in _pointCloudMetaData._listMeta)
                {
                    if (vertexFieldDescription.Type == VertexFieldType.BGRA) {
                        break;
                    }
                    _iMetaByteArrayIdxBGRA += vertexFieldDescription.FieldSizeInBytes;
                }
            }
            else
                _iMetaByteArrayIdxBGRA = -1;

            if (_iIdxTimestamp != -1) {
                _iMetaByteArrayIdxTimestamp = 0;
                foreach (VertexFieldDescription vertexFieldDescription in _pointCloudMetaData._listMeta)
                {
                    if (vertexFieldDescription.Type == VertexFieldType.Timestamp24 || vertexFieldDescription.Type == VertexFieldType.TimestampSingle) {
                        break;
                    }
                    _iMetaByteArrayIdxTimestamp += vertexFieldDescription.FieldSizeInBytes;
                }
            }
            else
                _iMetaByteArrayIdxTimestamp = -1;
            if (_iIdxIntensityScaled != -1) {
                _iMetaByteArrayIdxIntensityScaled = 0;
                foreach (VertexFieldDescription vertexFieldDescription in _pointCloudMetaData._listMeta)
                {
                    if (vertexFieldDescription.Type == VertexFieldType.Intensity_scaled) {
                        break;
                    }
                    _iMetaByteArrayIdxIntensityScaled += vertexFieldDescription.FieldSizeInBytes;
                }
            }
            else
                _iMetaByteArrayIdxIntensityScaled = -1;
            if (_iIdxIntensityUnscaled4 != -1) {
                _iMetaByteArrayIdxIntensityUnscaled4 = 0;
                foreach (VertexFieldDescription vertexFieldDescription in _pointCloudMetaData._listMeta)
                {
                    if (vertexFieldDescription.Type == VertexFieldType.Intensity_unscaled4) {
                        break;
                    }
                    _iMetaByteArrayIdxIntensityUnscaled4 += vertexFieldDescription.FieldSizeInBytes;
                }
            }
            else
                _iMetaByteArrayIdxIntensityUnscaled4 = -1;

            _InputSourcesBundle.SetMetas(_listMetas);
            _Progress = _InputSourcesBundle;

            // Quick-hack mode replaces the coverage pass: one read sets Offset and the grey flag,
            // the area is estimated from the factor, and the totals are logged in the same "Total
            // Points: …;ca. m² …;Offset …;RectSize …" form that InitSearchForCPCMechanism parses
            // on later runs.
            if (Math.Abs(this.QuickHack_SquareMeterFactor) > float.Epsilon) {
                string s = this._stepInfo;
                this._stepInfo = "QuickHack-Mode, calculating Offset, rectSize and min/max-Grey-Values";
                log.WriteLine("QuickHack-Mode on");
                bInspectCoverage = false;
                _InputSourcesBundle.GetMinMax(out _bboxOrig, null);
                _InputSourcesBundle.ReadPoints(
                    _getPointcloudReducer,
                    _getPointcloudHeightCorrector,
                    _getTimestampProvider,
                    _getUndulator,
                    this.QuickHack_SquareMeterFactorGetOffset,
                    null,
                    _iMaxThreads,
                    _getRun);

                _iNumberTotalPoints = _iNumberTotalPointsFiltered = _InputSourcesBundle.GetTotalPoints();
                // Example: 4,000,000 points with factor 0.1 gives 400,000 m², so InitRastering
                // sees a density of 10 points/m².
                _iApproxSquareMetersFiltered = (int)(_iNumberTotalPoints * QuickHack_SquareMeterFactor);

                InitRastering(_iNumberTotalPointsFiltered, _iApproxSquareMetersFiltered);

                log.Write("Total Points: " + _iNumberTotalPointsFiltered).Write(";");
                log.Write("ca. m² " + _iApproxSquareMetersFiltered).Write(";");
                log.Write("Offset " + this.Offset).Write(";");
                log.Write("RectSize " + _RectSize).WriteLine();

                log.WriteLine(string.Format("// dX, dY are transformed as needed by CoordinateFormat -> bInspectCoverage = false; Offset = {0}", QuickHack_SquareMeterFactor.ToString(CultureInfo.InvariantCulture)));
                log.WriteLine(string.Format("this._minGreyScale = {0}; ", _minGreyScale));
                log.WriteLine(string.Format("this._maxGreyScale = {0}; ", _maxGreyScale));

                _stepInfo = s;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewInputSourceRead(object sender, global::Shared.Core.Common.EventArgs<Pair<int, PointInputSource>> args)
        {
            PointInputSource inputSource = args.Value.V2;
            int route = args.Value.V1;

            string inputFile = inputSource.InputFile;

            // Adds one name per new route index, so a route already covered, including routes of
            // an existing conversion loaded into the list, keeps its name.
            if (route >= _listVariantNames.Count) {
                string strVariantName = PanoramaConverter.GetVariantNameFromInputfile(args.Value.V2.Parent.InputPath, inputFile, "");
                _listVariantNames.Add(strVariantName);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetBoundary()
        {
            // Bounds are taken untransformed (null transform), so translation offsets and
            // reprojection are applied here by hand.
            System.Collections.Generic.IList<global::Shared.Core.Common.Pair<AlvoZo.PANOProcess.Pointcloud.Datasources.PointInputSource, Envelope>> listMinMax = _InputSourcesBundle.GetMinMax(out _bboxOrig, null);

            this._minX = double.MaxValue;
            this._maxX = double.MinValue;
            this._minY = double.MaxValue;
            this._maxY = double.MinValue;

            foreach (global::Shared.Core.Common.Pair<PointInputSource, Envelope> pair in listMinMax)
            {
                double min = pair.V2.MinX;
                double max = pair.V2.MaxX;
                double localMinY = pair.V2.MinY;
                double localMaxY = pair.V2.MaxY;

                min += (double)(pair.V1.Parent.CoordinateTranslationOffset.X);
                max += (double)(pair.V1.Parent.CoordinateTranslationOffset.X);
                localMinY += (double)(pair.V1.Parent.CoordinateTranslationOffset.Y);
                localMaxY += (double)(pair.V1.Parent.CoordinateTranslationOffset.Y);

                this._minX = Math.Min(this._minX, min);
                this._maxX = Math.Max(this._maxX, max);
                this._minY = Math.Min(this._minY, localMinY);
                this._maxY = Math.Max(this._maxY, localMaxY);
            }

            double dX = this._minX;
            double dY = this._minY;
            // The smallest corner decides the axis order: LatLon if the pair passes TestCoordinate
            // as (x, y), LonLat if it passes swapped; if neither passes, the previous format
            // stays.
            if (TestCoordinate(dX, dY)) {
                CoordinateFormatInput = CoordinateFormat.LatLon;
            }
            else if (TestCoordinate(dY, dX)) {
                CoordinateFormatInput = CoordinateFormat.LonLat;
            }

            log.Write("using _InputSourcesBundle.CoordinateFormatInput = ").WriteLine(CoordinateFormatInput);

            // From here the min/max fields are in output coordinates; LonLat input is swapped
            // inside TransformCoordinate.
            bool isMinCoordinateTransformed = TransformCoordinate(ref this._minX, ref this._minY);
            bool isMaxCoordinateTransformed = TransformCoordinate( ref this._maxX, ref this._maxY);
            if (!isMinCoordinateTransformed || !isMaxCoordinateTransformed)
                throw new Exception("cannot transform  minX: " + _minX + ", minY: " + _minY + ", maxX: " + _maxX + ", maxY: " + _maxY);

            // Example: minX 1000.3 and maxX 1012.7 give column offset 1000 and width 1013 − 1000 =
            // 13 m, so every clamped point falls into columns 0 to 12.
            _idxOffsetX = (int)Math.Floor(_minX);
            _idxOffsetY = (int)Math.Floor(_minY);

            this._iWidthMeter = (int)(Math.Ceiling(this._maxX) - Math.Floor(_minX));
            this._iHeightMeter = (int)(Math.Ceiling(this._maxY) - Math.Floor(_minY));

            if (_iWidthMeter <= 0 || _iHeightMeter <= 0) {
                throw new System.Exception("Boundaries are wrong: _iWidthMeter <= 0 || _iHeightMeter <= 0:   " +
                    _iWidthMeter + " " + _iHeightMeter);
            }
        }

        /// <summary>
        /// Walk through input files, no intensityMax
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InspectCoverage()
        {
            // Counts occupied 1 m cells, derives density and square size, then trims the grey
            // range to leave out about the lowest and highest one percent of grey values.
            this._iApproxSquareMeters = this._iApproxSquareMetersFiltered = 0;
            this._iNumberTotalPointsFiltered = 0;

            _iNumberTotalPoints = _InputSourcesBundle.GetTotalPoints();

            // Missing columns are skipped; only cells with a count above 0 count as covered area.
            for (int i = 0; i < _iWidthMeter; i++) {
                var column = _squareMetersHavePoints.GetColumn(i);
                if (column == null)
                    continue;
                for (int j = 0; j < _iHeightMeter; j++) {
                    int iWasSet = column.Get(j);
                    if (iWasSet > 0) {
                        this._iApproxSquareMeters++;
                    }
                }
            }

            // Zero covered cells means no point passed the filters, so the conversion stops.
            if (_iApproxSquareMeters == 0) {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                _iApproxSquareMeters = 1;

                throw new System.Exception("no points found while inspecting coverage");
            }

            // Both filtered counters were reset above, so here they take the unfiltered totals.
            if (_iApproxSquareMetersFiltered == 0 || _iNumberTotalPointsFiltered == 0) {
                _iApproxSquareMetersFiltered = this._iApproxSquareMeters;
                _iNumberTotalPointsFiltered = _iNumberTotalPoints;
            }

            InitRastering(_iNumberTotalPointsFiltered, _iApproxSquareMetersFiltered);

            // Runs only if the data stayed grey for the whole pass; the histogram is dropped once
            // it is used.
            if (this._bGreyScale && this._dicGreyCounter != null) {
                this._greyIntensityDiv = this._maxGreyScale - this._minGreyScale;

                System.Diagnostics.Debug.Assert(_dicGreyCounter != null);

                long totalCount = 0;

                for (int i = this._minGreyScale; i < this._maxGreyScale; i++) {
                    int tmpCount;
                    if (_dicGreyCounter.TryGetValue(i, out tmpCount) && tmpCount != 0) {
                        totalCount += tmpCount;
                    }
                }

                int max = this._maxGreyScale;
                int min = this._minGreyScale;
                int delta = max - min;
                int bucketRequestedMax = -1;
                // With a range wider than 6553, bins below max(min, 6553) are taken out of the
                // totals and shrink the one-percent margins instead of moving the bounds.
                if (delta > 6553.5) {
                    bucketRequestedMax = Math.Max(this._minGreyScale, 6553);
                    log.WriteLine("!!! Grey Thresholder: difference too wide for division (min " + this._minGreyScale + "), reducing max to " + bucketRequestedMax + "");
                }

                // Example: 10,000 counted points give a margin of 100; min follows the bins while
                // the low-end counter is below 100, and max follows them while the running count
                // is below 9,900.
                int newNPercent = (int)(0.01 * totalCount);
                long newTotalMinus1PercentOfCount = totalCount - newNPercent;
                int _nStartCount = 0;
                int _nOwnCount2 = 0;

                this._minGreyScale = min;
                this._maxGreyScale = max;

                int bucketMax = _maxGreyScale;
                int thisTotalFailover = 0;

                for (int i = this._minGreyScale; i < bucketMax; i++) {
                    int thisBucket;
                    if (_dicGreyCounter.TryGetValue(i, out thisBucket)) { // keys can be empty
                        if (i < bucketRequestedMax) {
                            thisTotalFailover += thisBucket;
                            newNPercent = (int)(0.01 * (totalCount - thisTotalFailover));
                            newTotalMinus1PercentOfCount = totalCount - newNPercent;
                        }
                        else {
                            if (_nOwnCount2 < newNPercent) {
                                _nOwnCount2 += thisBucket;
                                this._minGreyScale = i;
                            }

                            _nOwnCount2 += thisBucket;
                            _nStartCount += thisBucket;

                            if (_nStartCount < newTotalMinus1PercentOfCount)
                                this._maxGreyScale = i;
                            else
                                break;
                        }
                    }
                }

                this._greyIntensityDiv = this._maxGreyScale - this._minGreyScale;

                this._dicGreyCounter = null;
            }
        }

        /// <summary>
        /// Density is points over covered area; the square size is computed only when it is still
        /// NaN or when forced, so a size from existing metadata or the log is kept. Both rasters
        /// are rebuilt each call from the current Offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitRastering(long totalPoints, int approxSquareMeters, bool bForceRecalculation = false)
        {
            _PointsPerSquareM = (double)totalPoints / (double)approxSquareMeters;

            if (double.IsNaN(_RectSize) || bForceRecalculation) {
                // Aims at about 3 MiB per square at about 32 bytes per point, i.e. 98,304 points.
                // Example: 100 points/m² gives 983.04 m², so the side is about 31.35 m.
                uint iFileSize = 3 * 1024 * 1024;
                uint iApproxVertexBytes = 32;
                uint iTargetPointCount = iFileSize / iApproxVertexBytes;
                double squareMeterArea = iTargetPointCount / this._PointsPerSquareM;
                double squareSize = Math.Sqrt(squareMeterArea);
                this._RectSize = squareSize;
            }

            _rasteringRaster = new global::Shared.Formats.Utils.SquareRasteringHelper(Offset, (decimal)_RectSize, true);
            _rasteringTransform = new global::Shared.Formats.Utils.SquareRasteringHelper(new global::Shared.Geo.Common.GeoVector3(), (decimal)this._RectSize, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteCPC()
        {
            // Fresh dictionaries per call; the callback and the reuse scan both fill _dicSquares.
            _dicSquares = new System.Collections.Concurrent.ConcurrentDictionary<global::Shared.Core.Common.Pair<global::Shared.Formats.Common.GlobalSquareIdx, int>, global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.Square, global::Shared.Geo.Interfaces.IVertex>>();
            _dicBBoxFailures = new System.Collections.Generic.Dictionary<string, int>();

            this._iNumberTotalPoints = 0;
            bool bNoCpc = true;

            // Reuse path: rebuilds square entries from temporary .cpc files left by an earlier run
            // instead of reading the input again.
            if (bSearchNoCPC) // optimizePanoramaModelCase
            {
                string[] files = Directory.GetFiles(SwapHackPath(_outPath, false), "*.cpc", System.IO.SearchOption.AllDirectories);

                string _strStepInfo = this._stepInfo;
                int iCurrentFile = 0;

                foreach (string file in files) {
                    if (!this.IsRunning)
                        throw new TaskAbortException();

                    this._stepInfo = "checking if cpc for the files has already been calculated: "
                        + iCurrentFile + " / " + files.Length;

                    iCurrentFile++;

                    // The extension is stripped twice, so "12_34.cpc" and a name with one more
                    // extension both give the indices 12 and 34; with routes, the parent folder
                    // name is the route number.
                    string[] idxXY_and_route = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(file)).Split('_');
                    global::Shared.Formats.Common.GlobalSquareIdx idx = new global::Shared.Formats.Common.GlobalSquareIdx(Int32.Parse(idxXY_and_route[0]), Int32.Parse(idxXY_and_route[1]));

                    int route = -1;
                    if (this.UseRoutes) {
                        string s = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(file));
                        route = Int32.Parse(s);
                    }

                    global::Shared.Geo.Interfaces.IVertex pNewCenter = this._rasteringRaster.GetSquareCenter(idx);

                    var square = new global::Shared.Formats.Pointcloud.Square();
                    square.RouteNr = route;
                    Square.WriteOffsetValues(square, pNewCenter, this._rasteringRaster.origin);
                    square.PositionCenterX = (double)pNewCenter.X;
                    square.PositionCenterY = (double)pNewCenter.Y;

                    square.IndexX = idx.X;
                    square.IndexY = idx.Y;
                    square.MinHeight = float.MaxValue;
                    square.MaxHeight = float.MinValue;

                    long localLength = new System.IO.FileInfo(file).Length;

                    // A file whose length is not a whole number of vertices stops the scan and
                    // forces a full re-read below.
                    long localCount = localLength / this._pointCloudMetaData.CPCBytesPerVertexTotal;
                    if (localCount * this._pointCloudMetaData.CPCBytesPerVertexTotal != localLength) {
                        string strMessage = string.Format("Problem with {0} file {1}, what can be done: rename the cpc files", AlvoZoHelper.TempSegmentFileExtension, file);
                        log.WriteLine(strMessage);
                        log.Flush();
                        bNoCpc = false;
                        break;
                    }

                    int iPointCount = 0;
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read)) {
                        using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream)) {
                            while (localCount-- > 0L) {
                                // WriteCPC_callback writes X, Z, Y, so the second float, vertex.Y,
                                // is the height used for the range.
                                Vector3 vertex = new Vector3(binaryReader.ReadSingle(), binaryReader.ReadSingle(), binaryReader.ReadSingle());
                                var metas = this.ReadMetas(binaryReader);

                                float height = vertex.Y;

                                square.MinHeight = Math.Min(square.MinHeight, height);
                                square.MaxHeight = Math.Max(square.MaxHeight, height);
                                iPointCount++;
                            }
                        }

                        if (System.Diagnostics.Debugger.IsAttached) {
                            
                            if (square.PointCount > 0) // some squares are empty
                                System.Diagnostics.Debug.Assert(fileStream.Position == fileStream.Length);
                        }
                    }

                    square.PointCount = iPointCount;

                    if (this._terrainLevelProvider != null)
                        square.TerrainLevel = this._terrainLevelProvider.GetTerrainLevelFromClosestPoint(square.PositionCenterX, square.PositionCenterY);
                    var pair = new global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.Square, global::Shared.Geo.Interfaces.IVertex>(square, Offset);
                    _dicSquares.TryAdd(new global::Shared.Core.Common.Pair<global::Shared.Formats.Common.GlobalSquareIdx, int>(idx, route), pair);
                }

                this._stepInfo = _strStepInfo;
            }

            if (!this.IsRunning)
                throw new TaskAbortException();

            // Full read unless the reuse scan succeeded; entries from a broken scan are cleared
            // first so the callback starts from empty.
            if (!bSearchNoCPC || !bNoCpc) {
                if (_dicSquares != null)
                    _dicSquares.Clear();

                _Progress = _InputSourcesBundle;

                _InputSourcesBundle.ReadPoints(_getPointcloudReducer,
                    _getPointcloudHeightCorrector,
                    _getTimestampProvider,
                    _getUndulator,
                    this.WriteCPC_callback,
                    null,
                    _iMaxThreads,
                    _getRun);
                
                _Progress = this;

                // Without routes, each thread wrote to its own "Thread<id>" folder. Same-named
                // files are merged here: the first is moved to the root, later ones are appended
                // to it and deleted, and each thread folder is then removed.
                if (!UseRoutes) {
                    _stepInfo = "Wrap up temporary path structure.";
                    string[] pathsTemp = System.IO.Directory.GetDirectories(SwapHackPath(_outPath, false), "Thread*");

                    TimeRemainingInfoPercent timePercent = new TimeRemainingInfoPercent();
                    _timeRemainingInfo = timePercent;
                    int iCurLine = 0;
                    foreach (string pathTemp in pathsTemp) {
                        if (!this.IsRunning)
                            throw new TaskAbortException();
                        timePercent.SetProgress((double)iCurLine++ / pathsTemp.Length);

                        foreach (string fileTemp in System.IO.Directory.GetFiles(pathTemp)) {
                            string fileName = System.IO.Path.GetFileName(fileTemp);
                            string localFile = System.IO.Path.Combine(SwapHackPath(_outPath, false), fileName);
                            if (System.IO.File.Exists(localFile)) {
                                using (var nmms = new System.IO.FileStream(localFile, System.IO.FileMode.Append, System.IO.FileAccess.Write)) {
                                    using (var fm = new System.IO.FileStream(fileTemp, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                                        CoreTools.CopyStream(fm, nmms);
                                }
                                CoreTools.SafeDeleteFile(fileTemp);
                            }
                            else
                                System.IO.File.Move(fileTemp, localFile);
                        }

                        CoreTools.SaveDeleteDirectory(pathTemp, true);
                    }
                }
            }

            // The callback folds a file's failures into the dictionary only when the next file
            // starts failing, so the last file's count is added here.
            if (_strLastFailedInputFile != null) {
                if (!_dicBBoxFailures.ContainsKey(_strLastFailedInputFile))
                    _dicBBoxFailures.Add(_strLastFailedInputFile, 0);
                _dicBBoxFailures[_strLastFailedInputFile] += _curInputFileBBoxFails;
            }

            foreach (var kvp in _dicBBoxFailures) {
                log.WriteLine("===============================   PROBLEM " + kvp.Value + " WRONG BOUNDINGBOX ENTRIES IN " + kvp.Key + " ======");
                log.Flush();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Octree(
            global::Shared.Formats.Pointcloud.PointCloudMetaData meta,
            global::Shared.Formats.Pointcloud.Square square,
            global::Shared.Core.Interfaces.ISegmentedFileStorage fsOut,
            Action<Exception> reportException,
            Action<global::Shared.Formats.Pointcloud.Square> onSuccess,
            Action<global::Shared.Formats.Pointcloud.Square> onFailed,
            int iInterleaving,
            int iNumberOfThreads)
        {
            try {

                #region we start with 1 thread, so we got a chance to retry with more threads when out of memory appears
                // Widens the global index range under the metadata lock, because several workers
                // call this at once.
                lock (meta) {
                    meta.MaxIndexX = Math.Max(meta.MaxIndexX, square.IndexX);
                    meta.MaxIndexY = Math.Max(meta.MaxIndexY, square.IndexY);
                    meta.MinIndexX = Math.Min(meta.MinIndexX, square.IndexX);
                    meta.MinIndexY = Math.Min(meta.MinIndexY, square.IndexY);
                }

                TimeRemainingInfoTotal timeTotal = _timeRemainingInfo as TimeRemainingInfoTotal;
                if (timeTotal != null)
                    timeTotal.Increment();

                // With routes, the temporary file sits in a folder named after the route, e.g.
                // "3/12_34" plus the temporary extension; otherwise "12_34" plus the extension.
                string routeBasePath;
                if (this.UseRoutes)
                    routeBasePath = square.RouteNr.ToString() + System.IO.Path.DirectorySeparatorChar + square.IndexX + "_" + square.IndexY;
                else
                    routeBasePath = square.IndexX + "_" + square.IndexY;

                string fileNameTemp = System.IO.Path.Combine(SwapHackPath(_outPath, false), routeBasePath + AlvoZoHelper.TempSegmentFileExtension);

                PointOctree octree = null;
                IPointProvider pointProvider = null;
                SaveTagCallback saveTagCallback = null;
                DMergeTags mergeColorCallback = null;

                Action run = () =>
                {
                    // Loads the square's temporary file into a provider, passing iInterleaving on
                    // to AddFile; phase 2 of Finish raises it after each out-of-memory failure.
                    AlvoZo.PANOProcess.Pointcloud.Octree.PointProvider provider = new AlvoZo.PANOProcess.Pointcloud.Octree.PointProvider(this._pointCloudMetaData);

                    using (FileStream tempStream = new FileStream(fileNameTemp, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read)) {
                        provider.AddFile(tempStream, fileNameTemp, iInterleaving);
                    }

                    pointProvider = provider;

                    #region callbacks
                    saveTagCallback = this.WriteMetas_o;
                    mergeColorCallback = this.MergeColor;
                    #endregion
                };

                bool bParallel = false;

                // Multithreaded callers wait for memory: the first square while no tree is being
                // built starts at once, and others start once free physical memory is at least
                // twice the file's point data. They retry every 5 s for up to 30 minutes, then
                // hand the square to onFailed.
                if (iNumberOfThreads > 1) {
                    // we want at least the size of the additional point buffer free

                    ulong newPointsLength = (uint)(square.PointCount / iInterleaving * this._pointCloudMetaData.CPCBytesPerVertexTotal);

                    // Example: 1,000,000 points, interleaving 1 and 16 bytes per vertex give
                    // 16,000,000 bytes, so 32,000,000 must be free.
                    ulong needed = 2 * newPointsLength;

                    int iAlreadyWaitedInSeconds = 0;
                    bool bRunned = false;

                    while (iAlreadyWaitedInSeconds < 30 * 60) {
                        lock (_objReadToMemoryLock) {
                            lock (_lckOctreeProcessors) {
                                if (_iOctreeProcessors <= 0) {
                                    _iOctreeProcessors++;
                                    bParallel = true;
                                }
                            }

                            MemoryManager.Update();

                            if (bParallel || needed <= MemoryManager.FreePhysicalMemory) {
                                run();
                                bRunned = true;
                                break;
                            }
                        }
                        System.Threading.Thread.Sleep(5000);
                        System.GC.Collect();
                        iAlreadyWaitedInSeconds += 5;
                    }
                    if (!bRunned) {
                        onFailed(square);
                        return;
                    }
                }
                else {
                    run();
                }

                // The counter is raised here for every path except the first-square one, which
                // raised it inside the lock, so the decrement in finally stays balanced.
                if (!bParallel) {
                    lock (_lckOctreeProcessors) {
                        _iOctreeProcessors++;
                    }
                }
                #endregion

                try {
                    #region optimize & save
                    int oocsizeMB = 50;
                    // Optimisation runs when a box size is set or when the square holds more than
                    // 50 MiB / 16 = 3,276,800 points; without a box size 0.005 m is used.
                    // MergeColor merges points within a box, and the square takes the reduced
                    // count.
                    if (this.MaxBoxSize > 0 || pointProvider.Count > (oocsizeMB * 1024 * 1024 / 16)) {
                        float maxBoundaryBoxSizeMeters = this.MaxBoxSize > 0 ? this.MaxBoxSize : 0.005f;

                        octree = new PointOctree(new GlobalSquareIdx(square.IndexX, square.IndexY));
                        octree.InitOptimize(maxBoundaryBoxSizeMeters, mergeColorCallback);
                        octree.Build(pointProvider);
                        pointProvider = null; // Some memory allocation problems with large files could be relieved by this killing reference to the pointProvider since no more references can be garbage collected
                        lock (meta) {
                            total_cpc_counts_optimized += octree.PointCount;
                        }
                        square.PointCount = octree.PointCount;
                    }
                    else {
                        octree = new PointOctree(new GlobalSquareIdx(square.IndexX, square.IndexY));
                        octree.Build(pointProvider);
                    }


                    // Stored file names carry only the indices; the route goes into the storage
                    // segment, which is null without routes.
                    string fileName = square.IndexX + "_" + square.IndexY + AlvoZoHelper.CpcDataFileExtension;
                    var saveOctreeInfo = octree.Save(
                        fsOut.GetSegment(UseRoutes ? square.RouteNr.ToString() : null, true),
                        fileName,
                        this._pointCloudMetaData,
                        saveTagCallback
                    );

                    lock (meta) {
                        meta.MinHeight = Math.Min(meta.MinHeight, octree.PointBox.Minimum.Y);
                        meta.MaxHeight = Math.Max(meta.MaxHeight, octree.PointBox.Maximum.Y);
                    }

                    // Empty squares keep their temporary file; others delete it after a successful
                    // save.
                    if (square.PointCount > 0)
                        System.IO.File.Delete(fileNameTemp);

                    #endregion
                } finally {
                    lock (_lckOctreeProcessors) {
                        _iOctreeProcessors--;
                    }
                }

                onSuccess(square);
            } catch (System.OutOfMemoryException ex) {
                onFailed(square);
                reportException.Fire(ex);
                MemoryManager.Update();
            } catch (FileNotFoundException) {
            } catch (System.Exception ex) {
                if (System.Diagnostics.Debugger.IsAttached) {
                    System.Diagnostics.Debugger.Break();
                }

                string str = "PointcloudConverter.Octree " + ((object)square != null ? square.IndexX + "_" + square.IndexY : "null") + " (see exception)\n\n  " + ex.Message;
                LogManager.GetLogger(this.GetType()).Error(str, ex);
                try {
                    log.WriteException(str, ex);
                }
                catch (System.Exception e) {
                    Console.WriteLine(e);
                }

                if (reportException != null)
                    reportException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CheckContains(System.Collections.Generic.List<string> a, IEnumerable<string> b)
        {
            // True when every item of b is in a; an empty b gives true.
            return b.All(a.Contains);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private long Finish(global::Shared.Core.Interfaces.ISegmentedFileStorage fsOut)
        {
            // Copies run-level values into the metadata, resets ranges so the first square sets
            // them, builds every queued square, merges with any existing metadata file, and saves.
            // It returns the optimised point count.
            _Progress = this;
            _pointCloudMetaData.VariantNames = this._listVariantNames.ToArray();
            _pointCloudMetaData.SRID = OutputSrid;


            if (MaxBoxSize != 0)
                _pointCloudMetaData.BalancePointOptimizationBoxSize = MaxBoxSize;

            _pointCloudMetaData.AvgPointsPerSquareMeter = (float)_PointsPerSquareM;

            // Grey or intensity data is marked as converted to colour when a grey range width was
            // found, otherwise with the older intensity mode.
            if (_listMetas.Contains(VertexFieldType.Intensity_scaled) || _bGreyScale) {
                _pointCloudMetaData.ColorMode |= (_greyIntensityDiv != 0)
                    ? ColorMode.IntensityConvertedToColor
                    : ColorMode.IntensityPre123;
            }

            if (_listMetas.Contains(VertexFieldType.BGRA))
                _pointCloudMetaData.ColorMode |= ColorMode.BGRA;

            _pointCloudMetaData.CPCVertexMetadataDescriptionHeaderBytes = new byte[0];
            _pointCloudMetaData.OriginX = _OffsetDouble.X;
            _pointCloudMetaData.OriginY = _OffsetDouble.Y;
            _pointCloudMetaData.SquareLength = _RectSize;

            _pointCloudMetaData.Squares = null;

            // Ranges start at the opposite extremes so the first Min/Max call takes the square's
            // own value.
            this._pointCloudMetaData.MaxIndexX = this._pointCloudMetaData.MaxIndexY = int.MinValue;
            this._pointCloudMetaData.MinIndexX = this._pointCloudMetaData.MinIndexY = int.MaxValue;
            total_cpc_counts_optimized = 0;
            this._pointCloudMetaData.MinHeight = Single.MaxValue;
            this._pointCloudMetaData.MaxHeight = Single.MinValue;

            System.Collections.Generic.List<global::Shared.Formats.Pointcloud.Square> _newSquares = new System.Collections.Generic.List<global::Shared.Formats.Pointcloud.Square>();

            // Adds CPC files already stored in the output that are not about to be rebuilt:
            // heights come from the OctreeInfo header and the point count from the bytes left
            // after it.
            if (bSearchNoCPC) {
                string stepString = this._stepInfo;
                using (ISegmentedFileStorage fs = global::Shared.Formats.Utils.FormatDataProvider.GetPointcloudFileStorage(SwapHackPath(_outPath, true), true, this.UseRoutes)) {
                    foreach (string segment in fs.SegmentDirectories) {
                        using (IFileStorage fsSegment = fs.GetSegment(segment, false)) {
                            var enumFiles = fsSegment.GetFiles().ToList();
                            int iCurrentFile = 0;
                            TimeRemainingInfoTotal recalc = new TimeRemainingInfoTotal(enumFiles.Count);
                            _timeRemainingInfo = recalc;

                            foreach (string file in enumFiles) {
                                if (!this.IsRunning)
                                    throw new TaskAbortException();

                                if (!file.EndsWith(AlvoZoHelper.CpcDataFileExtension, StringComparison.InvariantCultureIgnoreCase))
                                    continue;

                                this._stepInfo = string.Format("checking if cpc for the files has already been calculated: {0} / {1} // segment: {2}", iCurrentFile, enumFiles.Count, segment);

                                recalc.Increment();

                                iCurrentFile++;

                                string[] idxXY_and_route = System.IO.Path.GetFileNameWithoutExtension(file).Split('_');
                                // Only names of the form X_Y are squares; other files in the
                                // segment are skipped.
                                if (idxXY_and_route.Length != 2)
                                    continue;

                                global::Shared.Formats.Common.GlobalSquareIdx idx = new global::Shared.Formats.Common.GlobalSquareIdx(Int32.Parse(idxXY_and_route[0]), Int32.Parse(idxXY_and_route[1]));

                                int route = -1;
                                if (UseRoutes) {
                                    string s = segment;
                                    route = Int32.Parse(s);
                                }

                                // Squares present in _dicSquares are rebuilt below, so the stored
                                // file is not counted twice.
                                if (this._dicSquares.ContainsKey(new global::Shared.Core.Common.Pair<GlobalSquareIdx, int>(idx, route))) {
                                    continue;
                                }


                                global::Shared.Geo.Interfaces.IVertex pNewCenter = this._rasteringRaster.GetSquareCenter(idx);

                                var square = new global::Shared.Formats.Pointcloud.Square();
                                square.RouteNr = route;
                                Square.WriteOffsetValues(square, pNewCenter, this._rasteringRaster.origin);
                                square.PositionCenterX = (double)pNewCenter.X;
                                square.PositionCenterY = (double)pNewCenter.Y;

                                square.IndexX = idx.X;
                                square.IndexY = idx.Y;
                                square.MinHeight = Single.MaxValue;
                                square.MaxHeight = Single.MinValue;

                                OctreeInfo octreeInfo = new OctreeInfo();
                                long localLength;
                                using (var stream = fsSegment.Read(file)) {
                                    using (BinaryReader br = new System.IO.BinaryReader(stream)) {
                                        octreeInfo.Load(br);

                                        square.MinHeight = octreeInfo.OctBoxMinY;
                                        square.MaxHeight = octreeInfo.OctBoxMaxY;
                                        localLength = stream.Length - stream.Position;
                                    }
                                }

                                this._pointCloudMetaData.MaxIndexX = Math.Max(this._pointCloudMetaData.MaxIndexX, square.IndexX);
                                this._pointCloudMetaData.MaxIndexY = Math.Max(this._pointCloudMetaData.MaxIndexY, square.IndexY);
                                this._pointCloudMetaData.MinIndexX = Math.Min(this._pointCloudMetaData.MinIndexX, square.IndexX);
                                this._pointCloudMetaData.MinIndexY = Math.Min(this._pointCloudMetaData.MinIndexY, square.IndexY);
                                this._pointCloudMetaData.MinHeight = Math.Min(this._pointCloudMetaData.MinHeight, square.MinHeight);
                                this._pointCloudMetaData.MaxHeight = Math.Max(this._pointCloudMetaData.MaxHeight, square.MaxHeight);

                                // Example: 160,000 bytes after the header at 16 bytes per vertex
                                // gives 10,000 points.
                                square.PointCount = ((int)localLength) / _pointCloudMetaData.CPCBytesPerVertexTotal;
                                total_cpc_counts_optimized += square.PointCount;

                                if (this._terrainLevelProvider != null)
                                    square.TerrainLevel = this._terrainLevelProvider.GetTerrainLevelFromClosestPoint(square.PositionCenterX, square.PositionCenterY);
                                _newSquares.Add(square);
                            }

                        }
                    }
                }
                this._stepInfo = stepString;
                this._timeRemainingInfo = null;
            }

            if (!this.IsRunning)
                throw new TaskAbortException();

            ConcurrentQueue<global::Shared.Formats.Pointcloud.Square> remainingSquares = new ConcurrentQueue<global::Shared.Formats.Pointcloud.Square>();

            foreach (KeyValuePair<global::Shared.Core.Common.Pair<global::Shared.Formats.Common.GlobalSquareIdx, int>, global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.Square, global::Shared.Geo.Interfaces.IVertex>> pair in _dicSquares)
            {
                remainingSquares.Enqueue(pair.Value.V1);
            }

            if (!this.IsRunning)
                throw new TaskAbortException();

            _dicSquares.Clear();
            _dicSquares = null;

            // Write the CPC for the squares
            ConcurrentQueue<global::Shared.Formats.Pointcloud.Square> fSquares = new ConcurrentQueue<global::Shared.Formats.Pointcloud.Square>();
            // Reused squares are already complete, so they go straight into the result queue.
            if (_newSquares.Count > 0) {
                foreach (global::Shared.Formats.Pointcloud.Square newSquare in _newSquares) {
                    fSquares.Enqueue(newSquare);
                }
                _newSquares.Clear();
            }

            #region phase 1: optimize multithreaded
            // Rounds use fewer workers each time, e.g. 8, 4, 2, 1, and retry only the squares that
            // ran out of memory or timed out waiting for memory. With _iMaxThreads of 0 the loop
            // is skipped and everything goes to phase 2.
            for (int tasks = this._iMaxThreads; tasks >= 1 && !remainingSquares.IsEmpty; tasks /= 2) {
                System.GC.Collect();

                Worker worker = new Worker((uint)tasks, true, 0u, (uint)(tasks + 2));
                ConcurrentQueue<global::Shared.Formats.Pointcloud.Square> queueRetry = new ConcurrentQueue<global::Shared.Formats.Pointcloud.Square>();
                ConcurrentQueue<Exception> listExceptions = new ConcurrentQueue<Exception>();

                _timeRemainingInfo = new TimeRemainingInfoTotal(remainingSquares.Count);

                try {
                    global::Shared.Formats.Pointcloud.Square s;
                    // current captures the square per iteration so each queued closure builds its
                    // own square.
                    while (remainingSquares.TryDequeue(out s)) {
                        if (!this.IsRunning)
                            throw new TaskAbortException();

                        global::Shared.Formats.Pointcloud.Square current = s;
                        worker.Enqueue(() => this.Octree(_pointCloudMetaData, current, fsOut,
                            listExceptions.Enqueue,
                            fSquares.Enqueue,
                            queueRetry.Enqueue, 1, tasks));
                    }
                } finally {
                    worker.WaitForAllWorkersFinished();
                    _timeRemainingInfo = null;
                }

                remainingSquares = queueRetry;
                // Out-of-memory failures are retried next round; any other reported exception ends
                // the build.
                foreach (Exception ex in listExceptions) {
                    if (ex is System.OutOfMemoryException)
                        continue;

                    if (ex != null)
                        throw ex;
                }

                if (tasks == 1)
                    break;
            }
            #endregion

            #region phase 2: optimize with single core
            List<global::Shared.Formats.Pointcloud.Square> squares = new List<global::Shared.Formats.Pointcloud.Square>();

            _timeRemainingInfo = new TimeRemainingInfoTotal(remainingSquares.Count);
            // One square at a time with interleaving starting at 2, raised by 1 after each
            // out-of-memory failure, until it reaches the square's point count; numberOfThreads
            // holds that count as the limit.
            while (remainingSquares.TryDequeue(out var s)) {
                // when still out of memory, increase the interleaving
                int numberOfThreads = s.PointCount;
                int iInterleaving = 2;
                while (s != null && iInterleaving < numberOfThreads) {
                    if (!this.IsRunning)
                        throw new TaskAbortException();

                    Exception exception = null;
                    bool bFailed = false;
                    // Passing 0 threads makes Octree run directly without waiting for memory;
                    // success means neither onFailed nor an exception fired.
                    this.Octree(_pointCloudMetaData, s, fsOut, ex => exception = ex, fSquares.Enqueue, retry => bFailed = true, iInterleaving, 0);

                    if (!bFailed && exception == null) {
                        s = null;
                        break;
                    }

                    if (exception is OutOfMemoryException) {
                        iInterleaving += 1;
                    }
                    else
                        throw exception;
                }

                // Squares that never succeeded are only counted in the log below and are not in
                // the metadata.
                if (s != null)
                    squares.Add(s);
            }
            _timeRemainingInfo = null;
            #endregion

            this._pointCloudMetaData.Squares = fSquares.ToArray();
            fSquares = null;


            if (squares.Count > 0) {
                log.WriteLine("ERROR: there have been " + squares.Count
                    + " Squares which could not be written because of OutOfMemoryException!");
            }


            if (!this.IsRunning)
                throw new TaskAbortException();

            string fileCPCMetaData = System.IO.Path.Combine(this._outPath, ApplicationHelper.PointCoveragePath);
            // An earlier conversion's metadata is merged: old squares come first, height and index
            // ranges are widened, and density becomes the plain mean of old and new.
            if (System.IO.File.Exists(fileCPCMetaData)) {
                var runtime = new global::Shared.Formats.Pointcloud.PointCloudMetaData();
                runtime.Load(fileCPCMetaData);


                var squares1 = runtime.Squares;

                var squares2 = _pointCloudMetaData.Squares;

                _pointCloudMetaData.Squares = new global::Shared.Formats.Pointcloud.Square[squares1.Length + squares2.Length];
                System.Array.Copy(squares1, 0, _pointCloudMetaData.Squares, 0, squares1.Length);
                System.Array.Copy(squares2, 0,
                    _pointCloudMetaData.Squares, squares1.Length, squares2.Length);

                _pointCloudMetaData.MaxHeight = Math.Max(_pointCloudMetaData.MaxHeight, runtime.MaxHeight);
                _pointCloudMetaData.MinHeight = Math.Min(_pointCloudMetaData.MinHeight, runtime.MinHeight);
                _pointCloudMetaData.AvgPointsPerSquareMeter = (_pointCloudMetaData.AvgPointsPerSquareMeter + runtime.AvgPointsPerSquareMeter) / 2;

                _pointCloudMetaData.MaxIndexX = Math.Max(_pointCloudMetaData.MaxIndexX, runtime.MaxIndexX);
                _pointCloudMetaData.MaxIndexY = Math.Max(_pointCloudMetaData.MaxIndexY, runtime.MaxIndexY);
                _pointCloudMetaData.MinIndexX = Math.Min(_pointCloudMetaData.MinIndexX, runtime.MinIndexX);
                _pointCloudMetaData.MinIndexY = Math.Min(_pointCloudMetaData.MinIndexY, runtime.MinIndexY);

                try {
                    var runtime2 = new global::Shared.Formats.Pointcloud.PointCloudMetaData();
                    runtime2.Load(fileCPCMetaData);
                    // The old file is renamed after its last variant index, e.g. 3 names give
                    // "PointCoverage2" with the settings extension, then "PointCoverage2.1" and so
                    // on if taken; any failure leaves it in place and the save below overwrites
                    // it.
                    int beforeMeAsCounterpart = runtime2.VariantNames.Length - 1;
                    string strFolder = System.IO.Path.GetDirectoryName(fileCPCMetaData);
                    string newMetaFileName = System.IO.Path.Combine(strFolder, "PointCoverage" + beforeMeAsCounterpart + ShellHelper.PanoSettingsFileExtention);
                    int i = 1;
                    while (System.IO.File.Exists(newMetaFileName))
                        newMetaFileName = System.IO.Path.Combine(strFolder, "PointCoverage" + beforeMeAsCounterpart + "." + (i++) + ShellHelper.PanoSettingsFileExtention);

                    System.IO.File.Move(fileCPCMetaData, newMetaFileName);
                } catch (Exception) {

                }
            }

            _pointCloudMetaData.CloudType = WriteOutputPotree ? CLOUD_TYPE.Potree : CLOUD_TYPE.CPC;
            _pointCloudMetaData.Save(fileCPCMetaData, this.SaveVersion);

            _dicSquares = null;

            // Only the optimisation branch of Octree and the reused files above add to this total,
            // so squares built without optimisation are not in the returned count.
            return total_cpc_counts_optimized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Date()
        {
            // Local time, formatted with the current culture, used as a prefix on log lines.
            return System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
        }

        /// <summary>
        /// Get offset and rectSize
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool QuickHack_SquareMeterFactorGetOffset(PointReadContext context, int route, double dX, double dY, double dZ, global::Shared.Core.Common.Pair<VertexFieldType, object>[] metas)
        {
            // Quick-hack read pass: fixes Offset from the first point inside the box and the
            // region, and tests greyness without filling the histogram.
            if (!_bboxOrig.Contains(dX, dY))
                return true;

            dX += (double)context.InputSource.CoordinateTranslationOffset.X;
            dY += (double)context.InputSource.CoordinateTranslationOffset.Y;

            if (!TransformCoordinate(ref dX, ref dY))
                return true;

            if (_vOffset == null) {
                lock (_lckSetOffset) {
                    if (_vOffset == null) {
                        GeoVector3 pNewOffset = new GeoVector3(dX, dY, 0.0);
                        this._OffsetDouble = pNewOffset.ToVector3d();
                        this._vOffset = pNewOffset;
                    }
                }
            }

            CheckIsGrey(metas, bUpdateMinMaxGreyScale: false);

            // Returns false once the data is known not to be grey or when Intensity_scaled is at a
            // position above 0; otherwise true, the same value as for skipped points.
            if (!this._bGreyScale || _iIdxIntensityScaled > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// inits CC paths and some other variables
        /// first part of init
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PreConversionValidation()
        {
            // Resets per-run state, then handles an existing conversion: reuse its grid, or offer
            // to merge with old log files. It then opens the log, sets up optional reducer, height
            // corrector, .crs reprojection and undulation, and ends by calling InitInputSource.
            _vOffset = null;
            _OffsetDouble = SlimMath.Vector3d.Zero;
            _RectSize = double.NaN;

            // Grey is assumed until the first non-grey point is seen.
            this._bGreyScale = true;
            this._dicGreyCounter = new System.Collections.Concurrent.ConcurrentDictionary<int, int>();

            _outPath = System.IO.Path.Combine(_strOutputDirectory, PointcloudHelper.PointCoveragePath);

            _listVariantNames = new System.Collections.Generic.List<string>();

            _stepInfo = "init metadata";

            string panoramaName = "";
            string cpcMetaPath = System.IO.Path.Combine(_outPath, ApplicationHelper.PointCoveragePath);
            // Existing metadata turns this run into an extension: its variant names are kept,
            // routes continue after them, and the count becomes the log and point-path suffix,
            // e.g. 3 names give "log3".
            if (System.IO.File.Exists(cpcMetaPath)) {
                _pointCloudMetaData0 = new global::Shared.Formats.Pointcloud.PointCloudMetaData();

                _pointCloudMetaData0.Load(cpcMetaPath);
                if (_pointCloudMetaData0.LoadedMagicNumber != AlvoZoHelper.PanoramaPointCloudMetaMagicNumberNum)
                    throw new System.Exception("already existent meta data is in an invalid format - perhaps the existent data was in an older format? " +
                        "->metadata->loaded != " + AlvoZoHelper.PanoramaPointCloudMetaMagicNumberNum + ")");
                _listVariantNames.AddRange(_pointCloudMetaData0.VariantNames);
                _iRouteOffset = _pointCloudMetaData0.VariantNames.Length;
                panoramaName = _iRouteOffset.ToString();
            }

            string logPath = System.IO.Path.Combine(this._strOutputDirectory, ShellHelper.confAndLogSuggestionDir, "log" + panoramaName + ShellHelper.conversionLogFileExtention);
            string dirPath = System.IO.Path.GetDirectoryName(logPath);
            if (!System.IO.Directory.Exists(dirPath))
                System.IO.Directory.CreateDirectory(dirPath);

            if (_pointCloudMetaData0 != null) {
                // Reusing origin and square length keeps new squares on the existing grid.
                this._vOffset = new GeoVector3(this._pointCloudMetaData0.OriginX, this._pointCloudMetaData0.OriginY, 0);
                this._OffsetDouble = new SlimMath.Vector3d(this._pointCloudMetaData0.OriginX, this._pointCloudMetaData0.OriginY, 0);
                this._RectSize = this._pointCloudMetaData0.SquareLength;
                string tempFileFlagName = System.IO.Path.Combine(PointcloudHelper.PointCoveragePath, PointcloudHelper.CreateScreenshotHDSquaresPostfix);
                string tempFilePath = System.IO.Path.Combine(this._outPath, tempFileFlagName);

                bool bHasTempFile = System.IO.File.Exists(tempFilePath);
                // Asks only when the files-db flag file and the UseFilesDb setting disagree; any
                // answer other than Yes turns files-db off.
                if (bHasTempFile != UseFilesDb) {
                    System.Windows.Forms.DialogResult? dialogResult = TemplateMessageBox.ShowDialog(null,
                        tempFileFlagName + (bHasTempFile ? " found" : " not found"), "Use files db mode?" + Environment.NewLine + "(no answer - revert to default setting)",
                        SystemIcons.Question, MessageBoxButtons.YesNo,
                        null, new string[] { "Yes", "No" }, true);
                    if (dialogResult == DialogResult.Yes)
                        UseFilesDb = true;
                    else
                        UseFilesDb = false;
                }
            }
            else {
                string logPath2 = System.IO.Path.Combine(dirPath, ApplicationHelper.ConversionLogLastProgramCallFilename);
                // Old logs without metadata: Yes restores density and offset from the log and may
                // turn on CPC reuse; No deletes both logs so the run starts fresh.
                if (System.IO.File.Exists(logPath) || System.IO.File.Exists(logPath2)) {
                    System.Windows.Forms.DialogResult? dialogResult = TemplateMessageBox.ShowDialog(null,
                        "Merge with old Conversion Files",
                        "This Path was already converted once. " +
                          "Shall it be merged with the old conversion ? ",
                        SystemIcons.Question,
                        MessageBoxButtons.YesNo, null, new string[] { "Yes", "No" }, true);

                    if (dialogResult == DialogResult.Yes) {
                        bool bOnlyOptimize = true;
                        if (QuickHack_SquareMeterFactor != 0) {
                            throw new System.Exception("this may be a hack TODO once i understand the dialog proceedings");
                        }
                        InitSearchForCPCMechanism(logPath, bOnlyOptimize);
                    }
                    else {
                        System.IO.File.Delete(logPath);
                        System.IO.File.Delete(logPath2);
                    }
                }
            }

            this._outPathPoints = System.IO.Path.Combine(this._strOutputDirectory, AlvoZo.Shared.CCF3.CCF3Helper.PointCoveragePath + panoramaName);


            // The log opens after the dialogs above; on a setup error below it is disposed again,
            // so Convert will run this method anew.
            log = new AlvoZo.Shared.Classes.FileLogger(logPath);


            try {
                // A reducer factory is set only for a non-empty reducer log; every converter gets
                // its own instance.
                if (_strReducerLogfile != null && new System.IO.FileInfo(_strReducerLogfile).Length > 0)
                    _getPointcloudReducer = () => new PointcloudReducer(_strReducerLogfile);


                if (_strCorrectorLogFile != null) {
                    // An optional HeightCorrector.shp beside the panorama metadata is passed on;
                    // without the file, null is passed.
                    string strShapeFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this._strPanoramaMetadata), "HeightCorrector.shp");
                    if (!System.IO.File.Exists(strShapeFile))
                        strShapeFile = null;
                    _getPointcloudHeightCorrector = () => new PointcloudHeightCorrector(this._strCorrectorLogFile, this._strExcludeCorrectorLogFile, this._strPanoramaMetadata, strShapeFile);
                }

                string strFileFolderInput = _listInputSources[0].InputPath;
                string strFilePathFolder = System.IO.Path.HasExtension(strFileFolderInput) ? System.IO.Path.GetDirectoryName(strFileFolderInput) : strFileFolderInput;
                // A coordinate system file in the first input's folder, together with differing
                // SRIDs, sets Converter here, so TransformCoordinate uses it instead of building a
                // default one.
                string[] pathCrs = System.IO.Directory.GetFiles(strFilePathFolder, ApplicationHelper.CoordinateSystemFileName);

                if (pathCrs.Length > 0 && InputSrid != OutputSrid) {
                    Converter = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation(InputSrid, OutputSrid, pathCrs[0]);
                    TemplateMessageBox.ShowDialog(null, "Coordinates will be converted by .crs file", pathCrs[0], System.Drawing.SystemIcons.Information,
                        System.Windows.Forms.MessageBoxButtons.OK, null, null, true);
                }

                if (UseUndulation) {
                    // Exactly one undulation file is required, looked up first in the input folder
                    // and then beside the program; none or several throw.
                    string[] pathFiles = System.IO.Directory.GetFiles(strFilePathFolder, ShellHelper.UndulatorFileName);
                    if (pathFiles.Length == 0) {
                        // alternative: beside the program
                        string strAssemblyPath = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
                        pathFiles = System.IO.Directory.GetFiles(strAssemblyPath, ShellHelper.UndulatorFileName);
                        if (pathFiles.Length == 0)
                            throw new System.Exception("No Undulator File Resource found. Searched directory " + strFilePathFolder);
                    }

                    if (pathFiles.Length > 1) {
                        throw new System.Exception("Multiple Undulator File Resources found. Searched directory " + strFilePathFolder);
                    }

                    string strUndulatorInput = pathFiles[0];
                    // Each call loads a fresh undulation grid, since the bundle asks this factory
                    // for an instance per converter.
                    _getUndulator = () =>
                    {
                        BinaryHelper r = new BinaryHelper(false, false);
                        r.LoadBinaryFile(strUndulatorInput);
                        r.MultiInterpolationStep = 2;
                        return r;
                    };

                    this._undulatorConverterTo4326 = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation(OutputSrid, 4326);
                }

                this._stepInfo = "determining the offsets of the input data files by reading the first point of each of them:";

                InitInputSource();
            } catch (System.Exception) {
                CoreTools.SaveDispose(ref log);
                throw;
            }

            this._stepInfo = "initialization done.";
        }

        /// <summary>
        /// inits the ccf conversion
        /// second part of init
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Convert()
        {
            // Runs setup if it has not run, or if a failure or an earlier Convert disposed the
            // log.
            if (log == null)
                PreConversionValidation();

            System.Collections.Generic.IList<PointInputSourceDescriptor> inputPaths = _listInputSources;
            string outDir = _strOutputDirectory;

            // Potree output forces version 1.7, which also makes UseRoutes true.
            if (WriteOutputPotree)
                this.SaveVersion = 1.7;

            this._stepInfo = "preparing the conversion";


            try {
                long cntFilteredPoints = 0;
                double _PointDensityWithoutSquareMeterFac = 0;
                double _PointDensityWithSquareMeterFac = 0;
                double fltCurrentAreaWithSquareMeterFac = 0;
                int iCountRetainedSquares = 0;
                int iCountTotalSquares = 0;
                long iNumberTotalPoints = 0;
                System.DateTime start = System.DateTime.Now;

                log.WriteLine("CPC Converter started on " + Date());
                log.WriteDivision();
                log.Write("System source srid = ").WriteLine(InputSrid);
                log.Write("System target srid = ").WriteLine(OutputSrid);
                log.Write("balance_point_optimization_box_size = ").WriteLine(MaxBoxSize);
                log.Write("retile_after_optimize = ").WriteLine(ReTileAfterOptimize);
                log.Write("File format reader class: ").WriteLine(this._InputSourcesBundle.InputFiles.First().Value[0].GetType().Name);
                log.Write("Input files: ").WriteLine(inputPaths);
                log.WriteDivision();
                log.Flush();

                if (!System.IO.Directory.Exists(outDir))
                    System.IO.Directory.CreateDirectory(outDir);

                this._stepInfo = "Getting Boundary.";

                log.WriteLine(Date() + " Getting Boundary.");
                GetBoundary();

                log.WriteLine(Date() + " Getting point density.");

                cntFilteredPoints = iNumberTotalPoints = _InputSourcesBundle.GetTotalPoints();

                this._stepInfo = "inspecting square meter coverage.";
                log.WriteLine(Date() + " Inspecting point distribution (coverage).");

                // The coverage pass stops early when the user stops or when the raster reports it
                // is full; a TaskAbortException from the raster limit is swallowed so the partial
                // coverage is still used.
                if(this.bInspectCoverage)
                {
                    _squareMetersHavePoints = new DictionaryRaster();
                    try {
                        _InputSourcesBundle.ReadPoints(null, null, null, null, this.CalcSquareMeters, null, _iMaxThreads, () => this.IsRunning && _squareMetersHavePoints.Continue);
                    } catch (TaskAbortException) {
                        if (!this.IsRunning)
                            throw new TaskAbortException();
                    }

                    InspectCoverage();

                    _squareMetersHavePoints.Clear();
                    _squareMetersHavePoints = null;

                    // These lines are the ones InitSearchForCPCMechanism parses on a later run, so
                    // their text and ';' separators must stay in this form.
                    log.Write("Total Points: " + _iNumberTotalPointsFiltered).Write(";");
                    log.Write("ca. m² " + _iApproxSquareMetersFiltered).Write(";");
                    log.Write("Offset " + this.Offset).Write(";");
                    log.Write("RectSize " + _RectSize).WriteLine();

                    double ratioPointSquares = (double)_iApproxSquareMetersFiltered / (double)_iNumberTotalPointsFiltered;
                    log.WriteLine(string.Format("// dX, dY are transformed as needed by CoordinateFormat -> bInspectCoverage = false; Offset = {0}", ratioPointSquares.ToString(CultureInfo.InvariantCulture)));

                    log.WriteLine(string.Format("this._minGreyScale = {0}; ", _minGreyScale));
                    log.WriteLine(string.Format("this._maxGreyScale = {0}; ", _maxGreyScale));
                }

                log.WriteLine(Date() + " Calculating density.");

                _PointDensityWithoutSquareMeterFac = _PointDensityWithSquareMeterFac = _PointsPerSquareM;

                fltCurrentAreaWithSquareMeterFac = this._iApproxSquareMeters;

                log.Flush();

                this._stepInfo = "converting the points into ccf format.";

                log.WriteLine(Date() + " Writing the CPC.");
                WriteCPC();

                if (!this.IsRunning)
                    throw new TaskAbortException();

                log.WriteLine(Date() + " Updating squares in metadata. Current count: " + _dicSquares.Count + ".");
                log.Flush();

                iCountRetainedSquares = iCountTotalSquares = _dicSquares.Count;


                #region stage 3: write pointcloud

                this._stepInfo = "of the Ccf converting process is finished now (85 %).\n\n" +
                "Optimizing the uniqueness of the points...";
                log.WriteLine(Date() + " Finishing writing the pointcloud and optimizing the points.");

                // Append mode makes Finish pick up existing CPC files that were not rewritten.
                if (this._bAppendCPCMode)
                    this.bSearchNoCPC = true;

                using (ISegmentedFileStorage fs = global::Shared.Formats.Utils.FormatDataProvider.GetPointcloudFileStorage(this._outPath, this.UseFilesDb, this.UseRoutes))
                {
                    iNumberTotalPoints = Finish(fs);
                    this._stepInfo = "finalizing the result... (45%)";
                }

                if (!this.IsRunning)
                    throw new TaskAbortException();

                #endregion
                log.WriteLine(Date() + " Finished." + Environment.NewLine);


                // Re-tiling runs only for a new, optimised conversion that lost more than 5% of
                // its points. Example: 10,000,000 read and 9,000,000 kept gives 0.9, so the square
                // size is recomputed from the smaller count and the input bundle is released.
                if (_pointCloudMetaData0 == null && MaxBoxSize != 0 && ReTileAfterOptimize && (iNumberTotalPoints != 0)
                    && ((double)iNumberTotalPoints / this._iNumberTotalPoints) < 0.95) {
                    string tempDir = System.IO.Path.GetDirectoryName(this._outPath + System.IO.Path.DirectorySeparatorChar) + "_PostResize_Backup";
                    try {
                        var oldRectSize = _RectSize;
                        InitRastering(iNumberTotalPoints, _iApproxSquareMeters, bForceRecalculation: true);
                        var newRectSize = _RectSize;

                        if (newRectSize > oldRectSize) {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }

                        CoreTools.SaveDispose(ref _InputSourcesBundle);

                        log.WriteLine(Date() + " we need to shrink the single points to smaller squares for a better representation..." + this._stepInfo);
                    } finally {
                        if (System.IO.Directory.Exists(tempDir)) {
                            log.WriteLine(Date() + " Deleting backup directory: " + tempDir);
                            CoreTools.SaveDeleteDirectory(tempDir, true);
                        }
                    }
                }

                if (!this.IsRunning)
                    throw new TaskAbortException();

                this._stepInfo = "saving the ccf properties. (2)";


                // The properties file sits beside the point folder; it is recreated empty and its
                // path goes to SaveCcf through the StringBuilder.
                string strDirCPCProperties = System.IO.Path.Combine(new System.IO.DirectoryInfo(this._outPath).Parent.FullName, ShellHelper.WatchFileName);
                if (System.IO.File.Exists(strDirCPCProperties))
                    System.IO.File.Delete(strDirCPCProperties);

                System.IO.File.Create(strDirCPCProperties).Dispose();
                StringBuilder stringBuilder = new System.Text.StringBuilder(strDirCPCProperties);

                bool bSolarion = this._strPanoramaMetadata != null;
                bool bAll = true;

                StringBuilder variantEncoded = new StringBuilder();
                StringBuilder variantDescriptionEncoded = new StringBuilder();
                StringBuilder dongleString = new StringBuilder(this.CustomerKey);
                double fX_resizeoffset = 0;
                double fY_resizeoffset = 0;
                double fZ_resizeoffset = 0;

                double fScaleX = 0;
                double fScaleY = 0;
                double fScaleZ = 0;
                int iSaveCCFErrorCode = Misc.SaveCcf(
                    stringBuilder,
                    1,
                    bSolarion ? 1 : 0,
                    0,
                    bAll ? 1 : 0,
                    this.UseFilesDb ? 1 : 0,
                    1,
                    1,
                    1,
                    variantEncoded,
                    variantDescriptionEncoded,
                    CoreTools.UnixTime32FromDateTime(this.ExpirationDate),
                    this.ExpirationDateOffset,
                    dongleString,
                    fX_resizeoffset,
                    fY_resizeoffset,
                    fZ_resizeoffset,
                    fScaleX,
                    fScaleY,
                    fScaleZ
                );

                string errorString;
                // A nonzero code turns the library's last error message into an exception.
                if (iSaveCCFErrorCode != 0) {
                    errorString = Misc.GetLastErrorMessage();
                    throw new System.Exception(errorString);
                }

                var timeSpan = (System.DateTime.Now - start);
                this._Progress = null;
                this._stepInfo = "finished";

                log.WriteLine();
                log.WriteLine();
                log.WriteDivision();
                log.WriteLine(Date());
                log.Write("All tasks took ").WriteLine(timeSpan);
                log.Write("Number of processed points (3dm) ").WriteLine(cntFilteredPoints);
                log.Write("Number of variable points during process ").WriteLine(iNumberTotalPoints);
                log.Write("Calcs sqaures (raster*intens) ").WriteLine(fltCurrentAreaWithSquareMeterFac);
                log.Write("Filtered squares Count: ").WriteLine(this._iApproxSquareMetersFiltered);
                log.Write("Point density per m² (raster*intensity) ").WriteLine(_PointDensityWithoutSquareMeterFac);
                log.Write("Point density per m² (3dm) ").WriteLine(_PointDensityWithSquareMeterFac);
                log.Write("no of orig squares: ").WriteLine(iCountTotalSquares);
                log.Write("no of resulting squares: ").WriteLine(iCountRetainedSquares);
                log.WriteDivision();
                log.WriteLine("Note: Point density might vary from propagation rules to final amount of saved points per size!");
                log.WriteDivision();

                if (this.SwapHack) {
                    string swapDir = SwapHackPath(_strOutputDirectory, false);
                    CoreTools.SaveDeleteDirectory(swapDir, true, false, false);
                }

                if (this.WriteOutputPotree) {
                    CPCToPotree(strDirCPCProperties);
                }

                // Without CPC output, every point subfolder except the screenshot folder is
                // deleted after the optional Potree export.
                if (!WriteOutputCpc) {
                    foreach (string deleteCpcSubDirectory in System.IO.Directory.GetDirectories(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(strDirCPCProperties), PointcloudHelper.PointCoveragePath))) {
                        if (System.IO.Path.GetFileName(deleteCpcSubDirectory).ToLower() != ApplicationHelper.screenshotDir) // save the screenshot folder!
                            CoreTools.SaveDeleteDirectory(deleteCpcSubDirectory, true, true, true);
                    }
                }

                // Variant names must match the panorama configuration both ways; a mismatch only
                // shows a warning.
                if (this._panoramaMetaData != null) {
                    var scannerVariantNames = new List<string>(_panoramaMetaData.VariantNames);
                    bool bScannerEqual = CheckContains(scannerVariantNames, _listVariantNames);
                    bool bCCFEqual = CheckContains(_listVariantNames, _panoramaMetaData.VariantNames);
                    if (!bScannerEqual || !bCCFEqual) {
                        StringBuilder variantNamesString = new StringBuilder();
                        variantNamesString.AppendLine("Variant-Names Scanner:");
                        foreach (string name in this._panoramaMetaData.VariantNames)
                            variantNamesString.AppendLine(name);
                        variantNamesString.AppendLine();
                        variantNamesString.AppendLine("Variant-Names Converter:");
                        foreach (string name in _listVariantNames)
                            variantNamesString.AppendLine(name);

                        TemplateMessageBox.ShowDialog(_parent, "Wrong Panorama Configuration Directory",
                            variantNamesString.ToString(), SystemIcons.Warning,
                        MessageBoxButtons.OK, null, null, true);
                    }
                }
            } catch (System.Exception ex) {
                log.WriteException(ex);
                throw;
            } finally {
                // Log and bundle are always released, so a second Convert call repeats the setup.
                CoreTools.SaveDispose(ref log);
                CoreTools.SaveDispose(ref _InputSourcesBundle);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CPCToPotree(string modelCCF)
        {
            // Runs the Potree converter on the finished output and moves its results into the
            // point folder. The bounding box is built from the transformed extent and the metadata
            // height range, mapped into model coordinates.
            try {
                var strOutput = Path.Combine(Path.GetDirectoryName(modelCCF), ApplicationHelper.PotreeRenamePath);
                if (!Directory.Exists(strOutput))
                    Directory.CreateDirectory(strOutput);

                var POT = new PotreeConverter(modelCCF, strOutput, "PointCoverage0.ccf", false);

                global::Shared.Geo.Interfaces.IVertex pMin = new global::Shared.Geo.Common.GeoVector3((decimal)this._minX, (decimal)this._minY, (decimal)this._pointCloudMetaData.MinHeight);
                _rasteringRaster.TransformCoordinate_GeoToModel(pMin);
                global::Shared.Geo.Interfaces.IVertex pMax = new global::Shared.Geo.Common.GeoVector3((decimal)this._maxX, (decimal)this._maxY, (decimal)this._pointCloudMetaData.MaxHeight);
                _rasteringRaster.TransformCoordinate_GeoToModel(pMax);

                AlvoZo.PANOProcess.Pointcloud.Potree.BoundingBox bbox = new AlvoZo.PANOProcess.Pointcloud.Potree.BoundingBox();
                // Only X is ordered with Min/Max after the model transform; Y and Z are taken from
                // the min and max corners as they are.
                bbox.minX = (double)Math.Min(pMin.X, pMax.X);
                bbox.minY = (double)pMin.Y;
                bbox.minZ = (double)pMin.Z;
                bbox.maxX = (double)Math.Max(pMin.X, pMax.X);
                bbox.maxY = (double)pMax.Y;
                bbox.maxZ = (double)pMax.Z;
                POT.SetBoundingBox(bbox);

                // When extending an existing conversion, the method returns after setting the
                // bounding box, without converting.
                if (_pointCloudMetaData0 != null) {
                    // appending to an existing conversion is not supported
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                    return;
                }

                // Output options follow the fields present in the metadata, found by matching
                // field descriptions.
                bool bWithColor = _pointCloudMetaData._listMeta.Contains(VertexFieldDescription.BGRAType());
                bool bWithScalar = _pointCloudMetaData._listMeta.Contains(VertexFieldDescription.Intensity_scaledType());
                bool bWithTimestamp = _pointCloudMetaData._listMeta.Contains(VertexFieldDescription.TimestampSingleType());

                POT.SetOptionOutputColor(bWithColor);
                POT.SetOptionOutputIntensity(bWithScalar);
                POT.SetOptionOutputTimestamp(bWithTimestamp);

                POT.Convert();

                string sourceDir = Path.Combine(strOutput, ApplicationHelper.PointCoveragePath);
                string targetDir = Path.Combine(Path.GetDirectoryName(modelCCF),
                    ApplicationHelper.PointCoveragePath);

                string[] directories = Directory.GetDirectories(sourceDir);
                CoreTools.SaveMoveFile(Path.Combine(strOutput, ApplicationHelper.WatchFileName),
                    Path.Combine(targetDir, ApplicationHelper.WatchFileName), true, false);
                foreach (var directory in directories) {
                    // Folder names are made relative to the source by removing its path and
                    // trimming backslashes, then moved under the target.
                    var dir = directory.Replace(sourceDir, "").Trim(new[] { '\\' });
                    var target = Path.Combine(targetDir, dir);
                    CoreTools.SaveMoveDirectory(directory, target, false);
                }
                CoreTools.SaveDeleteDirectory(strOutput, true, false, true);
            } catch (Exception ex) {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                throw new Exception(ex.Message + " please use the potree converter from github itself! i can't believe this is still writing, when the CPC-to-Potree-Export throws exceptions", ex);
            }
        }

        /// <summary>
        /// init the search for cpc functionality
        /// inits the variables _bAppendMode and bSearchNoCPC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSearchForCPCMechanism(string pathLog, bool bInitRastering)
        {
            // Append mode is on when metadata already exists in the output folder.
            _bAppendCPCMode = System.IO.File.Exists(System.IO.Path.Combine(this._outPath, ApplicationHelper.PointCoveragePath));

            // work on a copy of the log
            string copiedFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(pathLog), ApplicationHelper.ConversionLogLastProgramCallFilename);
            // The copy is made once and reused, so later runs read the first log rather than the
            // current one.
            if (!System.IO.File.Exists(copiedFilePath))
                System.IO.File.Copy(pathLog, copiedFilePath);

            using (System.IO.FileStream fsmLog = new System.IO.FileStream(copiedFilePath, FileMode.Open)) {
                var readlog = new System.IO.StreamReader(fsmLog);

                while (!readlog.EndOfStream) {
                    string line = readlog.ReadLine();
                    if (String.IsNullOrEmpty(line))
                        continue;

                    // Example line "Total Points: 5000000;ca. m² 20000;Offset …;RectSize …" gives
                    // 250 points/m², so the recomputed side is √(98304 / 250) ≈ 19.83 m. The
                    // logged RectSize is only checked in a debug assertion on its first 8
                    // characters.
                    if (line.StartsWith("Total Points: ")) {
                        bInspectCoverage = false;

                        string[] values = line.Split(';');
                        if (bInitRastering) {
                            _iNumberTotalPoints = _iNumberTotalPointsFiltered = Int64.Parse(values[0].Replace("Total Points: ", ""));
                            _iApproxSquareMetersFiltered = Int32.Parse(values[1].Replace("ca. m² ", ""));
                            GeoVector3 pNewOffset = new GeoVector3(values[2].Replace("Offset ", ""), false);
                            this._OffsetDouble = pNewOffset.ToVector3d();
                            this._vOffset = pNewOffset;
                            double _fRectSize = double.Parse(values[3].Replace("RectSize ", ""));

                            this.InitRastering(_iNumberTotalPointsFiltered, _iApproxSquareMetersFiltered);

                            System.Diagnostics.Debug.Assert(string.Equals(this._RectSize.ToString().Substring(0, 8), _fRectSize.ToString().Substring(0, 8)));
                        }
                    }

                    // A completed earlier run, judged by this line's text, turns on CPC reuse
                    // unless append mode is active.
                    if (line.Contains("time cost:")
                        && line.Contains("timestamps:") && !_bAppendCPCMode)
                        bSearchNoCPC = true;
                }
            }
        }

        /// <summary>
        /// Optimizes an already converted point cloud with the configured box size
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Optimize()
        {
            // Reads metadata from the first input path, rebuilds every stored square's octree with
            // MaxBoxSize, and saves the squares with new metadata in the output folder. MergeColor
            // and WriteMetas_o rely on the byte offsets and _pointCloudMetaData that
            // InitInputSource sets up.
            string input = this._listInputSources[0].InputPath;
            string outDir = this._strOutputDirectory;
            
            this._stepInfo = "starting povi box size optimization " + MaxBoxSize.ToString();
            this._Progress = this;
            long cntTotalPointCountAfterOpt = 0L;
            var cpcOld = new global::Shared.Formats.Pointcloud.PointCloudMetaData();
            cpcOld.Load(input);
            List<TaggedObject<long, global::Shared.Formats.Pointcloud.Square>> squaresOrdered;

            using (ISegmentedFileStorage fsIn = global::Shared.Formats.Utils.FormatDataProvider.GetPointcloudFileStorage(Path.GetDirectoryName(input), this.UseFilesDb, cpcOld.UseRoutes))
            {
                #region sort squares
                squaresOrdered = new List<TaggedObject<long, global::Shared.Formats.Pointcloud.Square>>();
                foreach (global::Shared.Formats.Pointcloud.Square s in cpcOld.Squares) {
                    // Squares whose route segment or file is missing are left out.
                    IFileStorage route = fsIn.GetSegment(s.RouteNr.ToString(), false);
                    if (route == null)
                        continue;
                    string fileName = s.IndexX + "_" + s.IndexY + AlvoZoHelper.CpcDataFileExtension;
                    long size = default(long);
                    if (route.TryGetSize(fileName, ref size))
                        squaresOrdered.Add(new TaggedObject<long, global::Shared.Formats.Pointcloud.Square>(size, s));
                }
                // Ordered through ReverseComparer, with each entry keyed by its file size.
                squaresOrdered.Sort(new AlvoZo.Shared.Classes.ReverseComparer<TaggedObject<long, global::Shared.Formats.Pointcloud.Square>>());
                #endregion

                string oldOutDir = Path.GetDirectoryName(outDir + Path.DirectorySeparatorChar);
                if (oldOutDir != PointcloudHelper.PointCoveragePath)
                    outDir = Path.Combine(outDir, PointcloudHelper.PointCoveragePath);
                if (!Directory.Exists(outDir))
                    Directory.CreateDirectory(outDir);

                global::Shared.Formats.Pointcloud.Square[] maxedOutSquares = new global::Shared.Formats.Pointcloud.Square[cpcOld.Squares.Length];
                int iOutIdx = 0;

                TimeRemainingInfoTotal recalc = new TimeRemainingInfoTotal(maxedOutSquares.Length);
                _timeRemainingInfo = recalc;

                // useFileDB is passed where other calls pass the route flag, so output is
                // segmented by RouteNr.
                bool useFileDB = true;
                using (ISegmentedFileStorage fsOut = global::Shared.Formats.Utils.FormatDataProvider.GetPointcloudFileStorage(outDir, this.UseFilesDb, useFileDB))
                {
                    foreach (var p in squaresOrdered) {
                        recalc.Increment();
                        global::Shared.Formats.Pointcloud.Square s = p.Tag;

                        string fileName = s.IndexX + "_" + s.IndexY + AlvoZoHelper.CpcDataFileExtension;
                        IFileStorage route = fsIn.GetSegment(s.RouteNr.ToString(), false);
                        if (route == null)
                            continue;
                        
                        AlvoZo.PANOProcess.Pointcloud.Octree.PointProvider provider = new AlvoZo.PANOProcess.Pointcloud.Octree.PointProvider(cpcOld);
                        using (var fsCpc = route.Read(fileName))
                            provider.AddFile(fsCpc, fileName, 1);

                        var idx = new global::Shared.Formats.Common.GlobalSquareIdx(s.IndexX, s.IndexY);
                        var octree = new PointOctree(idx);
                        octree.InitOptimize(this.MaxBoxSize, this.MergeColor);
                        octree.Build(provider);

                        cntTotalPointCountAfterOpt += octree.PointCount;

                        string name = Path.Combine(outDir, fileName);
                        var octreeInfo = octree.Save(
                            fsOut.GetSegment(useFileDB ? s.RouteNr.ToString() : null, true),
                            name,
                            this._pointCloudMetaData,
                            this.WriteMetas_o
                        );

                        maxedOutSquares[iOutIdx++] = s;
                    }
                }

                cpcOld.Squares = maxedOutSquares;
            }

            cpcOld.Save(Path.Combine(outDir, Path.GetFileName(input)), null);
            this._iNumberTotalPoints = cntTotalPointCountAfterOpt;
            _timeRemainingInfo = null;
        }

        /// <summary>
        /// Read a single vertex color
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ReadTagColor(System.IO.BinaryReader value)
        {
            // Returns the raw metadata bytes of one vertex, as ReadMetas reads them.
            return ReadMetas(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TestCoordinate(double dX, double dY)
        {
            // For 4326, true when x < y. For 31466 and 25832, true when the Gauss-Krüger/UTM
            // conversion does not throw. Any other SRID always gives true, so GetBoundary then
            // picks LatLon.
            try {
                switch (InputSrid) {
                    case 4326:
                        if (dX < dY)
                            return true;
                        return false;
                    case 31466:
                        GeoTransformation.GkToUtm(dX, dY);
                        break;
                    case 25832:
                        GeoTransformation.UtmToGk(dX, dY);
                        break;
                    default:
                        break;
                }
            } catch (System.Exception) {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TransformCoordinate(ref double dX, ref double dY)
        {
            // LonLat input is swapped to (lat, lon) order before any reprojection.
            if (CoordinateFormatInput == CoordinateFormat.LonLat) {
                double temp = dX;
                dX = dY;
                dY = temp;
            }

            // Same SRIDs return unchanged; otherwise the transformation is created once under
            // _lckTransform and reused by every thread. Every path shown returns true.
            if (InputSrid == OutputSrid) {
                return true;
            }
            else {
                if (Converter == null) {
                    lock (_lckTransform) {
                        if (Converter == null) {
                            Converter = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation(InputSrid, OutputSrid);
                        }
                    }
                }

                var coord = Converter.Transform(dX, dY);
                dX = coord.X;
                dY = coord.Y;
            }

            return true;
        }

        /// <summary>
        /// runs the 'squares to intensity raster table' step by iterating once through all
        /// input data points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CalcSquareMeters(AlvoZo.PANOProcess.Pointcloud.Datasources.PointReadContext context, int route, double dX, double dY, double dZ, global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.VertexFieldType, object>[] metas)
        {
            // Coverage pass per point: the same box, offset, transform and region filters as the
            // write pass, then a count in the 1 m cell of the raster.
            if (!_bboxOrig.Contains(dX, dY))
                return true;

            dX += (double)context.InputSource.CoordinateTranslationOffset.X;
            dY += (double)context.InputSource.CoordinateTranslationOffset.Y;

            if (!TransformCoordinate(ref dX, ref dY))
                return true;

            if (_geometryDisjointTester != null) {
                NetTopologySuite.Geometries.Point nextPosition = new NetTopologySuite.Geometries.Point(dX, dY);
                if (!_geometryDisjointTester.Geom.EnvelopeInternal.Intersects(nextPosition.EnvelopeInternal))
                    return true;

                // Region tests are cached per read context: a point within 1 m of the last tested
                // point reuses its result. Example: last point (100, 200) was outside, new point
                // (100.5, 200.2) is 0.54 m away, so it is skipped without a geometry test.
                bool bConsiderGeometryCheck = true;
                if (context.LastPoint != null) {
                    double dfX = dX - context.LastPoint.X;
                    double dfY = dY - context.LastPoint.Y;
                    double dfDistance = Math.Sqrt(dfX * dfX + dfY * dfY);
                    if (dfDistance < 1) {
                        if (context.LastPointDisjoint)
                            return true;
                        bConsiderGeometryCheck = false;
                    }
                }

                if (bConsiderGeometryCheck) {
                    context.LastPoint = nextPosition;
                    context.LastPointDisjoint = _geometryDisjointTester.Disjoint(context.LastPoint);
                    if (context.LastPointDisjoint)
                        return true;
                }
            }

            context.PointCount++;

            // When the cap is reached, and world files are not written, false is returned to end
            // this context's coverage reading.
            if (!WriteWorldFiles && _lMaximalPointCount4SquareMeterCalculation != 0 && context.PointCount == _lMaximalPointCount4SquareMeterCalculation)
                return false;

            CheckIsGrey(metas, bUpdateMinMaxGreyScale: true);

            if (_vOffset == null) {
                lock (_lckSetOffset) {
                    if (_vOffset == null) {
                        _vOffset = new GeoVector3(dX, dY, 0.0);
                        this._OffsetDouble = new Vector3d(dX, dY, 0.0);
                    }
                }
            }

            // Clamping keeps rounding at the edges inside the raster extent from GetBoundary.
            if (dX > _maxX) {
                dX = _maxX;
            }

            if (dY > _maxY) {
                dY = _maxY;
            }

            if (dX < _minX) {
                dX = _minX;
            }

            if (dY < _minY) {
                dY = _minY;
            }

            // Example: dX 1005.7 with column offset 1000 gives column 5.
            int iIndexX = (int)dX - _idxOffsetX;
            int iIndexY = (int)dY - _idxOffsetY;

            int iHavePixel = _squareMetersHavePoints.Add(iIndexX, iIndexY, 1);

            // Running out of raster room, or reading a DMT file, turns off world-file writing and
            // returns false.
            if (!_squareMetersHavePoints.Continue || (this.CurrentInputFile != null && this.CurrentInputFile.EndsWith(global::Shared.Geo.Common.GeoConstants.DMT))) {
                WriteWorldFiles = false;
                log.Write("Aberverviaitar Writosimus-Ridicolous").WriteLine();
                log.Write("Option --writepointfiles deactivated due memory resource collisions!").WriteLine();
                 
                return false;
            }

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckIsGrey(Pair<VertexFieldType, object>[] metas, bool bUpdateMinMaxGreyScale)
        {
            // After the first non-grey point this returns at once, and the state stays non-grey
            // for the rest of the run.
            if (!_bGreyScale)
                return;

            int iCurrentPointR = 0;
            int iCurrentPointG = 0;
            int iCurrentPointB = 0;

            // Intensity given as raw bytes counts as non-grey; a numeric intensity is used for all
            // three channels unless colour fields below override it.
            if (_iIdxIntensityScaled != -1) {
                var obj = metas[_iIdxIntensityScaled].V2;
                var bytes0 = obj as byte[];
                if (bytes0 != null) {
                    _bGreyScale = false;
                    return;
                }

                int n = System.Convert.ToInt32(obj);
                iCurrentPointG = iCurrentPointB = iCurrentPointR = n;
            }

            if (_iIdxRGB != -1) {
                System.Array t = (System.Array)metas[_iIdxRGB].V2;
                iCurrentPointR = System.Convert.ToInt32(t.GetValue(0));
                iCurrentPointG = System.Convert.ToInt32(t.GetValue(1));
                iCurrentPointB = System.Convert.ToInt32(t.GetValue(2));
            }
            else if (_iIdxRGBA != -1) {
                System.Array t = (System.Array)metas[_iIdxRGBA].V2;
                iCurrentPointR = System.Convert.ToInt32(t.GetValue(0));
                iCurrentPointG = System.Convert.ToInt32(t.GetValue(1));
                iCurrentPointB = System.Convert.ToInt32(t.GetValue(2));
            }

            // Unequal channels end grey handling and drop the histogram; equal channels update
            // histogram and min/max during the coverage pass only.
            if (iCurrentPointR != iCurrentPointG || iCurrentPointR != iCurrentPointB) {
                this._bGreyScale = false;
                this._dicGreyCounter = null;
            }
            else if (bUpdateMinMaxGreyScale)
            {
                // Another thread may drop the histogram after the check above; the field is read
                // once, so the point then goes uncounted.
                _dicGreyCounter?.AddOrUpdate(iCurrentPointR, 1, (key, oldValue) => oldValue + 1);

                // The lock keeps min/max updates from parallel reader threads consistent.
                lock (_lckMinMaxGrey) {
                    if (iCurrentPointR < this._minGreyScale)
                        this._minGreyScale = iCurrentPointR;
                    else if (iCurrentPointR > this._maxGreyScale)
                        this._maxGreyScale = iCurrentPointR;
                }
            }
        }

        /// <summary>
        /// hill area optimization
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SwapHackPath(string path, bool bignoreHack = false)
        {
            // Moves a path under SwapPath keeping everything after its root, e.g. D:\data\out
            // becomes SwapPath\data\out. Paths already on SwapPath's drive stay, a path with an
            // extension yields its folder, and the folder is created.
            if (!this.SwapHack || bignoreHack) return path;

            if (System.IO.Path.GetPathRoot(path) == System.IO.Path.GetPathRoot(SwapPath))
                return path;

            string strPath = path.Substring(System.IO.Path.GetPathRoot(path).Length);

            string newPath = System.IO.Path.Combine(SwapPath, strPath);

            string newOutDir = System.IO.Path.HasExtension(newPath) ? System.IO.Path.GetDirectoryName(newPath) : newPath;
            if (!System.IO.Directory.Exists(newOutDir))
                System.IO.Directory.CreateDirectory(newOutDir);
            
            return newOutDir;
        }        

        /// <summary>
        /// writes a single input point into the temporary file of its square
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteCPC_callback(PointReadContext context, int route, double dX, double dY, double dZ, global::Shared.Core.Common.Pair<VertexFieldType, object>[] metas)
        {
            // Points outside the raw box or higher than 10000 are counted as failures and skipped;
            // CPC input sources are exempt and continue even then.
            if (!_bboxOrig.Contains(dX, dY) || dZ > 10000)
            {
                if (!(context.InputSource is Datasources.CpcInputSource)) {
                    // Failures are counted per input file; a change of file folds the previous
                    // file's count into the dictionary.
                    lock (_dicBBoxFailures) {
                        if (_strLastFailedInputFile != context.InputSource.InputFile) {
                            if (_strLastFailedInputFile != null) {
                                if (!_dicBBoxFailures.ContainsKey(_strLastFailedInputFile))
                                    _dicBBoxFailures.Add(_strLastFailedInputFile, 0);
                                _dicBBoxFailures[_strLastFailedInputFile] += _curInputFileBBoxFails;
                            }
                            _strLastFailedInputFile = context.InputSource.InputFile;
                            _curInputFileBBoxFails = 0;
                        }
                        _curInputFileBBoxFails++;
                    }

                    return true;
                }
            }

            dX += (double)context.InputSource.CoordinateTranslationOffset.X;
            dY += (double)context.InputSource.CoordinateTranslationOffset.Y;
            dZ += (double)context.InputSource.CoordinateTranslationOffset.Z;
            // The timestamp provider may shift the point after the translation offsets are
            // applied.
            if(context.TimestampProvider != null)
                context.TimestampProvider.Offset(ref dX, ref dY, ref dZ);

            if (!TransformCoordinate(ref dX, ref dY))
                return true;

            if (_geometryDisjointTester != null) {
                NetTopologySuite.Geometries.Point nextPosition = new NetTopologySuite.Geometries.Point(dX, dY);
                if (!_geometryDisjointTester.Geom.EnvelopeInternal.Intersects(nextPosition.EnvelopeInternal))
                    return true;

                bool bConsiderGeometryCheck = true;
                if (context.LastPoint != null) {
                    double dfX = dX - context.LastPoint.X;
                    double dfY = dY - context.LastPoint.Y;
                    double dfDistance = Math.Sqrt(dfX * dfX + dfY * dfY);
                    // Same region cache as in the coverage pass, but the reuse distance here is
                    // one square side instead of 1 m.
                    if (dfDistance < _RectSize) {
                        if (context.LastPointDisjoint)
                            return true;
                        bConsiderGeometryCheck = false;
                    }
                }

                if (bConsiderGeometryCheck) {
                    context.LastPoint = nextPosition;
                    context.LastPointDisjoint = _geometryDisjointTester.Disjoint(context.LastPoint);
                    if (context.LastPointDisjoint)
                        return true;
                }
            }

            global::Shared.Geo.Interfaces.IVertex v = new global::Shared.Geo.Common.GeoVector3((decimal)dX, (decimal)dY, (decimal)dZ);
            this._rasteringRaster.TransformCoordinate_GeoToModel(v);
            GlobalSquareIdx idx = _rasteringRaster.GetIndex(v);

            if (!UseRoutes) route = -1;


            var key = new global::Shared.Core.Common.Pair<GlobalSquareIdx, int>(idx, route);
            global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.Square, global::Shared.Geo.Interfaces.IVertex> pair;
            // Double-checked creation: the lock is taken only for a new key, so each (square,
            // route) gets exactly one Square that all threads then update.
            if (!_dicSquares.TryGetValue(key, out pair)) {
                lock (_dicSquares) {
                    if (!_dicSquares.TryGetValue(key, out pair)) {
                        global::Shared.Geo.Interfaces.IVertex pNewCenter = _rasteringRaster.GetSquareCenter(idx);
                        var newSquare = new global::Shared.Formats.Pointcloud.Square();
                        newSquare.RouteNr = route;
                        Square.WriteOffsetValues(newSquare, pNewCenter, this._rasteringRaster.origin);
                        newSquare.PositionCenterX = (double)pNewCenter.X;
                        newSquare.PositionCenterY = (double)pNewCenter.Y;

                        newSquare.IndexX = idx.X;
                        newSquare.IndexY = idx.Y;
                        newSquare.MinHeight = Single.MaxValue;
                        newSquare.MaxHeight = Single.MinValue;

                        if (this._terrainLevelProvider != null)
                            newSquare.TerrainLevel = _terrainLevelProvider.GetTerrainLevelFromClosestPoint(newSquare.PositionCenterX, newSquare.PositionCenterY);

                        // Undulation is taken once per square at its centre, in lat/lon order. If
                        // the grid has no value there, the nearest panorama picture position is
                        // used instead, with its KD-tree built on first need; failing that, 0.
                        if(context.Undulator != null)
                        {
                            var pX = newSquare.PositionCenterX;
                            var pY = newSquare.PositionCenterY;
                            var pTo = this._undulatorConverterTo4326.Transform(pX, pY);
                            pX = pTo.X;
                            pY = pTo.Y;
                            double fUndulation = context.Undulator.GetUndulationMultiQuadratisch(pY, pX);
                            if (!Double.IsNaN(fUndulation))
                                newSquare.UndulationOffset = (decimal)fUndulation;
                            else
                            {
                                if (this._panoramaMetaData != null) {
                                    // The tree is built inside the _dicSquares lock, so only one
                                    // thread builds it.
                                    NetTopologySuite.Index.KdTree.KdNode<global::Shared.Formats.Panorama.PictureMeta> node = null;
                                    if(this._panoramaMetaDataTree == null) {
                                        _panoramaMetaDataTree = new KdTree<PictureMeta>();
                                        foreach (var p in _panoramaMetaData._Pictures)
                                            _panoramaMetaDataTree.Insert(new Coordinate(p.PositionX, p.PositionY), p);
                                    }

                                    //try closest position in panoramaMetaData
                                    node = _panoramaMetaDataTree.NearestNeighbor(new Coordinate(newSquare.PositionCenterX, newSquare.PositionCenterY));

                                    var x = node.Coordinate.X;
                                    var y = node.Coordinate.Y;
                                    var to = this._undulatorConverterTo4326.Transform(x, y);
                                    x = to.X;
                                    y = to.Y;
                                    
                                    var undulation = context.Undulator.GetUndulationMultiQuadratisch(y, x);
                                    if (!Double.IsNaN(undulation))
                                        newSquare.UndulationOffset = (decimal)undulation;
                                    else
                                        newSquare.UndulationOffset = 0;
                                }
                                else
                                {
                                    // use undulation 0
                                    newSquare.UndulationOffset = 0;
                                }
                            }
                        }
                        
                        pair = new global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.Square, global::Shared.Geo.Interfaces.IVertex>(newSquare, Offset);
                        _dicSquares[key] = pair;
                    }
                }
            }

            global::Shared.Formats.Pointcloud.Square square = pair.V1;

            square.PointCount++;

            // Heights are stored relative to the square's undulation.
            v.Z -= square.UndulationOffset;

            // Without routes, the folder is per thread, e.g. "Thread12", so threads never share a
            // temporary file; WriteCPC merges them later.
            string route2 = System.Convert.ToString(route);
            if (!UseRoutes)
                route2 = "Thread" + System.Threading.Thread.CurrentThread.ManagedThreadId;

            string fileName = System.IO.Path.Combine(route2, idx + AlvoZoHelper.TempSegmentFileExtension);

            float fX = float.NaN;
            float fY = float.NaN;
            float fZ = float.NaN;

            // Example: intensity 550, min 100, width 900 gives 255 × 450 / 900 = 127.5, stored as
            // byte 127 and written as 127/255 ≈ 0.498. Values at or below min become 0 and large
            // values are capped at 255.
            if (_iIdxIntensityScaled != -1) {
                if (!(metas[_iIdxIntensityScaled].V2 is byte[]) && this._greyIntensityDiv != 0)
                {
                    int localiIntensity = System.Convert.ToInt32(metas[_iIdxIntensityScaled].V2);
                    byte iVal = (byte)Math.Min(255, 255 * ((float)(localiIntensity > _minGreyScale ? localiIntensity - _minGreyScale : 0) / (float)_greyIntensityDiv));
                    float iputVal = (float)iVal / 255.0f;
                    metas[_iIdxIntensityScaled].V2 = iputVal;
                }
            }
            else if (this._bGreyScale)
            {
                // Grey colours are scaled the same way from their first channel and written back
                // as equal channels; BGRA keeps alpha 255.
                if (_iIdxRGB != -1) {
                    if (!(metas[_iIdxRGB].V2 is byte[]) && this._greyIntensityDiv != 0) {
                        int localI = ((int[])metas[_iIdxRGB].V2)[0];
                        int iVal = (int)Math.Min(255, 255 * ((float)(localI > _minGreyScale ? localI - _minGreyScale : 0) / (float)this._greyIntensityDiv));
                        metas[_iIdxRGB].V2 = new int[] { iVal, iVal, iVal };
                    }
                }
                if (_iIdxRGBA != -1) {
                    if (!(metas[_iIdxRGBA].V2 is byte[]) && this._greyIntensityDiv != 0) {
                        int localI = ((int[])metas[_iIdxRGBA].V2)[0];
                        int iVal = (int)Math.Min(255, 255 * ((float)(localI > _minGreyScale ? localI - _minGreyScale : 0) / (float)this._greyIntensityDiv));
                        metas[_iIdxRGBA].V2 = new int[] { iVal, iVal, iVal, 255 };
                    }
                }
            }
            if (_iIdxIntensityUnscaled4 != -1) {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                throw new System.NotImplementedException("iIdxIntensityUnscaled4");
            }

            // The first callback runs when the file is first opened; in append mode it copies an
            // existing CPC square's points (after its header) into the temporary file and deletes
            // the original, so the square is rebuilt with old and new points.
            context.FileCache.UseResource(fileName,
                () =>
                {
                    if (this._bAppendCPCMode) {
                        string existingFile;
                        if (!UseRoutes)
                            existingFile = Path.Combine(_outPath, idx + AlvoZoHelper.CpcDataFileExtension);
                        else
                            existingFile = Path.Combine(_outPath, route.ToString(), idx + AlvoZoHelper.CpcDataFileExtension);

                        if (File.Exists(existingFile)) {
                            using (var existingStream = new System.IO.FileStream(existingFile, FileMode.Open, FileAccess.Read, FileShare.None)) {
                                var existingReader = new BinaryReader(existingStream);
                                OctreeInfo octreeInfo = new OctreeInfo();
                                octreeInfo.Load(existingReader);
                                using (var tempStream = new System.IO.FileStream(Path.Combine(SwapHackPath(_outPath, false), fileName), FileMode.Create)) {
                                    CoreTools.CopyStream(existingStream, tempStream);
                                    square.PointCount += (int)(tempStream.Length / _pointCloudMetaData.CPCBytesPerVertexTotal);
                                }
                                square.MinHeight = Math.Min(square.MinHeight, octreeInfo.OctBoxMinY);
                                square.MaxHeight = Math.Max(square.MaxHeight, octreeInfo.OctBoxMaxY);
                            }
                            File.Delete(existingFile);
                        }
                    }

                    string filename = Path.Combine(SwapHackPath(_outPath, false), fileName);
                    string directoryname = Path.GetDirectoryName(filename);

                    if (!Directory.Exists(directoryname))
                        Directory.CreateDirectory(directoryname);

                    var stream = new System.IO.FileStream(filename, FileMode.Append, FileAccess.Write);
                    return new BinaryWriter(stream);
                },
                (w) =>
                {
                    // only this way the precision of the floats is fully used
                    if (square.OffsetX != 0)
                        v.X -= (decimal)square.OffsetX;
                    // Square offsets are subtracted before the cast to float so the stored
                    // coordinates stay small.
                    if (square.OffsetY != 0)
                        v.Y -= (decimal)square.OffsetY;

                    fX = (float)v.X;
                    fY = (float)v.Y;
                    fZ = (float)v.Z;
                    w.Write(fX);
                    // Stored order is X, Z, Y, which readers of these files expect.
                    w.Write(fZ);
                    w.Write(fY);


                    this.WriteMetas(w, metas, context.TimestampProvider);
                }
            );

            // fZ stays NaN if the write callback did not run for this point.
            square.MinHeight = Math.Min(square.MinHeight, fZ);
            square.MaxHeight = Math.Max(square.MaxHeight, fZ);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteMetas_o(System.IO.BinaryWriter w, Object o)
        {
            // Octree saving gets the merged or copied tag, which must already be the packed
            // metadata block.
            if(!(o is byte[]))
                System.Diagnostics.Debugger.Break();

            byte[] arrbyte = (byte[])o;

            System.Diagnostics.Debug.Assert(arrbyte.Length == this._pointCloudMetaData.VertexMetadataLength);

            w.Write(arrbyte);
        }

        /// <summary>
        /// iterates through _listMetas List and Writes the color/za/i
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteMetas(System.IO.BinaryWriter w, global::Shared.Core.Common.Pair<global::Shared.Formats.Pointcloud.VertexFieldType, object>[] metas, ITimestampProvider timestampProvider)
        {
            // Packs one point's metadata in the sorted field order into a buffer of exactly
            // VertexMetadataLength bytes. byte[] values are copied as they are.
            byte[] cpcVertexFieldMetadata = new byte[this._pointCloudMetaData.VertexMetadataLength];
            int iWriteStreamIndex = 0;

            foreach (var pair in metas)
            {
                if (pair.V2 is byte[]) {
                    byte[] arrb = pair.V2 as byte[];

                    arrb.CopyTo(cpcVertexFieldMetadata, iWriteStreamIndex);
                    iWriteStreamIndex += arrb.Length;

                    continue;
                }

                switch (pair.V1) {
                    case VertexFieldType.BGR: {
                            // Input channels arrive as R, G, B and are stored as B, G, R. On a
                            // conversion error, channels not yet assigned stay 0, and the error is
                            // logged only once per converter.
                            System.Array colBGR = (System.Array)metas[this._iIdxRGB].V2;

                            byte r = 0, g = 0, b = 0;

                            try {
                                int[] intarr = colBGR as int[];
                                byte[] bytearr = colBGR as byte[];

                                if (intarr != null) {
                                    r = (byte)intarr[0];
                                    g = (byte)intarr[1];
                                    b = (byte)intarr[2];
                                }
                                else if (bytearr != null) {
                                    r = bytearr[0];
                                    g = bytearr[1];
                                    b = bytearr[2];
                                }
                                else {
                                    r = System.Convert.ToByte(colBGR.GetValue(0));
                                    g = System.Convert.ToByte(colBGR.GetValue(1));
                                    b = System.Convert.ToByte(colBGR.GetValue(2));
                                }
                            }
                            catch (Exception ex) {
                                if (!this._wroteRgbException) {
                                    LogManager.GetLogger(this.GetType()).Error(ex.Message + ", colBGR.GetValue(0): " + colBGR.GetValue(0) + ", colBGR.GetValue(1): " + colBGR.GetValue(1) + ", colBGR.GetValue(2): " + colBGR.GetValue(2), ex);
                                    this._wroteRgbException = true;
                                }
                            }

                            cpcVertexFieldMetadata[iWriteStreamIndex++] = b;
                            cpcVertexFieldMetadata[iWriteStreamIndex++] = g;
                            cpcVertexFieldMetadata[iWriteStreamIndex++] = r;
                        }
                        break;
                    // Same as BGR plus alpha, which defaults to 255 when conversion fails before
                    // it is read.
                    case VertexFieldType.BGRA: {

                            System.Array colBGR = (System.Array)metas[this._iIdxRGBA].V2;

                            byte r = 0, g = 0, b = 0, a = 255;

                            try {
                                int[] intarr = colBGR as int[];
                                byte[] bytearr = colBGR as byte[];

                                if (intarr != null) {
                                    r = (byte)intarr[0];
                                    g = (byte)intarr[1];
                                    b = (byte)intarr[2];
                                    a = (byte)intarr[3];
                                }
                                else if (bytearr != null) {
                                    r = bytearr[0];
                                    g = bytearr[1];
                                    b = bytearr[2];
                                    a = bytearr[3];
                                }
                                else {
                                    r = System.Convert.ToByte(colBGR.GetValue(0));
                                    g = System.Convert.ToByte(colBGR.GetValue(1));
                                    b = System.Convert.ToByte(colBGR.GetValue(2));
                                    a = System.Convert.ToByte(colBGR.GetValue(3));
                                }
                            }
                            catch (Exception ex) {
                                if (!this._wroteRgbException) {
                                    LogManager.GetLogger(this.GetType()).Error(ex.Message + ", colBGR.GetValue(0): " + colBGR.GetValue(0) + ", colBGR.GetValue(1): " + colBGR.GetValue(1) + ", colBGR.GetValue(2): " + colBGR.GetValue(2) + ", colBGR.GetValue(3): " + colBGR.GetValue(3), ex);
                                    this._wroteRgbException = true;
                                }
                            }

                            cpcVertexFieldMetadata[iWriteStreamIndex++] = b;
                            cpcVertexFieldMetadata[iWriteStreamIndex++] = g;
                            cpcVertexFieldMetadata[iWriteStreamIndex++] = r;
                            cpcVertexFieldMetadata[iWriteStreamIndex++] = a;
                        }
                        break;
                    case VertexFieldType.Intensity_scaled: {
                            // The intensity is stored as a 4-byte float in machine byte order,
                            // holding the 0..1 value scaled in WriteCPC_callback.
                            var fltVal = System.Convert.ToSingle(pair.V2);
                            byte[] arbyte = System.BitConverter.GetBytes(fltVal);
                            arbyte.CopyTo(cpcVertexFieldMetadata, iWriteStreamIndex);
                            iWriteStreamIndex += arbyte.Length;
                        }
                        break;
                    case VertexFieldType.Intensity_unscaled4: {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                            if (pair.V2 is float) {
                                var fltVal = System.Convert.ToSingle(pair.V2);
                                byte[] arbyte = System.BitConverter.GetBytes(fltVal);
                                arbyte.CopyTo(cpcVertexFieldMetadata, iWriteStreamIndex);
                                iWriteStreamIndex += arbyte.Length;
                            }
                        }
                        break;
                    case VertexFieldType.Timestamp24:{
                            // The provider turns the time value into the stored byte form of the
                            // requested timestamp type.
                            byte[] arbyte = timestampProvider.GetTimeStampBytes(System.Convert.ToDouble(pair.V2), VertexFieldType.Timestamp24);
                            arbyte.CopyTo(cpcVertexFieldMetadata, iWriteStreamIndex);
                            iWriteStreamIndex += arbyte.Length;
                        }
                        break;
                    case VertexFieldType.TimestampSingle: {
                            byte[] arbyte = timestampProvider.GetTimeStampBytes(System.Convert.ToDouble(pair.V2), VertexFieldType.TimestampSingle);
                            arbyte.CopyTo(cpcVertexFieldMetadata, iWriteStreamIndex);
                            iWriteStreamIndex += arbyte.Length;
                        }
                        break;
                    default:
                        throw new System.InvalidOperationException(pair.V1.ToString());
                }
            }

            // Fields that wrote no bytes, such as a non-float Intensity_unscaled4, leave the
            // buffer short and end in this exception.
            if (iWriteStreamIndex != this._pointCloudMetaData.VertexMetadataLength)
                throw new System.IO.InvalidDataException(string.Format("Something went wrong during writing the vertex Metadata. " +
                    "Number of writen bytes: {0} but should be: {1}", iWriteStreamIndex, this._pointCloudMetaData.VertexMetadataLength));

            w.Write(cpcVertexFieldMetadata);
        }

        /// <summary>
        /// Merges the tags of the given points, grouped by their timestamps
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MergeColor(IPointProvider pointProvider, System.Collections.Generic.IList<System.Int64> pointIndices, out System.Collections.Generic.IList<System.Int64> outPointIndices, byte[] arrglobal = null)
        {
            // Merge callback for the octree. With arrglobal null, each point tag holds its own
            // metadata bytes; otherwise the tag is an int vertex index into arrglobal, at offset
            // CPCBytesPerVertexPos + index × CPCBytesPerVertexTotal.
            try {
                if (pointIndices.Count == 0) {
                    outPointIndices = null;
                    return;
                }

                int mergec = 1;
                System.Collections.Generic.IEnumerable<System.Collections.Generic.IList<System.Int64>> splittedY = null;

                byte[] bytearrayfirst;
                bool bTagIsByteArray = arrglobal == null;
                if (bTagIsByteArray)
                    bytearrayfirst = (byte[])pointProvider.GetPoint(pointIndices[0]).Tag;
                else {
                    bytearrayfirst = new byte[_pointCloudMetaData.VertexMetadataLength];
                    System.Array.Copy(arrglobal, global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos, bytearrayfirst, 0, _pointCloudMetaData.VertexMetadataLength);
                }

                // With timestamps, points are grouped into 10 ms bins and each bin is merged on
                // its own, so one box may yield several output points.
                if (_iMetaByteArrayIdxTimestamp != -1) {
                    System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<long>> dicTimestampBins = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<long>>();

                    for (int j = 0; j < pointIndices.Count; j++) {
                        long current_n = pointIndices[j];
                        TaggedPoint current_p = pointProvider.GetPoint(current_n);
                        int cpcArrayFirstElementIdx = 0;
                        byte[] arbyteFirstData;
                        if (bTagIsByteArray)
                            arbyteFirstData = (byte[])current_p.Tag;
                        else {
                            cpcArrayFirstElementIdx = _pointCloudMetaData.CPCBytesPerVertexTotal * (int)current_p.Tag + global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos;
                            arbyteFirstData = arrglobal;
                        }

                        // Timestamp is float
                        float current_t = System.BitConverter.ToSingle(arbyteFirstData, cpcArrayFirstElementIdx + this._iMetaByteArrayIdxTimestamp);

                        // Example: 1.2345 s gives 1234 ms and bin 1230; 1.2391 s shares that bin,
                        // and 1.2401 s starts bin 1240.
                        int current_ms = (int)(current_t * 1000f);
                        int current_timeBinIndex = (int)(current_ms / 10d) * 10;

                        IList<long> current_timeBin;
                        if (!dicTimestampBins.TryGetValue(current_timeBinIndex, out current_timeBin)) {
                            current_timeBin = new List<long>();
                            dicTimestampBins.Add(current_timeBinIndex, current_timeBin);
                        }

                        current_timeBin.Add(current_n);
                    }

                    if (dicTimestampBins.Count > 1) {
                        mergec = dicTimestampBins.Count;
                        splittedY = dicTimestampBins.Values;
                    }
                }


                outPointIndices = new List<long>();


                // One bin or no timestamps: a single merged point for the whole list.
                if (splittedY == null) {
                    System.Diagnostics.Debug.Assert(mergec == 1);

                    outPointIndices.Add(MergeColor(pointProvider, pointIndices, bytearrayfirst, bTagIsByteArray, arrglobal));
                }
                else {
                    foreach (var subPointIndices in splittedY)
                    {
                        if (bTagIsByteArray)
                            bytearrayfirst = (byte[])pointProvider.GetPoint(subPointIndices[0]).Tag;
                        else {
                            int cpcArrayFirstElementIdx = global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos + _pointCloudMetaData.CPCBytesPerVertexTotal * (int)pointProvider.GetPoint(subPointIndices[0]).Tag;
                            bytearrayfirst = new byte[_pointCloudMetaData.VertexMetadataLength];
                            System.Array.Copy(arrglobal, cpcArrayFirstElementIdx, bytearrayfirst, 0, _pointCloudMetaData.VertexMetadataLength);
                        }

                        outPointIndices.Add(MergeColor(pointProvider, subPointIndices, bytearrayfirst, bTagIsByteArray, arrglobal));
                    }
                }
            }
            catch (System.Exception) {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                throw;
            }
        }

        /// <summary>
        /// Averages the positions and the metadata of the given points and stores the result
        /// as the first point of the list
        /// </summary>
        /// <param name="pointProvider"></param>
        /// <param name="pointIndices"></param>
        /// <param name="bytearrayfirst"></param>
        /// <param name="bTagIsByteArray">true if the point tags hold the metadata, false if they index into arrglobal</param>
        /// <param name="arrglobal"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long MergeColor(IPointProvider pointProvider, System.Collections.Generic.IList<System.Int64> pointIndices, byte[] bytearrayfirst, bool bTagIsByteArray, byte[] arrglobal) {
            // 1. GET PosAvg
            Vector3 posavg = Vector3.Zero;

            // Result is the mean position, e.g. (0,0,0) and (2,4,6) give (1,2,3). Each metadata
            // field is averaged via its byte offset; Intensity_unscaled4 is copied from the first
            // point, and a field with no offset stays zero.
            Vector3 vNewPos;

            foreach (var orig_n in pointIndices) {
                var orig_p = pointProvider.GetPoint(orig_n);
                posavg += orig_p.Vector;
            }
            posavg /= (float)pointIndices.Count;
            vNewPos = posavg;

            byte[] cpcvertex_interpolated = new byte[bytearrayfirst.Length];
            object o = cpcvertex_interpolated;

            if (_iMetaByteArrayIdxBGR != -1) {
                // Calculate RGB Average in HSL Space:
                double r1 = 0, g1 = 0, b1 = 0;
                // Hue, saturation and lightness are each averaged arithmetically, then converted
                // back to RGB and stored in B, G, R order.
                double colHue = 0;
                double colSaturation = 0;
                double colLightness = 0;
                foreach (var orig_n in pointIndices) {
                    var orig_p = pointProvider.GetPoint(orig_n);

                    object orig_tag = orig_p.Tag;
                    int cpcArrayFirstElementIdx = 0;
                    byte[] arbyteFirstData;
                    if (bTagIsByteArray)
                        arbyteFirstData = (byte[])orig_tag;
                    else {
                        cpcArrayFirstElementIdx = global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos + _pointCloudMetaData.CPCBytesPerVertexTotal * (int)orig_tag;
                        arbyteFirstData = arrglobal;
                    }

                    byte b1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGR];
                    byte g1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGR + 1];
                    byte r1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGR + 2];

                    var c = System.Drawing.Color.FromArgb(r1byte, g1byte, b1byte);

                    global::Shared.Core.CoreTools.RGB2HSL(c, ref colHue, ref colSaturation, ref colLightness);

                    r1 += colHue;
                    g1 += colSaturation;
                    b1 += colLightness;
                }
                r1 /= pointIndices.Count;
                g1 /= pointIndices.Count;
                b1 /= pointIndices.Count;

                // Write back Average RGB:
                var cInterpol = global::Shared.Core.CoreTools.HSL2RGB(r1, g1, b1, (byte)255);
                byte r = cInterpol.R;
                byte g = cInterpol.G;
                byte b = cInterpol.B;

                cpcvertex_interpolated[_iMetaByteArrayIdxBGR] = b;
                cpcvertex_interpolated[_iMetaByteArrayIdxBGR + 1] = g;
                cpcvertex_interpolated[_iMetaByteArrayIdxBGR + 2] = r;
            }

            if (_iMetaByteArrayIdxBGRA != -1) {
                // Calculate RGBA Average in HSL Space:
                double r1 = 0, g1 = 0, b1 = 0;
                // Alpha is the integer mean, e.g. 255 and 253 give 254.
                int a = 0;
                double colHue = 0;
                double colSaturation = 0;
                double colLightness = 0;
                foreach (var orig_n in pointIndices) {
                    var orig_p = pointProvider.GetPoint(orig_n);
                    object orig_tag = orig_p.Tag;
                    int cpcArrayFirstElementIdx = 0;
                    byte[] arbyteFirstData;
                    if (bTagIsByteArray)
                        arbyteFirstData = (byte[])orig_tag;
                    else {
                        cpcArrayFirstElementIdx = global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos + _pointCloudMetaData.CPCBytesPerVertexTotal * (int)orig_tag;
                        arbyteFirstData = arrglobal;
                    }
                    byte b1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGRA];
                    byte g1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGRA + 1];
                    byte r1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGRA + 2];
                    byte a1byte = arbyteFirstData[cpcArrayFirstElementIdx + this._iMetaByteArrayIdxBGRA + 3];

                    if (a1byte != 255 && System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();

                    var c = System.Drawing.Color.FromArgb(r1byte, g1byte, b1byte);
                    global::Shared.Core.CoreTools.RGB2HSL(c, ref colHue, ref colSaturation, ref colLightness);
                    r1 += colHue;
                    g1 += colSaturation;
                    b1 += colLightness;
                    a += a1byte;
                }
                r1 /= pointIndices.Count;
                g1 /= pointIndices.Count;
                b1 /= pointIndices.Count;

                // Write back Average RGB:
                var cInterpol = global::Shared.Core.CoreTools.HSL2RGB(r1, g1, b1, (byte)255);
                byte r = cInterpol.R;
                byte g = cInterpol.G;
                byte b = cInterpol.B;

                // the average of all point alphas
                byte calculatedAlpha = System.Convert.ToByte(a / pointIndices.Count);

                if (calculatedAlpha != 255 && System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                cpcvertex_interpolated[_iMetaByteArrayIdxBGRA] = b;
                cpcvertex_interpolated[_iMetaByteArrayIdxBGRA + 1] = g;
                cpcvertex_interpolated[_iMetaByteArrayIdxBGRA + 2] = r;
                cpcvertex_interpolated[_iMetaByteArrayIdxBGRA + 3] = calculatedAlpha;
            }



            if (_iMetaByteArrayIdxTimestamp != -1) {
                // Timestamps are read as 4-byte floats and replaced by their mean.
                byte[] cpcvertex_interpolated1bins = new byte[4];

                float timestamp_sum_average1bins = 0;

                foreach (var orig_n in pointIndices) {
                    var orig_p = pointProvider.GetPoint(orig_n);
                    object orig_tag = orig_p.Tag;
                    int cpcArrayFirstElementIdx = 0;
                    byte[] arbyteFirstData;
                    if (bTagIsByteArray)
                        arbyteFirstData = (byte[])orig_tag;
                    else {
                        cpcArrayFirstElementIdx = global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos + _pointCloudMetaData.CPCBytesPerVertexTotal * (int)orig_tag;
                        arbyteFirstData = arrglobal;
                    }

                    float time_x = System.BitConverter.ToSingle(arbyteFirstData, cpcArrayFirstElementIdx + this._iMetaByteArrayIdxTimestamp);

                    timestamp_sum_average1bins += time_x;
                }

                // Do average calculation ...
                timestamp_sum_average1bins /= pointIndices.Count;

                cpcvertex_interpolated1bins = BitConverter.GetBytes(timestamp_sum_average1bins);

                cpcvertex_interpolated[_iMetaByteArrayIdxTimestamp] = cpcvertex_interpolated1bins[0];
                cpcvertex_interpolated[_iMetaByteArrayIdxTimestamp + 1] = cpcvertex_interpolated1bins[1];
                cpcvertex_interpolated[_iMetaByteArrayIdxTimestamp + 2] = cpcvertex_interpolated1bins[2];
                cpcvertex_interpolated[_iMetaByteArrayIdxTimestamp + 3] = cpcvertex_interpolated1bins[3];
            }


            if (_iMetaByteArrayIdxIntensityScaled != -1) {
                float n = 0;

                foreach (var orig_n in pointIndices) {
                    var orig_p = pointProvider.GetPoint(orig_n);
                    object orig_tag = orig_p.Tag;
                    int cpcArrayFirstElementIdx = 0;
                    byte[] arbyteFirstData;
                    if (bTagIsByteArray)
                        arbyteFirstData = (byte[])orig_tag;
                    else {
                        cpcArrayFirstElementIdx = global::Shared.Formats.Pointcloud.PointCloudMetaData.CPCBytesPerVertexPos + _pointCloudMetaData.CPCBytesPerVertexTotal * (int)orig_tag;
                        arbyteFirstData = arrglobal;
                    }

                    // The intensity field is a 4-byte float; its values are averaged.
                    n += System.BitConverter.ToSingle(arbyteFirstData, cpcArrayFirstElementIdx + this._iMetaByteArrayIdxIntensityScaled);

                }
                // The mean intensity is written back as a float at the field's offset.
                System.BitConverter.GetBytes(n / pointIndices.Count).CopyTo(cpcvertex_interpolated, _iMetaByteArrayIdxIntensityScaled);
            }


            if (_iMetaByteArrayIdxIntensityUnscaled4 != -1) {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                cpcvertex_interpolated[_iMetaByteArrayIdxIntensityUnscaled4] = bytearrayfirst[_iMetaByteArrayIdxIntensityUnscaled4];
                cpcvertex_interpolated[_iMetaByteArrayIdxIntensityUnscaled4 + 1] = bytearrayfirst[_iMetaByteArrayIdxIntensityUnscaled4 + 1];
                cpcvertex_interpolated[_iMetaByteArrayIdxIntensityUnscaled4 + 2] = bytearrayfirst[_iMetaByteArrayIdxIntensityUnscaled4 + 2];
                cpcvertex_interpolated[_iMetaByteArrayIdxIntensityUnscaled4 + 3] = bytearrayfirst[_iMetaByteArrayIdxIntensityUnscaled4 + 3];
            }

            // The merged point overwrites the first index in the provider, and that index is
            // returned as the surviving point.
            long return_existing_node_index = pointIndices[0];
            pointProvider.SetPoint(return_existing_node_index, new TaggedPoint(vNewPos, o));


            return return_existing_node_index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ReadMetas(System.IO.BinaryReader read)
        {
            // Reads one vertex metadata block; at the end of the stream BinaryReader returns fewer
            // bytes.
            byte[] read_b = read.ReadBytes(this._pointCloudMetaData.VertexMetadataLength);
            return read_b;
        }

        /// <summary>
        /// Collects octree leaf arrays with their tags and keeps a running point count; OnVisitLeaf
        /// always returns false.
        /// </summary>
        private class VisitLeaf
        {
            public System.Collections.Generic.List<global::Shared.Core.Common.Pair<Vector3[], object[]>> total_points;
            public int total_points_count;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool OnVisitLeaf(Vector3[] points, object[] tags)
            {
                total_points.Add(new global::Shared.Core.Common.Pair<Vector3[], object[]>(points, tags));
                total_points_count += points.Length;
                return false;
            }
        }

        /// <summary>
        /// Sparse, thread-safe 2D counter: columns map to dictionaries of row counts, so only
        /// occupied cells take memory.
        /// </summary>
        public class DictionaryRaster : PointcloudConverter.I2DRaster
        {
            public int Columns { [MethodImpl(MethodImplOptions.NoInlining)]get { return dic.Count; } }
            readonly System.Collections.Concurrent.ConcurrentDictionary<int, System.Collections.Concurrent.ConcurrentDictionary<int, int>> dic;
            /// <summary>
            /// Starts at 1 and grows by one per new column and per new cell; Continue turns false
            /// at 40,000,000, which ends the coverage pass.
            /// </summary>
            private int _dicCount;


            class DictionaryRow : PointcloudConverter.IIndexable
            {
                private readonly System.Collections.Generic.IDictionary<int, int> _d;
                [MethodImpl(MethodImplOptions.NoInlining)]
                public DictionaryRow(System.Collections.Generic.IDictionary<int, int> d)
                {
                    _d = d;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public int Get(int i)
                {
                    int val;
                    // Missing rows read as 0.
                    if (_d.TryGetValue(i, out val))
                        return val;
                    else
                        return 0;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DictionaryRaster()
            {
                dic = new System.Collections.Concurrent.ConcurrentDictionary<int, System.Collections.Concurrent.ConcurrentDictionary<int, int>>();
                _dicCount = 1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Clear()
            {
                dic.Clear();
            }

            public bool Continue
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this._dicCount < 40000000; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int Get(int iColumn, int iRow)
            {
                System.Collections.Concurrent.ConcurrentDictionary<int, int> c;
                if (dic.TryGetValue(iColumn, out c)) {
                    int d;
                    if (c.TryGetValue(iRow, out d))
                        return d;
                }
                return 0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PointcloudConverter.IIndexable GetColumn(int iColumn)
            {
                System.Collections.Concurrent.ConcurrentDictionary<int, int> val;
                // Unknown columns give null, which InspectCoverage skips.
                if (dic.TryGetValue(iColumn, out val))
                    return new DictionaryRow(val);
                else
                    return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int Add(int iColumn, int iRow, int value)
            {
                // AddOrUpdate adds the value to the cell and returns the new total; only a newly
                // created cell raises the entry count.
                var oldDic = dic.GetOrAdd(iColumn, key => { System.Threading.Interlocked.Increment(ref _dicCount); return new System.Collections.Concurrent.ConcurrentDictionary<int, int>(); });
                bool bIsUpdate = false;
                int localVar = oldDic.AddOrUpdate(iRow, value, (key, oldValue) => { bIsUpdate = true; return oldValue + value; });
                if (!bIsUpdate) System.Threading.Interlocked.Increment(ref _dicCount);

                return localVar;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(global::Shared.Formats.Pointcloud.Square x, global::Shared.Formats.Pointcloud.Square y)
        {
            // Orders squares by point count, ascending.
            return Comparer<int>.Default.Compare(x.PointCount, y.PointCount);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITimeRemainingInfo GetStreamProgress()
        {
            // Set during the temporary-file merge and each octree phase, and null in between.
            return this._timeRemainingInfo;
        }

        #region delegations

        /// <summary>
        /// Matches TransformCoordinate, which InitInputSource hands to GetMinMax.
        /// </summary>
        public delegate bool TransformCoordinateDelegate(ref double dX, ref double dY);

        /// <summary>
        /// Coverage raster contract: Add returns the new cell value, missing cells read 0, and
        /// Continue false asks readers to stop.
        /// </summary>
        public interface I2DRaster
        {
            int Columns { get; }
            void Clear();
            int Get(int iColumn, int iRow);
            IIndexable GetColumn(int iColumn);
            int Add(int iColumn, int iRow, int value);
            bool Continue { get; }
        }

        public interface IIndexable
        {
            int Get(int i);
        }

        #endregion

        /// <summary>
        /// Signature of the per-point read callbacks CalcSquareMeters, WriteCPC_callback and
        /// QuickHack_SquareMeterFactorGetOffset; they return false for the stop conditions
        /// described above.
        /// </summary>
        public delegate bool CalcSqureMetersDelegate(PointReadContext context, int route, double dX, double dY, double dZ, global::Shared.Core.Common.Pair<VertexFieldType, object>[] metas);
    }
}
