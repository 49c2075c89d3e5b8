/*
 * Writes two side-by-side rectangles, each with three attribute columns, through
 * ShapeFile1.WritePolygonShape. It reads the file back with the NetTopologySuite Esri reader and
 * compares the geometry, the area and the attribute values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlvoZo.Shared.Classes;
using NetTopologySuite.Geometries;
using Shared.Core.Common;
using Xunit;
using EsriShapefile = NetTopologySuite.IO.Esri.Shapefile;

namespace Program.Tests.AlvoZoShared
{
    public class ShapeFile1Tests
    {
        [Fact]
        public void APolygonShapefileWithItsAttributesReadsBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "tile_index.shp");
            // The test expects each rectangle to have an area of 50, 10 by 5, and the second to
            // lie beside the first from x 10 to 20.
            var polygons = new List<Polygon>
            {
                (Polygon)PANOTools.Geometry.GetPolygon(0, 0, 10, 5),
                (Polygon)PANOTools.Geometry.GetPolygon(10, 0, 20, 5),
            };
            // Each row is a list of (type, column name, value) triples, one triple per attribute
            // column. The row index i gives names tile_0.jpg and tile_1.jpg, and row values 0 and
            // 12.
            var rows = polygons.Select((p, i) => (IList<Triple<Type, string, object>>)new List<Triple<Type, string, object>>
            {
                new Triple<Type, string, object>(typeof(string), "tile_filename", "tile_" + i + ".jpg"),
                new Triple<Type, string, object>(typeof(int), "row", i * 12),
                new Triple<Type, string, object>(typeof(double), "area", p.Area),
            }).ToList();

            // The false argument is passed as it stands; the call must report success before the
            // files are read.
            Assert.True(ShapeFile1.WritePolygonShape(file, polygons, false, rows));

            var features = EsriShapefile.ReadAllFeatures(file);
            Assert.Equal(2, features.Length);
            // Comparing envelopes checks the second feature's position and extent, independent of
            // how the ring's points are ordered.
            Assert.Equal(polygons[1].EnvelopeInternal, features[1].Geometry.EnvelopeInternal);
            Assert.Equal(50.0, features[1].Geometry.Area, 6);
            // field names are cut to the ten characters dBase allows
            Assert.Equal("tile_1.jpg", features[1].Attributes["tile_filen"]);
            // Numeric attributes come back as whatever type the reader chose, so they are
            // converted before comparing.
            Assert.Equal(12, Convert.ToInt32(features[1].Attributes["row"]));
            Assert.Equal(50.0, Convert.ToDouble(features[0].Attributes["area"]), 6);
            Directory.Delete(dir, true);
        }
    }
}
