/*
 * Holds one latitude, longitude and undulation with its grid row and column indices, and measures
 * the planar distance between two such points. Query positions use the same type without an
 * undulation or indices.
 */
using System;

namespace QuasiGeoid_BKG
{
    public class GridPoint
    {
        public GridPoint()
        {
            
        }

        public GridPoint(double latitue, double longitude)
        {
            this.Latitude = latitue;
            this.Longitude = longitude;
        }
        public GridPoint(double latitue, double longitude, double undulation)
        {
            this.Latitude = latitue;
            this.Longitude = longitude;
            this.Undulation = undulation;
        }

        public int IndexLon { get; set; }
        public int IndexLat { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Undulation { get; set; }

        /// <summary>
        /// Degrees of latitude and longitude count equally, so (50, 8) to (50.3, 8.4) gives 0.5.
        /// </summary>
        public double GetDistanceToP(GridPoint p)
        {
            return Math.Sqrt(Math.Pow(p.Latitude - Latitude, 2)+ Math.Pow(p.Longitude - Longitude, 2));
        }
    }
}
