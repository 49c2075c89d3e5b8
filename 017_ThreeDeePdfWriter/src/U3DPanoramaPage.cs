using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ThreeDeePdfWriter
{
    /// <summary>
    /// Class for adding U3D panorama page to PDF
    /// </summary>
    public class U3DPanoramaPage : BasePage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="u3DFilePath">Path to U3D file</param>
        /// <param name="positionU3D">Position and size of U3D in mm</param>
        /// <param name="fov">Вne of view</param>
        /// <param name="position">Position</param>
        /// <param name="targetPosition">Target position</param>
        /// <param name="positionTextBox">Popup (info) position and size in mm</param>
        /// <param name="dictJsPath">Path to Js dictionary file</param>
        /// <param name="color">Color of U3D page background (PDF page background)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public U3DPanoramaPage(string u3DFilePath, Rectangle positionU3D,
            double fov, Vector position,
            Vector targetPosition, Rectangle positionTextBox, string dictJsPath,
            BaseColor color = null)
            : base(color)
        {
            // Bounds are checked in millimetres, before conversion to points.
            CheckRectInPage(positionU3D);
            CheckRectInPage(positionTextBox);

            positionU3D = ConvertMmToPoint(positionU3D);
            positionTextBox = ConvertMmToPoint(positionTextBox);
            MyWriter.AddU3DWithTextBox(Writer, u3DFilePath, Protection.GetString(2504),
                    positionU3D, positionTextBox, Rotation, fov, position, targetPosition,
                    dictJsPath, Protection.GetString(344) + Guid, 1, 1);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="u3DFilePath">Path to U3D file</param>
        /// <param name="positionU3D">Position and size of U3D in mm</param>
        /// <param name="fov">Вne of view</param>
        /// <param name="position">Position</param>
        /// <param name="targetPosition">Target position</param>
        /// <param name="color">Color of U3D page background (PDF page background)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public U3DPanoramaPage(string u3DFilePath, Rectangle positionU3D, double fov,
            Vector position, Vector targetPosition,
            BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);
            positionU3D = ConvertMmToPoint(positionU3D);
            MyWriter.AddU3D(Writer, u3DFilePath, Protection.GetString(2504),
                positionU3D, fov, position, targetPosition, 1, 1);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="u3DFilePath">Path to U3D file</param>
        /// <param name="positionU3D">Position and size of U3D in mm</param>
        /// <param name="fov">Вne of view</param>
        /// <param name="position">Position</param>
        /// <param name="targetPosition">Target position</param>
        /// <param name="positionTextBox">Popup (info) position and size in mm</param>
        /// <param name="dictJsPath">Path to Js dictionary file</param>
        /// <param name="views">Predefined views</param>
        /// <param name="color">Color of U3D page background (PDF page background)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public U3DPanoramaPage(string u3DFilePath, Rectangle positionU3D, double fov,
            Vector position, Vector targetPosition,
            Rectangle positionTextBox, string dictJsPath, IList<View> views, BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);
            CheckRectInPage(positionTextBox);

            positionU3D = ConvertMmToPoint(positionU3D);
            positionTextBox = ConvertMmToPoint(positionTextBox);
            MyWriter.AddU3DWithTextBox(Writer, u3DFilePath, Protection.GetString(2504),
                positionU3D, positionTextBox, Rotation, fov, position,
                targetPosition, dictJsPath, Protection.GetString(344) + Guid, views, 1, 1);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="u3DFilePath">Path to U3D file</param>
        /// <param name="positionU3D">Position and size of U3D in mm</param>
        /// <param name="fov">Вne of view</param>
        /// <param name="position">Position</param>
        /// <param name="targetPosition">Target position</param>
        /// <param name="views">Predefined views</param>
        /// <param name="color">Color of U3D page background (PDF page background)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public U3DPanoramaPage(string u3DFilePath, Rectangle positionU3D, double fov,
            Vector position, Vector targetPosition,
            IList<View> views, BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);
            positionU3D = ConvertMmToPoint(positionU3D);

            MyWriter.AddU3D(Writer, u3DFilePath, Protection.GetString(2504),
                positionU3D, fov, position, targetPosition, views, 1, 1);
        }

        /// <summary>
        /// Add button with predefined view
        /// </summary>
        /// <param name="posX">First X position of screen (0) in mm</param>
        /// <param name="posY">First Y position of screen (0) in mm</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddButtons(float posX, float posY)
        {
            if (!Protection.IsSet(44))
            {
                return;
            }
            // 47.97778 mm is 136 pt, the height of the button block (24 * 4 + 8 * 2 + 24). 25.4 mm
            // is 72 pt, three 24 pt button widths. So the whole block stays on the page.
            float TOP = PageSizeInMm.Top - 47.97778f;
            float RIGHT = PageSizeInMm.Right - 25.4f;


            if (RIGHT < posX)
            {
                throw new ArgumentOutOfRangeException(Protection.GetString(2538) + RIGHT);
            }
            if (TOP < posY)
            {
                throw new ArgumentOutOfRangeException(Protection.GetString(2574) + TOP);
            }

            // From here on, positions are in points, as the button rectangles below expect.
            posX /= PointToMm;
            posY /= PointToMm;

            Rectangle rectangle;

            // Buttons are 24 pt squares laid out as a cross. This top one sits in the middle
            // column (+24) at row offset 24 * 4 + 8 * 2 = 112 pt. The "/ 1" has no effect.
            rectangle = MyWriter.GetRectangle(24, posX + (24 / 1), posY + (24 * 4 + 8 * 2) / 1);
            MyWriter.AddButton(Writer, Protection.GetString(2610) + Guid.ToString(),
                Protection.GetString(2624), Protection.GetString(2660),
                Protection.GetString(2682), rectangle, Rotation);

            // Right button of the row below the top one: column +48, height 88 pt.
            rectangle = MyWriter.GetRectangle(24, posX + (24 * 2), posY + (24 * 3 + 8 * 2) / 1);
            MyWriter.AddButton(Writer, Protection.GetString(2826) + Guid.ToString(),
                Protection.GetString(2846), Protection.GetString(2888),
                Protection.GetString(2916), rectangle, Rotation);

            // Left button of the same 88 pt row, at the starting column.
            rectangle = MyWriter.GetRectangle(24, posX, posY + (24 * 3 + 8 * 2) / 1);
            MyWriter.AddButton(Writer, Protection.GetString(3060) + Guid.ToString(),
                Protection.GetString(3078), Protection.GetString(3118),
                Protection.GetString(3144), rectangle, Rotation);

            // Centre button of the cross: column +24, height 64 pt.
            rectangle = MyWriter.GetRectangle(24, posX + (24 * 1), posY + (24 * 2 + 8 * 2) / 1);
            MyWriter.AddButton(Writer, Protection.GetString(3286) + Guid.ToString(),
                Protection.GetString(3304), Protection.GetString(3344),
                Protection.GetString(3370), rectangle, Rotation);

            // Lower pair at height 32 pt. This one is shifted right by 24 + 16 = 40 pt.
            rectangle = MyWriter.GetRectangle(24, posX + (24 * 1 + 8 * 2), posY + (24 * 1 + 8 * 1));
            MyWriter.AddButton(Writer, Protection.GetString(3516) + Guid.ToString(),
                Protection.GetString(3538), Protection.GetString(3582),
                Protection.GetString(3600), rectangle, Rotation);

            // Partner of the previous button, shifted right by only 8 pt, so the two sit side by
            // side.
            rectangle = MyWriter.GetRectangle(24, posX + (8 * 1), posY + (24 * 1 + 8 * 1));
            MyWriter.AddButton(Writer, Protection.GetString(3736) + Guid.ToString(),
                Protection.GetString(3760), Protection.GetString(3806),
                Protection.GetString(3826), rectangle, Rotation);

            // Bottom button, in the middle column at the base height posY.
            rectangle = MyWriter.GetRectangle(24, posX + (24 / 1), posY);
            MyWriter.AddButton(Writer, Protection.GetString(3960) + Guid.ToString(),
                Protection.GetString(3978), Protection.GetString(3998),
                Protection.GetString(4010), rectangle, Rotation);
        }
    }
}
