/*
 * Runs each own conversion class from the Parameter pool on one known point and compares the
 * result with reference values to one, two or five decimals. FromLatLon and ToLatLon return their
 * results through ref arguments. ToXY converts into the coordinate class passed as its target.
 */
using Shared.Geo.Koordinatenumrechnung;
using Xunit;

namespace Program.Tests.SharedGeo
{
    /// <summary>
    /// Each own conversion, as the parameter pool hands it out for its EPSG code, on a known
    /// point; the expected values are PROJ's (cs2cs) on the same ellipsoid, without datum shift.
    /// </summary>
    public class KoordinatenumrechnungTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own pool.
        /// </summary>
        private readonly Parameter _parameter = new Parameter();

        [Fact]
        public void UtmZone32FromLatLon()
        {
            var utm = _parameter.getCoordinateClassFromEPSGCode(25832);
            double east = 0, north = 0;

            // FromLatLon takes latitude before longitude. An easting of 500000 is the false
            // easting on zone 32's central meridian at 9° E.
            utm.FromLatLon(49.652543, 9.0, ref east, ref north);

            Assert.Equal(500000.0, east, 2);
            Assert.Equal(5500000.0, north, 1);
        }

        [Fact]
        public void GaussKruegerFromLatLon()
        {
            var gk = _parameter.getCoordinateClassFromEPSGCode(31467);
            double east = 0, north = 0;

            // Gauss-Krüger zone 3 has its central meridian at 9° E and puts the zone digit 3 at
            // the front of the easting. 9.2° E lies east of that meridian, so the easting is above
            // 3500000.
            gk.FromLatLon(49.5, 9.2, ref east, ref north);

            Assert.Equal(3514485.542, east, 1);
            Assert.Equal(5484692.953, north, 1);
        }

        [Fact]
        public void DhdnToGaussKruegerZone3()
        {
            var dhdn = _parameter.getCoordinateClassFromEPSGCode(4314);
            var gk = _parameter.getCoordinateClassFromEPSGCode(31467);
            double east = 0, north = 0;

            // In ToXY the geographic DHDN class takes longitude first, unlike FromLatLon. The
            // point is the same as in the test above, so the result must match it.
            dhdn.ToXY(9.2, 49.5, gk, ref east, ref north);

            Assert.Equal(3514485.542, east, 1);
            Assert.Equal(5484692.953, north, 1);
        }

        [Fact]
        public void Ch1903ToLatLon()
        {
            var ch = _parameter.getCoordinateClassFromEPSGCode(21781);
            double lat = 0, lon = 0;

            // 600000, 200000 is the origin of the Swiss grid, so it maps back to the projection
            // centre.
            ch.ToLatLon(600000, 200000, ref lat, ref lon);

            Assert.Equal(46.9524056, lat, 5);
            Assert.Equal(7.4395833, lon, 5);
        }

        [Fact]
        public void Ch1903ToXYWithDefaultTransformation()
        {
            var ch = _parameter.getCoordinateClassFromEPSGCode(21781);
            var target = _parameter.getCoordinateClassFromEPSGCode(21781);
            double x = 0, y = 0;

            // Converting into the same coordinate class must return the input unchanged to two
            // decimals.
            ch.ToXY(610000, 210000, target, ref x, ref y);

            Assert.Equal(610000.0, x, 2);
            Assert.Equal(210000.0, y, 2);
        }

        [Fact]
        public void BelgianLambert72ToLatLon()
        {
            var bl = _parameter.getCoordinateClassFromEPSGCode(31370);
            double lat = 0, lon = 0;

            bl.ToLatLon(150000, 170000, ref lat, ref lon);

            Assert.Equal(50.8409562, lat, 5);
            Assert.Equal(4.3674865, lon, 5);
        }

        [Fact]
        public void DealulPiscului1970FromLatLon()
        {
            // Here the class is built from the Krassovsky ellipsoid in Bezugssysteme, and in the
            // next test from the whole pool; both must give the same coordinates.
            var stereo70 = new DealulPiscului1970(_parameter.Bezugssysteme["Krassovsky"]);
            double x = 0, y = 0;

            stereo70.FromLatLon(46.4480767, 24.3491144, ref x, ref y);

            // EPSG 31700 lists northing first: N 550000, E 450000.
            Assert.Equal(450000.0, x, 2);
            Assert.Equal(550000.0, y, 2);
        }

        [Fact]
        public void DealulPiscului1970FromThePoolFromLatLon()
        {
            var stereo70 = new DealulPiscului1970(_parameter);
            double x = 0, y = 0;

            stereo70.FromLatLon(46.4480767, 24.3491144, ref x, ref y);

            Assert.Equal(450000.0, x, 2);
            Assert.Equal(550000.0, y, 2);
        }
    }
}
