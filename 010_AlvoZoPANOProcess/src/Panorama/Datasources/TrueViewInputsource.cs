/*
 * Reads a line-based log of image capture commands made of quoted attributes, and parses each line
 * with a MAP_LOC_ID_MM attribute into a PictureMeta. Read walks the file line by line, stops at
 * the first empty line or end of file, and passes each parsed picture to the callback in file
 * order. GetValuesFromTrueVisionLine extracts position, image name, rotation axis and angle, and
 * an optional message time. Read keeps only position, name and date, sets all angles to zero, and
 * numbers pictures consecutively. Each picture gets its own route number, which GetRouteNumber
 * returns unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using Shared.Core;
using Shared.Formats.Panorama;
using SlimMath;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
    /// <summary>
    /// Liest eine TrackFile
    /// </summary>
    public class TrueViewInputsource : IPanoramaInputSource
    {
        /// <summary>
        /// Set to true by the constructor and not changed afterwards; in the properties below only
        /// FlipYaw has differing branches, so the yaw is flipped, every other flip is false and
        /// every offset is zero.
        /// </summary>
        private bool mode;
        /// <summary>
        /// Base for each picture's Timestamp in Read.
        /// </summary>
        private int _iTimeStampOffset;
        public TrueViewInputsource(int iTimeStampOffset)
        {
            mode = true;
            _iTimeStampOffset = iTimeStampOffset;
        }

        public PanoramaMetaData.SphereType GetSphereType()
        {
            return mode ? PanoramaMetaData.SphereType.Trueview : PanoramaMetaData.SphereType.Trueview;
        }

        public bool FlipYaw => mode ? true: false;
        public bool FlipPitch => mode ? false : false;
        public bool FlipRoll => mode ? false : false;
        public double YawOffset_degree => mode ? 0 : 0; 
        public double PitchOffset_degree => mode ? 0 : 0;
        public double RollOffset_degree => mode ? 0 : 0;
        public float GetCameraHeightAboveGround()
        {
            return 0.0f;
        }
        /// <summary>
        /// <VISION_IMAGE_CAPTURE_CMD  OPERATION= 'CAPTURE'  VIEW_HEADING_DEG= '0.00'  VIEW_PITCH_DEG= '0.00'  VIEW_ROLL_DEG= '0.00'  ROTATION_AXIS= '( 0.002869  0.997533 -0.070182)'  ROTATION_ANGLE= '-89.957603'  MAP_LOC_ID_MM= '490121 -192 -11800'  IMAGE_NAME= '490121-192-11800.jpg'  JAI_RGB= '1'  EXTERIOR= '0'  COMPENSATE_ENCODER_SKIP= '0'  USE_INPUT= '0'  REPAIR_IMAGE= '0'  CAMERA= 'DUAL_CAM'  LOC_ERR_TOL_MM= '10'  VIEWROWS= '0'  VIEWCOLUMNS= '0'  USE_CAMERA_LIST= '1'  MAP_ORIGIN_LAT_LONG= '1 35.044317929 -117.651110351'  MAP_BEARING_DEG= '-0.078301'  />
        /// </summary>
        public static bool GetValuesFromTrueVisionLine(string strLine, out string strName, out double dX, out double dY,
                                                       out double dZ, out Vector3 rotationAxis, out float rotationAngle,
                                                       out DateTime dateTime)
        {
            try
            {
                string strToken = "MAP_LOC_ID_MM= '";
                // A line without this attribute is not an error: all outputs get defaults and
                // false is returned, so Read skips it.
                if (!strLine.Contains(strToken))
                {
                    strName = null;
                    dX = dY = dZ = 0;
                    rotationAxis = new Vector3();
                    rotationAngle = 0.0f;
                    dateTime = DateTime.Now;
                    return false;
                }
                int iIndexStart = strLine.IndexOf(strToken) + strToken.Length;
                int iIndexEnd = strLine.IndexOf('\'', iIndexStart + 1);
                string strSoll = strLine.Substring(iIndexStart, iIndexEnd - iIndexStart);
                strSoll = strSoll.Replace("000'", ""); // alte Datasets haben die Zahlen alle x 1000 gerechnet
                strSoll = strSoll.Replace("'", "");
                strSoll = strSoll.Replace("/>", "");
                if (string.IsNullOrEmpty(strSoll)) throw new Exception("Invalid TrueVision line");
                string[] split = strSoll.Split(' ');
                dX = Convert.ToDouble(split[0]) / 1000;
                dY = Convert.ToDouble(split[1]) / 1000;
                dZ = Convert.ToDouble(split[2]) / 1000;


                strToken = "IMAGE_NAME= '";
                iIndexStart = strLine.IndexOf(strToken) + strToken.Length;
                iIndexEnd = strLine.IndexOf('\'', iIndexStart);
                strName = strLine.Substring(iIndexStart, iIndexEnd - iIndexStart);
                if (string.IsNullOrEmpty(strName)) throw new Exception("Invalid TrueVision line");
                /////////////////////////////////////////////////////////////////////////////
                strToken = "ROTATION_AXIS= '";
                iIndexStart = strLine.IndexOf(strToken) + strToken.Length;
                iIndexEnd = strLine.IndexOf('\'', iIndexStart);
                string strAxis = strLine.Substring(iIndexStart, iIndexEnd - iIndexStart);
                if (string.IsNullOrEmpty(strAxis)) throw new Exception("Invalid TrueVision line");
                strAxis = strAxis.Trim(new[] { '(', ')' });
                // The axis is split on commas and spaces; empty entries are dropped.
                string[] strlist = strAxis.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // For the documented axis "( 0.002869  0.997533 -0.070182)" the trim and split
                // leave exactly three numbers despite the double space; fewer than three makes the
                // indexing throw.
                float x = float.Parse(strlist[0].Trim(), CultureInfo.InvariantCulture);
                float y = float.Parse(strlist[1].Trim(), CultureInfo.InvariantCulture);
                float z = float.Parse(strlist[2].Trim(), CultureInfo.InvariantCulture);
                rotationAxis = new Vector3(x, y, z);
                /////////////////////////////////////////////////////////////////////////////
                strToken = "ROTATION_ANGLE= '";
                iIndexStart = strLine.IndexOf(strToken) + strToken.Length;
                iIndexEnd = strLine.IndexOf('\'', iIndexStart);
                string strAngle = strLine.Substring(iIndexStart, iIndexEnd - iIndexStart);
                if (string.IsNullOrEmpty(strAngle)) throw new Exception("Invalid TrueVision line");
                rotationAngle = float.Parse(strAngle, CultureInfo.InvariantCulture);
                dateTime = DateTime.Now;

                strToken = "MESSAGE TIME= '";
                // A line without a message time still counts as successfully parsed.
                if (!strLine.Contains(strToken)) return true;
                iIndexStart = strLine.IndexOf(strToken) + strToken.Length;
                iIndexEnd = strLine.IndexOf('\'', iIndexStart);
                string strDate = strLine.Substring(iIndexStart, iIndexEnd - iIndexStart);
                if (string.IsNullOrEmpty(strDate)) throw new Exception("Invalid TrueVision line");
                // The time must match exactly, e.g. 2017-04-28T09:37:34Z; a line without "MESSAGE
                // TIME" keeps the current time.
                dateTime = DateTime.ParseExact(strDate, "yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);


            }
            catch (Exception e)
            {
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                // Any failure in parsing, including a missing value or too few axis parts, is
                // rethrown with the whole line added to the message and the original kept as inner
                // exception, so Read stops on a malformed line instead of skipping it.
                throw new Exception(e.Message + " " + strLine, e);
            }
            return true;

        }

        public void Read(string path, Action<PictureMeta> pictureCallback)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                // With an offset of 1000 the pictures get timestamps 1100, 1200, 1300 and so on.
                int iTimestamp = _iTimeStampOffset + 100;
                int iIncremental = 0;
                while (true)
                {
                    string line = sr.ReadLine();
                    // ReadLine returns null at the end of the file; an empty line also ends
                    // reading, so lines after a blank one are never read.
                    if (string.IsNullOrEmpty(line)) break;
                    string strName;
                    double dX, dY, dZ;
                    Vector3 rotationAxis;
                    float rotationAngle;
                    DateTime dateTime;
                    // Lines without MAP_LOC_ID_MM return false and are skipped without advancing
                    // the counters, so the numbering has no gaps.
                    if (GetValuesFromTrueVisionLine(line, out strName, out dX, out dY, out dZ, out rotationAxis, out rotationAngle, out dateTime))
                    {

                        PictureMeta pic = new PictureMeta(iIncremental);
                        // The documented name 490121-192-11800.jpg is kept as is because the check
                        // ignores case, while a name like abc becomes abc.JPG; VariantName keeps
                        // the name without the added extension.
                        pic.FileName = strName.EndsWith(".JPG", StringComparison.OrdinalIgnoreCase) ? strName : strName + ".JPG";
                        pic.Timestamp = iTimestamp;
                        // RouteNr equals the running index 0, 1, 2 and so on.
                        pic.RouteNr = iIncremental;
                        pic.VariantName = strName;
                        pic.Date = dateTime;
                        pic.PositionX = dX;
                        pic.PositionY = dY;
                        pic.PositionZ = dZ;
                        pic.Yaw = 0.0f;
                        pic.Pitch = 0.0f;
                        pic.Roll = 0.0f;
                        pictureCallback(pic);
                        iIncremental++;
                        iTimestamp +=100;
                    }
                }
            }
        }

        /// <summary>
        /// Ignores picLast; since Read sets RouteNr to the running index, two pictures from one
        /// file never share a route.
        /// </summary>
        public int GetRouteNumber(PictureMeta picLast, PictureMeta picCurrent)
        {
            return picCurrent.RouteNr;
        }

    }
}
