// Stand-in for SlimMath's VertexPositionNormalTexture: a vertex with position, normal and texture
// coordinate.
namespace SlimMath
{
    /// <summary>
    /// A vertex with position, normal and texture coordinate.
    /// </summary>
    public struct VertexPositionNormalTexture
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Vector2 Texture;

        /// <summary>
        /// Creates a vertex.
        /// </summary>
        public VertexPositionNormalTexture(Vector3 position, Vector3 normal, Vector2 texture)
        {
            Position = position;
            Normal = normal;
            Texture = texture;
        }

        /// <summary>
        /// Two vertices are equal when position, normal and texture coordinate are.
        /// </summary>
        public static bool operator ==(VertexPositionNormalTexture left, VertexPositionNormalTexture right)
        {
            return left.Position == right.Position && left.Normal == right.Normal && left.Texture == right.Texture;
        }

        public static bool operator !=(VertexPositionNormalTexture left, VertexPositionNormalTexture right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is VertexPositionNormalTexture && this == (VertexPositionNormalTexture)obj;
        }

        public override int GetHashCode()
        {
            return Position.GetHashCode() ^ Normal.GetHashCode() ^ Texture.GetHashCode();
        }
    }
}
