/*
 * Declares a triangulator in the style of the GLU tessellator: polygons are built from contours of
 * vertices and closed with a winding rule, after which the output is read from Vertices and
 * Indices.
 */
using System;
using System.Collections.ObjectModel;
using SlimMath;

namespace AlvoZo.Shared.Interfaces
{

    /// <summary>
    /// These values equal the GLU tessellator's winding-rule constants.
    /// </summary>
    public static class ITriangulatorConstants {
        public const int GLU_TESS_WINDING_ODD = 100130;
        public const int GLU_TESS_WINDING_NONZERO = 100131;
        public const int GLU_TESS_WINDING_POSITIVE = 100132;
        public const int GLU_TESS_WINDING_NEGATIVE = 100133;
        public const int GLU_TESS_WINDING_ABS_GEQ_TWO = 100134;
    }

    public interface ITriangulator:IDisposable
    {
        ReadOnlyCollection<Vector3d> Vertices { get; }
          int[] Indices { get; }

          void BeginPolygon();
          void BeginPolygon(double normalX, double normalY, double normalZ);
          void BeginContour();
          void AddVertex(double x, double y, double z);
          void EndContour();
          void EndPolygon(int wrule);
          int GetGeneratedVertexCount();
  }
}
