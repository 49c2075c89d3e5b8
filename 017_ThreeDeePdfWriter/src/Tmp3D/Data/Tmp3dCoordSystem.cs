// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// The axis layout of tmp3d vertices: as stored (XYZ), or X negated with Y and Z swapped
    /// (nXZY), the layout the writer turns a Y-up model into.
    /// </summary>
    public enum Tmp3dCoordSystem
    {
        XYZ = 0,
        nXZY = 1
    }
}
