using System;
using System.Runtime.CompilerServices;

namespace AlvoZo.PANOProcess.Panorama.rect
{
	/// <summary>
	/// Extracts rectilinear (pinhole) views from an equirectangular panorama held in an
	/// ImageBuffer. Each output pixel becomes a viewing direction, which is turned by pitch and
	/// yaw and looked up in the panorama by its longitude and latitude.
	/// </summary>
	public static class Equi2Rect
	{
		/// <summary>
		/// Samples of the Lanczos(2) kernel per pixel of distance; the table covers 0 to 2 pixels.
		/// </summary>
		private const int LANCZOS_RESOLUTION = 256;

		private static double[] lanczosTable;

		private static int panoHeight;

		/// <summary>
		/// Builds the Lanczos(2) weight table once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void init()
		{
			if (lanczosTable != null)
			{
				return;
			}
			double[] table = new double[2 * LANCZOS_RESOLUTION + 1];
			table[0] = 1.0;
			for (int i = 1; i < table.Length - 1; i++)
			{
				double x = Math.PI * i / LANCZOS_RESOLUTION;
				table[i] = 2.0 * Math.Sin(x) * Math.Sin(x / 2.0) / (x * x);
			}
			lanczosTable = table;
		}

		/// <summary>
		/// Takes the height of the panorama that the following extractions read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void initForNewBuffer(ImageBuffer imgBuf)
		{
			panoHeight = imgBuf.getPanoHeight();
		}

		/// <summary>
		/// Fills rectData (rectSize × rectSize, row by row, opaque 0xAARRGGBB) with the view centred
		/// on yaw (degrees from the panorama's middle column, to the right) and pitch (degrees up),
		/// fovDeg wide. Nearest neighbour unless bilinear or Lanczos(2) is asked for.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void extractRectilinear(double yaw, double pitch, double fovDeg, ImageBuffer imgBuf, int rectSize, int panoWidth, bool bUseBilinear, bool bUseLanczos, int[] rectData)
		{
			double yawRad = yaw * Math.PI / 180.0;
			double sinPitch = Math.Sin(pitch * Math.PI / 180.0);
			double cosPitch = Math.Cos(pitch * Math.PI / 180.0);
			double center = rectSize / 2.0;
			// distance of the image plane in pixels, so that rectSize pixels span fovDeg
			double focal = center / Math.Tan(fovDeg * Math.PI / 360.0);
			double pixelsPerRadX = panoWidth / (2.0 * Math.PI);
			double pixelsPerRadY = panoHeight / Math.PI;

			for (int y = 0; y < rectSize; y++)
			{
				double dy = center - (y + 0.5);
				// the direction of the row's pixels turned up by pitch around the horizontal axis
				double vy = dy * cosPitch + focal * sinPitch;
				double vz = focal * cosPitch - dy * sinPitch;
				for (int x = 0; x < rectSize; x++)
				{
					double dx = x + 0.5 - center;
					double lon = yawRad + Math.Atan2(dx, vz);
					double lat = Math.Atan2(vy, Math.Sqrt(dx * dx + vz * vz));
					// pixel centres: longitude 0 is the middle column, latitude 90 degrees the top row
					double u = lon * pixelsPerRadX + panoWidth / 2.0 - 0.5;
					double v = panoHeight / 2.0 - lat * pixelsPerRadY - 0.5;

					int rgb;
					if (bUseLanczos)
					{
						rgb = sampleLanczos(imgBuf, u, v, panoWidth);
					}
					else if (bUseBilinear)
					{
						rgb = sampleBilinear(imgBuf, u, v, panoWidth);
					}
					else
					{
						rgb = imgBuf.getRow(clampRow((int)Math.Round(v)))[wrapColumn((int)Math.Round(u), panoWidth)];
					}
					// the rows hold 0xRRGGBB; the face bitmaps are ARGB, so alpha is set opaque
					rectData[y * rectSize + x] = unchecked((int)0xFF000000) | rgb;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int sampleBilinear(ImageBuffer imgBuf, double u, double v, int panoWidth)
		{
			int x0 = (int)Math.Floor(u);
			int y0 = (int)Math.Floor(v);
			double fx = u - x0;
			double fy = v - y0;
			int[] row0 = imgBuf.getRow(clampRow(y0));
			int[] row1 = imgBuf.getRow(clampRow(y0 + 1));
			int xa = wrapColumn(x0, panoWidth);
			int xb = wrapColumn(x0 + 1, panoWidth);
			int result = 0;
			for (int shift = 0; shift <= 16; shift += 8)
			{
				double top = ((row0[xa] >> shift) & 0xFF) * (1.0 - fx) + ((row0[xb] >> shift) & 0xFF) * fx;
				double bottom = ((row1[xa] >> shift) & 0xFF) * (1.0 - fx) + ((row1[xb] >> shift) & 0xFF) * fx;
				result |= toByte(top * (1.0 - fy) + bottom * fy) << shift;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int sampleLanczos(ImageBuffer imgBuf, double u, double v, int panoWidth)
		{
			int x0 = (int)Math.Floor(u);
			int y0 = (int)Math.Floor(v);
			double fx = u - x0;
			double fy = v - y0;
			double r = 0.0, g = 0.0, b = 0.0, weights = 0.0;
			for (int j = -1; j <= 2; j++)
			{
				int[] row = imgBuf.getRow(clampRow(y0 + j));
				double wy = lanczos(fy - j);
				for (int i = -1; i <= 2; i++)
				{
					double w = wy * lanczos(fx - i);
					int pixel = row[wrapColumn(x0 + i, panoWidth)];
					r += w * ((pixel >> 16) & 0xFF);
					g += w * ((pixel >> 8) & 0xFF);
					b += w * (pixel & 0xFF);
					weights += w;
				}
			}
			return (toByte(r / weights) << 16) | (toByte(g / weights) << 8) | toByte(b / weights);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double lanczos(double distance)
		{
			int index = (int)Math.Round(Math.Abs(distance) * LANCZOS_RESOLUTION);
			return index < lanczosTable.Length ? lanczosTable[index] : 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int toByte(double value)
		{
			return value <= 0.0 ? 0 : (value >= 255.0 ? 255 : (int)(value + 0.5));
		}

		/// <summary>
		/// The panorama goes round horizontally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int wrapColumn(int x, int panoWidth)
		{
			x %= panoWidth;
			return x < 0 ? x + panoWidth : x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int clampRow(int y)
		{
			return y < 0 ? 0 : (y >= panoHeight ? panoHeight - 1 : y);
		}
	}
}
