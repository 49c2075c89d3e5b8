/*
 * Distinguishes two image sources, Raw and Model, numbered zero and one.
 */
namespace AlvoZo.XML.Projects
{
    public enum ImageSourceType
    {
        Raw, Model
    }
}
