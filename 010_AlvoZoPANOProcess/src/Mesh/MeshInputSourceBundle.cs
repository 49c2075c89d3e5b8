using System;
using System.Collections.Generic;

using System.Linq;
using GeoAPI.Geometries;

using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Mesh.Datasources;
using Shared.Core.Common;

namespace AlvoZo.PANOProcess.Mesh
{
    /// <summary>
    /// Groups several descriptors so the caller sees one input: region, progress, bounding box and
    /// triangle counts are combined over all of them in list order.
    /// </summary>
    public class MeshInputSourceBundle : Pointcloud.Datasources.IProgress, IDisposable
    {
        public event EventHandler<global::Shared.Core.Common.EventArgs<Pair<int,AlvoZo.PANOProcess.Mesh.Datasources.MeshInputSource>>> OnNewInputSource;

        #region members
        private readonly List<MeshInputSourceDescriptor> _listSources;

        private TimeRemainingInfoPercent _timeRemainingInfo;

        private MeshInputSourceDescriptor _current;
        #endregion

        #region properties
        /// <summary>
        /// Determines the bounding box of the region which is used to clip point clouds against.
        /// </summary>
        /// <remarks>
        /// The bounding box is used to get only the intersection of the input and the region which makes up the region.
        /// In addition, it implicitly represents the maximum possible file region.
        /// It depends on the type of the input and on more if the output files actually intersect the region.
        /// </remarks>
        public GeometryDisjointTester InputRegion
        {
            get
            {
                // Only the first descriptor is asked, because the setter writes the same region to
                // every descriptor.
                if (_listSources.Count > 0)
                    return _listSources[0].InputSources.InputRegion;

                return null;
            }
            set
            {
                // Each collection passes the region on to every one of its inputs, so setting it
                // here clips every file of every descriptor.
                foreach (var listInputSource in _listSources)
                    listInputSource.InputSources.InputRegion = value;
            }
        }

        /// <summary>
        /// Builds a new merged dictionary on each call. Inputs with the same key from several
        /// descriptors end up in one list, in descriptor order, so changing the result does not
        /// change the descriptors.
        /// </summary>
        public IDictionary<int, List<MeshInputSource>> InputFiles
        {
            get
            {
                var r = new Dictionary<int, List<MeshInputSource>>();
                foreach (var l in _listSources)
                {
                    foreach (var kvp in l.InputSources.InputFiles)
                    {
                        List<MeshInputSource> l2;
                        if (!r.TryGetValue(kvp.Key, out l2)) r[kvp.Key] = l2 = new List<MeshInputSource>();
                        l2.AddRange(kvp.Value);
                    }
                }
                return r;
            }
        }

        /// <summary>
        /// The name of the current input file which is being read.
        /// </summary>
        public string CurrentInputFile
        {
            get
            {
                return _current.InputPath;
            }
        }
        #endregion

        #region constructors and destructors
        public MeshInputSourceBundle(IList<MeshInputSourceDescriptor> listSources)
        {
            _listSources = new List<MeshInputSourceDescriptor>(listSources);
            // The constructor needs at least one descriptor; an empty list makes this line throw.
            // Reading falls back to the first descriptor when it ends.
            _current = _listSources[0];
        }
        #endregion

        #region methods
        internal void FireOnNewInputSource(MeshInputSourceCollection pointInputCollection, global::Shared.Core.Common.EventArgs<Pair<int, MeshInputSource>> eventArgs)
        {
            if (OnNewInputSource != null)
                OnNewInputSource(pointInputCollection, eventArgs);
        }

        /// <summary>
        /// Gets the progress of the current input.
        /// </summary>
        /// <returns>The progress as the share of all read triangles of all input triangles.</returns>
        public ITimeRemainingInfo GetStreamProgress()
        {
            // Copied to a local once because ReadTriangles sets the field to null when reading
            // ends, which can happen while this method runs on another thread.
            var trackTimeLeft = _timeRemainingInfo;
            if (trackTimeLeft == null)
                return null;

            long totalBytesRead = 0;
            long totalBytesTotal = 0;
            foreach (var listInputSource in _listSources)
            {
                var bytesRead = listInputSource.InputSources.GetTrianglesRead();
                var bytesTotal = listInputSource.InputSources.GetTotalTriangles();
                totalBytesRead += bytesRead;
                totalBytesTotal += bytesTotal;
            }
            // Progress is the share of triangles, not bytes, despite the names. Example: 250 of
            // 1000 triangles read gives 0.25. With no triangles known it stays 0 so nothing is
            // divided by zero.
            var percentage = totalBytesTotal > 0
                ? (double) totalBytesRead /totalBytesTotal
                : 0;

            trackTimeLeft.SetProgress(percentage);

            return trackTimeLeft;
        }

        public void Dispose()
        {
            foreach (var meshInputSourceDescriptor in _listSources)
            {
                // A failure in one descriptor must not stop the others from being disposed, so
                // exceptions are swallowed here and only break into an attached debugger.
                try
                {
                    meshInputSourceDescriptor.Dispose();
                }
                catch (Exception)
                {
                    if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                }
            }

            // Clearing the list makes a second Dispose call do nothing, but InputRegion then
            // returns null and ReadTriangles would fail on an empty list.
            _listSources.Clear();
        }

        /// <summary>
        /// Resets the progress, effectively starting the progress from scratch.
        /// </summary>
        public void ResetProgress()
        {
            foreach (var listInputSource in _listSources)
                listInputSource.InputSources.ResetProgress();
        }

        /// <summary>
        /// Gets the minimum and maximum value for the bounding box of the input files.
        /// </summary>
        /// <param name="bboxAll">The overall bounding box of all input files.</param>
        /// <param name="delTransform">The transform delegate.</param>
        /// <returns>A list of all inputs with the bounding boxes. These are used for the overviews. Each file is read only once for it.</returns>
        public IList<Pair<MeshInputSource, Envelope>> GetMinMax(out Envelope bboxAll, PointcloudConverter.TransformCoordinateDelegate delTransform = null)
        {
            bboxAll = new Envelope();

            var lst = new List<Pair<MeshInputSource, Envelope>>();
            foreach (var listInputSource in _listSources)
            {
                Envelope bboxSub;
                var part = listInputSource.InputSources.GetMinMax(out bboxSub, delTransform);
                // The combined box grows by each descriptor's box. A descriptor without inputs
                // gives an empty envelope, which adds nothing.
                bboxAll.ExpandToInclude(bboxSub);

                lst.AddRange(part);
            }
            return lst;
        }

        /// <summary>
        /// Reads the triangles.
        /// </summary>
        /// <param name="delCalcSqureMeters">The function which calculates the surface.</param>        
        /// <param name="delTransform">The function which transforms the file reference coordinate into another coordinate system.</param>
        /// <param name="iThreads">The desired number of threads to be used.</param>
        /// <param name="delRun">The <see cref="Func{T}"/> which can check whether the operation should continue.</param>
        public void ReadTriangles(PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters, PointcloudConverter.TransformCoordinateDelegate delTransform, int iThreads, Func<bool> delRun = null)
        {
            // A new progress tracker is created for each run. GetStreamProgress returns null
            // outside a run because the field is null then.
            _timeRemainingInfo = new TimeRemainingInfoPercent();
            foreach (var listInputSource in _listSources)
            {
                // Descriptors are read one after another, and each may use several threads inside;
                // _current gives CurrentInputFile the path of the descriptor being read.
                _current = listInputSource;
                listInputSource.InputSources.ReadTriangles(delCalcSqureMeters, delTransform, iThreads, delRun);
            }

            _current = _listSources[0];
            _timeRemainingInfo = null;
        }

        /// <summary>
        /// Gets the total amount of triangles of all inputs.
        /// </summary>
        /// <returns>The total amount of triangles.</returns>
        public long GetTotalTriangles()
        {
            long lTriangles = 0;
            foreach (var listInputSource in _listSources)
                lTriangles += listInputSource.InputSources.GetTotalTriangles();


            return lTriangles;
        }
        #endregion
    }
}
