/*
 * Writes named 3D polylines to a temporary text file, runs an external exporter process on that
 * file and returns the process exit code. While writing, it tracks the minimum X, Y and Z, then
 * turns that corner into latitude/longitude and a UTM position. These values, a timezone offset
 * and an epoch time go to the process as one semicolon-separated argument. The nested using blocks
 * close the file before the process starts.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using AlvoZo.Utils;
using Shared.Core.Common;
using Shared.Geo.Common;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;

namespace AlvoZo.Exporter.Skp
{
    /// <summary>
    /// Holds factors for converting lengths to inches, plus the polyline export routine.
    /// </summary>
    public static class SkpExporter
    {
        #region Constants

        /// <summary>
        /// Multiply a length in the named unit by its factor to get inches, e.g. 2 m × 39.3700787 ≈
        /// 78.74 in.
        /// </summary>
        public const double FeetToInchFactor          = 12.0;
        // ReSharper disable once InconsistentNaming
        public const double MillimeterToInchFactor    = 0.0393700787;
        // ReSharper disable once InconsistentNaming
        public const double CentimeterToInchFactor    = 0.393700787;
        public const double MeterToInchFactor         = 39.3700787;

        #endregion

        #region Private Methods

        /// <summary>
        /// Coordinates are treated as being in the system given by iSrid, and the method returns
        /// the child process exit code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ExportPolylines(string strFilename, IList<Pair<string, IList<Coordinate>>> listLines, int iSrid)
        {
            var iReturnCode = 0;

            var dMinX = double.MaxValue;
            var dMinY = double.MaxValue;
            var dMinZ = double.MaxValue;

            // Path.GetTempFileName creates a file in the system temp folder, but only its name is
            // reused here, combined with the global temp path.
            var strTempFilename = Path.Combine(PathHelper.GlobalTempPath, Path.GetFileName(Path.GetTempFileName()));

            // Write import file
            using (var fileStream = new FileStream(strTempFilename, FileMode.Create))
            {
                using (var streamWriter = new StreamWriter(fileStream))
                {
                    // File layout is the line count, then for each line its name, its point count
                    // and one X;Y;Z row per point.
                    streamWriter.WriteLine(listLines.Count(line => line.V2.Count > 1));
                    // Lines with fewer than two points are skipped here, so the header counts
                    // only the line blocks that follow.
                    foreach (var line in listLines.Where(line => line.V2.Count > 1))
                    {
                        streamWriter.WriteLine(line.V1);
                        streamWriter.WriteLine(line.V2.Count);
                        foreach (var point in line.V2)
                        {
                            // The minima cover only points that are written to the file, and they
                            // form the corner used as the geographic reference.
                            dMinX = Math.Min(dMinX, point.X);
                            dMinY = Math.Min(dMinY, point.Y);
                            dMinZ = Math.Min(dMinZ, point.Z);

                            // Invariant culture keeps a dot as the decimal separator whatever the
                            // user's locale.
                            streamWriter.WriteLine(Convert.ToDouble(point.X).ToString(CultureInfo.InvariantCulture) + @";" +
                                                   Convert.ToDouble(point.Y).ToString(CultureInfo.InvariantCulture) + @";" +
                                                   Convert.ToDouble(point.Z).ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
            }

            // The inverse of the 4326-to-iSrid transformation maps the minimum corner back, and
            // its Y and X are then read as latitude and longitude.
            var coordTransformation = CoordinateTransformationService.GetTransformation(4326, iSrid);

            var geoCoordinate = coordTransformation.GetInverse().Transform(dMinX, dMinY, dMinZ);

            var fCenterLat = Convert.ToSingle(geoCoordinate.Y);
            var fCenterLong = Convert.ToSingle(geoCoordinate.X);

            var converter = new GeoUTMConverter();

            converter.ToUTM(fCenterLat, fCenterLong);

            // The UTM position of that corner and the minimum Z, read as metres, are converted to
            // inches and negated.
            var dX = -(converter.X * MeterToInchFactor);
            var dY = -(converter.Y * MeterToInchFactor);
            var dZ = -(dMinZ * MeterToInchFactor);

            // Whole seconds between the Unix epoch and the local current time, rounded to an int.
            var iEpochTime = Convert.ToInt32(new TimeSpan(DateTime.Now.Ticks - new DateTime(1970, 1, 1).Ticks).TotalSeconds);

            // get current UTC offset
            var timeZoneInfo = Time_Zone_Information.TimeZoneInfo.FromStandardName(System.TimeZone.CurrentTimeZone.StandardName);

            // Uses the standard offset in hours, without daylight saving. For -3:30 both parts are
            // negative, giving -3 + -30/60 = -3.5.
            var fTimezone = timeZoneInfo.StandardUtcOffset.Hours + timeZoneInfo.StandardUtcOffset.Minutes / 60.0f;

            var strProcessFilename = ToolPath.Find(@"AlvoZo.SkpExporter.exe");

            using (var processExporter = new Process())
            {
                processExporter.StartInfo.FileName = strProcessFilename;
                processExporter.StartInfo.WorkingDirectory = Path.GetDirectoryName(strProcessFilename);
                // The arguments are -t, the quoted temp path, the quoted target path, then
                // lat;long;timezone;dX;dY;dZ;epoch, all in invariant culture.
                processExporter.StartInfo.Arguments = @"-t" + " " + @"""" + strTempFilename + @"""" + " " + @"""" + strFilename + @"""" + @" " + fCenterLat.ToString(CultureInfo.InvariantCulture) + @";" + fCenterLong.ToString(CultureInfo.InvariantCulture) + @";" + fTimezone.ToString(CultureInfo.InvariantCulture) + @";" + dX.ToString(CultureInfo.InvariantCulture) + @";" + dY.ToString(CultureInfo.InvariantCulture) + @";" + dZ.ToString(CultureInfo.InvariantCulture) + @";" + iEpochTime.ToString(CultureInfo.InvariantCulture);
                processExporter.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                processExporter.StartInfo.CreateNoWindow = true;
                processExporter.Start();
                // Blocks until the tool exits, so the exit code read next is final.
                processExporter.WaitForExit();
                iReturnCode = processExporter.ExitCode;
            }

            return iReturnCode;
        }

        #endregion
    }
}
