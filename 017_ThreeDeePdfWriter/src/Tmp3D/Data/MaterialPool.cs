using System;
using System.Collections;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// The materials of a model, each kept once: asking for a material like one already held
    /// gives that one back. The order is the order the writer numbers them in.
    /// </summary>
    public class MaterialPool : IEnumerable<Material>
    {
        private readonly List<Material> _listMaterials = new List<Material>();

        public int MaterialCount => _listMaterials.Count;

        /// <summary>
        /// Returns the held material like the one described, or adds it. Alpha is given from 0 to
        /// 1 and is kept as a byte.
        /// </summary>
        public Material GetMaterial(byte red, byte green, byte blue, float fAlpha, string strTexture, byte ambient, byte diffuse, bool bLighted = true)
        {
            byte alpha = Convert.ToByte(Math.Max(0f, Math.Min(1f, fAlpha)) * 255f);
            return GetMaterial(new Material(red, green, blue, alpha, strTexture, ambient, diffuse, bLighted), false);
        }

        /// <summary>
        /// Returns the held material like the given one (colour ignored when bIgnoreColor), or
        /// adds the given one.
        /// </summary>
        internal Material GetMaterial(Material material, bool bIgnoreColor)
        {
            foreach (Material m in _listMaterials)
            {
                if (m.IsLike(material, bIgnoreColor))
                {
                    return m;
                }
            }

            _listMaterials.Add(material);
            return material;
        }

        /// <summary>
        /// Index of the material in the pool, or -1.
        /// </summary>
        public int GetIndex(Material material)
        {
            return _listMaterials.IndexOf(material);
        }

        public IEnumerator<Material> GetEnumerator()
        {
            return _listMaterials.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
