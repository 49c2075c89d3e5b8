// Stand-in for SlimMath's angle helpers (SharpDX.Mathematics names them MathUtil).
using System;

namespace SlimMath
{
    /// <summary>
    /// Angle conversions.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Converts an angle in degrees to radians.
        /// </summary>
        public static float DegreesToRadians(float fDegrees)
        {
            return fDegrees * (float)(Math.PI / 180.0);
        }
    }
}
