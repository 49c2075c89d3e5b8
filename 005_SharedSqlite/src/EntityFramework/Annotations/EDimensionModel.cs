/*
 * Lists four coordinate layouts: XY alone, or with Z, M, or both.
 */
namespace Shared.Sqlite.EntityFramework.Annotations
{
    public enum EDimensionModel
    {
        XY,
        XYZ,
        XYM,
        XYZM
    }
}
