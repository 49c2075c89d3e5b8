/*
 * Describes one tile of the mesh grid: its variant, grid indices, offset in meters and float
 * bounds, plus the meshes and materials it carries in memory. MeshMetadata persists only the
 * descriptive fields, while Save writes the meshes themselves to a separate file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ThreeDeePdfWriter.Tmp3D.Data;

namespace AlvoZo.PANOProcess.Mesh
{
    public class MeshTile
    {
        #region Members

        public readonly int Variant;

        public readonly int IndexX;

        public readonly int IndexY;

        // offset in meters
        public int OffsetX;
        public int OffsetY;

        // meters
        public float MinX;
        public float MinY;
        public float MinZ;
        public float MaxX;
        public float MaxY;
        public float MaxZ;

        /// <summary>
        /// Replaced with a fresh empty list by Clone(false); Clone(true) shares this list with the
        /// original.
        /// </summary>
        public List<global::AlvoZo.PANOProcess.Mesh.Mesh> Meshes;

        public Material[] Materials;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeshTile(int iVariant, int iIndexX, int iIndexY)
        {
            this.Meshes = new List<AlvoZo.PANOProcess.Mesh.Mesh>();

            this.Variant = iVariant;
            this.IndexX = iIndexX;
            this.IndexY = iIndexY;
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeshTile Clone(bool bWithMeshes)
        {
            // MemberwiseClone is shallow: the readonly indices and the bounds are copied, but
            // Materials and, unless replaced below, Meshes refer to the same objects as the
            // original.
            MeshTile clone = (MeshTile) this.MemberwiseClone();
            if (!bWithMeshes)
                clone.Meshes = new List<AlvoZo.PANOProcess.Mesh.Mesh>();
            return clone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(MeshMetadata meta, string strFilename, MeshTile meshTile, global::Shared.Formats.Utils.MeshRasteringHelper rasteringRaster)
        {
            string strDir = Path.GetDirectoryName(strFilename);
            if (!Directory.Exists(strDir))
                Directory.CreateDirectory(strDir);

            using (FileStream fs = new FileStream(strFilename, FileMode.Create))
            using (BinaryWriter writer = new BinaryWriter(fs, Encoding.UTF8))
            {
                // The file holds a mesh count followed by each mesh's own encoding; the meshTile
                // argument, not this instance, is what each mesh receives.
                writer.Write(this.Meshes.Count);
                foreach (Mesh mesh in this.Meshes)
                    mesh.Write(writer, meta, meshTile);
            }
        }

        #endregion
    }
}
