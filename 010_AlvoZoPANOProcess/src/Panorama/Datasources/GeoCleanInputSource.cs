/*
 * Reads a header-checked, delimited text export of panorama poses for the shared text reader,
 * mapping its fixed column positions, turning GPS seconds plus microseconds into a DateTime and
 * correcting each heading by meridian convergence. The base reader checks the path with
 * ProcessThisFile, strips byte-order marks and validates the header through CleanColumnNames and
 * CheckColumnNames, then, for each data line, parses the indexed columns and calls
 * GetFinalYawPitchRoll after positions are set and before degrees become radians. The constructor
 * builds one reusable transform to EPSG 4326 unless the input already is 4326, and every picture
 * gets the constructor's route number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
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
	public class GeoCleanInputsource : TextBasedInputSourceBase
	{
		readonly int _RouteNr;
		readonly CoordinateTransformation _coord_to_4326;
		readonly PanoramaConverter _converter;

		public GeoCleanInputsource(PanoramaConverter converter, int routeNr)
		{
			_converter = converter;
			_converter = converter;
			// When the input SRID is already 4326 no transform is made, and GetFinalYawPitchRoll
			// then uses the raw positions directly.
			if (converter.SRIDInput != 4326)
				_coord_to_4326 = CoordinateTransformationService.GetTransformation(converter.SRIDInput, 4326);
			_RouteNr = routeNr;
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
			get { return 6; }
		}

		protected override int IdxDateMicro
		{
			get { return 7; }
		}

		/// <summary>
		/// The mapping is fixed and the setters throw. X reads column 9, which the expected header
		/// names OriginY, and Y reads column 8, named OriginX.
		/// </summary>
		protected override int IdxPositionX
		{
			get { return 9; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionY
		{
			get { return 8; }
			set { throw new NotSupportedException(); }
		}

		protected override int IdxPositionZ
		{
			get { return 10; }
		}

		protected override int IdxAttitudeRoll
		{
			get { return 11; }
		}

		protected override int IdxAttitudePitch
		{
			get { return 12; }
		}

		protected override int IdxAttitudeYaw
		{
			get { return 13; }
		}

		protected override bool AttitudeAnglesAreRadian
		{
			get { return false; }
		}

		protected override string GetFileNameFromString(string value)
		{
			return value;
		}

		protected override DateTime GetDateTimeFromString(string second, string microsecond )
		{
			var iSeconds = Int64.Parse(second);
			var date = CoreTools.DateTimeFromGPSTime(iSeconds, true);
			var iTicks = Int64.Parse(microsecond);
			// One tick is 100 ns, so microseconds times 10 gives ticks; for example "250000"
			// becomes 2,500,000 ticks, which is 0.25 s. Parse throws on non-numeric text.
			var ticks = date.AddTicks(iTicks * 10);//Warning: microsecond is very short, TimeSpan works on very long scale. Therefore, we give tenth of microseconds to add. 
			return ticks;
		}

		/// <summary>
		/// This geo ascii seems to give azimuth ([0..360] geoNorthCW) to north.
		/// But CalleTo needs a degree in yaw with Math coodinates, [-180..180] geoNorthCCW)
		/// The yaw is corrected by the meridian convergence of the output projection.
		/// </summary>
		/// <param name="pic"></param>
		/// <param name="attRoll"></param>
		/// <param name="attPitch"></param>
		/// <param name="attYaw"></param>
		/// <param name="attZ2"></param>
		/// <param name="line"></param>
		protected override void GetFinalYawPitchRoll(PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line)
		{
			var epsg = _converter.SRIDOutput;
			// Only these two output EPSG ranges get a yaw correction; any other output returns
			// with yaw unchanged. Traced: 25832 gives 3 + 1*6 = 9, and 31467 gives 6 + 1*3 = 9.
			var bGauck1 = epsg >= 25831 && epsg <= 25838;
			var bGauck2 = epsg >= 31466 && epsg <= 31469;

			int iCentralMerdian; 
            if (bGauck1)
                iCentralMerdian = (3 + (epsg - 25831) * 6);
            else
                if (bGauck2)
                    iCentralMerdian = (6 + (epsg - 31466) * 3);
                else
                    return;

			double X;
			double Y;
			if (_coord_to_4326 != null)
			{
				var X0 = pic.PositionX;
				var Y0 = pic.PositionY;
				var P2 = _coord_to_4326.Transform(X0,Y0);

				X = P2.X;
				Y = P2.Y;
			} else
			{
				X = pic.PositionX;
				Y = pic.PositionY;
			}

			// X is treated as longitude and Y as latitude in degrees. Convergence is about dL
			// times sin(phi): with X 10, Y 50 and meridian 9 it is 1 * 0.766, so yaw drops by
			// about 0.77.
			var dL = X - iCentralMerdian;
			var fPhi = (float) Y;

			// Yaw is still in degrees here, because the base converts to radians only after this
			// call.
			Debug.Assert(!AttitudeAnglesAreRadian);
			//for right yaw angles
			var fMeridianConvergenz = dL * Math.Sin(MathHelper.DegreesToRadians(fPhi));
			attYaw = attYaw - (float)fMeridianConvergenz;
		}

		public override float GetCameraHeightAboveGround()
		{
			return 2.770f;
		}

		public override int GetRouteNumber(PictureMeta picLast, PictureMeta pic)
		{
            return _RouteNr;
		}

		protected override bool SkipLine(int iLine, string line)
		{
			return false;
		}

		protected override void CleanColumnNames(ref string firstline)
		{
			// Removes leading byte-order marks so that the first name matches ImageName exactly.
			while (firstline.StartsWith("\ufeff"))
				firstline = firstline.Remove(0, 1);
		}

		/// <summary>
		/// Make sure the file seems to have expected structure.
		/// </summary>
		/// <param name="columnNames"></param>
		protected override void CheckColumnNames(string[] columnNames)
		{
            var exceptionColumns = new string[]
            {
"ImageName",
"Config",
"Camera",
"Rotation", 
"Exposure",
"Shutter",
"DateTimeSeconds",
"DateTimeMicroSec",
"OriginX",
"OriginY",
"OriginZ",
"Roll",
"Pitch",
"Heading",
"Zone"
            };

            // Names must match in count, order and case; anything else throws and stops reading
            // the file.
            if (columnNames == null || columnNames.Length != exceptionColumns.Length)
            {
                throw new Exception("Bad Input: Unexpected number of Columns");
            }

		    for (int i = 0; i < exceptionColumns.Length; i++)
		    {
		        if (columnNames[i] != exceptionColumns[i])
                    throw new Exception("Bad Input: Expect Column " + i + ": " + columnNames[i] + " = " + exceptionColumns[i] + " Expected Column. Correct this!");
		    }
		}

		protected override string GetRelativeFileName(string panoramaImage)
		{ 
			return Path.GetFileName(panoramaImage);
		}

		protected override bool ProcessThisFile(string image)
		{
			//myphoto-123456-f.png, myphoto-123456-l.png - other files are not needed
			var sFileName = Path.GetFileName(image);
			if (sFileName == null)
				return false;
			// This is a Contains test, not a suffix test: "a-f.PNG" and "my-l-x.png" pass, and
			// "a.png" fails.
			if ((sFileName.Contains("-f") || sFileName.Contains ("-l")) && (sFileName.ToLower().EndsWith(".png")))
				return true;

			return false;
		}
	}
}
