// Stand-in for NetTopologySuite.CoordinateSystems 1.x's GeometryTransform (not served for
// NetTopologySuite 2): transforms every coordinate of a geometry with a ProjNET 2 math transform.
using NetTopologySuite.Geometries;
using ProjNet.CoordinateSystems.Transformations;

namespace NetTopologySuite.CoordinateSystems.Transformations
{
    /// <summary>
    /// Transforms geometries with a math transform.
    /// </summary>
    public static class GeometryTransform
    {
        /// <summary>
        /// Returns a copy of the geometry, built by the factory, whose coordinates went through the
        /// transform. Z is handed on where the coordinates carry it.
        /// </summary>
        public static Geometry TransformGeometry(GeometryFactory factory, Geometry g, MathTransform transform)
        {
            if (g == null)
                return null;

            var geom = factory.CreateGeometry(g);
            geom.Apply(new TransformFilter(transform));
            return geom;
        }

        /// <summary>
        /// Hands each coordinate of a sequence to the transform.
        /// </summary>
        private class TransformFilter : IEntireCoordinateSequenceFilter
        {
            private readonly MathTransform _transform;

            public TransformFilter(MathTransform transform)
            {
                _transform = transform;
            }

            public bool Done { get { return false; } }

            public bool GeometryChanged { get { return true; } }

            public void Filter(CoordinateSequence seq)
            {
                for (int i = 0; i < seq.Count; i++)
                {
                    double x = seq.GetX(i), y = seq.GetY(i);
                    double z = seq.HasZ ? seq.GetZ(i) : double.NaN;
                    bool bHasZ = !double.IsNaN(z);
                    if (!bHasZ)
                        z = 0.0;
                    _transform.Transform(ref x, ref y, ref z);
                    seq.SetX(i, x);
                    seq.SetY(i, y);
                    if (bHasZ)
                        seq.SetZ(i, z);
                }
            }
        }
    }
}
