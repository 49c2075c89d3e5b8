/*
 * Transforms NetTopologySuite geometries and raw coordinates from one SRID to another, choosing
 * the transformation backend lazily on first use. The static chooser tries strategies in a fixed
 * order: a Reframe-based path for Swiss1903, a two-step path through SRID 4326 for LV95, a
 * geometry-dependent Converter path for iSrid3857 paired with one of the iSridGk SRIDs, a
 * DotSpatial reprojection when both SRIDs resolve there, and finally plain ProjNet. Each wrapper
 * keeps the ProjNet transformation for metadata but swaps in its own math transform derived from
 * AbstractMathTransform. Results are cached per instance unless they depended on a geometry, and
 * inverses are fetched from CoordinateTransformationService with the SRIDs swapped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GeoAPI;
using GeoAPI.CoordinateSystems;
using GeoAPI.CoordinateSystems.Transformations;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using Shared.Core;
using Shared.Core.Common;
using Shared.Geo.Koordinatenumrechnung;
using swisstopo.geodesy.reframe;
using Point = NetTopologySuite.Geometries.Point;

namespace Shared.Geo.Common
{
    // swisstopo
    // http://www.swisstopo.admin.ch/internet/swisstopo/en/home/apps/_jcr_content/contentPar/wmsconnector.html
    // http://www.swisstopo.admin.ch/internet/swisstopo/en/home/apps/calc/navref.html
    public class CoordinateTransformation : ICoordinateTransformation
    {
        /// <summary>
        /// Every transformation built here, static or in the nested math classes, gets its ProjNet
        /// factory through this holder.
        /// </summary>
        private static readonly ManagedThreadLocal<ICoordinateTransformationFactory> _facCoordinateTransformation;

        private static ICoordinateTransformationFactory CoordinateTransformationFactory
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _facCoordinateTransformation.Val; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CoordinateTransformation()
        {
            // The delegate creates a new ProjNet CoordinateTransformationFactory; the
            // ManagedThreadLocal decides when it runs, and the property above reads the instance
            // through Val.
            _facCoordinateTransformation = new ManagedThreadLocal<ICoordinateTransformationFactory>(
                () => new ProjNet.CoordinateSystems.Transformations.CoordinateTransformationFactory());
        }

        /// <summary>
        /// Tries each strategy in order and returns the first that produces a transformation; every
        /// try block passes its exception to Handle and falls through to the next strategy, while
        /// the final ProjNet call sits outside any try, so its failure reaches the caller. The
        /// order decides overlapping cases: 21781 to 3068 matches the Swiss1903 branch and never
        /// reaches the LV95 one. The out flag tells the instance method whether the result may be
        /// stored in _transformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ICoordinateTransformation GetTransformation(int iInSrid, int iOutSrid, IGeometry geometry, out bool bCacheTransformation)
        {
            // A result is cacheable unless it depended on the geometry or on having no geometry,
            // because a geometry-dependent choice cannot be reused for other geometries.
            bCacheTransformation = true;

            // ReSharper disable InconsistentNaming
            const int iSridSwiss1903 = 21781;
            const int iSridSwissLV95 = 3068;

            const int iSrid3857 = 3857;

            // Only these three SRIDs, paired with iSrid3857 in either direction, select the
            // geometry-dependent branch below.
            const int iSridGk31466 = 31466;
            const int iSridGk31467 = 31467;
            const int iSridGk31468 = 31468;
            // ReSharper restore InconsistentNaming

            try
            {
                // Metadata comes from the ProjNet transformation t, but the points go through
                // MathTransformWithReframeTransform, which ignores t's own math apart from the
                // identity, dimension and WKT queries forwarded by AbstractMathTransform.
                if (iInSrid == iSridSwiss1903 || iOutSrid == iSridSwiss1903) // Swiss 1903
                {
                    var csIn = SridReader.GetProjCoordinateSystemBySrid(iInSrid);
                    var csOut = SridReader.GetProjCoordinateSystemBySrid(iOutSrid);
                    var t = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csOut);
                    return new CoordinateTransformationWithMathTransform(t, new MathTransformWithReframeTransform(t.MathTransform, iInSrid, iOutSrid));
                }
            }
            catch(Exception ex)
            {
                // ignore
                ex.Handle();
            }

            try
            {
                // Unlike the direct ProjNet math, MathTransformWithIntermediateTransform routes
                // each point through SRID 4326 in two separate ProjNet steps.
                if (iInSrid == iSridSwissLV95 || iOutSrid == iSridSwissLV95) // Swiss LV95
                {
                    var csIn = SridReader.GetProjCoordinateSystemBySrid(iInSrid);
                    var csOut = SridReader.GetProjCoordinateSystemBySrid(iOutSrid);
                    var t = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csOut);
                    return new CoordinateTransformationWithMathTransform(t, new MathTransformWithIntermediateTransform(t.MathTransform, iInSrid, iOutSrid));
                }
            }
            catch(Exception ex)
            {
                // ignore
                ex.Handle();
            }
        
            // The chosen UTM SRID depends on where the geometry lies, so caching is switched off
            // in both sub-cases; without a geometry nothing is returned here and the DotSpatial or
            // plain ProjNet strategy runs instead, which the caller then wraps for per-point
            // resolution.
            try
            {
                // up/downchange degree/meter
                bool bToSrid3857 = iOutSrid == iSrid3857 && (iInSrid == iSridGk31466 || iInSrid == iSridGk31467 || iInSrid == iSridGk31468);
                bool bFromSrid3857 = iInSrid == iSrid3857 && (iOutSrid == iSridGk31466 || iOutSrid == iSridGk31467 || iOutSrid == iSridGk31468);
                if (bFromSrid3857 || bToSrid3857)
                {
                    if (geometry != null)
                    {
                        bCacheTransformation = false;
                        // Stamping the input SRID onto a geometry that has none lets GetUTMSRID
                        // transform its first coordinate; this changes the caller's geometry
                        // object.
                        if (geometry.SRID <= 0) geometry.SRID = iInSrid;
                        if (bToSrid3857)
                        {
                            // set utm srid to return where WGS84LonLat is transformed to
                            int iUtmSrid = GetUTMSRID(geometry);

                            var csIn = SridReader.GetProjCoordinateSystemBySrid(iUtmSrid);
                            var csOut = SridReader.GetProjCoordinateSystemBySrid(iSrid3857);
                            var t = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csOut);
                            // False means the Converter runs before the ProjNet math: input SRID
                            // to UTM SRID by Converter, then UTM to 3857 by ProjNet.
                            var ct = new MathTransformWithRenbetecTransform(t.MathTransform, iInSrid, iOutSrid, iUtmSrid, false, geometry);
                            return new CoordinateTransformationWithMathTransform(t, ct);
                        }
                        else if (bFromSrid3857)
                        {
                            // set utm srid to return where WGS84LonLat is transformed from
                            int iUtmSrid = GetUTMSRID(geometry);

                            var csIn = SridReader.GetProjCoordinateSystemBySrid(iSrid3857);
                            var csOut = SridReader.GetProjCoordinateSystemBySrid(iUtmSrid);
                            var t = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csOut);
                            // True means ProjNet runs first, 3857 to the UTM SRID, and the
                            // Converter then maps UTM to the output SRID.
                            var ct = new MathTransformWithRenbetecTransform(t.MathTransform, iInSrid, iOutSrid, iUtmSrid, true, geometry);
                            return new CoordinateTransformationWithMathTransform(t, ct);
                        }
                    }
                    else
                    {
                        // No geometry means no UTM zone can be picked; the flag makes the caller
                        // wrap whatever the later strategies return in a
                        // TemporaryCoordinateTransformation.
                        bCacheTransformation = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // ignore
                ex.Handle();
            }

            // not all transformation nees to be supported in ProjNet
            try
            {
                // dotspatial is more compatible
                var piIn = CoordinateConverter.ResolveProjectionInfo(iInSrid);
                var piOut = CoordinateConverter.ResolveProjectionInfo(iOutSrid);
                if (piIn != null && piOut != null)
                {
                    var csIn = SridReader.GetProjCoordinateSystemBySrid(iInSrid);
                    var csOut = SridReader.GetProjCoordinateSystemBySrid(iOutSrid);
                    var t = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csOut);
                    // The inverse is a delegate, so the reverse transformation is only looked up
                    // in the service when Inverse() is actually called.
                    var m = new MathTransformWithProjNet(t.MathTransform, piIn, piOut, () => CoordinateTransformationService.GetTransformation(iOutSrid, iInSrid).MathTransform);
                    return new CoordinateTransformationWithMathTransform(t, m);
                }
            }
            catch(Exception ex)
            {
                // ignore
                ex.Handle();
            }

            // Plain ProjNet, returned unwrapped; the cache flag stays true unless the 3857 branch
            // cleared it.
            var csInFinal = SridReader.GetProjCoordinateSystemBySrid(iInSrid);
            var csOutFinal = SridReader.GetProjCoordinateSystemBySrid(iOutSrid);
            return CoordinateTransformationFactory.CreateFromCoordinateSystems(csInFinal, csOutFinal);
        }

        /// <summary>
        /// Builds the transformation for the par-file constructor: Converter does the point math,
        /// and ProjNet supplies metadata only. When the Converter reports a par file in use, no
        /// inverse delegate is passed, so Inverse() on the result throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static CoordinateTransformationWithMathTransform CreateRenbetecConverter(int iInSrid, int iOutSrid, string strParFile)
        {
            var converter = new Converter(iInSrid, iOutSrid, strParFile);
            var csIn = SridReader.GetProjCoordinateSystemBySrid(iInSrid);
            var csOut = SridReader.GetProjCoordinateSystemBySrid(iOutSrid);
            var transformation = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csOut);
            var mathTransform = new MathTransformWithConverter(converter, transformation.MathTransform, converter.UsesParFile ? (Func<IMathTransform>)null : () => CoordinateTransformationService.GetTransformation(iOutSrid, iInSrid).MathTransform);
            return new CoordinateTransformationWithMathTransform(transformation, mathTransform);
        }

        public int SourceSrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _iSourceSrid; }
        }

        public int TargetSrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _iTargetSrid; }
        }

        /// <summary>
        /// Leaves _transformation null so the backend is chosen on the first GetTransformation
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CoordinateTransformation(int iSourceSrid, int iTargetSrid)
        {
            _iSourceSrid = iSourceSrid;
            _iTargetSrid = iTargetSrid;
        }

        /// <summary>
        /// Sets _transformation at construction, so GetTransformation(geometry) returns it directly
        /// and the static chooser never runs for this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CoordinateTransformation(int iSourceSrid, int iTargetSrid, string strParFile)
            : this(iSourceSrid, iTargetSrid)
        {
            _transformation = CreateRenbetecConverter(iSourceSrid, iTargetSrid, strParFile);
        }

        /// <summary>
        /// The inverse comes from the service with swapped SRIDs; a par file given to this instance
        /// is not passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoordinateTransformation GetInverse()
        {
            return CoordinateTransformationService.GetTransformation(_iTargetSrid, _iSourceSrid);
        }

        /// <summary>
        /// Returns the cached transformation if there is one, otherwise resolves it; a cacheable
        /// result is stored for later calls. A non-cacheable result with a geometry is returned but
        /// not stored, so the next call with another geometry resolves again; with no geometry it
        /// is wrapped so each point is resolved on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICoordinateTransformation GetTransformation(IGeometry geometry)
        {
            var t = _transformation;
            if (t == null)
            {
                bool bCacheTransformation;
                t = GetTransformation(_iSourceSrid, _iTargetSrid, geometry, out bCacheTransformation);
                if (bCacheTransformation)
                {
                    _transformation = t;
                }
                else if (geometry == null)
                {
                    t = new TemporaryCoordinateTransformation(t, _iSourceSrid, _iTargetSrid);
                }
            }

            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Transform<T>(T geometry) where T : IGeometry
        {
            if (geometry == null) return null;

            // The source SRID must be on the geometry before resolving, because the 3857 branch
            // and GetUTMSRID read geometry.SRID.
            if (!((IGeometry)geometry).HasSRID()) geometry.SRID = SourceSrid;

            var t = GetTransformation((IGeometry)geometry);
            // Transforms a copy, so the caller's geometry keeps its coordinates; only the SRID set
            // above may have changed on it.
            IGeometry geomNew = NetTopologySuite.CoordinateSystems.Transformations.GeometryTransform.TransformGeometry(GeometryFactory.Default, geometry.Copy(), t.MathTransform);
            if (geomNew != null) geomNew.SRID = TargetSrid;
            return geomNew as T;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(Coordinate coordinate)
        {
            // The Point is built without an SRID, so the generic overload stamps SourceSrid on it
            // before transforming.
            return Transform(new Point(coordinate));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(double x, double y)
        {
            return Transform(new Point(x, y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(double x, double y, double z)
        {
            return Transform(new Point(x, y, z));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(double[] coords)
        {
            // Two or three values pick the 2D or 3D overload; more than three throws
            // InvalidDataException, and zero or one value returns null.
            if (coords.Length == 2) return Transform(coords[0], coords[1]);
            if (coords.Length == 3) return Transform(coords[0], coords[1], coords[2]);
            if (coords.Length > 3) throw new InvalidDataException(string.Format(Resources.ErrorCoordinatesDimension, coords.Length));
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(decimal x, decimal y)
        {
            return Transform(Convert.ToDouble(x), Convert.ToDouble(y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(decimal x, decimal y, decimal z)
        {
            return Transform(Convert.ToDouble(x), Convert.ToDouble(y), Convert.ToDouble(z));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPoint Transform(decimal[] coords)
        {
            // Same length rules as the double[] overload; the values are converted to double
            // through the decimal overloads.
            if (coords.Length == 2) return Transform(coords[0], coords[1]);
            if (coords.Length == 3) return Transform(coords[0], coords[1], coords[2]);
            if (coords.Length > 3) throw new InvalidDataException(string.Format(Resources.ErrorCoordinatesDimension, coords.Length));
            return null;
        }

        /// <summary>
        /// Transforms the geometry's first coordinate to SRID 4326 and picks by the resulting x:
        /// below 6 gives 25831, below 12 gives 25832, otherwise 25833; for example x = 9.2 gives
        /// 25832. The nested lookup targets 4326 with no geometry, so it cannot re-enter the 3857
        /// branch. A null geometry throws InvalidDataException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetUTMSRID(IGeometry geometry)
        {
            if (geometry == null) throw new InvalidDataException(Resources.ErrorCoordinatesToClose);
            bool bCacheTransformation;
            double[] dest = GetTransformation(geometry.SRID, 4326, null, out bCacheTransformation).MathTransform.Transform(new[] { geometry.Coordinate.X, geometry.Coordinate.Y });
            if (dest[0] < 6) return 25831;
            if (dest[0] < 12) return 25832;
            return 25833;
        }

        /// <summary>
        /// Each metadata property resolves with no geometry; for the 3857 pairs that yields a new,
        /// uncached TemporaryCoordinateTransformation on every read.
        /// </summary>
        public string AreaOfUse
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).AreaOfUse; }
        }

        public string Authority
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).Authority; }
        }

        public long AuthorityCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).AuthorityCode; }
        }

        /// <summary>
        /// Callers transforming raw coordinates through this property get no geometry-based choice;
        /// for the 3857 pairs each point is resolved separately by the temporary wrapper.
        /// </summary>
        public IMathTransform MathTransform
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).MathTransform; }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).Name; }
        }

        public string Remarks
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).Remarks; }
        }

        public ICoordinateSystem SourceCS
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).SourceCS; }
        }

        public ICoordinateSystem TargetCS
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).TargetCS; }
        }

        public TransformType TransformType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return GetTransformation(null).TransformType; }
        }
        
        private readonly int _iSourceSrid;
        private readonly int _iTargetSrid;
        /// <summary>
        /// Cache of the resolved transformation; it stays null until a cacheable result arrives or
        /// the par-file constructor sets it.
        /// </summary>
        private ICoordinateTransformation _transformation;

        #region Sub Classes
        /// <summary>
        /// Math for the LV95 branch: input to 4326 and 4326 to output are built once in the
        /// constructor, and the base m is kept only for metadata forwarding.
        /// </summary>
        private class MathTransformWithIntermediateTransform : AbstractMathTransform
        {
            private readonly int _iInSrid;
            private readonly int _iOutSrid;
            private readonly ICoordinateTransformation _transIntermediate;
            private readonly ICoordinateTransformation _transFinal;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MathTransformWithIntermediateTransform(IMathTransform m, int iInSrid, int iOutSrid)
                : base(m)
            {
                _iInSrid = iInSrid;
                _iOutSrid = iOutSrid;
                var csIn = SridReader.GetProjCoordinateSystemBySrid(iInSrid);
                var csIntermediate = SridReader.GetProjCoordinateSystemBySrid(4326);
                _transIntermediate = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIn, csIntermediate);
                var csOut = SridReader.GetProjCoordinateSystemBySrid(iOutSrid);
                _transFinal = CoordinateTransformationFactory.CreateFromCoordinateSystems(csIntermediate, csOut);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IMathTransform Inverse()
            {
                // Resolved again through the service, so the inverse goes through the static
                // chooser with the SRIDs swapped.
                return CoordinateTransformationService.GetTransformation(_iOutSrid, _iInSrid).MathTransform;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override double[] Transform(double[] point)
            {
                // Z is not passed on and the result is always two values, so a 3D input comes back
                // without its height.
                double x = point[0], y = point[1];

                var ct = _transIntermediate.MathTransform.Transform(new[] { x, y });
                ct = _transFinal.MathTransform.Transform(ct);
                return new[] { ct[0], ct[1] };
            }
        }

        /// <summary>
        /// Math for the Swiss1903 branch: Reframe handles the datum step, and a service
        /// transformation covers the other side through SRID 4326.
        /// </summary>
        private class MathTransformWithReframeTransform : AbstractMathTransform
        {
            private readonly int _iInSrid;
            private readonly int _iOutSrid;
            private readonly Reframe _reframe;
            private readonly CoordinateTransformation _transInternal;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MathTransformWithReframeTransform(IMathTransform m, int iInSrid, int iOutSrid)
                : base(m)
            {
                _iInSrid = iInSrid;
                _iOutSrid = iOutSrid;
                _reframe = new Reframe();
                // With 21781 as input the internal step runs from 4326 to the output; otherwise it
                // runs from the input to 4326, matching the two directions in Transform.
                if (iInSrid == 21781)
                    _transInternal = CoordinateTransformationService.GetTransformation(4326, iOutSrid);
                else
                    _transInternal = CoordinateTransformationService.GetTransformation(iInSrid, 4326);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IMathTransform Inverse()
            {
                return CoordinateTransformationService.GetTransformation(_iOutSrid, _iInSrid).MathTransform;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override double[] Transform(double[] point)
            {
                double[] dstTrans;
                double x = point[0], y = point[1];
                // A point without Z is given a height of 400 for the Reframe computation.
                double z = point.Length > 2 ? point[2] : 400;
                if (_iInSrid == 21781)
                {
                    // Both offsets are applied before LV95ToETRF93Geographic; for example 600000,
                    // 200000 becomes 2600000, 1200000, and the reverse direction subtracts the
                    // same amounts after ETRF93GeographicToLV95.
                    x += 2000000;
                    y += 1000000;
                    _reframe.ComputeGpsref(ref x, ref y, ref z, Reframe.ProjectionChange.LV95ToETRF93Geographic);
                    dstTrans = _transInternal.MathTransform.Transform(new[] { x, y, z });
                }
                else
                {
                    // The other direction converts to 4326 first and only then applies Reframe; a
                    // missing Z in that result again defaults to 400.
                    var dstInternal = _transInternal.MathTransform.Transform(new[] { x, y, z });
                    x = dstInternal[0];
                    y = dstInternal[1];
                    z = dstInternal.Length > 2 ? dstInternal[2] : 400;
                    _reframe.ComputeGpsref(ref x, ref y, ref z, Reframe.ProjectionChange.ETRF93GeographicToLV95);
                    // This direction always returns three values, while the 21781 direction
                    // returns whatever the internal service transform produces.
                    dstTrans = new double[3];
                    dstTrans[0] = x - 2000000;
                    dstTrans[1] = y - 1000000;
                    dstTrans[2] = z;
                }
                return dstTrans;
            }
        }

        /// <summary>
        /// Math for the 3857 branch: combines a Converter with the ProjNet step between the UTM
        /// SRID and 3857, and keeps the sample geometry so the inverse can be built from it.
        /// </summary>
        private class MathTransformWithRenbetecTransform : AbstractMathTransform
        {
            private readonly IMathTransform _mathTransform;
            private readonly int _iInSrid;
            private readonly int _iOutSrid;
            private readonly int _iUtmSrid;
            private readonly IGeometry _geomSample;
            private readonly double _dUTMZoneOffset;
            private readonly Converter _renbetecConverter;
            private readonly bool _bDoMathTransformAtFirst;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MathTransformWithRenbetecTransform(IMathTransform m, int iInSrid, int iOutSrid, int iUtmSrid, bool bDoMathTransformAtFirst, IGeometry geomSample)
                : base(m)
            {
                _mathTransform = m;
                _iInSrid = iInSrid;
                _iOutSrid = iOutSrid;
                _iUtmSrid = iUtmSrid;
                _geomSample = geomSample;
                _bDoMathTransformAtFirst = bDoMathTransformAtFirst;
                // The SRID's last digits become a millions prefix on x; for example 25832 gives
                // (25832 - 25800) * 1000000 = 32000000.
                _dUTMZoneOffset = (iUtmSrid - 25800) * 1000000;

                // The Converter always covers the side away from 3857: UTM to output when ProjNet
                // runs first, input to UTM otherwise.
                if (bDoMathTransformAtFirst)
                    _renbetecConverter = new Converter(iUtmSrid, iOutSrid, null);
                else
                    _renbetecConverter = new Converter(iInSrid, iUtmSrid, null);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IMathTransform Inverse()
            {
                // Passes the stored sample geometry to the service as a delegate together with the
                // swapped SRIDs.
                return CoordinateTransformationService.GetTransformation(_iOutSrid, _iInSrid, () => _geomSample).MathTransform;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override double[] Transform(double[] point)
            {
                double x, y;
                // When ProjNet runs first the point is reassigned, so the Z copied at the end
                // comes from the ProjNet output, not from the caller's array.
                if (_bDoMathTransformAtFirst)
                    point = _mathTransform.Transform(point);
                x = point[0];
                y = point[1];

                // Before the Converter, an easting without the prefix gets it added, for example
                // 500000 becomes 32500000 for 25832; after a Converter run into UTM the prefix is
                // removed again, so ProjNet always sees the plain value.
                if (_bDoMathTransformAtFirst && x < _dUTMZoneOffset) x += _dUTMZoneOffset;
                _renbetecConverter.Trans(ref x, ref y);
                if (!_bDoMathTransformAtFirst && x > _dUTMZoneOffset) x -= _dUTMZoneOffset;
                var coordRes = new[] { x, y };
                if (!_bDoMathTransformAtFirst)
                    coordRes = _mathTransform.Transform(coordRes);
                // Only x and y go through Converter.Trans; a third value is copied through
                // unchanged.
                return point.Length > 2 ? new[] { coordRes[0], coordRes[1], point[2] } : coordRes;
            }
        }

        /// <summary>
        /// Math for the par-file constructor: x and y go through Converter.Trans by reference, and
        /// a Z value is copied through unchanged.
        /// </summary>
        private class MathTransformWithConverter : AbstractMathTransform
        {
            private readonly Converter _converter;
            private readonly Func<IMathTransform> _getInverse;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MathTransformWithConverter(Converter converter, IMathTransform m, Func<IMathTransform> getInverse)
                : base(m)
            {
                _converter = converter;
                _getInverse = getInverse;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IMathTransform Inverse()
            {
                // A null delegate is the par-file case from CreateRenbetecConverter.
                if (_getInverse == null) throw new InvalidOperationException(Resources.ErrorInverseTransformationNotAvailable);
                return _getInverse();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override double[] Transform(double[] point)
            {
                double x = point[0], y = point[1];
                _converter.Trans(ref x, ref y);
                return point.Length > 2 ? new[] { x, y, point[2] } : new[] { x, y };
            }
        }

        /// <summary>
        /// Math for the DotSpatial branch; the base ProjNet transform is used only for metadata and
        /// dimension queries.
        /// </summary>
        private class MathTransformWithProjNet : AbstractMathTransform
        {
            private readonly DotSpatial.Projections.ProjectionInfo _piIn;
            private readonly DotSpatial.Projections.ProjectionInfo _piOut;
            private readonly Func<IMathTransform> _getInverse;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MathTransformWithProjNet(IMathTransform m, DotSpatial.Projections.ProjectionInfo piIn, DotSpatial.Projections.ProjectionInfo piOut, Func<IMathTransform> getInverse)
                : base(m)
            {
                _piIn = piIn;
                _piOut = piOut;
                _getInverse = getInverse;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override IMathTransform Inverse()
            {
                if (_getInverse == null) throw new InvalidOperationException(Resources.ErrorInverseTransformationNotAvailable);
                return _getInverse();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override double[] Transform(double[] point)
            {
                var xy = new[] { point[0], point[1] };
                var z = point.Length > 2 ? new[] { point[2] } : null;

                // ReprojectPoints rewrites xy in place for one point starting at index 0; the z
                // array is handed over but only xy is returned, so the result always has two
                // values.
                DotSpatial.Projections.Reproject.ReprojectPoints(xy, z, _piIn, _piOut, 0, 1);
                
                return xy;
            }
        }

        /// <summary>
        /// Base for every wrapper here: identity, dimensions, domain flags, WKT and XML come from
        /// the wrapped ProjNet transform, while derivatives, convex hulls and Invert throw
        /// NotSupportedException. Subclasses supply Transform(double[]), and every other point form
        /// is routed into it.
        /// </summary>
        private abstract class AbstractMathTransform : IMathTransform
        {
            protected readonly IMathTransform _baseTransform;

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected AbstractMathTransform(IMathTransform m)
            {
                _baseTransform = m;
            }

            public abstract override IMathTransform Inverse();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool Identity() { return _baseTransform.Identity(); }

            public override int DimSource
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _baseTransform.DimSource; }
            }

            public override int DimTarget
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _baseTransform.DimTarget; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override double[,] Derivative(double[] point) { throw new NotSupportedException(); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override List<double> GetCodomainConvexHull(List<double> points) { throw new NotSupportedException(); }

            /// <summary>
            /// Declared with new, so it hides the base class method instead of overriding it; the
            /// ref overload below is what carries calls arriving through the base type into the
            /// subclass's work.
            /// </summary>
            public new abstract double[] Transform(double[] point);

            /// <summary>
            /// ProjNET 2 hands every point here (Z is 0 where the caller gave none); the work is
            /// done by Transform(double[]).
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Transform(ref double x, ref double y, ref double z)
            {
                // If the subclass returns only two values, z keeps the value that came in.
                double[] dest = Transform(new[] { x, y, z });
                x = dest[0];
                y = dest[1];
                if (dest.Length > 2) z = dest[2];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override DomainFlags GetDomainFlags(List<double> points) { return _baseTransform.GetDomainFlags(points); }

            public override string WKT
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _baseTransform.WKT; }
            }

            public override string XML
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _baseTransform.XML; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual Coordinate Transform(Coordinate coordinate)
            {
                // A NaN Z is left out, so a 2D coordinate reaches the subclass as two values; the
                // result is written to a copy, so the caller's coordinate is unchanged.
                var lstOrd = new List<double> { coordinate.X, coordinate.Y };
                if (!double.IsNaN(coordinate.Z)) lstOrd.Add(coordinate.Z);
                double[] dest = Transform(lstOrd.ToArray());
                coordinate = coordinate.Copy();
                coordinate.X = dest[0];
                coordinate.Y = dest[1];
                if (dest.Length > 2) coordinate.Z = dest[2];
                return coordinate;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual IList<double[]> TransformList(IList<double[]> points)
            {
                // Each element is transformed on its own into a new list; the input list is not
                // modified.
                return points.Select(Transform).ToList();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual IList<Coordinate> TransformList(IList<Coordinate> points)
            {
                return points.Select(Transform).ToList();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Invert() { throw new NotSupportedException(); }

            /// <summary>
            /// Transforms each coordinate through Transform(Coordinate) and builds a new sequence
            /// with the default factory from GeometryServiceProvider, returning it instead of
            /// changing the given sequence.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual ICoordinateSequence Transform(ICoordinateSequence coordinateSequence)
            {
                var coords = new Coordinate[coordinateSequence.Count];

                for (var i = 0; i < coordinateSequence.Count; i++)
                {
                    Coordinate coord = coordinateSequence.GetCoordinate(i);
                    coord = Transform(coord);
                    coords[i] = coord;
                }

                coordinateSequence = GeometryServiceProvider.Instance.DefaultCoordinateSequenceFactory.Create(coords);
                return coordinateSequence;
            }
        }

        /// <summary>
        /// Presents the ProjNet transformation's metadata while replacing only MathTransform with
        /// the given wrapper; every other member forwards to _t.
        /// </summary>
        internal class CoordinateTransformationWithMathTransform : ICoordinateTransformation
        {
            private readonly ICoordinateTransformation _t;
            private readonly IMathTransform _m;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CoordinateTransformationWithMathTransform(ICoordinateTransformation t, IMathTransform m)
            {
                _t = t;
                _m = m;
            }

            public string AreaOfUse
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.AreaOfUse; }
            }

            public string Authority
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.Authority; }
            }

            public long AuthorityCode
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.AuthorityCode; }
            }

            public IMathTransform MathTransform
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _m; }
            }

            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.Name; }
            }

            public string Remarks
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.Remarks; }
            }

            public ICoordinateSystem SourceCS
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.SourceCS; }
            }

            public ICoordinateSystem TargetCS
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.TargetCS; }
            }

            public TransformType TransformType
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _t.TransformType; }
            }
        }

        /// <summary>
        /// Used when no geometry was given for a geometry-dependent pair: metadata comes from the
        /// wrapped transformation, but points go through TemporaryMathTransform.
        /// </summary>
        private class TemporaryCoordinateTransformation : ICoordinateTransformation
        {
            private readonly ICoordinateTransformation _transformation;
            private readonly TemporaryMathTransform _mathTransform;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TemporaryCoordinateTransformation(ICoordinateTransformation transformation, int iInSrid, int iOutSrid)
            {
                _transformation = transformation;
                _mathTransform = new TemporaryMathTransform(_transformation.MathTransform, iInSrid, iOutSrid);
            }

            public string AreaOfUse
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.AreaOfUse; }
            }

            public string Authority
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.Authority; }
            }

            public long AuthorityCode
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.AuthorityCode; }
            }

            public IMathTransform MathTransform
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _mathTransform; }
            }

            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.Name; }
            }

            public string Remarks
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.Remarks; }
            }

            public ICoordinateSystem SourceCS
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.SourceCS; }
            }

            public ICoordinateSystem TargetCS
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.TargetCS; }
            }

            public TransformType TransformType
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return _transformation.TransformType; }
            }

            /// <summary>
            /// Instead of the wrapped math, each point is turned into a Point and handed to its
            /// Transform extension, so the choice is made again for every point.
            /// </summary>
            private class TemporaryMathTransform : AbstractMathTransform
            {
                private readonly int _iInSrid;
                private readonly int _iOutSrid;

                [MethodImpl(MethodImplOptions.NoInlining)]
                public TemporaryMathTransform(IMathTransform m, int iInSrid, int iOutSrid)
                    : base(m)
                {
                    _iInSrid = iInSrid;
                    _iOutSrid = iOutSrid;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public override IMathTransform Inverse()
                {
                    // The inverse is resolved fresh from the service rather than from the wrapped
                    // transformation.
                    return CoordinateTransformationService.GetTransformation(_iOutSrid, _iInSrid).MathTransform;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public override double[] Transform(double[] point)
                {
                    // A third value makes a CoordinateZ, otherwise a 2D Coordinate; the point is
                    // stamped with the input SRID before Transform reads it.
                    var pt = new Point(point.Length > 2 ? new CoordinateZ(point[0], point[1], point[2]) : new Coordinate(point[0], point[1]));
                    pt.SRID = _iInSrid;
                    var geom = pt.Transform(_iOutSrid);
                    // Returns two values when the input had two or the result has no Z (NaN),
                    // otherwise three.
                    return point.Length <= 2 || double.IsNaN(geom.Z) ? new[] { geom.X, geom.Y } : new[] { geom.X, geom.Y, geom.Z };
                }
            }
        }
        #endregion
    }
}
