/*
 * Looks up the WKT text for an SRID with GetProjWkt and parses it into a ProjNet coordinate
 * system; an empty or null WKT gives null.
 */
using System.Runtime.CompilerServices;
using GeoAPI.CoordinateSystems;
using ProjNet.IO.CoordinateSystems;
using Shared.Core.Common;

namespace Shared.Geo.Common
{
    public static partial class SridReader
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ICoordinateSystem GetProjCoordinateSystemBySrid(int iSrid)
        {
            var sWkt = GetProjWkt(iSrid);

            if (!string.IsNullOrEmpty(sWkt))
            {
                // The "as" cast also yields null when the parsed object is not a coordinate
                // system.
                return CoordinateSystemWktReader.Parse(sWkt) as ICoordinateSystem;
            }

            return null;
        }

        #endregion Methods
    }
}
