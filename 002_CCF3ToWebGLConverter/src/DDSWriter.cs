/*
 * Converts an image file into a DXT1-compressed texture with DevIL. PNG input, and JPEG input that
 * yields a non-indexed copy, is first re-encoded through System.Drawing to a temporary JPEG. Then,
 * under the shared DevIL lock, an image is generated and bound, the compression mode is set, and
 * the file is loaded, mipmapped and saved to the output path. Temporary files are deleted whatever
 * the outcome. A failure returns false, or rethrows if the caller asked for it.
 */
namespace CCF3ToWebGLConverter
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Drawing;

	using Tao.DevIl;

	using Shared.Classes;
	using ImageProcessing = AlvoZo.Shared.Classes.ImageProcessing;
	using Shared.Core.Common;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Conversions from every instance are serialized on DevILImageLibrary_C.lockDevIL, so only one
	/// image goes through DevIL at a time.
	/// </summary>
	public class DDSWriter
	{
		/// <summary>
		/// Passed as the DXTC format instead of Il.IL_DXT1 when the caller asks for DXT alpha.
		/// </summary>
		private const int IL_DXT1A = 0x0711;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DDSWriter()
		{
			// DevIL has to be initialized before ConvertToDDS makes any il or ilu call.
			DevILImageLibrary_C.InitDevIL();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ConvertToDDS(string inPath, string outPath, bool bDxtAlpha)
		{
			// Shorthand that always uses the high compression mode and reports failure by
			// returning false.
			return ConvertToDDS(inPath, outPath, bDxtAlpha, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int BytesPerChannel(int m_iImageType)
		{
			// Maps a DevIL data type to its size in bytes; for example, IL_HALF gives 2 and
			// IL_DOUBLE gives 8, while any type not listed yields 0.
			switch (m_iImageType)
			{
				case Il.IL_UNSIGNED_BYTE:
				case Il.IL_BYTE:
					return 1;
				case Il.IL_UNSIGNED_SHORT:
				case Il.IL_SHORT:
				case Il.IL_HALF:
					return 2;
				case Il.IL_INT:
				case Il.IL_UNSIGNED_INT:
				case Il.IL_FLOAT:
					return 4;
				case Il.IL_DOUBLE:
					return 8;
			}
			return 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ConvertToDDS(string inPath, string outPath, bool bDxtAlpha, bool bHighResConversion, bool bThrowException = false)
		{
			// Set only when a temporary JPEG is written; the outer finally uses it to remove that
			// file and the placeholder made by Path.GetTempFileName.
			Image nonIndexedImage = null;
			string pathToUse = null;
			try
			{
				// Only PNG and JPEG get this pre-pass, and any other extension goes to DevIL
				// unchanged; ToLower lets ".PNG" and ".Jpg" match too.
				switch (Path.GetExtension(inPath).ToLower())
				{
					case ".png":
						Image img = null;
						try
						{
							img = Image.FromFile(inPath);
							if (ImageProcessing.GetNonColorIndexedImage(img, out nonIndexedImage))
							{
								img.Dispose();
								img = nonIndexedImage;
							}
							// Turn the png into a jpeg first
							pathToUse = Path.GetTempFileName() + ".jpg";
							// Every PNG is re-encoded here, even one that needed no conversion,
							// and JPEG stores no alpha, so PNG transparency does not reach DevIL.
							ImageProcessing.SaveImage(pathToUse, img, 90);
							inPath = pathToUse;
						}
						finally
						{
							// Disposes whichever bitmap img holds last; when a non-indexed copy
							// replaced the original, the original was already disposed above.
							if (img != null) img.Dispose();
						}
						
						break;
					case ".jpg":
						img = null;
						try
						{
							img = Image.FromFile(inPath);
							// A JPEG is rewritten only when a non-indexed copy was produced;
							// otherwise DevIL loads the caller's file directly.
							if (ImageProcessing.GetNonColorIndexedImage(img, out nonIndexedImage))
							{
								img.Dispose();
								img = nonIndexedImage;
								pathToUse = Path.GetTempFileName() + ".jpg";
								ImageProcessing.SaveImage(pathToUse, img, 90);
								inPath = pathToUse;
							}
						}
						finally
						{
							if (img != null) img.Dispose();
						}
						break;
				}


				// DevIL acts on one globally bound image, so binding, loading and saving stay
				// under the lock, where no other thread can rebind in between.
				lock (DevILImageLibrary_C.lockDevIL)
				{
					int imageID;
					// Every later il and ilu call works on this freshly generated image, and the
					// inner finally deletes it even when a step throws.
					Il.ilGenImages(1, out imageID);
					try
					{
						Il.ilBindImage(imageID);

						if (bHighResConversion)
							DevILImageLibrary_C.SetCompressionMode(DevILImageLibrary_C.CompressionMode.High);
						else
							DevILImageLibrary_C.SetCompressionMode(DevILImageLibrary_C.CompressionMode.Normal);

						DevILImageLibrary_C.CheckError(true, false);

						bool result = Il.ilLoadImage(inPath);
						DevILImageLibrary_C.CheckError(result, true);

						// Mipmaps are built on the loaded image before saving, so the saved file
						// carries the whole chain.
						result = Ilu.iluBuildMipmaps();
						DevILImageLibrary_C.CheckError(result, true);

						int imageFormat = Il.ilGetInteger(Il.IL_IMAGE_FORMAT);
						List<Triple<float, int, int>> imagesData = new List<Triple<float, int, int>>();
						int dxtFixChannels = 0;
						int imgWidth = Il.ilGetInteger(Il.IL_IMAGE_WIDTH);
						int imgHeight = Il.ilGetInteger(Il.IL_IMAGE_HEIGHT);
						// The DXTC format has to be in place before ilSaveImage, because the
						// compressor reads it while writing.
						Il.ilSetInteger(Il.IL_DXTC_FORMAT, bDxtAlpha ? IL_DXT1A : Il.IL_DXT1);
						DevILImageLibrary_C.CheckError(true, true);

						Il.ilBindImage(imageID);
						DevILImageLibrary_C.CheckError(true, true);
						// Any old output is deleted first, and the loop polls every millisecond
						// until the deletion shows, so the save writes a new file.
						if (File.Exists(outPath))
						{
							File.Delete(outPath);
							while (File.Exists(outPath)) System.Threading.Thread.Sleep(1);
						}
						// DevIL chooses the output format from the extension of outPath.
						result = Il.ilSaveImage(outPath);
						DevILImageLibrary_C.CheckError(result, true);

						if (imagesData.Count > 0)
						{
							int indexToSave = 0;
							float lastMipMapLum = imagesData[0].V1;
							float lumDiffToIgnoreMips = 0.15f * lastMipMapLum;
							foreach (Triple<float, int, int> mipMapData in imagesData)
							{
								// Skip first mip map
								if (indexToSave++ == 0) continue;

								float lumDiff = Math.Abs(lastMipMapLum - mipMapData.V1);
								if (lumDiff > lumDiffToIgnoreMips)
								{
									indexToSave--;
									break;
								}

								if (mipMapData.V3 <= 256 && mipMapData.V2 < mipMapData.V3 / 2)
								{
									indexToSave--;
									break;
								}
							}
							if (indexToSave != imagesData.Count)
							{
								// Calculate how many mip maps will we save...
								int mipMapsToSave = imagesData.Count - indexToSave;

								// How many mip maps will our image have?
								int texMipMaps = 0;
								int maxTexSize = Math.Max(imgWidth, imgHeight);
								while (maxTexSize > 0)
								{
									maxTexSize /= 2;
									texMipMaps++;
								}

								if (texMipMaps > dxtFixChannels)
								{
									mipMapsToSave += texMipMaps - dxtFixChannels;
								}
							}

						}
					}
					finally
					{
						Il.ilDeleteImage(imageID);
						DevILImageLibrary_C.CheckError(true, false);
					}
				}
				
			}
			catch (Exception)
			{
				// With bThrowException set, the original exception propagates after the finally
				// cleanup; otherwise an attached debugger breaks and the caller gets false.
				if (bThrowException) throw;
				if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
				return false;
			}
			finally
			{
				if (pathToUse != null)
				{
					// pathToUse looks like "name.tmp.jpg", and ChangeExtension with null gives
					// "name.tmp", which is the placeholder Path.GetTempFileName created, so both
					// files go.
					File.Delete(pathToUse);
					File.Delete(Path.ChangeExtension(pathToUse, null));
				}
			}

			return true;
		}
	}
}
