/*
 * Describes a space-separated trajectory text file with no header row to the shared text parser.
 * It gives fixed column positions for file name, time, position and roll/pitch/yaw, attitude in
 * degrees, yaw flipping and angle offsets. Time is read as seconds after 1970-01-01, the first two
 * lines are skipped, and lines with one known value pair have their doubled spaces collapsed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;


namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	public class TopscanIndexInputsource : TextBasedInputSourceBase
	{
		protected override bool FirstLineIsColumnNames
		{
			get
			{
				return false;
			}
		}

		protected override int IdxFileName
		{
			get
			{
				return 12;
			}
		}

		protected override int IdxDate
		{
			get
			{
				return 1;
			}
		}

		protected override int IdxDateMicro
		{
			get
			{
				// -1 means there is no microsecond column; GetDateTimeFromString ignores its
				// microsecond argument in any case.
				return -1;
			}
		}

		protected override int IdxPositionX
		{
			get
			{
				return 3;
			}
			set
			{
				// Column positions are fixed for this format, so assigning one throws.
				throw new NotSupportedException();
			}
		}
		protected override int IdxPositionY
		{
			get
			{
				return 4;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		protected override int IdxPositionZ
		{
			get
			{
				return 5; 
			}
		}

		protected override int IdxAttitudeRoll
		{
			get
			{
				return 9;
			}
		}
		protected override int IdxAttitudePitch
		{
			get
			{
				return 10;
			}
		}
		protected override int IdxAttitudeYaw
		{
			get
			{
				return 11;
			}
		}

		protected override bool AttitudeAnglesAreRadian
		{
			get
			{
				return false;
			}
		}

		protected override string GetFileNameFromString(string value)
		{
			return value;
		}

		protected override DateTime GetDateTimeFromString(string seconds, string microsecond)
		{
			// Fractional seconds are kept and parsed with the invariant culture, so "90.5" gives
			// 1970-01-01 00:01:30.5 on any machine locale.
			double iSecond = double.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture);
			DateTime date = new DateTime(1970, 1, 1, 0, 0, 0);
			date = date.AddSeconds(iSecond);
			return date;
		}

		public override bool FlipYaw
		{
			get
			{
				return true;
			}
		}

		public override bool FlipPitch
		{
			get
			{
				return false;
			}
		}

		public override bool FlipRoll
		{
			get
			{
				return false;
			}
		}

		public override double YawOffset_degree { get { return -96.9; } }
		public override double PitchOffset_degree { get { return -0.9; } }
		public override double RollOffset_degree { get { return -0.6; } }

		protected override char GetDelimiter(ref StreamReader read)
		{
			return ' ';
		}
		protected override bool SkipLine(int iLine, string line)
		{
			if (iLine == 0 || iLine == 1)
				return true;
			else
				return false;
		}

		public override float GetCameraHeightAboveGround()
		{
			return 2.3f;
		}

		protected override void RepairLine(ref string line)
		{
			//" 1576414945159202 180761.9228 667884.517089 304.072186 0.002984 0.002200 -0.097400 22.519114 23.233420 262.861086 2019-12-15_153305.3158_NADIR01.JPG"
			line = line.Trim ();
			// Only lines that contain this value pair are rewritten. Replace makes one
			// left-to-right pass over non-overlapping pairs of spaces, so a run of four spaces
			// becomes two.
			if (line.Contains ("0.002984   0.002200"))
			{
				var regex = new Regex (@"  ", RegexOptions.None);
				string newString = regex.Replace (line, " ");
				line = newString;
			}
		}
	}
}
