/*
 * Builds a page that holds one embedded 3D model. Each constructor passes the page colour to
 * BasePage, checks the rectangles with CheckRectInPage, converts them with ConvertMmToPoint and
 * then hands the model file, camera field of view, position, target and the two factors to
 * MyWriter. Two overloads use AddU3D; the two taking a text box use AddU3DWithTextBox, which also
 * gets Rotation, dictJsPath and a "View" name suffixed with Guid. The overloads that take views
 * pass the list on unchanged. AddButtons adds eleven navigation buttons on the same writer, each
 * field name suffixed with Guid.
 */
using System;
using System.Collections.Generic;

using iTextSharp.text;

namespace ThreeDeePdfWriter
{
    public class U3DCityPage : BasePage
    {
        /// <summary>
        /// Both rectangles are checked before being replaced by their converted copies, so
        /// CheckRectInPage sees the values as the caller passed them. Only the converted rectangles
        /// reach the writer.
        /// </summary>
        public U3DCityPage(string u3DFilePath, Rectangle positionU3D, double fov, Vector position, Vector targetPosition, Rectangle positionTextBox, string dictJsPath, Single fHorizontalFactor, Single fVerticalFactor, BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);
            CheckRectInPage(positionTextBox);

            positionU3D = ConvertMmToPoint(positionU3D);
            positionTextBox = ConvertMmToPoint(positionTextBox);

            MyWriter.AddU3DWithTextBox(Writer, u3DFilePath, "3", positionU3D, positionTextBox, Rotation, fov, position, targetPosition, dictJsPath, "View" + Guid, fHorizontalFactor, fVerticalFactor);
        }

        public U3DCityPage(string u3DFilePath, Rectangle positionU3D, double fov, Vector position, Vector targetPosition, Single fHorizontalFactor, Single fVerticalFactor, BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);

            positionU3D = ConvertMmToPoint(positionU3D);

            MyWriter.AddU3D(Writer, u3DFilePath, "3", positionU3D, fov, position, targetPosition, fHorizontalFactor, fVerticalFactor);
        }

        public U3DCityPage(string u3DFilePath, Rectangle positionU3D, double fov, Vector position, Vector targetPosition, Rectangle positionTextBox, string dictJsPath, IList<View> views, Single fHorizontalFactor, Single fVerticalFactor, BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);
            CheckRectInPage(positionTextBox);

            positionU3D = ConvertMmToPoint(positionU3D);
            positionTextBox = ConvertMmToPoint(positionTextBox);

            MyWriter.AddU3DWithTextBox(Writer, u3DFilePath, "3", positionU3D, positionTextBox, Rotation, fov, position, targetPosition, dictJsPath, "View" + Guid, views, fHorizontalFactor, fVerticalFactor);
        }

        public U3DCityPage(string u3DFilePath, Rectangle positionU3D, double fov, Vector position, Vector targetPosition, IList<View> views, Single fHorizontalFactor, Single fVerticalFactor, BaseColor color = null)
            : base(color)
        {
            CheckRectInPage(positionU3D);

            positionU3D = ConvertMmToPoint(positionU3D);

            MyWriter.AddU3D(Writer, u3DFilePath, "3", positionU3D, fov, position, targetPosition, views, fHorizontalFactor, fVerticalFactor);
        }

        /// <summary>
        /// The largest x offset used below is 48 and the largest y offset is 192. Adding the first
        /// GetRectangle argument, 24, gives exactly 72 and 216, the margins subtracted from the
        /// page edges here, so any accepted position keeps every button inside those bounds.
        /// </summary>
        public void AddButtons(float posX, float posY)
        {
            var right = PageSizeInMm.Right - 72 * PointToMm;
            var top = PageSizeInMm.Top - 216 * PointToMm;

            if (right < posX)
            {
                throw new ArgumentOutOfRangeException("Pos x max out of range. Max Value: " + right);
            }
            if (top < posY)
            {
                throw new ArgumentOutOfRangeException("Pos y max out of range. Max Value: " + top);
            }

            // The checks compare in the caller's units, and dividing by PointToMm then undoes the
            // factor applied to the 72 and 216 margins, so the offsets below are in the same units
            // as those margins.
            posX = posX / PointToMm;
            posY = posY / PointToMm;

            // bigger arrows
            var rect = MyWriter.GetRectangle(24, posX + 24, posY + 168 + 24);
            // The four larger buttons form a cross: up at y offset 168 + 24 = 192, left and right
            // both at 168, down at 144.
            MyWriter.AddButton(Writer, "ButtUp" + Guid, "^", ".", "^", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 48, posY + 144 + 24);
            MyWriter.AddButton(Writer, "ButtRight" + Guid, ">", ".", ">", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 0, posY + 144 + 24);
            MyWriter.AddButton(Writer, "ButtLeft" + Guid, "<", ".", "<", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 24, posY + 120 + 24);
            MyWriter.AddButton(Writer, "ButtDown" + Guid, "v", ".", "v", rect, Rotation);

            // smaller arrows
            rect = MyWriter.GetRectangle(24, posX + 24 + 16, posY + 96 + 16);
            // The smaller group stacks downward from y offset 112 to 0. ZoomIn and ZoomOut sit at
            // 56 and 32, and the "0" button sits at posY itself.
            MyWriter.AddButton(Writer, "ButtUpT" + Guid, "^", ".", "^", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 8 + 0, posY + 96 + 16);
            MyWriter.AddButton(Writer, "ButtRightT" + Guid, ">", ".", ">", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 24, posY + 72 + 8);
            MyWriter.AddButton(Writer, "ButtLeftT" + Guid, "<", ".", "<", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 48, posY + 48 + 8);
            MyWriter.AddButton(Writer, "ButtDownT" + Guid, "v", ".", "v", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 0, posY + 48 + 8);
            MyWriter.AddButton(Writer, "ButtZoomIn" + Guid, "+", ".", "+", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 24, posY + 24 + 8);
            MyWriter.AddButton(Writer, "ButtZoomOut" + Guid, "-", ".", "-", rect, Rotation);
            rect = MyWriter.GetRectangle(24, posX + 24, posY);
            MyWriter.AddButton(Writer, "ChMul" + Guid, "0", ".", "0", rect, Rotation);
        }
    }
}
