/*
 * Colours the features of a SharpMap vector layer one at a time. For each feature, GetStyle clones
 * the layer's base style and, if the LayerWrapper names a colour attribute, picks a colour and
 * writes it into the clone's point, line and fill brushes. The colour comes from the feature's
 * pColor value when the table has that column and it is not empty. Otherwise it comes from the
 * configured attribute, turned into a colour by VectorLayerTools.GetFeatureColorByAttribute, or
 * else from the wrapper's ARGB fields.
 */
using static AlvoZo.UI.Tools.RoadCondition.RoadConditionDataManagerGridViewControl;
using static AlvoZo.XML.Tools.RoadConditionSettings;
using SharpMap.Data;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace AlvoZo.UI.Tools.RoadCondition
{
    public class RoadConditionLayerTheme : ITheme
    {
        readonly SharpMap.Layers.VectorLayer _layer;
        readonly LayerWrapper _wrapper;

        private int test;
        public RoadConditionLayerTheme(VectorLayer layer, LayerWrapper wrapper)
        {
                _layer = layer;
                _wrapper = wrapper;
        }

        #region ITheme Member

        public IStyle GetStyle(FeatureDataRow feature)
        {
            VectorStyle VecStyle = _layer.Style.Clone();
            if (!String.IsNullOrEmpty(_wrapper.ColorAttribute))
            {
                // Default colour, built from the wrapper's own components. It is kept when neither
                // attribute gives a non-empty string.
                var color = System.Drawing.Color.FromArgb(_wrapper.ColorAlpha, _wrapper.ColorRed, _wrapper.ColorGreen, _wrapper.ColorBlue);
                // A per-feature colour value, where the layer's table has that column, takes
                // priority; the configured attribute is read only when that value is null or empty.
                var value = feature.Table.Columns.Contains(Shape.ColorAttribute) ? feature[Shape.ColorAttribute] : null;
                // Convert.ToString turns both null and DBNull into an empty string, so a missing
                // column and an empty cell take the same fallback path.
                var strValue = Convert.ToString(value);
                if (String.IsNullOrEmpty(strValue))
                {
                    value = feature[_wrapper.ColorAttribute];
                    strValue = Convert.ToString(value);
                }
                if (!String.IsNullOrEmpty(strValue))
                {
                    // Convert.ToByte throws if ColorAlpha lies outside 0 to 255.
                    color = UI.Tools.VectorData.VectorLayerTools.GetFeatureColorByAttribute(value, _wrapper, Convert.ToByte(_wrapper.ColorAlpha));
                }

                // Recolouring happens only when the point symbolizer is a PathPointSymbolizer;
                // otherwise the clone is returned with its base colours. The casts below expect
                // SolidBrush fills and a BasicLineSymbolizer, and any other type throws
                // InvalidCastException.
                if (VecStyle.PointSymbolizer is PathPointSymbolizer myPointSymbolizer)
                {
                    var fill = (SolidBrush)myPointSymbolizer.Fill;
                    fill.Color = color;
                    var myLineSymbolizer = (BasicLineSymbolizer)VecStyle.LineSymbolizer;
                    myLineSymbolizer.Line.Color = color;
                    VecStyle.Line.Color = color;
                    var myPointColor = (SolidBrush)VecStyle.PointColor;
                    myPointColor.Color = color;
                    var myPolygonColor = (SolidBrush)VecStyle.Fill;
                    myPolygonColor.Color = color;
                }
            }
            return VecStyle;
        }
        #endregion
    }
}
