/*
 * Gives each feature of a SharpMap vector layer its own style, which is a clone of the layer style
 * that is recolored when the wrapper names a color attribute. The wrapper's ARGB values are the
 * fallback color. When the attribute's column exists and holds a non-null value, VectorLayerTools
 * picks the color from that value instead.
 */
using System;
using System.Drawing;
using SharpMap.Data;
using SharpMap.Layers;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.VectorData
{
    public class VectorLayerTheme : ITheme
    {
        #region Members

        private readonly AlvoZo.XML.Tools.VectorDataSettings.LayerWrapper _wrapper;
        private readonly VectorLayer _layer;

        #endregion

        #region Constructor

        public VectorLayerTheme(VectorLayer layer, AlvoZo.XML.Tools.VectorDataSettings.LayerWrapper wrapper)
        {
            _layer = layer;
            _wrapper = wrapper;
        }

        #endregion

        #region Methods

        public IStyle GetStyle(FeatureDataRow feature)
        {
            // Without a base style there is nothing to clone, so the feature gets no style.
            if (_layer.Style == null) return null;

            // Cloning keeps each feature's color change off the shared layer style.
            VectorStyle style = _layer.Style.Clone();
            if (!String.IsNullOrEmpty(_wrapper.ColorAttribute))
            {
                // This color is used when the column is missing or the value is null or DBNull.
                Color lineColor = Color.FromArgb((int) _wrapper.ColorAlpha, (int) _wrapper.ColorRed, (int) _wrapper.ColorGreen, (int) _wrapper.ColorBlue);

                if (feature.Table.Columns.Contains(_wrapper.ColorAttribute))
                {
                    object value = feature[_wrapper.ColorAttribute];
                    if (value != null && value != DBNull.Value)
                    {
                        lineColor = VectorLayerTools.GetFeatureColorByAttribute(value, _wrapper, Convert.ToByte(_wrapper.ColorAlpha));
                    }
                }

                // Only path point styles are recolored. The casts below assume SolidBrush fills
                // and a BasicLineSymbolizer line.
                if (style.PointSymbolizer is PathPointSymbolizer)
                {
                    PathPointSymbolizer pointSymbolizer = (PathPointSymbolizer)style.PointSymbolizer;
                    System.Drawing.SolidBrush brush = (SolidBrush)pointSymbolizer.Fill;
                    brush.Color = lineColor;

                    BasicLineSymbolizer lineSymbolizer = (BasicLineSymbolizer)style.LineSymbolizer;
                    ((LineSymbolizer)lineSymbolizer).Line.Color = lineColor;

                    style.Line.Color = lineColor;
                    ((System.Drawing.SolidBrush)style.PointColor).Color = lineColor;
                    ((System.Drawing.SolidBrush)style.Fill).Color = lineColor;
                }
            }
            return style;
        }

        #endregion
    }
}
