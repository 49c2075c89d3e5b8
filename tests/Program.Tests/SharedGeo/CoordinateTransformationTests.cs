/*
 * Checks the geographic conversions in Shared.Geo. It projects UTM points to WGS 84 through both
 * CoordinateTransformationService and GeoTransformation, reads EPSG codes from URLs, runs the
 * private recursive robust union, and checks the error for an unknown SRID.
 */
using System;
using System.Reflection;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Shared.Geo;
using Shared.Geo.Common;
using Xunit;

namespace Program.Tests.SharedGeo
{
    public class CoordinateTransformationTests
    {
        [Fact]
        public void Utm32NPointLandsOnItsWgs84Coordinate()
        {
            // ETRS89 / UTM zone 32N (500000, 5500000) is 9° E, 49.652543° N (PROJ's cs2cs).
            var pt = CoordinateTransformationService.GetTransformation(25832, 4326).Transform(500000.0, 5500000.0);

            // With the precision argument, xUnit rounds both values to six decimals before
            // comparing them.
            Assert.Equal(9.0, pt.X, 6);
            Assert.Equal(49.652543, pt.Y, 6);
        }

        [Fact]
        public void Utm33NPointConvertsInItsOwnZone()
        {
            // ETRS89 / UTM zone 33N (500000, 5500000) lies on zone 33's central meridian, 15° E.
            double x = 500000.0, y = 5500000.0;

            // Transform writes the result back into x and y through ref and returns whether it
            // succeeded. Zone 33N differs from 32N only in its central meridian, so the same
            // easting gives 15° instead of 9°, with the same latitude.
            Assert.True(GeoTransformation.Transform(ref x, ref y, 25833, 4326));
            Assert.Equal(15.0, x, 6);
            Assert.Equal(49.652543, y, 6);
        }

        [Fact]
        public void EpsgCodeIsDecodedFromOpengisUrls()
        {
            // Both URL forms end in the code, one after a slash and one after a '#'.
            Assert.Equal(25832, GeoTools.DecodeEpsg("http://www.opengis.net/def/crs/EPSG/0/25832"));
            Assert.Equal(25832, GeoTools.DecodeEpsg("http://www.opengis.net/gml/srs/epsg.xml#25832"));
        }

        [Fact]
        public void RobustUnionKeepsTwoValidHalvesWhoseUnionThrows()
        {
            // The two halves of UnionRobust's split are both valid, but Geometry.Union refuses the
            // collection, so the final union of the halves throws.
            var reader = new WKTReader();
            var half1 = new[] { reader.Read("GEOMETRYCOLLECTION (POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0)))") };
            var half2 = new[] { reader.Read("POLYGON ((10 0, 20 0, 20 10, 10 10, 10 0))") };
            // The private method is looked up by name through reflection, so renaming it leaves
            // rek null, and changing its parameter list makes Invoke fail.
            var rek = typeof(GeoTools).GetMethod("UnionRobust_rek", BindingFlags.NonPublic | BindingFlags.Static);

            var union = (Geometry)rek.Invoke(null, new object[] { half1, half2, null, true, 0 });

            // Each square is 10 by 10, so the union of the two halves covers 200 square units.
            Assert.Equal(200.0, union.Area, 6);
        }

        [Fact]
        public void UnknownSridThrows()
        {
            // GetTransformation must still return for the unknown code; the NotSupportedException
            // is expected only once Transform runs.
            var t = CoordinateTransformationService.GetTransformation(25832, 999999);

            Assert.Throws<NotSupportedException>(() => t.Transform(500000.0, 5500000.0));
        }
    }
}
