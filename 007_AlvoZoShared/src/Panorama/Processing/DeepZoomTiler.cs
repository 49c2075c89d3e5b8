using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AlvoZo.Shared.Classes;
using Shared.Core.Common;
using Shared.Core.Interfaces;

namespace AlvoZo.Shared.Panorama.Processing
{
	/// <summary>
	/// Writes an image as a pyramid of overlapping JPEG tiles. The full-size level comes first, and
	/// each following level is half the size of the previous one, down to MinLevel.
	/// </summary>
	public class DeepZoomTiler
	{
		public int tileOverlap;

		public float quality;

		public bool verboseMode;

		public bool debugMode;

		public int ScaleImageToWidth;

		public int MaxLevel;

		public int MinLevel;

		public bool BreakIfReachedMaxTileSize;

		public string NamingPattern;

		public bool bLevelCountDirection;

		/// <summary>
		/// The tiles go into the folder of the input file, through a storage that is disposed after
		/// the run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int processImageFile(string inFile, bool bSubDirs, int iMaxTileSize, int routeNr, Action<DeepZoomTiler, BitmapFrame, int, IFileStorage> imageLoaded = null)
		{
			string directoryName = Path.GetDirectoryName(inFile);
			int result;
			using (DirectoryFileStorage directoryFileStorage = new DirectoryFileStorage(directoryName, null, false))
			{
				result = this.processImageFile(inFile, directoryName, bSubDirs, iMaxTileSize, routeNr, directoryFileStorage, imageLoaded);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int processImageFile(string inFile, string outputDir, bool bSubDirs, int iMaxTileSize, int routeNr, IFileStorage fileStorage, Action<DeepZoomTiler, BitmapFrame, int, IFileStorage> imageLoaded = null)
		{
			if (this.verboseMode)
			{
				Console.WriteLine("get tiles for the following image: {0}", inFile);
			}
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(Path.GetFileName(inFile));
			string text = Path.Combine(outputDir, fileNameWithoutExtension);
			int num = 0;
			// A missing input returns 0 tiles and raises no error.
			if (!File.Exists(inFile))
			{
				return num;
			}
			int result;
			using (FileStream fileStream = File.Open(inFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// Only the first frame is used. With BitmapCacheOption.None, pixels are read from
				// the stream on demand, so all the work stays inside this using block.
				BitmapFrame bitmapFrame = BitmapDecoder.Create(fileStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames[0];
				if (this.ScaleImageToWidth > 0)
				{
					if (bitmapFrame.Width != (double)this.ScaleImageToWidth)
					{
						double num2 = (double)this.ScaleImageToWidth / bitmapFrame.Width;
						bitmapFrame = BitmapFrame.Create(new TransformedBitmap(bitmapFrame, new ScaleTransform(num2, num2)));
					}
					// An image that is not 2:1 is drawn top-left onto a black canvas of width ×
					// width/2. For example, 4000×1800 gets a black band at the bottom to reach
					// 4000×2000, and 4000×2200 loses its bottom 200 rows.
					if (bitmapFrame.Width != bitmapFrame.Height * 2.0)
					{
						int num3 = (int)bitmapFrame.Width;
						int num4 = num3 / 2;
						DrawingVisual drawingVisual = new DrawingVisual();
						using (DrawingContext drawingContext = drawingVisual.RenderOpen())
						{
							drawingContext.DrawRectangle(Brushes.Black, new Pen(Brushes.Black, 2.0), new Rect(0.0, 0.0, (double)num3, (double)num4));
							drawingContext.DrawImage(bitmapFrame, new Rect(0.0, 0.0, bitmapFrame.Width, bitmapFrame.Height));
						}
						RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)bitmapFrame.Width, (int)bitmapFrame.Width / 2, bitmapFrame.DpiX, bitmapFrame.DpiY, PixelFormats.Default);
						renderTargetBitmap.Render(drawingVisual);
						bitmapFrame = BitmapFrame.Create(renderTargetBitmap);
					}
				}
				if (imageLoaded != null)
				{
					imageLoaded(this, bitmapFrame, routeNr, fileStorage);
				}
				int num5 = (int)bitmapFrame.Width;
				int num6 = (int)bitmapFrame.Height;
				// The top level is ceil(log2(longest side)). For example, 4000×2000 gives 12,
				// because 2^12 = 4096. MaxLevel caps it.
				int num7 = (int)Math.Ceiling(Math.Log((double)Math.Max(num5, num6)) / Math.Log(2.0));
				num7 = Math.Min(num7, this.MaxLevel);
				// A negative MinLevel counts down from the top level. With a top level of 12 and
				// MinLevel -3, it becomes 10, so levels 12, 11 and 10 are written. The field keeps
				// the resolved value for later calls.
				if (this.MinLevel < 0)
				{
					this.MinLevel = Math.Max(0, num7 + this.MinLevel + 1);
				}
				if (this.verboseMode)
				{
					Console.WriteLine("max level: {0}", num7);
				}
				// Earlier output is deleted directly on disk, not through fileStorage.
				string text2 = text + ".dzi";
				if (File.Exists(text2))
				{
					if (this.verboseMode)
					{
						Console.WriteLine("deleting:{0} ", text2);
					}
					DeepZoomTiler.deleteFile(text2);
				}
				string text3 = text;
				if (Directory.Exists(text3))
				{
					if (this.verboseMode)
					{
						Console.WriteLine("deleting:{0} ", text3);
					}
					DeepZoomTiler.deleteDir(text3);
				}
				if (bSubDirs)
				{
					text3 = Path.Combine(outputDir, fileNameWithoutExtension);
				}
				else
				{
					text3 = outputDir;
				}
				Console.WriteLine("deleting:{0} ", text3);
				int num8 = 0;
				for (int i = num7; i >= this.MinLevel; i--)
				{
					// For example, a width of 4000 with 256-pixel tiles gives ceil(15.625) = 16
					// columns.
					int num9 = (int)Math.Ceiling(bitmapFrame.Width / (double)iMaxTileSize);
					int num10 = (int)Math.Ceiling(bitmapFrame.Height / (double)iMaxTileSize);
					if (this.debugMode)
					{
						Console.WriteLine("level {0} {1}x{2} ({3}x{4} tiles)", new object[]
						{
							i,
							bitmapFrame.Width,
							bitmapFrame.Height,
							num9,
							num10
						});
					}
					string text4 = null;
					if (bSubDirs)
					{
						text4 = Path.Combine(text3, i.ToString());
					}
					for (int j = 0; j < num9; j++)
					{
						for (int k = 0; k < num10; k++)
						{
							BitmapFrame tile = this.getTile(bitmapFrame, k, j, iMaxTileSize);
							// The level in the name is either the real pyramid level or a count
							// that starts at 0 for full size.
							int num11 = this.bLevelCountDirection ? num8 : i;
							string path;
							if (bSubDirs)
							{
								// The pattern receives the name, level, column and row. The
								// default pattern with ".jpg" added yields "pano12_3_5.jpg".
								path = text4 + "\\" + string.Format(this.NamingPattern, fileNameWithoutExtension, num11, j, k);
							}
							else
							{
								path = text3 + "\\" + string.Format(this.NamingPattern, fileNameWithoutExtension, num11, j, k);
							}
							DeepZoomTiler.saveImageAtQuality(tile, path, this.quality, fileStorage);
							num++;
						}
					}
					num8++;
					// When enabled, the run stops once a level fits into a single tile, even if
					// MinLevel has not been reached.
					if (this.BreakIfReachedMaxTileSize && num9 <= 1 && num10 <= 1)
					{
						return num;
					}
					// No halving takes place after the last level.
					if (i != this.MinLevel)
					{
						bitmapFrame = BitmapFrame.Create(new TransformedBitmap(bitmapFrame, new ScaleTransform(0.5, 0.5)));
					}
				}
				result = num;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void deleteFile(string file)
		{
			File.Delete(file);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void deleteDir(string dir)
		{
			Directory.Delete(dir, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static System.Drawing.Image loadImage(string file)
		{
			return System.Drawing.Image.FromFile(file);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private BitmapFrame getTile(BitmapFrame img, int row, int col, int tileSize)
		{
			int num;
			int num2;
			int num3;
			int num4;
			// Tiles after the first in a row or column start tileOverlap pixels earlier and get
			// the overlap on both sides. With tileSize 256 and an overlap of 1, column 0 spans x 0
			// with width 257, and column 1 spans x 255 with width 258.
			num = col * tileSize - ((col == 0) ? 0 : this.tileOverlap);
			num2 = row * tileSize - ((row == 0) ? 0 : this.tileOverlap);
			num3 = tileSize + ((col == 0) ? 1 : 2) * this.tileOverlap;
			num4 = tileSize + ((row == 0) ? 1 : 2) * this.tileOverlap;
			// Tiles on the right and bottom edges are clipped to the image.
			if ((double)(num + num3) > img.Width)
			{
				num3 = (int)img.Width - num;
			}
			if ((double)(num2 + num4) > img.Height)
			{
				num4 = (int)img.Height - num2;
			}
			if (this.debugMode)
			{
				Console.WriteLine("tile ({0},{1}) {2},{3} {4},{5}", new object[]
				{
					row,
					col,
					num,
					num2,
					num3,
					num4
				});
			}
			return BitmapFrame.Create(new CroppedBitmap(img, new Int32Rect(num, num2, num3, num4)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static System.Drawing.Image resizeImage(System.Drawing.Image img, double width, double height)
		{
			int num = (int)width;
			int num2 = (int)height;
			return ImageProcessing.ResizeImage(img, num, num2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void saveImageAtQuality(BitmapFrame img, string path, float quality, IFileStorage storage)
		{
			string path2 = path + ".jpg";
			storage.Write(path2, delegate(Stream streamOut)
			{
				new JpegBitmapEncoder
				{
					// The default quality of 0.9 becomes QualityLevel 90, within the encoder's
					// range of 1 to 100.
					QualityLevel = (int)(quality * 100f),
					Frames = 
					{
						img
					}
				}.Save(streamOut);
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DeepZoomTiler()
		{
			this.tileOverlap = 1;
			this.quality = 0.9f;
			this.MaxLevel = int.MaxValue;
			this.BreakIfReachedMaxTileSize = true;
			this.NamingPattern = "{0}{1}_{2}_{3}";
		}
	}
}
