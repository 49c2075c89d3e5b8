// Stand-in for GeoUtility's GeoSystem.Base.BaseSystem: a position in one coordinate system that
// converts into another through WGS 84 longitude/latitude, handed on to ProjNET 2.
using System;
using System.Collections.Generic;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace GeoUtility.GeoSystem.Base
{
    /// <summary>
    /// A position in a coordinate system.
    /// </summary>
    public abstract class BaseSystem
    {
        #region Fields

        private static readonly CoordinateTransformationFactory _facTransformation = new CoordinateTransformationFactory();

        /// <summary>
        /// Builds the ProjNET coordinate systems of the positions.
        /// </summary>
        protected static readonly CoordinateSystemFactory FactoryCs = new CoordinateSystemFactory();

        #endregion

        #region Methods

        /// <summary>
        /// The position as WGS 84 longitude and latitude in degrees.
        /// </summary>
        protected abstract void ToWgs84(out double dLon, out double dLat);

        /// <summary>
        /// Converts the position into another system.
        /// </summary>
        public T ConvertTo<T>() where T : BaseSystem
        {
            return ConvertTo<T>(null);
        }

        /// <summary>
        /// Converts the position into another system; for UTM forceZone fixes the zone.
        /// </summary>
        public T ConvertTo<T>(int? forceZone) where T : BaseSystem
        {
            double dLon, dLat;
            ToWgs84(out dLon, out dLat);
            if (typeof(T) == typeof(Geographic))
                return (T)(BaseSystem)new Geographic { Longitude = dLon, Latitude = dLat };
            if (typeof(T) == typeof(GaussKrueger))
                return (T)(BaseSystem)GaussKrueger.FromWgs84(dLon, dLat);
            if (typeof(T) == typeof(UTM))
                return (T)(BaseSystem)UTM.FromWgs84(dLon, dLat, forceZone);
            throw new NotSupportedException(typeof(T).Name);
        }

        /// <summary>
        /// Transforms x/y from one ProjNET system into another.
        /// </summary>
        protected static void Transform(CoordinateSystem csFrom, CoordinateSystem csTo, ref double x, ref double y)
        {
            double z = 0.0;
            _facTransformation.CreateFromCoordinateSystems(csFrom, csTo).MathTransform.Transform(ref x, ref y, ref z);
        }

        /// <summary>
        /// A transverse Mercator system on the given geographic system.
        /// </summary>
        protected static ProjectedCoordinateSystem CreateTransverseMercator(GeographicCoordinateSystem gcs, double dCentralMeridian, double dScale, double dFalseEasting, double dFalseNorthing)
        {
            var lstParameter = new List<ProjectionParameter>
            {
                new ProjectionParameter("latitude_of_origin", 0),
                new ProjectionParameter("central_meridian", dCentralMeridian),
                new ProjectionParameter("scale_factor", dScale),
                new ProjectionParameter("false_easting", dFalseEasting),
                new ProjectionParameter("false_northing", dFalseNorthing)
            };
            var projection = FactoryCs.CreateProjection("Transverse Mercator", "transverse_mercator", lstParameter);
            return FactoryCs.CreateProjectedCoordinateSystem("Transverse Mercator", gcs, projection, LinearUnit.Metre,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
        }

        #endregion
    }
}
