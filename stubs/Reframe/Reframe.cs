// Stand-in for swisstopo's Reframe (swisstopo.geodesy.reframe): changes between Swiss LV95
// coordinates and ETRF93 geographic ones, handed on to ProjNET 2 (CH1903+ / LV95, EPSG 2056, with
// its seven-parameter shift to WGS 84; ETRF93 taken as WGS 84; heights ellipsoidal).
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using ProjNet.IO.CoordinateSystems;

namespace swisstopo.geodesy.reframe
{
    /// <summary>
    /// Swiss reference frame changes.
    /// </summary>
    public class Reframe
    {
        /// <summary>
        /// The changes between LV95 and ETRF93 geographic coordinates.
        /// </summary>
        public enum ProjectionChange
        {
            LV95ToETRF93Geographic,
            ETRF93GeographicToLV95
        }

        /// <summary>
        /// CH1903+ / LV95 (EPSG 2056), from PROJ's data.
        /// </summary>
        private const string Lv95Wkt = @"PROJCS[""CH1903+ / LV95"",GEOGCS[""CH1903+"",DATUM[""CH1903+"",SPHEROID[""Bessel 1841"",6377397.155,299.1528128,AUTHORITY[""EPSG"",""7004""]],TOWGS84[674.374,15.056,405.346,0,0,0,0],AUTHORITY[""EPSG"",""6150""]],PRIMEM[""Greenwich"",0,AUTHORITY[""EPSG"",""8901""]],UNIT[""degree"",0.0174532925199433,AUTHORITY[""EPSG"",""9122""]],AUTHORITY[""EPSG"",""4150""]],PROJECTION[""Hotine_Oblique_Mercator_Azimuth_Center""],PARAMETER[""latitude_of_center"",46.9524055555556],PARAMETER[""longitude_of_center"",7.43958333333333],PARAMETER[""azimuth"",90],PARAMETER[""rectified_grid_angle"",90],PARAMETER[""scale_factor"",1],PARAMETER[""false_easting"",2600000],PARAMETER[""false_northing"",1200000],UNIT[""metre"",1,AUTHORITY[""EPSG"",""9001""]],AXIS[""Easting"",EAST],AXIS[""Northing"",NORTH],AUTHORITY[""EPSG"",""2056""]]";

        private readonly MathTransform _mtToEtrf93;
        private readonly MathTransform _mtToLv95;

        public Reframe()
        {
            var csLv95 = (CoordinateSystem)CoordinateSystemWktReader.Parse(Lv95Wkt);
            var fac = new CoordinateTransformationFactory();
            _mtToEtrf93 = fac.CreateFromCoordinateSystems(csLv95, GeographicCoordinateSystem.WGS84).MathTransform;
            _mtToLv95 = fac.CreateFromCoordinateSystems(GeographicCoordinateSystem.WGS84, csLv95).MathTransform;
        }

        /// <summary>
        /// Changes a point in place: x/y are east/north in LV95, or longitude/latitude in degrees
        /// in ETRF93; z is the height.
        /// </summary>
        public void ComputeGpsref(ref double x, ref double y, ref double z, ProjectionChange change)
        {
            if (change == ProjectionChange.LV95ToETRF93Geographic)
                _mtToEtrf93.Transform(ref x, ref y, ref z);
            else
                _mtToLv95.Transform(ref x, ref y, ref z);
        }
    }
}
