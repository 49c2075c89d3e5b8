/*
 * Converts between UTM easting/northing and latitude/longitude in degrees on the datum in
 * Bezugssystem. It uses scale factor 0.9996, a 500000 m false easting and a zone number carried in
 * the easting's millions. Streifen and FixLongitude override the zone and the central meridian
 * that are otherwise derived from the input. EastWertStellen controls how much of the zone is
 * written into the easting. ToXY chains ToLatLon, a datum Transformation and the target's
 * FromLatLon.
 */
using System;

namespace Shared.Geo.Koordinatenumrechnung
{
    public class UTM : ICoordinates
    {
        /// <summary>
        /// The value -1 means the zone comes from the input: from the easting's millions in
        /// ToLatLon and from the longitude in FromLatLon.
        /// </summary>
        public int Streifen = -1;
        private int _eastWertStellen = 0;
        /// <summary>
        /// Only values above zero replace the zone's central meridian, so the default -1 and any
        /// fixed longitude at or west of 0 leave the meridian derived from the zone.
        /// </summary>
        public double _fixLongitude = -1.0D;

        private readonly Parameter _parameter;

        public UTM(Parameter parameter, Bezugssystem bezugssystem)
        {
            _parameter = parameter;
            Bezugssystem = bezugssystem;
        }

        public int EastWertStellen
        {
            get { return _eastWertStellen; }
            set
            {
                if (value < 6 || value > 8)
                    throw new Exception("EastWertStellen beträgt 6,7 oder 8 Stellen.");

                _eastWertStellen = value;
            }
        }

        public double FixLongitude
        {
            get { return _fixLongitude; }
            set { _fixLongitude = value; }
        }

        private Bezugssystem _bezugssystem;
        public Bezugssystem Bezugssystem
        {
            get { return _bezugssystem; }
            set { _bezugssystem = value; }
        }

        private Transformation _toWgs84Default;
        public Transformation ToWgs84Default
        {
            get { return _toWgs84Default; }
            set { _toWgs84Default = value; }
        }

        private Transformation _fromWgs84Default;
        public Transformation FromWgs84Default
        {
            get { return _fromWgs84Default; }
            set { _fromWgs84Default = value; }
        }

        public void ToLatLon(double East, double North, ref double latitiude, ref double longitude)
        {
            //Deklaration
            var a = 0.0D;
            var b = 0.0D;
            var c = 0.0D;
            var d = 0.0D;
            var e = 0.0D;
            var f = 0.0D;
            double strifen;


            //Fehlereingeingabe bei negativer 100000.000-Meter Stelle
            if (Streifen == -1)
            {
                // Keeps only the millions, so 32512345 gives zone 32.
                strifen = (int)(East * Math.Pow(10, -6));  //Extraktion des Zonenschlüssels
            }
            else
            {
                strifen = Streifen;
            }

            double fehlereingabe;

            // A negative remainder means the easting lacks its zone prefix. With Streifen 32, a
            // six-digit 512345 becomes 32512345. A seven-digit 2512345 first drops its leading
            // digit to 512345 and then gets the same 32000000 added.
            if (East - strifen * Math.Pow(10, 6) < 0)
            {
                double eastwert = (int)East;
                int stringlänge = eastwert.ToString().Length;
                if (stringlänge == 6)
                {
                    East = East + strifen * Math.Pow(10, 6); //Ergänzen des Ostwertes um den Zonenschlüssel
                }
                else if (stringlänge == 7)
                {
                    East = double.Parse(East.ToString().Substring(1, East.ToString().Length - 1)) + strifen * Math.Pow(10, 6); //Ergänzen des Ostwertes um den Zonenschlüssel
                }
                else
                {
                    throw new Exception("Ostwert hat weniger als 6 Stellen.");
                }
            }

            // For 32512345 in zone 32 this leaves 12345 m, the distance east of the central
            // meridian. Points west of the meridian give a negative value.
            fehlereingabe = East - 500000.0D - strifen * Math.Pow(10, 6);   //Reduzieren des Ostwertes um 500000 m und den Zonenschlüssel

            //Bestimmung des Mittleren Meridians
            double l = 0.0D;
            // Zone 32 gives a central meridian of (32-31)*6+3 = 9 degrees.
            if (_fixLongitude > 0)
                l = _fixLongitude;
            else
                l = (strifen - 31.0D) * 6.0D + 3.0D;


            //Reduktion
            var x = North / 0.9996D;
            // Dividing by 0.9996 removes the central-meridian scale before BausMerG turns the
            // northing into latitude BF. BF is then treated as radians.
            var BF = Hilfsberechnungen.BausMerG(this, x);

            Hilfsberechnungen.NotationX2BL(this, 0.9996D, (double)BF, ref a, ref b, ref c, ref d, ref e, ref f);

            // Latitude adds even powers of the meridian distance to BF, and longitude adds odd
            // powers of it to l. The coefficients a..f come from NotationX2BL.
            latitiude = BF * (180.0D / Math.PI) + a * Math.Pow(fehlereingabe, 2.0D) + b * Math.Pow(fehlereingabe, 4.0D) + c * Math.Pow(fehlereingabe, 6.0D);
            longitude = l + d * fehlereingabe + e * Math.Pow(fehlereingabe, 3.0D) + f * Math.Pow(fehlereingabe, 5.0D);   //L Reduktion in Grad
        }

        public void FromLatLon(double latitude, double longitude, ref double East, ref double North)
        {
            //Deklaration
            var a = 0.0D;
            var b = 0.0D;
            var c = 0.0D;
            var d = 0.0D;
            var e = 0.0D;
            var f = 0.0D;

            //Koordinatenumrechnung
            double W;
            if (Streifen == -1)
            {
                // Longitude 9.5 gives (int)(31+1.58) = 32. The cast truncates toward zero.
                W = (int)(31.0D + longitude / 6.0D);
            }
            else
            {
                W = Streifen;
            }

            //Bestimmung des Mittleren Meridians
            double l = 0.0D;
            if (_fixLongitude > 0)
                l = _fixLongitude;
            else
                l = (W - 31.0D) * 6.0D + 3.0D;


            //Rechenvariable
            var LAuf = longitude - l;
            // LAuf is the degree offset from the central meridian, 0.5 for longitude 9.5 in zone
            // 32, and drives the series. Q takes latitude in radians and is scaled by 0.9996 into
            // the northing.
            var Q = Hilfsberechnungen.MeridianbogenlaengeG(this, latitude / (180.0D / Math.PI));
            double I = 0.9996D * Q;   //I ist der Meridianbogen
            Hilfsberechnungen.NotationBL2x(this, 0.9996D, latitude / (180.0D / Math.PI), ref a, ref b, ref c, ref d, ref e, ref f);
            var x = I + a * Math.Pow(LAuf, 2.0D) + b * Math.Pow(LAuf, 4.0D) + c * Math.Pow(LAuf, 6.0D);
            var y = d * LAuf + e * Math.Pow(LAuf, 3.0D) + f * Math.Pow(LAuf, 5.0D);

            //Rückgabewerte
            North = x;

            if (_eastWertStellen == 6)
                East = y + 500000.0D;
            else if (_eastWertStellen == 7)
            {
                // Seven-digit East keeps only the last digit of the zone, so zone 32 adds
                // 2,000,000 and 512345 becomes 2512345.
                East = y + 500000.0D + ((int)W % 10) * Math.Pow(10, 6);
            }
            else
            {
                // Reached for 8 and for the unset default 0, so in zone 32 an offset that gives
                // 512345 becomes 32512345.
                East = y + 500000.0D + W * Math.Pow(10, 6);
            }
        }

        /// <summary>
        /// Uses a caller-supplied Transformation. The point goes to lat/lon in this system, then
        /// through the zero-height overload of trans, then into the target's coordinates.
        /// </summary>
        public void ToXY(double east, double north, ICoordinates target, Transformation trafo, ref double xNew, ref double yNew)
        {
            double latitude = 0;
            double longitude = 0;
            ToLatLon(east, north, ref latitude, ref longitude);

            double newLatitude = 0;
            double newLongitude = 0;
            trafo.trans(this, target, latitude, longitude, ref newLatitude, ref newLongitude);

            target.FromLatLon(newLatitude, newLongitude, ref xNew, ref yNew);
        }

        /// <summary>
        /// x and y are read as easting and northing.
        /// </summary>
        public void ToXY(double x, double y, ICoordinates target, ref double xNew, ref double yNew)
        {
            //Berechnung in Latitude-Longitude

            double latitude = 0;
            double longitude = 0;
            ToLatLon(x, y, ref latitude, ref longitude);

            //Transformation zwischen Bezugssystemen
            var trafo = _parameter.getDefaultTrafoParameter(this, target);
            // This null check runs before the same-datum test, so a missing default throws even
            // when both datums have the same name.
            if (trafo == null)
                throw new Exception("Es konnten keninen Default-Trans-Parameter ermittelt werden.");

            double newLatitude = 0;
            double newLongitude = 0;

            // A matching datum name swaps in an identity transformation with no shift, no rotation
            // and scale 1. The point still passes through Cartesian coordinates and is converted
            // back using the target's ellipsoid.
            if (Bezugssystem.NameBezugssystem == target.Bezugssystem.NameBezugssystem)
                trafo = new Transformation("", 0,0,0,0,0,0, 1);

            trafo.trans(this, target, latitude, longitude, ref newLatitude, ref newLongitude);

            target.FromLatLon(newLatitude, newLongitude, ref xNew, ref yNew);
        }
    }
}
