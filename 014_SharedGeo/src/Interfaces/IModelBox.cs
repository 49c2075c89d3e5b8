/*
 * A box given by lower-left and upper-right SlimMath Vector3 corners.
 */
using SlimMath;

namespace Shared.Geo.Interfaces
{
    public interface IModelBox
    {
        Vector3 LowerLeft { get; set; }
        Vector3 UpperRight { get; set; }
    }
}
