/*
 * Converts single points between a map coordinate system and a model coordinate system, using
 * DotSpatial projections resolved from SRIDs. ResolveProjectionInfo maps selected SRIDs to fixed
 * Proj4 definitions and falls back to an EPSG lookup for any other code. The constructors fix both
 * projections once. When the map SRID is 3857 and the model SRID is 31466 or 31467, the model
 * projection is replaced by 25832, and a pair of Converter instances bridges 25832 and the
 * requested model SRID. TransformToModel reprojects first and then applies the Converter;
 * TransformToMap runs the same steps in mirrored order.
 */
using System;
using DotSpatial.Projections;
using Shared.Geo.Koordinatenumrechnung;

namespace Shared.Geo.Common
{
    public class CoordinateConverter
    {
        private readonly ProjectionInfo _piModel;

        private readonly ProjectionInfo _piMap;

        private readonly Converter _renbetecConverterToModel;
        private readonly Converter _renbetecConverterToMap;

        /// <summary>
        /// ModelSrid wird fuer die Umrechnung benötigt
        /// </summary>
        private readonly int _iModelSrid;

        /// <summary>
        /// The listed codes use fixed Proj4 strings instead of an EPSG lookup; any other value goes
        /// to ProjectionInfo.FromEpsgCode, so how unlisted codes behave depends on that library
        /// call.
        /// </summary>
        public static ProjectionInfo ResolveProjectionInfo(int iSrid)
        {
            switch (iSrid)
            {
                case 3068:
                    return
                        ProjectionInfo.FromProj4String("+proj=omerc +ellps=bessel +lon_0=14.1206683333333 +lat_0=41.9375 +k=0.99995 +azi=18.401946 +no_uoff +towgs84=598.1,73.7,418.2,0.202,0.045,-2.455,6.7 +to_meter=1 +no_defs");
                case 3857:
                    // 3857 uses the library's built-in WebMercator definition rather than a Proj4
                    // string.
                    return KnownCoordinateSystems.Projected.World.WebMercator;
                case 4647:
                    return ProjectionInfo.FromProj4String("+proj=utm +zone=32 +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs");
                case 5555:
                    return
                        ProjectionInfo.FromProj4String("+proj=sterea +lat_0=46 +lon_0=25 +k=0.99975 +x_0=500000 +y_0=500000 +ellps=intl +towgs84=104.1258,49.3986,9.0494,-0.0962,-0.0526,1.9366,-1.1978 +units=m +no_defs");
                case 5556:
                    return
                        ProjectionInfo.FromProj4String("+proj=utm +zone=35 +ellps=intl +towgs84=104.1258,49.3986,9.0494,-0.0962,-0.0526,1.9366,-1.1978 +units=m +no_defs");
                case 5649:
                    return
                        ProjectionInfo.FromProj4String("+proj=tmerc +lat_0=0 +lon_0=21 +k=0.999238 +x_0=6500000 +y_0=-5000000 +ellps=krass +towgs84=24,-123,-94,0.02,-0.25,-0.13,1.1 +units=m +no_defs");
                case 5650:
                    return
                        ProjectionInfo.FromProj4String("+proj=tmerc +lat_0=0 +lon_0=22.5 +k=0.999238 +x_0=7500000 +y_0=-5000000 +ellps=krass +towgs84=24,-124,-94,0,-0.2,-0.07,1.1 +units=m +no_defs");
                case 5651:
                    return
                        ProjectionInfo.FromProj4String("+proj=tmerc +lat_0=0 +lon_0=21 +k=0.999238 +x_0=6500000 +y_0=-5000000 +ellps=krass +towgs84=24,-123,-94,0.02,-0.25,-0.13,1.1 +units=m +no_defs");
                case 5652:
                    return
                        ProjectionInfo.FromProj4String("+proj=utm +zone=32 +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs");
                case 5653:
                    return
                        ProjectionInfo.FromProj4String("+proj=utm +zone=35 +ellps=krass +towgs84=23.92,-141.27,-80.9,0,-0.35,-0.82,-0.12 +to_meter=1 +no_defs");
                default:
                    return ProjectionInfo.FromEpsgCode(iSrid);
            }
        }

        /// <summary>
        /// Uses the given projections directly: the model SRID stays 0 and no Converter is created,
        /// so both transforms are plain DotSpatial reprojections.
        /// </summary>
        public CoordinateConverter(ProjectionInfo piMap, ProjectionInfo piModel)
        {
            _piMap = piMap;
            _piModel = piModel;
        }

        public CoordinateConverter(int iMapSrid, ProjectionInfo piModel)
        {
            _piMap = ResolveProjectionInfo(iMapSrid);
            // This is read before piModel may be swapped below, so the Converters are built for
            // the caller's model SRID, not for 25832.
            _iModelSrid = piModel.EpsgCode;

            if (iMapSrid == 3857 && (_iModelSrid == 31466 || _iModelSrid == 31467))
            {
                piModel = ResolveProjectionInfo(25832); // ETRS89
                _renbetecConverterToModel = new Converter(25832, _iModelSrid);
                _renbetecConverterToMap = new Converter(_iModelSrid, 25832);
            }

            _piModel = piModel;
        }

        public CoordinateConverter(int iMapSrid, int iModelSrid)
        {
            _piMap = ResolveProjectionInfo(iMapSrid);
            _iModelSrid = iModelSrid;

            if (iMapSrid == 3857 && (_iModelSrid == 31466 || _iModelSrid == 31467))
            {
                // The original SRID is already stored in _iModelSrid, so overwriting the parameter
                // only changes the DotSpatial target. For example, 3857 with 31467 resolves
                // _piModel to 25832, while the Converters still use 31467.
                iModelSrid = 25832; // ETRS89
                _renbetecConverterToModel = new Converter(25832, _iModelSrid);
                _renbetecConverterToMap = new Converter(_iModelSrid, 25832);
            }

            _piModel = ResolveProjectionInfo(iModelSrid);
        }

        public double[] TransformToModel(double dX, double dY)
        {
            var aXy = new[] { dX, dY };
            // Reprojects the array in place, starting at offset 0 for one point, with no Z values.
            Reproject.ReprojectPoints(aXy, null, _piMap, _piModel, 0, 1);

            if (_renbetecConverterToModel != null)
            {
                dX = aXy[0];
                dY = aXy[1];

                // Values below 32000000 get that offset added before Trans; for example, X 500000
                // becomes 32500000. Values at or above it pass through unchanged.
                if (dX < 32000000)
                {
                    dX += 32000000;
                }

                _renbetecConverterToModel.Trans(ref dX, ref dY);
                aXy[0] = dX;
                aXy[1] = dY;
            }

            return aXy;
        }

        public double[] TransformToMap(double dX, double dY, double dZ)
        {
            if (_renbetecConverterToMap != null)
            {
                _renbetecConverterToMap.Trans(ref dX, ref dY);

                // This undoes the offset after Trans, so X 32500000 returns to 500000 before
                // reprojection into the map projection; values at or below 32000000 are left as
                // they are.
                if (dX > 32000000)
                {
                    dX -= 32000000;
                }
            }

            var aXy = new[] { dX, dY };
            var aZ = new[] { dZ };
            // Z is passed to the reprojection, but only the XY array is returned, so the caller
            // never sees the transformed height.
            Reproject.ReprojectPoints(aXy, aZ, _piModel, _piMap, 0, 1);

            return aXy;
        }
    }
}
