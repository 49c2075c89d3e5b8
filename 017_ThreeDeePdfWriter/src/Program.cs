/*
 * Builds a one-page PDF with one U3D city scene: a U3DPdf without an input file gets one
 * U3DCityPage with a single view, and Close writes it out.
 */
using System.Runtime.CompilerServices;
using iTextSharp.text;
using ThreeDeePdfWriter;

namespace ThreeDeePdfWriter
{
    class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            if (Protection.IsSet(32))
            {
                return;
            }

            U3DPdf u3DPdf = new U3DPdf();
            Rectangle rect;

            rect = new Rectangle(20, 20, 200, 200);

            Vector position = new Vector(-200, -170, 48);
            // Target minus position is (5, -1, 0), so with cameraUp along +Z the camera looks
            // level, nearly along +X.
            Vector targetPosition = new Vector(-195, -171, 48);
            Vector cameraUp = new Vector(0, 0, 1);

            var viewList = new View[]
            {
                new View(Protection.GetString(2080), position, targetPosition, cameraUp, BaseColor.White, null)
            };
            U3DCityPage u3DCityPage = new U3DCityPage(Protection.GetString(2094),
                rect, 0.5, position, targetPosition, viewList, 1, 1, BaseColor.Orange);
            // Key 0 places the page before all others.
            u3DPdf.AddU3DPage(u3DCityPage, 0);

            u3DPdf.Close(Protection.GetString(2172));
        }
    }
}
