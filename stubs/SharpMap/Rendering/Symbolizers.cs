// Stand-in for SharpMap.Rendering.Symbolizer: the point and line symbolizers that draw a style's
// points and lines with GDI+.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharpMap.Rendering.Symbolizer
{
    /// <summary>
    /// Draws points.
    /// </summary>
    public interface IPointSymbolizer : ICloneable, IDisposable
    {
        float Scale { get; set; }
        void Render(Graphics g, PointF pt);
    }

    /// <summary>
    /// Draws lines.
    /// </summary>
    public interface ILineSymbolizer : ICloneable, IDisposable
    {
        void Render(Graphics g, PointF[] points);
    }

    /// <summary>
    /// Draws a path, filled and outlined, centred on the point and scaled by Scale.
    /// </summary>
    public class PathPointSymbolizer : IPointSymbolizer
    {
        private readonly GraphicsPath _path;

        public PathPointSymbolizer(GraphicsPath path, Pen line, Brush fill)
        {
            _path = path;
            Line = line;
            Fill = fill;
            Scale = 1f;
        }

        /// <summary>A circle of the given diameter in pixels.</summary>
        public static PathPointSymbolizer CreateCircle(Pen line, Brush fill, float size)
        {
            var path = new GraphicsPath();
            path.AddEllipse(-size / 2f, -size / 2f, size, size);
            return new PathPointSymbolizer(path, line, fill);
        }

        public Pen Line { get; set; }
        public Brush Fill { get; set; }
        public float Scale { get; set; }

        public void Render(Graphics g, PointF pt)
        {
            using (var path = (GraphicsPath)_path.Clone())
            using (var matrix = new Matrix())
            {
                matrix.Translate(pt.X, pt.Y);
                matrix.Scale(Scale, Scale);
                path.Transform(matrix);
                if (Fill != null)
                {
                    g.FillPath(Fill, path);
                }
                if (Line != null)
                {
                    g.DrawPath(Line, path);
                }
            }
        }

        public object Clone()
        {
            return new PathPointSymbolizer((GraphicsPath)_path.Clone(), (Pen)Line?.Clone(), (Brush)Fill?.Clone()) { Scale = Scale };
        }

        public void Dispose()
        {
            _path.Dispose();
        }
    }

    /// <summary>
    /// Draws an image centred on the point, scaled by Scale.
    /// </summary>
    public class RasterPointSymbolizer : IPointSymbolizer
    {
        public RasterPointSymbolizer()
        {
            Scale = 1f;
        }

        public Image Symbol { get; set; }
        public float Scale { get; set; }

        public Size UnscaledSize
        {
            get { return Symbol?.Size ?? Size.Empty; }
        }

        public void Render(Graphics g, PointF pt)
        {
            if (Symbol == null)
            {
                return;
            }
            float w = Symbol.Width * Scale, h = Symbol.Height * Scale;
            g.DrawImage(Symbol, pt.X - w / 2f, pt.Y - h / 2f, w, h);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Draws lines with a pen.
    /// </summary>
    public abstract class LineSymbolizer : ILineSymbolizer
    {
        protected LineSymbolizer()
        {
            Line = new Pen(Color.Black, 1f);
        }

        public Pen Line { get; set; }

        public virtual void Render(Graphics g, PointF[] points)
        {
            if (points.Length > 1)
            {
                g.DrawLines(Line, points);
            }
        }

        public virtual object Clone()
        {
            var clone = (LineSymbolizer)MemberwiseClone();
            clone.Line = (Pen)Line?.Clone();
            return clone;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Draws lines with one pen.
    /// </summary>
    public class BasicLineSymbolizer : LineSymbolizer
    {
    }
}
