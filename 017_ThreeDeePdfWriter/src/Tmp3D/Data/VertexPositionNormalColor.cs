/*
 * Vertex with a position, a normal and an RGBA color, used when groups are flattened into one
 * colored mesh. Its public setters let a color be replaced after construction.
 */
using System;

using SlimMath;

// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    public class VertexPositionNormalColor : ICloneable
    {
        public Vector3 Position { get; set; }
        public Vector3 Normal { get; set; }
        public Color4 Color { get; set; }

        public VertexPositionNormalColor(Vector3 vecPosition, Vector3 vecNormal, Color4 col)
        {
            Position = vecPosition;
            Normal = vecNormal;
            Color = col;
        }

        /// <summary>
        /// Rebuilds both vectors and the color from their components, passing the color channels
        /// alpha first.
        /// </summary>
        public object Clone()
        {
            return
                new VertexPositionNormalColor(new Vector3(Position.X, Position.Y, Position.Z),
                    new Vector3(Normal.X, Normal.Y, Normal.Z),
                    new Color4(Color.Alpha, Color.Red, Color.Green, Color.Blue));
        }
    }
}
