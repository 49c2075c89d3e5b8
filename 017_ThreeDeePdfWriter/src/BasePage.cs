/*
 * Builds one landscape A4 PDF page in memory, taking positions and rectangles in millimetres and
 * converting them to PDF points before handing drawing to MyWriter. The constructor opens the
 * document and its writer over a MemoryStream. Each Add method first checks that its input lies
 * inside the page in millimetres, then scales it to points and passes the shared writer on. Close
 * must follow all Add calls to finish the PDF and return the stream. Dispose closes the document,
 * the writer and the stream.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ThreeDeePdfWriter
{
    public class BasePage : IU3DPage, IDisposable
    {
        /// <summary>
        /// A new value is made per page instance. Its text is passed to the choosers and appended
        /// to the measure button name, so each page gets its own field names.
        /// </summary>
        protected Guid Guid;

        protected readonly PdfWriter Writer;

        protected readonly Document Doc;

        protected readonly MemoryStream Ms;

        protected const int Rotation = 90;

        /// <summary>
        /// Millimetres per point (25.4 / 72). Multiplying points gives millimetres and dividing
        /// millimetres gives points: 100 mm / 0.35277778 ≈ 283.46 pt.
        /// </summary>
        protected const float PointToMm = 0.35277778f;

        /// <summary>
        /// Page bounds in points, as used by iText for drawing.
        /// </summary>
        protected Rectangle PageSize;

        /// <summary>
        /// The same bounds in millimetres. The range checks use these, and Pagesize exposes them.
        /// </summary>
        protected Rectangle PageSizeInMm;

        public Rectangle Pagesize => PageSizeInMm;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Rectangle ConvertMmToPoint(Rectangle rect)
        {
            // Works on a copy so the caller's rectangle keeps its millimetre values.
            var rectangle = new Rectangle(rect);
            rectangle.Left /= PointToMm;
            rectangle.Right /= PointToMm;
            rectangle.Top /= PointToMm;
            rectangle.Bottom /= PointToMm;
            return rectangle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Rectangle ConvertPointToMm(Rectangle rect)
        {
            var rectangle = new Rectangle(rect);
            rectangle.Left *= PointToMm;
            rectangle.Right *= PointToMm;
            rectangle.Top *= PointToMm;
            rectangle.Bottom *= PointToMm;
            return rectangle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CheckRectInPage(Rectangle rectInMm)
        {
            // Edges equal to the page bounds pass; only values strictly beyond a page edge throw.
            if (rectInMm.Bottom < PageSizeInMm.Bottom || rectInMm.Left < PageSizeInMm.Left ||
                rectInMm.Top > PageSizeInMm.Top || rectInMm.Right > PageSizeInMm.Right)
            {
                throw new ArgumentOutOfRangeException(@"Rectangle exceeds page size");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CheckCoordsInPage(float pointXInMm, float pointYInMm)
        {
            if (pointYInMm < PageSizeInMm.Bottom || pointXInMm < PageSizeInMm.Left || pointYInMm > PageSizeInMm.Top ||
                pointXInMm > PageSizeInMm.Right)
            {
                throw new ArgumentOutOfRangeException(@"Coordinates exceed page size");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasePage(BaseColor color)
        {
            Ms = new MemoryStream();
            Guid = Guid.NewGuid();
            // Rotating A4 gives landscape, about 842 x 595 pt or 297 x 210 mm.
            PageSize = iTextSharp.text.PageSize.A4.Rotate();
            PageSize.BackgroundColor = color ?? BaseColor.White;
            Doc = new Document(PageSize);
            // Reads the size back from the Document so both unit versions describe the page the
            // writer actually uses.
            PageSize = Doc.PageSize;
            PageSizeInMm = ConvertPointToMm(PageSize);
            // The writer is bound to the document before Open, so drawing calls have a live writer
            // to target.
            Writer = PdfWriter.GetInstance(Doc, Ms);
            Doc.Open();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBox(Rectangle rectangle, int red, int green, int blue)
        {
            // The range check runs on the millimetre input, before conversion to points.
            CheckRectInPage(rectangle);
            rectangle = ConvertMmToPoint(rectangle);
            MyWriter.AddBox(Writer, rectangle, red, green, blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddText(string text, float posX, float posY, int size, Font font)
        {
            CheckCoordsInPage(posX, posY);
            // Converts millimetres to points, so 50 mm becomes about 141.73 pt.
            posX /= PointToMm;
            posY /= PointToMm;
            MyWriter.AddText(Writer, text, posX, posY, size, font);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddWatermark(string text, float posX, float posY, int size)
        {
            CheckCoordsInPage(posX, posY);
            posX /= PointToMm;
            posY /= PointToMm;
            MyWriter.AddWatermark(Writer, text, posX, posY, size);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLogo(string imagePath, Rectangle rectangle)
        {
            CheckRectInPage(rectangle);
            rectangle = ConvertMmToPoint(rectangle);
            MyWriter.AddImage(Writer, imagePath, rectangle, Rotation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLogo(string imagePath, Rectangle rectangle, string strHyperlink)
        {
            CheckRectInPage(rectangle);
            rectangle = ConvertMmToPoint(rectangle);
            MyWriter.AddImageLink(Writer, imagePath, rectangle, Rotation, strHyperlink);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddVariantsChooser(string jsonPath, float posX, float posY)
        {
            CheckCoordsInPage(posX, posY);
            posX /= PointToMm;
            posY /= PointToMm;
            MyWriter.AddVariantsChooser(Writer, jsonPath, posX, posY, Guid.ToString("N"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOptionsChooser(string jsonPath, float posX, float posY)
        {
            CheckCoordsInPage(posX, posY);
            posX /= PointToMm;
            posY /= PointToMm;
            MyWriter.AddOptionsChooser(Writer, jsonPath, posX, posY, Guid.ToString("N"), Rotation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMeasureTool(float posX, float posY)
        {
            CheckCoordsInPage(posX, posY);
            posX /= PointToMm;
            posY /= PointToMm;
            var position = MyWriter.GetRectangle(24, posX, posY);
            // Uses the default Guid format, unlike the choosers, which use the "N" form.
            MyWriter.AddButton(Writer, @"MEASURE" + Guid, @"measure.png", @"measureOver.png", @"MeasureTool", position,
                Rotation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemoryStream Close()
        {
            // Without this, closing the writer would also close Ms, and the returned stream could
            // no longer be read.
            Writer.CloseStream = false;
            // The document is closed before the writer so the page content is written out first.
            Doc.Close();
            Writer.Close();
            return Ms;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // This also closes Ms, so the stream returned by Close must be read before the page is
            // disposed.
            Doc.Close();
            Writer.Close();
            Ms.Close();
        }

    }
}
