// ReSharper disable once CheckNamespace
namespace ThreeDeePdfWriter.Tmp3D.Data
{
    /// <summary>
    /// The colour of a material with its lighting flag; equal values compare equal, so it serves
    /// as a key for materials that look alike.
    /// </summary>
    public struct RGBAL
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;
        public bool L;

        public RGBAL(byte r, byte g, byte b, byte a, bool l)
        {
            R = r;
            G = g;
            B = b;
            A = a;
            L = l;
        }
    }
}
