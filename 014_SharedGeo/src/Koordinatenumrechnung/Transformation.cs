using System;

namespace Shared.Geo.Koordinatenumrechnung
{
    /// <summary>
    /// Transformation von einem Bezugssystem ins andere.
    /// </summary>
    public class Transformation
    {
        /// <summary>
        /// M starts at 0.0, so trans maps every point to (TX, TY, TZ) until M is set; an identity
        /// needs M = 1, as UTM.ToXY builds it.
        /// </summary>
        public Transformation()
        {

        }

        public Transformation(string bezeichnung)
        {
            Bezeichnung = bezeichnung;
        }

        public Transformation(string bezeichnung, double tx, double ty, double tz, double rx, double ry, double rz, double m)
        {
            Bezeichnung = bezeichnung;
            TX = tx;
            TY = ty;
            TZ = tz;
            RX = rx;
            RY = ry;
            RZ = rz;
            M = m;
        }

        private string _bezeichnung = "";
        /// <summary>
        /// Bezeichnung der Transformation
        /// </summary>
        public string Bezeichnung
        {
            get { return _bezeichnung; }
            set { _bezeichnung = value; }
        }
        private double _tx = 0.0D;
        /// <summary>
        /// Verschiebung in X-Richtung
        /// </summary>
        public double TX
        {
            get { return _tx; }
            set { _tx = value; }
        }
        private double _ty = 0.0D;
        /// <summary>
        /// Verschiebung in Y-Richtung
        /// </summary>
        public double TY
        {
            get { return _ty; }
            set { _ty = value; }
        }
        private double _tz = 0.0D;
        /// <summary>
        /// Verschiebung in Z-Richtung
        /// </summary>
        public double TZ
        {
            get { return _tz; }
            set { _tz = value; }
        }

        private double _rx = 0.0D;
        private double rxDec = 0.0D;
        /// <summary>
        /// Rotation um die X-Achse
        /// </summary>
        public double RX
        {
            get { return _rx; }
            set
            {
                _rx = value;
                // Rotations are given in arc seconds, and the setter caches them negated and in
                // radians for trans; RX = 1 stores about -4.848e-6. Set rotations only through the
                // property, or the cache goes stale.
                rxDec = -_rx / 3600.0D / (180.0D / System.Math.PI);
            }
        }
        private double _ry = 0.0D;
        private double ryDec = 0.0D;
        /// <summary>
        /// Rotation um die Y-Achse
        /// </summary>
        public double RY
        {
            get { return _ry; }
            set
            {
                _ry = value;
                ryDec = -_ry / 3600.0D / (180.0D / System.Math.PI);
            }
        }
        private double _rz = 0.0D;
        private double rzDec = 0.0D;
        /// <summary>
        /// Rotation um die Z-Achse
        /// </summary>
        public double RZ
        {
            get { return _rz; }
            set
            {
                _rz = value;
                rzDec = -_rz / 3600.0D / (180.0D / System.Math.PI);
            }
        }

        private double _m = 0.0D;

        /// <summary>
        /// Masstab
        /// </summary>
        public double M
        {
            get { return _m; }
            set { _m = value; }
        }

        public Transformation Clone()
        {
            // Cloning goes through the setters, so the cached radian rotations are rebuilt from
            // RX, RY and RZ.
            return new Transformation(Bezeichnung, TX, TY, TZ, RX, RY, RZ, M);
        }

        /// <summary>
        /// Transformation der kartesischen Ausgangskoordinaten (X, Y, Z) ins kartesische Zielsystem ermitteln
        /// </summary>
        /// <param name="startSystem">Ausgangssystem</param>
        /// <param name="targetSystem">Zielsystem</param>
        /// <param name="latitude_Start">geografische Ausgangsbreite in Grad</param>
        /// <param name="longitude_Start">geografische Ausgangslänge in Grad</param>
        /// <param name="latitude_Target">geografische Zielbreite in Grad</param>
        /// <param name="longitude_Target">geografische Ziellänge in Grad</param>
        public void trans(ICoordinates startSystem, ICoordinates targetSystem, double latitude_Start, double longitude_Start, ref double latitude_Target, ref double longitude_Target)
        {
            // This overload feeds in height 0 and throws the resulting target height away.
            double X_Start = 0.0D;
            double Y_Start = 0.0D;
            double Z_Start = 0.0D;

            LatLon2Kart(startSystem, latitude_Start, longitude_Start, 0.0D, ref X_Start, ref Y_Start, ref Z_Start);

            double X_Target = 0.0D;
            double Y_Target = 0.0D;
            double Z_Target = 0.0D;

            // This is the small-angle Helmert form: the rotation matrix is linearised (sin r = r,
            // cos r = 1) and M multiplies the whole rotated vector. M is a full factor, not a ppm
            // offset. With M = 1 and zero rotations it is a pure shift.
            X_Target = TX + M * X_Start + M * rzDec * Y_Start - M * ryDec * Z_Start;
            Y_Target = TY - M * rzDec * X_Start + M * Y_Start + M * rxDec * Z_Start;
            Z_Target = TZ + M * ryDec * X_Start - M * rxDec * Y_Start + M * Z_Start;

            double Höhe_target = 0.0D;
            Kart2LatLon(targetSystem, X_Target, Y_Target, Z_Target, ref latitude_Target, ref longitude_Target, ref Höhe_target);
        }

        /// <summary>
        /// Transformation der kartesischen Ausgangskoordinaten (X, Y, Z) ins kartesische Zielsystem ermitteln
        /// </summary>
        /// <param name="startSystem">Ausgangssystem</param>
        /// <param name="targetSystem">Zielsystem</param>
        /// <param name="latitude_Start">geografische Ausgangsbreite in Grad</param>
        /// <param name="longitude_Start">geografische Ausgangslänge in Grad</param>
        /// <param name="hoehe_Start">Ausgangshöhe in [m] über dem Ellipsoid</param>
        /// <param name="latitude_Target">geografische Zielbreite in Grad</param>
        /// <param name="longitude_Target">geografische Ziellänge in Grad</param>
        /// <param name="hoehe_target">Zielhöhe in [m] über dem Ellipsoid</param>
        public void trans(ICoordinates startSystem, ICoordinates targetSystem, double latitude_Start, double longitude_Start, double hoehe_Start, ref double latitude_Target, ref double longitude_Target, ref double hoehe_target)
        {
            double X_Start = 0.0D;
            double Y_Start = 0.0D;
            double Z_Start = 0.0D;

            LatLon2Kart(startSystem, latitude_Start, longitude_Start, hoehe_Start, ref X_Start, ref Y_Start, ref Z_Start);

            double X_Target = 0.0D;
            double Y_Target = 0.0D;
            double Z_Target = 0.0D;

            X_Target = TX + M * X_Start + M * rzDec * Y_Start - M * ryDec * Z_Start;
            Y_Target = TY - M * rzDec * X_Start + M * Y_Start + M * rxDec * Z_Start;
            Z_Target = TZ + M * ryDec * X_Start - M * rxDec * Y_Start + M * Z_Start;

            Kart2LatLon(targetSystem, X_Target, Y_Target, Z_Target, ref latitude_Target, ref longitude_Target, ref hoehe_target);
        }


        /// <summary>
        /// geografische Koordinaten ins kartesische Koordinatensystem umrechnen (Kugelkoordinaten)
        /// </summary>
        /// <param name="latitude">geografische Breite in Grad</param>
        /// <param name="longitude">geografische Länge in Grad</param>
        /// <param name="h">Höhe in [m] über dem Ellipsoid</param>
        private void LatLon2Kart(ICoordinates coordinates, double latitude, double longitude, double h, ref double x, ref double y, ref double z)
        {
            //deklaration
            double H = 0.0D;

            //apriori-werte für N berechnen
            coordinates.Bezugssystem.setVarPar(latitude / (180.0D / System.Math.PI));

            H = h;

            // N is read from the shared Bezugssystem after setVarPar above set it for this
            // latitude, so the call must come first. The z term uses (b/a)^2·N, which equals
            // (1-e²)·N.
            x = (coordinates.Bezugssystem.N + H) * System.Math.Cos(latitude / (180.0D / System.Math.PI)) * System.Math.Cos(longitude / (180.0D / System.Math.PI));
            y = (coordinates.Bezugssystem.N + H) * System.Math.Cos(latitude / (180.0D / System.Math.PI)) * System.Math.Sin(longitude / (180.0D / System.Math.PI));
            z = (System.Math.Pow(coordinates.Bezugssystem.b / coordinates.Bezugssystem.a, 2.0D) * coordinates.Bezugssystem.N + H) * System.Math.Sin(latitude / (180.0D / System.Math.PI));
        }

        /// <summary>
        /// Kartesische Koordinaten in geografische Koordinaten umrechnen
        /// </summary>
        /// <param name="X">x-Wert im kartesischen Koordinatensystem [m]</param>
        /// <param name="Y">y-Wert im kartesischen Koordinatensystem [m]</param>
        /// <param name="Z">z-Wert im kartesischen Koordinatensystem [m]</param>
        /// <param name="latitude">geografische Breite in Grad</param>
        /// <param name="longitude">geografische Länge in Grad</param>
        /// <param name="h">Höhe im geografischen Koordinatensystem [m]</param>
        private void Kart2LatLon(ICoordinates coordinates, double X, double Y, double Z, ref double latitude, ref double longitude, ref double h)
        {
            //deklaration
            double ABS = 0.0D;

            // ABS is the squared distance from the Z axis; its square root is used below.
            ABS = System.Math.Pow(X, 2.0D) + System.Math.Pow(Y, 2.0D);

            //1.Näherung
            double THETA = System.Math.Atan(Z * coordinates.Bezugssystem.a / (System.Math.Sqrt(ABS) * coordinates.Bezugssystem.b));
            longitude = System.Math.Atan(Y / X);
            // This is a one-step closed-form latitude built from the parametric latitude THETA.
            // The second eccentricity ei is paired with b and the first eccentricity e with a; the
            // result is in radians.
            latitude = System.Math.Atan((Z + System.Math.Pow(coordinates.Bezugssystem.ei, 2.0D) * coordinates.Bezugssystem.b * System.Math.Pow(System.Math.Sin(THETA), 3.0D)) / (System.Math.Sqrt(ABS) - System.Math.Pow(coordinates.Bezugssystem.e, 2.0D) * coordinates.Bezugssystem.a * System.Math.Pow(System.Math.Cos(THETA), 3.0D)));

            //apriori-werte für N berechnen
            coordinates.Bezugssystem.setVarPar(latitude);

            //ellipsoidische Höhe [m]
            h = System.Math.Sqrt(ABS) / System.Math.Cos(latitude) - coordinates.Bezugssystem.N;

            //Grad
            longitude = longitude * (180.0D / System.Math.PI);
            // setVarPar changes the Bezugssystem object passed in, so after this call its N
            // belongs to the output latitude. Callers sharing that object see the change.
            latitude = latitude * (180.0D / System.Math.PI);

            //N neu berechnen
            coordinates.Bezugssystem.setVarPar(latitude / (180.0D / System.Math.PI));
        }
    }
}
