/*
 * These tests write shapefiles and read them back through ShapeFile. One writes points with
 * attribute rows and previews them as text. One writes polygons with a hole and an island and
 * checks their areas. Others check the column headers ShapeHelper derives for number values, and
 * the square outlines drawn from point-cloud metadata.
 */
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using Shared.Core.Common;
using Shared.Formats.Common;
using Shared.Formats.Pointcloud;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>Shapefiles of 003: written through ShapeLib or the NTS writer, read back through ShapeLib.</summary>
    public class ShapeFileTests
    {
        [Fact]
        public void PointShapeWrittenAndReadBack()
        {
            using (var dir = new TempFolder())
            {
                string shp = dir.File("points.shp");
                var points = new List<Point> { new Point(10.5, 20.25, 3), new Point(-1, 2, 4) };
                // Each point gets one list of (type, column name, value) triples. The lists line
                // up with the points by index.
                var data = new List<IList<Triple<Type, string, object>>>
                {
                    new List<Triple<Type, string, object>> { new Triple<Type, string, object>(typeof(string), "Name", "first"), new Triple<Type, string, object>(typeof(int), "Count", 7) },
                    new List<Triple<Type, string, object>> { new Triple<Type, string, object>(typeof(string), "Name", "second"), new Triple<Type, string, object>(typeof(int), "Count", -12) },
                };
                Assert.True(ShapeFile.WritePointShape(shp, points, true, data));

                // The previewer returns the attribute columns followed by the coordinates as X, Y
                // and Z1. It gives the rows as strings, here with at most 10 rows and ',' passed
                // as the separator.
                ShapeFile.GetSemanticPreviewer(shp, ',', 10, out List<string> columns, out int count, out List<List<string>> rows);

                Assert.Equal(new[] { "Name", "Count", "X", "Y", "Z1" }, columns);
                Assert.Equal(2, count);
                Assert.Equal(new[] { "first", "7", "10.5", "20.25", "3" }, rows[0]);
                Assert.Equal(new[] { "second", "-12", "-1", "2", "4" }, rows[1]);
            }
        }

        [Fact]
        public void PolygonWithAHoleIsReadBack()
        {
            using (var dir = new TempFolder())
            {
                var factory = new GeometryFactory();
                var shell = factory.CreateLinearRing(new[] { new Coordinate(0, 0), new Coordinate(0, 10), new Coordinate(10, 10), new Coordinate(10, 0), new Coordinate(0, 0) });
                var hole = factory.CreateLinearRing(new[] { new Coordinate(2, 2), new Coordinate(4, 2), new Coordinate(4, 4), new Coordinate(2, 4), new Coordinate(2, 2) });
                var island = factory.CreatePolygon(new[] { new Coordinate(20, 0), new Coordinate(20, 2), new Coordinate(22, 2), new Coordinate(22, 0), new Coordinate(20, 0) });
                // The first geometry is a 10 x 10 square with a 2 x 2 hole, giving an area of 100
                // - 4 = 96. The second puts the same square and a separate 2 x 2 island into one
                // multipolygon, giving 100 + 4 = 104.
                ShapeFile.WriteShape(dir.File("holes"), new List<Geometry> { factory.CreatePolygon(shell, new[] { hole }), factory.CreateMultiPolygon(new[] { factory.CreatePolygon(shell), island }) }, null);

                using (var shape = new ShapeFile(dir.File("holes.shp")))
                {
                    var polygon = (Polygon)shape.GetGeometry(0);
                    Assert.Equal(1, polygon.NumInteriorRings);
                    Assert.Equal(96, polygon.Area);
                    // Two outlines in one record: an island beside the square, not a hole in it.
                    Assert.Equal(104, shape.GetGeometry(1).Area);
                }
            }
        }

        /// <summary>
        /// Writes one point a value under the column "Value" with the header ShapeHelper makes for
        /// them, as the exports do, and reads back the last value.
        /// </summary>
        private static object LastValueWrittenAndReadBack(params object[] values)
        {
            using (var dir = new TempFolder())
            {
                var features = new List<NetTopologySuite.Features.IFeature>();
                foreach (object value in values)
                    features.Add(new NetTopologySuite.Features.Feature(new Point(features.Count, features.Count), new NetTopologySuite.Features.AttributesTable { { "Value", value } }));
                var writer = new NetTopologySuite.IO.ShapefileDataWriter(dir.File("values"));
                // The column header is derived from every feature's value, so its type and width
                // must hold the last value written as well.
                writer.Header = Shared.Formats.Utils.ShapeHelper.GetOptimizedHeader(features);
                writer.Write(features);

                using (var shape = new ShapeFile(dir.File("values.shp")))
                    return shape.GetValue(values.Length - 1, shape.GetColumnIndex("Value"));
            }
        }

        [Fact]
        public void ColumnOfAWholeNumberThenAFractionKeepsTheFraction()
        {
            // A whole number followed by a fraction must still give the column decimals, or 123.25
            // would come back truncated.
            Assert.Equal(123.25, Convert.ToDouble(LastValueWrittenAndReadBack(5, 123.25), System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ColumnOfLongNumbersIsWritten()
        {
            // 3000000000 does not fit in a 32-bit int, so the column must be wide enough for a
            // long.
            Assert.Equal(3000000000L, Convert.ToInt64(LastValueWrittenAndReadBack(3000000000L), System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void SquareOutlinesOfAPointCloudAreWritten()
        {
            using (var dir = new TempFolder())
            {
                // A square length of 10 around the centre (100, 200) should give an outline from
                // 95 to 105 in x and from 195 to 205 in y.
                var meta = new PointCloudMetaData { SquareLength = 10, VariantNames = new string[0] };
                meta.Squares = new[] { new Square { RouteNr = 0, IndexX = 1, IndexY = 1, PositionCenterX = 100, PositionCenterY = 200, PointCount = 1 } };
                meta.Save(dir.File("info.bin"));

                PointCloudMetaData.SavePointShape(dir.File("info.bin"), dir.File("squares"));

                using (var shape = new ShapeFile(dir.File("squares.shp")))
                {
                    Assert.Equal(ShapeFile.ShapeType.Polygon, shape.Type);
                    Assert.Equal(1, shape.RecordCount);
                    Assert.Equal(new Envelope(95, 105, 195, 205), shape.GetGeometry(0).EnvelopeInternal);
                    Assert.Equal(0, Convert.ToInt32(shape.GetValue(0, shape.GetColumnIndex("___NODENAME"))));
                }
            }
        }
    }
}
