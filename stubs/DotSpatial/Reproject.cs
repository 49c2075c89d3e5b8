// Stand-in for DotSpatial.Projections' Reproject: reprojects points in place, handed on to a
// ProjNET 2 transformation between the two systems.
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    /// <summary>
    /// Point reprojection.
    /// </summary>
    public static class Reproject
    {
        private static readonly CoordinateTransformationFactory _facTransformation = new CoordinateTransformationFactory();

        /// <summary>
        /// Reprojects numPoints points from startIndex on, in place: xy holds x and y pairs, z
        /// (may be null) the heights.
        /// </summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            var m = _facTransformation.CreateFromCoordinateSystems(source.CoordinateSystem, dest.CoordinateSystem).MathTransform;
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[i * 2], y = xy[i * 2 + 1], h = z != null ? z[i] : 0.0;
                m.Transform(ref x, ref y, ref h);
                xy[i * 2] = x;
                xy[i * 2 + 1] = y;
                if (z != null)
                    z[i] = h;
            }
        }
    }
}
