/*
 * Supplies the settings that TextBasedInputSourceBase asks for, for one fixed, headered text
 * layout of panorama metadata. The image name is in column 0, the date is split across columns 1
 * and 2, Y, X and Z are in columns 4, 5 and 6, and roll, pitch and yaw are in degrees in columns 7
 * to 9. The angles get no flips or offsets, camera height is 2.8, and every picture is on route 0.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;
using Shared.Formats.Panorama;
using Shared.Core;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	public class AppliedStreetviewInputSource : TextBasedInputSourceBase
	{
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
			get { return 1; }
		}

		protected override int IdxDateMicro
		{
			get { return 2; }
		}

		/// <summary>
		/// X is column 5 and Y is column 4, so Y comes before X in the row. The setter throws
		/// because this layout never changes.
		/// </summary>
		protected override int IdxPositionX
		{
			get { return 5; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionY
		{
			get { return 4; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionZ
		{
			get { return 6; }
		}

		protected override int IdxAttitudeRoll
		{
			get { return 7; }
		}

		protected override int IdxAttitudePitch
		{
			get { return 8; }
		}

		protected override int IdxAttitudeYaw
		{
			get { return 9; }
		}

         public override float GetCameraHeightAboveGround()
         {
         	return 2.8f;
         }

         public override bool FlipYaw => false;

         public override bool FlipPitch => false;

         public override bool FlipRoll => false;

         public override double YawOffset_degree => 0;

         public override double PitchOffset_degree => 0;

         public override double RollOffset_degree => 0;

		protected override bool AttitudeAnglesAreRadian { get { return false; } }

		protected override string GetFileNameFromString( string value )
		{
			// The raw name is made relative to the folder given by
			// ProtectedValues.GetString(121194).
			return Path.Combine( ProtectedValues.GetString( 121194 ), value );
		}

		protected override DateTime GetDateTimeFromString( string second, string microsecond )
		{
			CultureInfo culture = CultureInfo.CreateSpecificCulture( ProtectedValues.GetString( 121216 ) );
			DateTime dateTime;
			DateTime microDateTime;
			// The second column is parsed with the culture named by
			// ProtectedValues.GetString(121216), and the microsecond column with the current
			// culture. If either parse fails, the result is default(DateTime), not an exception.
			if ( DateTime.TryParse( second, culture, DateTimeStyles.None, out dateTime ) && DateTime.TryParse( microsecond, out microDateTime ) )
			{
				// Only the time of day of the second value is added. For example, 0.25 s gives a
				// result 0.25 s after the whole-second timestamp.
				DateTime result = dateTime + microDateTime.TimeOfDay;

				return result;
			}
			else
				return new DateTime();
		}

	    public override int GetRouteNumber( PictureMeta picLast, PictureMeta picCurrent )
	    {
	        return 0;
	    }
	}
}
