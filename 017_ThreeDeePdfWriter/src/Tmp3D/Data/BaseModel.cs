using System.Collections.Generic;

using SlimMath;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// A model: its groups, the pool of materials their faces use, the bounds of its positions
    /// and its geo reference.
    /// </summary>
    public class BaseModel<G, V>
        where G : BaseGroup<V>
        where V : VertexPositionNormalTexture
    {
        public List<G> Groups { get; private set; }
        public MaterialPool Materials { get; private set; }
        public Vector3 Minimum { get; set; }
        public Vector3 Maximum { get; set; }
        public Vector3d GeoReference { get; set; }

        public BaseModel()
        {
            Groups = new List<G>();
            Materials = new MaterialPool();
            // Empty bounds, so the first position widened into them sets both.
            Minimum = new Vector3(float.MaxValue);
            Maximum = new Vector3(float.MinValue);
        }

        /// <summary>
        /// True when a top-level group has this id.
        /// </summary>
        public bool HasGroup(string strId)
        {
            foreach (G g in Groups)
            {
                if (g.Id == strId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the pool again from the materials the faces use, so materials that became alike
        /// (e.g. now pointing at the same atlas) are merged and unused ones dropped. Without
        /// bAllowMaterialWithTextureAndColor, textured materials are merged whatever their colour.
        /// </summary>
        public void RebuildMaterialPool(bool bAllowMaterialWithTextureAndColor)
        {
            MaterialPool pool = new MaterialPool();
            foreach (G g in Groups)
            {
                RebuildMaterials(pool, g, bAllowMaterialWithTextureAndColor);
            }

            Materials = pool;
        }

        private static void RebuildMaterials(MaterialPool pool, BaseGroup<V> g, bool bAllowMaterialWithTextureAndColor)
        {
            foreach (Face f in g.Faces)
            {
                if (f.Material != null)
                {
                    f.Material = pool.GetMaterial(f.Material, f.Material.HasTexture && !bAllowMaterialWithTextureAndColor);
                }
            }

            foreach (BaseGroup<V> sub in g.SubGroups)
            {
                RebuildMaterials(pool, sub, bAllowMaterialWithTextureAndColor);
            }
        }
    }
}
