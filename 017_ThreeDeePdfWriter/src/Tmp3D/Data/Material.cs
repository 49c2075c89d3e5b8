// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// A colour (bytes, alpha 0 to 255), an optional texture path, the ambient and diffuse
    /// factors and the lighting flag of a face.
    /// </summary>
    public class Material
    {
        public byte Red { get; private set; }
        public byte Green { get; private set; }
        public byte Blue { get; private set; }
        public byte Alpha { get; private set; }
        public string Texture { get; private set; }
        public byte Ambient { get; private set; }
        public byte Diffuse { get; private set; }
        public bool Lighted { get; private set; }

        /// <summary>
        /// True when a texture path is set.
        /// </summary>
        public bool HasTexture => !string.IsNullOrEmpty(Texture);

        /// <summary>
        /// Colour and lighting flag as one value.
        /// </summary>
        public RGBAL RGBAL => new RGBAL(Red, Green, Blue, Alpha, Lighted);

        public Material(byte red, byte green, byte blue, byte alpha, string strTexture, byte ambient, byte diffuse, bool bLighted)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
            Texture = strTexture;
            Ambient = ambient;
            Diffuse = diffuse;
            Lighted = bLighted;
        }

        /// <summary>
        /// Points the material at another texture file.
        /// </summary>
        public void ChangeTexture(string strTexture)
        {
            Texture = strTexture;
        }

        /// <summary>
        /// True when the other material has the same texture, factors, flag and, unless
        /// bIgnoreColor, the same colour.
        /// </summary>
        internal bool IsLike(Material other, bool bIgnoreColor)
        {
            return Texture == other.Texture && Ambient == other.Ambient && Diffuse == other.Diffuse &&
                   Lighted == other.Lighted &&
                   (bIgnoreColor || (Red == other.Red && Green == other.Green && Blue == other.Blue && Alpha == other.Alpha));
        }
    }
}
