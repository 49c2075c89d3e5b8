// Stand-in for SharpMap.Styles: IStyle, Style, VectorStyle and LabelStyle, the looks of the
// vector and label layers.
using System;
using System.Drawing;

using SharpMap.Rendering.Symbolizer;

namespace SharpMap.Styles
{
    /// <summary>
    /// Looks of a layer or feature.
    /// </summary>
    public interface IStyle
    {
        bool Enabled { get; set; }
        double MinVisible { get; set; }
        double MaxVisible { get; set; }
    }

    /// <summary>
    /// Base of the styles: visible between MinVisible and MaxVisible zoom.
    /// </summary>
    public class Style : IStyle
    {
        public Style()
        {
            Enabled = true;
            MinVisible = 0;
            MaxVisible = double.MaxValue;
        }

        public bool Enabled { get; set; }
        public double MinVisible { get; set; }
        public double MaxVisible { get; set; }
    }

    /// <summary>
    /// Looks of points, lines and polygons.
    /// </summary>
    public class VectorStyle : Style, ICloneable
    {
        public VectorStyle()
        {
            Line = new Pen(Color.Black, 1);
            Outline = new Pen(Color.Black, 1);
            Fill = new SolidBrush(Color.FromArgb(192, Color.Black));
            PointColor = new SolidBrush(Color.Red);
            PointSize = 10f;
            SymbolScale = 1f;
        }

        public Pen Line { get; set; }
        public Pen Outline { get; set; }
        public bool EnableOutline { get; set; }
        public Brush Fill { get; set; }
        public Brush PointColor { get; set; }
        public float PointSize { get; set; }
        public Image Symbol { get; set; }
        public float SymbolScale { get; set; }
        public float SymbolRotation { get; set; }
        public IPointSymbolizer PointSymbolizer { get; set; }
        public ILineSymbolizer LineSymbolizer { get; set; }

        /// <summary>
        /// A copy with its own pens, brushes and symbolizers, so that changing it leaves this one.
        /// </summary>
        public VectorStyle Clone()
        {
            var style = (VectorStyle)MemberwiseClone();
            style.Line = (Pen)Line?.Clone();
            style.Outline = (Pen)Outline?.Clone();
            style.Fill = (Brush)Fill?.Clone();
            style.PointColor = (Brush)PointColor?.Clone();
            style.PointSymbolizer = (IPointSymbolizer)PointSymbolizer?.Clone();
            style.LineSymbolizer = (ILineSymbolizer)LineSymbolizer?.Clone();
            return style;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    /// <summary>
    /// Looks of labels.
    /// </summary>
    public class LabelStyle : Style
    {
        public LabelStyle()
        {
            Font = new Font(FontFamily.GenericSerif, 12f);
            ForeColor = Color.Black;
        }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Brush BackColor { get; set; }
        public Pen Halo { get; set; }
        public bool CollisionDetection { get; set; }
        public bool IgnoreLength { get; set; }
        public bool IsTextOnPath { get; set; }
        public PointF Offset { get; set; }
    }
}
