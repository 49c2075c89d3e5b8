/*
 * Describes a headered export in which columns 0 and 1 hold GPS week and seconds, column 2 an
 * image number, and columns 3 to 5 X, Y and Z. There are no attitude columns and no angle offsets.
 * RepairLine strips extra dots from each raw line, image numbers become full picture names, and
 * camera height is 2.98.
 */
using System;
using System.Globalization;
using Shared.Formats.Panorama;
using System.Text.RegularExpressions;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	class TrimbleInputsource : TextBasedInputSourceBase
	{
		protected override bool FirstLineIsColumnNames
		{
			get { return true; }
		}

		protected override int IdxFileName
		{
			get { return 2; }
		}

		/// <summary>
		/// No single time column; GetDateTimeFromString takes GPS week (column 0) and seconds
		/// (column 1) instead.
		/// </summary>
		protected override int IdxDate
		{
			get { return 0; }
		}

		protected override int IdxDateMicro
		{
			get { return 1; }
		}

		protected override int IdxPositionX
		{
			get { return 3; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionY
		{
			get { return 4; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionZ
		{
			get { return 5; }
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

        public override double YawOffset_degree => 0;

        public override double PitchOffset_degree => 0;

        public override double RollOffset_degree => 0;

		protected override bool AttitudeAnglesAreRadian { get { return false; } }

		protected override string GetFileNameFromString( string value )
		{
			string firstPart = "Station 34 - Gevel - Meetbeeld nummer ";
			// Leading spaces and underscores are trimmed, so "_12" becomes the fixed prefix
			// followed by "12".
			string name = firstPart + value.TrimStart( new char[] { ' ', '_' } );
			return name;
		}

		protected override DateTime GetDateTimeFromString( string strWeek, string strSecond )
		{
			int week = Int32.Parse( strWeek );
			double second = Double.Parse( strSecond, CultureInfo.InvariantCulture );
			// Whole weeks of 7 days are counted from the GPS epoch, then the seconds are added.
			// For example, week 1 with 3600 seconds lands 7 days and one hour after the epoch.
			var basedependency = new DateTime( 1980, 1, 6, 0, 0, 0 );
			var dateweek = basedependency.AddDays( week * 7 );
			var locateSeconds = dateweek.AddSeconds( second );

			return locateSeconds;
		}

		public override float GetCameraHeightAboveGround()
		{
			return 2.98f;
		}

		protected override bool SkipLine( int iLine, string line )
		{
			return false;
		}

		protected override void RepairLine( ref string line )
		{
			string result = Regex.Replace( line, @"(?<=\d)\.(?=\d+\..*)", "" );

			line = result;
		}
	}
}
