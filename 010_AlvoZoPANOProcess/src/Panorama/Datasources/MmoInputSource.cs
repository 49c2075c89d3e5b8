/*
 * Reads a headered text log into picture metadata whose X and Y columns can come in either of two
 * header layouts. The constructor sets X and Y to columns 5 and 6. When the converter's input SRID
 * is not 4326, it also builds a transform to WGS84 lon/lat. CheckColumnNames may swap X and Y,
 * which affects only rows read after it runs. When a flag is set, each row's yaw can be corrected
 * for meridian convergence in supported UTM or Gauss-Krüger outputs. Every picture gets the route
 * number passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Shared.Formats.Panorama;
using System.Globalization;
using GeoAPI.Geometries;
using Shared.Core;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	public class MmoInputsource : TextBasedInputSourceBase
	{
		private readonly int _RouteNr;
		/// <summary>
		/// This stays null when the input is already SRID 4326. GetFinalYawPitchRoll then reads
		/// PositionX and PositionY as lon and lat directly.
		/// </summary>
		private readonly global::Shared.Geo.Common.CoordinateTransformation _coord_to_4326;

		private readonly PanoramaConverter _converter;

		public MmoInputsource( PanoramaConverter converter, int routeNr )
		{
			_converter = converter;
			if ( converter.SRIDInput != 4326 )
				_coord_to_4326 = global::Shared.Geo.Common.CoordinateTransformationService.GetTransformation( converter.SRIDInput,
				                                                                                      4326 );

			_RouteNr = routeNr;
			// These are the indexes for the first header layout. CheckColumnNames swaps them when
			// the second layout matches, which is why these properties have setters in this class.
			IdxPositionX = 5;
			IdxPositionY = 6;
		}

		protected override bool FirstLineIsColumnNames
		{
			get { return true; }
		}

		protected override int IdxFileName
		{
			get { return 0; }
		}

		protected override int IdxDate
		{
			get { return 4; }
		}

		protected override int IdxDateMicro
		{
			get { return -1; }
		}

		protected override int IdxPositionX { set; get; }

		protected override int IdxPositionY { set; get; }

		protected override int IdxPositionZ
		{
			get { return 7; }
		}

		protected override int IdxAttitudeRoll
		{
			get { return 8; }
		}

		protected override int IdxAttitudePitch
		{
			get { return 9; }
		}

		protected override int IdxAttitudeYaw
		{
			get { return 10; }
		}

		protected override bool AttitudeAnglesAreRadian
		{
			get { return false; }
		}

		protected override string GetFileNameFromString( string value )
		{
			return value;
		}

		protected override DateTime GetDateTimeFromString( string second, string microsecond )
		{
			// The date column holds a numeric GPS time, parsed with the invariant culture. The
			// microsecond argument is not read.
			DateTime date = global::Shared.Core.CoreTools.DateTimeFromGPSTime( double.Parse( second, NumberStyles.Any, CultureInfo.InvariantCulture ), true );

			return date;
		}

		protected override void GetFinalYawPitchRoll( PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line )
		{
			// The correction runs only when ProtectedValues.GetBool(808) is true and the output
			// SRID falls in one of the two ranges below. Any other SRID returns early and leaves
			// all angles unchanged.
			if ( ProtectedValues.GetBool( 808 ) )
			{
				int spherOffset;
				int sridOutput = _converter.SRIDOutput;
				bool validUTM = (sridOutput >= 25831) && (sridOutput <= 25838);
				bool validGKR = (sridOutput >= 31466) && (sridOutput <= 31469);

				// spherOffset is the zone's central meridian in degrees. For 25831 to 25838 it
				// starts at 3 and steps by 6 (25832 gives 9). For 31466 to 31469 it starts at 6
				// and steps by 3 (31468 gives 12).
				if ( validUTM )
					spherOffset = (3 + ((sridOutput - 25831) * 6));
				else if ( validGKR )
					spherOffset = (6 + (( sridOutput - 31466 ) * 3));
				else
					return;

				double lat, lon;

				if ( _coord_to_4326 != null )
				{
					double px = pic.PositionX;
					double py = pic.PositionY;
					IPoint p = _coord_to_4326.Transform( px, py );
					lon = p.X;
					lat = p.Y;
				}
				else
				{
					lon = pic.PositionX;
					lat = pic.PositionY;
				}

				// The approximate convergence is (lon minus central meridian) times sin(lat). For
				// example, SRID 25832 with lon 10 and lat 50 gives deltaPhi 1 and a correction of
				// about 0.766, so yaw drops by about 0.766 degrees.
				double deltaPhi = lon - spherOffset;

				float angleFloat = (float)lat;
				// The correction is in degrees, so it may be subtracted from yaw only while
				// attitude angles are in degrees.
				System.Diagnostics.Debug.Assert( ! AttitudeAnglesAreRadian );
				double azimuthCorrection = deltaPhi * Math.Sin( SlimMath.MathHelper.DegreesToRadians( angleFloat ) );
				attYaw -= (float)azimuthCorrection;
			}
		}

		public override float GetCameraHeightAboveGround()
		{
			return 2.77f;
		}

		public override int GetRouteNumber( PictureMeta picLast, PictureMeta pic )
		{
			return _RouteNr;
		}

		protected override bool SkipLine( int iLine, string line )
		{
			return false;
		}

		protected override void CleanColumnNames( ref string firstline )
		{
			// Removes one character per pass until the header no longer starts with the given
			// marker.
			while ( firstline.StartsWith( ProtectedValues.GetString( 114406 ) ) )
				firstline = firstline.Remove( 0, 1 );
		}

		protected override void CheckColumnNames( string[] columnNames )
		{
			// Header validation is skipped entirely when ProtectedValues.GetBool(812) is true.
			if ( ProtectedValues.GetBool( 812 ) ) return;

			// Both expected headers have 12 names and differ only at indexes 5 to 7. A header of
			// any other length is rejected before either comparison.
			string[] FromUTM = { ProtectedValues.GetString( 121230 ), ProtectedValues.GetString( 121252 ), ProtectedValues.GetString( 121274 ), ProtectedValues.GetString( 121300 ), ProtectedValues.GetString( 121322 ), ProtectedValues.GetString( 121348 ), ProtectedValues.GetString( 121360 ), ProtectedValues.GetString( 121374 ), ProtectedValues.GetString( 121394 ), ProtectedValues.GetString( 121430 ), ProtectedValues.GetString( 121468 ), ProtectedValues.GetString( 121502 ) };
			string[] ToUTM = { ProtectedValues.GetString( 121230 ), ProtectedValues.GetString( 121252 ), ProtectedValues.GetString( 121274 ), ProtectedValues.GetString( 121300 ), ProtectedValues.GetString( 121322 ), ProtectedValues.GetString( 121522 ), ProtectedValues.GetString( 121542 ), ProtectedValues.GetString( 121562 ), ProtectedValues.GetString( 121394 ), ProtectedValues.GetString( 121430 ), ProtectedValues.GetString( 121468 ), ProtectedValues.GetString( 121502 ) };
			if ( columnNames == null || columnNames.Length != FromUTM.Length )
				throw new Exception( ProtectedValues.GetString( 121572 ) );
			// Any mismatch with the first layout lands in the catch, which retries against the
			// second. A mismatch there throws out of this method with the index, the found name
			// and the expected name.
			try
			{
				for ( int i = 0; i < FromUTM.Length; i++ )
				{
					if ( columnNames[i] != FromUTM[i] )
						throw new Exception( ProtectedValues.GetString( 121654 ) + i + ProtectedValues.GetString( 109324 ) + columnNames[i] + ProtectedValues.GetString( 114486 ) + FromUTM[i] + ProtectedValues.GetString( 107700 ) );
				}
			}
			catch ( Exception )
			{
				for ( int i = 0; i < ToUTM.Length; i++ )
				{
					if ( columnNames[i] != ToUTM[i] )
						throw new Exception( ProtectedValues.GetString( 121654 ) + i + ProtectedValues.GetString( 109324 ) + columnNames[i] + ProtectedValues.GetString( 114486 ) + ToUTM[i] + ProtectedValues.GetString( 107700 ) );
				}

				// Matching the second layout swaps X and Y, so X is then read from column 6 and Y
				// from column 5. A second call that matches again would swap them back.
				int XFromGkr = IdxPositionX;
				IdxPositionX = IdxPositionY;
				IdxPositionY = XFromGkr;
			}
		}

		protected override string GetRelativeFileName( string panoramaImage )
		{
			return Path.GetFileName( panoramaImage );
		}

		protected override bool ProcessThisFile( string image )
		{
			string name = Path.GetFileName( image );
			// GetFileName returns null only for a null path, and such entries are not processed.
			if ( name == null )
				return false;
			// Accepted names must contain one marker and end, compared in lower case, with one of
			// two suffixes.
			if ( name.Contains( ProtectedValues.GetString( 90718 ) ) && (name.ToLower().EndsWith( ProtectedValues.GetString( 90472 ) ) || name.ToLower().EndsWith( ProtectedValues.GetString( 90484 ) )) )
				return true;
			return false;
		}
	}
}
