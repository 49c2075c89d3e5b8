// Part of the SharpMap stand-in: puts geometries and envelopes through a coordinate transformation
// (ProjNET's, as the program's own CoordinateTransformation gives it).
using System;

using NetTopologySuite.Geometries;
using ProjNet.CoordinateSystems.Transformations;

namespace SharpMap.Layers
{
    internal static class GeometryTransform
    {
        private class TransformFilter : IEntireCoordinateSequenceFilter
        {
            private readonly MathTransform _transform;

            public TransformFilter(MathTransform transform)
            {
                _transform = transform;
            }

            public bool Done
            {
                get { return false; }
            }

            public bool GeometryChanged
            {
                get { return true; }
            }

            public void Filter(CoordinateSequence seq)
            {
                for (int i = 0; i < seq.Count; i++)
                {
                    double[] pt = _transform.Transform(new[] { seq.GetX(i), seq.GetY(i) });
                    seq.SetX(i, pt[0]);
                    seq.SetY(i, pt[1]);
                }
            }
        }

        public static Geometry Transform(Geometry geom, ICoordinateTransformation transformation)
        {
            if (geom == null || transformation == null)
            {
                return geom;
            }
            var copy = geom.Copy();
            copy.Apply(new TransformFilter(transformation.MathTransform));
            copy.GeometryChanged();
            return copy;
        }

        public static Envelope Transform(Envelope env, ICoordinateTransformation transformation)
        {
            if (env == null || env.IsNull || transformation == null)
            {
                return env;
            }
            // the corners and the middles of the sides, as the box may bend
            var result = new Envelope();
            // Spans nine sampled points (the corners, the side middles and the centre), whereas
            // SharpMap's own box transformation takes only the four corners, so where the
            // projection bends this box is never smaller than SharpMap's.
            for (int i = 0; i <= 2; i++)
            {
                for (int j = 0; j <= 2; j++)
                {
                    double[] pt = transformation.MathTransform.Transform(new[] { env.MinX + i * env.Width / 2, env.MinY + j * env.Height / 2 });
                    result.ExpandToInclude(pt[0], pt[1]);
                }
            }
            return result;
        }
    }
}
