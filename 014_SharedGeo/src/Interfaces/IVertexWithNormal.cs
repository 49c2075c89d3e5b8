/*
 * A vertex that also carries a normal, itself stored as an IVertex.
 */
namespace Shared.Geo.Interfaces
{
    public interface IVertexWithNormal : IVertex
    {
        IVertex Normal { get; set; }
    }
}
