/*
 * Defines a base transform that routes coordinates, coordinate lists and coordinate sequences
 * through one abstract double-array Transform, plus a matrix-backed subclass that supplies that
 * call. Each coordinate overload packs X, Y and a non-NaN Z into an array, passes it to the array
 * overload, and copies the result back into a clone. Sequences are transformed coordinate by
 * coordinate through TransformList and rebuilt with the geometry service's default sequence
 * factory. MathTransform holds a single matrix; Invert changes it in place, while Inverse returns
 * a separate transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeoAPI;
using GeoAPI.CoordinateSystems.Transformations;
using GeoAPI.Geometries;
using SlimMath;

namespace Shared.Geo.Common
{
    public abstract class AbstractMathTransform : IMathTransform
    {
        public abstract bool Identity();

        public abstract double[,] Derivative(double[] point);

        public abstract List<double> GetCodomainConvexHull(List<double> points);

        public abstract DomainFlags GetDomainFlags(List<double> points);

        public abstract IMathTransform Inverse();

        /// <summary>
        /// A 2D coordinate (Z is NaN) goes in as a two-element array; if the array overload returns
        /// only two values, the clone keeps its original Z.
        /// </summary>
        public virtual ICoordinate Transform(ICoordinate coordinate)
        {
            var points = new List<double>();
            points.Add(coordinate.X);
            points.Add(coordinate.Y);
            if (!double.IsNaN(coordinate.Z))
                points.Add(coordinate.Z);

            var point = Transform(points.ToArray());

            // Results go into the object returned by Clone rather than into the argument.
            coordinate = (ICoordinate)coordinate.Clone();
            coordinate.X = point[0];
            coordinate.Y = point[1];
            if (point.Length > 2)
                coordinate.Z = point[2];

            return coordinate;
        }

        public virtual Coordinate Transform(Coordinate coordinate)
        {
            var points = new List<double>();
            points.Add(coordinate.X);
            points.Add(coordinate.Y);
            if (!double.IsNaN(coordinate.Z))
                points.Add(coordinate.Z);

            var point = Transform(points.ToArray());

            coordinate = (Coordinate)coordinate.Clone();
            coordinate.X = point[0];
            coordinate.Y = point[1];
            if (point.Length > 2)
                coordinate.Z = point[2];

            return coordinate;
        }

        /// <summary>
        /// Each element goes through the array overload on its own, and the result is a new list in
        /// input order.
        /// </summary>
        public virtual IList<double[]> TransformList(IList<double[]> points)
        {
            return points.Select(Transform).ToList();
        }

        public virtual IList<Coordinate> TransformList(IList<Coordinate> points)
        {
            return points.Select(Transform).ToList();
        }

        /// <summary>
        /// Coordinates are read out by index, transformed as a list, and wrapped in a new sequence
        /// from the default factory instead of being changed in the given sequence.
        /// </summary>
        public virtual ICoordinateSequence Transform(ICoordinateSequence coordinateSequence)
        {
            var tmp = new List<Coordinate>();
            for (var i = 0; i < coordinateSequence.Count; i++)
            {
                var c = coordinateSequence.GetCoordinate(i);
                tmp.Add(c);
            }
            coordinateSequence = GeometryServiceProvider.Instance.DefaultCoordinateSequenceFactory.Create(TransformList(tmp).ToArray());
            return coordinateSequence;
        }

        public abstract double[] Transform(double[] point);

        public abstract void Invert();

        public abstract int DimSource { get; }

        public abstract int DimTarget { get; }

        public abstract string WKT { get; }

        public abstract string XML { get; }
    }

    public class MathTransform : AbstractMathTransform
    {
        private Matrix _matrix;
        private readonly int dc;
        private readonly int dd;
        private readonly string de;
        private readonly string df;

        public MathTransform(Matrix matrix)
        {
            _matrix = matrix;
        }

        public static MathTransform GetIdentity()
        {
            return new MathTransform(Matrix.Identity);
        }

        public override bool Identity()
        {
            return _matrix.IsIdentity;
        }

        public override double[,] Derivative(double[] point)
        {
            throw new NotImplementedException();
        }

        public override List<double> GetCodomainConvexHull(List<double> points)
        {
            throw new NotImplementedException();
        }

        public override DomainFlags GetDomainFlags(List<double> points)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a new MathTransform from the inverted matrix, whereas Invert below inverts this
        /// instance's own matrix.
        /// </summary>
        public override IMathTransform Inverse()
        {
            var inverted = _matrix;
            inverted.Invert();

            return new MathTransform(inverted);
        }

        /// <summary>
        /// Only two- and three-element points are accepted. A 2D point such as [3, 4] is padded to
        /// [3, 4, 0], transformed as 3D, and cut back to its first two values; any other length
        /// throws with the array length appended to the resource message.
        /// </summary>
        public override double[] Transform(double[] point)
        {
            if (point.Length == 3)
            {
                return Vector3d.TransformCoordinate(new Vector3d(point), _matrix).ToArray();
            }
            if (point.Length == 2)
            {
                return
                    Vector3d.TransformCoordinate(new Vector3d(point.Concat(new double[1]).ToArray()), _matrix)
                        .ToArray()
                        .Take(2)
                        .ToArray();
            }

            throw new NotSupportedException(MapResource.Get("MathTransform.TransformError") + point.Length);
        }

        /// <summary>
        /// Changes this transform's matrix in place, so later Transform calls on the same object
        /// use the inverse.
        /// </summary>
        public override void Invert()
        {
            _matrix.Invert();
        }

        public override int DimSource
        {
            get { return dc; }
        }

        public override int DimTarget
        {
            get { return dd; }
        }

        public override string WKT
        {
            get { return de; }
        }

        public override string XML
        {
            get { return df; }
        }
    }
}
