using System;

namespace Shared.Core.MatrixMath.GeneralMatrix
{
    /// <summary>
    /// A dense matrix of doubles, kept row by row.
    /// </summary>
    public class GeneralMatrix
    {
        private readonly double[][] _arrData;

        public GeneralMatrix(int iRows, int iCols)
        {
            _arrData = new double[iRows][];
            for (int i = 0; i < iRows; i++)
                _arrData[i] = new double[iCols];
        }

        public GeneralMatrix(double[][] arrData)
        {
            _arrData = arrData;
        }

        /// <summary>The elements, [row][column]; for a 4x4 transform [i][3] is the translation.</summary>
        public double[][] Array
        {
            get { return _arrData; }
        }

        public int RowDimension
        {
            get { return _arrData.Length; }
        }

        public int ColumnDimension
        {
            get { return _arrData.Length == 0 ? 0 : _arrData[0].Length; }
        }

        /// <summary>
        /// The product this * B.
        /// </summary>
        public GeneralMatrix Multiply(GeneralMatrix B)
        {
            if (B.RowDimension != ColumnDimension)
                throw new ArgumentException("Matrix inner dimensions must agree.");
            var result = new GeneralMatrix(RowDimension, B.ColumnDimension);
            for (int i = 0; i < RowDimension; i++)
                for (int j = 0; j < B.ColumnDimension; j++)
                {
                    double s = 0;
                    for (int k = 0; k < ColumnDimension; k++)
                        s += _arrData[i][k] * B._arrData[k][j];
                    result._arrData[i][j] = s;
                }
            return result;
        }

        /// <summary>
        /// 4x4 rotation about the Z axis (yaw) by the angle in radians.
        /// </summary>
        public static GeneralMatrix CreateYaw_Z(double dRad)
        {
            double c = Math.Cos(dRad), s = Math.Sin(dRad);
            return new GeneralMatrix(new[]
            {
                new[] { c, -s, 0.0, 0.0 },
                new[] { s, c, 0.0, 0.0 },
                new[] { 0.0, 0.0, 1.0, 0.0 },
                new[] { 0.0, 0.0, 0.0, 1.0 }
            });
        }

        /// <summary>
        /// 4x4 rotation about the X axis (pitch) by the angle in radians.
        /// </summary>
        public static GeneralMatrix CreatePitch_X(double dRad)
        {
            double c = Math.Cos(dRad), s = Math.Sin(dRad);
            return new GeneralMatrix(new[]
            {
                new[] { 1.0, 0.0, 0.0, 0.0 },
                new[] { 0.0, c, -s, 0.0 },
                new[] { 0.0, s, c, 0.0 },
                new[] { 0.0, 0.0, 0.0, 1.0 }
            });
        }
    }
}
