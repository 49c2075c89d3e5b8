using DotSpatial.Projections;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Panorama.Datasources;
using AlvoZo.PANOProcess.Pointcloud.Reduction;
using AlvoZo.Shared;
using AlvoZo.Shared.CCF3;
using AlvoZo.Shared.Classes;
using Shared.Core;
using Shared.Formats.Panorama;
using Shared.Geo.Common;
using Shared.UI.Forms;
using SlimMath;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.PANOProcess.Panorama
{
    public class PanoramaConverter
    {
        #region Static Members
        public static string removed_panoramas_log = "removed_panoramas.log";
        public static string removed_panoramachains_log = "removed_panoramachains.log";
        public static string height_correction_log = "height_correction.log";
        public static string height_correction = "height_correction";
        public bool UseUndulation;
        public bool SkipNonExistingFiles;
        public float OverlapThreshold = 3;
        public bool RemoveDoubles;
        public bool PerformHeightCorrection;
        public int PanoramaImageWidth;
        public int PanoramaTileSize;
        #endregion
        #region Properties
        /// <summary>
        /// Use filesDB for Export and override the CCF FileList in the new CCF exported Files
        /// </summary>
	    public bool UseFilesDB { get; set; }

        private int _TotalPanoramas;
	    public int TotalPanoramas { get { return _TotalPanoramas;} private set { _TotalPanoramas = value; } }
        private int _TotalPanoramasNew;
	    public int TotalPanoramasNew { get { return _TotalPanoramasNew;} private set { _TotalPanoramasNew = value; } }

        private InputFileTypeEnum _InputFileType;
	    public PanoramaConverter.InputFileTypeEnum InputFileType { get{ return _InputFileType;} set{ _InputFileType = value;} }
        public IGeometry InputRegion = null;

	    private string[] _SearchFilesArray;
	    public string[] SearchFilesArray { get { return _SearchFilesArray;} set { _SearchFilesArray = value; } }
	    public double HeightOffset;
        public double EastOffset;
        public double NorthOffset;
        public int SRIDInput = 4326;
        public int SRIDOutput = 25832;
        /// <summary>
        /// Defines how many panos from the beginning are to be skipped
        /// </summary>
        public int SkipFirst;
        /// <summary>
        /// Defines how many panos from the end are to be skipped
        /// </summary>
        public int SkipLast;

        #endregion
        #region enums
        public enum InputFileTypeEnum
        {
            Imageposition_from_GeoClean,

            Imageposition_from_Mmo,

            Index_from_TopScan,

            CSV_from_TopScan,
           
            CSV3DIS, 

            Berlin,

            POS,

	        Panolife,
            
            iQsceneModelExtract,
            
            CSV_from_Gentium,

            Cyclomedia,
            
            
            TrueView,
            
            TxtFromTrimble,
	        
            PKT,

            AppliedStreetview
        }
        #endregion

        private string _strOutPath = null;
        private int _iCurrentPictureInFile = 0;
        private string _pathFile;
        private string _filename;
        private string _pathFileRelative;
        private List<PictureMeta> _listPanos = null;
        private IPanoramaInputSource _curInput;
        private float? _fPanoramaMetaDataSaveVersion = null;
        private List<string> VariantNames;
        private string _currentVariant = null;
        private int _iRouteNrOffset = 0;
        private AlvoZo.PANOProcess.Pointcloud.Reduction.PanoramaReducer _reducer = null;
        private FileLogger log;
        private Func<bool> _getRun;
        private CoordinateTransformation _converter = null;
        private CoordinateTransformation transformInputToOutput = null;
        private QuasiGeoid_BKG.BinaryHelper _undulator;
        private CoordinateTransformation _undulatorConverterTo4326;
        private readonly object _lckTransform = new object();


        /// <summary>
        /// Helper function for SkippingFirst, just to log removed ones
        /// </summary>
        private PictureMeta _firstRemoved = null;
        private PictureMeta _lastRemoved = null;
        private List<PictureMeta> _listNonExisting;

        /// <summary>
        /// The matching uses substrings: any folder containing the number and any file name ending
        /// with the picture number counts as a hit. When nothing is found, the debugger breaks and
        /// null is returned.
        /// </summary>
        private PictureMeta Find(int nr, int pic)
        {
            foreach (var pi in _listPanos)
            {
                var folder=Path.GetDirectoryName(pi.FileName);
                if (folder.Contains(nr.ToString()))
                {
                    var file=Path.GetFileNameWithoutExtension(pi.FileName);
                    if (file.EndsWith(pic.ToString()))
                        return pi;
                }
            }
            Debugger.Break();
            return null;
        }

        public static string GetVariantNameFromInputfile(string inputPath, string inputFile, string fallbackOnEmpty)
        {
            string variantName = null;
            if (File.Exists(inputPath))
            {
                //Special case for single files
                variantName = Path.GetFileName(Path.GetFileName(inputPath));
            }
            else
            {
                //the rest is filtered by the extension
                var BasePath = inputPath;
                // For a folder input the variant name is the file's folder relative to the input
                // base. For example, base "C:\in" and file "C:\in\r1\x.csv" give "\r1\x.csv", then
                // "\r1\", then "r1". A file directly in the base gives an empty name and falls
                // back to fallbackOnEmpty.
                variantName = inputFile.Replace(BasePath, "");//first cut basepath off
                variantName = variantName.Replace(Path.GetFileName(variantName), "").Trim('\\', '/');// than cut off file from relative path
            }

            if (string.IsNullOrEmpty(variantName))
                variantName = fallbackOnEmpty;

            return variantName;
        }


        public void Convert(string path, string strOutPath)
        {
            try
            {
                if (!Path.IsPathRooted(path))
                    throw new Exception(@"path must be rooted");
                TotalPanoramas = 0;
                VariantNames = new List<string>();
                List<string> AllFiles = new List<string>();
                string inputBasePath;
                if (CoreTools.IsFile(path))
                {
                    inputBasePath = Path.GetDirectoryName((new FileInfo(path)).FullName);
                    AllFiles.Add(path);
                }
                else
                {
                    inputBasePath = new DirectoryInfo(path).FullName;
                    GetFilesInDirectoryAndSubdirectorys(AllFiles, path, SearchFilesArray);
                }
                // A .prj file in the input folder predefines the input-to-output transformation,
                // which TransformCoordinate then reuses instead of building one from the SRIDs.
                var projFiles = Directory.GetFiles(inputBasePath, "*.prj");
                if (projFiles.Length > 0 && SRIDInput != SRIDOutput)
                {
                    transformInputToOutput = CoordinateTransformationService.GetTransformation(SRIDInput, SRIDOutput, projFiles[0]);
                    TemplateMessageBox.ShowDialog(null, "Found a projection file.\nIt is used to overwrite your input selection", projFiles[0], SystemIcons.Information, MessageBoxButtons.OK);
                }

                #region Setup: Converters
                // Exactly one undulation file must be found, first in the input folder and
                // otherwise next to the assembly.
                if (UseUndulation)
                {
                    _undulator = new QuasiGeoid_BKG.BinaryHelper(true, true);
                    var undulationFiles = Directory.GetFiles(inputBasePath, "undulation.*");
                    if (undulationFiles.Length == 0)
                    {
                        var assemblyDir = Path.GetDirectoryName(GetType().Assembly.Location);
                        undulationFiles = Directory.GetFiles(assemblyDir, "undulation.*");
                        if (undulationFiles.Length == 0)
                            throw new Exception("No undulation-Binary file (undulation.bin/undulation.cam) found under " + inputBasePath + " or near Panoconverter.dll");
                    }
                    if (undulationFiles.Length > 1)
                        throw new Exception("Too many undulation-Binary files(undulation.bin/undulation.cam) found under " + inputBasePath + " or near Panoconverter.dll");
                    _undulator.LoadBinaryFile(undulationFiles[0]);
                    // The interpolation step is set after loading the binary file.
                    _undulator.MultiInterpolationStep = 2;
                    if (SRIDInput != 4326) // Falls Eingabe anderes Format als GPS ist,
                        _undulatorConverterTo4326 = CoordinateTransformationService.GetTransformation(SRIDOutput, 4326);//diesen Transformer brauchen wir
                }
                #endregion
                #region Output dir
                string strShape = Path.Combine(strOutPath, global::AlvoZo.Shared.CCF3.CCF3Helper.ShapePath);
                if (!Directory.Exists(strShape))
                    Directory.CreateDirectory(strShape);
                // The trailing backslash makes GetDirectoryName return the path itself. For
                // example, "D:\out" yields "out" and gets "source" appended, while "D:\out\source"
                // is used as it is.
                var lastOutDir = Path.GetFileName(Path.GetDirectoryName(strOutPath + @"\"));
                if (lastOutDir != "source")
                    strOutPath = Path.Combine(strOutPath, "source");
                if (!Directory.Exists(strOutPath))
                    Directory.CreateDirectory(strOutPath);
                _strOutPath = strOutPath;
                // The log folder sits next to "source", not inside it.
                var logdir = Path.Combine(Path.GetDirectoryName(strOutPath), "PanoramaLog");
                if (!Directory.Exists(logdir))
                    Directory.CreateDirectory(logdir);
                var logFile = Path.Combine(logdir, "PANOProcess.log");
                log = new FileLogger(logFile);
                var removedLog = Path.Combine(logdir, removed_panoramas_log);
                var removedChains = Path.Combine(logdir, removed_panoramachains_log);
                var inputfilesLog = Path.Combine(inputBasePath, "Inputfiles.log");
                _reducer = new AlvoZo.PANOProcess.Pointcloud.Reduction.PanoramaReducer(removedLog, removedChains, inputfilesLog, OverlapThreshold, InputRegion, _getRun);
                var pMetaFilepath = Path.Combine(strOutPath, "PanoramaMetaData.bin");
                #endregion
                #region MetaData start

                //Es muss immer eine neue Panoramameta-Datei angelegt und mit etwaig vorhandenen Daten aus der alten Datei aufgefüllt werden.
                //Hier muss immer eine neue PanoramaMetaData-Datei gebaut werden, die Informationen aus einer schon Vorhandenen PanoramaMetaData-Datei
                //muss korrekt berücksichtigt werden.
                PanoramaMetaData metadataPano = new PanoramaMetaData();
                metadataPano.SRID = SRIDOutput;
                metadataPano.OriginalWidth = PanoramaImageWidth;
                metadataPano.TileSize = PanoramaTileSize;
                metadataPano.YawOffset = 0;
                metadataPano.PitchOffset = 0;
                metadataPano.RollOffset = 0;
                _listPanos = new List<PictureMeta>();
                PanoramaMetaData OldMetaData = null;
                int TotalOldPanoramas = 0;
                int LasttimeStamp = 0;
                if (File.Exists(pMetaFilepath))
                {
                    OldMetaData = new PanoramaMetaData();
                    OldMetaData.Load(pMetaFilepath);
                    // Files with a MagicNumber below 1.5 cannot be appended to.
                    if (OldMetaData.MagicNumber < 1.5)
                    {
                        throw new Exception("Appending Pictures to a CCF2 File is not possible.\rPlease select a new output directory.");
                    }
                    if (OldMetaData.OriginalWidth != metadataPano.OriginalWidth) throw new Exception("Old Meta Data has different Image size than new Data, that currently cannot get handled.");
                    if (OldMetaData.TileSize != metadataPano.TileSize) throw new Exception("Old Meta Data has different TileSize than new Data, that currently cannot get handled.");
                    if (OldMetaData.SRID != metadataPano.SRID) throw new Exception("Old Meta Data has different Sourrunding Reference System than new Data, that currently cannot get handled.");

                    VariantNames.AddRange(OldMetaData.VariantNames);
                    foreach(var p in OldMetaData._Pictures)
                    {
                        LasttimeStamp=Math.Max(LasttimeStamp, p.Timestamp);
                    }

                    TotalOldPanoramas = OldMetaData._Pictures.Length;
                    _listPanos.AddRange(OldMetaData._Pictures);
                    foreach(var p in _listPanos)
                    {
                        // Pictures taken from the old file are marked so that the reducer leaves
                        // them alone.
                        p.DoNotReduce=true;
                    }

                    TotalPanoramas = _listPanos.Count;
                    // New route numbers start after the variants already stored in the old file.
                    _iRouteNrOffset = OldMetaData.VariantNames.Length;
                }

                List<PictureMeta> OldList = new List<PictureMeta>(_listPanos);
                #endregion
                // Natural sort order fixes the read order, and so the route numbering and picture
                // order.
                AllFiles.Sort(new NaturalComparer());
                float cameraHeightAboveGround = 0;
                int remId = 0;
                foreach (var f in AllFiles)
                {
                    var lower_filename = Path.GetFileName(f).ToLower();
                    if (lower_filename == "Inputfiles.log")
                        continue;
                    // These file names switch the input type to Mmo. The switch stays in effect
                    // for all files that follow.
                    if (lower_filename == "inputfiles.log" || lower_filename == "invalidforsnapshotconstruction.log")
                        InputFileType = InputFileTypeEnum.Imageposition_from_Mmo;
                    _currentVariant = GetVariantNameFromInputfile(inputBasePath, f, "");

                    IPanoramaInputSource currentInputsource;
                    switch (InputFileType)
                    {
                        case InputFileTypeEnum.AppliedStreetview:
                            {
                                currentInputsource = new AppliedStreetviewInputSource();
                                break;
                            }
                        case InputFileTypeEnum.CSV_from_TopScan:
                            {
                                currentInputsource = new TopScanCsvInputsource();
                                break;
                            }
                        case InputFileTypeEnum.Index_from_TopScan:
                            {
                                currentInputsource = new TopscanIndexInputsource();
                                break;
                            }
                        case InputFileTypeEnum.CSV3DIS:
                            {
                                currentInputsource = new ThreeDisCsvInputSource();
                                break;
                            }
                        case InputFileTypeEnum.Imageposition_from_Mmo:
                            {
                                // remId counts only the Mmo and GeoClean sources created during
                                // this run.
                                currentInputsource = new MmoInputsource(this, remId++);
                                break;
                            }
                        case InputFileTypeEnum.Imageposition_from_GeoClean:
                            {
                                currentInputsource = new GeoCleanInputsource(this, remId++);
                                break;
                            }
                        case InputFileTypeEnum.Cyclomedia:
                            {
                                currentInputsource = new CyclomediaInputsource();
                                break;
                            }
                        case InputFileTypeEnum.Berlin:
                            {
                                currentInputsource = new PosExportInputSource();
                                break;
                            }
                        case InputFileTypeEnum.POS:
                            {
                                currentInputsource = new PosInputSource();
                                break;
                            }
                        case InputFileTypeEnum.PKT:
                            {
                                currentInputsource = new PKTInputSource();
                                break;
                            }
                        case InputFileTypeEnum.Panolife:
                            {
                                currentInputsource = new PanolifeInputsource();
                                break;
                            }
                        case InputFileTypeEnum.iQsceneModelExtract:
                            {
                                currentInputsource = new iQsceneInputsource();
                                break;
                            }
                        case InputFileTypeEnum.TrueView:
                            {
                                // TrueView continues from the latest timestamp of the appended old
                                // data, or from 0 when there is none.
                                currentInputsource = new TrueViewInputsource(LasttimeStamp);
                                break;
                            }
                        case InputFileTypeEnum.CSV_from_Gentium:
                            {
                                currentInputsource = new GentiumCsvInputsource();
                                break;
                            }
                        case InputFileTypeEnum.TxtFromTrimble:
                            {
                                currentInputsource = new TrimbleInputsource();
                                break;
                            }

                        default:
                            {
                                if (Debugger.IsAttached)
                                    Debugger.Break();
                                throw new NotImplementedException(InputFileType.ToString());
                            }
                    }
                    _curInput = currentInputsource;
                    cameraHeightAboveGround = currentInputsource.GetCameraHeightAboveGround();
                    // First get basepath, add relative path to filename
                    _pathFile = Path.GetDirectoryName(f);
                    _filename = Path.GetFileName(f);
                    // The relative folder has no leading backslash and ends with one, or is empty.
                    // For example, base "C:\in" and folder "C:\in\a\b" give "a\b\".
                    _pathFileRelative = _pathFile.Replace(inputBasePath, "");
                    if (!string.IsNullOrEmpty(_pathFileRelative))
                    {
                        while (_pathFileRelative.StartsWith(@"\"))
                            _pathFileRelative = _pathFileRelative.Remove(0, 1);
                        if (!_pathFileRelative.EndsWith(@"\"))
                            _pathFileRelative += @"\";
                    }
                    // SkipFirst counting restarts for every file.
                    _iCurrentPictureInFile = 0;
                    currentInputsource.Read(f, AddPicture);

                    if (_listNonExisting != null && _reducer != null)
                    {
                        _reducer.LogRemovedPanoChain(_listNonExisting[0], _listNonExisting[_listNonExisting.Count - 1]);
                        _listNonExisting = null;
                    }
                    // Cut the pictures at the end
                    if (SkipLast != 0)
                    {
                        if (_reducer != null)
                        {
                            _reducer.LogRemovedPanoChain(_listPanos[_listPanos.Count - SkipLast], _listPanos[_listPanos.Count - 1]);
                            for (var i = _listPanos.Count - SkipLast; i < _listPanos.Count; i++)
                                _reducer.LogRemovedPano(_listPanos[i]);
                        }
                        _listPanos.RemoveRange(_listPanos.Count - SkipLast, SkipLast);
                        TotalPanoramas -= SkipLast;
                    }
                    // SkipFirst tracking starts fresh for each input file.
                    _firstRemoved = _lastRemoved = null;
                }
                // The very last picture read closes its route. Route changes between pictures are
                // marked in AddPicture.
                if (_lastPic != null)
                    _lastPic.IsLastInRoute = true;
                if (_lastAddedPic != null)
                {
                    // Passing null closes the neighbourhood chain of the last picture that was
                    // added.
                    _lastAddedPic.MaintainNeighbourHood(null);
                }

                if (_listPanos.Count == 0)
                    return;
                // After Reading the input files, we should test, that every File is referes at least once. otherwise the resulting file/rec_vertices links dont hold
                var Files=new Dictionary<string, PictureMeta>(_listPanos.Count);
                var index = 0;
                foreach(var pic in _listPanos)
                {
                    if(Files.ContainsKey(pic.FileName))
                        throw new Exception("There should not be the same File references for different Variants " + pic.FileName);

                    Files.Add(pic.FileName,pic);

                    //while we are iterating the whole system, refresh the Index values. In the Fileconvert, there was possiblyy choice to refix the input files, 
                    //so that the index may differ from the index in the denormalisation, which was then relative to the input at that time. 
                    //This Method is taken, to correct the indexes after reading, to make sure, all indexes are in the range 0..Total,Panoramas-1
                    pic.SetNewIndex(index++);
                }

                // Appending checks whether new routes repeat timestamps of old pictures. Both
                // sides are compared at whole-second precision.
                if (OldList.Count > 0)
                {
                    List<PictureMeta> addedList = new List<PictureMeta>();
                    PictureMeta[] ar = _listPanos.ToArray();
                    for (int i = OldList.Count; i < _listPanos.Count; i++)
                    {
                        addedList.Add(ar[i]);
                    }

                    Dictionary<DateTime, List<PictureMeta>> dictOldDateNew = new Dictionary<DateTime, List<PictureMeta>>();
                    foreach (var p in OldList)
                    {
                        List<PictureMeta> l;
                        DateTime oldd = new DateTime(p.Date.Year, p.Date.Month, p.Date.Day, p.Date.Hour, p.Date.Minute, p.Date.Second);
                        if (!dictOldDateNew.TryGetValue(oldd, out l))
                            dictOldDateNew.Add(oldd, l = new List<PictureMeta>());
                        l.Add(p);
                    }


                    Dictionary<int, List<PictureMeta>> chains = new Dictionary<int, List<PictureMeta>>();
                    foreach (var p in addedList)
                    {
                        List<PictureMeta> l;
                        if (!chains.TryGetValue(p.RouteNr, out l))
                            chains.Add(p.RouteNr, l = new List<PictureMeta>());
                        l.Add(p);
                    }

                    StringBuilder sb1 = new StringBuilder();

                    foreach (KeyValuePair<int, List<PictureMeta>> kvp in chains)
                    {
                        List<PictureMeta> routeList = kvp.Value;


                        Dictionary<int, List<PictureMeta>> dictNewOldRouteNr = new Dictionary<int, List<PictureMeta>>();

                        foreach (var p in routeList)
                        {
                            DateTime d = new DateTime(p.Date.Year, p.Date.Month, p.Date.Day, p.Date.Hour, p.Date.Minute, p.Date.Second);

                            List<PictureMeta> lo;
                            if (!dictOldDateNew.TryGetValue(d, out lo))
                                continue;
                            // Only the first old picture for each timestamp decides which old
                            // route is counted.
                            PictureMeta oldp = lo[0];
                            List<PictureMeta> lnew;
                            if (!dictNewOldRouteNr.TryGetValue(oldp.RouteNr, out lnew))
                            {
                                dictNewOldRouteNr.Add(oldp.RouteNr, lnew = new List<PictureMeta>());
                            }
                            lnew.Add(oldp);
                        }

                        // An old route is reported when it matches more than half of a new route.
                        // The threshold is truncated: a new route of 5 pictures gives (int)2.5 =
                        // 2, so 3 matches are needed.
                        foreach (KeyValuePair<int, List<PictureMeta>> kvp2 in dictNewOldRouteNr)
                        {
                            PictureMeta p = kvp2.Value[0];
                            if (kvp2.Value.Count > (int)(0.5 * routeList.Count))
                            {
                                // The reported text is the folder part of the file name up to its
                                // last '/' or '\'. It is empty when there is no separator.
                                var Index = p.FileName.LastIndexOf(@"/");
                                Index = Math.Max(Index, p.FileName.LastIndexOf(@"\"));
                                string outputStr = "";
                                if (Index!=-1)
                                    outputStr = p.FileName.Substring(0, Index);
                                sb1.AppendLine(outputStr);
                            }
                        }

                    }

                    if (sb1.Length > 0)
                    {
                        // Any answer other than OK aborts the whole conversion by exception.
                        var result = TemplateMessageBox.ShowDialog(null, @"Possible modified panoramas", "Based upon a List of routeNumbers, it turns out,\rthat some other pictures from another route contains the same timestamps.\rPlease be sure that you selected the right routes or remove these conflicting ones left\r" + Environment.NewLine + Environment.NewLine + sb1 + Environment.NewLine + "\rClick OK to continue and overwrite theses remaining panoramas", System.Drawing.SystemIcons.Asterisk, MessageBoxButtons.OKCancel, null, new string[] { "Added OK", "exit" });
                        if (result != System.Windows.Forms.DialogResult.OK)
                        {
                            throw new Exception("Adding Panoramas Cancelled");
                        }
                    }

                }

                // If older meta data was found and merged, this number is bigger than the addedPanos we dispplay in the Log
                metadataPano._PictureCount = (uint)_listPanos.Count;
                metadataPano._Pictures = _listPanos.ToArray();
                // The sphere type comes from the input source of the last file read.
                metadataPano._SphereType = _curInput.GetSphereType();
                metadataPano.CameraHeightAboveGround = cameraHeightAboveGround;
                #region Check Meta Data
                // Appended data must match the existing file in sphere type and camera height.
                // Image width, tile size and SRID were already checked on load.
                if (OldMetaData != null)
                {
                    if (OldMetaData._SphereType != metadataPano._SphereType) throw new Exception("You are trying to add images to an existing ccf file. But with a different spherical map type, which is not allowed.");
                    if (OldMetaData.CameraHeightAboveGround != metadataPano.CameraHeightAboveGround) throw new Exception("You are trying to add images to an existing ccf file. But with a different HMC value, which is not allowed.");

                }
                #endregion

                #region Height Corrector
                string tempTrajectory = string.Empty;
                // If a "height_correction" trajectory file exists under the input path, it is
                // applied later by the corrector. Otherwise the equalizer adjusts heights here,
                // before doubles are removed.
                if (PerformHeightCorrection)
                {
                    tempTrajectory = Path.Combine(path, height_correction);
                    if (!File.Exists(tempTrajectory))
                    {
                        var logfile = Path.Combine(strOutPath, height_correction_log);
                        PanoramaHeightEqualizerAndLogger hEqualizer = new PanoramaHeightEqualizerAndLogger(logfile);
                        hEqualizer.CorrectAndLogHeights(metadataPano);
                    }
                }
                #endregion

                #region Double entries
                // Pictures from the old metadata are kept out of the reduction. Only new pictures
                // are reduced, then merged back with the old ones, sorted by date and renumbered
                // from 0.
                if (RemoveDoubles)
                {
                    PictureMeta[] pictures = metadataPano._Pictures;
                    // Create temporary dict for new ccf
                    if (OldMetaData != null)
                    {
                        // make temporary dict to see if old and new entries refer to same pano
                        var dictOldPic = new Dictionary<PictureMeta, PictureMeta>(OldMetaData._Pictures.Length);
                        foreach (var p in OldMetaData._Pictures)
                        {
                            dictOldPic.Add(p, p);
                        }
                        // Remove entries from new that correspond to old pictures;
                        var onlyNew = new List<PictureMeta>();
                        foreach (var p in pictures)
                        {
                            if (!dictOldPic.ContainsKey(p))
                                onlyNew.Add(p);
                        }
                        pictures = onlyNew.ToArray();
                    }
                    // Remove duplicate filenames from old and new pictures 
                    var reducedPictures = _reducer.Reduce(pictures);
                    if (OldMetaData != null)
                    {
                        // Add old pictures and new again
                        List<PictureMeta> fullList = new List<PictureMeta>(OldMetaData._Pictures.Length + reducedPictures.Length);
                        fullList.AddRange(OldMetaData._Pictures);
                        fullList.AddRange(reducedPictures);
                        // sort by date
                        fullList.Sort(new SortByDateComparer());
                        // save again
                        reducedPictures = fullList.ToArray();
                        // update our Index
                        var idx = 0;
                        foreach (var oldPano in reducedPictures)
                        {
                            oldPano.SetNewIndex(idx++);
                        }

                    }
                    // save final meta data
                    metadataPano._Pictures = reducedPictures;
                    metadataPano._PictureCount = (uint)metadataPano._Pictures.Length;
                }
                #endregion
                #region Height Corrector
                // The corrector runs after double removal, so it only sees the pictures that
                // remain.
                if (PerformHeightCorrection && !string.IsNullOrEmpty(tempTrajectory))
                {
                    if (File.Exists(tempTrajectory))
                    {
                        if (OldMetaData != null)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                        var logfile = Path.Combine(strOutPath, height_correction_log);
                        PanoramaHeightCorrectorAndLogger hCorrector = new PanoramaHeightCorrectorAndLogger(tempTrajectory, logfile);
                        hCorrector.CorrectAndLogHeights(metadataPano);

                    }
                }
                #endregion

                #region Complete Rows, TrajectoryLength, SaveMeta
                var shape = Path.Combine(strShape, "full_trajectory.shp");
                // The trajectory length is measured on the full set before the final reduction for
                // shapes further down.
                metadataPano.TrajectoryLength = System.Convert.ToSingle(PanoramaMetaData.SavePanoramaTrajectoryAsShape(metadataPano, shape));
                metadataPano.VariantNames = VariantNames.ToArray();
                metadataPano.ConnectNeighbours();
                // An existing metadata file is moved aside under its last variant index, with
                // "(n)" added until the name is free. Failures are ignored, and Save then
                // overwrites the file.
                if (File.Exists(pMetaFilepath))
                {
                    // Keep a backup of the previous meta data file
                    try
                    {
                        var newMetaPano = new PanoramaMetaData();
                        newMetaPano.Load(pMetaFilepath);
                        var VariantName = newMetaPano.VariantNames.Length - 1;
                        var dir = Path.GetDirectoryName(pMetaFilepath);
                        var pMetaOldFilepath = Path.Combine(dir, "PanoramaMetaData"+"_"+VariantName+".bin");
                        int tries = 1;
                        while (File.Exists(pMetaOldFilepath))
                            pMetaOldFilepath = Path.Combine(dir, "PanoramaMetaData" + "_" + VariantName + "(" + tries++ + ").bin");
                        File.Move(pMetaFilepath, pMetaOldFilepath);
                    }
                    catch (Exception)
                    {
                    }
                }
                metadataPano.Save(pMetaFilepath, _fPanoramaMetaDataSaveVersion);
                // TotalPanoramasNew is the final count minus the pictures that came from the old
                // file.
                TotalPanoramas = (int)metadataPano._PictureCount;
                TotalPanoramasNew = TotalPanoramas - TotalOldPanoramas;

                #endregion

                #region Image Info.pts
                // Image_Info.pts is written next to the "source" folder and recreated empty on
                // every run.
                var parent = (new DirectoryInfo(strOutPath)).Parent.FullName;
                var XMLpath = Path.Combine(parent, "Image_Info.pts");

                var hasIntrinsic = File.Exists(Path.Combine(parent, "cameraData", "camData1.xml"));
                if (File.Exists(XMLpath))
                    File.Delete(XMLpath);
                File.Create(XMLpath).Dispose();
                // Create an input String
                StringBuilder sbin = new StringBuilder(XMLpath);

                int rd = 1;
                int format = 1;
                int usefilesdb = UseFilesDB ? 1 : 0;
                int usepix4d = 1;
                int usebundleadjust = 1;
                int usedronecoordinates = 1;

                StringBuilder sboutinfo = new StringBuilder();
                StringBuilder sberror = new StringBuilder();
                int noutinfo = 0;
                int nerror = 0;


                StringBuilder errorposinfo = new StringBuilder();
                double UTMXinfo = metadataPano._Pictures[0].PositionX;
                double UTMYinfo = metadataPano._Pictures[0].PositionY;
                // The reference position is the first picture's position, raised by 5 in height.
                double UTMZinfo = metadataPano._Pictures[0].PositionZ + 5;
                double scaleinfo = 1.0;
                double rinfo = 0;
                double qinfo = 0;

                int dret = Misc.SaveCcf(sbin, hasIntrinsic ? 1 : 0, rd, 0, format, usefilesdb, usedronecoordinates, usepix4d, usebundleadjust, sboutinfo, sberror, noutinfo,
                    nerror, errorposinfo, UTMXinfo, UTMYinfo, UTMZinfo, scaleinfo, rinfo, qinfo);
                // A non-zero result from SaveCcf aborts the run with the library's last error
                // message.
                if (dret != 0)
                {
                    var lastError = Misc.GetLastErrorMessage();
                    throw new Exception(lastError);
                }

                #endregion
                #region shp
                shape = Path.Combine(strShape, "actual_pano_positions.shp");
                PanoramaMetaData.SavePanoramaPositionsAsShape(metadataPano, shape, inputBasePath);
                // Without RemoveDoubles the metadata has already been saved unreduced. The
                // reduction here only feeds the reduced shapefiles, and its logs go to the temp
                // folder so the run logs are not overwritten.
                if (!RemoveDoubles) // otherwise it was done already
                {
                    _reducer.Dispose();
                    //Since we are almost done, set up logging to the temp path
                    var temppath = Path.GetTempPath();
                    removedLog = Path.Combine(temppath, removed_panoramas_log);
                    removedChains = Path.Combine(temppath, removed_panoramachains_log);
                    _reducer = new AlvoZo.PANOProcess.Pointcloud.Reduction.PanoramaReducer(removedLog, removedChains, inputfilesLog, OverlapThreshold, InputRegion, _getRun);
                    metadataPano._Pictures = _reducer.Reduce(metadataPano._Pictures);
                    metadataPano._PictureCount = (uint)metadataPano._Pictures.Length;
                }

                shape = Path.Combine(strShape, "reduced_pano_positions.shp");
                PanoramaMetaData.SavePanoramaPositionsAsShape(metadataPano, shape);
                shape = Path.Combine(strShape, "reduced_trajectory.shp");
                PanoramaMetaData.SavePanoramaTrajectoryAsShape(metadataPano, shape);
                #endregion
            }
            catch (TaskAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (log != null)
                    log.WriteException(ex);
                throw;
            }
            finally
            {
                // always check if we did a ccf meta data file
                if (_undulator != null)
                    _undulator.Dispose();

                if (_reducer != null)
                _reducer.Dispose();
                if (log != null)
                    log.Dispose();
            }
        }

        private bool TransformCoordinate(ref double dX, ref double dY)
        {
            
            // Double-checked locking builds the transformation only once, even when called from
            // several threads.
            if (SRIDInput != SRIDOutput)
            {
                if (transformInputToOutput == null)
                {
                    lock (_lckTransform)
                    {
                        if (transformInputToOutput == null)
                        {
                            transformInputToOutput = CoordinateTransformationService.GetTransformation(SRIDInput, SRIDOutput);
                        }
                    }
                }
                IPoint newp = transformInputToOutput.Transform(dX, dY);
                dX = newp.X;
                dY = newp.Y;
                return true;
            }
            // no changes needed.
            else return true;
        }


        private PictureMeta _lastAddedPic = null;
        private PictureMeta _lastPic = null;
        private void AddPicture(PictureMeta picInput)
        {
            try
            {
                // on this stage we dont have any relative paths anymore
                var filename = Path.Combine(_pathFile, picInput.FileName);


                picInput.FileName = _pathFileRelative + picInput.FileName;
                //we thought, we want to store the route somewhere, so the user can style its route differently.
                //this is convenient for data like Gentium, PKT, PosData, true-view, TopData, etc. Routes are a further Step

                picInput.RouteNr = _iRouteNrOffset + _curInput.GetRouteNumber(_lastPic, picInput);
                // The stored file name is prefixed with the route number, for example
                // "3/a\b\img.jpg". The backslashes are turned into '/' further down.
                picInput.FileName = picInput.RouteNr + @"/" + picInput.FileName;
                var variantName = _currentVariant + picInput.VariantName;
                // Route numbers must grow without gaps. A route equal to the current variant count
                // opens a new variant, a lower one reuses an existing one, and anything beyond the
                // count or negative aborts. _iRouteNrOffset makes new routes continue after the
                // variants of an appended metadata file.
                if (picInput.RouteNr == VariantNames.Count)
                    VariantNames.Add(variantName);
                else if (picInput.RouteNr > VariantNames.Count || picInput.RouteNr < 0)
                    throw new Exception("Seems to be a State, where no Route Nr is assigned properly");

                picInput.VariantName=variantName;


                // A zero in either coordinate counts as a failed read. The route number and
                // variant name were already assigned above, so a skipped picture can still have
                // registered a new variant.
                if (picInput.PositionX == 0 || picInput.PositionY == 0)
                {
                    log.WriteLine(@"Skipping Panorama since reading of position failed: " + picInput.FileName);

                    return;
                }

                Vector3d CoordinateInOutputspace = Vector3d.Zero;
                if (SRIDInput != SRIDOutput)
                {
                    double transX = picInput.PositionX;
                    double transY = picInput.PositionY;
                    TransformCoordinate(ref transX, ref transY);
                    CoordinateInOutputspace = new Vector3d(transX, transY, picInput.PositionZ);
                }
                else
                    CoordinateInOutputspace = new Vector3d(picInput.PositionX, picInput.PositionY, picInput.PositionZ);

                #region undulations
                if (_undulator != null)
                {
                    double x_UndulationInDegrees;
                    double y_UndulationInDegrees;
                    // The undulation lookup needs geographic coordinates. Non-4326 input is
                    // already in output space at this point, so the converter goes from SRIDOutput
                    // to 4326. The transformed X (longitude) goes into y_ and Y (latitude) into
                    // x_. For 4326 input the raw input position is used in the same crossed order.
                    if (SRIDInput != 4326)
                    {
                        IPoint undulationIn4326 = _undulatorConverterTo4326.Transform(CoordinateInOutputspace.X, CoordinateInOutputspace.Y);
                        y_UndulationInDegrees = undulationIn4326.X;
                        x_UndulationInDegrees = undulationIn4326.Y;
                    }
                    else
                    {
                        y_UndulationInDegrees = picInput.PositionX;
                        x_UndulationInDegrees = picInput.PositionY;
                    }
                    var undulation = 0d;
                    try
                    {
                        undulation = _undulator.GetUndulationMultiQuadratisch(x_UndulationInDegrees, y_UndulationInDegrees);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // The undulation is subtracted from the height. For example, Z 150.0 with an
                    // undulation of 47.5 gives 102.5, before HeightOffset is added.
                    CoordinateInOutputspace.Z -= undulation;
                }
                #endregion
                picInput.PositionX = CoordinateInOutputspace.X + EastOffset;
                picInput.PositionY = CoordinateInOutputspace.Y + NorthOffset;
                picInput.PositionZ = CoordinateInOutputspace.Z + HeightOffset;

                if (_lastPic == null)
                    picInput.IsFirstInRoute = true;
                else
                {
                    if (_lastPic.RouteNr != picInput.RouteNr)
                    {
                        _lastPic.IsLastInRoute = true;
                        picInput.IsFirstInRoute = true;
                    }
                }
                _lastPic = picInput;
                if (_firstRemoved == null)
                    _firstRemoved = picInput;
                // This is a 1 image lag when the first pictures should be removed but that shouldn't bother that much
                if (SkipFirst != 0 && _iCurrentPictureInFile == SkipFirst)
                    _reducer.LogRemovedPanoChain(_firstRemoved, _lastRemoved);
                _lastRemoved = picInput;
                // The count is compared before it is incremented, so pictures 0 to SkipFirst-1 of
                // each file are dropped. With SkipFirst = 2, pictures 0 and 1 are logged as
                // removed and picture 2 is kept.
                if (_iCurrentPictureInFile++ < SkipFirst)
                {
                    _reducer.LogRemovedPano(picInput);
                    return;
                }

                PictureMeta p = picInput;
                p.FileName = picInput.FileName.Replace('\\', '/');
                p.Date = picInput.Date;

                // Search variants if this panorama is already present
                if (_reducer.CheckFilter(Path.Combine(_pathFileRelative, _filename), p))
                {
                    _reducer.LogRemovedPano(p);
                    return; // no duplicates, please
                }

                // Missing image files are gathered into one chain instead of being logged one by
                // one. Clearing _lastAddedPic stops neighbourhood links from spanning the gap.
                if (SkipNonExistingFiles)
                {
                    if (!File.Exists(filename))
                    {
                        if (_listNonExisting == null)
                            _listNonExisting = new List<PictureMeta>();
                        _listNonExisting.Add(p);
                        _lastAddedPic = null;
                        return;
                    }
                }
                // A pending chain of missing files is logged once the next existing picture
                // arrives. A chain still open at the end of a file is logged after Read returns.
                if (_listNonExisting != null)
                {
                    _reducer.LogRemovedPanoChain(_listNonExisting[0], _listNonExisting[_listNonExisting.Count - 1]);
                    _listNonExisting = null;
                }
                p.Yaw = picInput.Yaw;
                p.Pitch= picInput.Pitch;
                p.Roll = picInput.Roll;
                p.Yaw2 = picInput.Yaw2;
                if (_curInput.FlipYaw)
                    p.Yaw = -p.Yaw;
                if (_curInput.FlipPitch)
                    p.Pitch = -p.Pitch;
                if (_curInput.FlipRoll)
                    p.Roll = -p.Roll;
                // The offsets are in degrees and become radians here. They are added after the
                // flips, so an offset is never negated by FlipYaw/FlipPitch/FlipRoll.
                p.Yaw += MathHelper.DegreesToRadians((float)_curInput.YawOffset_degree);
                p.Pitch += MathHelper.DegreesToRadians((float)_curInput.PitchOffset_degree);
                p.Roll+= MathHelper.DegreesToRadians((float)_curInput.RollOffset_degree);
                
                // A non-zero Yaw2 negates the yaw and swaps pitch and roll. This runs after the
                // flips and degree offsets above, so those offsets land on the swapped axes.
                if (p.Yaw2 != 0)
                {
                    p.Yaw = -p.Yaw;
                    float tmp = p.Roll;
                    p.Roll = p.Pitch;
                    p.Pitch = tmp;
                }
                if (_lastAddedPic != null)
                    _lastAddedPic.MaintainNeighbourHood(p);
                _lastAddedPic = p;
                _listPanos.Add(p);
                ++TotalPanoramas;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw;
            }
        }
        private static string GetCleanValue(string[] values, int idx)
        {
            return values[idx].Replace("\"", "");
        }

        /// <summary>
        /// Files are collected recursively. searchStrings are suffix patterns, and overlapping
        /// suffixes can add the same file twice.
        /// </summary>
        private void GetFilesInDirectoryAndSubdirectorys(List<string> list, string path, string[] searchStrings)
        {
            string[] directories;
            if (searchStrings != null)
            {
                foreach (var s in searchStrings)
                {
                    list.AddRange(Directory.GetFiles(path, "*" + s));
                }
            }
            else
                list.AddRange(Directory.GetFiles(path));
            directories = Directory.GetDirectories(path);
            foreach (var dir in directories)
            {
                GetFilesInDirectoryAndSubdirectorys(list, dir, searchStrings);
            }
        }

        /// <summary>
        /// Releases the reducer so that a later Convert call starts without it.
        /// </summary>
        public void Clear()
        {
            if (_reducer != null)
                _reducer.Dispose();
            _reducer = null;
        }

        public void SetSaveVersion(float fSaveVersion)
        {
            _fPanoramaMetaDataSaveVersion = fSaveVersion;
        }

        public void SetRunCallback(Func<bool> getRun)
        {
            _getRun = getRun;
        }
    }
}
