/*
 * Sorts incoming triangles into square tiles on disk, so that large meshes need not be held in
 * memory. After Initialize supplies the overall bounds, tile size and color flag, each Add takes
 * the triangle's centroid, derives a tile index pair and appends the triangle to that tile's
 * temporary file through a TileContext that is created on first use. Each context keeps its file
 * open, counts its triangles and grows its own envelope from the vertices it writes. Dispose
 * closes every context and then deletes the whole temporary folder, so any use of the tile files
 * must happen before that.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared.Classes;
using Shared.Core;
using Shared.Geo;

namespace AlvoZo.PANOProcess.Mesh
{
    /// <summary>
    /// Container for all triangles
    /// </summary>
    public class MeshPool : IDisposable
    {
        #region Properties

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.TriangleCount == 0;
            }
        }

        /// <summary>
        /// Counts only triangles accepted by Add; those dropped because the pool was not
        /// initialized are not counted.
        /// </summary>
        public int TriangleCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// True once Initialize has been given a non-null envelope; calling Initialize with null
        /// leaves the pool uninitialized and Add ignores everything.
        /// </summary>
        public bool IsInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._envBounds != null;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Temporary directory for 
        /// </summary>
        private readonly string _strTempDirectory;

        /// <summary>
        /// Dictionary with mesh tile context
        /// </summary>
        private Dictionary<Pair<int>, TileContext> _dicTiles;

        /// <summary>
        /// Current read index of triangles
        /// </summary>
        private int _iRead;

        /// <summary>
        /// Calculated entire bounds across all triangles
        /// </summary>
        private Envelope _envBounds;

        /// <summary>
        /// Whether to export the vertices' colors in the export files
        /// </summary>
        private bool _bUseColor;

        /// <summary>
        /// Size of one tile
        /// </summary>
        private double _dTileSize;

        #endregion

        #region Nested classes

        /// <summary>
        /// Context for mesh tiles
        /// </summary>
        public class TileContext : IDisposable
        {
            #region Properties

            public int IndexX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                private set;
            }

            public int IndexY
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                private set;
            }

            /// <summary>
            /// Kept as a long per tile, while the pool-wide count is an int.
            /// </summary>
            public long TriangleCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                private set;
            }

            /// <summary>
            /// Null until the first triangle is written. It covers every vertex written, which can
            /// reach past the tile's own cell because the tile is chosen by centroid only.
            /// </summary>
            public Envelope Bounds
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                private set;
            }

            #endregion

            #region Members

            /// <summary>
            /// Reader for accessing the triangles
            /// </summary>
            private BinaryReader _reader;

            /// <summary>
            /// Writer for writes to the triangles
            /// </summary>
            private BinaryWriter _writer;

            /// <summary>
            /// The underlying fil
            /// </summary>
            private readonly string _strFilename;

            #endregion

            #region Constructor

            /// <summary>
            /// Initializes the mesh tile context read/write file
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TileContext(int iX, int iY, string strTempDirectory)
            {
                // The tile file lives at <temp>/<X>/<Y>.dat; nothing is created or opened here,
                // only on the first AddTriangle.
                this.IndexX = iX;
                this.IndexY = iY;
                this.TriangleCount = 0;
                this.Bounds = null;

                // filename for read/write
                this._strFilename = Path.Combine(strTempDirectory, iX + "\\" + iY + ".dat");
            }

            #endregion

            #region Pulic methods

            /// <summary>
            /// Writes a triangle to the tile file and expands the tile bounds
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddTriangle(Triangle tri, bool bIncludeColor)
            {
                // The file and its folder are created lazily on the first triangle;
                // FileMode.Create truncates any file left with the same indices, and the writer
                // stays open (and possibly buffered) until Dispose.
                if (this._writer == null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(this._strFilename));
                    FileStream e = new FileStream(this._strFilename, FileMode.Create, FileAccess.Write, FileShare.None);
                    this._writer = new BinaryWriter(e);
                }

                // Iterates over however many vertices the triangle carries rather than a fixed
                // three.
                for (int iV = 0; iV < tri.Vertices.Length; iV++)
                {
                    // Coordinates are doubles, so without color each vertex takes 24 bytes (X, Y,
                    // Z at 8 bytes each).
                    this._writer.Write(tri.Vertices[iV].X);

                    if (bIncludeColor)
                    {
                        this._writer.Write(tri.Colors[iV].B);
                        this._writer.Write(tri.Colors[iV].G);
                        this._writer.Write(tri.Colors[iV].R);
                        this._writer.Write(tri.Colors[iV].A);
                    }

                    this._writer.Write(tri.Vertices[iV].Y);

                    if (bIncludeColor)
                    {
                        this._writer.Write(tri.Colors[iV].B);
                        this._writer.Write(tri.Colors[iV].G);
                        this._writer.Write(tri.Colors[iV].R);
                        this._writer.Write(tri.Colors[iV].A);
                    }

                    this._writer.Write(tri.Vertices[iV].Z);

                    if (bIncludeColor)
                    {
                        this._writer.Write(tri.Colors[iV].B);
                        this._writer.Write(tri.Colors[iV].G);
                        this._writer.Write(tri.Colors[iV].R);
                        this._writer.Write(tri.Colors[iV].A);
                    }

                    // Expand bounds cominingly
                    Coordinate cVertex = new CoordinateZ(tri.Vertices[iV].X, tri.Vertices[iV].Y, tri.Vertices[iV].Z);
                    // The first vertex seeds the envelope; every later vertex expands it.
                    if (this.Bounds == null)
                        this.Bounds = new Envelope(cVertex);
                    else
                        this.Bounds.ExpandToInclude(cVertex);
                }

                this.TriangleCount++;
            }

            /// <summary>
            /// Closes the underlying writer and reader
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Fields are nulled after disposing, so calling Dispose again is harmless.
                if (this._writer != null)
                {
                    this._writer.Dispose();
                    this._writer = null;
                }

                if (this._reader != null)
                {
                    this._reader.Dispose();
                    this._reader = null;
                }
            }

            #endregion
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the mesh triangle pool
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeshPool()
        {
            this._strTempDirectory = PathHelper.GetTempFolder("MeshPool");

            // Members
            this._envBounds = null;
            this.TriangleCount = 0;
        }

        /// <summary>
        /// Initializes the mesh pool settings and bounds required for the triangle Add functions
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(Envelope envBounds, bool bUseColor, double dTileSize)
        {
            // Values apply only to later Add calls; triangles already written keep the tile they
            // were assigned under the earlier bounds and tile size.
            this._envBounds = envBounds;
            this._bUseColor = bUseColor;
            this._dTileSize = dTileSize;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a triangle to the pool and records it in the tile containing its centroid
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Triangle tri)
        {
            // Triangles added before Initialize are silently dropped and not counted.
            if (this._envBounds == null)
                return; // pool not initialized

            // Calc centroid
            Vertex vCenterTriangle = new Vertex
            {
                X = (tri.Vertices[0].X + tri.Vertices[1].X + tri.Vertices[2].X) / 3,
                Y = (tri.Vertices[0].Y + tri.Vertices[1].Y + tri.Vertices[2].Y) / 3,
                Z = (tri.Vertices[0].Z + tri.Vertices[1].Z + tri.Vertices[2].Z) / 3
            };

            // Convert.ToInt32 rounds to nearest (ties to even) rather than truncating; with
            // MinX=100 and tile size 1000, a centroid X of 1550 gives 1.45 → 1, while 1650 gives
            // 1.55 → 2, and a centroid below MinX can give a negative index.
            int iX = Convert.ToInt32((vCenterTriangle.X - this._envBounds.MinX) / this._dTileSize);
            int iY = Convert.ToInt32((vCenterTriangle.Y - this._envBounds.MinY) / this._dTileSize);

            // The dictionary is created on the first accepted triangle, so a pool that received
            // nothing has no contexts to dispose.
            if (this._dicTiles == null)
                this._dicTiles = new Dictionary<Pair<int>, TileContext>();

            Pair<int> ptTile = new Pair<int>(iX, iY);
            // One context per index pair; all later triangles for that pair append to the same
            // open file.
            if (!this._dicTiles.ContainsKey(ptTile))
                this._dicTiles.Add(ptTile, new TileContext(iX, iY, this._strTempDirectory));
            this._dicTiles[ptTile].AddTriangle(tri, this._bUseColor);

            this.TriangleCount++;
        }

        /// <summary>
        /// Cleans up all temporary data currently used
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Contexts are disposed first so their file handles are closed before the folder is
            // deleted.
            if (this._dicTiles != null)
            {
                foreach (var pair in this._dicTiles)
                    pair.Value.Dispose();
                this._dicTiles = null;
            }

            // Cleanup temporary data. Can fail if the process is still reading or writing to it
            try
            {
                // Any exception from deleting is swallowed, so Dispose does not throw here and the
                // folder may remain on disk.
                CoreTools.SaveDeleteDirectory(this._strTempDirectory, true, false, false);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion
    }
}
