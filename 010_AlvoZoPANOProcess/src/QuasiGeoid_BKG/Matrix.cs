/*
 * A dense matrix of doubles with element access, a Gauss-Jordan inverse and a product. Both
 * operations leave their inputs unchanged and return a new matrix. Rows and columns are set only
 * by the constructor and always match the size of the backing array.
 */
using System;

namespace QuasiGeoid_BKG
{
    /// <summary>
    /// A dense matrix of doubles for the multiquadric interpolation of <see cref="BinaryHelper"/>
    /// (written from its calls: size, element access, inverse and product).
    /// </summary>
    public class Matrix
    {
        private readonly double[,] _data;

        public Matrix(int rows, int cols)
        {
            this.rows = rows;
            this.cols = cols;
            _data = new double[rows, cols];
        }

        public int rows { get; private set; }
        public int cols { get; private set; }

        public double this[int row, int col]
        {
            get { return _data[row, col]; }
            set { _data[row, col] = value; }
        }

        /// <summary>
        /// The inverse, by Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        public Matrix Invert()
        {
            if (rows != cols)
                throw new InvalidOperationException("Only a square matrix can be inverted.");
            int n = rows;
            // The elimination works on a copy, and inv starts as the identity. Every row operation
            // applied to a is repeated on inv, so once a has become the identity, inv holds the
            // inverse.
            var a = (double[,])_data.Clone();
            var inv = new Matrix(n, n);
            for (int i = 0; i < n; i++)
                inv[i, i] = 1;

            for (int col = 0; col < n; col++)
            {
                // Partial pivoting picks the row with the largest absolute value in this column.
                // For a column of [0.001, 3] the rows are swapped so that the divisor is 3. If
                // even the largest value is 0, the matrix has no inverse.
                int pivot = col;
                for (int r = col + 1; r < n; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        pivot = r;
                if (a[pivot, col] == 0)
                    throw new InvalidOperationException("The matrix is singular.");
                if (pivot != col)
                {
                    for (int c = 0; c < n; c++)
                    {
                        double t = a[col, c]; a[col, c] = a[pivot, c]; a[pivot, c] = t;
                        t = inv[col, c]; inv[col, c] = inv[pivot, c]; inv[pivot, c] = t;
                    }
                }
                // Dividing the pivot row by d sets a[col, col] to 1.
                double d = a[col, col];
                for (int c = 0; c < n; c++)
                {
                    a[col, c] /= d;
                    inv[col, c] /= d;
                }
                // The column is cleared in rows both above and below the pivot, so no
                // back-substitution is needed afterwards.
                for (int r = 0; r < n; r++)
                {
                    if (r == col || a[r, col] == 0)
                        continue;
                    double f = a[r, col];
                    for (int c = 0; c < n; c++)
                    {
                        a[r, c] -= f * a[col, c];
                        inv[r, c] -= f * inv[col, c];
                    }
                }
            }
            return inv;
        }

        /// <summary>
        /// The plain product <paramref name="a"/> times <paramref name="b"/>.
        /// </summary>
        public static Matrix StupidMultiply(Matrix a, Matrix b)
        {
            if (a.cols != b.rows)
                throw new ArgumentException("The matrices' sizes don't fit for a product.");
            var result = new Matrix(a.rows, b.cols);
            for (int i = 0; i < a.rows; i++)
                for (int j = 0; j < b.cols; j++)
                {
                    // Each entry is row i of a dotted with column j of b. A 2x3 matrix times a 3x4
                    // matrix gives a 2x4 result.
                    double sum = 0;
                    for (int k = 0; k < a.cols; k++)
                        sum += a[i, k] * b[k, j];
                    result[i, j] = sum;
                }
            return result;
        }
    }
}
