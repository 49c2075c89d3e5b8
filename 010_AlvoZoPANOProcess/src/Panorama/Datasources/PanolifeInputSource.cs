/*
 * Maps a headerless text export onto the shared text-based reader: column 0 holds the image name,
 * columns 1 and 2 hold the GPS week and seconds, column 7 holds X and column 6 holds Y, column 8
 * holds height, and columns 9 to 11 hold roll, pitch and yaw in degrees. Yaw is offset by -90
 * degrees.
 */
using System;
using Shared.Core.Common;

using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources {
    class PanolifeInputsource: TextBasedInputSourceBase
    {        
        override protected bool FirstLineIsColumnNames {
            get { return false; }
        }

        override protected int IdxFileName {
            get { return 0;}
        }

        override protected int IdxDate {
            get { return 1; }
        }
        override protected int IdxDateMicro {
            get { return 2; }
        }
        override protected int IdxPositionX {
            get { return 7; /*long*/ }
            set { throw new NotImplementedException(); }
        }
        override protected int IdxPositionY {
            get { return 6; /*lat*/  }
            set { throw new NotImplementedException(); }
        }        
        override protected int IdxPositionZ {
            get { return 8; /* height */ }
        }
        override protected int IdxAttitudeRoll {
            get { return 9; }
        }
        override protected int IdxAttitudePitch {
            get { return 10; }            
        }
        override protected int IdxAttitudeYaw {
            get { return 11; }            
        }
        override public double YawOffset_degree {
            get { return -90; }
        }
        override public double PitchOffset_degree { get { return 0; } }
        override public double RollOffset_degree { get { return 0; } }
        override protected bool AttitudeAnglesAreRadian { 
            get { return false; } 
        }
        
        /// <summary>
        /// Builds a relative path, so "0042" becomes "image/0042.jpg".
        /// </summary>
        override protected string GetFileNameFromString(string value) {
            return "image/" + value + ".jpg";
        }
        /// <summary>
        /// Counts from the GPS epoch set below: week 2 and second 90.5 add 14 days and 90.5 seconds
        /// to it. Seconds are parsed with invariant culture, so a dot is the decimal separator.
        /// </summary>
        override protected DateTime GetDateTimeFromString(string strWeek, string strSecond) {
            int week=int.Parse(strWeek);
            double second = double.Parse(strSecond,System.Globalization.CultureInfo.InvariantCulture);
            DateTime dt = new DateTime(1980, 1, 6, 0, 0, 0);
            var week2 = dt.AddDays(week * 7);
            var second2 = week2.AddSeconds(second);
            return second2;
        }
        public override float GetCameraHeightAboveGround() {
            return 2.98f;
        }

        /// <summary>
        /// Every line with an index below 103 is dropped.
        /// </summary>
        override protected bool SkipLine(int iLine,string line) {
            if (iLine < 103)
               return true;
            return false;
        }
        protected override void RepairLine(ref string line) {
            // A minus that directly follows another value gets a space inserted before it, e.g. "12-78"
            // becomes "12 -78", so the split yields separate columns;
            // the sign of negative numbers is kept.
            string l = System.Text.RegularExpressions.Regex.Replace(line, "(?<=[0-9.])-", " -"); // convert 12-78 to 12 -78
            // The lookbehind matches only a minus that follows a digit or a dot, so "5.2-3"
            // becomes "5.2 -3", while a leading minus stays as it is. The result goes back through
            // the ref parameter.
            line = l;
        }
    
    }
}
