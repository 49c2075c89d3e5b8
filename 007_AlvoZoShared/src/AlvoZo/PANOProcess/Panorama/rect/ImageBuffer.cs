/*
 * Loads a 24- or 32-bit image file into memory as rows of packed RGB integers for row-by-row
 * access. The constructor reads only width, height and pixel format. The first init call allocates
 * the row table and FillBuffer decodes every row; later init calls reuse those rows and only reset
 * the row counters, the row limit and the timer. getRow hands out the stored arrays, printStats
 * reports the time since the last init, and Dispose drops the rows, so the next init decodes the
 * file again.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlvoZo.PANOProcess.Panorama.rect
{
	public class ImageBuffer : IDisposable
	{
		private string _inFile;

		private int planarImageWidth;

		private int planarImageHeight;

		private PixelFormat planarImagePixelFormat;

		private Color pixel;

		private int currentRow;

		/// <summary>
		/// One int[] per image row, indexed by row number; each entry holds a pixel as 0xRRGGBB
		/// with no alpha.
		/// </summary>
		private int[][] buffer;

		private int rowCounter;

		private int rowLimit;

		/// <summary>
		/// Ticks recorded by the last init; printStats measures elapsed time from here.
		/// </summary>
		private long startTime;

		private bool verboseMode;

		/// <summary>
		/// Counts init calls over the lifetime of the instance.
		/// </summary>
		private int wallCount;

		/// <summary>
		/// Reads the image's size and pixel format; the rows themselves are read on the first init.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ImageBuffer(string inFile, bool verboseMode)
		{
			this._inFile = inFile;
			this.verboseMode = verboseMode;
			using (Image image = Image.FromFile(inFile))
			{
				this.planarImageWidth = image.Width;
				this.planarImageHeight = image.Height;
				this.planarImagePixelFormat = image.PixelFormat;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void init(double yaw, double pitch)
		{
			// Any non-zero pitch limits rows to 30% of the height, otherwise 50.15%, rounded up;
			// for a height of 2000 that is 600 or 1003.
			if (pitch != 0.0)
			{
				this.rowLimit = (int)Math.Ceiling((double)this.planarImageHeight * 0.3);
			}
			else
			{
				this.rowLimit = (int)Math.Ceiling((double)this.planarImageHeight * 0.5015);
			}
			this.currentRow = 0;
			this.rowCounter = 0;
			// The decoded rows are kept across init calls, so the file is read only on the first
			// call after construction or after Dispose.
			if (this.buffer == null)
			{
				this.buffer = new int[this.planarImageHeight][];
				this.FillBuffer();
			}
			this.startTime = DateTime.Now.Ticks;
			this.wallCount++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillBuffer()
		{
			int pixelFormatSize = Image.GetPixelFormatSize(this.planarImagePixelFormat);
			// Only 24- and 32-bit formats pass here; among them, only Format24bppRgb and
			// Format32bppArgb are converted, and any other format throws inside the row loop
			// below.
			if (pixelFormatSize != 24 && pixelFormatSize != 32)
			{
				throw new ArgumentException("Only Support PixelFormat24bppRgb and PixelFormat32bppABGR");
			}
			byte[] pixels;
			int stride;
			Bitmap bitmap = null;
			try
			{
				Image image = Image.FromFile(this._inFile);
				// If the loaded image is not a Bitmap, it is copied into one and the original is
				// disposed; either way, the finally block disposes the Bitmap that was used.
				bitmap = image as Bitmap;
				if (bitmap == null)
				{
					using (image)
					{
						bitmap = new Bitmap(image);
					}
				}
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, this.planarImageWidth, this.planarImageHeight), ImageLockMode.ReadWrite, this.planarImagePixelFormat);
				int byteCount = bitmapData.Stride * bitmapData.Height;
				pixels = new byte[byteCount];
				// The locked bits are copied into a managed array before UnlockBits, so the pixel
				// loop below runs after the Bitmap is gone.
				Marshal.Copy(bitmapData.Scan0, pixels, 0, byteCount);
				bitmap.UnlockBits(bitmapData);
				stride = bitmapData.Stride;
			}
			finally
			{
				if (bitmap != null)
				{
					bitmap.Dispose();
				}
			}
			for (int i = 0; i < this.planarImageHeight; i++)
			{
				int[] row = new int[this.planarImageWidth];
				for (int j = 0; j < row.Length; j++)
				{
					// Rows are addressed by stride rather than width times bytes per pixel,
					// because each row may carry padding; at 24 bits with a stride of 3000, row 2
					// column 5 starts at byte 6015.
					int offset = i * stride + j * (pixelFormatSize / 8);
					byte blue;
					byte green;
					byte red;
					// GDI+ lays these formats out in memory as blue, green, red, plus alpha for
					// 32-bit, so the first three bytes are read and alpha is dropped.
					if (pixelFormatSize == 24)
					{
						if (this.planarImagePixelFormat == PixelFormat.Format24bppRgb)
						{
							blue = pixels[offset];
							green = pixels[offset + 1];
							red = pixels[offset + 2];
						}
						else
						{
							throw new Exception("not prepared for pixelformat: " + this.planarImagePixelFormat);
						}
					}
					else
					{
						PixelFormat pixelFormat = this.planarImagePixelFormat;
						if (pixelFormat == PixelFormat.Format32bppArgb)
						{
							blue = pixels[offset];
							green = pixels[offset + 1];
							red = pixels[offset + 2];
						}
						else if (pixelFormat == PixelFormat.Format32bppRgb)
						{
							throw new NotSupportedException("not prepared for pixelformat: " + this.planarImagePixelFormat);
						}
						else
						{
							throw new Exception("not prepared for pixelformat: " + this.planarImagePixelFormat);
						}
					}
					// Packs red, green and blue into one int; red 0x12, green 0x34 and blue 0x56
					// give 0x123456.
					row[j] = (red << 16) + (green << 8) + blue;
				}
				this.buffer[i] = row;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void reset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void printStats()
		{
			if (this.verboseMode)
			{
				long elapsed = (long)new TimeSpan(DateTime.Now.Ticks - this.startTime).TotalMilliseconds;
				string format = string.Format("{{0,{0}}}", 2);
				// Milliseconds are cut to whole seconds and then split; 3725 s gives 1 hour, 2
				// minutes and 5 seconds.
				elapsed /= 1000L;
				string secs = string.Format(format, elapsed % 60L);
				string mins = string.Format(format, elapsed % 3600L / 60L);
				string hours = string.Format(format, elapsed / 3600L);
				if (hours.Equals("00"))
				{
					if (mins.Equals("00"))
					{
						if (secs.Equals("00"))
						{
							Console.WriteLine("done in: " + (long)new TimeSpan(DateTime.Now.Ticks - this.startTime).TotalMilliseconds + "ms");
						}
						else
						{
							Console.WriteLine("done in: " + secs + "s");
						}
					}
					else
					{
						Console.WriteLine("done in: " + mins + "min " + secs + "s");
					}
				}
				else
				{
					Console.WriteLine("done in: " + hours + "h " + mins + "min " + secs + "s");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			this.buffer = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int[] getRow(int rowNumber)
		{
			// Returns the stored array itself, so changes the caller makes persist in the buffer;
			// fails if no init has filled the buffer.
			return this.buffer[rowNumber];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getPanoWidth()
		{
			return this.planarImageWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getPanoHeight()
		{
			return this.planarImageHeight;
		}
	}
}
