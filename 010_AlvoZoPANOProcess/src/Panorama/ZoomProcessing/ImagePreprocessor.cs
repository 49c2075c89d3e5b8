/*
 * Converts a panorama's source pictures into deep-zoom tile sets, and writes a scaled JPEG preview
 * for each picture, while counting converted, pre-existing, missing and failed pictures. Start
 * first tiles the first picture on its own to learn how many images the tiler writes per picture.
 * It then scans every picture to decide which still need work, and processes the rest route by
 * route on one or more threads. Those threads share one locked queue and record missing or failing
 * files per directory. Cancellation is polled through the supplied run callback, and an optional
 * log receives a final summary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Media;
using AlvoZo.Shared.Classes;
using AlvoZo.Shared.Panorama.Processing;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using System.Linq;
using log4net;
using Shared.Formats.Utils;
using System.Windows.Media.Imaging;
using Shared.Core.Interfaces;

namespace AlvoZo.PANOProcess.Panorama.ZoomProcessing
{
    /// <summary>
    /// Counters are reset at the start of each Start call and are updated by worker threads under
    /// lock(this), so read them as progress during a run.
    /// </summary>
    public class ImagePreprocessor : IDisposable
    {
        /// <summary>
        /// Counts pictures that Work finished without an exception, whether tiled or skipped as
        /// already done; pictures with a missing input file are not counted.
        /// </summary>
        public int ImagesExisting { get; private set; }

        /// <summary>
        /// Set only during the pre-scan in Start, when a route segment already holds the preview or
        /// ProcessThisImage reports the outputs complete.
        /// </summary>
        public int ImagesAlreadyExistedBefore { get; private set; }
        /// <summary>
        /// Incremented once per picture whose processing threw inside Work.
        /// </summary>
        public int FailedConversionImages { get; private set; }

        /// <summary>
        /// Set only during the pre-scan, for pictures whose input file does not exist under the
        /// input root.
        /// </summary>
        public int FailedMissingInputImages { get; private set; }

        /// <summary>
        /// Non-null only while Start's route phase runs; the finally block in Start clears it.
        /// </summary>
        public ITimeRemainingInfo TimeRemainingInfo { get { return _timeRemainingInfo; } }

        /// <summary>
        /// OnImageLoaded scales every preview to exactly this width, e.g. an 8192-pixel-wide image
        /// gets scale 0.25.
        /// </summary>
        public const int PreviewImageWidth = 2048;
        /// <summary>
        /// Converted to int when assigned to JpegBitmapEncoder.QualityLevel.
        /// </summary>
        public const float PreviewJPGQuality = 85;

        /// <summary>
        /// Includes the first picture, which is tiled before the time estimate exists, so the
        /// estimate is built with TotalRecords - 1.
        /// </summary>
        public int TotalRecords
        {
            get { return _meta._Pictures.Length; }
        }
        
        /// <summary>
        /// Evaluated on every loop pass in Work and before each worker is queued, so cancellation
        /// takes effect between pictures, not during one.
        /// </summary>
        protected bool Run { get { return _getRun(); } }

        private readonly PanoramaMetaData _meta;
        private readonly string _strPathInput;
        private readonly string _strPathOutput;
        private readonly bool _bImageCorrection;
        private readonly Func<bool> _getRun;


        private TaggedQueue<PictureMeta> _queuePictures;
        private TimeRemainingInfoTotal _timeRemainingInfo;
        private int _iImagesWritten;
        private Dictionary<string, bool> _dicProcessThisImage;
        private Dictionary<string, Dictionary<string, string>> _dicDirectoryGetFilesOutput;
        private readonly ISegmentedFileStorage _panoramaDataProvider;
        private readonly Dictionary<string, HashSet<string>> _setFailedDirectorys;
        private FileLogger _log;

        
        public ImagePreprocessor(PanoramaMetaData meta, string strPathInput, string strPathOutput, bool bImageCorrection, ISegmentedFileStorage panoramaDataProvider, Func<bool> getRun)
        {

            _meta = meta;
            // Stored as full paths because output paths are later made relative by removing this
            // exact string with Replace.
            _strPathInput = new DirectoryInfo(strPathInput).FullName;
            _strPathOutput = new DirectoryInfo(strPathOutput).FullName;
            _bImageCorrection = bImageCorrection;
            _panoramaDataProvider = panoramaDataProvider;
            _getRun = getRun;
            _setFailedDirectorys = new Dictionary<string, HashSet<string>>();
        }

        /// <summary>
        /// A fresh tiler is made for every Work call, so each worker thread uses its own instance;
        /// when image correction is off, -1 is passed instead of the original width.
        /// </summary>
        private DeepZoomTiler GetTiler()
        {
            DeepZoomTiler tiler = new DeepZoomTiler()
            {
                ScaleImageToWidth = _bImageCorrection ? _meta.OriginalWidth : -1,
                MinLevel = -1, // -1 for using min possible level in source
                NamingPattern = "%%INDEX%%.jpg",       // jpg for max perf
                bLevelCountDirection = true,         // bigger resolution goes into %index% directory,
                BreakIfReachedMaxTileSize = false,   // preview tile of alti tiff very large and exceedes 2048
                quality =0.9f,
                tileOverlap = 0,
            };
            return tiler;
        }

        /// <summary>
        /// Takes pictures from the shared queue until it is empty or Run turns false. Exceptions
        /// from one picture are counted, logged and passed to onError, and the loop then goes on.
        /// </summary>
        private void Work(  DeepZoomTiler tiler, Action<PictureMeta, Exception> onError)
        {
            try
            {
                
                string strCurrentImage = null;
                int iSkipped = 0;
                while (Run)
                {
                    PictureMeta meta = null;
                    try
                    {
                        // The queue is shared by all workers; an empty queue ends this worker,
                        // which is how a multi-threaded group finishes.
                        lock (_queuePictures)
                        {
                            if (_queuePictures.Count == 0)
                                return;

                            meta = _queuePictures.Dequeue();
                        }

                        strCurrentImage = meta.FileName;
                        var strFileName = strCurrentImage;
                        // With variants, FileName begins with the route number, e.g. RouteNr 3 and
                        // "3\\a\\b.tif" give "a\\b.tif" relative to the input root.
                        if (_meta.VariantNames.Length > 0)
                            strFileName = strFileName.Substring(meta.RouteNr.ToString().Length).TrimStart('\\', '/');
                        // A missing input is recorded under its directory and skipped without
                        // touching the counters or the time estimate.
                        if (!File.Exists(Path.Combine(_strPathInput, strFileName)))
                        {
                            var path = Path.Combine(_strPathInput, strFileName);
                            var dir = Path.GetDirectoryName(path);
                            lock (_setFailedDirectorys)
                            {
                                HashSet<string> set;
                                if (!_setFailedDirectorys.TryGetValue(dir, out set))
                                    _setFailedDirectorys[dir] = set = new HashSet<string>();
                                set.Add(path);
                            }
                            continue;
                        }
                        // The output folder is the output root plus FileName's directory plus the
                        // base name, e.g. "3\\a\\b.tif" gives out\\3\\a\\b and the preview path
                        // out\\3\\a\\b\\b.tif.
                        string strFileBaseName = Path.GetFileNameWithoutExtension(strCurrentImage);
                        string strOutputDirectory = null;
                        string strOutRouteSubDir = _strPathOutput;
                        if (!String.IsNullOrEmpty(Path.GetDirectoryName(strCurrentImage)))
                        {
                            strOutputDirectory = Path.GetDirectoryName(strCurrentImage);
                            strOutputDirectory = strOutputDirectory.Replace(_strPathOutput, "").TrimStart('\\');
                            strOutRouteSubDir = Path.Combine(_strPathOutput, strOutputDirectory);

                        }
                        strOutRouteSubDir = Path.Combine(strOutRouteSubDir, strFileBaseName);

                        strCurrentImage = Path.Combine(_strPathInput, strFileName);

                        var pathPreview = Path.Combine(strOutRouteSubDir, Path.GetFileName(strCurrentImage));

                        // During the first-picture pass the dictionary is null, so that picture is
                        // always tiled; afterwards the pre-scan has stored a decision for every
                        // preview path.
                        if (_dicProcessThisImage == null || _dicProcessThisImage[pathPreview])
                        {
                            // Tiles into the route's segment, and the callback writes the preview
                            // once the tiler has loaded the image.
                            int iImagesWritten = tiler.processImageFile(strCurrentImage, strOutRouteSubDir, false, _meta.TileSize, meta.RouteNr, _panoramaDataProvider.GetSegment(meta.RouteNr.ToString(), true),
                                (tTiler, tImage, tRouteNr, fileProvider) => OnImageLoaded(tTiler, tImage, tRouteNr, fileProvider, pathPreview));
                            // Double-checked under lock so only the first non-zero count is kept;
                            // ProcessThisImage uses it as the expected number of outputs per
                            // picture.
                            if (_iImagesWritten <= 0 && iImagesWritten != 0)
                            {
                                lock (this)
                                {
                                    if (_iImagesWritten <= 0 && iImagesWritten != 0)
                                        _iImagesWritten = iImagesWritten;
                                }
                            }
                        }
                        else
                            iSkipped++;

                        // Read once into a local so the null check and the call act on the same
                        // object.
                        var trii = _timeRemainingInfo;
                        if (trii != null) trii.Increment();

                        lock (this)
                        {
                            ImagesExisting++;
                        }
                    }
                    catch (Exception ex)
                    {
                        lock (this)
                        {
                            FailedConversionImages++;
                        }
                        if (_log != null)
                            _log.WriteLine(strCurrentImage + ": " + ex.Message);
                        // The failure is grouped under the directory of the full input path, the
                        // same key used for missing inputs.
                        var strDir = Path.GetDirectoryName(strCurrentImage);
                        lock (_setFailedDirectorys)
                        {
                            HashSet<string> set;
                            if (!_setFailedDirectorys.TryGetValue(strDir, out set))
                                _setFailedDirectorys[strDir] = set = new HashSet<string>();
                            set.Add(strCurrentImage);
                        }
                        LogManager.GetLogger(GetType()).Error(strCurrentImage + ": " + ex.Message, ex);
                        if (onError != null)
                            onError.Invoke(meta, ex);
                    }
                }
            }
            catch (TaskAbortException)
            {
            }
            catch (Exception ex)
            {
                // Errors outside the per-picture handler, such as from the run callback, end this
                // worker after logging.
                LogManager.GetLogger(GetType()).Error(_strPathInput + ": " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Blocks until all pictures are handled. The pass order is: first picture alone, then a
        /// pre-scan of all pictures, then the remaining pictures grouped by route.
        /// </summary>
        public void Start(int iThreads, Action<PictureMeta, Exception> onError, FileLogger log = null)
        {
            _log = log;

            lock (this)
            {
                ImagesExisting = 0;
                ImagesAlreadyExistedBefore = 0;
                FailedConversionImages = 0;
                FailedMissingInputImages = 0;
            }

            // -1 marks the per-picture output count as unknown, which makes ProcessThisImage
            // return true until the first picture reports a count.
            _iImagesWritten = -1;
            try
            {
                // Tiling the first picture alone sets _iImagesWritten before the pre-scan needs
                // it.
                _queuePictures = new TaggedQueue<PictureMeta>();
                _queuePictures.Enqueue(_meta._Pictures[0]);
                _queuePictures.Tag = false;
                Work(GetTiler(), onError);

                // "first calc then do"
                using (var panoramaDataProvider = FormatDataProvider.GetPanoramaFileStorage(_strPathOutput, false, true))
                {
                    // Pre-scan: decides per preview path whether Work will tile the picture, and
                    // updates the counters without running the tiler.
                    _dicProcessThisImage = new Dictionary<string, bool>();
                    _dicDirectoryGetFilesOutput = null;
                    int iExisting = 0;
                    int index = 0;
                    foreach (var meta in _meta._Pictures)
                    {
                        index++;
                        var strFileName = meta.FileName;
                        var strRelativeSubFileName = strFileName;
                        if (_meta.VariantNames.Length > 0)
                            strRelativeSubFileName = strRelativeSubFileName.Substring(meta.RouteNr.ToString().Length).TrimStart('\\', '/');
                        bool bAlreadyProcessedForThisTile = false;
                        try
                        {
                            // A null segment for the route is treated as not yet processed.
                            var routeOutput = panoramaDataProvider.GetSegment(meta.RouteNr.ToString(), false);
                            bAlreadyProcessedForThisTile = routeOutput != null;
                            if (bAlreadyProcessedForThisTile)
                            {
                                // Builds the preview path relative to the route segment by
                                // replacing the extension with a folder of the same name, e.g.
                                // "a\\b.tif" gives "a\\b\\b.tif".
                                var pathPreviewJpg = strRelativeSubFileName.Substring(0, strRelativeSubFileName.Length - Path.GetExtension(strRelativeSubFileName).Length);
                                pathPreviewJpg = Path.Combine(pathPreviewJpg, Path.GetFileName(strRelativeSubFileName));
                                bAlreadyProcessedForThisTile = routeOutput.Exists(pathPreviewJpg);
                            }
                        }
                        catch (Exception) { System.Diagnostics.Debugger.Break(); }
                        string strFileBaseName = Path.GetFileNameWithoutExtension(strFileName);
                        string strOutputDirectory = null;
                        string strOutRouteSubDir = _strPathOutput;
                        if (!String.IsNullOrEmpty(Path.GetDirectoryName(strFileName)))
                        {
                            strOutputDirectory = Path.GetDirectoryName(strFileName);
                            strOutputDirectory = strOutputDirectory.Replace(_strPathOutput, "").TrimStart('\\');
                            strOutRouteSubDir = Path.Combine(_strPathOutput, strOutputDirectory);

                        }
                        strOutRouteSubDir = Path.Combine(strOutRouteSubDir, strFileBaseName);

                        strFileName = Path.Combine(_strPathInput, strFileName);

                        var pathPreview = Path.Combine(strOutRouteSubDir, Path.GetFileName(strFileName));

                        // Every branch stores a value for pathPreview, so the lookup in Work finds
                        // a key for each picture that still has an input file.
                        if (bAlreadyProcessedForThisTile)
                        {
                            _dicProcessThisImage[pathPreview] = false;
                            ImagesAlreadyExistedBefore++;
                        }
                        else if (!File.Exists(Path.Combine(_strPathInput, strRelativeSubFileName)))
                        {
                            _dicProcessThisImage[pathPreview] = false;
                            FailedMissingInputImages++;

                            var path = Path.Combine(_strPathInput, strRelativeSubFileName);
                            var dir = Path.GetDirectoryName(path);
                            lock (_setFailedDirectorys)
                            {
                                HashSet<string> set;
                                if (!_setFailedDirectorys.TryGetValue(dir, out set))
                                    _setFailedDirectorys[dir] = set = new HashSet<string>();
                                set.Add(path);
                            }
                            LogManager.GetLogger(GetType()).Warn("FailedMissingInputImages: " + strRelativeSubFileName);
                            continue;
                        }
                        else
                        {


                            // Built lazily once per run: all .tif files under the output root,
                            // keyed by relative directory and then relative file name.
                            if (_dicDirectoryGetFilesOutput == null)
                            {
                                string[] allFilesOutput = Directory.GetFiles(_strPathOutput, "*.tif", SearchOption.AllDirectories);
                                _dicDirectoryGetFilesOutput = new Dictionary<string, Dictionary<string, string>>();
                                try
                                {
                                    foreach (var fileName in allFilesOutput)
                                    {
                                        // E.g. out\\3\\a\\b\\x.tif becomes 3\\a\\b\\x.tif, with
                                        // directory 3\\a\\b.
                                        string relativeFileName = fileName.Replace(_strPathOutput, "").Trim('\\');
                                        string relativeDir = Path.GetDirectoryName(relativeFileName);
                                        if (relativeDir == null)
                                            relativeDir = string.Empty;
                                        Dictionary<string, string> dicFileInfos;
                                        if (!_dicDirectoryGetFilesOutput.TryGetValue(relativeDir, out dicFileInfos))
                                        {
                                            dicFileInfos = new Dictionary<string, string>();
                                            _dicDirectoryGetFilesOutput.Add(relativeDir, dicFileInfos);
                                        }
                                        dicFileInfos.Add(relativeFileName, fileName);
                                    }
                                }
                                catch (Exception) { System.Diagnostics.Debugger.Break(); }
                            }

                            // first check if has been prozessed now
                            var processThisImage = ProcessThisImage(pathPreview);
                            // A false result means the outputs look complete, so the picture
                            // counts as already existing.
                            if (processThisImage)
                                iExisting++;
                            else
                                ImagesAlreadyExistedBefore++;

                            _dicProcessThisImage[pathPreview] = processThisImage;
                        }

                    }

                    // Excludes the first picture, which was already processed.
                    _timeRemainingInfo = new TimeRemainingInfoTotal(TotalRecords - 1);

                    // Routes are handled in ascending order, and each route's pictures get a new
                    // queue that all threads drain before the next route starts.
                    foreach (var group in _meta._Pictures.Skip(1).GroupBy(meta => meta.RouteNr).OrderBy(i => i.Key))
                    {
                        _queuePictures = new TaggedQueue<PictureMeta>(group.ToList());

                        // The route's segment stays open for the whole group and is disposed once
                        // all its workers are done.
                        using (_panoramaDataProvider.GetSegment(group.Key.ToString(), true))
                        {
                            // With one thread or fewer, Work runs on the calling thread.
                            if (iThreads <= 1)
                            {
                                Work(GetTiler(), onError);
                            }
                            else
                            {
                                // Each queued task runs its own Work loop with its own tiler
                                // against the shared queue; if Run is false, TaskAbortException
                                // leaves Start and the finally still clears the timer.
                                var worker = new Worker((uint)iThreads, true);
                                for (int i = 0; i < iThreads; i++)
                                {
                                    if (!Run)
                                        throw new TaskAbortException();
                                    worker.Enqueue(() => Work(GetTiler(), onError));
                                }
                                worker.WaitForAllWorkersFinished();
                            }

                        }
                    }



                    // The summary lists per-directory counts first, then every failed or missing
                    // path under its directory.
                    if (log != null)
                    {
                        log.WriteDivision();
                        if (_setFailedDirectorys.Count == 0)
                            log.WriteLine("Conversion successfull");
                        else
                        {
                            log.WriteLine("Failed Conversions:");
                            foreach (var pair in _setFailedDirectorys)
                            {
                                log.WriteLine(pair.Value.Count + " failed conversions in Directory " + pair.Key);
                            }
                            foreach (var pair in _setFailedDirectorys)
                            {
                                log.WriteDivision();
                                log.WriteLine(pair.Key);
                                foreach (var fail in pair.Value)
                                    log.WriteLine(fail);
                            }
                        }
                    }
                    // Cleared so that a later Work call without a pre-scan tiles every picture.
                    _dicProcessThisImage = null;
                }
            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                _timeRemainingInfo = null;
            }
        }


        /// <summary>
        /// Answers from the prebuilt output index, keeping values that end with filter, and lists
        /// the directory with "*" + filter when the index has no entry. Any exception returns the
        /// list built so far, or null if none was built.
        /// </summary>
        private IList<string> MyDirectoryGetFiles(string path, string filter)
        {
            List<string> lAll = null;
            try
            {
                string relativeFileName = path.Replace(_strPathOutput, "").Trim('\\');
                string relativeDir = Path.GetDirectoryName(relativeFileName);
                if (relativeDir == null)
                    relativeDir = string.Empty;
                Dictionary<string, string> dicFileInfos;
                if (!_dicDirectoryGetFilesOutput.TryGetValue(relativeFileName, out dicFileInfos))
                {
                    // Performance Problems! -> normally _dicDirectoryGetFilesOutput exists since pregetting all files
                    return Directory.GetFiles(path, "*" + filter);
                }
                else
                {
                    lAll = new List<string>(dicFileInfos.Count);
                    foreach (var v in dicFileInfos.Values)
                    {
                        if (v.EndsWith(filter))
                            lAll.Add(v);
                    }
                }
            }
            catch (Exception) { }
            return lAll;
        }

        /// <summary>
        /// Returns true (process) while the output count is unknown. Otherwise it returns false
        /// only when the preview exists and is non-empty, the files in its directory matching the
        /// preview's name number _iImagesWritten + 1 (e.g. 6 for a count of 5), and none of them is
        /// empty.
        /// </summary>
        private bool ProcessThisImage(string pathPreview)
        {
            if (_iImagesWritten <= 0)
                return true;

            var thumb = new FileInfo(pathPreview);
            if (thumb.Exists && thumb.Length > 0)
            {
                string strDir = Path.GetDirectoryName(pathPreview);
                IList<string> variants = Directory.GetFiles(strDir, Path.GetFileName(pathPreview));

                if (variants.Count == _iImagesWritten + 1)
                {
                    foreach (var outputV in variants)
                    {
                        if (new FileInfo(outputV).Length == 0)
                            return true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips writing when a file already exists at the preview path on disk. Otherwise it
        /// scales the image uniformly to PreviewImageWidth, so narrower images are enlarged and
        /// height keeps the aspect ratio, and encodes it as JPEG into the given file storage.
        /// </summary>
        void OnImageLoaded(DeepZoomTiler tiler, BitmapFrame image, int routeNr, IFileStorage fileStorage, string path)
        {
            if (File.Exists(path))
                return;

            double scale = PreviewImageWidth / (double)image.Width;
            var bmp = BitmapFrame.Create(new TransformedBitmap(image, new ScaleTransform(scale, scale)));

            fileStorage.Write(path, streamOut =>
            {
                JpegBitmapEncoder encodeIt = new JpegBitmapEncoder();
                encodeIt.QualityLevel = (int)PreviewJPGQuality;
                encodeIt.Frames.Add(bmp);
                encodeIt.Save(streamOut);
            });
        }

        #region IDisposable Members

        /// <summary>
        /// The class holds nothing that needs releasing here.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

    }
}
