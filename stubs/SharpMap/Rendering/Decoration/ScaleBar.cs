// Stand-in for SharpMap.Rendering.Decoration: IMapDecoration and the ScaleBar drawn in a corner of
// the map.
using System;
using System.Drawing;

namespace SharpMap.Rendering.Decoration
{
    /// <summary>
    /// Something drawn over the map's layers.
    /// </summary>
    public interface IMapDecoration
    {
        void Render(Graphics g, Map map);
    }
}

namespace SharpMap.Rendering.Decoration.ScaleBar
{
    /// <summary>
    /// A bar of a round length in map units, in the lower left corner.
    /// </summary>
    public class ScaleBar : IMapDecoration
    {
        public ScaleBar()
        {
            BarWidth = 150;
            ForeColor = Color.Black;
        }

        /// <summary>Most pixels the bar is wide.</summary>
        public int BarWidth { get; set; }

        public Color ForeColor { get; set; }

        public void Render(Graphics g, Map map)
        {
            double dMax = BarWidth * map.PixelSize;
            if (!(dMax > 0) || double.IsInfinity(dMax))
            {
                return;
            }
            // the largest 1, 2 or 5 times a power of ten that fits
            double dStep = Math.Pow(10, Math.Floor(Math.Log10(dMax)));
            double dLength = dMax >= 5 * dStep ? 5 * dStep : dMax >= 2 * dStep ? 2 * dStep : dStep;
            float fWidth = (float)(dLength / map.PixelSize);
            float x = 10, y = map.Size.Height - 20;
            using (var pen = new Pen(ForeColor, 2))
            using (var brush = new SolidBrush(ForeColor))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.DrawLine(pen, x, y, x + fWidth, y);
                g.DrawLine(pen, x, y - 4, x, y + 4);
                g.DrawLine(pen, x + fWidth, y - 4, x + fWidth, y + 4);
                string strText = dLength >= 1000 ? (dLength / 1000) + " km" : dLength + " m";
                g.DrawString(strText, font, brush, x, y - 16);
            }
        }
    }
}
