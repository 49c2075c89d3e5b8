/*
 * Builds 3D PDF pages with U3DCityPage and U3DPdf from a small U3D file, then opens the result
 * with iTextSharp's PdfReader to check the PDF objects. The checks cover the embedded model bytes,
 * the camera script, the page-open script of an options chooser field, and the view's camera
 * matrix and centre of orbit. They also cover the page count when adding to an existing PDF, and
 * the refusal of rectangles and buttons that leave the page. Each test gets its own temporary
 * folder holding model.u3d; the constructor creates it, and Dispose, which xUnit calls after each
 * test, deletes it with its contents.
 */
using System;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ThreeDeePdfWriter;
using Xunit;

namespace Program.Tests.ThreeDeePdfWriter
{
    public class U3DPdfTests : IDisposable
    {
        // A tiny stand-in for a U3D file: the writer embeds its bytes as they are.
        private static readonly byte[] U3DBlob = { 0x55, 0x33, 0x44, 0x00, 1, 2, 3, 4, 5, 6, 7, 8 };

        private readonly string _strDir;
        private readonly string _strU3D;

        public U3DPdfTests()
        {
            // The GUID in the folder name keeps tests that run at the same time from sharing a
            // folder.
            _strDir = Path.Combine(Path.GetTempPath(), "u3dpdf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
            _strU3D = Path.Combine(_strDir, "model.u3d");
            File.WriteAllBytes(_strU3D, U3DBlob);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        /// <summary>
        /// Target minus Position is (5, -1, 0), so the camera looks mostly along positive X and
        /// stays at height 48.
        /// </summary>
        private static readonly Vector Position = new Vector(-200, -170, 48);
        private static readonly Vector Target = new Vector(-195, -171, 48);

        /// <summary>
        /// Builds a page with a single view named Start, placed at Position, looking at Target,
        /// with Z as the up vector; several tests share it.
        /// </summary>
        private U3DCityPage CityPage()
        {
            var views = new[] { new View("Start", Position, Target, new Vector(0, 0, 1), BaseColor.White, null) };
            return new U3DCityPage(_strU3D, new Rectangle(20, 20, 200, 200), 0.5, Position, Target, views, 1, 1, BaseColor.Orange);
        }

        /// <summary>The 3D annotation of the page, or null.</summary>
        private static PdfDictionary Find3DAnnotation(PdfReader reader, int iPage)
        {
            // Annots entries may be indirect references, so each is resolved with GetPdfObject
            // before its Subtype is compared with 3D. A page without Annots returns null through
            // the null-conditional operator.
            PdfArray annots = reader.GetPageN(iPage).GetAsArray(PdfName.Annots);
            return annots?.ArrayList.Select(o => (PdfDictionary)PdfReader.GetPdfObject(o))
                .FirstOrDefault(d => new PdfName("3D").Equals(d.Get(PdfName.Subtype)));
        }

        [Fact]
        public void CityPageClosedToAFileCarriesTheU3DModel()
        {
            string strOut = Path.Combine(_strDir, "out.pdf");
            using (var pdf = new U3DPdf())
            {
                pdf.AddU3DPage(CityPage(), 0);
                // Close writes to the given path, and the using block then disposes pdf.
                pdf.Close(strOut);
            }

            var reader = new PdfReader(strOut);
            Assert.Equal(1, reader.NumberOfPages);
            PdfDictionary annot = Find3DAnnotation(reader, 1);
            Assert.NotNull(annot);
            // The 3DD entry of the 3D annotation holds the model stream, whose bytes must equal
            // those of the file exactly.
            var stream = (PrStream)PdfReader.GetPdfObject(annot.Get(new PdfName("3DD")));
            Assert.Equal(U3DBlob, PdfReader.GetStreamBytes(stream));
            reader.Close();
        }

        [Fact]
        public void TextBoxPageSetsTheCameraAtItsPositionLookingAtItsTarget()
        {
            string strDict = Path.Combine(_strDir, "dict.js");
            File.WriteAllText(strDict, "var dict = {};");
            var page = new U3DCityPage(_strU3D, new Rectangle(20, 20, 200, 200), 0.5, Position, Target,
                new Rectangle(210, 20, 280, 200), strDict, 1, 1);
            // Close on a page by itself returns the PDF in memory, which is read here from its
            // byte array.
            var reader = new PdfReader(page.Close().ToArray());

            var u3d = (PdfDictionary)PdfReader.GetPdfObject(Find3DAnnotation(reader, 1).Get(new PdfName("3DD")));
            // The script is in the JS entry of the object that 3DD points to. The asserts expect
            // whole-number coordinates written without decimals and separated only by commas.
            var js = (PrStream)PdfReader.GetPdfObject(u3d.Get(new PdfName("JS")));
            string strScript = System.Text.Encoding.ASCII.GetString(PdfReader.GetStreamBytes(js));
            Assert.Contains("camera.position.set(-200,-170,48)", strScript);
            Assert.Contains("camera.targetPosition.set(-195,-171,48)", strScript);
            reader.Close();
        }

        [Fact]
        public void OptionsChooserRowsGetAValidPageOpenScript()
        {
            string strJson = Path.Combine(_strDir, "variants.json");
            File.WriteAllText(strJson, "{\"A\":[\"x\"]}");
            var page = CityPage();
            page.AddOptionsChooser(strJson, 10, 10);
            var reader = new PdfReader(page.Close().ToArray());

            // Takes the first widget annotation on the page, which is the form field that
            // AddOptionsChooser added.
            PdfDictionary field = reader.GetPageN(1).GetAsArray(PdfName.Annots).ArrayList
                .Select(o => (PdfDictionary)PdfReader.GetPdfObject(o)).First(d => PdfName.Widget.Equals(d.Get(PdfName.Subtype)));
            // AA holds the field's additional actions, and PO is the action run when the page
            // opens. Its JS entry is read as a string, not a stream.
            var po = (PdfDictionary)PdfReader.GetPdfObject(field.GetAsDict(PdfName.Aa).Get(PdfName.Po));
            string strScript = ((PdfString)PdfReader.GetPdfObject(po.Get(PdfName.Js))).ToUnicodeString();
            // One closed if block on the row's field name, itself a plain script name.
            Assert.Matches(@"^if \(d == Model[0-9a-f]+0\) \{\}$", strScript);
            reader.Close();
        }

        [Fact]
        public void PageAddedIntoAnExistingPdfIsCountedButTheMergeStaysBehindItsHiddenFlag()
        {
            string strIn = Path.Combine(_strDir, "in.pdf");
            using (var stream = File.Create(strIn))
            {
                var doc = new Document();
                PdfWriter.GetInstance(doc, stream);
                doc.Open();
                // Two paragraphs separated by NewPage make the input PDF two pages long.
                doc.Add(new Paragraph("one"));
                doc.NewPage();
                doc.Add(new Paragraph("two"));
                doc.Close();
            }

            string strOut = Path.Combine(_strDir, "out.pdf");
            using (var pdf = new U3DPdf(strIn))
            {
                pdf.AddU3DPage(CityPage(), 1);
                // The two pages of in.pdf plus the added 3D page give 3.
                Assert.Equal(3, pdf.NumberOfPages);
                pdf.Close(strOut);
            }

            // Writing into an existing PDF runs only when the hidden flag 40 is set; the stand-in
            // of the obfuscation runtime leaves every hidden flag false (see README).
            Assert.False(File.Exists(strOut));
        }

        [Fact]
        public void ViewWithACentreOfOrbitKeepsItsCameraMatrixUnderItsOwnKey()
        {
            var views = new[] { new View("Start", Position, Target, new Vector(0, 0, 1), BaseColor.White, 5f) };
            var page = new U3DCityPage(_strU3D, new Rectangle(20, 20, 200, 200), 0.5, Position, Target, views, 1, 1, BaseColor.Orange);
            var reader = new PdfReader(page.Close().ToArray());

            PdfDictionary view = Find3DAnnotation(reader, 1).GetAsDict(new PdfName("3DV"));
            // C2W holds a 3 by 4 camera-to-world matrix as 12 numbers, the last three being the
            // camera position, so element 9 is the X of Position, -200.
            Assert.Equal(12, view.GetAsArray(new PdfName("C2W")).Size);
            Assert.Equal(-200f, view.GetAsArray(new PdfName("C2W")).GetAsNumber(9).FloatValue);
            // CO is the centre of orbit, the 5 passed as the last View argument; the views in
            // CityPage pass null there instead.
            Assert.Equal(5f, view.GetAsNumber(new PdfName("CO")).FloatValue);
            reader.Close();
        }

        [Fact]
        public void ModelRectangleBeyondThePageIsRefused()
        {
            // Only the right edge differs from the rectangle accepted in the other tests, 400
            // instead of 200, so that edge alone causes the refusal.
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                new U3DCityPage(_strU3D, new Rectangle(20, 20, 400, 200), 0.5, Position, Target, 1, 1));
        }

        /// <summary>
        /// 280 mm plus the 25.4 mm button column ends at 305.4 mm, which is past the 297 mm page
        /// width.
        /// </summary>
        [Fact]
        public void CityButtonsBeyondThePageAreRefused()
        {
            // The page is 297 mm wide and the button column 72 pt (25.4 mm): 280 mm is too far right.
            Assert.Throws<ArgumentOutOfRangeException>(() => CityPage().AddButtons(280, 10));
        }
    }
}
