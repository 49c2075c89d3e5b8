/*
 * Describes a trimming box built on IGeoBox. SetGeoCoords takes a triangle list and an up-axis
 * flag, and four corners with normals accompany the box's two vertices.
 */
namespace Shared.Geo.Common
{
    using System.Collections.Generic;
    using Shared.Geo.Interfaces;

    public interface ITrimmingRegion : IGeoBox
    {
        /// <summary>
        /// Set trimming region and convert region to Geo Coordinates
        /// </summary>
        void SetGeoCoords(List<ITriangle> tin, bool Z_is_Up);

        bool TrimFullBox { get; }
        object TrimPolygon { get; }

        IVertexWithNormal LowerRight_n { get; set; }
        IVertexWithNormal UpperLeft_n { get; set; }
        IVertexWithNormal LowerLeft_n { get; set; }
        IVertexWithNormal UpperRight_n { get; set; }
    }
}
