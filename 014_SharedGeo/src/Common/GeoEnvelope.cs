/*
 * Pairs an NTS Envelope with an SRID and turns it into geometry that carries that SRID: the
 * envelope's centre as a point, or its outline as a closed polygon. The constructor rejects a null
 * envelope and a negative SRID with InvalidDataException, while an SRID of zero is accepted.
 */
using System.IO;
using System.Runtime.CompilerServices;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace Shared.Geo.Common
{
    public class GeoEnvelope
    {
        private readonly Envelope _envelope;
        private readonly int _iSrid;

        public Envelope Envelope
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _envelope; }
        }

        public int SRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iSrid; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoEnvelope(Envelope envelope, int srid)
        {
            // The checks run after assignment, but because the constructor throws, no instance
            // with a null envelope or a negative SRID is ever returned.
            _envelope = envelope;
            if (_envelope == null)
            {
                throw new InvalidDataException(@"envelope is null");
            }
            _iSrid = srid;
            if (_iSrid < 0)
            {
                throw new InvalidDataException(@"invalid SRID " + srid);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Envelope GetEnvelope(IGeometry geom)
        {
            return geom == null ? new Envelope() : geom.EnvelopeInternal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Center()
        {
            // The SRID is copied onto the new point so that it stays in the same coordinate system
            // as the envelope.
            return new Point(_envelope.Centre) { SRID = SRID };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPolygon ToGeometry()
        {
            // Five coordinates with the first repeated at the end, because a LinearRing must be
            // closed; the corners run top-left, top-right, bottom-right, bottom-left.
            return new Polygon(new LinearRing(new[] {_envelope.TopLeft(), _envelope.TopRight(), _envelope.BottomRight(), _envelope.BottomLeft(), _envelope.TopLeft()})) {SRID = SRID};
        }
    }
}
