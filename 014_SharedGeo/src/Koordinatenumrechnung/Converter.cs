/*
 * Holds a source ICoordinates, a target ICoordinates and a Transformation, and converts points in
 * place through Trans while holding a lock. The two-argument constructor delegates with a null
 * third argument.
 */
using System;
namespace Shared.Geo.Koordinatenumrechnung
{
    internal partial class Converter
    {
        private int sridSource;
        private int sridDest;

        private readonly bool _bUsesParFile;

        /// <summary>
        /// List of coordinate systems
        /// </summary>
        private readonly Parameter _parameter;


        private readonly object _lckTransform;
        private ICoordinates sourceCoordinates;
        private ICoordinates targetCoordinates;
        private Transformation transformation;

        // returns true, if parameter file has been used in conversion, otherwise false
        public bool UsesParFile
        {
            get { return _bUsesParFile; }
        }

        public Converter(int sridSource, int sridDest)
            : this(sridSource, sridDest, null)
        {}

        /// <summary>
        /// x and y go to ToXY by value and again as the ref outputs, so ToXY reads the input before
        /// it overwrites the caller's variables. The lock serializes calls on one Converter.
        /// </summary>
        public void Trans(ref double x, ref double y)
        {
            lock (_lckTransform)
            {
                sourceCoordinates.ToXY(x, y, targetCoordinates, transformation,ref x,ref y);
            }
        }
    }
}
