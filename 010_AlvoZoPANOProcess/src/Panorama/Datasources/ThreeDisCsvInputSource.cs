/*
 * Maps a headerless text layout onto the shared text-based reader. X, Y and Z sit in columns 0 to
 * 2, the image name in column 4 is kept as it is, two time fields sit in columns 5 and 6, and
 * roll, pitch and yaw in columns 8 to 10 are in radians. No flips or angle offsets are applied.
 */
using System;

using Shared.Formats.Panorama;


namespace AlvoZo.PANOProcess.Panorama.Datasources {
    public class ThreeDisCsvInputSource: TextBasedInputSourceBase
    {
        override protected bool FirstLineIsColumnNames {
            get { return false; }
        }

        override protected int IdxFileName {
            get { return 4; }
        }

        override protected int IdxDate {
            get { return 5; }
        }
        override protected int IdxDateMicro {
            get { return 6; }
        }
        override protected int IdxPositionX {
            get { return 0; /*long*/ }
            set { throw new NotImplementedException(); }
        }
        override protected int IdxPositionY {
            get { return 1; /*lat*/  }
            set { throw new NotImplementedException(); }
        }        
        override protected int IdxPositionZ {
            get { return 2; /* height */ }
        }
        override protected int IdxAttitudeRoll {
            get { return 8; }
        }
        override protected int IdxAttitudePitch {
            get { return 9; }            
        }
        override protected int IdxAttitudeYaw {
            get { return 10; }            
        }

        public override float GetCameraHeightAboveGround() {
            return 2.8f;
        }

        public override bool FlipYaw => false;

        public override bool FlipPitch => false;

        public override bool FlipRoll => false;

        public override double YawOffset_degree => 0;

        public override double PitchOffset_degree => 0;

        public override double RollOffset_degree => 0;

        protected override bool AttitudeAnglesAreRadian => true;

        override protected string GetFileNameFromString(string value) {
            return value;
        }
        /// <summary>
        /// Both fields are parsed with the current culture, and the first value is shifted by the
        /// time of day of the second. So "10:00:00" and "00:00:01.5" give 10:00:01.5 on the date
        /// the first parse yields. If either parse fails, the result is default(DateTime).
        /// </summary>
        override protected DateTime GetDateTimeFromString(string second, string microsecond) {
            DateTime dtSecond;
            DateTime dtMicrosecond;
            if (DateTime.TryParse(microsecond, out dtMicrosecond) && DateTime.TryParse(second, out dtSecond)){

                var res = dtSecond + dtMicrosecond.TimeOfDay;
                return res;
            }
            return default(DateTime);
        }
    }
}
