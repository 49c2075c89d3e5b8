using AlvoZo.NET;

namespace AlvoZo.UI.Tools.VectorData
{
    /// <summary>
    /// The kinds of vector layer (LayerWrapper.Type, the engine's source type) and of feature
    /// (LayerWrapper.AllowedFeatureTypes, the engine's measurement types) the vector tool tells apart.
    /// </summary>
    internal static class VectorLayerSettings
    {
        #region Layer and feature types

        /// <summary>
        /// A layer's source: a SpatiaLite database in the data folder, or a layer the engine holds (WFS).
        /// </summary>
        public enum LayerType
        {
            Shapefile = AlvoZoNET.FST_SPATIALITE,
            Custom = AlvoZoNET.FST_WFS
        }

        /// <summary>
        /// The features a layer may be digitised as; the values are the engine's measurement types
        /// (a new layer allows all of them, see LayerWrapper).
        /// </summary>
        public enum FeatureType
        {
            Area = AlvoZoNET.MT_POLYGON,
            Path = AlvoZoNET.MT_POLYLINE,
            OriantedPoint = AlvoZoNET.MT_ORIENTED_POINT,
            Point = AlvoZoNET.MT_SINGLE_POINT,
            OffsetPoint = AlvoZoNET.MT_OFFSET_POINT,
            PlumbedPoint = AlvoZoNET.MT_PLUMBED_SINGLE_POINT,
            RadialPoint = AlvoZoNET.MT_RADIAL_POINT,
            MinMax = AlvoZoNET.MT_ORTHOGONAL_MIN_MAX,
            Circle = AlvoZoNET.MT_CIRCLE
        }

        #endregion

        /// <summary>
        /// The id attribute of a layer that names none, as the tool's other forms fall back to it.
        /// </summary>
        public static readonly string DEFAULT_ID_ATTRIBUTE_NAME = Properties.Resources.strIdAttribute;
    }
}
