/*
 * Maps a headerless delimited pose file onto the shared text reader: the file name is in column 0,
 * X, Y and Z are in columns 1 to 3, and yaw, pitch and roll are in columns 4, 5 and 6 as degrees,
 * with a fixed camera height.
 */
using System;
using SlimMath;
using Shared.Formats.Panorama;
using Shared.MemoryMapping;
using Shared.Core;
using Shared.Geo.Common;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	/// <summary>
	/// Source for panorama converter
	/// </summary>
	class PosInputSource : TextBasedInputSourceBase
	{
		/// <summary>
		/// Without a header, the base rewinds after detecting the delimiter, so the first line is
		/// read as data.
		/// </summary>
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
			// A value of -1 makes the base skip date parsing, so GetDateTimeFromString is not
			// called and each Date stays at default(DateTime).
			get { return -1; }
		}

		protected override int IdxDateMicro
		{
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
			get { return 6; }
		}

		protected override int IdxAttitudePitch
		{
			get { return 5; }
		}

		protected override int IdxAttitudeYaw
		{
			get { return 4; }
		}

		protected override bool AttitudeAnglesAreRadian
		{
			get { return false; }
		}

		protected override string GetFileNameFromString(string value)
		{
			return value;
		}

		protected override DateTime GetDateTimeFromString(string second, string microsecond)
		{
			return new DateTime();
		}

		public override float GetCameraHeightAboveGround()
		{
			return 1.6f;
		}
	}
}
