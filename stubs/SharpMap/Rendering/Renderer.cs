// Stand-in for SharpMap.Rendering's VectorRenderer and LabelCollisionDetection: draws geometries in
// image coordinates with GDI+ and keeps labels from overlapping.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using NetTopologySuite.Geometries;

using SharpMap.Styles;

namespace SharpMap.Rendering
{
    /// <summary>
    /// A label placed on the image.
    /// </summary>
    public class BaseLabel
    {
        public string Text { get; set; }
        public PointF Location { get; set; }
        public RectangleF Box { get; set; }
        public LabelStyle Style { get; set; }
    }

    /// <summary>Removes the labels that are not to be drawn.</summary>
    public delegate void LabelFilterMethod(List<BaseLabel> labels);

    /// <summary>Measures a text.</summary>
    public delegate SizeF SizeOfStringDelegate(Graphics g, string text, Font font);

    /// <summary>
    /// Label filters.
    /// </summary>
    public static class LabelCollisionDetection
    {
        /// <summary>Drops each label that overlaps one kept before it.</summary>
        public static void SimpleCollisionDetection(List<BaseLabel> labels)
        {
            var kept = new List<BaseLabel>();
            foreach (var label in labels)
            {
                // Labels are kept in list order, and each is checked against every label kept
                // before it, with no priorities. SharpMap's version sorts the labels first and
                // weighs their priority when two collide.
                if (!kept.Exists(k => k.Box.IntersectsWith(label.Box)))
                {
                    kept.Add(label);
                }
            }
            labels.Clear();
            labels.AddRange(kept);
        }
    }

    /// <summary>
    /// Draws geometries with a vector style.
    /// </summary>
    public static class VectorRenderer
    {
        /// <summary>How the label layers measure their texts.</summary>
        public static SizeOfStringDelegate SizeOfString { get; set; } = (g, text, font) => g.MeasureString(text, font);

        internal static PointF[] ToImage(Map map, Coordinate[] coords)
        {
            var points = new PointF[coords.Length];
            for (int i = 0; i < coords.Length; i++)
            {
                points[i] = map.WorldToImage(coords[i]);
            }
            return points;
        }

        /// <summary>Draws a geometry given in map coordinates.</summary>
        public static void Draw(Graphics g, Map map, Geometry geom, VectorStyle style)
        {
            switch (geom)
            {
                case null:
                    return;
                case NetTopologySuite.Geometries.Point point:
                    DrawPoint(g, map, point.Coordinate, style);
                    break;
                case LineString line:
                    DrawLine(g, ToImage(map, line.Coordinates), style);
                    break;
                case Polygon polygon when polygon.ExteriorRing.NumPoints > 2:
                    DrawPolygon(g, map, polygon, style);
                    break;
                case GeometryCollection collection:
                    foreach (var part in collection.Geometries)
                    {
                        Draw(g, map, part, style);
                    }
                    break;
            }
        }

        private static void DrawPoint(Graphics g, Map map, Coordinate coord, VectorStyle style)
        {
            if (coord == null)
            {
                return;
            }
            var pt = map.WorldToImage(coord);
            if (style.PointSymbolizer != null)
            {
                style.PointSymbolizer.Render(g, pt);
            }
            else if (style.Symbol != null)
            {
                var state = g.Save();
                g.TranslateTransform(pt.X, pt.Y);
                g.RotateTransform(-style.SymbolRotation);
                float w = style.Symbol.Width * style.SymbolScale, h = style.Symbol.Height * style.SymbolScale;
                g.DrawImage(style.Symbol, -w / 2f, -h / 2f, w, h);
                g.Restore(state);
            }
            else if (style.PointColor != null)
            {
                g.FillEllipse(style.PointColor, pt.X - style.PointSize / 2f, pt.Y - style.PointSize / 2f, style.PointSize, style.PointSize);
            }
        }

        private static void DrawLine(Graphics g, PointF[] points, VectorStyle style)
        {
            if (points.Length < 2)
            {
                return;
            }
            if (style.EnableOutline && style.Outline != null && style.LineSymbolizer == null)
            {
                using (var outline = (Pen)style.Outline.Clone())
                {
                    outline.Width = style.Line.Width + 2 * style.Outline.Width;
                    g.DrawLines(outline, points);
                }
            }
            if (style.LineSymbolizer != null)
            {
                style.LineSymbolizer.Render(g, points);
            }
            else if (style.Line != null)
            {
                g.DrawLines(style.Line, points);
            }
        }

        private static void DrawPolygon(Graphics g, Map map, Polygon polygon, VectorStyle style)
        {
            using (var path = new GraphicsPath(FillMode.Alternate))
            {
                path.AddPolygon(ToImage(map, polygon.ExteriorRing.Coordinates));
                foreach (var hole in polygon.InteriorRings)
                {
                    path.AddPolygon(ToImage(map, hole.Coordinates));
                }
                if (style.Fill != null)
                {
                    g.FillPath(style.Fill, path);
                }
                if (style.EnableOutline && style.Outline != null)
                {
                    g.DrawPath(style.Outline, path);
                }
            }
        }
    }
}
