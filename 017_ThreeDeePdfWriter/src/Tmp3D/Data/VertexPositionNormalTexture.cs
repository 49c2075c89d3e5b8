using System;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// A vertex with position, normal and texture coordinate; a class, so a vertex held in a
    /// group's list is changed in place.
    /// </summary>
    public class VertexPositionNormalTexture
    {
        public Vector3 Position { get; set; }
        public Vector3 Normal { get; set; }
        public Vector2 Texture { get; set; }

        public VertexPositionNormalTexture(Vector3 vecPosition, Vector3 vecNormal, Vector2 vecTexture)
        {
            Position = vecPosition;
            Normal = vecNormal;
            Texture = vecTexture;
        }
    }
}
