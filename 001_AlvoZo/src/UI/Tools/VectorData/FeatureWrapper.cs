/*
 * Identifies one feature by the layer it belongs to and its string id, and can hold a Feature
 * snapshot in Backup. Equality and the hash code use only layer and id, so Backup never affects
 * lookups in sets or dictionaries.
 */
using NetTopologySuite.Features;
using static AlvoZo.XML.Tools.VectorDataSettings;

namespace AlvoZo.UI.Tools.VectorData
{
    public class FeatureWrapper
    {
        public LayerWrapper Layer { get; private set; }

        public string Id { get; private set; }

        public Feature Backup { get; set; }

        public FeatureWrapper(LayerWrapper wrapper, string strId)
        {
            Layer = wrapper;
            Id = strId;
        }

        /// <summary>
        /// Makes a wrapper for another feature in the same layer; only the layer is taken from w,
        /// and Backup is not carried over.
        /// </summary>
        public FeatureWrapper(FeatureWrapper w, string strId)
        {
            Layer = w.Layer; 
            Id = strId;
        }

        #region Equatable

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (!(obj is FeatureWrapper)) return false;
            return Equals((FeatureWrapper) obj);
        }

        protected bool Equals(FeatureWrapper other)
        {
            return Equals(Layer, other.Layer) && string.Equals(Id, other.Id);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Layer != null ? Layer.GetHashCode() : 0)*397) ^ (Id != null ? Id.GetHashCode() : 0);
            }
        }

        #endregion
    }
}
