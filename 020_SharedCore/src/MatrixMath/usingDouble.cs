namespace Shared.Core.MatrixMath.usingDouble
{
    /// <summary>
    /// Size of a matrix expression.
    /// </summary>
    public struct OpSize
    {
        public int rows;
        public int cols;

        public OpSize(int iRows, int iCols)
        {
            rows = iRows;
            cols = iCols;
        }
    }

    /// <summary>
    /// A matrix expression that gives its elements on demand.
    /// </summary>
    public abstract class Expr
    {
        public abstract OpSize Size { get; }

        public abstract double Eval(int row, int col);
    }
}
