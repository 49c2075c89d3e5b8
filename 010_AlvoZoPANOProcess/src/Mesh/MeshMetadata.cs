/*
 * Reads and writes the binary header of a tiled mesh, which holds the spatial reference id, the
 * range of tile indices, the variant names, the tile size, the origin and one bounds record per
 * tile. Save and Load use the same field order, so any change to one must be mirrored in the
 * other. Callers build the metadata by passing tiles to MeshTilesAdd, which widens the index range
 * as it goes, and then call Save. Load fills a fresh instance from disk and adds to its lists
 * rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using GeoAPI.Geometries;
using Newtonsoft.Json;
using AlvoZo.Shared.Classes;
using Shared.Formats.Pointcloud;
using Shared.Geo;
using Square = Shared.Formats.Pointcloud.Square;

namespace AlvoZo.PANOProcess.Mesh
{
    public class MeshMetadata
    {
        #region Constants

        /// <summary>
        /// Must equal the character count of MagicNumber10 (nine), because Load reads exactly this
        /// many chars and compares them to that string.
        /// </summary>
        public const int MagicNumberLength = 9;

        public const string MagicNumber10 = "TRGRID1.0";

        #endregion

        #region Members

        /// <summary>
        /// Together with the next three fields this is the inclusive range of tile indices: the
        /// constructor seeds it with extremes, MeshTilesAdd widens it and Load overwrites it from
        /// the file.
        /// </summary>
        public int MinIndexX;

        public int MinIndexY;

        public int MaxIndexX;

        public int MaxIndexY;

        /// <summary>
        /// List of mesh group names
        /// </summary>
        public List<string> VariantNames;

        /// <summary>
        /// Size of one mesh tile in meters
        /// (Something like 1000 x 1000 meters)
        /// </summary>
        public double TileSize;

        /// <summary>
        /// Written and read as 8-byte doubles, unlike TileSize, so the full precision of the origin
        /// survives a save and load.
        /// </summary>
        public double OriginX;

        public double OriginY;

        /// <summary>
        /// MinHeight, MaxHeight, VertexFormatHasColor and Squares are not written by Save or read
        /// by Load, so they keep whatever the caller set.
        /// </summary>
        public double MinHeight;

        public double MaxHeight;

        public int SRID;

        /// <summary>
        /// Assigned before the magic check, so after a failed Load it still holds the chars that
        /// were actually read.
        /// </summary>
        public string LoadedMagicNumber;

        public bool VertexFormatHasColor;

        /// <summary>
        /// List of all 3D tiles
        /// </summary>
        public readonly List<MeshTile> MeshTiles;

        /// <summary>
        /// List of available squares. Works in tandem with the mesh sent to the client so the client can determine the actual location of the square
        /// upo request
        /// </summary>
        public Square[] Squares;

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeshMetadata()
        {
            this.VariantNames = new List<string>();

            this.MeshTiles = new List<MeshTile>();

            // Min starts at Int32.MaxValue and Max at Int32.MinValue so the first
            // Math.Min/Math.Max in MeshTilesAdd replaces both; until a tile is added the range is
            // empty (Min > Max).
            this.MinIndexX = Int32.MaxValue;
            this.MinIndexY = Int32.MaxValue;
            this.MaxIndexX = Int32.MinValue;
            this.MaxIndexY = Int32.MinValue;
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(string strFilename)
        {
            // FileShare.None keeps other handles off the file while reading; the lists are
            // appended to, so calling Load twice duplicates variants and tiles.
            using (FileStream fs = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.None))
            using (BinaryReader reader = new BinaryReader(fs, Encoding.UTF8))
            {
                // If the file is shorter than nine chars, fewer chars come back and the comparison
                // below fails, so truncated files also raise the magic number exception.
                char[] cTemp = reader.ReadChars(MeshMetadata.MagicNumberLength);
                this.LoadedMagicNumber = new string(cTemp);

                // Check for the known magic number
                if (this.LoadedMagicNumber != MeshMetadata.MagicNumber10)
                    throw new Exception("mesh.dat has an invalid magic number");

                // Order is SRID, MinX, MaxX, MinY, MaxY, both X values before the Y values,
                // exactly as Save writes them.
                this.SRID = reader.ReadInt32();
                this.MinIndexX = reader.ReadInt32();
                this.MaxIndexX = reader.ReadInt32();
                this.MinIndexY = reader.ReadInt32();
                this.MaxIndexY = reader.ReadInt32();

                // Each name is stored as its char count followed by the chars themselves, so names
                // may be empty (length 0).
                int iVariantCount = reader.ReadInt32();
                for (int g = 0; g < iVariantCount; g++)
                {
                    int iLength = reader.ReadInt32();
                    string strVariant = new string(reader.ReadChars(iLength));
                    this.VariantNames.Add(strVariant);
                }

                // Save writes TileSize as a 4-byte float, so it is read back as a 4-byte float.
                this.TileSize = reader.ReadSingle();
                this.OriginX = reader.ReadDouble();
                this.OriginY = reader.ReadDouble();
                // Each tile record is 44 bytes: five Int32 values (variant, index X/Y, offset X/Y)
                // and six Single bounds (min X/Y/Z, max X/Y/Z).
                int iMeshTiles = reader.ReadInt32();
                for (int i = 0; i < iMeshTiles; i++)
                {
                    int iVariant = reader.ReadInt32();
                    int iIndexX = reader.ReadInt32();
                    int iIndexY = reader.ReadInt32();

                    MeshTile meshTile = new MeshTile(iVariant, iIndexX, iIndexY);
                    meshTile.OffsetX = reader.ReadInt32();
                    meshTile.OffsetY = reader.ReadInt32();
                    meshTile.MinX = reader.ReadSingle();
                    meshTile.MinY = reader.ReadSingle();
                    meshTile.MinZ = reader.ReadSingle();
                    meshTile.MaxX = reader.ReadSingle();
                    meshTile.MaxY = reader.ReadSingle();
                    meshTile.MaxZ = reader.ReadSingle();
                    this.MeshTiles.Add(meshTile);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string strFileName)
        {
            string strDir = Path.GetDirectoryName(strFileName);
            if (!Directory.Exists(strDir))
                Directory.CreateDirectory(strDir);

            // FileMode.Create truncates an existing file, so the header is always rewritten in
            // full.
            using (FileStream fs = new FileStream(strFileName, FileMode.Create))
            using (BinaryWriter writer = new BinaryWriter(fs, Encoding.UTF8))
            {
                // The magic is written as raw chars with no length prefix, which is why Load reads
                // a fixed MagicNumberLength chars.
                writer.Write((MeshMetadata.MagicNumber10).ToCharArray());

                writer.Write(this.SRID);
                writer.Write(this.MinIndexX);
                writer.Write(this.MaxIndexX);
                writer.Write(this.MinIndexY);
                writer.Write(this.MaxIndexY);

                writer.Write(this.VariantNames.Count);
                foreach (string strVariantName in this.VariantNames)
                {
                    writer.Write(strVariantName.Length);
                    writer.Write(strVariantName.ToCharArray());
                }

                // The casts fix each field's on-disk width (4-byte float for TileSize, 8-byte
                // doubles for the origin) independently of the field types.
                writer.Write((float)this.TileSize);
                writer.Write((double)this.OriginX);
                writer.Write((double)this.OriginY);
                writer.Write(this.MeshTiles.Count);
                foreach (MeshTile meshTile in this.MeshTiles)
                {
                    writer.Write(meshTile.Variant);
                    writer.Write(meshTile.IndexX);
                    writer.Write(meshTile.IndexY);
                    writer.Write(meshTile.OffsetX);
                    writer.Write(meshTile.OffsetY);
                    writer.Write(meshTile.MinX);
                    writer.Write(meshTile.MinY);
                    writer.Write(meshTile.MinZ);
                    writer.Write(meshTile.MaxX);
                    writer.Write(meshTile.MaxY);
                    writer.Write(meshTile.MaxZ);
                }
            }
        }

        /// <summary>
        /// Stores the given tile object itself, not a copy, and widens the index range; example: on
        /// fresh metadata adding (3,5) sets MinX=MaxX=3 and MinY=MaxY=5, then adding (1,7) gives
        /// MinX=1 and MaxY=7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MeshTilesAdd(MeshTile clone)
        {
            // Include without expanding -> the grid should be aligned in a way that the offset 0 meters of edge tiles always
            // exactly match the offset of the TargetVolume
            this.MinIndexX = Math.Min(this.MinIndexX, clone.IndexX);
            this.MinIndexY = Math.Min(this.MinIndexY, clone.IndexY);
            this.MaxIndexX = Math.Max(this.MaxIndexX, clone.IndexX);
            this.MaxIndexY = Math.Max(this.MaxIndexY, clone.IndexY);
            MeshTiles.Add(clone);
        }

        #endregion
    }
}
