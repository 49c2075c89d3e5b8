/*
 * Reads a binary undulation grid and estimates undulation at any latitude and longitude.
 * LoadBinaryFile opens the file and ReadHeader fills the bounds, spacings and tile counts. This
 * must happen before any query, because GetGridPoint seeks through the same open reader for every
 * grid value. Both query methods collect nearby stored points through GetGridPoints. They then
 * either weight those points by inverse distance or solve a distance-matrix system around their
 * mean. The constructor flags decide whether empty neighbourhoods and size mismatches throw or
 * yield NaN.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace QuasiGeoid_BKG
{
    public class BinaryHelper : IDisposable
    {
        #region Members
        private BinaryReader _reader;
        private int _multiInterpolationStep;
        /// <summary>
        /// Inverse of the pairwise distance matrix of the current neighbour set, rebuilt on each
        /// multi-quadratic query and dropped when the step changes.
        /// </summary>
        private Matrix _invertedCMatrix;
        private readonly bool _bThrowPositionOutOfGridException;
        private readonly bool _bThrowWrongDimensionsOfMatrixException;
        #endregion

        /// <summary>
        /// Six header coordinates of three 4-byte integers each fill 72 bytes, so grid values start
        /// at this offset.
        /// </summary>
        public int HeaderLenght = 72;
        public double MinLatitude { get; set; }
        public double MaxLatitude { get; set; }
        public double MinLongitude { get; set; }
        public double MaxLongitude { get; set; }
        public double LatitudeWidth { get; set; }
        public double LongitudeWidth { get; set; }
        public int NumberTilesLongitude { get; set; }
        public int NumberTilesLatitude { get; set; }
        /// <summary>
        /// Extra rows and columns added on each side of the 2 by 2 cell. A step of 1 gives 4 by 4 =
        /// 16 candidates. A new value discards the stored inverse, because its size depends on the
        /// neighbour count.
        /// </summary>
        public int MultiInterpolationStep
        {
            get
            {
                return _multiInterpolationStep;
            }
            set
            {
                if (value != _multiInterpolationStep)
                    _invertedCMatrix = null;
                _multiInterpolationStep = value;
            }
        }

        #region Constructors
        /// <summary>
        /// Both flags default to true, so out-of-grid positions and matrix size mismatches throw
        /// unless disabled.
        /// </summary>
        public BinaryHelper(bool bThrowPositionOutOfGridException = true,
            bool bThrowWrongDimensionsOfMatrixException = true)
        {
            this.MultiInterpolationStep = 1;
            _bThrowPositionOutOfGridException = bThrowPositionOutOfGridException;
            _bThrowWrongDimensionsOfMatrixException = bThrowWrongDimensionsOfMatrixException;
        }
        #endregion

        #region IDispose

        /// <summary>
        /// Does nothing if no file was loaded.
        /// </summary>
        public void Dispose()
        {
            if (_reader != null)
                _reader.Close();
        }

        #endregion

        #region Public methods
        /// <summary>
        /// The reader stays open after the header so later lookups can seek into it, until Close or
        /// Dispose. FileShare.Read lets others read the file meanwhile.
        /// </summary>
        public void LoadBinaryFile(string path)
        {
            try
            {
                var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                _reader = new BinaryReader(fileStream);
                ReadHeader();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Close()
        {
            if (_reader != null)
                _reader.Close();
        }

        /// <summary>
        /// A width of 0 limits the neighbours to the 2 by 2 cell around the position.
        /// </summary>
        public double GetUndulationByLinerarInterpolation(double latitude, double longitude)
        {
            List<GridPoint> gridPoints = this.GetGridPoints(latitude, longitude, 0);
            GridPoint gridPoint = new GridPoint(latitude, longitude);
            double dUndulation = CalcUndulationByLinearInterpolation(gridPoints, gridPoint);
            return dUndulation;
        }

        public double GetUndulationMultiQuadratisch(double latitude, double longitude)
        {
            List<GridPoint> gridPoints = this.GetGridPoints(latitude, longitude, this.MultiInterpolationStep);
            // With exceptions off, an empty neighbourhood yields NaN instead of building an empty
            // matrix.
            if (gridPoints.Count == 0 && !_bThrowPositionOutOfGridException)
                return Double.NaN;

            // The inverse is built from this query's neighbours, so it always matches their size
            // and layout.
            CreateInvertedCMatrix(gridPoints);
            double dUndulation = CalcUndulationByMultiQuadrInterpolation(gridPoints, new GridPoint(latitude, longitude));
            return dUndulation;
        }

        public List<GridPoint> GetGridPoints(double latitude, double longitude, int gridWidth)
        {
            // Rows and columns are counted down from the maximum corner. For example, MaxLatitude
            // 55, latitude 54.3 and width 0.5 give 1.4, so rows 1 and 2 bracket the position.
            double latitudelongitudeMatrix = (MaxLatitude - latitude)/LatitudeWidth;
            double longitudelongitudeMatrix = (MaxLongitude - longitude)/LongitudeWidth;
            int latitudeIndexBottom = (int) Math.Floor(latitudelongitudeMatrix);
            int latitudeIndexTop = latitudeIndexBottom + 1;
            int longitudeIndexBottom = (int)Math.Floor(longitudelongitudeMatrix);
            int longitudeIndexTop = longitudeIndexBottom + 1;
            bool bThrowException = false;

            List<GridPoint> gridPoints = new List<GridPoint>();
            for (int i = latitudeIndexBottom - gridWidth; i <= latitudeIndexTop + gridWidth; i++)
            {
                for (int j = longitudeIndexBottom - gridWidth; j <= longitudeIndexTop + gridWidth; j++)
                {
                    // Indices outside the stored rows and columns are skipped, because GetGridPoint
                    // would seek outside the grid there.
                    if (i < 0 || j < 0 || i > NumberTilesLatitude || j > NumberTilesLongitude)
                    {
                        if (_bThrowPositionOutOfGridException)
                        {
                            bThrowException = true;
                        }
                        continue;
                    }
                    GridPoint gridPoint = GetGridPoint(i, j);
                    gridPoint.IndexLat = i;
                    gridPoint.IndexLon = j;
                    // A stored 9999.9999 is handled like an out-of-range index. It is skipped and,
                    // with exceptions on, flagged for the fallback.
                    if (Math.Abs(gridPoint.Undulation - 9999.9999) < (float.Epsilon))
                    {
                        if (_bThrowPositionOutOfGridException)
                        {
                            bThrowException = true;
                        }
                        continue;
                    }
                    gridPoints.Add(gridPoint);
                }
            }

            // The wider search runs only when something was flagged and nothing usable was found.
            // It triples the width, so step 1 becomes 3 and gives 8 by 8 = 64 candidates. Skipped
            // points are no longer flagged here.
            gridWidth *= 3;
            if (bThrowException && gridPoints.Count == 0)
            {
                for (int i = latitudeIndexBottom - gridWidth; i <= latitudeIndexTop + gridWidth; i++)
                {
                    for (int j = longitudeIndexBottom - gridWidth; j <= longitudeIndexTop + gridWidth; j++)
                    {
                        if (i < 0 || j < 0 || i > NumberTilesLatitude || j > NumberTilesLongitude)
                        {
                            continue;
                        }
                        GridPoint gridPoint = GetGridPoint(i, j);
                        gridPoint.IndexLat = i;
                        gridPoint.IndexLon = j;
                        if (Math.Abs(gridPoint.Undulation - 9999.9999) >= (float.Epsilon))
                            gridPoints.Add(gridPoint);
                    }
                }
            }
            // With exceptions off, an empty list is returned instead.
            if (gridPoints.Count == 0 && _bThrowPositionOutOfGridException)
                throw new PositionOutOfGridException();
            return gridPoints;
        }

        /// <summary>
        /// One line per point gives its row and column indices, latitude, longitude and undulation.
        /// </summary>
        public List<string> ListToText(List<GridPoint> gridPoints)
        {
            List<string> textList = new List<string>();
            foreach (GridPoint gridPoint in gridPoints)
            {
                textList.Add(gridPoint.IndexLat + " - " + gridPoint.IndexLon + "  " + gridPoint.Latitude + "  " +
                             gridPoint.Longitude + "  " + gridPoint.Undulation);
            }
            return textList;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Entry i,j is the distance between neighbours i and j. The matrix is therefore square in
        /// the neighbour count, symmetric and zero on the diagonal.
        /// </summary>
        private void CreateInvertedCMatrix(List<GridPoint> list)
        {
            Matrix CMatrix = new Matrix(list.Count, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    CMatrix[i, j] = (list[i].GetDistanceToP(list[j]));
                }
            }
            _invertedCMatrix = CMatrix.Invert();
        }
        /// <summary>
        /// Subtracts the mean (trendebene) from each observation and combines the result with the
        /// stored inverse into one weight per point. It then sums each weight times that point's
        /// distance to the position and adds the mean back.
        /// </summary>
        private double CalcUndulationByMultiQuadrInterpolation(List<GridPoint> list, GridPoint pos)
        {
            Matrix ObservationsMatrix = new Matrix(list.Count, 1);
            Matrix MMatrix = new Matrix(1, list.Count);
            double trendebene = this.CalcTrendebene(list);
            for (int i = 0; i < list.Count; i++)
            {
                ObservationsMatrix[i, 0] = list[i].Undulation - trendebene;
                MMatrix[0, i] = list[i].GetDistanceToP(pos);
            }
            if (!_bThrowWrongDimensionsOfMatrixException && (_invertedCMatrix.cols != ObservationsMatrix.rows))
                return Double.NaN;
            Matrix billigerZwischenschritt = Matrix.StupidMultiply(_invertedCMatrix, ObservationsMatrix);
            double dUndulation = 0;
            for (int i = 0; i < list.Count; i++)
            {
                dUndulation += billigerZwischenschritt[i, 0] * MMatrix[0, i];
            }
            return dUndulation + trendebene;
        }

        /// <summary>
        /// Plain arithmetic mean of the neighbour undulations. For example, 40.1 and 40.3 give
        /// 40.2.
        /// </summary>
        private double CalcTrendebene(List<GridPoint> list)
        {
            double trendebene = 0;
            foreach (GridPoint point in list)
            {
                trendebene += point.Undulation;
            }
            return trendebene / list.Count;
        }

        private void TestMatrix(List<GridPoint> list)
        {
        }

        /// <summary>
        /// Inverse-distance weighting. For example, distances 1 and 3 with values 40 and 44 give
        /// (40 + 44/3) / (1 + 1/3) = 41. With no usable points both sums stay zero and the result
        /// is NaN.
        /// </summary>
        private double CalcUndulationByLinearInterpolation(List<GridPoint> list, GridPoint position)
        {
            double dUndulation = 0;
            double dWeightSum = 0;
            foreach (GridPoint p in list)
            {
                if (p.Undulation == 9999.9999)
                    continue;
                double distance = p.GetDistanceToP(position);
                dUndulation += ((1/distance)*p.Undulation);
                dWeightSum += (1/distance);
            }
            dUndulation = dUndulation/dWeightSum;
            return dUndulation;
        }

        private GridPoint GetGridPoint(int latitudeCount, int longitudeCount)
        {
            // Values are stored row by row with NumberTilesLongitude + 1 per row, and within a row
            // from the highest column down. For example, 10 tiles, row 1 and column 3 give 11 + 7
            // = 18 steps, at offset 72 + 72 = 144.
            int linesToWalk = latitudeCount * (NumberTilesLongitude + 1) + (NumberTilesLongitude - longitudeCount);

            // The stored order is zero-based after the header. For example, row 0,
            // column 1 with 10 tiles gives 9 steps, so the value is read at offset 72 + 36.
            _reader.BaseStream.Seek(HeaderLenght + (4 * linesToWalk), SeekOrigin.Begin);
            GridPoint gridPoint = new GridPoint();
            // Each value is a 4-byte integer in ten-thousandths, so 456789 becomes 45.6789.
            gridPoint.Undulation = _reader.ReadInt32() / 10000.0;
            gridPoint.Latitude = MaxLatitude - (latitudeCount * LatitudeWidth);
            // This longitude matches the column of the seek formula above. Because
            // distances use these coordinates, the weights depend on it.
            gridPoint.Longitude = MinLongitude + ((NumberTilesLongitude - longitudeCount) * LongitudeWidth);
            return gridPoint;
        }

        private void ReadHeader()
        {
            MinLatitude = ReadHeaderCoordinate(0);
            MaxLatitude = ReadHeaderCoordinate(12);

            MinLongitude = ReadHeaderCoordinate(24);
            MaxLongitude = ReadHeaderCoordinate(36);

            LatitudeWidth = ReadHeaderCoordinate(48);
            LongitudeWidth = ReadHeaderCoordinate(60);

            // Rounding keeps a quotient such as 15.999999 at 16. Each axis then has count + 1
            // stored values, for example 47 to 55 at 0.5 gives 16 tiles and 17 rows.
            NumberTilesLatitude = (int) Math.Round((MaxLatitude - MinLatitude)/LatitudeWidth, 0);
            NumberTilesLongitude = (int) Math.Round((MaxLongitude - MinLongitude)/LongitudeWidth, 0);
        }

        /// <summary>
        /// A coordinate is three consecutive 4-byte integers: degrees, arc minutes and millionths
        /// of an arc second. For example, 47, 30 and 36000000 give 47 + 0.5 + 36/3600 = 47.51.
        /// </summary>
        private double ReadHeaderCoordinate(int position)
        {
            _reader.BaseStream.Seek(position, SeekOrigin.Begin);
            double intDeg = _reader.ReadInt32();
            double intArcMin = _reader.ReadInt32();
            double intArcSec = _reader.ReadInt32();

            var dMinLatitude = intDeg + (intArcMin/60.0) + ((intArcSec/1000000.0)/3600.0);

            return dMinLatitude;
        }

        #endregion
    }
}
