namespace Shared.Geo.Common
{
    using Shared.Geo.Interfaces;
    using System.Globalization;

    /// <summary>
    /// a tool to calculate the position, transformation of things base on
    /// p1_orig, p2_orig, p1_tans, p2_trans
    /// 
    /// The center is defined as one of the vertex, that every transform is based on it.
    /// 
    /// </summary>
    [System.Serializable]
    public class GeoReference
    {
        #region static member

        /// <summary>
        /// since i may use this for geo transform, so, may need this to set up
        /// a static values for the transform
        /// </summary>
        public static int GeoCoordinateTransform_InputSRID = -1;

        /// <summary>
        /// since i may use this for geo transform, so, may need this to set up
        /// a static values for the transform
        /// </summary>
        public static int GeoCoordinateTransform_OutputSRID = -1;

        #endregion

        /// <summary>
        /// the center for scale and rotation
        /// </summary>
        public decimal m_CenterX;
        public decimal m_CenterY;
        public decimal m_CenterZ;

        /// <summary>
        /// the scale value in three directions, default is one
        /// </summary>
        public decimal m_mScaleX;
        public decimal m_mScaleY;
        public decimal m_mScaleZ;

        /// <summary>
        /// yaw is only needed in this case, pitch and roll will be always
        /// zero
        /// </summary>
        public float m_fYaw;

        /// <summary>
        /// the displacement after rotation center, not lat and long
        /// </summary>
        public decimal m_DisplacementX;
        public decimal m_DisplacementY;
        public decimal m_DisplacementZ;

        #region constructor

        /// <summary>
        /// transform normal
        /// </summary>
        public GeoReference(IVertex scale_rotationCenter, double scaleX, double scaleY, double scaleZ, float yaw, decimal displacement_x, decimal displacement_y, decimal displacement_z)
        {
            // A null centre leaves the centre at zero, because decimal fields default to zero. The
            // scales and displacement are still taken from the arguments.
            if (scale_rotationCenter != null)
            {
                this.m_CenterX = scale_rotationCenter.X;
                this.m_CenterY = scale_rotationCenter.Y;
                this.m_CenterZ = scale_rotationCenter.Z;
            }
            // The double-to-decimal cast throws OverflowException for NaN, infinity or values
            // beyond the decimal range, so the scales must be finite.
            this.m_mScaleX = (decimal)scaleX;
            this.m_mScaleY = (decimal)scaleY;
            this.m_mScaleZ = (decimal)scaleZ;

            this.m_fYaw = yaw;

            this.m_DisplacementX = displacement_x;
            this.m_DisplacementY = displacement_y;
            this.m_DisplacementZ = displacement_z;
        }

        /// <summary>
        /// uniformal
        /// </summary>
        public GeoReference(IVertex scale_rotationCenter, double scaleXYZ, float yaw, decimal displacement_x, decimal displacement_y, decimal displacement_z) :
            this(scale_rotationCenter, scaleXYZ, scaleXYZ, scaleXYZ, yaw, displacement_x, displacement_y, displacement_z)
        {
        }

        /// <summary>
        /// constructor with no parameter will set as no transform at all
        /// 
        /// set the scale values to be 1
        /// set all other values to be zero.
        /// 
        /// </summary>
        public GeoReference()
        {
            this.m_CenterX = this.m_CenterY = this.m_CenterZ = 0.0m;
            this.m_mScaleX = this.m_mScaleY = this.m_mScaleZ = 1.0m;

            this.m_fYaw = 0;

            this.m_DisplacementX = this.m_DisplacementY = this.m_DisplacementZ = 0;
        }

        /// <summary>
        /// all parameters should be x, y coordinates
        /// 
        /// how to build up the transformation from two points?
        /// 
        /// p1_orig is used as the center of the transformation
        /// the original direction is p2_orig - p1_orig
        /// the transformed direction is p2_trans - p1_trans
        /// 
        /// the angle between both directions gives the rotation, the ratio of
        /// their lengths gives the uniformal scale, and p1_trans the translation
        /// 
        /// </summary>
        /// <param name="p1_orig">the first original point</param>
        /// <param name="p2_orig">the second original point</param>
        /// <param name="p1_trans">where first p1 original point should go</param>
        /// <param name="p2_trans">where second p2 original point should go</param>
        public GeoReference(IVertex p1_orig, IVertex p2_orig, IVertex p1_trans, IVertex p2_trans)
        {
            // Each input is copied into a GeoVector3 first, so the caller's vertices are only read
            // here.
            this.InitTwoRefPointTransform(new GeoVector3(p1_orig), new GeoVector3(p2_orig), new GeoVector3(p1_trans), new GeoVector3(p2_trans));
        }

        /// <summary>
        /// Initial this with two reference points transformation. p1 is the orginal
        /// point, and used as a center of transformation. p2_orig will be located
        /// at p2_trans
        /// </summary>
        /// <param name="p1_orig">the first original point, and will be used ascenter of transformation</param>
        /// <param name="p2_orig">the second original point</param>
        /// <param name="p1_trans">the transformed location of p1_orig</param>
        /// <param name="p2_trans">the transformed location of p2_orig</param>
        public void InitTwoRefPointTransform(IVertex p1_orig, IVertex p2_orig, IVertex p1_trans, IVertex p2_trans)
        {

            // Direction from p1 to p2 before the transform. Its length l1 is the divisor of the
            // scale below.
            GeoVector3 x_orig = new GeoVector3(p2_orig.X - p1_orig.X, p2_orig.Y - p1_orig.Y, p2_orig.Z - p1_orig.Z);
            GeoVector3 x_trans = new GeoVector3(p2_trans.X - p1_trans.X, p2_trans.Y - p1_trans.Y, p2_trans.Z - p1_trans.Z);

            double l1 = x_orig.Length_double();
            double l2 = x_trans.Length_double();

            // The yaw is stored in degrees. Transform converts it back to radians before use.
            this.m_fYaw = (float)(GeoVector3.Angle_double(x_orig, x_trans) * 180.0 / System.Math.PI);

            // If p1_orig and p2_orig coincide, l1 is zero and l2 / l1 is infinity or NaN. The
            // decimal cast then throws OverflowException. Example: l1 = 10 and l2 = 25 give a
            // uniform scale of 2.5.
            decimal ratio = (decimal)(l2 / l1);
            this.m_mScaleX = this.m_mScaleY = this.m_mScaleZ = ratio;

            // p1_orig becomes the centre. Transform subtracts it and never adds it back, so the
            // displacement alone places the result.
            this.m_CenterX = p1_orig.X;
            this.m_CenterY = p1_orig.Y;
            this.m_CenterZ = p1_orig.Z;

            // p2_trans minus (p2_trans - p1_trans) equals p1_trans. The displacement is therefore
            // where p1_orig lands, which maps the centre onto p1_trans.
            this.m_DisplacementX = p2_trans.X - x_trans.X;
            this.m_DisplacementY = p2_trans.Y - x_trans.Y;
            this.m_DisplacementZ = p2_trans.Z - x_trans.Z;
        }

        #endregion

        #region save and reload

        /// <summary>
        /// save this transform information to a file
        /// </summary>
        /// <param name="path"></param>
        public void SaveToFile(string path)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(path,
                System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
            {
                // Values are written with the invariant culture, so LoadFromFile can read them
                // back the same way on any locale.
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fs);

                // Centre lines are written only when the centre is not at the origin. Loading such
                // a file leaves the reader's existing centre untouched rather than resetting it to
                // zero.
                if (this.m_CenterX != 0.0m || this.m_CenterY != 0.0m || this.m_CenterZ != 0.0m)
                {
                    writer.WriteLine("center_x=" + this.m_CenterX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteLine("center_y=" + this.m_CenterY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteLine("center_z=" + this.m_CenterZ.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                // Scale lines are omitted when all three scales are 1, which is the no-op value
                // that Transform also skips.
                if (this.m_mScaleX != 1.0m || this.m_mScaleY != 1.0m || this.m_mScaleZ != 1.0m)
                {
                    writer.WriteLine("mScale_x=" + this.m_mScaleX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteLine("mScale_y=" + this.m_mScaleY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteLine("mScale_z=" + this.m_mScaleZ.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                if (this.m_fYaw != 0.0f)
                {
                    writer.WriteLine("yaw=" + this.m_fYaw.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                // The displacement is always written, even when it is zero.
                writer.WriteLine("displacement_x=" + this.m_DisplacementX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteLine("displacement_y=" + this.m_DisplacementY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteLine("displacement_z=" + this.m_DisplacementZ.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // Closing the writer flushes buffered text before the using block disposes the
                // stream. Without it the file could be left short or empty.
                writer.Close();
            }
        }

        /// <summary>
        /// load from a transform file
        /// </summary>
        /// <param name="path"></param>
        public void LoadFromFile(string path)
        {
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            using (System.IO.FileStream fs = new System.IO.FileStream(path,
                System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(fs);

                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();

                    if (!string.IsNullOrEmpty(str))
                    {
                        // A line splits into exactly a key and a value. A line with no '=' or with
                        // more than one is silently ignored. Keys and values are not trimmed, so
                        // "yaw = 5" gives the key "yaw " and does not match.
                        string[] strs = str.Split('=');
                        if (strs.Length == 2)
                        {
                            // Dictionary.Add throws ArgumentException if the same key appears
                            // twice in the file.
                            dic.Add(strs[0], strs[1]);
                        }
                    }
                }
            }

            string val;

            // A key missing from the file keeps the field's current value, so loading merges over
            // this instance rather than resetting it.
            if (dic.TryGetValue("center_x", out val))
            {
                // If the text does not parse, TryParse still writes zero into the field. A bad
                // value therefore becomes 0, not the previous value.
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_CenterX);
            }

            if (dic.TryGetValue("center_y", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_CenterY);
            }

            if (dic.TryGetValue("center_z", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_CenterZ);
            }

            // A scale line that fails to parse becomes 0, which collapses that axis when Transform
            // runs.
            if (dic.TryGetValue("mScale_x", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_mScaleX);
            }
            if (dic.TryGetValue("mScale_y", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_mScaleY);
            }
            if (dic.TryGetValue("mScale_z", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_mScaleZ);
            }

            if (dic.TryGetValue("yaw", out val))
            {
                float.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_fYaw);
            }

            if (dic.TryGetValue("displacement_x", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_DisplacementX);
            }
            if (dic.TryGetValue("displacement_y", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_DisplacementY);
            }
            if (dic.TryGetValue("displacement_z", out val))
            {
                decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out this.m_DisplacementZ);
            }
        }
        #endregion

        #region transformation

        /// <summary>
        /// perform the transformation from original point to a new one
        /// 
        /// in this transform,
        /// 1. transform from orig_point to new_projection
        /// 2. translate the center to 0, 0
        /// 3. scale
        /// 4. rotate by yaw around the center
        /// 5. add the displacement
        /// 
        /// </summary>
        public void Transform(IVertex v)
        {
            decimal orig_x = v.X;
            decimal orig_y = v.Y;
            decimal orig_z = v.Z;

            // The projection change runs only when both SRIDs are set, meaning neither is -1, and
            // they differ. It uses process-wide static settings, so it affects every GeoReference
            // instance.
            if (GeoCoordinateTransform_InputSRID != -1 && GeoCoordinateTransform_OutputSRID != -1 && GeoCoordinateTransform_InputSRID != GeoCoordinateTransform_OutputSRID)
            {
                // Only X and Y are reprojected. Z passes through unchanged.
                double x = (double)orig_x;
                double y = (double)orig_y;
                GeoTransformation.Transform(ref x, ref y, GeoCoordinateTransform_InputSRID, GeoCoordinateTransform_OutputSRID);
                orig_x = (decimal)x;
                orig_y = (decimal)y;
            }

            // Centring, scaling and rotation are skipped entirely when the centre is at the origin
            // and they would be identity.
            if (this.m_mScaleX != 1.0m || this.m_mScaleY != 1.0m || this.m_mScaleZ != 1.0m || this.m_fYaw != 0.0f
                || this.m_CenterX != 0.0m || this.m_CenterY != 0.0m || this.m_CenterZ != 0.0m)
            {
                orig_x -= this.m_CenterX;
                orig_y -= this.m_CenterY;
                orig_z -= this.m_CenterZ;

                // Example: a yaw of 90 gives rad = pi/2, so cos is about 0 and sin is 1. A centred
                // point (1, 0) becomes (0, 1), which is a counter-clockwise turn in the XY plane.
                double rad = this.m_fYaw * System.Math.PI / 180.0d;

                // Scaling is applied before rotation. With unequal X and Y scales, swapping the
                // order would give a different result.
                decimal temp_x = this.m_mScaleX * orig_x;
                decimal temp_y = this.m_mScaleY * orig_y;

                // temp_x and temp_y hold the pre-rotation values, so the new X does not feed into
                // the new Y. Cos and sin are computed as doubles and cast, so results carry double
                // precision, not full decimal precision.
                orig_x = (decimal)System.Math.Cos(rad) * temp_x - (decimal)System.Math.Sin(rad) * temp_y;
                orig_y = (decimal)System.Math.Sin(rad) * temp_x + (decimal)System.Math.Cos(rad) * temp_y;

                // Z is scaled only. Yaw rotates about the vertical axis, so Z is never rotated.
                orig_z = this.m_mScaleZ * orig_z;
            }

            if (this.m_DisplacementX != 0 || this.m_DisplacementY != 0 || this.m_DisplacementZ != 0)
            {
                decimal disp_long = this.m_DisplacementX;
                decimal disp_lat = this.m_DisplacementY;
                decimal disp_z = this.m_DisplacementZ;

                orig_x += disp_long;
                orig_y += disp_lat;
                orig_z += disp_z;
            }

            // The vertex is changed in place. The caller's object is overwritten, and no new
            // vertex is returned.
            v.X = orig_x;
            v.Y = orig_y;
            v.Z = orig_z;
        }

        #endregion
    }
}
