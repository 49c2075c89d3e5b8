using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.PANOProcess.Utils;



using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Mesh.Datasources;
using AlvoZo.Shared.Classes;


using Shared.Core;
using Shared.Core.Common;

namespace AlvoZo.PANOProcess.Mesh
{
    using global::Shared.Core.Common; // Pair<,> is Shared.Core's here, not AlvoZo.Shared.Classes'
    /// <summary>
    /// Describes the mesh sources which are input to the conversion to things like tiles or 3D models.
    /// </summary>
    public partial class MeshInputSourceCollection : InputSourceCollection<MeshInputSource>
    {
        #region members


        /// <summary>
        /// The collection of input sources.
        /// </summary>
        private readonly IDictionary<int, List<MeshInputSource>> _dictInputSources;
        #endregion

        #region properties

        /// <summary>
        /// Returns null for a path without an extension; any other path gets no source built and
        /// throws.
        /// </summary>
        public static MeshInputSource GetInputSource(string strInput, FileLogger logger, int iRoute, MeshInputSourceCollection parent)
        {
            var ext = Path.GetExtension(strInput);
            if (string.IsNullOrEmpty(ext))
                return null;
            var inputTypeLower = ext.ToLower();
            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            throw new NotImplementedException("Constructor of MeshInputSource misses here.");
        }

        /// <summary>
        /// Handlers are stored on the parent bundle, not on this collection, so subscribers of the
        /// bundle also get events from every collection.
        /// </summary>
        public override event EventHandler<global::Shared.Core.Common.EventArgs<Pair<int, MeshInputSource>>> OnNewInputSource
        {
            add { ParentBundle.OnNewInputSource += value; }
            remove { ParentBundle.OnNewInputSource -= value; }
        }

        /// <summary>
        /// Determines the bounding box of the region which is used to clip point clouds against.
        /// </summary>
        /// <remarks>
        /// The bounding box is used to only get the intersection of the input and the region which makes up the region.
        /// In addition it implicitly represents the maximum possible file region.
        /// Depending on the type of the input and on more if the output files actually intersect the region.
        /// </remarks>
        public override GeometryDisjointTester InputRegion
        {
            get
            {
                // Takes the region of the first input of each key and returns the first one that
                // is not null. An empty list for a key would throw here.
                return _dictInputSources.Select(inputSource => inputSource.Value[0].InputRegion)
                        .FirstOrDefault(ir => ir != null);
            }
            set
            {
                foreach (var kvp in _dictInputSources)
                {
                    foreach (var input in kvp.Value)
                    {
                        input.InputRegion = value;
                    }
                }
            }
        }

        /// <summary>
        /// The collection of input sources.
        /// </summary>
        public override IDictionary<int, List<MeshInputSource>> InputFiles
        {
            get
            {
                // Returns the live dictionary, so changes made by the caller affect this
                // collection directly.
                return _dictInputSources;
            }
        }

        /// <summary>
        /// The name of the current input file which is being read.
        /// </summary>
        public string CurrentInputFile { get; private set; }

        public MeshInputSourceDescriptor ParentDescriptor { get; private set; }

        public MeshInputSourceBundle ParentBundle { get; private set; }
        #endregion

        #region methods
        /// <summary>
        /// Sends an event indicating the start or end of an input file.
        /// </summary>
        /// <param name="meshInputCollection">The input collection.</param>
        /// <param name="eventArgs">The event arguments which also provide the point input source.</param>
        protected void FireOnNewInputSource(MeshInputSourceCollection meshInputCollection, global::Shared.Core.Common.EventArgs<Pair<int, MeshInputSource>> eventArgs)
        {
            ParentBundle.FireOnNewInputSource(meshInputCollection, eventArgs);
        }

        /// <summary>
        /// Resets the progress, effectively starting the progress from scratch.
        /// </summary>
        public void ResetProgress()
        {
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
            var lstInputs = new List<Pair<MeshInputSource, Envelope>>();
            // Each file is read once for its box, and the same box goes both into the total and
            // into the list, so overviews do not read the file again.
            foreach (var pairSource in _dictInputSources.Values)
            {
                foreach (var input in pairSource)
                {
                    var bbox = input.GetMinMax(delTransform);
                    bboxAll.ExpandToInclude(bbox);
                    lstInputs.Add(new Pair<MeshInputSource, Envelope>(input, bbox));
                }
            }
            return lstInputs;
        }

        /// <summary>
        /// Reads the triangles.
        /// </summary>
        /// <param name="delCalcSqureMeters">The del calc squre meters.</param>        
        /// <param name="delTransform">The function which transforms this file's coordinate into another coordinate system.</param>
        /// <param name="iThreads">The desired number of threads to be used.</param>
        /// <param name="delRun">The <see cref="Func{T}"/> which can check whether the operation should continue.</param>
        public void ReadTriangles(PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters, PointcloudConverter.TransformCoordinateDelegate delTransform, int iThreads, Func<bool> delRun = null)
        {
            var exceptions = new ConcurrentQueue<Exception>();
            // At least one thread is used even when iThreads is zero or negative.
            var worker = new Worker((uint)Math.Max(iThreads, 1), true, 0, 100);
            try
            {
                ResetProgress();


                foreach (var kvp in _dictInputSources)
                {
                    var iEtage = kvp.Key;
                    foreach (var input in kvp.Value)
                    {


                        // Set and the event fired when the file is queued, not when its reading
                        // starts, so with several threads these run ahead of the actual reading.
                        CurrentInputFile = input.InputFile;
                        // Declared inside the loop so each queued job has its own context variable
                        // to dispose in its finally block.
                        PointReadContext ctx = null;
                        FireOnNewInputSource(this, new global::Shared.Core.Common.EventArgs<Pair<int, MeshInputSource>>(new Pair<int, MeshInputSource>(iEtage, input)));
                        worker.Enqueue(() =>
                        {
                            try
                            {
                                input.ReadTriangles(ctx, delCalcSqureMeters, delTransform, delRun);
                            }
                            catch (TaskAbortException)
                            {
                                // do nothing
                            }
                            catch (Exception ex)
                            {
                                ex.Handle(this);
                                // Errors are collected instead of thrown so the other files keep
                                // reading and the workers can all finish.
                                exceptions.Enqueue(ex);
                            }
                            finally
                            {
                                CoreTools.SaveDispose(ref ctx);
                            }
                        });
                    }
                }

            }
            finally
            {
                // Waits for every queued job even when queuing failed, so no job still runs when
                // this method returns or throws.
                worker.WaitForAllWorkersFinished();
            }


            Exception e;

            // Only the first collected error is rethrown; any other errors stay in the queue and
            // are not reported.
            if (exceptions.TryDequeue(out e))
                throw e;
        }

        /// <summary>
        /// Gets the amount of triangles read so far.
        /// </summary>
        /// <returns>The amount of triangles read.</returns>
        public long GetTrianglesRead()
        {
            // Sums the counters of all inputs. Other threads may still be changing them, so the
            // total is a snapshot.
            long lTriangles = 0;
            foreach (var pairSource in _dictInputSources.Values)
            {
                foreach (var input in pairSource)
                    lTriangles += input.GetTrianglesRead();
            }


            return lTriangles;
        }

        /// <summary>
        /// Gets the total amount of triangles regardless of having been read yet.
        /// </summary>
        /// <returns>The total amount of triangles.</returns>
        public long GetTotalTriangles()
        {
            long lTriangles = 0;
            foreach (var pairSource in _dictInputSources.Values)
            {
                foreach (var input in pairSource)
                    lTriangles += input.GetTotalTriangles();
            }


            return lTriangles;
        }

        public override void Dispose()
        {
            foreach (var pairSource in _dictInputSources.Values)
            {
                foreach (var input in pairSource)
                {
                    input.Dispose();
                }
            }
        }
        #endregion
    }
}
