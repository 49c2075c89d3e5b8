/*
 * Gives each panorama-marker feature on a SharpMap vector layer its own copy of the layer's style,
 * recoloured for that feature. The default marker colour comes from the AlvoZoNET panorama-marker
 * colour constant, is built once and is cached in a field until Reset clears it. When the explorer
 * form asks for colouring by part and the row has both ID columns, a per-part colour from that
 * form can replace the default. Any exception while recolouring is logged, and the clone is still
 * returned.
 */
using System;
using System.Linq;
using SharpMap.Layers;
using SharpMap.Rendering;
using SharpMap.Rendering.Symbolizer;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using log4net;
using AlvoZo.NET;
using AlvoZo.UI.Tools.ModelExplorer;
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.Map
{
    public class PanoramaMarkerTheme : ITheme
    {
        readonly ModelExplorerForm _formExplorer;
        private readonly VectorLayer _layer;
        private readonly MapSettings _settings;
        /// <summary>
        /// Holds Color.Empty as the "not built yet" marker; the first GetStyle after Reset fills
        /// it.
        /// </summary>
        private System.Drawing.Color _colPanoramaMarker;

        public PanoramaMarkerTheme(VectorLayer layer, ModelExplorerForm formExplorer, MapSettings settings)
        {
            _layer = layer;
            _formExplorer = formExplorer;
            _settings = settings;

            Reset();
        }

        public void Reset()
        {
            _colPanoramaMarker = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Returns null only when the layer has no style; otherwise it returns a fresh clone for
        /// every row.
        /// </summary>
        public IStyle GetStyle(SharpMap.Data.FeatureDataRow dr)
        {
            if (_layer.Style == null)
                return null;
            // The clone is recoloured, so the layer's shared style is never changed by a feature.
            var style = _layer.Style.Clone();
            try
            {
                // Re-applied on every call, so a changed marker size in the settings takes effect
                // on the next draw.
                _layer.MeterScaleHint = _settings.PanoramaMarkerSize;

                if (_colPanoramaMarker == System.Drawing.Color.Empty)
                {
                    var markerColorRed = AlvoZoNET.GetColorRed(AlvoZoNET.CS_PANORAMA_MARKER_COLOR);
                    var markerColorGreen = AlvoZoNET.GetColorGreen(AlvoZoNET.CS_PANORAMA_MARKER_COLOR);
                    var markerColorBlue = AlvoZoNET.GetColorBlue(AlvoZoNET.CS_PANORAMA_MARKER_COLOR);
                    var markerColorAlpha = AlvoZoNET.GetColorAlpha(AlvoZoNET.CS_PANORAMA_MARKER_COLOR);
                    _colPanoramaMarker = System.Drawing.Color.FromArgb(markerColorAlpha, markerColorRed, markerColorGreen, markerColorBlue);
                }
                var markerColor = _colPanoramaMarker;

                if (_formExplorer.PanoramaMarkersColoredByPart &&
                    dr.Table.Columns.Contains(@"Surey_ID") && dr.Table.Columns.Contains(@"BlockId") &&
                    dr.Table.Rows.Count > 0)
                {
                    var sId = dr[dr.Table.Columns[@"Surey_ID"]];
                    var bId = dr[dr.Table.Columns[@"BlockId"]];
                    if (sId != null && bId != null)
                    {
                        // The key is BlockId, an underscore, then Surey_ID; for example, block 3
                        // and survey 7 give "3_7". An Empty result keeps the default colour.
                        var color = _formExplorer.GetColorForPart("" + bId + @"_" + sId);
                        if (color != System.Drawing.Color.Empty)
                        {
                            markerColor = color;
                        }
                    }
                }

                // Only path symbolizers are recoloured; any other symbolizer keeps the colours of
                // the cloned layer style.
                if (style.PointSymbolizer is PathPointSymbolizer)
                {
                    var ps = (PathPointSymbolizer)style.PointSymbolizer;
                    // These casts expect solid brushes and a basic line symbolizer; any other type
                    // throws, and the catch below handles it.
                    var fill = (System.Drawing.SolidBrush)ps.Fill;
                    fill.Color = markerColor;

                    var lineSymbol = (BasicLineSymbolizer)(style.LineSymbolizer);
                    var line = lineSymbol.Line;
                    line.Color = markerColor;
                    ((System.Drawing.SolidBrush)style.PointColor).Color = markerColor;
                    ((System.Drawing.SolidBrush)style.Fill).Color = markerColor;

                    var symbol = (PathPointSymbolizer)(style.PointSymbolizer);
                    symbol.Line.Color = markerColor;
                }
            }
            catch (Exception ex)
            {
                // Because the exception is swallowed, the returned style may be only partly
                // recoloured.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
            return style;
        }
    }
}
