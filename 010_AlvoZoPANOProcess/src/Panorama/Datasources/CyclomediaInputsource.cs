/*
 * Describes a text track log without a header row to the base reader: file name in column 0, X, Y
 * and Z in columns 1 to 3, the date in column 4 and the yaw in column 5 in degrees, with roll,
 * pitch and date microseconds set to -1. After reading, the yaw is rewritten, Z is lowered by the
 * fixed camera height of 2.01, and file names pass unchanged. The yaw and roll offsets are zero
 * and the yaw is not flipped.
 */
using System;
using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
    public class CyclomediaInputsource : TextBasedInputSourceBase
    {
        protected override bool FirstLineIsColumnNames => false;
        protected override int IdxFileName => 0;
        protected override int IdxDate => 4;
        protected override int IdxDateMicro => -1;
        protected override int IdxPositionX
        {
            get { return 1; }
            // Column positions are fixed for this format, so setting either position index throws
            // NotSupportedException.
            set { throw new NotSupportedException(); }
        }
        protected override int IdxPositionY
        {
            get { return 2; }
            set { throw new NotSupportedException(); }
        }
        protected override int IdxPositionZ => 3;
        protected override int IdxAttitudeRoll => -1;
        protected override int IdxAttitudePitch => -1;
        protected override int IdxAttitudeYaw => 5;
        protected override bool AttitudeAnglesAreRadian => false;
        protected override void GetFinalYawPitchRoll(PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line)
        {
            // The logged heading is negated and turned by -90 degrees: for a logged yaw of 30,
            // 30+90=120, 360-120=240.
            attYaw = attYaw+90.0f;
            attYaw = 360 - attYaw ;
            

        }
        protected override void GetFinalXYZ(ref double x, ref double y, ref double z)
        {
            // Example: a logged z of 105.00 with the 2.01 camera height gives 102.99.
            z = z - GetCameraHeightAboveGround();
        }
            public override double YawOffset_degree => 0;
        public override bool FlipYaw => false;
           
        public override double RollOffset_degree => 0;
             
        protected override string GetFileNameFromString(string value)
        {
            return value;
        }

        protected override DateTime GetDateTimeFromString(string second, string microsecond)
        {
            // The microsecond argument is ignored; DateTime.Parse reads the text with the current
            // culture and throws if it cannot parse it.
            return DateTime.Parse(second);
        }

        public override float GetCameraHeightAboveGround()
        {
            return 2.01F;
        }
    }
}
