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
    }
}
