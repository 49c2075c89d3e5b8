/*
 * Splits a polygon, given as a ring of GeoVector3 points, into triangles. The points are shifted
 * so the first one sits at the origin and are fed as one contour to a Triangulator; each output
 * vertex is then shifted back. This way the tessellator works on small offsets instead of large
 * absolute coordinates.
 */
using System;
using System.Collections.Generic;

using SlimMath;

using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace AlvoZo.Utils
{
    public static class TriangulationHelper
    {
        public static IList<Triangle> Triangulate(IList<GeoVector3> listPoints)
        {
            // shift the points relative to the first point
            GeoVector3 origin = listPoints[0];

            IList<SlimMath.Vector3d> listCorrected = new List<SlimMath.Vector3d>();

            foreach (GeoVector3 p in listPoints)
            {
                listCorrected.Add(new Vector3d(Convert.ToDouble(p.X - origin.X), Convert.ToDouble(p.Y - origin.Y), Convert.ToDouble(p.Z - origin.Z)));
            }

            // triangulation
            IList<Triangle> triOut = new List<Triangle>();

            using (Triangulator tri = new Triangulator())
            {
                tri.BeginPolygon();
                tri.BeginContour();

                for (int i=0;i< listCorrected.Count;i++)
                {
                    Vector3d v = listCorrected[i];

                    // A ring closed by repeating its first point has that last point dropped: A,
                    // B, C, A adds only A, B, C. After the shift the first point is (0,0,0), so
                    // this tests whether the last point equals the first.
                    if (i == listCorrected.Count - 1 && v == listCorrected[0]) break;

                    tri.AddVertex(Convert.ToDouble(v.X), Convert.ToDouble(v.Y), Convert.ToDouble(v.Z));
                }
             
                tri.EndContour();
                // Odd winding fills only areas enclosed an odd number of times, so where a ring
                // overlaps itself twice, that area stays unfilled.
                tri.EndPolygon(WindingRule.GLU_TESS_WINDING_ODD);

                // Indices come in triples, one per triangle, each pointing into Vertices.
                for (Int32 i = 0; i < tri.Indices.Length / 3; i++)
                {
                    Triangle outT = new Triangle();

                    Vector3d resV = tri.Vertices[tri.Indices[3 * i]];
                    outT.v1 = new GeoVector3(resV.X + Convert.ToDouble(origin.X), resV.Y + Convert.ToDouble(origin.Y), resV.Z + Convert.ToDouble(origin.Z));

                    resV = tri.Vertices[tri.Indices[3 * i + 1]];
                    outT.v2 = new GeoVector3(resV.X + Convert.ToDouble(origin.X), resV.Y + Convert.ToDouble(origin.Y), resV.Z + Convert.ToDouble(origin.Z));

                    resV = tri.Vertices[tri.Indices[3 * i + 2]];
                    outT.v3 = new GeoVector3(resV.X + Convert.ToDouble(origin.X), resV.Y + Convert.ToDouble(origin.Y), resV.Z + Convert.ToDouble(origin.Z));

                    triOut.Add(outT);
                }
            }

            return triOut;
        }
    }
}
