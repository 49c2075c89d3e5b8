/*
 * Tessellates a concave L-shaped outline and checks that the resulting triangles cover exactly its
 * area.
 */
using System;
using Shared.Geo.Common;
using Xunit;

namespace Program.Tests.SharedGeo
{
    public class TriangulatorTests
    {
        [Fact]
        public void ConcavePolygonIsCoveredByItsTriangles()
        {
            // An L of area 3: (0,0) (2,0) (2,1) (1,1) (1,2) (0,2).
            double[,] l = { { 0, 0 }, { 2, 0 }, { 2, 1 }, { 1, 1 }, { 1, 2 }, { 0, 2 } };
            // Triangulator is disposable, and the using block releases it after the check.
            using (var tri = new Triangulator())
            {
                // The call order is fixed: begin the polygon, begin a contour, add vertices, end
                // the contour, then end the polygon with a winding rule.
                tri.BeginPolygon();
                tri.BeginContour();
                for (int i = 0; i < 6; i++)
                    tri.AddVertex(l[i, 0], l[i, 1], 0);
                tri.EndContour();
                tri.EndPolygon(WindingRule.GLU_TESS_WINDING_ODD);

                int[] idx = tri.Indices;
                // A simple polygon with 6 vertices splits into 6 - 2 = 4 triangles, giving 12
                // indices.
                Assert.Equal(4 * 3, idx.Length);
                double area = 0;
                for (int t = 0; t < idx.Length; t += 3)
                {
                    var a = tri.Vertices[idx[t]];
                    var b = tri.Vertices[idx[t + 1]];
                    var c = tri.Vertices[idx[t + 2]];
                    // Half the absolute cross product is one triangle's area. With exactly four
                    // triangles, a total of 3 means they neither overlap nor leave a gap.
                    area += Math.Abs((b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y)) / 2;
                }
                Assert.Equal(3.0, area, 9);
            }
        }
    }
}
