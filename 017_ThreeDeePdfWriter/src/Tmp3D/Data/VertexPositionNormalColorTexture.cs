// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// A textured vertex that also carries a colour of four bytes.
    /// </summary>
    public class VertexPositionNormalColorTexture : VertexPositionNormalTexture
    {
        public RGBA Color { get; set; }

        public VertexPositionNormalColorTexture(Vector3 vecPosition, Vector3 vecNormal, Vector2 vecTexture, RGBA color)
            : base(vecPosition, vecNormal, vecTexture)
        {
            Color = color;
        }
    }
}
