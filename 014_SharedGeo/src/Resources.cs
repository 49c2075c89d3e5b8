namespace Shared.Geo
{
    /// <summary>
    /// The part's error messages (no resource file came with the code; plain English texts).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// {0}: the number of ordinates given.
        /// </summary>
        internal static string ErrorCoordinatesDimension
        {
            get { return "A coordinate has 2 or 3 ordinates, not {0}."; }
        }

        internal static string ErrorCoordinatesToClose
        {
            get { return "No geometry to choose the UTM zone from."; }
        }

        internal static string ErrorInverseTransformationNotAvailable
        {
            get { return "The inverse transformation is not available."; }
        }
    }
}
