/*
 * Declares three values, Color, Pixelize and Blur, numbered zero to two.
 */
namespace AlvoZo.XML.Applications
{
    public enum ObfuscationType
    {
        Color, Pixelize, Blur
    }
}
