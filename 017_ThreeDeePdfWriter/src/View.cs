using System;

using iTextSharp.text;

namespace ThreeDeePdfWriter
{
    /// <summary>
    /// A predefined 3D view: its name, the camera-to-world matrix built from the camera position,
    /// target and up vector, an optional centre-of-orbit distance and the background colour.
    /// </summary>
    public class View
    {
        public string Name { get; private set; }
        public Single[] C2W { get; private set; }
        public Single? Co { get; private set; }
        public BaseColor BgColor { get; private set; }
        public Vector Position { get; private set; }
        public Vector Target {  get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">View name</param>
        /// <param name="position">Camera position</param>
        /// <param name="target">Camera target position</param>
        /// <param name="up">Camera up vector</param>
        /// <param name="bgColor">Background colour (null gives white)</param>
        /// <param name="co">Centre-of-orbit distance, or null</param>
        public View(string name, Vector position, Vector target, Vector up, BaseColor bgColor, Single? co)
        {
            Name = name;
            Position = position;
            Target = target;
            BgColor = bgColor ?? BaseColor.White;
            Co = co;

            // The camera looks along its z axis toward the target; x is z cross up, y is z cross x.
            double[] z = Normalize(target.X - position.X, target.Y - position.Y, target.Z - position.Z);
            double[] x = Normalize(z[1] * up.Z - z[2] * up.Y, z[2] * up.X - z[0] * up.Z, z[0] * up.Y - z[1] * up.X);
            double[] y = { z[1] * x[2] - z[2] * x[1], z[2] * x[0] - z[0] * x[2], z[0] * x[1] - z[1] * x[0] };
            C2W = new[]
            {
                (Single)x[0], (Single)x[1], (Single)x[2],
                (Single)y[0], (Single)y[1], (Single)y[2],
                (Single)z[0], (Single)z[1], (Single)z[2],
                (Single)position.X, (Single)position.Y, (Single)position.Z
            };
        }

        private static double[] Normalize(double x, double y, double z)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            return length == 0 ? new[] { x, y, z } : new[] { x / length, y / length, z / length };
        }
    }
}
