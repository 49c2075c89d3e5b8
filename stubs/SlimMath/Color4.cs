// Stand-in for SlimMath's Color4: four float channels, constructed alpha first as in SlimMath
// (SharpDX's Color4 takes red first, so it is not aliased).
namespace SlimMath
{
    /// <summary>
    /// A colour of four float channels (0..1).
    /// </summary>
    public struct Color4
    {
        public float Alpha;
        public float Red;
        public float Green;
        public float Blue;

        /// <summary>
        /// Creates a colour from its alpha, red, green and blue channels, in that order.
        /// </summary>
        public Color4(float alpha, float red, float green, float blue)
        {
            Alpha = alpha;
            Red = red;
            Green = green;
            Blue = blue;
        }
    }
}
