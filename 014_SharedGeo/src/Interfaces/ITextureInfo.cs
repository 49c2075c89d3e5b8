/*
 * A texture string with its resolution, area, and integer width and height.
 */
namespace Shared.Geo.Interfaces
{
    public interface ITextureInfo
    {
        string Texture { get; set; }
        float TextureResolution { get; set; }
        float Area_qcm { get; set; }
        int TextureHeight { get; set; }
        int TextureWidth { get; set; }
    }
}
