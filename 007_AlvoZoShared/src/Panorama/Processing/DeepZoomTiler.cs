/*
 * Cuts an image into a pyramid of overlapping JPEG tiles. processImageFile decodes the first frame
 * and can scale it to ScaleImageToWidth and pad it onto a black 2:1 canvas. It then passes the
 * frame to an optional callback, clears earlier output, and walks the levels from the top down to
 * MinLevel. At each level getTile crops every column and row with overlap, saveImageAtQuality
 * encodes each crop through the IFileStorage, and the image is halved before the next level. The
 * return value is the number of tiles written.
 */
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
	public class DeepZoomTiler
	{
		/// <summary>
		/// Pixels each tile shares with its neighbours on every inner edge.
		/// </summary>
		public int tileOverlap;

		/// <summary>
		/// JPEG quality from 0 to 1, turned into a 0–100 level when saving.
		/// </summary>
		public float quality;

		public bool verboseMode;

		public bool debugMode;

		public int ScaleImageToWidth;

		public int MaxLevel;

		/// <summary>
		/// Lowest level to write; a negative value is read as a count back from the top level.
		/// </summary>
		public int MinLevel;

		public bool BreakIfReachedMaxTileSize;

		public string NamingPattern;

		/// <summary>
		/// When true, tiles are named with a count that starts at 0 for the largest image, instead
		/// of the level number.
		/// </summary>
		public bool bLevelCountDirection;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int processImageFile(string inFile, bool bSubDirs, int iMaxTileSize, int routeNr, Action<DeepZoomTiler, BitmapFrame, int, IFileStorage> imageLoaded = null)
		{
			string directoryName = Path.GetDirectoryName(inFile);
			int result;
			// Writes into the input file's own folder; the storage is disposed once tiling ends.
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
			string outputBase = Path.Combine(outputDir, fileNameWithoutExtension);
			int tileCount = 0;
			if (!File.Exists(inFile))
			{
				// A missing input gives 0 tiles and no output.
				return tileCount;
			}
			int result;
			using (FileStream fileStream = File.Open(inFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// With BitmapCacheOption.None the frame reads from the open stream, so all work on
				// it stays inside this using block.
				BitmapFrame bitmapFrame = BitmapDecoder.Create(fileStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None).Frames[0];
				if (this.ScaleImageToWidth > 0)
				{
					if (bitmapFrame.Width != (double)this.ScaleImageToWidth)
					{
						// Scales both axes equally; an 8000-pixel-wide frame with
						// ScaleImageToWidth 4000 gets a factor of 0.5.
						double scale = this.ScaleImageToWidth / bitmapFrame.Width;
						bitmapFrame = BitmapFrame.Create(new TransformedBitmap(bitmapFrame, new ScaleTransform(scale, scale)));
					}
					if (bitmapFrame.Width != bitmapFrame.Height * 2.0)
					{
						// Draws the frame at the top-left of a black canvas whose height is half
						// its width; a 4000×1800 frame becomes 4000×2000 with 200 black rows at
						// the bottom, and rows beyond half the width are cut off.
						int canvasWidth = (int)bitmapFrame.Width;
						int canvasHeight = canvasWidth / 2;
						DrawingVisual drawingVisual = new DrawingVisual();
						using (DrawingContext drawingContext = drawingVisual.RenderOpen())
						{
							drawingContext.DrawRectangle(Brushes.Black, new Pen(Brushes.Black, 2.0), new Rect(0.0, 0.0, canvasWidth, canvasHeight));
							drawingContext.DrawImage(bitmapFrame, new Rect(0.0, 0.0, bitmapFrame.Width, bitmapFrame.Height));
						}
						RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)bitmapFrame.Width, (int)bitmapFrame.Width / 2, bitmapFrame.DpiX, bitmapFrame.DpiY, PixelFormats.Default);
						renderTargetBitmap.Render(drawingVisual);
						bitmapFrame = BitmapFrame.Create(renderTargetBitmap);
					}
				}
				if (imageLoaded != null)
				{
					// The callback sees the frame after scaling and padding, before any tile is
					// cut.
					imageLoaded(this, bitmapFrame, routeNr, fileStorage);
				}
				int width = (int)bitmapFrame.Width;
				int height = (int)bitmapFrame.Height;
				// The top level is the base-2 logarithm of the longer side, rounded up, so 4000
				// pixels gives level 12; MaxLevel then caps it.
				int topLevel = (int)Math.Ceiling(Math.Log(Math.Max(width, height)) / Math.Log(2.0));
				topLevel = Math.Min(topLevel, this.MaxLevel);
				if (this.MinLevel < 0)
				{
					// The field is overwritten, so later calls on this instance use the resolved
					// value; top level 12 with MinLevel -3 gives 10, writing levels 12, 11 and 10.
					this.MinLevel = Math.Max(0, topLevel + this.MinLevel + 1);
				}
				if (this.verboseMode)
				{
					Console.WriteLine("max level: {0}", topLevel);
				}
				string dziFile = outputBase + ".dzi";
				// Removes earlier output named after the image, directly on disk rather than
				// through fileStorage.
				if (File.Exists(dziFile))
				{
					if (this.verboseMode)
					{
						Console.WriteLine("deleting:{0} ", dziFile);
					}
					DeepZoomTiler.deleteFile(dziFile);
				}
				string tileDir = outputBase;
				if (Directory.Exists(tileDir))
				{
					if (this.verboseMode)
					{
						Console.WriteLine("deleting:{0} ", tileDir);
					}
					DeepZoomTiler.deleteDir(tileDir);
				}
				if (bSubDirs)
				{
					tileDir = Path.Combine(outputDir, fileNameWithoutExtension);
				}
				else
				{
					tileDir = outputDir;
				}
				Console.WriteLine("deleting:{0} ", tileDir);
				int levelCount = 0;
				for (int i = topLevel; i >= this.MinLevel; i--)
				{
					// Tile counts round up, so a 4000-pixel side with 512-pixel tiles needs 8
					// columns, the last one narrower.
					int columns = (int)Math.Ceiling(bitmapFrame.Width / iMaxTileSize);
					int rows = (int)Math.Ceiling(bitmapFrame.Height / iMaxTileSize);
					if (this.debugMode)
					{
						Console.WriteLine("level {0} {1}x{2} ({3}x{4} tiles)", new object[]
						{
							i,
							bitmapFrame.Width,
							bitmapFrame.Height,
							columns,
							rows
						});
					}
					string levelDir = null;
					if (bSubDirs)
					{
						levelDir = Path.Combine(tileDir, i.ToString());
					}
					for (int j = 0; j < columns; j++)
					{
						for (int k = 0; k < rows; k++)
						{
							BitmapFrame tile = this.getTile(bitmapFrame, k, j, iMaxTileSize);
							// With bLevelCountDirection set, level counts from 0 at the top level;
							// otherwise it is the pyramid level itself.
							int level = this.bLevelCountDirection ? levelCount : i;
							string path;
							if (bSubDirs)
							{
								// NamingPattern gets the image name, level, column and row in that
								// order. The default joins name and level, then adds column and
								// row after underscores, for example "pano12_3_1". ".jpg" is added
								// when saving.
								path = levelDir + "\\" + string.Format(this.NamingPattern, fileNameWithoutExtension, level, j, k);
							}
							else
							{
								path = tileDir + "\\" + string.Format(this.NamingPattern, fileNameWithoutExtension, level, j, k);
							}
							DeepZoomTiler.saveImageAtQuality(tile, path, this.quality, fileStorage);
							tileCount++;
						}
					}
					levelCount++;
					// Stops as soon as a level fits in a single tile, even if MinLevel has not
					// been reached.
					if (this.BreakIfReachedMaxTileSize && columns <= 1 && rows <= 1)
					{
						return tileCount;
					}
					// Halves the frame for the next level; skipped after the last one.
					if (i != this.MinLevel)
					{
						bitmapFrame = BitmapFrame.Create(new TransformedBitmap(bitmapFrame, new ScaleTransform(0.5, 0.5)));
					}
				}
				result = tileCount;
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
			int x;
			int y;
			int width;
			int height;
			// Tiles after the first column or row start tileOverlap pixels earlier and grow by the
			// overlap on both sides, while first ones grow only on the far side; with tile size
			// 256 and overlap 1, column 1 starts at x 255 with width 258.
			x = col * tileSize - ((col == 0) ? 0 : this.tileOverlap);
			y = row * tileSize - ((row == 0) ? 0 : this.tileOverlap);
			width = tileSize + ((col == 0) ? 1 : 2) * this.tileOverlap;
			height = tileSize + ((row == 0) ? 1 : 2) * this.tileOverlap;
			// Crops at the image edge; in a 400-pixel-wide frame, that column-1 tile shrinks to
			// 145 pixels.
			if (x + width > img.Width)
			{
				width = (int)img.Width - x;
			}
			if (y + height > img.Height)
			{
				height = (int)img.Height - y;
			}
			if (this.debugMode)
			{
				Console.WriteLine("tile ({0},{1}) {2},{3} {4},{5}", new object[]
				{
					row,
					col,
					x,
					y,
					width,
					height
				});
			}
			return BitmapFrame.Create(new CroppedBitmap(img, new Int32Rect(x, y, width, height)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static System.Drawing.Image resizeImage(System.Drawing.Image img, double width, double height)
		{
			int iWidth = (int)width;
			int iHeight = (int)height;
			return ImageProcessing.ResizeImage(img, iWidth, iHeight);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void saveImageAtQuality(BitmapFrame img, string path, float quality, IFileStorage storage)
		{
			string jpgPath = path + ".jpg";
			// The storage gets a callback that encodes the single frame as JPEG into its stream;
			// quality 0.9 becomes QualityLevel 90.
			storage.Write(jpgPath, delegate(Stream streamOut)
			{
				new JpegBitmapEncoder
				{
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
			// Defaults are one pixel of overlap, quality 0.9, no cap on the top level, a stop at
			// the first single-tile level, and MinLevel 0.
			this.tileOverlap = 1;
			this.quality = 0.9f;
			this.MaxLevel = int.MaxValue;
			this.BreakIfReachedMaxTileSize = true;
			this.NamingPattern = "{0}{1}_{2}_{3}";
		}
	}
}
