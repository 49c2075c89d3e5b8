// Stand-in for GeoUtility's GeoSystem.GaussKrueger: a Gauss-Krüger position on the German DHDN
// (Potsdam, Bessel ellipsoid), its 3-degree strip read from the million digit of the easting.
using System;
using GeoUtility.GeoSystem.Base;
using ProjNet.CoordinateSystems;

namespace GeoUtility.GeoSystem
{
    /// <summary>
    /// A Gauss-Krüger position (Rechtswert/Hochwert) on DHDN.
    /// </summary>
    public class GaussKrueger : BaseSystem
    {
        /// <summary>
        /// DHDN with the seven-parameter shift to WGS 84 (EPSG 1777).
        /// </summary>
        private static readonly GeographicCoordinateSystem _gcsDhdn = FactoryCs.CreateGeographicCoordinateSystem("DHDN", AngularUnit.Degrees,
            FactoryCs.CreateHorizontalDatum("Deutsches_Hauptdreiecksnetz", DatumType.HD_Geocentric,
                FactoryCs.CreateFlattenedSphere("Bessel 1841", 6377397.155, 299.1528128, LinearUnit.Metre),
                new Wgs84ConversionInfo(598.1, 73.7, 418.2, 0.202, 0.045, -2.455, 6.7)),
            PrimeMeridian.Greenwich, new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));

        /// <summary>
        /// Rechtswert with the strip in its million digit.
        /// </summary>
        public double East { get; set; }

        /// <summary>
        /// Hochwert.
        /// </summary>
        public double North { get; set; }

        private static ProjectedCoordinateSystem GetStrip(int iStrip)
        {
            return CreateTransverseMercator(_gcsDhdn, iStrip * 3, 1.0, iStrip * 1000000 + 500000, 0);
        }

        protected override void ToWgs84(out double dLon, out double dLat)
        {
            dLon = East;
            dLat = North;
            Transform(GetStrip((int)(East / 1000000)), GeographicCoordinateSystem.WGS84, ref dLon, ref dLat);
        }

        internal static GaussKrueger FromWgs84(double dLon, double dLat)
        {
            double x = dLon, y = dLat;
            Transform(GeographicCoordinateSystem.WGS84, GetStrip((int)Math.Round(dLon / 3.0)), ref x, ref y);
            return new GaussKrueger { East = x, North = y };
        }
    }
}
