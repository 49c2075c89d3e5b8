using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
    /// <summary>
    /// Reads a TopScan position log: file name in column 1, time in column 0, position in columns 2
    /// to 4 and yaw in degrees in column 7, with the first line holding column names.
    /// </summary>
    public class TopScanCsvInputsource : TextBasedInputSourceBase
    {
        public override int GetRouteNumber(PictureMeta picLast, PictureMeta picCurrent)
        {
            // The base result is computed but not used, so every picture from this source gets
            // route 0.
            int iRoute = base.GetRouteNumber(picLast, picCurrent);
            return 0;
        }

        protected override bool FirstLineIsColumnNames => true;
        protected override int IdxFileName => 1;
        protected override int IdxDate => 0;
        protected override int IdxDateMicro => -1;
        protected override int IdxPositionX
        {
            get { return 2; }
            set { throw new NotSupportedException(); }
        }
        protected override int IdxPositionY
        {
            get { return 3; }
            set { throw new NotSupportedException(); }
        }
        protected override int IdxPositionZ => 4;
        protected override int IdxAttitudeRoll => -1;
        protected override int IdxAttitudePitch => -1;
        protected override int IdxAttitudeYaw => 7;
        /// <summary>
        /// Yaw is turned half a revolution, so a logged yaw of 10 degrees is used as 190.
        /// </summary>
        public override double YawOffset_degree => 180;
        public override double PitchOffset_degree => base.PitchOffset_degree + 0;
        public override double RollOffset_degree => 0;
        public override bool FlipYaw => false;
        public override bool FlipPitch => false;
        public override bool FlipRoll => false;

        /// <summary>
        /// Left empty so the parsed angles pass through unchanged; roll and pitch have no column
        /// here.
        /// </summary>
        protected override void GetFinalYawPitchRoll(PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line)
        {
        }

        protected override bool AttitudeAnglesAreRadian => false;


        protected override string GetFileNameFromString(string value)
        {
            return value;
        }

        protected override bool SkipLine(int iLine, string line)
        {
            return false;
        }

        /// <summary>
        /// The file name must contain "_R1_L10_" or "_R1_L30_"; any other name only stops in an
        /// attached debugger, and the parsed seconds and year do not reach the result.
        /// </summary>
        protected override DateTime GetDateTimeFromString(string seconds, string microseconds)
        {
            try
            {
                // A seconds value that does not parse lands in the catch and yields the default
                // DateTime instead of throwing.
                double dValue = double.Parse(seconds, CultureInfo.InvariantCulture);
                string strFileName = Path.GetFileNameWithoutExtension(CurrentFile);
                int iYear = 0;
                if (strFileName.Contains("_R1_L10_")) iYear = 1911;
                else if (strFileName.Contains("_R1_L30_")) iYear = 1912;
                else
                {
                    if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break(); // Unbekannter Sensor
                }

                return DateTime.Now;
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            }
            return new DateTime();
        }

        protected override string GetRelativeFileName(string panoramaImage)
        {

            // With uncropped pictures the name from the log is used as it is.
            if (PANOProcessParams.useCroppedPics == false)
            {

                return panoramaImage;
            }
            else
            {
                var filename = Path.GetFileNameWithoutExtension(CurrentFile);
                if (filename == null) return panoramaImage;
                // Strips the "out_ntrip_" prefix and "_pan" suffix from the log name, so
                // "out_ntrip_A_pan" gives the folder "A" and the picture path "A\" plus the image
                // name.
                if (filename.StartsWith("out_ntrip_")) filename = filename.Substring("out_ntrip_".Length);
                if (filename.EndsWith("_pan")) filename = filename.Substring(0, filename.Length - "_pan".Length);
                filename = Path.Combine(filename, panoramaImage);
                return filename;
            }
        }

        protected override void RepairLine(ref string line)
        {
            // Tabs and runs of spaces are folded into single spaces so the line splits into the
            // same columns whatever the spacing.
            line = line.Trim();
            line = line.Replace('\t', ' '); // TAB => Leerschritt

            if (line.Contains("  "))
            {
                // Doppelschritte entfernen
                Regex r = new Regex(@"\s{2,}", RegexOptions.None);
                string repaired = r.Replace(line, @" ");
                line = repaired;
            }

        }

        public override float GetCameraHeightAboveGround()
        {
            return 3.0F;
        }
    }
}
