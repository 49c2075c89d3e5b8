using System.Collections.Generic;
using System.Globalization;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// A named mesh of a model: its vertices, the faces indexing them, its attributes and its
    /// sub groups. The id is the "layer" attribute, or else the group's number.
    /// </summary>
    public class BaseGroup<V>
        where V : VertexPositionNormalTexture
    {
        public int SkpIndex { get; private set; }
        public Dictionary<string, string> Attributes { get; private set; }
        public List<V> Vertices { get; private set; }
        public List<Face> Faces { get; private set; }
        public List<BaseGroup<V>> SubGroups { get; private set; }
        public bool GenerateNormals { get; set; }
        public bool IsTerrain { get; set; }

        public string Id
        {
            get
            {
                string strLayer;
                return Attributes.TryGetValue("layer", out strLayer) ? strLayer : SkpIndex.ToString(CultureInfo.InvariantCulture);
            }
        }

        public BaseGroup(int iSkpIndex, Dictionary<string, string> dicAttributes)
        {
            SkpIndex = iSkpIndex;
            Attributes = dicAttributes ?? new Dictionary<string, string>();
            Vertices = new List<V>();
            Faces = new List<Face>();
            SubGroups = new List<BaseGroup<V>>();
        }

        /// <summary>
        /// Sets min and max to the bounds of the group's vertex positions (left as given when the
        /// group has no vertices).
        /// </summary>
        public void GetBoundingBox(ref Vector3 min, ref Vector3 max)
        {
            if (Vertices.Count == 0)
            {
                return;
            }

            min = new Vector3(float.MaxValue);
            max = new Vector3(float.MinValue);
            foreach (V v in Vertices)
            {
                min = Vector3.Min(min, v.Position);
                max = Vector3.Max(max, v.Position);
            }
        }
    }
}
