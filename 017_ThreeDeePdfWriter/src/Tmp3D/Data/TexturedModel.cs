// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// A model of textured groups.
    /// </summary>
    public class TexturedModel : BaseModel<Group, VertexPositionNormalTexture>
    {
    }
}
