/*
 * Describes a headerless text layout: image name, X, Y, Z and a date are in columns 0 to 4, and
 * the -1 indexes mark that there are no attitude columns. The empty GetFinalYawPitchRoll override
 * leaves the incoming angles as they are, and camera height is fixed at 1.6.
 */
using System;
using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	class PKTInputSource : TextBasedInputSourceBase
	{
		protected override bool FirstLineIsColumnNames
		{
			get { return false; }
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
			// The date is a single column, so the second argument of GetDateTimeFromString is not
			// read in this class.
			get { return -1; }
		}

		protected override int IdxPositionX
		{
			get { return 1; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionY
		{
			get { return 2; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionZ
		{
			get { return 3; }
		}

		protected override int IdxAttitudeRoll
		{
			get { return -1; }
		}

		protected override int IdxAttitudePitch
		{
			get { return -1; }
		}

		protected override int IdxAttitudeYaw
		{
			get { return -1; }
		}

		protected override bool AttitudeAnglesAreRadian { get { return false; } }

		protected override string GetFileNameFromString( string value )
		{
			return value;
		}

		protected override void GetFinalYawPitchRoll( PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line )
		{
		}

		protected override DateTime GetDateTimeFromString( string second, string microsecond )
		{
			try
			{
				// Parses with the current culture. Any exception is caught and turned into
				// default(DateTime).
				var bar = DateTime.Parse(second);
				return bar;
			}
			catch (Exception)
			{
				return new DateTime();
			}
		}

		public override float GetCameraHeightAboveGround()
		{
			return 1.6f;
		}
	}
}
