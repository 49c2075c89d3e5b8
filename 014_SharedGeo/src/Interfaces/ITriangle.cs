/*
 * A triangle with three IVertex corners, a centre point, a positional indexer, and three normals
 * whose presence HasNormals reports.
 */
namespace Shared.Geo.Interfaces
{
    public interface ITriangle
    {
        IVertex GetCenter();

        IVertex v1 { get; set; }
        IVertex v2 { get; set; }
        IVertex v3 { get; set; }

        IVertex this[int i] { get; }

        bool HasNormals();

        IVertex n1 { get; }
        IVertex n2 { get; }
        IVertex n3 { get; }
    }
}
