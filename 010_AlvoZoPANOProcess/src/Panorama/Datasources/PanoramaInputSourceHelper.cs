using SlimMath;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
    public static class PanoramaInputSourceHelper
    {
        /// <summary>
        /// Decomposes a rotation matrix (ZXY order) into yaw, pitch and roll.
        /// </summary>
        /// <param name="mx"></param>
        /// <param name="yYaw">Heading</param>
        /// <param name="zPitch">180 degree rotation around initial y-axis, 
        /// the camera looking backwards perpendicular down and from behind</param>
        /// <param name="xRoll">Balance from 90 degree at initial x-axis</param>
        public static void DecomposeRollPitchYawZXYMatrix(Matrix mx, out double yYaw, out double zPitch, out double xRoll)
        {
            // Roll comes from M32 alone; asin yields a value in [-π/2, π/2] radians.
            xRoll = System.Math.Asin(-mx.M32);
            double tol = 0.001; //tolerance for range checking
            double T1 = System.Math.Cos(xRoll);
            // When cos(roll) is near zero (gimbal lock), pitch and yaw cannot be separated, so yaw
            // is fixed at 0 and the whole rotation goes into pitch.
            if (T1 > tol)
            {
                zPitch = System.Math.Atan2(mx.M12, mx.M22);
                yYaw = System.Math.Atan2(mx.M31, mx.M33);
            }
            else
            {
                zPitch = System.Math.Atan2(-mx.M21, mx.M11);
                yYaw = 0;
            }
        }

        /// <summary>
        /// Convert a RotationAxis into a triple of yaw-pitch-roll-Angles.
        /// </summary>
        /// <param name="axis_x"></param>
        /// <param name="axis_y"></param>
        /// <param name="axis_z"></param>
        /// <param name="fAngle_degree"></param>
        /// <param name="attRoll"></param>
        /// <param name="attPitch"></param>
        /// <param name="attYaw"></param>
        public static void GetYawPitchRollFromRationAxis(float axis_x, float axis_y, float axis_z, float fAngle_degree, out float attRoll, out float attPitch, out float attYaw)
        {
            //swap y-z axis
            var mRotAxisYZExchanged = new Vector3(-axis_x, axis_z, axis_y);
            var mRotThisAngle = MathHelper.DegreesToRadians(fAngle_degree);
            var mx = Matrix.RotationAxis(mRotAxisYZExchanged, mRotThisAngle);
            //x,y,z (roll,pitch,yaw) reversal
            
            double dYaw, dPitch, dRoll;
            // The output is in radians even though the input angle is in degrees.
            DecomposeRollPitchYawZXYMatrix(mx, out dYaw, out dPitch, out dRoll);

            attRoll = (float)dRoll;
            attPitch = (float)dPitch;
            attYaw = (float)dYaw;
        }




    }
}
