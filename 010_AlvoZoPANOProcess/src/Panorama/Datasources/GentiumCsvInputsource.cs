/*
 * Describes a text track log with a header row to the base reader: the date as GPS seconds in
 * column 2, X, Y and Z in columns 4 to 6, yaw, pitch and roll in degrees in columns 17, 18 and 19,
 * and a file name part in column 43. Roll and pitch are zeroed after reading, so only each
 * picture's yaw is kept. The yaw and pitch offsets come from the base, the roll offset is zero and
 * the camera height is 2.3.
 */
using System;
using System.Globalization;
using System.IO;
using Shared.Core;
using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
    public class GentiumCsvInputsource : TextBasedInputSourceBase
    {
        public override double YawOffset_degree => base.YawOffset_degree;
        public override double PitchOffset_degree => base.PitchOffset_degree;
        public override double RollOffset_degree => 0;
        protected override bool FirstLineIsColumnNames => true;
        protected override int IdxFileName => 43;
        protected override int IdxDate => 2;
        protected override int IdxDateMicro => -1;
        protected override int IdxPositionX
        {
            get { return 4; }
            set { throw new NotSupportedException(); }
        }
        protected override int IdxPositionY
        {
            get { return 5; }
            set { throw new NotSupportedException(); }
        }
        protected override int IdxPositionZ => 6;
        protected override int IdxAttitudeRoll => 19;
        protected override int IdxAttitudePitch => 18;
        protected override int IdxAttitudeYaw => 17;
        protected override bool AttitudeAnglesAreRadian => false;
        protected override string GetFileNameFromString(string value)
        {
            // The result keeps the leading part of the log's own file name with as many characters
            // cut off the end as the value has, then adds the value and ".JPG"; a value as long as
            // the name or longer is taken whole.
            string s = Path.GetFileName(CurrentFile);
            // Example: for a log named ROUTE_0001.csv and the value 0042, four characters are cut
            // off to give ROUTE_0001, and the result is ROUTE_00010042.JPG.
            var x = s.Substring(0, Math.Max(0, s.Length - value.Length));
            var absoluteFilename = x + value + ".JPG";

            return absoluteFilename;
        }
        protected override void GetFinalYawPitchRoll(PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line)
        {
            attRoll = 0.0F;
            attPitch = 0.0F;
        }

        protected override DateTime GetDateTimeFromString(string seconds, string microseconds)
        {
            // NumberStyles.Any with the invariant culture accepts a dot as decimal separator,
            // signs and exponents, and a bad value throws; the microseconds argument is ignored.
            double dSeconds = double.Parse(seconds, NumberStyles.Any, CultureInfo.InvariantCulture);
            DateTime dateTime = CoreTools.DateTimeFromGPSTime(dSeconds, true);
            return dateTime;
        }

        public override float GetCameraHeightAboveGround()
        {
            return 2.3f;
        }
    }
}
