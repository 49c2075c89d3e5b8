/*
 * Picks a power-of-two pixel edge length for image tiles or textures so that pixels times
 * resolution lands near a reference tile size, 85 by default. A search over sizes 16 to 4096
 * chooses the size closest to the reference. Two loops then clamp that result: one raises a tile
 * that is too small, the other lowers a tile that is too large.
 */
using System;

namespace Shared.Geo.Interfaces
{
    /// <summary>
    /// Schnittstelle für einen Auftrag zum Zuschneiden von Bildkacheln und Texturen.
    /// </summary>
    public static class IGeoCutterTool
    {
        /// <summary>
        /// Nur für bildkacheln und texturen, defaultwert für standard-kacheln.
        /// </summary>
        public static readonly int ReferenceTileSize = 85;

        /// <summary>
        /// Gibt die beste Größe von z.B. Bildkacheln zurück.
        /// </summary>
        public static int GetBestPixelSize(int referenceTileSize, decimal resolution)
        {
            //2^x wert
            var pixelSize = 4096;

            int[] list = new int[] { 16, 32, 64, 128, 256, 512, 1024, 2048, 4096 };

            // Each pass looks at three neighbouring sizes. The distances are compared only when
            // the smallest size scales below the reference and the largest scales above it.
            // Example: resolution 0.5 and reference 85 match at i=3 with 32, 64 and 128, the
            // distances are 53, 21 and 43, so 128 wins.
            for (int i = 1; i < list.Length - 1; i++)
            {
                int pixels_x_1 = list[i - 1];
                int pixels = list[i];
                int pixels_x1 = list[i + 1];

                decimal result_x_1 = (resolution * pixels_x_1);
                decimal result_x = (resolution * pixels);
                decimal result_x1 = (resolution * pixels_x1);

                if (result_x_1 < referenceTileSize && result_x1 > referenceTileSize)
                {
                    decimal diff_x_1 = referenceTileSize - result_x_1;
                    decimal diff_x = Math.Abs(referenceTileSize - result_x);
                    decimal diff_x1 = result_x1 - referenceTileSize;

                    decimal[] diffs = new decimal[] {diff_x_1, diff_x, diff_x1};

                    int minP = 0;
                    var min = decimal.MaxValue;
                    for (var j = 0; j < 3; j++)
                    {
                        // Strict less-than keeps the first minimum, so a tie goes to the smaller
                        // size.
                        if (diffs[j] < min)
                        {
                            min = diffs[j];
                            minP = j;
                        }
                    }

                    if (minP == 0)
                    {
                        pixelSize = pixels_x_1;
                        break;
                    }
                    if (minP == 1)
                    {
                        pixelSize = pixels;
                        break;
                    }
                    if (minP == 2)
                    {
                        pixelSize = pixels_x1;
                        break;
                    }
                }
            }

            var tileSize = pixelSize*resolution;
            // If no window matched, pixelSize is still 4096. Doubling runs only while pixelSize is
            // at most 64, so this loop can raise a size no higher than 128.
            while (tileSize < referenceTileSize)
            {
                if (pixelSize > 64)
                    break;

                pixelSize = pixelSize*2;
                tileSize = pixelSize*resolution;
            }

            // With resolution 10 no window matches, because 16*10 is not below 85, and 4096 halves
            // down to 16, where a tile measures 160.
            while (tileSize > 200 && pixelSize > 4)
            {
                pixelSize = pixelSize/2;
                tileSize = pixelSize*resolution;
            }

            return pixelSize;
        }
    }
}
