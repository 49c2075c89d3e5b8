/*
 * Holds one panorama picture's capture data: date, file name, position and orientation, route
 * number and an optional stored timestamp. It also links the picture to its neighbours in a chain.
 * Timestamp and RouteNr start at -1, and PanoramaMetadataTimestampProvider treats a negative
 * Timestamp as absent and computes a value from distance instead.
 */
using System;
using System.Xml.Serialization;
using Shared.Core;
using Shared.Geo.Common;

namespace Shared.Formats.Panorama
{
    /// <summary>
    /// information about a panorama picture
    /// </summary>
    public class PictureMeta
    {
        public PictureMeta(int index)
        {
            Index = index;
            Timestamp = -1;
            RouteNr = -1;
        }

        public void SetNewIndex(int newindex)
        {
            Index = newindex;
        }

        public void MaintainNeighbourHood(PictureMeta rightNeighbour)
        {
            // Links both ways: this picture points forward to rightNeighbour and, when that is not
            // null, it points back here. Links held by former neighbours are left as they were.
            NextNeighbour = rightNeighbour;
            if (rightNeighbour != null)
                NextNeighbour.PrevNeighbour = this;
        }

        public void SetNeighbour(PictureMeta prev, PictureMeta next)
        {
            // Unlike MaintainNeighbourHood, this sets only this picture's links and leaves prev
            // and next untouched.
            PrevNeighbour = prev;
            NextNeighbour = next;
        }

        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private PictureMeta prevNeighbour;
        public PictureMeta PrevNeighbour
        {
            get { return prevNeighbour; }
            set { prevNeighbour = value; }
        }

        private PictureMeta nextNeighbour;
        public PictureMeta NextNeighbour
        {
            get { return nextNeighbour; }
            set { nextNeighbour = value; }
        }

        public DateTime Date;
        public float Velocity;
        public String FileName;

        public double PositionX, PositionY, PositionZ;
        public float Yaw, Pitch, Roll, Yaw2;
        public int RouteNr;
        public String VariantName;
        /// <summary>
        /// Camera that took the picture, where several cameras share one trigger.
        /// </summary>
        public String CameraName;

        public int Timestamp;
        public bool IsFirstInRoute;
        public bool IsLastInRoute;
        public bool DoNotReduce;

        public GeoVector3 Position
        {
            // Builds a new GeoVector3 on each read, so changing the result does not move the
            // picture.
            get { return new GeoVector3(
                PositionX, PositionY, PositionZ); }
        }

        public override string ToString()
        {
            return FileName + ", " + Date.ToLongTimeString() + " route:" + RouteNr.ToString("000") +
               " : " + Timestamp + " (" + Yaw + ", " + Pitch + ", " + Roll;
        }
    }
}
