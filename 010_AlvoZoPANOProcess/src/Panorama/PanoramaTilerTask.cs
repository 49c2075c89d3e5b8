/*
 * Runs one tiling job and reports its outcome, and separately corrects picture heights from their
 * neighbours. DoWork loads the panorama metadata, opens the segmented output storage and builds an
 * ImagePreprocessor. DoProcess then runs the preprocessor on several workers, writes a numbered
 * log file and sets the status text. GetStatusString reads that text and the preprocessor's
 * time-remaining info, so both are shared between the worker and status callers.
 * PanoramaHeightEqualizerAndLogger works on its own: it compares each picture's Z with nearby
 * pictures in up to four widening passes, adjusts PositionZ, and writes one line per picture to a
 * text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlvoZo.PANOProcess.Panorama.ZoomProcessing;
using AlvoZo.Shared.Classes;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;
using Shared.Formats.Panorama;
using Shared.Formats.Utils;
using Shared.UI.Forms;
using log4net;

namespace AlvoZo.PANOProcess.Panorama
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
    /// <summary>
    /// Construction only stores paths and flags. All storage, metadata and preprocessor objects are
    /// created in DoWork and released in Dispose.
    /// </summary>
    public class PanoramaTilerTask : ITask
    {
        /// <summary>
        /// Stays null until DoWork runs, which is why GetStatusString checks it before reading the
        /// time-remaining info.
        /// </summary>
        private ImagePreprocessor _imagePreprocessor;
        /// <summary>
        /// Written by DoProcess and read by GetStatusString. Being volatile, each read sees the
        /// last string assigned from any thread.
        /// </summary>
        private volatile string _sProgress;

        /// <summary>
        /// Path of the metadata file that DoWork loads first.
        /// </summary>
        private readonly string _textPanoramaMetadata2;
        private readonly string _textPictureTilesInput;
        private readonly string _textPictureTilesOutput;
        private readonly bool _checkImageCorrection;
        private readonly bool _checkFilesDatabasePanorama;
        /// <summary>
        /// Owned by this task: opened in DoWork and disposed in Dispose.
        /// </summary>
        private ISegmentedFileStorage _panoramaDataProvider;
        /// <summary>
        /// DoProcess reads VariantNames from it, so DoWork must set it before DoProcess runs.
        /// </summary>
        private PanoramaMetaData _meta;

        public override string InputSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _textPictureTilesInput; }
        }

        public override string Output
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _textPictureTilesOutput; }
        }

        /// <summary>
        /// Only captures arguments. No file is touched until DoWork.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PanoramaTilerTask(IWin32Window parent, string textPanoramaMetadata2,
            string textPictureTilesInput, string textPictureTilesOutput,
            bool checkImageCorrection, bool checkFilesDatabasePanorama) : base(parent)
        {
            _textPanoramaMetadata2 = textPanoramaMetadata2;
            _textPictureTilesInput = textPictureTilesInput;
            _textPictureTilesOutput = textPictureTilesOutput;
            _checkImageCorrection = checkImageCorrection;
            _checkFilesDatabasePanorama = checkFilesDatabasePanorama;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DoWork()
        {
            _meta = new PanoramaMetaData();
            // Metadata has to be loaded before the storage is opened, because the storage call
            // needs UseRoutes.
            _meta.Load(_textPanoramaMetadata2);

            _panoramaDataProvider = FormatDataProvider.GetPanoramaFileStorage(_textPictureTilesOutput, _checkFilesDatabasePanorama, _meta.UseRoutes);
            // The last argument is a delegate that reads _bRun on every call, so the preprocessor
            // sees later changes, such as the reset in DoProcess's catch block.
            _imagePreprocessor = new ImagePreprocessor(_meta, 
                _textPictureTilesInput,
                _textPictureTilesOutput,
                _checkImageCorrection, 
                _panoramaDataProvider,
                () => _bRun);
            // TotalRecords is already known right after construction, before Start runs.
            LogManager.GetLogger(GetType()).Info("Total record count of panorama: " + _imagePreprocessor.TotalRecords + " images");

            DoProcess();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoProcess()
        {
            try
            {
                // Passed to Start as the per-item error callback. It names the picture's file when
                // a record is given and falls back to a generic message when the record is null.
                Action<PictureMeta, Exception> onError = (record, exception)
                    => TemplateMessageBox.Show(_parent, record != null ? $"Bild '{record.FileName}' konnte nicht verarbeitet werden" : "Konnte nicht verarbeitet werden", exception, true);

                // The variant count becomes a log-name suffix only when Variants.json exists in
                // the output folder. With three variant names the base name is "Tiling-Log3.txt";
                // without the file it is "Tiling-Log.txt".
                string variantCount = "";
                string variantsFile = Path.Combine(_textPictureTilesOutput, "Variants.json");
                if (File.Exists(variantsFile)) variantCount = _meta.VariantNames.Length.ToString();

                // The log goes into a Logs folder next to the output folder, not inside it. An
                // output of C:\Pano\Tiles gives C:\Pano\Logs\Tiling-Log.txt.
                string logPath = Path.Combine(Path.GetDirectoryName(_textPictureTilesOutput), "Logs", "Tiling-Log" + variantCount + ".txt");
                int counter = 1;
                // Probes for a free name so earlier logs are kept. Because counter is
                // post-incremented, the first retry is "_1", then "_2", and so on.
                while (File.Exists(logPath))
                {
                    logPath = Path.Combine(Path.GetDirectoryName(_textPictureTilesOutput), "Logs", "Tiling-Log" + variantCount + "_" + counter++ + ".txt");
                }

                // The using block disposes the logger even when Start or the summary code throws.
                using (var log = new FileLogger(logPath))
                {
                    // Uses one worker fewer than the processor count, but never fewer than one: 8
                    // cores give 7 workers, 1 core gives 1.
                    _imagePreprocessor.Start(Math.Max(1, Environment.ProcessorCount - 1), onError, log);

                    // Both counts leave out images that existed before the run. With 100 records,
                    // 30 already present and 90 present now, the result is 60 of 70.
                    int imagesExisting = _imagePreprocessor.ImagesExisting - _imagePreprocessor.ImagesAlreadyExistedBefore;
                    int imagesExpected = _imagePreprocessor.TotalRecords - _imagePreprocessor.ImagesAlreadyExistedBefore;
                    string textHeader = "";
                    // The run counts as incomplete when fewer images were produced than expected,
                    // when any input image was missing, or when any conversion failed.
                    if (!(imagesExisting >= imagesExpected && _imagePreprocessor.FailedMissingInputImages <= 0) || _imagePreprocessor.FailedConversionImages > 0)
                        textHeader = "Verarbeitung unvollständig!";

                    // The header may be empty, and then the status text starts with a blank line.
                    string textStatus = textHeader + Environment.NewLine + "Erzeugte Bilder: " + imagesExisting + " von " + imagesExpected + " Bildern vorhanden.";
                    if (_imagePreprocessor.FailedMissingInputImages > 0)
                        textStatus = textStatus + Environment.NewLine + "Fehlende Eingabebilder: " + _imagePreprocessor.FailedMissingInputImages;
                    if (_imagePreprocessor.FailedConversionImages > 0)
                        textStatus = textStatus + Environment.NewLine + "Fehlgeschlagene Konvertierungen: " + _imagePreprocessor.FailedConversionImages;
                    textStatus = textStatus + Environment.NewLine + "Gesamtanzahl Datensätze: " + _imagePreprocessor.TotalRecords;

                    // A status block comes first, followed by raw statistics. Unlike the status
                    // text, "Bilder vorhanden" there includes the images that existed before the
                    // start.
                    log.WriteDivision();
                    log.WriteLine(textStatus);
                    log.WriteDivision();
                    log.WriteLine("Statistik");
                    log.WriteDivision();
                    log.WriteLine("Datensätze gesamt: " + _imagePreprocessor.TotalRecords);
                    log.WriteLine("Bilder vorhanden: " + _imagePreprocessor.ImagesExisting);
                    log.WriteLine("Bilder bereits vor Start vorhanden: " + _imagePreprocessor.ImagesAlreadyExistedBefore);
                    log.WriteLine("Fehlende Eingabebilder: " + _imagePreprocessor.FailedMissingInputImages);
                    log.WriteLine("Fehlgeschlagene Konvertierungen: " + _imagePreprocessor.FailedConversionImages);
                    log.WriteDivision();
                    // The final summary replaces the progress text shown by GetStatusString.
                    _sProgress = textStatus;
                }
            }
            catch (TaskAbortException)
            {
                // Rethrown unchanged so the general handler below does not turn an abort into an
                // error message box.
                throw;
            }
            catch (Exception ex)
            {
                // Clears the run flag, which the delegate handed to the preprocessor reads.
                _bRun = false;
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                _sProgress = "Fehler aufgetreten: " + ex.Message;
                TemplateMessageBox.Show(_parent, "Bilder-Blick erzeugen", ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetStatusString()
        {
            // Before the task starts, the preprocessor does not exist yet, so a fixed prompt is
            // returned.
            if (!HasStarted) return "Klicken Sie auf Start um Panoramablickpunkte zji erstellen...";
            string textProgress = _sProgress;
            // Checked for null because the preprocessor is only created in DoWork.
            var timeRemainingInfo = _imagePreprocessor != null ? _imagePreprocessor.TimeRemainingInfo : null;
            return GetStatusString(timeRemainingInfo, textProgress);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            // The base class is disposed first, then the storage and the preprocessor this task
            // created.
            base.Dispose();
            CoreTools.SaveDispose(ref _panoramaDataProvider);
            CoreTools.SaveDispose(ref _imagePreprocessor);
        }
    }

    /// <summary>
    /// Adjusts each picture's PositionZ from consistent nearby pictures and writes a per-picture
    /// offset log to the path given at construction.
    /// </summary>
    public class PanoramaHeightEqualizerAndLogger
    {
        /// <summary>
        /// Target file. Each call to CorrectAndLogHeights recreates it.
        /// </summary>
        private readonly string _pathPanoramaOut;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PanoramaHeightEqualizerAndLogger(string pathPanoramaOut)
        {
            _pathPanoramaOut = pathPanoramaOut;
        }

        /// <summary>
        /// Holds the data the spatial index needs per picture: 3-D point, capture time in
        /// milliseconds, and file name as lookup key.
        /// </summary>
        internal class ReferenceWrapper
        {
            public NetTopologySuite.Geometries.Point Point { get; private set; }
            public long Timestamp { get; private set; }
            public string Filename { get; private set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ReferenceWrapper(NetTopologySuite.Geometries.Point pt, DateTime dt, string strFilename)
            {
                Point = pt;
                // A tick is 100 ns, so dividing by 10000 gives milliseconds. The 7000 limit used
                // later therefore means 7 seconds.
                Timestamp = dt.Ticks / 10000L;
                Filename = strFilename;
            }
        }

        /// <summary>
        /// Mutates every picture's PositionZ, adding any found offset plus CameraHeightAboveGround,
        /// then writes the log. File names must be unique, since each pass uses Dictionary.Add,
        /// which throws on a repeated key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CorrectAndLogHeights(PanoramaMetaData meta)
        {
            // HEIGHT CORRECTION
            var rKd = new NetTopologySuite.Index.Strtree.STRtree<ReferenceWrapper>();
            // Holds only the accepted references. It is built after pass 1 and rebuilt once after
            // pass 2.
            NetTopologySuite.Index.Strtree.STRtree<ReferenceWrapper> goodSRtree = null;
            // Maps a file name to its Z offset and picture. Only these offsets are applied when
            // the file is written.
            IDictionary<string, Pair<double, PictureMeta>> heightReferences = new Dictionary<string, Pair<double, PictureMeta>>();
            // Pictures rejected in pass 1 go here. Pass 1 then skips them when they show up as
            // neighbours.
            IDictionary<string, ReferenceWrapper> nonBadReferences = new Dictionary<string, ReferenceWrapper>();
            IDictionary<string, ReferenceWrapper> goodReferences = new Dictionary<string, ReferenceWrapper>();

            // 1) based on K-D-Tree we insert all points (=referenced point) which have no more then one times the same height around X meters.
            foreach (var pm in meta._Pictures)
            {
                // Every picture is indexed with a 0.5 m square envelope around its XY position, so
                // the queries below only match on XY.
                var p = new NetTopologySuite.Geometries.Point(pm.PositionX, pm.PositionY, pm.PositionZ);
                var env = p.EnvelopeInternal;
                env.ExpandBy(0.25); // +/- 25cm
                rKd.Insert(env, new ReferenceWrapper(p, pm.Date, pm.FileName));
            }
            foreach (var pm in meta._Pictures)
            {
                var p = new NetTopologySuite.Geometries.Point(pm.PositionX, pm.PositionY, pm.PositionZ);
                bool bInsert = true;

                // The search area is a 13 m square centred on the picture (±6.5 m on each axis),
                // not a circle.
                var lstRes = rKd.Query(new Envelope(pm.PositionX - 6.5, pm.PositionX + 6.5, pm.PositionY - 6.5, pm.PositionY + 6.5));
                if (lstRes != null)
                {
                    IList<ReferenceWrapper> lstNear = new List<ReferenceWrapper>();
                    foreach (var r in lstRes)
                    {
                        // Each neighbour is checked in query-result order. The picture itself also
                        // comes back here, but the time test below excludes it, because its
                        // difference is 0.
                        if (nonBadReferences.ContainsKey(r.Filename)) continue; // REFERENCE ITSELF IS BAD
                        // As soon as an already accepted neighbour is met, this picture is
                        // rejected. In a cluster, whichever picture is processed first becomes the
                        // reference.
                        if (goodReferences.ContainsKey(r.Filename))
                        {
                            // NEAR REFERENCE WAS OVERTAKEN
                            bInsert = false;
                            break;
                        }
                        long fnTicks = pm.Date.Ticks / 10000; // BE SURE WE HAVE A COMMON/EXPLICIT PRECISION!
                        // IGNORE CURRENT POINT
                        long diffDateTimeStamp = Math.Abs(fnTicks - r.Timestamp);
                        // Pictures taken within 7 s of this one are ignored, so only shots from
                        // another pass over the same spot can conflict.
                        if (diffDateTimeStamp > 7000) // IGNORE POINT CURRENTLY IN TIMERANGE OF +/- 7 SEC.
                        {
                            double diffsZ = Math.Abs(pm.PositionZ - r.Point.Z);
                            // Only a Z difference between 1 cm and 2.5 m counts as a conflict. A
                            // 0.5 cm or a 3 m difference is ignored.
                            if (diffsZ > 0.01 && diffsZ < 2.5)
                                lstNear.Add(r);
                        }
                    }
                    // The picture is accepted only when it has no accepted neighbour and no
                    // conflicting one. A null query result leaves bInsert true.
                    if (bInsert) bInsert = lstNear.Count == 0;
                }
                if (bInsert)
                    goodReferences.Add(pm.FileName, new ReferenceWrapper(p, pm.Date, pm.FileName));
                else
                    nonBadReferences.Add(pm.FileName, new ReferenceWrapper(p, pm.Date, pm.FileName));
            }

            // 2) We expand all good points to a range of about 6.5 meters, and find for any other non-good reference the closes points
            rKd = null;
            // The new tree contains only the pass-1 accepted pictures. Pictures accepted in pass 2
            // are not added until the tree is rebuilt for pass 3.
            goodSRtree = new NetTopologySuite.Index.Strtree.STRtree<ReferenceWrapper>();
            foreach (var r in goodReferences.Values)
            {
                var env = r.Point.EnvelopeInternal;
                env.ExpandBy(0.25); // +/- 25cm
                goodSRtree.Insert(env, r);
            }
            // Build fixes the tree's contents before the pass-2 queries run.
            goodSRtree.Build();
            foreach (var pm in meta._Pictures)
            {
                // Pictures accepted before, or already given an offset, are skipped, so each
                // picture receives at most one offset.
                if (goodReferences.ContainsKey(pm.FileName)) continue;
                if (heightReferences.ContainsKey(pm.FileName)) continue;
                var lstRes = goodSRtree.Query(new Envelope(pm.PositionX - 6.5, pm.PositionX + 6.5, pm.PositionY - 6.5, pm.PositionY + 6.5));
                if (lstRes != null)
                {
                    IList<ReferenceWrapper> lstNear = new List<ReferenceWrapper>();
                    foreach (var r in lstRes)
                    {
                        // IGNORE CURRENT POINT
                        double diff = Math.Abs(pm.PositionZ - r.Point.Z);
                        // Same height window as pass 1, but there is no time filter here.
                        // Neighbours outside the window are never used for correction.
                        if (diff > 0.01 && diff < 2.5) // Z Difference between 1 centimeter and 2.5 meters
                            lstNear.Add(r);
                    }
                    if (lstNear.Count > 0)
                    {
                        double newHeight = 0.0;
                        // With a single neighbour, the offset moves this picture to the
                        // neighbour's height. Own Z 100.3 and neighbour Z 101.0 give +0.7. The
                        // picture is also accepted with the corrected Z, so the pass-3 tree
                        // includes it.
                        if (lstNear.Count == 1)
                        {
                            newHeight = lstNear[0].Point.Z - pm.PositionZ;   // only one match at this area
                            goodReferences.Add(pm.FileName, new ReferenceWrapper(new NetTopologySuite.Geometries.Point(pm.PositionX, pm.PositionY, pm.PositionZ + newHeight), pm.Date, pm.FileName));
                            //insert calculated height inc timestamp and goodpicture
                        }
                        else // Many matches, calculate height
                        {
                            // calculate mean -- weighted
                            double sumdistWeights = 0.0;
                            // The weights are inverse squared XY distances. Neighbours at 1 m (Z
                            // 10) and 2 m (Z 11) get weights 1 and 0.25 (sum 1.25), so the mean is
                            // 0.8·10 + 0.2·11 = 10.2.
                            foreach (var r in lstNear)
                            {
                                double distWeights = Math.Sqrt((r.Point.X - pm.PositionX) * (r.Point.X - pm.PositionX) + (r.Point.Y - pm.PositionY) * (r.Point.Y - pm.PositionY));
                                sumdistWeights += Math.Pow(distWeights, -2.0);
                            }
                            double meanWeighted = 0.0;
                            foreach (var r in lstNear)
                            {
                                double weight = Math.Pow(Math.Sqrt((r.Point.X - pm.PositionX) * (r.Point.X - pm.PositionX) + (r.Point.Y - pm.PositionY) * (r.Point.Y - pm.PositionY)), -2.0);
                                meanWeighted += (weight / sumdistWeights) * r.Point.Z; // old value for Z-offset +  corrected value depending on distance to collected good reference values
                            }
                            // The offset is the weighted mean minus own Z, so with own Z 9.9 the
                            // result is +0.3. A multi-match picture only gets an offset and is not
                            // accepted as a reference.
                            newHeight = meanWeighted - pm.PositionZ;
                            // insert height value (this is because of zoom tolerance interpolation) before offset computation will take place
                        }
                        // Recorded for both the single-match and the multi-match case. Pictures
                        // without any neighbour in the window get no entry and keep offset 0.
                        heightReferences.Add(pm.FileName, new Pair<double, PictureMeta>(newHeight, pm));
                    }
                }
            }

            // 3) again we repeat 1) to 2) to extent range till 13 meters
            goodSRtree = new NetTopologySuite.Index.Strtree.STRtree<ReferenceWrapper>();
            foreach (var r in goodReferences.Values)
            {
                var env = r.Point.EnvelopeInternal;
                env.ExpandBy(0.25); // +/- 25cm
                goodSRtree.Insert(env, r);
            }
            goodSRtree.Build();

            foreach (var pm in meta._Pictures)
            {
                if (goodReferences.ContainsKey(pm.FileName)) continue;
                if (heightReferences.ContainsKey(pm.FileName)) continue;
                var p = new NetTopologySuite.Geometries.Point(pm.PositionX, pm.PositionY, pm.PositionZ);
                var lstRes = goodSRtree.Query(new Envelope(pm.PositionX - 13, pm.PositionX + 13, pm.PositionY - 13, pm.PositionY + 13));
                if (lstRes != null)
                {
                    IList<ReferenceWrapper> lstNear = new List<ReferenceWrapper>();
                    foreach (var r in lstRes)
                    {
                        // IGNORE CURRENT POINT
                        double diff = Math.Abs(pm.PositionZ - r.Point.Z);
                        if (diff > 0.01 && diff < 2.5) // Z Difference between 1 centimeter and 2.5 meters
                            lstNear.Add(r);
                    }
                    if (lstNear.Count > 0)
                    {
                        double newHeight = 0.0;
                        if (lstNear.Count == 1)
                        {
                            newHeight = lstNear[0].Point.Z - pm.PositionZ;   // only one match at this area
                            // The tree is not rebuilt after this pass, so pictures accepted here
                            // stay out of the pass-4 queries.
                            goodReferences.Add(pm.FileName, new ReferenceWrapper(new NetTopologySuite.Geometries.Point(pm.PositionX, pm.PositionY, pm.PositionZ + newHeight), pm.Date, pm.FileName));
                            //insert calculated height inc timestamp and goodpicture
                        }
                        else // Many matches, calculate height
                        {
                            // calculate mean -- weighted
                            double sumdistWeights = 0.0;
                            foreach (var r in lstNear)
                            {
                                double distWeights = Math.Sqrt((r.Point.X - pm.PositionX) * (r.Point.X - pm.PositionX) + (r.Point.Y - pm.PositionY) * (r.Point.Y - pm.PositionY));
                                sumdistWeights += Math.Pow(distWeights, -2.0);
                            }
                            double meanWeighted = 0.0;
                            foreach (var r in lstNear)
                            {
                                double weight = Math.Pow(Math.Sqrt((r.Point.X - pm.PositionX) * (r.Point.X - pm.PositionX) + (r.Point.Y - pm.PositionY) * (r.Point.Y - pm.PositionY)), -2.0);
                                meanWeighted += (weight / sumdistWeights) * r.Point.Z; // old value for Z-offset +  corrected value depending on distance to collected good reference values
                            }
                            newHeight = meanWeighted - pm.PositionZ;
                            // insert height value (this is because of zoom tolerance interpolation) before offset computation will take place
                        }
                        heightReferences.Add(pm.FileName, new Pair<double, PictureMeta>(newHeight, pm));
                    }
                }
            }

            // 4) ... till 26m
            foreach (var pm in meta._Pictures)
            {
                // Pass 4 reuses the pass-3 tree with a ±26 m square. A single match only records
                // an offset here and does not accept the picture.
                if (goodReferences.ContainsKey(pm.FileName)) continue;
                if (heightReferences.ContainsKey(pm.FileName)) continue;
                var p = new NetTopologySuite.Geometries.Point(pm.PositionX, pm.PositionY, pm.PositionZ);
                var lstRes = goodSRtree.Query(new Envelope(pm.PositionX - 26, pm.PositionX + 26, pm.PositionY - 26, pm.PositionY + 26));
                if (lstRes != null)
                {
                    IList<ReferenceWrapper> lstNear = new List<ReferenceWrapper>();
                    foreach (var r in lstRes)
                    {
                        // IGNORE CURRENT POINT
                        double diff = Math.Abs(pm.PositionZ - r.Point.Z);
                        if (diff > 0.01 && diff < 2.5) // Z Difference between 1 centimeter and 2.5 meters
                            lstNear.Add(r);
                    }
                    if (lstNear.Count > 0)
                    {
                        double newHeight = 0.0;
                        if (lstNear.Count == 1)
                        {
                            newHeight = lstNear[0].Point.Z - pm.PositionZ;   // only one match at this area
                        }
                        else // Many matches, calculate height
                        {
                            // calculate mean -- weighted
                            double sumdistWeights = 0.0;
                            foreach (var r in lstNear)
                            {
                                double distWeights = Math.Sqrt((r.Point.X - pm.PositionX) * (r.Point.X - pm.PositionX) + (r.Point.Y - pm.PositionY) * (r.Point.Y - pm.PositionY));
                                sumdistWeights += Math.Pow(distWeights, -2.0);
                            }
                            double meanWeighted = 0.0;
                            foreach (var r in lstNear)
                            {
                                double weight = Math.Pow(Math.Sqrt((r.Point.X - pm.PositionX) * (r.Point.X - pm.PositionX) + (r.Point.Y - pm.PositionY) * (r.Point.Y - pm.PositionY)), -2.0);
                                meanWeighted += (weight / sumdistWeights) * r.Point.Z; // old value for Z-offset +  corrected value depending on distance to collected good reference values
                            }
                            newHeight = meanWeighted - pm.PositionZ;
                            // insert height value (this is because of zoom tolerance interpolation) before offset computation will take place
                        }
                        heightReferences.Add(pm.FileName, new Pair<double, PictureMeta>(newHeight, pm));
                    }
                }
            }

            // FileMode.Create replaces any existing file. Every picture gets a line, including
            // those without an offset.
            using (var fs = new FileStream(_pathPanoramaOut, FileMode.Create))
            {
                // The writer is not disposed, so the Flush at the end is what pushes buffered text
                // into the stream before it closes.
                var sw = new StreamWriter(fs);
                foreach (var pm in meta._Pictures)
                {
                    double off = 0.0;
                    if (heightReferences.ContainsKey(pm.FileName))
                    {
                        var tupInfo = heightReferences[pm.FileName];
                        off = tupInfo.V1;
                        // Only the neighbour-based correction is logged as the offset. The camera
                        // height added next changes PositionZ but is not part of the logged value.
                        pm.PositionZ += off;
                    }
                    // we add offset globally over PositionZ!
                    pm.PositionZ += meta.CameraHeightAboveGround;

                    // In a custom format string ':' is the current culture's time separator, so
                    // the timestamp text can differ between cultures. The milliseconds are kept.
                    var timeStamp = pm.Date.ToString("yyyy-MM-dd_HH:mm:ss.fff");
                    // order id, filename, offset, timestamp 
                    sw.WriteLine(pm.Index + ";" + pm.FileName + ";" + off.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + timeStamp);
                }
                // Without this flush, text still buffered in the undisposed StreamWriter would be
                // lost when the FileStream is closed.
                sw.Flush();
            }
        }
    }
}
