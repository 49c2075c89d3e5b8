/*
 * Turns a list of point cloud files into readers grouped by route and drives them as a group.
 * GetInputSource picks a reader type from the file extension, looking inside .7z, .zip and .gz
 * archives to find it. The metas, progress counts, bounding boxes and disposal walk every reader
 * of every route. ReadPoints hands each reader to a worker pool and waits for all of them, while
 * new-source events go through the parent bundle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Pointcloud.Reduction;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared.Classes;
using Shared.Core;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;
using QuasiGeoid_BKG;

namespace AlvoZo.PANOProcess.Pointcloud
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
    public partial class PointInputSourceCollection : InputSourceCollection<PointInputSource>
    {
        /// <summary>
        /// Handlers are stored on the parent bundle, not on this collection, so a handler added
        /// here also receives events fired by other collections of the same bundle; ParentBundle
        /// must be set before subscribing.
        /// </summary>
        public override event System.EventHandler<EventArgs<Pair<int, PointInputSource>>> OnNewInputSource
        {
            add { ParentBundle.OnNewInputSource += value; }
            remove { ParentBundle.OnNewInputSource -= value; }
        }

        #region members

        /// <summary>
        /// Maps a route number to the readers of that route; ReadPoints passes the key on as the
        /// route in each new-source event.
        /// </summary>
        private readonly IDictionary<int, List<PointInputSource>> _dictInputSources;

        #endregion

        #region properties

        /// <summary>
        /// Looks only at the first reader of each route and returns the first non-null region, or
        /// null if there is none; the setter writes one region into every reader, which is what
        /// keeps them equal.
        /// </summary>
        public override GeometryDisjointTester InputRegion
        {
            // input region of the first input source ==> every input source should share the same region
            get => _dictInputSources.Select(inputSource => inputSource.Value[0].InputRegion)
                                    .FirstOrDefault(ir => ir != null);
            set
            {
                // set input regions for all point input sources of this collection
                foreach (var x in _dictInputSources)
                    foreach (var inputSource in x.Value)
                        inputSource.InputRegion = value;
            }
        }

        public override IDictionary<int, List<PointInputSource>> InputFiles => _dictInputSources;

        /// <summary>
        /// ReadPoints moves this forward as it queues each reader, not as reading starts, so after
        /// queuing it names the last reader.
        /// </summary>
        public string CurrentInputFile { get; private set; }

        public PointInputSourceDescriptor ParentDescriptor { get; private set; }

        public PointInputSourceBundle ParentBundle { get; private set; }
#endregion

        #region functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void FireOnNewInputSource(PointInputSourceCollection pointInputCollection, EventArgs<Pair<int, PointInputSource>> eventArgs)
        {
            ParentBundle.FireOnNewInputSource(pointInputCollection, eventArgs);
        }

        /// <summary>
        /// Chooses the reader class by the lowercased extension found after unpacking archives, but
        /// each reader still gets the original path strInput. For example, "scan.LAS" gives a
        /// LasInputSource, and a "scan.zip" whose first file is "a.csv" gives a CsvInputSource
        /// built on "scan.zip". Any other extension breaks into an attached debugger and then
        /// throws NotImplementedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointInputSource GetInputSource(string strInput, FileLogger logger, int iRoute, PointInputSourceCollection parent)
        {
            var strExtension = GetUnzippedExtensionRecursive(strInput);

            switch (strExtension)
            {
                case ".cpc":
                    return new CpcInputSource(strInput, parent.ParentDescriptor);

                case ".las":
                    return new LasInputSource(strInput, logger, iRoute, parent.ParentDescriptor);

                case ".bin":
                    return new FaroBinaryScanDataInputSource(strInput, parent.ParentDescriptor);

                case ".csv":
                    return new CsvInputSource(strInput, iRoute, parent.ParentDescriptor);

                case ".txt":
                    return new TxtInputSource(strInput, iRoute, parent.ParentDescriptor);

                case ".txt4":
                    return new Txt4InputSource(strInput, iRoute, parent.ParentDescriptor);

                case ".xyz":
                    return new XYZInputSource(strInput, iRoute, parent.ParentDescriptor);

                case ".xyz2":
                    return new Txt4InputSource(strInput, iRoute, parent.ParentDescriptor);

                case ".trb":
                    return new TrabbiInputSource(strInput, iRoute, parent.ParentDescriptor);

                case ".bgr":
                    return new BgrInputSource(strInput, iRoute, parent.ParentDescriptor);
            }

            if (Debugger.IsAttached)
                Debugger.Break();

            throw new NotImplementedException("Pointcloud format not implemented");
        }

        /// <summary>
        /// A plain file returns its lowercased extension without touching the disk. For an archive,
        /// a first entry that is itself an archive is extracted into a sibling
        /// "&lt;input&gt;_inputsources" folder and checked again. Example: "d.zip" holding
        /// "inner.gz" holding "x.txt" extracts inner.gz, recurses and yields ".txt".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUnzippedExtensionRecursive(string inputFile, bool bRek = false)
        {
            var extension = Path.GetExtension(inputFile).ToLower();

            if (!(extension == ".7z" || extension == ".zip") &&
                extension != ".gz")
                return extension;

            // if it's necessary, create a new directory and extract the file into the new dir
            var newInputFile = inputFile + "_inputsources";
            // Clearing any leftover folder means extraction starts empty, and the finally block
            // removes it again, so nothing extracted outlives this call.
            global::Shared.Core.CoreTools.SaveDeleteDirectory(newInputFile, true);

            try
            {
                Directory.CreateDirectory(newInputFile);
                using (var sevenZipExtractor = new SevenZip.SevenZipExtractor(inputFile))
                {
                    // only look at the first file.. all other files are ignored
                    for (uint i = 0; i < sevenZipExtractor.FilesCount; i++)
                    {
                        // Folder entries are skipped and the loop returns or breaks on the first
                        // file entry, so only the first file in the archive decides the format;
                        // an empty archive leaves the archive's own extension.
                        if (sevenZipExtractor.ArchiveFileData[(int)i].IsDirectory) continue;
                        var extension2 = Path.GetExtension(sevenZipExtractor.ArchiveFileNames[(int)i]).ToLower();
                        if (extension2 == ".7z" || extension2 == ".zip" ||
                            extension2 == ".gz")
                        {
                            var fileNameExtracted = Path.Combine(newInputFile, Path.GetFileName(sevenZipExtractor.ArchiveFileNames[(int)i]));
                            using (var fsUnzipped = new FileStream(fileNameExtracted, FileMode.Create))
                            {
                                sevenZipExtractor.ExtractFile((int)i, fsUnzipped);
                            }

                            return GetUnzippedExtensionRecursive(fileNameExtracted, true);
                        }

                        extension = extension2;
                        break;
                    }
                }
            }
            finally
            {
                global::Shared.Core.CoreTools.SaveDeleteDirectory(newInputFile, true);
            }

            return extension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMetas(List<VertexFieldType> listMetas)
        {
            foreach (var inputSourceEntry in _dictInputSources)
                foreach (var inputSource in inputSourceEntry.Value)
                    inputSource.SetMetas(listMetas);
        }

        /// <summary>
        /// Sums each reader's counter into a long, e.g. readers at 100, 250 and 0 points read
        /// report 350.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetPointsReadCount()
        {
            long readCount = 0;
            foreach (var inputSourceValue in _dictInputSources.Values)
            {
                foreach (var inputSource in inputSourceValue)
                {
                    readCount += inputSource.GetPointsReadCount();
                }
            }
            return readCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetTotalPoints()
        {
            long totalPointsCount = 0;
            foreach (var inputSourceValue in _dictInputSources.Values)
            {
                foreach (var inputSource in inputSourceValue)
                {
                    totalPointsCount += inputSource.GetTotalPoints();
                }
            }
            return totalPointsCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetProgress()
        {
            // Cleared first so the loop takes the first reader's path in dictionary order; it
            // stays null when there are no readers.
            CurrentInputFile = null;
            foreach (var inputSourceValue in _dictInputSources.Values)
            {
                foreach (var inputSource in inputSourceValue)
                {
                    if (CurrentInputFile == null)
                        CurrentInputFile = inputSource.InputFile;

                    inputSource.ResetProgress();
                }
            }
        }

        /// <summary>
        /// Starts from an empty envelope and grows it over every reader's envelope, with
        /// delTransform passed on to each reader. Envelopes (0,0)-(1,1) and (2,-1)-(3,0) give
        /// bboxAll (0,-1)-(3,1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Pair<PointInputSource, Envelope>> GetMinMax(out Envelope bboxAll, PointcloudConverter.TransformCoordinateDelegate delTransform = null)
        {
            bboxAll = new Envelope();
            var list = new List<Pair<PointInputSource, Envelope>>();
            foreach (var inputSourceValue in _dictInputSources.Values)
            {
                foreach (var inputSource in inputSourceValue)
                {
                    var envelopeInputsource = inputSource.GetMinMax(delTransform);
                    bboxAll.ExpandToInclude(envelopeInputsource);
                    list.Add(new Pair<PointInputSource, Envelope>(inputSource, envelopeInputsource));
                }
            }

            return list;
        }

        /// <summary>
        /// Uses at least one thread, so an iThreads of 0 or less becomes 1. Each task calls the
        /// factories itself, so every task gets its own reducer, corrector, timestamp provider and
        /// undulator, and a null factory gives a null member. After all tasks end, only the first
        /// queued exception is rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadPoints(System.Func<PointcloudReducer> getReducer,
                               System.Func<IPointcloudHeightCorrector> getHeightCorrector,
                               System.Func<ITimestampProvider> getTimestampProvider,
                               System.Func<BinaryHelper> getUndulator,
                               PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters,
                               PointcloudConverter.TransformCoordinateDelegate delTransform,
                               int iThreads, System.Func<bool> delRun = null)
        {
            var exceptions = new System.Collections.Concurrent.ConcurrentQueue<System.Exception>();
            var worker = new Worker((uint)System.Math.Max(iThreads, 1), true);
            try
            {
                ResetProgress();
                foreach(var inputSourceEntry in _dictInputSources)
                {
                    var iRoute = inputSourceEntry.Key;
                    foreach (var input in inputSourceEntry.Value)
                    {
                        CurrentInputFile = input.InputFile;
                        // Fired on the calling thread when the reader is queued, so handlers may
                        // run while earlier readers are still being read.
                        FireOnNewInputSource(this, new EventArgs<Pair<int, PointInputSource>>(new Pair<int, PointInputSource>(iRoute, input)));

                        worker.Enqueue(() =>
                        {
                            // Context must be created inside the thread!
                            PointReadContext readContext = null;
                            try
                            {
                                readContext = new PointReadContext(input,
                                                                   getReducer != null ? getReducer() : null,
                                                                   getHeightCorrector != null ? getHeightCorrector() : null,
                                                                   getTimestampProvider != null ? getTimestampProvider() : null,
                                                                   getUndulator != null ? getUndulator() : null);
                                // important to update the timestamps for all threads
                                readContext.TimestampProvider?.OnNextFile(input.InputFile);

                                // A false answer cancels this reader before any point is read; the
                                // abort is swallowed below, so it does not count as an error.
                                if (delRun != null && !delRun())
                                    throw new TaskAbortException();

                                input.ReadPoints(readContext, delCalcSqureMeters, delTransform, delRun);
                            }
                            catch (TaskAbortException)
                            {
                            }
                            catch (System.Exception ex)
                            {
                                // Each failure is handled and queued rather than leaving the
                                // worker thread, so the other readers keep running.
                                ex.Handle(this);
                                exceptions.Enqueue(ex);
                            }
                            finally
                            {
                                CoreTools.SaveDispose(ref readContext);
                            }
                        });
                    }
                }            
            }
            finally
            {
                // Waiting in finally means no task still uses the readers once this method
                // returns, even if queuing throws.
                worker.WaitForAllWorkersFinished();
            }

            if (exceptions.TryDequeue(out var exception))
                throw exception;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            foreach (var inputSourceValue in _dictInputSources.Values)
            {
                foreach (var inputSource in inputSourceValue)
                {
                    inputSource.Dispose();
                }
            }
        }
        #endregion
    }
}
