/*
 * Adapts a text log to the shared text-based reader: lines are ignored until a "$GPS" marker, and
 * each later line supplies an image name, X, Y, Z, four attitude values and two time fields. The
 * mode field, set true by the constructor, selects radian angles and the conversion of the four
 * attitude values into roll, pitch and yaw. Z is raised by a fixed amount, and each picture's
 * route number follows the previous one's.
 */
using System;
using System.Linq;
using System.IO;

using Shared.Core.Common;
using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Panorama.Datasources {
    public class iQsceneInputsource : TextBasedInputSourceBase {        
        
        /// <summary>
        /// Consecutive pictures get 0, 1, 2 and so on.
        /// </summary>
        override public int GetRouteNumber(PictureMeta picLast, PictureMeta picCurrent) {
            if (picLast == null)
                return 0;
            return picLast.RouteNr + 1;
        }

        /// <summary>
        /// Returns the name without directory or extension, so "img/0007.jpg" gives "0007". A null
        /// input or an empty result returns null.
        /// </summary>
        protected override string GetVariantName(string fileNameOrig, string[] values) {
            if (fileNameOrig != null) {
                string res = Path.GetFileNameWithoutExtension(fileNameOrig);
                if (!String.IsNullOrEmpty(res))
                    return res;
            }
            return null;
        }
        
        override protected bool FirstLineIsColumnNames {
            get { return false; }
        }

        override protected int IdxFileName {
            get { return 0; }
        }

        override protected int IdxDate {
            get { return 8; }
        }
        override protected int IdxDateMicro {
            get { return 9; }
        }
        override protected int IdxPositionX {
            get { return 1; }
            set { throw new NotImplementedException(); }
        }
        override protected int IdxPositionY {
            get { return 2; }
            set { throw new NotImplementedException(); }
        }        
        override protected int IdxPositionZ {
            get { return 3; }            
        }
        override protected int IdxAttitudeRoll {
            get { return 4; }
        }           
        override protected int IdxAttitudePitch {
            get { return 5; }
        }
        override protected int IdxAttitudeYaw {
            get { return 6; }            
        }
        /// <summary>
        /// Column 7 holds the fourth attitude value, which GetFinalYawPitchRoll consumes and then
        /// sets to zero.
        /// </summary>
        override protected int IdxAttitudeZ2 {
            get { return 7; }
        }

        override protected bool AttitudeAnglesAreRadian { 
            get { 
                return mode;
            } 
        }
        /// <summary>
        /// Adds ".jpg" only when there is no extension, so "0007" becomes "0007.jpg" while
        /// "0007.png" is kept.
        /// </summary>
        override protected string GetFileNameFromString(string value) {            
            if (String.IsNullOrEmpty(Path.GetExtension(value)))
                value += ".jpg";
            return value;
        }
        /// <summary>
        /// The whole time of day of the second field is added as seconds to the first, so
        /// "10:00:00" plus "00:00:00.25" gives 10:00:00.25. On a parse failure, an attached
        /// debugger breaks and default(DateTime) is returned.
        /// </summary>
        override protected DateTime GetDateTimeFromString(string second, string microsecond) {
            DateTime dtSecond;
            if (DateTime.TryParse(second,out dtSecond)) {
                DateTime dtMicrosecond;
                if (DateTime.TryParse(microsecond, out dtMicrosecond)) {
                    var res = dtSecond.AddSeconds(dtMicrosecond.TimeOfDay.TotalSeconds);
                    return res;
                }                
            }
            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
            return default(DateTime);
        }
        public override float GetCameraHeightAboveGround() {
            return -1.18f;
        }
        public override PanoramaMetaData.SphereType GetSphereType() {
            return mode?global::Shared.Formats.Panorama.PanoramaMetaData.SphereType.SphereTrueXYZ:
                 global::Shared.Formats.Panorama.PanoramaMetaData.SphereType.SphereTrueXYZ;
        }
        bool mode;
        public iQsceneInputsource() {
            mode = true;
        }
        public override bool FlipYaw {
            get { return (mode?false:false); }
        }
        public override bool FlipPitch {
            get { return (mode ? false : false); }
        }
        public override bool FlipRoll {
            get { return (mode ? false : false); }
        }
        public override double YawOffset_degree {            
            get { return 
                mode ? 0 : 0; 
            }
        }
        public override double PitchOffset_degree {
            get { return 
                mode ? 0 : 0; 
            }
        }
        public override double RollOffset_degree {
            get { return 
                mode ? 0 : 0; 
            }            
        }

        /// <summary>
        /// This flag is never cleared in this class, so it stays set for later calls on the same
        /// instance.
        /// </summary>
        bool bFoundScans;
        /// <summary>
        /// Every "$GPS" line is skipped, as is every line before the first one.
        /// </summary>
        override protected bool SkipLine(int iLine, string line) {
            if (line.StartsWith("$GPS")) {
                bFoundScans = true;
                return true;
            }
            return !bFoundScans;
        }
        /// <summary>
        /// Z is raised by a constant, so 10.0 becomes 11.33, and X and Y pass through unchanged.
        /// </summary>
        protected override void GetFinalXYZ(ref double X, ref double Y, ref double Z) {
            Z = Z + 1.33;
        }
        protected override void GetFinalYawPitchRoll(PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2, string[] line) {
            if (true) {
                // old danish way, where yaw axis and pitch axis where switched from a camera perspective
                if (mode == false) {
                    //yaw axis is distinct
                    //attitude with regards to x', y' and z'
                    //de een of andere godsvreemde reden had de pitch waarde van de sensoren van de PAV100 omgekeerd
                    // yaw stond voor pitch, z2 voor yaw. Hier wordt het omgekeerd naar de verwachte waarden
                    //pitch as negativ want er wordt geflipt
                    if (attYaw < 0)
                        attZ2 = -attZ2;
                    attPitch = attRoll = 0;
                    attYaw = attZ2;
                    attZ2 = 0;
                } else {
                    // Arguments are evaluated before the call, so the helper receives the original
                    // four values while its results overwrite the same variables. Z2 is then
                    // cleared because only three angles are kept.
                    PanoramaInputSourceHelper.GetYawPitchRollFromRationAxis(attRoll, attPitch,attYaw,attZ2, out attRoll, out attPitch, out attYaw);
                    attZ2 = 0;
                }
            }
        }        
    }
}
