namespace Shared.UI.Controls.ColorChooser
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Colour models of the colour chooser: ARGB and HSV (hue, saturation and value each on a
    /// 0..255 scale) and the conversions between them.
    /// </summary>
    public class ColorHandler
    {
        /// <summary>
        /// A colour as alpha, red, green and blue, each 0..255.
        /// </summary>
        public struct ARGB
        {
            public int Alpha;
            public int Red;
            public int Green;
            public int Blue;

            public ARGB(int A, int R, int G, int B)
            {
                Alpha = A;
                Red = R;
                Green = G;
                Blue = B;
            }

            public override string ToString()
            {
                return String.Format("({0}, {1}, {2}, {3})", Alpha, Red, Green, Blue);
            }
        }

        /// <summary>
        /// A colour as alpha, hue, saturation and value, each 0..255.
        /// </summary>
        public struct HSV
        {
            public int Alpha;
            public int Hue;
            public int Saturation;
            public int Value;

            public HSV(int A, int H, int S, int V)
            {
                Alpha = A;
                Hue = H;
                Saturation = S;
                Value = V;
            }

            public override string ToString()
            {
                return String.Format("({0}, {1}, {2}, {3})", Alpha, Hue, Saturation, Value);
            }
        }

        public static ARGB ColorToARGB(Color c)
        {
            return new ARGB(c.A, c.R, c.G, c.B);
        }

        public static Color ARGBToColor(ARGB argb)
        {
            return Color.FromArgb(argb.Alpha, argb.Red, argb.Green, argb.Blue);
        }

        public static Color HSVToColor(HSV hsv)
        {
            return ARGBToColor(HSVtoRGB(hsv));
        }

        /// <summary>
        /// HSV to ARGB; a saturation of 0 gives a grey of the value.
        /// </summary>
        public static ARGB HSVtoRGB(HSV hsv)
        {
            double h = hsv.Hue * 360.0 / 255.0;
            double s = hsv.Saturation / 255.0;
            double v = hsv.Value / 255.0;
            double r = v, g = v, b = v;

            if (s > 0)
            {
                // The hue circle is cut into six sectors of 60 degrees.
                double sectorPos = (h >= 360.0 ? 0.0 : h) / 60.0;
                int sectorNumber = (int)Math.Floor(sectorPos);
                double fractionalSector = sectorPos - sectorNumber;

                double p = v * (1 - s);
                double q = v * (1 - (s * fractionalSector));
                double t = v * (1 - (s * (1 - fractionalSector)));

                switch (sectorNumber)
                {
                    case 0: r = v; g = t; b = p; break;
                    case 1: r = q; g = v; b = p; break;
                    case 2: r = p; g = v; b = t; break;
                    case 3: r = p; g = q; b = v; break;
                    case 4: r = t; g = p; b = v; break;
                    default: r = v; g = p; b = q; break;
                }
            }
            return new ARGB(hsv.Alpha, (int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }

        /// <summary>
        /// ARGB to HSV; black and greys have hue and saturation 0.
        /// </summary>
        public static HSV RGBtoHSV(ARGB argb)
        {
            double r = argb.Red / 255.0;
            double g = argb.Green / 255.0;
            double b = argb.Blue / 255.0;

            double min = Math.Min(Math.Min(r, g), b);
            double max = Math.Max(Math.Max(r, g), b);
            double delta = max - min;

            double h = 0, s = 0, v = max;
            if (max > 0 && delta > 0)
            {
                s = delta / max;
                if (r == max)
                    h = (g - b) / delta;
                else if (g == max)
                    h = 2 + (b - r) / delta;
                else
                    h = 4 + (r - g) / delta;
                h *= 60;
                if (h < 0) h += 360;
            }
            return new HSV(argb.Alpha, (int)Math.Round(h / 360.0 * 255.0) % 256, (int)Math.Round(s * 255), (int)Math.Round(v * 255));
        }
    }
}
