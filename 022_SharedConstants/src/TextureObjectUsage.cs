using System;

namespace Shared.Constants
{
    /// <summary>
    /// What a texture is used on (flags); kept in a TextureScaleHint to choose its aim resolution.
    /// </summary>
    [Flags]
    public enum TextureObjectUsage
    {
        None = 0,
        Vegetation = 1,
        CityFurniture = 2,
        ForceHighQuality = 4
    }
}
