/*
 * Converts points between Gauss-Krueger grid values and geographic latitude and longitude on an
 * ellipsoid, and carries points from one coordinate system to another through a datum
 * transformation. A conversion between systems runs the source's ToLatLon (grid to degrees), then
 * Transformation.trans between the two Bezugssystem datums, then the target's FromLatLon (degrees
 * to grid). GaussKrueger relies on the static series in Hilfsberechnungen, which call setVarPar on
 * the Bezugssystem and then read its t, pp and N, so that object carries per-latitude state.
 * Parameter lazily builds named pools of Bezugssystem and Transformation objects and passes the
 * same pooled Bezugssystem instance to every coordinate class it creates for an EPSG code, so
 * those objects share it. It also picks the transformation for a pair of datums by name.
 */
namespace Shared.Geo.Koordinatenumrechnung
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Grid of 3-degree strips: the central meridian is the strip number times 3 degrees, and the
    /// easting carries the strip number in its millions place on top of a 500000 offset.
    /// </summary>
    public class GaussKrueger : ICoordinates
    {
        #region Fields

        /// <summary>
        /// Strip number; -1 means none is fixed, so ToLatLon derives it from the easting and
        /// FromLatLon from the longitude on every call. Parameter sets it from the EPSG code, e.g.
        /// 31467 gives 3.
        /// </summary>
        public int Streifen;        

        private readonly Parameter _parameter;
        #endregion

        /// <summary>
        /// creates a new Gauss-Krueger class with a defined reference system and a helper class.
        /// </summary>
        /// <param name="parameter">the helper class creates references to the reference systems and transformationparameters</param>
        public GaussKrueger(Parameter parameter, Bezugssystem bezugssystem)
        {
            _parameter = parameter;
            Streifen = -1; // not defined unknown Streifen
            Bezugssystem = bezugssystem;
            
        }

        #region Properties

        private Bezugssystem _bezugssystem;
        public Bezugssystem Bezugssystem
        {
            get { return _bezugssystem; }
            set { _bezugssystem = value; }
        }
        #endregion



        #region Instance Methods

        /// <summary>
        /// Takes easting and northing in the length unit of the ellipsoid's c and returns latitude
        /// and longitude in degrees, using the footpoint latitude from BausMerG and the inverse
        /// series coefficients from NotationX2BL with scale 1.
        /// </summary>
        public void ToLatLon(double rechtswert, double hochwert, ref double latitiude, ref double longitude)
        {
            double B2 = 0.0;
            double B4 = 0.0;
            double B6 = 0.0;
            double L1 = 0.0;
            double L3 = 0.0;
            double L5 = 0.0;

            int lambda;
            // falls nicht vorher definiert, wird der Streifen aus der Rechtswertberechnung herausgelesen
            if (Streifen == -1)
            {
                // Truncation keeps only the part of the easting above one million, e.g. 3512345.6
                // gives strip 3.
                lambda = (int)(rechtswert * Math.Pow(10, -6));
            }
            else
            {
                lambda = Streifen;
            }


            // Removes the 500000 offset and the strip prefix to get the distance from the central
            // meridian, e.g. 3512345.6 - 500000 - 3000000 = 12345.6.
            double X = rechtswert - 500000 - (lambda * Math.Pow(10, 6));
            // Central meridian in degrees, e.g. strip 3 gives 9.
            double Lz = lambda * 3;
                                    
            // The northing is used as meridian arc length; BausMerG returns the latitude that has
            // this arc, in radians.
            double Bf = Hilfsberechnungen.BausMerG(this, hochwert);
            // Must follow BausMerG because the coefficients are evaluated at Bf, and the call sets
            // the shared Bezugssystem to that latitude through setVarPar.
            Hilfsberechnungen.NotationX2BL(this,1, Bf, ref B2, ref B4, ref B6, ref L1, ref L3, ref L5);

            // Bf is in radians while the B terms are in degrees, so the series is turned into
            // radians, added to Bf, and the sum converted back to degrees; X = 0 leaves only the
            // footpoint latitude.
            latitiude = (Bf + (B2 * Math.Pow(X, 2) + B4 * Math.Pow(X, 4) + B6 * Math.Pow(X, 6)) / 57.29577951308232) * 57.29577951308232;
            // Lz and the L coefficients are both in degrees, so the odd-power series adds
            // directly; a positive X, east of the central meridian, gives a longitude above Lz.
            longitude = (Lz + (L1 * X + L3 * Math.Pow(X, 3) + L5 * Math.Pow(X,5)));


        }

        /// <summary>
        /// Inverse of ToLatLon: latitude and longitude in degrees in, easting with strip prefix and
        /// northing out, using scale 1.
        /// </summary>
        public void FromLatLon(double latitude, double longitude, ref double Rechtswert, ref double Hochwert)
        {
            double X2 = 0.0;
            double X4 = 0.0;
            double X6 = 0.0;
            double Y1 = 0.0;
            double Y3 = 0.0;
            double Y5 = 0.0;
            int lambda;

            //Länge in Radiant
            double Z = (longitude / 57.29577951308232);

            // falls nicht vorher definiert, wird der Streifen aus den Koordinaten genommen.
            if (Streifen == -1)
            {
               // Adding 1.5 before dividing by 3 selects the nearest multiple of 3, e.g. longitude
               // 10.0 gives (int)(11.5/3) = 3 and central meridian 9, while 7.4 gives (int)(8.9/3)
               // = 2 and meridian 6.
               lambda = (int)((longitude + 1.5) / 3);
            }else
            {
                lambda = Streifen;
            }
            // Central meridian in degrees, three times the strip number.
            double ZZ = lambda * 3;
            //zentraler Meridian in Radiant
            double Z0 = (ZZ / 57.29577951308232);
            //WInkel der Breite im Radiant
            double B = (latitude / 57.29577951308232);
            //Differenz des zentralen Meridians im Radian
            
            double l = Z - Z0;
            //Meridianbogenlaenge
            double G = Hilfsberechnungen.MeridianbogenlaengeG(this,B);
            // B is passed in radians, and Math.Cos inside NotationBL2x reads it as radians; the
            // coefficients it returns expect the longitude difference in degrees, hence the
            // conversions of l below.
            Hilfsberechnungen.NotationBL2x(this,1, B, ref X2, ref X4, ref X6, ref Y1, ref Y3, ref Y5);
            

            // Easting from the central meridian uses odd powers of the longitude difference in
            // degrees, so it changes sign with l.
            double y = (Y1 * (l * 57.29577951308232) + Y3 * Math.Pow(l * 57.29577951308232, 3) + Y5 * Math.Pow((l * 57.29577951308232), 5));
            // Northing is the meridian arc G plus even-power terms, so points at equal distance
            // east and west of the central meridian get the same northing.
            double x = (G + X2 * Math.Pow((l * 57.29577951308232), 2) + X4 * Math.Pow((l * 57.29577951308232), 4));

            // Re-applies the 500000 offset and the strip prefix, e.g. strip 3 adds 3500000 to y.
            Rechtswert = y + 500000 + (lambda * Math.Pow(10, 6));
            // No offset is added: G is 0 at B = 0, so the northing counts from the equator.
            Hochwert = x;
        }

        /// <summary>
        /// Converts a grid point to another coordinate system with a caller-given transformation.
        /// The caller's trafo is used only when the two datum names differ; with equal names an
        /// identity transformation replaces it, with zero shifts and rotations and scale 1.0.
        /// </summary>
        public void ToXY(double x, double y, ICoordinates target, Transformation trafo, ref double xNew, ref double yNew)
        {
            
            double breite = 0.0;
            double laenge = 0.0;
            // x is passed as the easting and y as the northing, matching ToLatLon's parameter
            // order.
            this.ToLatLon(x, y, ref breite, ref laenge);
        
            
            double B2 = 0.0;
            double L2 = 0.0;

            // check if Reference system is identical: if then no transformation required

            if (this.Bezugssystem.NameBezugssystem == target.Bezugssystem.NameBezugssystem)
            {
                trafo = new Transformation("", 0, 0, 0, 0, 0, 0, 1.0);
            }
            // trans receives latitude before longitude and writes the shifted pair into B2 and L2.
            trafo.trans(this, target, breite, laenge, ref B2, ref L2);

            // The target's FromLatLon takes latitude first, so B2 goes in as latitude and L2 as
            // longitude.
            target.FromLatLon(B2, L2, ref xNew, ref yNew);
        }

        /// <summary>
        /// Same path as the other ToXY, but the transformation comes from the Parameter pool,
        /// chosen by the datum names of this and target.
        /// </summary>
        public void ToXY(double x, double y, ICoordinates target, ref double xNew, ref double yNew)
        {
            double breite = 0.0;
            double laenge = 0.0;
            this.ToLatLon(x, y, ref breite, ref laenge);

            double B2 = 0.0;
            double L2 = 0.0;

            Transformation trafo;

            // getDefaultTrafoParameter throws when the pool has no entry for the pair, and returns
            // an identity transformation when the names match.
            trafo = _parameter.getDefaultTrafoParameter(this, target);
            if (trafo == null)
            {
                throw new Exception("Referenzbezugssystem nicht unterstützt");
            }
            else
            {
                trafo.trans(this, target, breite, laenge, ref B2, ref L2);

                target.FromLatLon(B2, L2, ref xNew, ref yNew);

            }

        }
        #endregion

    }


    /// <summary>
    /// represents geografic coordinats (latitude longitude)
    /// </summary>
    public class GeografKoordinaten: ICoordinates
    {
        #region Fields

        /// <summary>
        /// Pool used by the four-argument ToXY to find the transformation to the target's datum.
        /// </summary>
        private readonly Parameter _parameter;

        #endregion
        /// <summary>
        /// creates a new geografic coordination class
        /// </summary>
        /// <param name="parameter">helper class to store common reference systems and transformation parameters</param>
        public GeografKoordinaten( Parameter parameter,Bezugssystem bezugssystem)
        {
            _parameter = parameter;
            Bezugssystem = bezugssystem;
        }

        #region Properties

        private Bezugssystem _bezugssystem;
        public Bezugssystem Bezugssystem
        {
            get { return _bezugssystem; }
            set { _bezugssystem = value; }
        }
        #endregion
        #region Instance Methods

        /// <summary>
        /// The point is already in LatLon there for there is nothing to do. 
        /// </summary>
        /// <param name="x">use unit degrees</param>
        /// <param name="y">use unit degrees</param>
        public void ToLatLon(double x, double y, ref double latitiude, ref double longitude)
        {
            // x holds longitude and y latitude, the reverse of the order of the ref parameters.
            longitude = x;
            latitiude = y;
            
        }

        /// <summary>
        /// The point is already in LatLon there for there is nothing to do. 
        /// </summary>
        /// <param name="latitude">use unit degrees</param>
        /// <param name="longitude">use unit degrees</param>
        public void FromLatLon(double latitude, double longitude, ref double x, ref double y)
        {
            // Writes longitude to x and latitude to y, so ToLatLon with the same x and y gives the
            // point back.
            x = longitude;
            y = latitude;

            
        }

        /// <summary>
        /// Input is already in degrees, so there is no ToLatLon step. Longitude comes first in the
        /// arguments, but trans and FromLatLon take latitude first. With equal datum names the
        /// caller's trafo is replaced by an identity transformation.
        /// </summary>
        public void ToXY(double longitude, double latitude, ICoordinates target, Transformation trafo, ref double xNew, ref double yNew)
        {

            double B2 = 0.0;
            double L2 = 0.0;

            // check if Reference system is identical: if then no transformation required

            if (this.Bezugssystem.NameBezugssystem == target.Bezugssystem.NameBezugssystem)
            {
                trafo = new Transformation("", 0, 0, 0, 0, 0, 0, 1.0);
            }
            trafo.trans(this, target, latitude, longitude, ref B2, ref L2);

            target.FromLatLon(B2, L2, ref xNew, ref yNew);
        }

        /// <summary>
        /// Same as the other ToXY, with the transformation taken from the Parameter pool for this
        /// and target; a pair with no pool entry throws.
        /// </summary>
        public void ToXY(double longitude, double latitude, ICoordinates target, ref double xNew, ref double yNew)
        {
            
            double B2 = 0.0;
            double L2 = 0.0;

            Transformation trafo;

            trafo = _parameter.getDefaultTrafoParameter(this, target);
            if (trafo == null)
            {
                throw new Exception("Referenzbezugssystem nicht unterstützt");
            }
            else
            {
                trafo.trans(this, target, latitude, longitude, ref B2, ref L2);

                target.FromLatLon(B2, L2, ref xNew, ref yNew);

            }
        }
        #endregion

    }

    /// <summary>
    /// Helper Class für Umrechnungen mit Ellipsoidparmarametern, da diese teilweise schon berechnet werden können und dann nicht mehr in die Hauptrechnung eingehen muß.
    /// </summary>
    public static class Hilfsberechnungen
    {

        #region Static Methods
        //Bozenheide Berechnung von G1 Meridianbogenlänge, Aufgabe 45.2 35 Seiteng 112

        /// <summary>
        /// Berechnung der Meridianbogenlänge nach Bozenheide, Kapitel 45.2, Seite 112
        /// </summary>
        /// <param name="coordinates">ein Bezugssystem eine Referenz auf ein Bezugssystem</param>
        internal static double MeridianbogenlaengeG( ICoordinates coordinates,double B)
        {
            double A2 = 0;
            double A4 = 0;
            double A6 = 0;
            // A0 is the arc length per degree of latitude, c times a series in ei up to the eighth
            // power; BausMerG divides by the same expression, so the two must stay identical.
            double A0 = coordinates.Bezugssystem.c / 57.295779513082323 * (1.0 - 0.75 * Math.Pow(coordinates.Bezugssystem.ei, 2) + 0.703125 * Math.Pow(coordinates.Bezugssystem.ei, 4) - 0.68359375 * Math.Pow(coordinates.Bezugssystem.ei, 6) + 0.67291259765625 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            A2 = coordinates.Bezugssystem.c * (-0.375 * Math.Pow(coordinates.Bezugssystem.ei, 2) + 0.46875 * Math.Pow(coordinates.Bezugssystem.ei, 4) - 0.5126953125 * Math.Pow(coordinates.Bezugssystem.ei, 6) + 0.538330078125 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            A4 = coordinates.Bezugssystem.c * (0.05859375 * Math.Pow(coordinates.Bezugssystem.ei, 4) - 0.1025390625 * Math.Pow(coordinates.Bezugssystem.ei, 6) + 0.13458251953125 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            A6 = coordinates.Bezugssystem.c * (-0.011393229166666666 * Math.Pow(coordinates.Bezugssystem.ei, 6.0) + 0.025634765625 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            // B arrives in radians: the linear term turns it into degrees to match A0's per-degree
            // scale, while the sine terms use radians. B = 0 gives 0, so the arc is measured from
            // the equator.
            return (A0 * (B * 57.295779513082323) + A2 * Math.Sin(2 * B) + A4 * Math.Sin(4 * B) + A6 * Math.Sin(6 * B));
        }


        /// <summary>
        /// Bogenmaß in eine Breite Bozenheide Kapitel 45.3 (Seite113) Aufgabe 45.3b
        /// </summary>
        internal static double BausMerG( ICoordinates coordinates, double G)
        {
            double Bf = 0;
            double C2 = 0;
            double C4 = 0;
            double C6 = 0;


            // First approximation of the latitude in degrees: the arc divided by the per-degree
            // arc length used in MeridianbogenlaengeG.
            Bf = G / (coordinates.Bezugssystem.c / 57.295779513082323 * (1 - 0.75 * Math.Pow(coordinates.Bezugssystem.ei, 2) + 0.703125 * Math.Pow(coordinates.Bezugssystem.ei, 4) - 0.68359375 * Math.Pow(coordinates.Bezugssystem.ei, 6) + 0.67291259765625 * Math.Pow(coordinates.Bezugssystem.ei, 8)));
            // C2, C4 and C6 are corrections in degrees, because each series is multiplied by
            // 57.29...
            C2 = 57.295779513082323 * (0.375 * Math.Pow(coordinates.Bezugssystem.ei, 2) - 0.1875 * Math.Pow(coordinates.Bezugssystem.ei, 4) + 0.10400390625 * Math.Pow(coordinates.Bezugssystem.ei, 6) - 0.062255859375 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            C4 = 57.295779513082323 * (0.082031250 * Math.Pow(coordinates.Bezugssystem.ei, 4) - 0.082031250 * Math.Pow(coordinates.Bezugssystem.ei, 6) + 0.0650634765625 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            C6 = 57.295779513082323 * (0.02457682229578495 * Math.Pow(coordinates.Bezugssystem.ei, 6) - 0.036865234375 * Math.Pow(coordinates.Bezugssystem.ei, 8));
            
            // The sine arguments convert Bf to radians, and the final division returns the
            // footpoint latitude in radians, which is the form ToLatLon expects.
            return ((Bf + C2 * Math.Sin(2 * Bf / 57.295779513082323) + C4 * Math.Sin(4 * Bf / 57.295779513082323) + C6 * Math.Sin(6 * Bf / 57.295779513082323)) / 57.295779513082323);
        }


        /// <summary>
        /// Kapitel 45.4 Seite 114 Bozenheide: Ellipsodische Notation x(Länge des Meridianbogens), y(Abstand von der Zentralen Mittellinie), Notations des projektbogens Gauß-Krüger Koordinaten werden in geografische Koordinaten umgerechnet. 
        /// </summary>
        internal static void NotationX2BL(ICoordinates coordinates, double m, double bf, ref double B2, ref double B4, ref double B6, ref double L1, ref double L3, ref double L5)
        {
            
                // setVarPar(bf) runs before the coefficients read t, pp and N from the
                // Bezugssystem, so each read below follows it. bf is the footpoint latitude in
                // radians. Each coefficient carries 57.29... and falls with a power of m·N
                // matching its order, so it gives degrees when multiplied by the grid distance to
                // that power. The L terms also divide by cos(bf).
                coordinates.Bezugssystem.setVarPar(bf);
                // Ermittlung von B2
                B2 = -57.29577951308232 * (coordinates.Bezugssystem.t * (1 + coordinates.Bezugssystem.pp)) / (2 * Math.Pow(m, 2) * Math.Pow(coordinates.Bezugssystem.N, 2));
                // Ermittlung von B4
                B4 = 57.29577951308232 / (24 * Math.Pow(m, 4) * Math.Pow(coordinates.Bezugssystem.N, 4)) * coordinates.Bezugssystem.t * (5 + 3 * Math.Pow(coordinates.Bezugssystem.t, 2) + 6 * coordinates.Bezugssystem.pp * (1 - Math.Pow(coordinates.Bezugssystem.t, 2)));
                // Ermittlung von B6
                B6 = -(57.29577951308232 / (720 * Math.Pow(m, 6) * Math.Pow(coordinates.Bezugssystem.N, 6))) * coordinates.Bezugssystem.t * (61 + 90 * Math.Pow(coordinates.Bezugssystem.t, 2) + 45 * Math.Pow(coordinates.Bezugssystem.t, 4));
                // Ermittlung von L1
                L1 = 57.29577951308232 / (m * coordinates.Bezugssystem.N * Math.Cos(bf));
                // Ermittlung von L3
                L3 = -57.29577951308232 * (1 + 2 * Math.Pow(coordinates.Bezugssystem.t, 2) + coordinates.Bezugssystem.pp) / (6 * Math.Pow(m, 3) * Math.Pow(coordinates.Bezugssystem.N, 3) * Math.Cos(bf));
                // Ermittlung von L5
                L5 = 57.29577951308232 * (5 + 28 * Math.Pow(coordinates.Bezugssystem.t, 2) + 24 * Math.Pow(coordinates.Bezugssystem.t, 4)) / (120 * Math.Pow(m, 5) * Math.Pow(coordinates.Bezugssystem.N, 5) * Math.Cos(bf));
            
        }


        /// <summary>
        /// Kapitel 44.1 und 44.2 Seite 109, bildet geografische Koordinaten in x,y ab, arbeitet in Punktwinkels in Grad!
        /// </summary>
        /// <param name="coordinates">a coordinate system eg. GaußKrüger</param>
        /// <param name="b">Winkel im Grad</param>
        internal static void NotationBL2x(ICoordinates coordinates, double m, double b, ref double x2, ref double x4, ref double x6, ref double y1, ref double y3, ref double y5)
        {

             // setVarPar(b) runs before the reads of N, t and pp. The powers of 57.29... in the
             // denominators make every coefficient expect the longitude difference in degrees, and
             // m scales all six.
             coordinates.Bezugssystem.setVarPar(b);
            // x2, x4 and x6 are the even-order northing terms and y1, y3 and y5 the odd-order
            // easting terms, each with cos(b) raised to its order.
            x2 = m / (2 * Math.Pow(57.29577951308232, 2)) * coordinates.Bezugssystem.N * Math.Pow(Math.Cos(b), 2) * coordinates.Bezugssystem.t;
            x4 = m / (24 * Math.Pow(57.29577951308232, 4)) * coordinates.Bezugssystem.N * Math.Pow(Math.Cos(b), 4) * coordinates.Bezugssystem.t * (5 - Math.Pow(coordinates.Bezugssystem.t, 2) + 9 * coordinates.Bezugssystem.pp);
            x6 = m / (720 * Math.Pow(57.29577951308232, 6)) * coordinates.Bezugssystem.N * Math.Pow(Math.Cos(b), 6) * coordinates.Bezugssystem.t * (61 - 58 * Math.Pow(coordinates.Bezugssystem.t, 2) + Math.Pow(coordinates.Bezugssystem.t, 4));
            // y1 times the longitude difference in degrees gives the first-order easting, N·cos(b)
            // times that difference in radians.
            y1 = m / 57.29577951308232 * coordinates.Bezugssystem.N * Math.Cos(b);
            y3 = m / (6 * Math.Pow(57.29577951308232, 3)) * coordinates.Bezugssystem.N * Math.Pow(Math.Cos(b), 3) * (1 - Math.Pow(coordinates.Bezugssystem.t, 2) + coordinates.Bezugssystem.pp);
            y5 = m / (120 * Math.Pow(57.29577951308232, 5)) * coordinates.Bezugssystem.N * Math.Pow(Math.Cos(b), 5) * (5 - 18 * Math.Pow(coordinates.Bezugssystem.t, 2) + Math.Pow(coordinates.Bezugssystem.t, 4) + coordinates.Bezugssystem.pp * (14 - 25 * Math.Pow(coordinates.Bezugssystem.t, 2)));
        }
        #endregion
        #region Angular Unit Converter Kapitel 46.1+2 Seite 117
        /// <summary>
        /// Winkel von Sexagesimal (35°36´44,25´´) nach Dezimal in Grad
        /// </summary>
        public static double SexToDecAngle(double dms)
        {
            double sec;
            double min;
            double deg;
            // Input has the form degrees.minutesseconds, e.g. 35.364425 for 35°36'44.25''.
            deg = Math.Floor(dms);
            // The first two decimal places are the whole minutes, e.g. floor(36.4425) = 36.
            min = Math.Floor(((dms - deg) * 100));
            // The remaining places are seconds with fraction, e.g. (36.4425 - 36)·100 = 44.25.
            sec = ((dms - deg) * 100 - min) * 100;
            // E.g. 35 + 36/60 + 44.25/3600 ≈ 35.612292 degrees.
            return deg + min / 60 + sec / 3600;
        }

        /// <summary>
        /// Winkel von Deg min nach Dezimal in Grad. 
        /// </summary>
        public static double DegMinToDecimal(double dmm)
        {
            double min;
            double deg;
            // Input has the form degrees.minutes with the minutes in the decimal places, e.g.
            // 12.30 gives 12 + 30/60 = 12.5.
            deg = Math.Floor(dmm);
            // Fractional minutes pass through, e.g. 12.305 gives 30.5/60 ≈ 0.508333.
            min = (dmm - deg) * 100 / 60;

            return deg + min;
        }

        /// <summary>
        /// Dezimal grad Winkel nach Sexagesimales Winkelmaß Seite 117
        /// </summary>
        /// <param name="dec">Winkel in grad</param>
        public static double DecToSexAngle(double dec)
        {
            // Inverse of SexToDecAngle: 35.612292 gives deg 35, min floor(36.7375) = 36 and sec ≈
            // 44.25. The split uses Math.Floor, so -1.5 gives deg -2 and min 30, returned as
            // -1.70.
            int deg = (int)Math.Floor(dec);
            int min = (int)Math.Floor((dec - deg) * 60);
            double sec = ((dec - deg) * 60 - min) * 60;
            // Packs minutes into the first two decimal places and seconds into the next ones;
            // 100.0 keeps the int division floating, e.g. 35 + 0.36 + 0.004425 = 35.364425.
            return deg + min / 100.0 + sec / 10000;
        }

        /// <summary>
        /// Winkel von Sexagesimal (35°36´44,25´´) nach Sekunden in Grad 
        /// </summary>
        /// <param name="dms">Winkelwert im Seasagesimales Winkelmaß</param>
        /// <returns>Dezimalgrad</returns>
        public static double SexAngleToSeconds(double dms)
        {

            double sec;
            double min;
            double deg;
            // Same degrees.minutesseconds split as SexToDecAngle, but the result is total seconds,
            // e.g. 35.364425 gives 35·3600 + 36·60 + 44.25 = 128204.25.
            deg = Math.Floor(dms);
            min = Math.Floor(((dms - deg) * 100));
            sec = ((dms - deg) * 100 - min) * 100;
            return sec + min * 60 + deg * 3600;
        }
        #endregion
    }


    /// <summary>
    /// the class holds reference systems and transformation parameters for later use
    /// </summary>
    public class Parameter
    {
        #region Fields

        /// <summary>
        /// Datum pool keyed by the string also passed as each entry's first constructor argument;
        /// null until Bezugssysteme is first read.
        /// </summary>
        private Dictionary<string, Bezugssystem> _bezugssysteme;

        /// <summary>
        /// Transformation pool keyed "source=&gt;target" by datum name, the form
        /// getDefaultTrafoParameter builds for lookups; null until Transformationsparamter is first
        /// read.
        /// </summary>
        private Dictionary<string, Transformation> _transformationsParameter; 

        #endregion
        #region Properties

        /// <summary>
        /// all available reference systems
        /// </summary>
        public Dictionary<string, Bezugssystem> Bezugssysteme {
            get
            {
                // Filled on first access, so the getter never returns null.
                if (_bezugssysteme == null)
                {
                    // initialize reference systems:
                    InitStandardBezugsysteme();
                }
                return _bezugssysteme;
            }
        }

        /// <summary>
        /// all available transformation parameters
        /// </summary>
        public Dictionary<string, Transformation> Transformationsparamter { 
            get
            {
                if (_transformationsParameter == null)
                {
                    // Same lazy fill as Bezugssysteme.
                    InitStandardTransParameter();
                }
                return _transformationsParameter;
            }
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// returns the coordinate class for an EPSG code
        /// </summary>
        public ICoordinates getCoordinateClassFromEPSGCode(int epsgCode)
        {
            // Maps an EPSG code to a coordinate object on a pooled Bezugssystem; any code not
            // listed returns null.
            ICoordinates coord = null;
            switch (epsgCode)
            {
                case 4314:
                    // Geographic degrees on the "Bessel (GK)" entry.
                    coord = new GeografKoordinaten(this, this.Bezugssysteme["Bessel (GK)"]);
                    break;
                case 4326:
                    // Geographic degrees on the entry stored under the GRS 1980 key.
                    coord = new GeografKoordinaten(this, this.Bezugssysteme["Geodetic Reference System 1980 (GRS XHTML80)"]);
                    break;
                case 31370:
                    coord = new BelgianLambert72(this);
                    break;
                case 31462:
                case 31463:
                case 31464:
                    // Strip is the code minus 31460, so 31462 to 31464 give strips 2 to 4.
                    coord = new GaussKrueger(this, this.Bezugssysteme["Bessel (GK)"]) { Streifen = (epsgCode - 31460) };
                    break;
                case 31465:
                case 31466:
                case 31467:
                case 31468:
                    // Strip is the code minus 31464, so 31465 to 31468 give strips 1 to 4.
                    coord = new GaussKrueger(this, this.Bezugssysteme["Bessel (GK)"]) { Streifen = (epsgCode - 31464) };
                    break;
                case 25831:
                case 25832:
                case 25833:
                case 25834:
                    // Strip is the code minus 25800, e.g. 25832 gives 32, with EastWertStellen set
                    // to 6.
                    coord = new UTM(this, this.Bezugssysteme["World Geodetic System 1984 (GPS)"]) { Streifen = (epsgCode - 25800), EastWertStellen = 6 };
                    break;
                case 21781:
                    coord = new CH1903(this, this.Bezugssysteme["Bessel (GK)"]);
                    break;
                default:
                    coord = null;
                    break;
            }


            return coord;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// liest Parameter für gängige Reverensysteme in den Pool rein
        /// </summary>
        private void InitStandardBezugsysteme()
        {
            // Each entry passes a name, a second name, the semi-major axis in meters and the
            // flattening as 1 over the inverse flattening; Add throws on a repeated key, so every
            // name must be unique.
            _bezugssysteme = new Dictionary<string, Bezugssystem>();
            _bezugssysteme.Add("World Geodetic System 1984 (GPS)", new Bezugssystem("World Geodetic System 1984 (GPS)", "WGS", 6378137.0, 1 / 298.257223563));
            _bezugssysteme.Add("Bessel (GK)", new Bezugssystem("Bessel (GK)", "WGS", 6377397.155, 1 / 299.1528128));
            _bezugssysteme.Add("international Ellipsoid 1924", new Bezugssystem("international Ellipsoid 1924", "international Ellipsoid 1909", 6378388.0, 1 / 297.0));
            _bezugssysteme.Add("Geodetic Reference System 1980 (GRS XHTML80)", new Bezugssystem("Geodetic Reference System 1980 (GRS XHTML80)", "WGS", 6378137.0, 1 / 298.2572221010000));
            _bezugssysteme.Add("Krassovsky", new Bezugssystem("Krassovsky", "WGS", 6378245, 1 / 298.3));
            _bezugssysteme.Add("Potsdam Datum", new Bezugssystem("Potsdam Datum", "WGS", 6378245, 1 / 298.3));
            _bezugssysteme.Add("international Ellipsoid 1909", new Bezugssystem("international Ellipsoid 1909", "WGS", 6378388, 1 / 297.0));
            _bezugssysteme.Add("Belge 1972", new Bezugssystem("Belge 1972", "international Ellipsoid 1924", 6378388.0, 1 / 297.0));
        }


        /// <summary>
        /// liest gängige Transformationselemente in den Pool ein.
        /// </summary>
        private void InitStandardTransParameter()
        {
            // Each entry passes a name equal to its key, three shifts, three rotations and a scale
            // factor; each reverse direction uses the negated values.
            _transformationsParameter = new Dictionary<string, Transformation>();
            // ## EPSG Paramter: 598.1 73.7 418.2 0.202 0.045 -2.455 6.7
            _transformationsParameter.Add("World Geodetic System 1984 (GPS)=>Potsdam Datum", new Transformation("World Geodetic System 1984 (GPS)=>Potsdam Datum", 598.1, 73.7, 418.2, 0.202, 0.045, -2.455, (1 + 6.7 * Math.Pow(10, -6))));

            // ## EPSG Paramter: -598.1 -73.7 -418.2 -0.202 -0.045 2.455 -6.7
            _transformationsParameter.Add("Potsdam Datum=>World Geodetic System 1984 (GPS)", new Transformation("Potsdam Datum=>World Geodetic System 1984 (GPS)", -598.1, -73.7, -418.2, -0.202, -0.045, 2.455, (1 + -6.7 * Math.Pow(10, -6))));

            // ## EPSG Paramter: 674.374 15.056 405.346 nicht vorhanden!
            _transformationsParameter.Add("Bessel (GK)=>World Geodetic System 1984 (GPS)", new Transformation("Bessel (GK)=>World Geodetic System 1984 (GPS)", 674.374, 15.056, 405.346, 0, 0, 0, 1));

            // ## EPSG Paramter: -674.374 -15.056 -405.346 nicht vorhanden!
            _transformationsParameter.Add("World Geodetic System 1984 (GPS)=>Bessel (GK)", new Transformation("World Geodetic System 1984 (GPS)=>Bessel (GK)", -674.374, -15.056, -405.346, 0, 0, 0, 1));

            // ## EPSG Paramter: -28.0 121.0 77.0 nicht vorhanden!
            _transformationsParameter.Add("World Geodetic System 1984 (GPS)=>Krassovsky", new Transformation("World Geodetic System 1984 (GPS)=>Krassovsky", -28, 121, 77, 0, 0, 0, 1));

            // ## EPSG Paramter: 28.0 -121.0 -77.0 nicht vorhanden!
            _transformationsParameter.Add("Krassovsky=>World Geodetic System 1984 (GPS)", new Transformation("Krassovsky=>World Geodetic System 1984 (GPS)", 28, -121, -77, 0, 0, 0, 1));

        // Seven-parameter entry with the scale written as 1.0 + 0.0000012747.
        _transformationsParameter.Add("World Geodetic System 1984 (GPS)=>international Ellipsoid 1924", new Transformation("World Geodetic System 1984 (GPS)=>international Ellipsoid 1924", 106.8686, -52.2978, 103.7239, -0.3366, 0.457, -1.8422, 1.0 + 0.0000012747));

        // The reverse entry negates shifts and rotations and gives its scale as a literal.
        _transformationsParameter.Add("international Ellipsoid 1924=>World Geodetic System 1984 (GPS)", new Transformation("international Ellipsoid 1924=>World Geodetic System 1984 (GPS)", -106.8686, 52.2978, -103.7239, 0.3366, -0.457, 1.8422, 0.99999872563));
        }

        /// <summary>
        /// gibt das Transformationobjekt zwischen zwei Bezugssystemen zurück.
        /// </summary>
        public Transformation getDefaultTrafoParameter(ICoordinates start, ICoordinates ziel)
        {
            // Returns an identity transformation for equal datum names, otherwise the pooled entry
            // for the pair.
            Transformation trafo = null;
            // if reference systems are identical, only the trivial transformation is returned
            if (start.Bezugssystem.NameBezugssystem == ziel.Bezugssystem.NameBezugssystem)
            {
                // Zero shifts and rotations with scale 1.0 leave latitude and longitude to trans
                // unchanged in datum.
                trafo = new Transformation("", 0, 0, 0, 0, 0, 0, 1.0);
            }
            // choose wether a transformation exists or not. If not an exception is thrown.
            else
            {
                // Only direct pairs in the pool are found and no chain is built, so e.g. "Bessel
                // (GK)" to "Potsdam Datum" throws even though both have entries to and from WGS
                // 84.
                if (Transformationsparamter.ContainsKey(start.Bezugssystem.NameBezugssystem + "=>" + ziel.Bezugssystem.NameBezugssystem))
                {
                    trafo = Transformationsparamter[start.Bezugssystem.NameBezugssystem + "=>" + ziel.Bezugssystem.NameBezugssystem];

                }
                else
                {

                    throw new Exception("keine Transformationsparameter vorhanden");
                }
            }
            return trafo.Clone();
        }
        #endregion
    }
}
