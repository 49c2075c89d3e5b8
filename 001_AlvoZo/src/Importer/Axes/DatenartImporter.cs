/*
 * Reads road-axis records from text lines, turns them into segments with a start point in the
 * source SRID, and writes them to a SQLite/SpatiaLite file in the target SRID. Each segment is
 * also split into short line pieces along its shape, which is a clothoid, circular arc or straight
 * line. A segment's shape comes from its own parameters, but the distance walked comes from the
 * next record's Length. All inserts go through a TransactionWorker queue, and Save waits for that
 * queue to drain before it adds the geometry metadata columns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using GeoAPI.Geometries;
using Microsoft.Data.Sqlite;
using NetTopologySuite.Geometries;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Exceptions;
using Shared.Geo;
using Shared.Sqlite.Common;
using Shared.Sqlite.EntityFramework;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.Utils;
using SlimMath;
using Extension = Shared.Geo.Extension;

namespace AlvoZo.Importer.Axes
{
    public class DatenartImporter
    {
        /// <summary>
        /// Parses every line, clears both tables, and queues one insert per segment. It then queues
        /// the pieces for each consecutive pair of segments. Lines that do not match the pattern
        /// are skipped without an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(IList<string> lstLines, string strOutputFilename, int iSourceSrid, int iTargetSrid, double fPartLength = 10d)
        {
            if (iSourceSrid <= 0 || iTargetSrid <= 0) throw new ShowErrorInDialogException("Source and target SRID must be set!");
            // Group 1 is two word characters (Type) and group 2 is two digits (AxisNumber). Groups
            // 3 to 7 are optional digit runs for station, length, radius, clothoid parameter and
            // direction. Groups 8 and 9 are the two required coordinate digit runs.
            Regex regex = new Regex(@"(\w{2})(\d{2})(?:\s*(\d+)(?:\s*(\d+)(?:\s*(\d+))?)?)?(?:\s*(\d+))?(?:\s*(\d+))?\s+(\d+)\s+(\d+)\s*", RegexOptions.Compiled);
            List<Segment> lstSegments = new List<Segment>();
            foreach (string line in lstLines)
            {
                Match match = regex.Match(line);
                if (match.Success)
                {
                    // The group 9 value goes into x and the group 8 value into y. Point(y, x) then
                    // puts the group 8 value on the point's X axis.
                    double x = Convert.ToDouble(ParseDecimalWithPrecision(match.Groups[9].Value, 3));
                    double y = Convert.ToDouble(ParseDecimalWithPrecision(match.Groups[8].Value, 3));
                    Segment segment = new Segment
                    {
                        Id = lstSegments.Count,
                        Type = match.Groups[1].Value.Trim(),
                        AxisNumber = match.Groups[2].Value.Trim(),
                        Station = ParseDecimalWithPrecision(match.Groups[3].Value, 3),
                        Length = ParseDecimalWithPrecision(match.Groups[4].Value, 3),
                        Radius = ParseDecimalWithPrecision(match.Groups[5].Value, 4),
                        ClothoidParameter = ParseDecimalWithPrecision(match.Groups[6].Value, 3),
                        Direction = ParseDecimalWithPrecision(match.Groups[7].Value, 7),
                        Geometry = new Point(y, x) { SRID = iSourceSrid }
                    };
                    lstSegments.Add(segment);
                }
            }

            string strOutputPath = Path.GetDirectoryName(strOutputFilename);
            CoreTools.CreateDirectory(strOutputPath);
            SqliteConnectionStringBuilder connectionStringBuilder = SqliteContext.CreateConnectionStringBuilder(strOutputFilename, false);
            using (DatenartDb context = new DatenartDb(connectionStringBuilder.ConnectionString, iTargetSrid))
            using (DbConnection conn = context.GetConnection())
            using (TransactionWorker<DatenartDb> trans = new TransactionWorker<DatenartDb>(context, TimeSpan.FromSeconds(10), TransactionCommitStrategy.QueueEmpty))
            {
                // Both tables are emptied first, so running Save again on the same file replaces
                // its content instead of appending to it.
                context.Segments.ClearTable(conn);
                context.SegmentParts.ClearTable(conn);

                CoreTools.Do(lstSegments, s =>
                {
                    trans.Enqueue((c, t) =>
                    {
                        // The copy gets the transformed geometry, so the list element keeps its
                        // source-SRID point. The piece loop below still reads that point for its
                        // geometry math.
                        Segment next = s.ShallowCopy();
                        next.Geometry = next.Geometry.Transform<IPoint>(iTargetSrid);
                        c.Segments.Add(next, t.Connection);
                    });
                });

                long iPart = 0;
                // Pieces are built from each segment and its successor. The last segment has no
                // successor, so it gets no pieces.
                for (int i = 0; i < lstSegments.Count - 1; i++)
                {
                    Segment seg = lstSegments[i];
                    CoreTools.Do(seg.GetParts(lstSegments[i + 1], fPartLength).Where(p => p != null && p.V1 != null).Select(pair =>
                    {
                        SegmentPart part = new SegmentPart
                        {
                            Geometry = pair.V1.Transform<ILineString>(iTargetSrid),
                            Id = iPart++,
                            Segment = seg.Id,
                            Station = seg.Station + pair.V2
                        };
                        return part;
                    }), p =>
                    {
                        trans.Enqueue((c, t) =>
                        {
                            c.SegmentParts.Add(p, t.Connection);
                        });
                    });
                }

                // The metadata columns are added only after every queued insert has finished.
                trans.WaitForAllWorkersFinished();

                SqliteHelper.AddColumn(conn, context.SegmentParts.Name, "geometry.type", "INTEGER", 1);
                SqliteHelper.AddColumn(conn, context.SegmentParts.Name, "geometry.coord_dimension", "INTEGER", "2");
                SqliteHelper.AddColumn(conn, context.SegmentParts.Name, "geometry.srid", "INTEGER", iTargetSrid.ToString(CultureInfo.InvariantCulture));
                SqliteHelper.AddColumn(conn, context.SegmentParts.Name, "geometry.spatial_index_enabled", "INTEGER", "0");
            }
        }

        /// <summary>
        /// Without a "." in the value, a decimal point is inserted iPrecision digits from the end:
        /// "123456" with precision 3 becomes "123.456". The string needs at least iPrecision
        /// characters, or Insert throws. Parsing uses the invariant culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ParseDecimalWithPrecision(string strValue, int iPrecision)
        {
            if (!strValue.Contains(CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator))
            {
                strValue = strValue.Insert(strValue.Length - iPrecision, CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator);
            }
            double fValue = Convert.ToDouble(strValue, CultureInfo.InvariantCulture);
            return fValue;
        }

        /// <summary>
        /// Maps Segment to table "segment" and SegmentPart to table "segment_part", with
        /// iDefaultSrid passed to the SpatiaLite base context.
        /// </summary>
        public class DatenartDb : SpatialiteContext
        {
            [Table("segment")]
            public DbTable<Segment> Segments { get; set; }
            [Table("segment_part")]
            public DbTable<SegmentPart> SegmentParts { get; set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DatenartDb(string strConnection, int iDefaultSrid)
                : base(strConnection, null, iDefaultSrid)
            { }
        }

        /// <summary>
        /// One parsed axis record. Its point is the start of the element, Direction is in gon, and
        /// the sign of Radius gives the turn side in GetCirclePart.
        /// </summary>
        public class Segment
        {
            [PrimaryKey]
            public int Id { get; set; }
            public string Type { get; set; }
            public string AxisNumber { get; set; }
            public double Station { get; set; }
            public double Length { get; set; }
            public double Radius { get; set; }
            public double ClothoidParameter { get; set; }
            public double Direction { get; set; }
            [GeoColumn("geometry", Ordinates.XYZ, true)]
            public IPoint Geometry { get; set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Segment ShallowCopy()
            {
                // MemberwiseClone copies property values, so the Geometry reference is shared
                // until it is reassigned.
                return (Segment)MemberwiseClone();
            }

            /// <summary>
            /// Chooses the shape in this order: clothoid if ClothoidParameter is non-zero, else
            /// circle if Radius is non-zero, else straight line. It then walks nextSegment.Length
            /// in steps of fPartLength, yielding each non-null piece with its end distance.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IEnumerable<Pair<ILineString, double>> GetParts(Segment nextSegment, double fPartLength)
            {
                Func<Segment, double, double, ILineString> function = null;
                if (ClothoidParameter != 0)
                {
                    function = GetClothoidPart;
                }
                else if (Radius != 0)
                {
                    function = GetCirclePart;
                }
                else
                {
                    function = GetLinePart;
                }
                double fLastPos = 0;
                double fMaxLength = nextSegment.Length;
                double iPos = 0;
                // Example with length 25 and step 10: the pieces are 0–10, 10–20 and 20–25,
                // yielded with 10, 20 and 25. A length of 0 gives one zero-length call. A negative
                // length yields nothing.
                while (iPos <= fMaxLength)
                {
                    if (iPos == 0) iPos = Math.Min(fPartLength, fMaxLength);
                    ILineString part = function.Invoke(nextSegment, fLastPos, iPos);
                    if (part != null) yield return new Pair<ILineString, double>(part, iPos);
                    fLastPos = iPos;
                    if (iPos >= fMaxLength)
                    {
                        break;
                    }
                    iPos += fPartLength;
                    if (iPos > fMaxLength) iPos = fMaxLength;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public double GonToRad(double fGon)
            {
                // 400 gon is a full turn, so 100 gon is π/2.
                return (fGon * Math.PI) / 200;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public double GetPosOnClothoid(double fRadius)
            {
                // A²/R is the arc length from the clothoid origin to the point with radius R. With
                // A=100 and R=500 it is 20. A radius with magnitude up to 1 is treated as the
                // origin, and 0 is returned.
                if (Math.Abs(fRadius) <= 1) return 0;
                return Math.Pow(ClothoidParameter, 2) / fRadius;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private ILineString GetClothoidPart(Segment next, double fLastPos, double fPos)
            {
                // First the unplaced clothoid start and its tangent angle are computed, to build a
                // matrix that moves that start onto this segment's point.
                Coordinate start = GetClothoidPos(next, 0, Matrix.Identity, out double fAngle);
                Matrix mat = Matrix.Identity;
                mat *= Matrix.Translation(-(float)start.X, -(float)start.Y, -(float)(start.Z.IsNanOrZero() ? 0 : start.Z));
                // Rotates by the start tangent angle minus the record direction. The 100 gon
                // offset turns the gon direction into the rotation's reference axis. The matrix
                // values are single precision.
                mat *= Matrix.RotationZ((float)(fAngle - GonToRad(Direction - 100)));
                mat *= Matrix.Translation((float)Geometry.X, (float)Geometry.Y, (float)(Geometry.Z.IsNanOrZero() ? 0 : Geometry.Z));

                Coordinate last = GetClothoidPos(next, fLastPos, mat, out fAngle);
                Coordinate pos = GetClothoidPos(next, fPos, mat, out fAngle);

                LineString line = new LineString(new Coordinate[] { last, pos }) { SRID = Geometry.SRID };
                // Empty or invalid lines become null, and GetParts skips them.
                return line == null || line.IsEmpty || line.IsNull() || !line.IsValid ? null : line;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private Coordinate GetClothoidPos(Segment next, double fLength, Matrix m, out double fT)
            {
                int sgn = 1;
                int i = 1;
                double fRadius = GetPosOnClothoid(Radius);
                double fRadius2 = GetPosOnClothoid(next.Radius);
                // If the next radius lies closer to the clothoid origin, the walk goes backwards,
                // so both the distance and the x sign are flipped.
                if (fRadius2 - fRadius < 0)
                {
                    fLength *= -1;
                    sgn = -1;
                }

                fLength = fRadius + fLength;

                // t = L²/(2A²) is the tangent angle in radians at arc length L.
                double t = Math.Pow(fLength, 2) / (2 * Math.Pow(ClothoidParameter, 2));
                fT = t * sgn;
                // The series terms are x = L(1 − t²/10 + t⁴/216 − …) and y = L(t/3 − t³/42 + …).
                // For j=1, CalcTerm gives −t²/(2!·5) and CalcTerm2 gives −t³/(3!·7).
                double CalcTerm(int j) => (j % 2 == 0 ? 1 : -1) * (Math.Pow(t, j * 2) / (CoreTools.Faculty(j * 2) * (1 + 4 * j)));
                double CalcTerm2(int j) => (j % 2 == 0 ? 1 : -1) * (Math.Pow(t, 1 + j * 2) / (CoreTools.Faculty(1 + j * 2) * (3 + 4 * j)));
                double MinTerm(Func<int, double> func)
                {
                    int j = 1;
                    double fSum = 0;
                    while (true)
                    {
                        double fTerm = func(j++);
                        fSum += fTerm;
                        // Summing stops after the first term whose magnitude is below 1e-5. That
                        // term is still added.
                        if (Math.Abs(fTerm) < 0.00001)
                            break;
                    }
                    return fSum;
                }

                // The local y is negated before the matrix places the point.
                return new Coordinate(sgn * fLength * (1 + MinTerm(CalcTerm)), -i * fLength * (t / 3 + MinTerm(CalcTerm2))).TransformCoordinate(m);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private ILineString GetCirclePart(Segment next, double fLastPos, double fPos)
            {
                int sgn = Math.Sign(Radius);
                double fRadius = Math.Abs(Radius);
                double fAngle = GonToRad(Direction);
                Coordinate m = new Coordinate(Geometry.X + (fRadius * Math.Cos(fAngle) * sgn), Geometry.Y - (fRadius * Math.Sin(fAngle) * sgn));
                double fAngle2Diff = next.Direction - Direction;
                double fLength = next.Length;

                // Example: Direction 0, next Direction 50 gon, length 100 and position 50 give an
                // angle of 25 gon.
                fAngle = GonToRad(Direction + ((fLastPos / fLength) * fAngle2Diff));
                Coordinate lastPos = new Coordinate(m.X - (fRadius * Math.Cos(fAngle) * sgn), m.Y + (fRadius * Math.Sin(fAngle) * sgn));

                fAngle = GonToRad(Direction + ((fPos / fLength) * fAngle2Diff));
                Coordinate newPos = new Coordinate(m.X - (fRadius * Math.Cos(fAngle) * sgn), m.Y + (fRadius * Math.Sin(fAngle) * sgn));
                LineString line = (new LineString(new Coordinate[] { lastPos, newPos }) { SRID = Geometry.SRID });
                return line;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private ILineString GetLinePart(Segment next, double fLastPos, double fPos)
            {
                Vector3d v1 = Geometry.ToVector3d();
                Vector3d v2 = next.Geometry.ToVector3d();
                Vector3d dir = v2 - v1;
                dir.Normalize();
                Vector3d lastPos = v1 + dir * fLastPos;
                Vector3d newPos = v1 + dir * fPos;

                LineString line = new LineString(new Coordinate[] { lastPos.ToCoordinate(), newPos.ToCoordinate() }) { SRID = Geometry.SRID };
                return line;
            }
        }

        /// <summary>
        /// One piece of a segment. Segment holds the owning Segment.Id, and Station is the station
        /// at the piece's end.
        /// </summary>
        public class SegmentPart
        {
            [PrimaryKey, AutoIncrement]
            public long Id { get; set; }
            public int Segment { get; set; }
            public double Station { get; set; }
            [GeoColumn("geometry", Ordinates.XYZ, true)]
            public ILineString Geometry { get; set; }
        }
    }
}
