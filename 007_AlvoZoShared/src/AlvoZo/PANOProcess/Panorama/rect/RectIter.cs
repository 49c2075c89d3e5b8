/*
 * Walks a rectangle of a Bitmap pixel by pixel, with inclusive bounds startx..endx and
 * starty..endy. startPixels and startLines rewind the column and the row, getPixel reads the pixel
 * under the cursor, and nextPixel moves right and wraps to startx of the next line.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace AlvoZo.PANOProcess.Panorama.rect
{
	public class RectIter
	{
		private int x;

		private int y;

		private readonly int startx;

		private readonly int starty;

		private readonly int endx;

		private readonly int endy;

		private readonly Bitmap im;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void startPixels()
		{
			this.x = this.startx;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void startLines()
		{
			this.y = this.starty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void jumpLines(int i)
		{
			// Refuses a jump that would carry y past endy, breaking into an attached debugger
			// first.
			if (this.y + i > this.endy)
			{
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				throw new ArgumentException();
			}
			this.y += i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color getPixel()
		{
			return this.im.GetPixel(this.x, this.y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void nextPixel()
		{
			this.x++;
			if (this.x > this.endx)
			{
				this.x = this.startx;
				this.y++;
				if (this.y > this.endy && Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}
	}
}
