/*
 * Defines the contract every point cloud input source implements, plus the per-read state handed
 * to ReadPoints. A source reports its input file, region filter, point counts and coordinate
 * extent, and streams points through ReadPoints. ReadPoints receives a PointReadContext that
 * bundles the reducer, height corrector, timestamp provider, undulation helper and a cache of
 * binary writers. The context also holds mutable fields (last point, its disjoint flag, point
 * count) that a reader can update between points. Disposing the context releases the undulation
 * helper and the writer cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Utils;
using QuasiGeoid_BKG;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;
using Shared.Geo.Interfaces;
using NetTopologySuite.Geometries;
using AlvoZo.PANOProcess.Pointcloud.Reduction;
using static AlvoZo.PANOProcess.Pointcloud.PointcloudConverter;
using Point = NetTopologySuite.Geometries.Point;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public abstract class PointInputSource : IDisposable 
    {
        public readonly PointInputSourceDescriptor Parent;

        /// <summary>
        /// Taken from the descriptor; yields null when the source was built without a parent.
        /// </summary>
        public IVertex CoordinateTranslationOffset { get { return Parent != null ? Parent.CoordinateTranslationOffset : null; } }

        public abstract string InputFile { get; }
        public abstract GeometryDisjointTester InputRegion { get; set; }

        public abstract long GetPointsReadCount();
        public abstract void ResetProgress();

        public abstract void SetMetas(List<VertexFieldType> listMetas);
        public abstract long GetTotalPoints();
        public abstract Envelope GetMinMax(TransformCoordinateDelegate delTransform = null);

        /// <summary>
        /// delRun is an optional callback the caller can supply to signal whether reading should go
        /// on.
        /// </summary>
        public abstract void ReadPoints(PointReadContext context, CalcSqureMetersDelegate delCalcSqureMeters, TransformCoordinateDelegate delTransform,
            Func<bool> delRun = null);

        public abstract void Dispose();

        protected PointInputSource(PointInputSourceDescriptor parent)
        {
            Parent = parent;
        }
    }

    public class ReadProgress
    {
        public long Current { get; private set; }
        public long Total { get; private set; }

        public ReadProgress(long current, long total)
        {
            Current = current;
            Total = total;
        }
    }


    public class PointReadContext : IDisposable
    {
        public PointInputSource InputSource { get; private set; }
        public PointcloudReducer Reducer { get; private set; }

        public IPointcloudHeightCorrector Corrector { get; private set; }

        public ITimestampProvider TimestampProvider { get; private set; }

        public BinaryHelper Undulator { get; private set; }
        public ResourceCache<System.IO.BinaryWriter> FileCache { get; private set; }

        public Point LastPoint { get; set; }
        public bool LastPointDisjoint { get; set; }

        public long PointCount { get; set; }

        public PointReadContext(PointInputSource inputSource, PointcloudReducer reducer, IPointcloudHeightCorrector corrector, ITimestampProvider timestampProvider, BinaryHelper undulator)
        {
            InputSource = inputSource;
            Reducer = reducer;
            Corrector = corrector;
            TimestampProvider = timestampProvider;
            Undulator = undulator;
            // The cache is built with 100 as its first argument and with the static Dispose below
            // as its callback for releasing writers.
            FileCache = new ResourceCache<System.IO.BinaryWriter>(100, Dispose);
        }

        /// <summary>
        /// Flushes before disposing so buffered bytes reach the stream, and swallows exceptions so
        /// one failing writer does not break cache cleanup.
        /// </summary>
        private static void Dispose(System.IO.BinaryWriter writer)
        {
            try
            {
                writer.Flush();
                writer.Dispose();
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        /// <summary>
        /// Each field is set to null after disposal, so a repeated call skips it and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (Undulator != null)
            {
                Undulator.Dispose();
                Undulator = null;
            }

            if (FileCache != null)
            {
                FileCache.Dispose();
                FileCache = null;
            }
        }
    }
}
