/*
 * Covers geometry columns through SpatialiteContext. Each test first prepares the fresh file with
 * SqliteHelper.InitializeSpatialiteDb inside a committed transaction, and only then opens
 * PlacesDb, whose Place entity maps a point to the geometry column "geom". The tests check that a
 * 3D point comes back exact with its Z and SRID, and that a bounding-box query finds a point
 * inside a square. A third test checks that SqliteHelper.DropColumn can remove the leading column
 * of a plain table.
 */
using NetTopologySuite.Geometries;
using Shared.Sqlite.EntityFramework;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.Utils;
using Xunit;

namespace Program.Tests.SharedSqlite
{
    /// <summary>SpatiaLite tables of 005: a geometry column made with AddGeometryColumn, written and read through DbTable&lt;T&gt;.</summary>
    public class SpatialiteTests
    {
        public class Place
        {
            [PrimaryKey]
            public int Id { get; set; }
            /// <summary>
            /// XYZ ordinates keep the third coordinate, so the 420.0 height survives the round
            /// trip.
            /// </summary>
            [GeoColumn("geom", Ordinates.XYZ, true)]
            public Point Geometry { get; set; }
        }

        public class PlacesDb : SpatialiteContext
        {
            /// <summary>
            /// The same SRID, 4326, is set on every geometry the tests write or query.
            /// </summary>
            public PlacesDb(string strConnection) : base(strConnection, null, 4326) { }

            [Table("places")]
            public DbTable<Place> Places { get; set; }
        }

        [Fact]
        public void GeometryWrittenIsReadBackTheSame()
        {
            using (var file = new SqliteTestDb())
            {
                using (var conn = SqliteHelper.GetSqliteConnection(file.ConnectionString, true))
                using (var trans = conn.BeginTransaction())
                {
                    // Runs and commits before the context is created, so PlacesDb opens a database
                    // already prepared for geometry columns.
                    SqliteHelper.InitializeSpatialiteDb(conn);
                    trans.Commit();
                }

                var point = new Point(7.25, 47.5, 420.0) { SRID = 4326 };
                using (var db = new PlacesDb(file.ConnectionString))
                {
                    db.Places.Add(new Place { Id = 1, Geometry = point });

                    Place place = db.Places.Get(new Place { Id = 1 });

                    // EqualsExact compares coordinates with no tolerance, and Z and SRID are
                    // asserted separately below.
                    Assert.True(point.EqualsExact(place.Geometry));
                    Assert.Equal(420.0, place.Geometry.Z);
                    Assert.Equal(4326, place.Geometry.SRID);
                }
            }
        }

        [Fact]
        public void PlaceInsideAnAreaIsFoundByTheBoundingBoxes()
        {
            using (var file = new SqliteTestDb())
            {
                using (var conn = SqliteHelper.GetSqliteConnection(file.ConnectionString, true))
                using (var trans = conn.BeginTransaction())
                {
                    SqliteHelper.InitializeSpatialiteDb(conn);
                    trans.Commit();
                }

                using (var db = new PlacesDb(file.ConnectionString))
                {
                    db.Places.Add(new Place { Id = 1, Geometry = new Point(7.25, 47.5, 420.0) { SRID = 4326 } });

                    // A closed ring, with its first coordinate repeated last, around the square
                    // 7..8 by 47..48. The point at 7.25, 47.5 lies inside it, so its bounding box
                    // intersects the area's.
                    var area = new Polygon(new LinearRing(new[] { new Coordinate(7, 47), new Coordinate(8, 47), new Coordinate(8, 48), new Coordinate(7, 48), new Coordinate(7, 47) })) { SRID = 4326 };
                    var query = db.Places.Select();
                    query.MBRIntersects(p => p.Geometry, area);

                    Assert.Equal(1, Assert.Single(query.ExecuteQuery()).Id);
                }
            }
        }

        [Fact]
        public void FirstColumnOfATableIsDropped()
        {
            using (var file = new SqliteTestDb())
            using (var conn = SqliteHelper.GetSqliteConnection(file.ConnectionString, true))
            using (var cmd = conn.CreateCommand())
            {
                using (var trans = conn.BeginTransaction())
                {
                    SqliteHelper.InitializeSpatialiteDb(conn);
                    trans.Commit();
                }
                cmd.CommandText = "CREATE TABLE \"trees\" (\"height\" INTEGER, \"name\" TEXT); INSERT INTO trees VALUES (12, 'Linde')";
                cmd.ExecuteNonQuery();

                // The dropped column is the first of two, so the remaining "name" column moves to
                // index 0, which the reader checks below.
                SqliteHelper.DropColumn(conn, "trees", "height");

                cmd.CommandText = "SELECT * FROM trees";
                using (var reader = cmd.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(1, reader.FieldCount);
                    Assert.Equal("Linde", reader.GetString(0));
                }
            }
        }
    }
}
