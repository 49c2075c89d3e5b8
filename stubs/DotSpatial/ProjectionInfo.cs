// Stand-in for DotSpatial.Projections' ProjectionInfo: a coordinate system read from a proj4
// string or an EPSG code, held as a ProjNET 2 coordinate system. EPSG codes are looked up in the
// SRID table (srid-wkt.txt) that Shared.Geo ships beside this assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ProjNet.CoordinateSystems;
using ProjNet.IO.CoordinateSystems;

namespace DotSpatial.Projections
{
    /// <summary>
    /// A coordinate system (projected or geographic).
    /// </summary>
    public class ProjectionInfo
    {
        #region Fields

        private static readonly CoordinateSystemFactory _facCoordinateSystem = new CoordinateSystemFactory();

        private static Dictionary<int, string> _dicEpsgWkt;

        #endregion

        #region Properties

        /// <summary>
        /// The EPSG code, 0 where the system came from a proj4 string.
        /// </summary>
        public int EpsgCode { get; set; }

        /// <summary>
        /// The ProjNET coordinate system that does the work.
        /// </summary>
        public CoordinateSystem CoordinateSystem { get; private set; }

        /// <summary>
        /// The name of the coordinate system (001's ModelPropertiesForm shows it beside the SRID).
        /// </summary>
        public string Name
        {
            get { return CoordinateSystem?.Name; }
        }

        #endregion

        #region Constructors

        internal ProjectionInfo(CoordinateSystem cs, int iEpsgCode)
        {
            CoordinateSystem = cs;
            EpsgCode = iEpsgCode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the coordinate system as WKT into a projection file (.prj).
        /// </summary>
        public void SaveAs(string strFileName)
        {
            File.WriteAllText(strFileName, CoordinateSystem.WKT);
        }

        /// <summary>
        /// Reads the coordinate system of an EPSG code.
        /// </summary>
        public static ProjectionInfo FromEpsgCode(int iEpsgCode)
        {
            string strWkt;
            if (!EpsgWkt.TryGetValue(iEpsgCode, out strWkt))
                throw new ArgumentOutOfRangeException("epsgCode", iEpsgCode, "Unknown EPSG code.");
            return new ProjectionInfo((CoordinateSystem)CoordinateSystemWktReader.Parse(strWkt), iEpsgCode);
        }

        /// <summary>
        /// Reads a coordinate system given as WKT (ESRI's .prj form or OGC's).
        /// </summary>
        public static ProjectionInfo FromEsriString(string strWkt)
        {
            var cs = (CoordinateSystem)CoordinateSystemWktReader.Parse(strWkt);
            return new ProjectionInfo(cs, cs.AuthorityCode > 0 ? (int)cs.AuthorityCode : 0);
        }

        /// <summary>
        /// Reads the coordinate system of a projection file (.prj, WKT).
        /// </summary>
        public static ProjectionInfo Open(string strPrjFile)
        {
            return FromEsriString(File.ReadAllText(strPrjFile));
        }

        /// <summary>
        /// Reads a proj4 definition (longlat, utm, tmerc, sterea, omerc; ellps, towgs84, lat_0,
        /// lon_0, k, x_0, y_0, azi, zone, south, to_meter).
        /// </summary>
        public static ProjectionInfo FromProj4String(string strProj4)
        {
            var dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string strToken in strProj4.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string strKey = strToken.TrimStart('+');
                int i = strKey.IndexOf('=');
                if (i < 0)
                    dic[strKey] = "";
                else
                    dic[strKey.Substring(0, i)] = strKey.Substring(i + 1);
            }

            Func<string, double, double> num = (k, d) => dic.ContainsKey(k) ? double.Parse(dic[k], CultureInfo.InvariantCulture) : d;

            double[] aEllipsoid = GetEllipsoid(dic.ContainsKey("ellps") ? dic["ellps"] : "WGS84");
            var ellipsoid = _facCoordinateSystem.CreateFlattenedSphere(dic.ContainsKey("ellps") ? dic["ellps"] : "WGS84", aEllipsoid[0], aEllipsoid[1], LinearUnit.Metre);
            Wgs84ConversionInfo toWgs84 = null;
            if (dic.ContainsKey("towgs84"))
            {
                string[] a = dic["towgs84"].Split(',');
                var d = new double[7];
                for (int i = 0; i < a.Length && i < 7; i++)
                    d[i] = double.Parse(a[i], CultureInfo.InvariantCulture);
                toWgs84 = new Wgs84ConversionInfo(d[0], d[1], d[2], d[3], d[4], d[5], d[6]);
            }
            var datum = _facCoordinateSystem.CreateHorizontalDatum("datum", DatumType.HD_Geocentric, ellipsoid, toWgs84);
            var gcs = _facCoordinateSystem.CreateGeographicCoordinateSystem("geographic", AngularUnit.Degrees, datum, PrimeMeridian.Greenwich,
                new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));

            string strProj = dic.ContainsKey("proj") ? dic["proj"] : "longlat";
            if (strProj == "longlat" || strProj == "latlong")
                return new ProjectionInfo(gcs, 0);

            var lstParameter = new List<ProjectionParameter>();
            string strClass;
            switch (strProj)
            {
                case "utm":
                    strClass = "transverse_mercator";
                    lstParameter.Add(new ProjectionParameter("latitude_of_origin", 0));
                    lstParameter.Add(new ProjectionParameter("central_meridian", num("zone", 0) * 6 - 183));
                    lstParameter.Add(new ProjectionParameter("scale_factor", 0.9996));
                    lstParameter.Add(new ProjectionParameter("false_easting", 500000));
                    lstParameter.Add(new ProjectionParameter("false_northing", dic.ContainsKey("south") ? 10000000 : 0));
                    break;
                case "tmerc":
                case "sterea":
                    strClass = strProj == "tmerc" ? "transverse_mercator" : "oblique_stereographic";
                    lstParameter.Add(new ProjectionParameter("latitude_of_origin", num("lat_0", 0)));
                    lstParameter.Add(new ProjectionParameter("central_meridian", num("lon_0", 0)));
                    lstParameter.Add(new ProjectionParameter("scale_factor", num("k", num("k_0", 1))));
                    lstParameter.Add(new ProjectionParameter("false_easting", num("x_0", 0)));
                    lstParameter.Add(new ProjectionParameter("false_northing", num("y_0", 0)));
                    break;
                case "omerc":
                    strClass = dic.ContainsKey("no_uoff") ? "hotine_oblique_mercator" : "oblique_mercator";
                    lstParameter.Add(new ProjectionParameter("latitude_of_center", num("lat_0", 0)));
                    lstParameter.Add(new ProjectionParameter("longitude_of_center", num("lonc", num("lon_0", 0))));
                    lstParameter.Add(new ProjectionParameter("azimuth", num("alpha", num("azi", 0))));
                    lstParameter.Add(new ProjectionParameter("rectified_grid_angle", num("gamma", num("alpha", num("azi", 0)))));
                    lstParameter.Add(new ProjectionParameter("scale_factor", num("k", num("k_0", 1))));
                    lstParameter.Add(new ProjectionParameter("false_easting", num("x_0", 0)));
                    lstParameter.Add(new ProjectionParameter("false_northing", num("y_0", 0)));
                    break;
                default:
                    throw new NotSupportedException("Projection not supported: " + strProj);
            }

            var projection = _facCoordinateSystem.CreateProjection(strProj, strClass, lstParameter);
            var unit = new LinearUnit(num("to_meter", 1), "metre", "EPSG", 9001, "m", "", "");
            var pcs = _facCoordinateSystem.CreateProjectedCoordinateSystem("projected", gcs, projection, unit,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
            return new ProjectionInfo(pcs, 0);
        }

        /// <summary>
        /// The proj4 definition of the system: longlat, or the projection (tmerc, sterea, omerc,
        /// merc) with its parameters, the ellipsoid as +a/+rf, +towgs84 where the datum has a
        /// shift, and the unit.
        /// </summary>
        public string ToProj4String()
        {
            var ci = CultureInfo.InvariantCulture;
            var pcs = CoordinateSystem as ProjectedCoordinateSystem;
            var gcs = pcs != null ? pcs.GeographicCoordinateSystem : (GeographicCoordinateSystem)CoordinateSystem;
            var sb = new System.Text.StringBuilder();
            if (pcs == null)
                sb.Append("+proj=longlat");
            else
            {
                Func<string, double> par = k => { var pp = pcs.Projection.GetParameter(k); return pp == null ? 0 : pp.Value; };
                string strClass = pcs.Projection.ClassName.ToLowerInvariant();
                if (strClass.Contains("oblique_mercator"))
                    sb.AppendFormat(ci, "+proj=omerc +lat_0={0} +lonc={1} +alpha={2} +gamma={3}{4}", par("latitude_of_center"), par("longitude_of_center"), par("azimuth"), par("rectified_grid_angle"), strClass.StartsWith("hotine") ? " +no_uoff" : "");
                else
                    sb.AppendFormat(ci, "+proj={0} +lat_0={1} +lon_0={2}", strClass.Contains("stereographic") ? "sterea" : strClass.Contains("transverse") ? "tmerc" : "merc", par("latitude_of_origin"), par("central_meridian"));
                sb.AppendFormat(ci, " +k={0} +x_0={1} +y_0={2}", pcs.Projection.GetParameter("scale_factor") == null ? 1 : par("scale_factor"), par("false_easting"), par("false_northing"));
            }
            var ellipsoid = gcs.HorizontalDatum.Ellipsoid;
            sb.AppendFormat(ci, " +a={0} +rf={1}", ellipsoid.SemiMajorAxis, ellipsoid.InverseFlattening);
            var w = gcs.HorizontalDatum.Wgs84Parameters;
            if (w != null && w.HasZeroValuesOnly == false)
                sb.AppendFormat(ci, " +towgs84={0},{1},{2},{3},{4},{5},{6}", w.Dx, w.Dy, w.Dz, w.Ex, w.Ey, w.Ez, w.Ppm);
            if (pcs != null)
                sb.AppendFormat(ci, " +to_meter={0}", pcs.LinearUnit.MetersPerUnit);
            sb.Append(" +no_defs");
            return sb.ToString();
        }

        /// <summary>
        /// Semi-major axis and inverse flattening of a proj4 ellipsoid name.
        /// </summary>
        private static double[] GetEllipsoid(string strName)
        {
            switch (strName)
            {
                case "bessel": return new[] { 6377397.155, 299.1528128 };
                case "GRS80": return new[] { 6378137.0, 298.257222101 };
                case "intl": return new[] { 6378388.0, 297.0 };
                case "krass": return new[] { 6378245.0, 298.3 };
                case "WGS84": return new[] { 6378137.0, 298.257223563 };
                default: throw new NotSupportedException("Ellipsoid not supported: " + strName);
            }
        }

        /// <summary>
        /// The SRID table that Shared.Geo ships beside this assembly: one "SRID TAB WKT" a line.
        /// </summary>
        private static Dictionary<int, string> EpsgWkt
        {
            get
            {
                if (_dicEpsgWkt == null)
                {
                    var dic = new Dictionary<int, string>();
                    string strFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ProjectionInfo).Assembly.CodeBase).LocalPath), "srid-wkt.txt");
                    foreach (string strLine in File.ReadAllLines(strFile))
                    {
                        int i = strLine.IndexOf('\t');
                        if (strLine.StartsWith("#") || i < 0)
                            continue;
                        dic[int.Parse(strLine.Substring(0, i), CultureInfo.InvariantCulture)] = strLine.Substring(i + 1);
                    }
                    _dicEpsgWkt = dic;
                }
                return _dicEpsgWkt;
            }
        }

        #endregion
    }
}
