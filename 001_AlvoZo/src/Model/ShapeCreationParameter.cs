/*
 * Holds the fill and border colours, name and tag for a new shape, with the fill defaulting to
 * wheat and the border to black.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace AlvoZo.Model
{
    public class ShapeCreationParameter
    {
        public Color FillColor;
        public string Name;
        public object Tag;
        public Color BorderColor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeCreationParameter()
        {
            FillColor = Color.Wheat;
            BorderColor = Color.Black;
        }
    }
}
