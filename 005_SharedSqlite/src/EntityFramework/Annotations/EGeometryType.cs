/*
 * Lists seven geometry kinds: single and multi forms, plus a generic GEOMETRY.
 */
namespace Shared.Sqlite.EntityFramework.Annotations
{
    public enum EGeometryType
    {
        POINT,
        LINESTRING,
        POLYGON,
        MULTIPOINT,
        MULTILINESTRING,
        MULTIPOLYGON,
        GEOMETRY
    }
}
