using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using log4net;
using MELLAZO.AtlasGeneratorDevIL.XML;
using Shared.Constants;
using Shared.Core.Common;
using Path = System.IO.Path;

namespace MELLAZO.AtlasGeneratorDevIL
{
	public class AtlasGenerator : IDisposable
	{
		#region Fields

		internal static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		private readonly bool m_bRepairDirtyTextures;

		#endregion

		#region Constructor

		public AtlasGenerator() : this( false )
		{ }

		public AtlasGenerator( bool bRepairDirtyTextures )
		{
			m_bRepairDirtyTextures = bRepairDirtyTextures;
		}

		#endregion

		#region helper

		/// <summary>
		/// Orders by pixel area, then height, then width on equal area; returns false for identical
		/// dimensions, so equal textures keep no defined order.
		/// </summary>
		private static bool IsTextureGreater( Texture2D texOne, Texture2D texTwo )
		{
			if( texOne.Height * texOne.Width > texTwo.Height * texTwo.Width )
				return true;
			if( texOne.Height > texTwo.Height && texOne.Height * texOne.Width == texTwo.Height * texTwo.Width )
				return true;

			if( texOne.Width > texTwo.Width && texOne.Height * texOne.Width == texTwo.Height * texTwo.Width )
				return true;

			return false;
		}

		/// <summary>
		/// Picks a power-of-two size for one dimension whose resolution comes closest to
		/// aimResolution. A zero textureRes means no resolution is known, so the closest power of
		/// two is used and 0 is returned.
		/// </summary>
		private static float GetResolutionDimensions_helper( float textureRes, float aimResolution, int pixels, out int iPixels )
		{
			int iPixels_fiftyPercent = FindPowerOfTwo( pixels, XML.AtlasOptions.ScalingMode.Closest );

			if( textureRes == 0f )
			{
				iPixels = iPixels_fiftyPercent;
				return 0f;
			}

			// compute two choices, one with image smaller than aim and one larger than aim
			int iPixels_up   = FindPowerOfTwo( pixels, XML.AtlasOptions.ScalingMode.Up );
			int iPixels_down = FindPowerOfTwo( pixels, XML.AtlasOptions.ScalingMode.Down );

			// normalized size after texture is scaled
			double dPixels_up   = (iPixels_up   / (double)pixels);
			double dPixels_down = (iPixels_down / (double)pixels);

			// resolution = <original+add-surface-size-in-mm>/<texture-size--in-px> of the texture after being scaled to scaled size
			double resolutionAfterDownScale_up   = textureRes / dPixels_up;
			double resolutionAfterDownScale_down = textureRes / dPixels_down;


			// compute "center" of the search
			int centerVal = iPixels_up;

			// Distance from center in meter
			double distToAim =  Math.Abs( aimResolution - resolutionAfterDownScale_up );


			// compute correct image dimension within the borders [8px,center*2] = [8px, centerpx+centerpx] = [8px, 2*centerpx -1px]
			int optimalVal = centerVal;
			double resolutionAfterScaling = resolutionAfterDownScale_up;
			double optimalRes = resolutionAfterScaling;
			double distFromCenterForOptimalVal = distToAim;
			// Each halving of the pixel count doubles the meters per pixel, so the loop walks
			// toward coarser sizes until the aim is passed; e.g. 300 px at 0.01 rounds up to 512
			// giving about 0.0059, then 256 gives about 0.0117.
			while( resolutionAfterScaling < aimResolution && optimalVal >= 8 )
			{
				// double search area
				centerVal      /= 2;

				// The halving keeps resolution in step with centerVal only because both start from
				// the rounded-up size.
				resolutionAfterScaling *= 2;

				// compute distance measure
				double distToAim_lat =  Math.Abs( aimResolution - resolutionAfterScaling );

				// check iteratively which image dimension is closest to the aim dimension
				if( distToAim_lat < distFromCenterForOptimalVal )
				{
					optimalVal = centerVal;
					optimalRes = resolutionAfterScaling;
					distFromCenterForOptimalVal = distToAim_lat;
				}
			}

			iPixels = optimalVal;
			return (float)optimalRes;
		}



		/// <summary>
		/// If specified <aimResolution> can be reached, all the equations work as expected.
		/// If specified <aimResolution> must be reached, than we aim at 2?,4?,8?,16?,32?,64? (texture-)meter per pixel
		/// e.g.:
		/// <aimResolution> = 1/2^6 = 1 (texture-)meter/(2^6 (texture-)pixel) = 1/64 m/px        <=> EXACT RESOLUTION
		/// <aimResolution> = 1/#2^?#< = 0.15 (texture-)meter/pixel #< 1/64 m/px                 <=> WORSE RESOLUTION
		/// </summary>
		/// <param name="old_aimResolution">texturemeter/texturepixel</param>
		public static float GetAimResolutionFromScaleHint( float old_aimResolution, TextureScaleHint textureScaleHint )
		{
			// Works in meters per texture pixel, so a larger value means a coarser texture.
			float aimResolution = old_aimResolution;

			// override aim resolution if we have a scale hint
			if( textureScaleHint != null )
			{
				if( textureScaleHint.WrapCount > 2f )
				{
					// for highly repeated textures, we can use a lower resolution as an "intensity only" value.
					// This is only a qick & dirty fix for the vector-support in FoT-Atlastriangulation

					double repeatScaleFactor = textureScaleHint.WrapCount > 100f ? 5f : Math.Sqrt( textureScaleHint.WrapCount );
					// WrapCount above 100 is capped at a factor of 5; otherwise the square root is
					// used, e.g. WrapCount 16 divides the aim by 4.
					double reductionAimResolution = aimResolution / repeatScaleFactor;
					double minAimResolution = Math.Min( 0.1, aimResolution );
					// The result never drops below the smaller of 0.1 and the incoming aim, so a
					// fine aim below 0.1 is never made finer.
					aimResolution = (float)Math.Max( minAimResolution, reductionAimResolution );
					// yes, the max value is realy supposed to be the absolute minimum of two values
				}
				else if( textureScaleHint.Usage.IsTypeSet( TextureObjectUsage.Vegetation | TextureObjectUsage.CityFurniture | TextureObjectUsage.ForceHighQuality ) )
				{
					int surfaceReferenceCount = textureScaleHint.SurfaceReferenceCount;

					// give it a fair chande of compression
					float minAimResolution = Math.Max( 0.1f, 0.2f * aimResolution );

					// start compression
					aimResolution *= 0.5f;
					const int stepCount = 10;
					int stepLimiter = 3;
					// Halves once more for every 10 surface references beyond the first 10, at
					// most three extra times, and never below minAimResolution; e.g. 35 references
					// with aim 1.0 gives 0.5, 0.25, 0.125, 0.0625.
					while( surfaceReferenceCount > stepCount && stepLimiter-- > 0 && aimResolution / 2f >= minAimResolution )
					{
						aimResolution *= 0.5f;
						surfaceReferenceCount -= stepCount;
					}
				}
			}

			return aimResolution;
		}


		/// <param name="textureRes">in texturemeter/texturepixel; the texture should have this resolution on the surface it is applied to.</param>
		/// <param name="aimResolution">textureMeter/texturePixel</param>
		/// <param name="width">in texturepixel; how many pixels the texture has</param>
		/// <param name="height">texturepixel; how many pixels the texture has</param>
		/// <param name="iWidth">in texturepixel; </param>
		/// <param name="iHeight">in texturepixel</param>
		/// <returns>returns the new TextureResolution after rescaling the texture to either iWidth or iHeight</returns>
		public static float GetResolutionDimensions( float textureRes, float aimResolution, int width, int height, out int iWidth, out int iHeight )
		{
			float resolution1 = GetResolutionDimensions_helper( textureRes,
																 aimResolution,
																 width,
																 out iWidth );

			float resolution2 = GetResolutionDimensions_helper( textureRes,
																 aimResolution,
																 height,
																 out iHeight );

			// Width and height are solved independently, so the returned resolution is the mean of
			// the two.
			return ( resolution1 + resolution2 ) / 2f;
		}

		/// <param name="textureRes">in texturemeter/texturepixel; the texture should have this resolution on the surface it is applied to.</param>
		/// <param name="aimResolution">textureMeter/texturePixel</param>
		/// <param name="width">in texturepixel; how many pixels the texture has</param>
		/// <param name="height">texturepixel; how many pixels the texture has</param>
		/// <param name="iWidth">in texturepixel; </param>
		/// <param name="iHeight">in texturepixel</param>
		/// <returns>returns the new TextureResolution after rescaling the texture to either iWidth or iHeight</returns>
		public static float GetResolutionDimensions_( float textureRes, float aimResolution, int width, int height, out int iWidth, out int iHeight )
		{
			if( textureRes == 0f )
			{
				iWidth  = FindPowerOfTwo( width,  XML.AtlasOptions.ScalingMode.Closest );
				iHeight = FindPowerOfTwo( height, XML.AtlasOptions.ScalingMode.Closest );
				return 0f;
			}

			// compute two choices, one with image smaller than aim and one larger than aim
			int iWidth_larger  = FindPowerOfTwo( width,  XML.AtlasOptions.ScalingMode.Up );
			int iHeight_larger = FindPowerOfTwo( height, XML.AtlasOptions.ScalingMode.Up );


			// normalized size after texture is scaled
			double targetWidth_up  = ( iWidth_larger  / (double)width );
			double targetHeight_up = ( iHeight_larger / (double)height );

			// resolution = <original+add-surface-size-in-mm>/<texture-size--in-px> of the texture after being scaled to scaled size
			double resolutionAfterDownScale_up  = textureRes / targetWidth_up;
			double resolutionAfterDownScale_up2 = textureRes / targetHeight_up;


			double optimalRes_x = resolutionAfterDownScale_up;
			double optimalRes_y = resolutionAfterDownScale_up2;

			// if optimalRes_x/y is larger than aimResolution, chances are that taking iX_smaller would mean to low resolution. Hence: look MORE close.
			if( resolutionAfterDownScale_up > aimResolution ) // too low resolution
			{
				iWidth_larger    = FindPowerOfTwo( width, XML.AtlasOptions.ScalingMode.Closest );
				// A dimension already at or below the closest power of two is treated as unscaled,
				// so the resolution is never reported finer than the source.
				targetWidth_up = iWidth_larger < width ? ( iWidth_larger / (double)width ) : 1.0;

				optimalRes_x        = textureRes               / targetWidth_up;
								iWidth = iWidth_larger;
			}
			else
			{
				double dist    = aimResolution - resolutionAfterDownScale_up;
				int tempBestIWidth = iWidth_larger;

				// The loop tests tempBestIWidth, not iWidth_larger, so it keeps halving only while
				// the best size found is at least 8 px.
				while( resolutionAfterDownScale_up < aimResolution && tempBestIWidth >= 8 )  // down to 8 px
				{
					// double search area
					resolutionAfterDownScale_up *= 2;
					iWidth_larger /= 2;

					// compute distance measure
					double distLat = Math.Abs( aimResolution - resolutionAfterDownScale_up );

					// check iteratively which image dimension is closest to the aim dimension
					if( distLat < dist )
					{
						dist        = distLat;
						optimalRes_x        = resolutionAfterDownScale_up;
						tempBestIWidth = iWidth_larger;
					}
				}

				iWidth = tempBestIWidth;
			}


			// if optimalRes_x/y is larger than aimResolution, chances are that taking iX_smaller would mean to low resolution. Hence: look MORE close.
			if( resolutionAfterDownScale_up2 > aimResolution ) // too low resolution
			{
				iHeight_larger  = FindPowerOfTwo( height, XML.AtlasOptions.ScalingMode.Closest );
				targetHeight_up = iHeight_larger < height ? ( iHeight_larger / (double)height ) : 1.0;

				optimalRes_y = textureRes / targetHeight_up;
				iHeight      = iHeight_larger;
			}
			else
			{
				double dist      = aimResolution - resolutionAfterDownScale_up2;
				int tempBestIHeight = iHeight_larger;

				while( resolutionAfterDownScale_up2 < aimResolution && tempBestIHeight >= 8 ) // down to 8 px
				{
					// double search area
					resolutionAfterDownScale_up2 *= 2;
					iHeight_larger   /= 2;

					// compute distance measure
					double distLat = Math.Abs( aimResolution - resolutionAfterDownScale_up2 );

					// check iteratively which image dimension is closest to the aim dimension
					if( distLat < dist )
					{
						dist        = distLat;
						optimalRes_y        = resolutionAfterDownScale_up2;
						tempBestIHeight = iHeight_larger;
					}
				}

				iHeight = tempBestIHeight;
			}

			return (float)( ( optimalRes_x + optimalRes_y ) / 2 );
		}


		/// <summary>
		/// Returns nValue itself when it is a power of two, otherwise the next power above (Up),
		/// below (Down) or the nearer one (Closest); e.g. 300 gives 512, 256 and 256. Zero gives 1.
		/// </summary>
		internal static int FindPowerOfTwo( int nValue, XML.AtlasOptions.ScalingMode mode )
		{
			if( nValue == 0 )
				return 1;

			int highestSetBit = 1;
			var origValue = nValue;
			while( nValue > 0 )
			{
				nValue >>= 1;
				// After the loop highestSetBit is twice the highest set bit of the input, e.g. 300
				// ends at 512.
				highestSetBit <<= 1; // multiply with 2
			}

			// check if exact value is a power of two
			if( origValue * 2 == highestSetBit )
				return origValue;

			switch( mode )
			{
				case XML.AtlasOptions.ScalingMode.Up:
					return highestSetBit;
				case XML.AtlasOptions.ScalingMode.Down:
					return ( highestSetBit >> 1 );
				case XML.AtlasOptions.ScalingMode.Closest:
					var max = ( highestSetBit >> 1 );  // here max refers to closest maximum p.o.t value of origValue
					// Ties go to the larger power; e.g. 384 lies 128 from both 256 and 512 and
					// returns 512.
					if( origValue - max < highestSetBit - origValue )  // real maximum - original value is larger than the next real value - original value  <--> original_value is closer to smaller real value than larger real value
						return max;
					return highestSetBit;  // original value was closer to the larger one (on log scale, our human eyes are more sensitive in the lower range)

				default:
					return 0;
			} // switch
		}

		/// <summary>
		/// Counts set bits and stops at the second; zero has none and also returns true.
		/// </summary>
		internal static bool IsPowerOfTwo( int n )
		{
			const Int32 no_of_bits = sizeof( Int32 ) * 8;
			int nOneOccurences     = 0;
			for( int i = 0; i < no_of_bits; i++ )
			{
				Int32 bit = 1 << i;
				if( ( n & bit ) != 0 )
					if( ++nOneOccurences > 1 )
						return false;
			}

			return true;
		}

		#endregion

		#region public member

		/// <summary>
		/// When dimensions is given it must have an entry for every file, indexed in the same order
		/// as arrFiles.
		/// </summary>
		public AtlasTextureMapping CreateTextureAtlases( IList<string>              arrFiles,
														 Pair<int>[]                dimensions,
														 XML.AtlasOptions           options,
														 delGetMappingFileNameFromAbsolutePath mappingFileNameFromAbsolutePath = null )
		{
			if( mappingFileNameFromAbsolutePath == null )
				mappingFileNameFromAbsolutePath = GetMappingFileName;


			//load all textures
			var arrTextures               = new List<Texture2D>( arrFiles.Count );
			var dicSortedTextures = new Dictionary<string, List<Texture2D>>();

			AtlasContainer container = null;
			try
			{
				{
					int pair_ctr = 0;

					foreach( var strFile in arrFiles )
					{
						// The index is taken before any skip so dimensions stay aligned with
						// arrFiles even when a file fails to load.
						int fileIndex = pair_ctr++;
						Texture2D atTex = null;

						try
						{
							DebugLog.StartAtlas( strFile );

							try
							{
								atTex = new Texture2D( strFile,
									dimensions != null ? dimensions[ fileIndex ].V1 : -1,
									dimensions != null ? dimensions[ fileIndex ].V2 : -1,
									options );
								DebugLog.log( "Input file found: " );
							}
							catch( Tao.DevIl.DevILException e )
							{
								if( m_bRepairDirtyTextures )
								{
									DebugLog.log( "Root Cause: " + e.GetType() + " Message: " + e.Message );
									atTex = RepairAndLoadTexture( strFile, options );
								}

								// if we where unable to repair, the original exception is the correct one to output
								if( atTex == null )
								{
									log.Debug( "Corrupt file?  :" + strFile );
									// The file is left out of the atlas and processing goes on
									// with the next one; the finally still closes the debug log
									// entry.
									continue;
								}
							}
							catch( System.Exception e )
							{
								if( Debugger.IsAttached )
									Debugger.Break();

								string outputString = "Fatal handling: " + strFile;
								DebugLog.log( outputString );
								log.Debug( outputString, e );

								continue;
							}
						}
						finally
						{
							DebugLog.EndAtlas();
						}

						if( atTex != null )
							arrTextures.Add( atTex );
					}

					//sort textures
					foreach( var atTex in arrTextures )
					{
						Texture2D tex = atTex;
						List<Texture2D> sorted;
						// Textures are grouped by FormatHash so that each atlas only holds one
						// pixel format.
						if( !dicSortedTextures.TryGetValue( tex.FormatHash, out sorted ) )
						{
							sorted = new List<Texture2D>();
							dicSortedTextures.Add( tex.FormatHash, sorted );
						}

						sorted.Add( tex );
					}

					container = new AtlasContainer( options, dicSortedTextures.Count );

					foreach( var pair in dicSortedTextures )
					{
						//bubble sort
						for( int j = pair.Value.Count - 1; j > 0; j-- )
							for( int i = 0; i < j; i++ )
								if( !IsTextureGreater( pair.Value[ i ], pair.Value[ i + 1 ] ) )
								{
									Texture2D temp = pair.Value[ i ];
									pair.Value[ i ] = pair.Value[ i + 1 ];
									pair.Value[ i + 1 ] = temp;
								}
					}

					int formatIndex = 0;
					foreach( var file in dicSortedTextures.Keys )
						container.Insert( formatIndex++, dicSortedTextures[ file ] );

					if( !container.FinalizeAndWriteToDisk( options ) )
						throw new Exception( "Output file count be written to hard drive" );
				}
				// The mapping is written only after the atlases are on disk, since each texture's
				// line depends on where it was packed.
				return CreateTAIFile( options,
									  dicSortedTextures,
									  mappingFileNameFromAbsolutePath );
			}
			finally
			{
				// Runs on success and failure alike, so textures and the atlas container are
				// released even when writing throws.
				foreach( var pair in dicSortedTextures )
					pair.Value.Clear();
				dicSortedTextures.Clear();

				foreach( var atTex in arrTextures )
					atTex.Dispose();
				if( container != null ) container.Dispose();
			}
		}


		public delegate string delGetMappingFileNameFromAbsolutePath( string name );

		private static string GetMappingFileName( string name )
		{
			string ret = name;

			// A backslash or slash is a separator; with none, LastIndexOfAny gives -1 and the
			// whole name is kept.
			int pos = ret.LastIndexOfAny( new[] { '\\', '/' } );

			ret = ret.Substring( pos + 1 );

			return ret;
		}
		#endregion

		#region helper functions

		private static AtlasTextureMapping CreateTAIFile( XML.AtlasOptions                      options,
														  Dictionary<string, List<Texture2D>> dicSortedTextures,
														  delGetMappingFileNameFromAbsolutePath mappingFileNameFromAbsolutePath )
		{
			AtlasTextureMapping textureMapping = new AtlasTextureMapping();
			textureMapping.AtlasOptions = options;

			foreach( var listTextures in dicSortedTextures.Values )
				foreach( var tex in listTextures )
					tex.WriteTAILine( options, textureMapping, mappingFileNameFromAbsolutePath );


			XmlSerializer xmlSerial = new XmlSerializer( typeof( XML.AtlasTextureMapping ) );
			// FileMode.Create overwrites an existing mapping file.
			var fs = new FileStream( options.OutputFile, FileMode.Create );
			try
			{
				xmlSerial.Serialize( fs, textureMapping );
				fs.Close();
			}
			finally
			{
				if( fs != null )
					fs.Dispose();
			}

			return textureMapping;
		}

		private static Texture2D RepairAndLoadTexture( string strFilename, XML.AtlasOptions options )
		{
			// Bad texture files can contain ICC information that causes corruption with ITagSharp, not DevIL. 
			// Work around this by loading the image with GDI+
			string ext = Path.GetExtension( strFilename );
			string format;
			// Only formats with a GDI+ encoder are accepted; any other extension returns null.
			switch( ext.ToLower() )
			{
				case ".png":
					format = "PNG";
					break;
				case ".gif":
					format = "GIF";
					break;
				case ".jpg":
				case ".jpeg":
				case ".jpe":
				case ".jfif":
				case ".jfi":
				case ".jif":
					format = "JPEG";
					break;
				case ".bmp":
				case ".dib":
					format = "BMP";
					break;
				default:
					log.Debug("Texture being repaired cannot be of file format type: " + ext + " with filename: " + strFilename);
					return null;
			}

			// Go through all encoders, find the one with a matching format description
			ImageCodecInfo codec = null;
			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
			for( int i = 0; i < codecs.Length; i++ )
			{
				if( codecs[ i ].FormatDescription == format )
				{
					codec = codecs[ i ];
					break;
				}
			}
			if( codec == null )
				throw new Exception("Unable to find codec " + format );

			var encParams = new EncoderParameters( 1 );
			// The encoder parameters are passed to whichever codec was matched above.
			encParams.Param[ 0 ] = new EncoderParameter( System.Drawing.Imaging.Encoder.Compression, (long)95 );

			string      tempFilename  = Path.GetTempFileName();
			FileStream  file        = null;
			try
			{
				int width, height;

				// Read the image with GDI+ 
				using( var image = Image.FromFile( strFilename ) )
				{
					width = image.Width;
					height = image.Height;

					using( var tempImageCopy = new Bitmap( image ) )
					{
						file = new FileStream( tempFilename, FileMode.Create );

						tempImageCopy.Save( file, codec, encParams );
					}
				}

				// Write it into a temporary file
				file.Position = 0;

				// now try and load that temp file from disk
				var texture = new Texture2D( tempFilename, height, width, options );
				texture.Dispose();

				// if we got that far, replace the corrupt file
				file.Close(); file = null;
				File.Delete( strFilename );
				File.Move( tempFilename, strFilename );

				// now return a correctly repaired Texture2D
				texture = new Texture2D( strFilename, height, width, options );
				return texture;
			}
			catch( Exception )
			{
			}
			finally
			{
				if( file != null )
					file.Close();
				// cleanup temporary
				if( File.Exists( tempFilename ) )
					File.Delete( tempFilename );
			}

			return null;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
