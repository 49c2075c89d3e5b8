namespace AlvoZo.PANOProcess.Mesh.Datasources
{
    // Mesh.Datasources.MeshInputSource
    using System;

    using GeoAPI.Geometries;

    using AlvoZo.PANOProcess.Pointcloud;
    using AlvoZo.PANOProcess.Pointcloud.Datasources;
    using AlvoZo.PANOProcess.Utils;

    using SlimMath;

    using global::Shared.Geo.Interfaces;

    /// <summary>
    /// Everything that can hold mesh data must derive from this class.
    /// </summary>
    public abstract class MeshInputSource : IDisposable
    {
        #region Public Properties

        /// <summary>
        /// Get InputFile
        /// </summary>
        public abstract string InputFile { get; }

        /// <summary>
        /// Get/Set InputRegion
        /// </summary>
        public abstract GeometryDisjointTester InputRegion { get; set; }

        /// <summary>
        /// Get the offset to be used for coordinate translation. This will only be used if coordinates are to big for float(4 byte)
        /// </summary>
        public IVertex CoordinateTranslationOffset { get { return Parent != null ? Parent.CoordinateTranslationOffset : null; } }

        /// <summary>
        /// Get/set Parent
        /// </summary>
        public MeshInputSourceDescriptor Parent { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Shared with derived sources and passed in by the creator; this base class neither
        /// creates nor disposes it.
        /// </summary>
        protected MeshPool _pool;

        protected MeshInputSource(MeshInputSourceDescriptor parent, MeshPool pool)
        {
            Parent = parent;
            _pool = pool;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get number of total triangles that file contains (errechnet aus Dateigröße)
        /// </summary>
        public abstract long GetTotalTriangles();

        public abstract long GetTrianglesRead();

        /// <summary>
        /// The optional delegate lets bounds be computed in transformed coordinates; null means the
        /// raw file coordinates are used.
        /// </summary>
        public abstract Envelope GetMinMax(PointcloudConverter.TransformCoordinateDelegate delTransform = null);

        /// <summary>
        /// delRun, when given, is a run-check callback a source can poll during streaming; null
        /// leaves it unset.
        /// </summary>
        public abstract void ReadTriangles(PointReadContext context, PointcloudConverter.CalcSqureMetersDelegate delCalcSqureMeters, 
            PointcloudConverter.TransformCoordinateDelegate delTransform, Func<bool> delRun = null);

        public abstract void Dispose();
        #endregion
    }
}
