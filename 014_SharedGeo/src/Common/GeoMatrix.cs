/*
 * Holds a 4×4 decimal matrix and offers a matrix product, a text dump and in-place inversion.
 * Multiply builds a new result from its two operands without changing them. Invert overwrites m
 * through the triangular inversion routine and throws if that routine meets a zero diagonal entry.
 * Decimal arithmetic keeps sums exact in base ten, but divisions such as 1/3 are rounded to
 * decimal's precision.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

namespace Shared.Geo.Common
{
    public class GeoMatrix
    {
        /// <summary>
        /// Always 4×4 after construction; every method indexes 0..3 directly, so assigning an array
        /// of another shape breaks Multiply, ToString and Invert.
        /// </summary>
        public decimal[,] m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoMatrix Multiply(GeoMatrix A, GeoMatrix B)
        {
            // Row-by-column product f = A·B written out for all sixteen cells; operand order
            // matters, and with A the identity every cell of f equals the matching cell of B.
            var f = new GeoMatrix();
            f.m[0, 0] = A.m[0, 0]*B.m[0, 0] + A.m[0, 1]*B.m[1, 0] + A.m[0, 2]*B.m[2, 0] + A.m[0, 3]*B.m[3, 0];
            f.m[0, 1] = A.m[0, 0]*B.m[0, 1] + A.m[0, 1]*B.m[1, 1] + A.m[0, 2]*B.m[2, 1] + A.m[0, 3]*B.m[3, 1];
            f.m[0, 2] = A.m[0, 0]*B.m[0, 2] + A.m[0, 1]*B.m[1, 2] + A.m[0, 2]*B.m[2, 2] + A.m[0, 3]*B.m[3, 2];
            f.m[0, 3] = A.m[0, 0]*B.m[0, 3] + A.m[0, 1]*B.m[1, 3] + A.m[0, 2]*B.m[2, 3] + A.m[0, 3]*B.m[3, 3];
            f.m[1, 0] = A.m[1, 0]*B.m[0, 0] + A.m[1, 1]*B.m[1, 0] + A.m[1, 2]*B.m[2, 0] + A.m[1, 3]*B.m[3, 0];
            f.m[1, 1] = A.m[1, 0]*B.m[0, 1] + A.m[1, 1]*B.m[1, 1] + A.m[1, 2]*B.m[2, 1] + A.m[1, 3]*B.m[3, 1];
            f.m[1, 2] = A.m[1, 0]*B.m[0, 2] + A.m[1, 1]*B.m[1, 2] + A.m[1, 2]*B.m[2, 2] + A.m[1, 3]*B.m[3, 2];
            f.m[1, 3] = A.m[1, 0]*B.m[0, 3] + A.m[1, 1]*B.m[1, 3] + A.m[1, 2]*B.m[2, 3] + A.m[1, 3]*B.m[3, 3];
            f.m[2, 0] = A.m[2, 0]*B.m[0, 0] + A.m[2, 1]*B.m[1, 0] + A.m[2, 2]*B.m[2, 0] + A.m[2, 3]*B.m[3, 0];
            f.m[2, 1] = A.m[2, 0]*B.m[0, 1] + A.m[2, 1]*B.m[1, 1] + A.m[2, 2]*B.m[2, 1] + A.m[2, 3]*B.m[3, 1];
            f.m[2, 2] = A.m[2, 0]*B.m[0, 2] + A.m[2, 1]*B.m[1, 2] + A.m[2, 2]*B.m[2, 2] + A.m[2, 3]*B.m[3, 2];
            f.m[2, 3] = A.m[2, 0]*B.m[0, 3] + A.m[2, 1]*B.m[1, 3] + A.m[2, 2]*B.m[2, 3] + A.m[2, 3]*B.m[3, 3];
            f.m[3, 0] = A.m[3, 0]*B.m[0, 0] + A.m[3, 1]*B.m[1, 0] + A.m[3, 2]*B.m[2, 0] + A.m[3, 3]*B.m[3, 0];
            f.m[3, 1] = A.m[3, 0]*B.m[0, 1] + A.m[3, 1]*B.m[1, 1] + A.m[3, 2]*B.m[2, 1] + A.m[3, 3]*B.m[3, 1];
            f.m[3, 2] = A.m[3, 0]*B.m[0, 2] + A.m[3, 1]*B.m[1, 2] + A.m[3, 2]*B.m[2, 2] + A.m[3, 3]*B.m[3, 2];
            f.m[3, 3] = A.m[3, 0]*B.m[0, 3] + A.m[3, 1]*B.m[1, 3] + A.m[3, 2]*B.m[2, 3] + A.m[3, 3]*B.m[3, 3];
            return f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private GeoMatrix()
        {
            // Cells start at decimal zero; the constructor is private, so outside code obtains
            // instances only from Multiply.
            m = new decimal[4,4];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // No spaces and invariant formatting, e.g. the identity prints
            // |1,0,0,0|,|0,1,0,0|,|0,0,1,0|,|0,0,0,1|; commas separate both cells and rows, so
            // splitting on commas alone does not recover the rows.
            var sb = new StringBuilder();
            for (var i = 0; i < 4; i++)
            {
                sb.Append(@"|");
                for (var j = 0; j < 4; j++)
                {
                    sb.Append(m[i, j].ToString(CultureInfo.InvariantCulture));
                    if (j != 3)
                    {
                        sb.Append(@",");
                    }
                }
                sb.Append(@"|");
                if (i != 3)
                {
                    sb.Append(@",");
                }
            }
            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invert()
        {
            // With isupper and isunittriangular both false, only the lower triangle and diagonal
            // are inverted; entries above the diagonal are neither read nor changed. If a diagonal
            // entry is zero, the routine stops early, so columns already processed stay
            // overwritten when the exception is thrown.
            if (!rmatrixtrinverse(ref m, 4, false, false))
            {
                throw new Exception(@"Unable to invert matrix");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool rmatrixtrinverse(ref decimal[,] a, int n, bool isupper, bool isunittriangular)
        {
            var result = false;
            var j = 0;
            var k = 0;
            decimal v;
            v = default(decimal);
            decimal ajj;
            ajj = default(decimal);
            var t = new decimal[0];
            var s = 0;
            result = true;
            // Scratch copy of the off-diagonal part of column k, needed because that column is
            // overwritten while its old values are still being read.
            t = new decimal[n - 1 + 1];
            var nounit = !isunittriangular;
            if (isupper)
            {
                for (k = 0; k <= n - 1; k++)
                {
                    if (nounit)
                    {
                        if (a[k, k] == 0)
                        {
                            result = false;
                            return result;
                        }
                        // The diagonal of the inverse is the reciprocal; ajj = -1/a[k,k] later
                        // scales the rest of the column.
                        a[k, k] = 1/a[k, k];
                        ajj = -a[k, k];
                    }
                    else
                    {
                        ajj = -1;
                    }
                    if (k > 0)
                    {
                        for (s = 0; s <= k - 1; s++)
                        {
                            t[s] = a[s, k];
                        }
                        for (j = 0; j <= k - 1; j++)
                        {
                            if (j < k - 1)
                            {
                                v = 0;
                                for (s = j + 1; s <= k - 1; s++)
                                {
                                    v += a[j, s]*t[s];
                                }
                            }
                            else
                            {
                                v = 0;
                            }
                            if (nounit)
                            {
                                // a[j,k] becomes row j of the already inverted upper-left block
                                // times the old column: v covers s above j, and the diagonal term
                                // is added here.
                                a[j, k] = v + a[j, j]*t[j];
                            }
                            else
                            {
                                a[j, k] = v + t[j];
                            }
                        }
                        for (s = 0; s <= k - 1; s++)
                        {
                            a[s, k] = ajj*a[s, k];
                        }
                    }
                }
            }
            else
            {
                for (k = n - 1; k >= 0; k--)
                {
                    if (nounit)
                    {
                        if (a[k, k] == 0)
                        {
                            result = false;
                            return result;
                        }
                        // Example with [[2,0],[4,8]]: k=1 sets a[1,1]=0.125; k=0 sets a[0,0]=0.5
                        // and ajj=-0.5, then a[1,0]=0.125·4=0.5, scaled to -0.25, giving the
                        // inverse [[0.5,0],[-0.25,0.125]].
                        a[k, k] = 1/a[k, k];
                        ajj = -a[k, k];
                    }
                    else
                    {
                        ajj = -1;
                    }
                    if (k < n - 1)
                    {
                        for (s = k + 1; s <= n - 1; s++)
                        {
                            t[s] = a[s, k];
                        }
                        for (j = k + 1; j <= n - 1; j++)
                        {
                            // For j = k+1 the inner sum would be empty, so only the diagonal term
                            // of the inverted block contributes.
                            if (j > k + 1)
                            {
                                v = 0;
                                for (s = k + 1; s <= j - 1; s++)
                                {
                                    v = v + a[j, s]*t[s];
                                }
                            }
                            else
                            {
                                v = 0;
                            }
                            if (nounit)
                            {
                                a[j, k] = v + a[j, j]*t[j];
                            }
                            else
                            {
                                a[j, k] = v + t[j];
                            }
                        }
                        for (s = k + 1; s <= n - 1; s++)
                        {
                            // Scaling by ajj runs only after every a[j,k] has been built from
                            // unscaled products.
                            a[s, k] = ajj*a[s, k];
                        }
                    }
                }
            }
            return result;
        }
    }
}
