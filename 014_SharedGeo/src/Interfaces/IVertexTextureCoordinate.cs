/*
 * A texture coordinate made of two floats, t1 and t2.
 */
namespace Shared.Geo.Interfaces
{
    public interface IVertexTextureCoordinate
    {
        float t1 { get; set; }

        float t2 { get; set; }
    }
}
