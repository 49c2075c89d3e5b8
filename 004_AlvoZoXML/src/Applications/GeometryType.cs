/*
 * Declares four geometry values: Ellipse, Rectangle, Polygon and automatic.
 */
namespace AlvoZo.XML.Applications
{
    public enum GeometryType
    {
        Ellipse, Rectangle, Polygon, automatic
    }
}
