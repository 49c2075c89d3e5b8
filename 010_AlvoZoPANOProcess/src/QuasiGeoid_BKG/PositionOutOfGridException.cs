using System;

namespace QuasiGeoid_BKG
{
    /// <summary>
    /// Thrown by <see cref="BinaryHelper"/> when a position has no grid points around it.
    /// </summary>
    public class PositionOutOfGridException : Exception
    {
        public PositionOutOfGridException() : base("The position lies outside the quasigeoid grid.") { }
    }
}
