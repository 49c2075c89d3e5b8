/*
 * Builds interactive 3D PDF content through iTextSharp on a caller-supplied PdfWriter. It embeds a
 * U3D model as a 3D annotation with an initial view and an on-init script, and can add a read-only
 * text box beside it. It builds radio-button and check-box choosers from a JSON file, with
 * mouse-down JavaScript that sets script variables for each entry. Plain page drawing is done on
 * the writer's DirectContent: text, a rotated watermark, filled boxes, images, image links and
 * script buttons. Every method is static and keeps no state between calls, so each call draws on
 * or annotates whatever page the writer is on at that moment.
 */
namespace ThreeDeePdfWriter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal static class MyWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static Variant[] ParseVariants(string jsonPath)
        {
            // Each top-level JSON property becomes one Variant named after the property, and every
            // child of the property's value is added as a string. For example, {"A":["x","y"]}
            // gives variant A with entries x and y.
            List<Variant> variants = null;

            variants = new List<Variant>();
            JObject json = JObject.Parse(File.ReadAllText(jsonPath));
            JProperty firstprop = json.First as JProperty;
            // Runs once per top-level property, moving firstprop to the next sibling at the end of
            // each pass.
            for (int i = 0; i < json.Count; ++i)
            {
                if (firstprop == null)
                {
                    continue;
                }

                Variant variant = new Variant();
                variant.Name = firstprop.Name;
                // firstprop.First is the property's value and its First is the value's first
                // child. If that value has no children, token is null and the do loop throws on
                // its first ToString.
                JToken token = firstprop.First.First;

                do
                {
                    variant.Add(token.ToString());
                    token = token.Next;
                }
                while (token != null);
                variants.Add(variant);

                firstprop = firstprop.Next as JProperty;
            }

            return variants.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddVariantsChooser(PdfWriter writer, string jsonPath, float posX, float posY, string guid)
        {
            // The same guid must be passed to AddOptionsChooser, because its scripts build the
            // same "Variants" and "Model" names from it.
            string name = "Variants" + guid;
            Variant[] variants = ParseVariants(jsonPath);

            // Collects the distinct entries of all variants in the order they first appear. Every
            // button's script sets each of them, so switching variants resets all of them.
            List<string> names = new List<string>();

            foreach (Variant var in variants)
            {
                foreach (string n in var.List)
                {
                    if (!names.Contains(n))
                    {
                        names.Add(n);
                    }
                }
            }

            // Passing true stops a click on the already selected button from leaving the group
            // with no selection.
            PdfFormField radioGroup = PdfFormField.CreateRadioButton(writer, true);
            PdfContentByte cb = writer.DirectContent;
            Font font = new Font(Font.HELVETICA, 12f);

            string radioName = "Model" + guid;
            radioGroup.FieldName = radioName;

            for (int i = 0; i < variants.Length; i++)
            {
                // Buttons are 20 by 20 and stacked 25 units apart going up. For i = 2 the box
                // spans posY+50 to posY+70, and its label sits at posX+30, posY+55.
                Rectangle r = new Rectangle(posX, posY + (i * 25), posX + 20, posY + 20 + (i * 25));

                // Each button uses radioName plus its index as both its name and its on value, so
                // each one is told apart within the shared group.
                RadioCheckField field = new RadioCheckField(writer, r, radioName + i, radioName + i);
                field.BorderColor = iTextSharp.text.pdf.GrayColor.Grayblack;
                field.BackgroundColor = iTextSharp.text.pdf.GrayColor.Graywhite;

                field.CheckType = RadioCheckField.TYPE_CIRCLE;
                // Only the first button starts selected.
                field.Checked = i == 0;
                PdfFormField viewField = field.RadioField;
                // Entries are pasted into the script as JavaScript identifiers without escaping,
                // so each must be a valid variable name. The script sets every known entry to 1
                // and then this variant's own entries to 0.
                string js = "notok = false;" + "var p;" + "if(ok){p" + name + " = d;}";

                foreach (string n in names)
                {
                    js += "d = " + "p" + "; var " + n + " = 1;";
                }

                foreach (string n in variants[i].List)
                {
                    js += "d = " + "p" + "; var " + n + " = 0;";
                }

                // The D additional action runs the script on mouse down over the widget.
                viewField.SetAdditionalActions(PdfName.D, PdfAction.JavaScript(js, writer));

                // Widgets are added as kids of the group, and only the group is added as an
                // annotation after the loop.
                radioGroup.AddKid(viewField);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(variants[i].Name, font), posX + 30, posY + 5 + (i * 25), 0);
            }

            writer.AddAnnotation(radioGroup);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddOptionsChooser(PdfWriter writer, string jsonPath, float posX, float posY, string guid, int rotation)
        {
            string name = "Variants" + guid;
            Variant[] variants = ParseVariants(jsonPath);

            PdfContentByte cb = writer.DirectContent;
            Font font = new Font(Font.HELVETICA, 12f);

            string rgChange = "Model" + guid;
            string s = "";

            for (int i = 0; i < variants.Length; i++)
            {
                // Holds a page-open script for the current box only, and is cleared again at the
                // end of each pass.
                s += "if (d == " + rgChange + i + ") {}";
                Rectangle r = new Rectangle(posX, posY + (i * 25), posX + 20, posY + 20 + (i * 25));

                // The field name carries the index, while "Model" is passed as the on value for
                // every box.
                RadioCheckField field = new RadioCheckField(writer, r, rgChange + i, "Model");
                field.BorderColor = iTextSharp.text.pdf.GrayColor.Grayblack;
                field.BackgroundColor = iTextSharp.text.pdf.GrayColor.Graywhite;

                field.CheckType = RadioCheckField.TYPE_CHECK;
                // Every box starts checked, unlike the radio chooser where only the first is
                // selected.
                field.Checked = true;
                field.Rotation = rotation;
                PdfFormField checkField = field.CheckField;

                string js = "notok = false;" + "var p;" + "if(ok){p" + name + " = d;}";
                foreach (string var in variants[i].List)
                {
                    // For each entry of the variant, the script sets it to 1 and stores a name
                    // built from this box's "Model" name plus "_ch_". When ok is true and notok is
                    // false, it reads d back through eval of that name.
                    js += "d = " + "p" + "; var " + var + " = 1;" + "p" + rgChange + i + " = 'p" + rgChange + i + "_ch_';" + "if(ok && !notok){ d= eval('p" + rgChange + i + "_ch')}" + "p = '" + rgChange + i + "';";
                }

                checkField.SetAdditionalActions(PdfName.D, PdfAction.JavaScript(js, writer));
                // Po attaches s as the widget's page-open action.
                checkField.SetAdditionalActions(PdfName.Po, PdfAction.JavaScript(s, writer));
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(variants[i].Name, font), posX + 30, posY + 5 + (i * 25), 0);

                writer.AddAnnotation(checkField);
                s = "";
            }

            writer.AddJavaScript(PdfAction.JavaScript(s, writer));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static byte[] CreateOnInitBuffer(string jsOnInitFunction, double fov, Vector position, Vector targetPosition, float fHorizontalFactor, float fVerticalFactor, string textboxName = "")
        {
            string jsOnInit = null;

            // The template's placeholders are replaced one by one. The numbers use the invariant
            // culture, so 0.5 is written as "0.5" even where the current culture would write
            // "0,5".
            jsOnInit = ThreeDeePdfWriter.Resources.ResourceManager.GetScriptResource("SetViewParameters.js");
            jsOnInit = jsOnInit.Replace("%fov%", fov.ToString(System.Globalization.CultureInfo.InvariantCulture));
            jsOnInit = jsOnInit.Replace("%position%", position.ToString());
            jsOnInit = jsOnInit.Replace("%targetPosition%", targetPosition.ToString());
            // When textboxName keeps its default empty value, the placeholder is simply removed.
            jsOnInit = jsOnInit.Replace("%textboxname%", textboxName);
            jsOnInit = jsOnInit.Replace("%fHorizontalFactor%", fHorizontalFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            jsOnInit = jsOnInit.Replace("%fVerticalFactor%", fVerticalFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The caller's function text comes before the filled template. ASCII encoding turns
            // any non-ASCII character into '?'.
            return System.Text.Encoding.ASCII.GetBytes(jsOnInitFunction + jsOnInit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddU3D(PdfWriter writer, string u3DFilePath, string jsOnInitFunction, Rectangle rectangle, double fov, Vector position, Vector targetPosition, IList<View> views, float fHorizontalFactor, float fVerticalFactor)
        {
            byte[] jsOnInitBuffer = MyWriter.CreateOnInitBuffer(jsOnInitFunction, fov, position, targetPosition, fHorizontalFactor, fVerticalFactor);
            AddU3D(writer, u3DFilePath, jsOnInitBuffer, rectangle, views);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddU3D(PdfWriter writer, string u3DFilePath, string jsOnInitFunction, Rectangle rectangle, double fov, Vector position, Vector targetPosition, float fHorizontalFactor, float fVerticalFactor)
        {
            byte[] jsOnInitBuffer = MyWriter.CreateOnInitBuffer(jsOnInitFunction, fov, position, targetPosition, fHorizontalFactor, fVerticalFactor);
            // Builds a single default view with a (0,0,1) vector, using the same camera position
            // and target as the on-init script.
            View view = new View("3DView", position, targetPosition, new Vector(0, 0, 1), null, null);
            View[] views = new[] { view };
            AddU3D(writer, u3DFilePath, jsOnInitBuffer, rectangle, views);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static PdfDictionary CreateView(View view)
        {
            PdfDictionary dict = null;

            dict = new PdfDictionary();
            // This dictionary only carries the background colour and is nested under BG of the
            // dictionary that is returned.
            dict.Put(PdfName.TYPE, new PdfName("3DView"));
            dict.Put(PdfName.Subtype, new PdfName("3D"));

            // Colour bytes are scaled to the 0 to 1 range that PDF expects, for example 255
            // becomes 1.0 and 51 becomes 0.2.
            PdfArray bg = new PdfArray(new[] { view.BgColor.R / 255f, view.BgColor.G / 255f, view.BgColor.B / 255f, });
            dict.Put(PdfName.C, bg);

            PdfDictionary renderModes = new PdfDictionary();
            renderModes.Put(PdfName.TYPE, new PdfName("RenderMode"));
            renderModes.Put(PdfName.Subtype, new PdfName("Solid"));

            PdfDictionary lights = new PdfDictionary();
            lights.Put(PdfName.TYPE, new PdfName("3DLights"));

            // The returned dictionary holds the view's name under W, its C2W array, the nested
            // colour dictionary and the render-mode dictionary.
            lights.Put(new PdfName("W"), new PdfString(view.Name));
            lights.Put(new PdfName("C2W"), new PdfArray(view.C2W));
            lights.Put(new PdfName("BG"), dict);
            lights.Put(new PdfName("XN"), new PdfName("Unnamed"));
            lights.Put(new PdfName("IN"), new PdfBoolean(true));
            lights.Put(new PdfName("RM"), renderModes);

            if (view.Co.HasValue)
            {
                // The centre-of-orbit distance goes under its own key, beside the C2W matrix.
                lights.Put(new PdfName("CO"), new PdfNumber(view.Co.Value));
            }

            return lights;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void AddU3D(PdfWriter writer, string u3DFilePath, byte[] jsOnInitBuffer, Rectangle positionU3D, IList<View> views)
        {
            PdfContentByte cb = writer.DirectContent;
            PdfIndirectObject jsOnInitObject;
            {
                // The on-init script is stored as its own compressed indirect object, so the 3D
                // stream can point to it through a reference under JS.
                PdfStream jsStream = new PdfStream(jsOnInitBuffer);
                jsStream.FlateCompress();
                jsOnInitObject = writer.AddToBody(jsStream);
            }

            PdfArray viewsArray = new PdfArray();
            // One dictionary per view goes into the VA array in list order.
            foreach (View view in views)
            {
                PdfDictionary dict = CreateView(view);
                viewsArray.Add(dict);
            }

            FileStream fileStream;
            PdfStream u3DStream;
            PdfIndirectObject u3DObject;
            {
                // The U3D file is read through the open stream while AddToBody writes the body, so
                // it stays open until after the annotation is added.
                fileStream = File.Open(u3DFilePath, FileMode.Open, FileAccess.Read);
                u3DStream = new PdfStream(fileStream, writer);
                u3DStream.Put(PdfName.TYPE, new PdfName("3D"));
                u3DStream.Put(PdfName.Subtype, new PdfName("U3D"));
                u3DStream.Put(new PdfName("VA"), viewsArray);
                u3DStream.Put(new PdfName("JS"), jsOnInitObject.IndirectReference);
                u3DStream.FlateCompress();
                u3DObject = writer.AddToBody(u3DStream);
                // For a PdfStream built from an input stream, iText knows the length only after
                // the data has been written, so WriteLength has to follow AddToBody.
                u3DStream.WriteLength();
            }

            PdfIndirectObject additionalActionObject;
            {
                // The 3DA dictionary takes Po as its A (activation) value.
                PdfDictionary additionalActions = new PdfDictionary();
                additionalActions.Put(PdfName.A, PdfName.Po);
                additionalActions.Put(new PdfName("PV"), PdfBoolean.Pdffalse);
                additionalActions.Put(new PdfName("PI"), PdfBoolean.Pdftrue);

                additionalActionObject = writer.AddToBody(additionalActions);
            }

            PdfAnnotation annot = new PdfAnnotation(writer, positionU3D);
            annot.Put(PdfName.Contents, new PdfString("3D Model"));
            annot.Put(PdfName.Subtype, new PdfName("3D"));
            annot.Put(PdfName.TYPE, PdfName.Annot);
            annot.Put(new PdfName("3DD"), u3DObject.IndirectReference);
            annot.Put(new PdfName("3DA"), additionalActionObject.IndirectReference);
            // views[0] also becomes the annotation's default view under 3DV, so views must not be
            // empty or indexing throws.
            annot.Put(new PdfName("3DV"), CreateView(views[0]));

            // Gives the annotation an empty normal appearance the size of the rectangle.
            PdfAppearance app = cb.CreateAppearance(positionU3D.Width, positionU3D.Height);
            annot.SetAppearance(PdfAnnotation.AppearanceNormal, app);

            // Binds the annotation to the writer's current page before it is added.
            annot.SetPage();

            writer.AddAnnotation(annot);

            fileStream.Dispose();
            fileStream.Close();

            Font baseFont = new Font(BaseFont.CreateFont("Helvetica", "Cp1252", BaseFont.EMBEDDED)) { Color = new BaseColor(System.Drawing.Color.Red), };
            // The two red hints start 10 units in from the left edge. The first sits at the
            // vertical middle and the second 15 units lower, so a box with bottom 100 and height
            // 200 puts them at 200 and 185.
            MyWriter.AddText(writer, "Click to run the animation", System.Convert.ToInt32(positionU3D.Left + 10), System.Convert.ToInt32(positionU3D.Bottom + (positionU3D.Height / 2)), 10, baseFont);
            MyWriter.AddText(writer, "Or right click to hide/show colision mesh", System.Convert.ToInt32(positionU3D.Left + 10), System.Convert.ToInt32(positionU3D.Bottom + (positionU3D.Height / 2) - 15), 10, baseFont);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddU3DWithTextBox(PdfWriter writer, string u3DFilePath, string jsOnInitFunction, Rectangle positionU3D, Rectangle positionTextbox, int rotation, double fov, Vector position, Vector targetPosition, string dictJsPath, string textboxName, float fHorizontalFactor, float fVerticalFactor)
        {
            // The extra script file is appended after a newline to the caller's on-init function
            // before the template is filled.
            string dictJS = File.ReadAllText(dictJsPath);

            jsOnInitFunction += "\n" + dictJS;
            byte[] jsOnInitBuffer = MyWriter.CreateOnInitBuffer(jsOnInitFunction, fov, position, targetPosition, fHorizontalFactor, fVerticalFactor, textboxName);

            View view = new View("3DView", position, targetPosition, new Vector(0, 0, 1), null, null);
            View[] views = new[] { view };
            AddU3D(writer, u3DFilePath, jsOnInitBuffer, positionU3D, views);

            TextField txt = new TextField(writer, positionTextbox, textboxName);
            txt.Rotation = rotation;
            txt.FontSize = 6;
            txt.BackgroundColor = BaseColor.White;
            txt.BorderColor = BaseColor.Black;
            // The field is read-only and multi-line, so the on-init script was given textboxName
            // for its placeholder.
            txt.Options = TextField.READ_ONLY | TextField.MULTILINE;

            var txtfield = txt.GetTextField();

            writer.AddAnnotation(txtfield);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddU3DWithTextBox(PdfWriter writer, string u3DFilePath, string jsOnInitFunction, Rectangle positionU3D, Rectangle positionTextbox, int rotation, double fov, Vector position, Vector targetPosition, string dictJsPath, string textboxName, IList<View> views, float fHorizontalFactor, float fVerticalFactor)
        {
            string dictJS = File.ReadAllText(dictJsPath);

            jsOnInitFunction += "\n" + dictJS;
            // This overload takes the caller's views instead of building one, and otherwise
            // matches the one above.
            byte[] jsOnInitBuffer = MyWriter.CreateOnInitBuffer(jsOnInitFunction, fov, position, targetPosition, fHorizontalFactor, fVerticalFactor, textboxName);
            AddU3D(writer, u3DFilePath, jsOnInitBuffer, positionU3D, views);

            TextField txt = new TextField(writer, positionTextbox, textboxName);
            txt.Rotation = rotation;
            txt.FontSize = 6;
            txt.BackgroundColor = BaseColor.White;
            txt.BorderColor = BaseColor.Black;
            txt.Options = TextField.READ_ONLY | TextField.MULTILINE;

            var txtfield = txt.GetTextField();

            writer.AddAnnotation(txtfield);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddText(PdfWriter writer, string text, float posX, float posY, int size, Font font)
        {
            PdfContentByte cb = writer.DirectContent;
            // SaveState and RestoreState keep the colour and font changes from affecting later
            // drawing on DirectContent.
            cb.SaveState();
            cb.BeginText();

            cb.MoveText(posX, posY);
            cb.SetColorFill(font.Color);
            cb.SetColorStroke(font.Color);
            // Uses the font's own base font if it has one, or else computes one. The size argument
            // is used in place of the font's size.
            cb.SetFontAndSize(font.BaseFont ?? font.GetCalculatedBaseFont(false), size);
            cb.ShowText(text);
            cb.EndText();
            cb.RestoreState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddWatermark(PdfWriter writer, string text, float posX, float posY, int size)
        {
            // Sine and cosine of a fixed angle. SetTextMatrix below uses them in the matrix (cos, sin, -sin,
            // cos), which turns the text counter-clockwise about posX, posY.
            float fSin = (float)Math.Sin(0.05235987755982988);
            float fCos = (float)Math.Cos(0.05235987755982988);

            PdfContentByte cb = writer.DirectContent;
            cb.SaveState();
            cb.BeginText();
            BaseFont baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, "", BaseFont.EMBEDDED);
            cb.SetFontAndSize(baseFont, size);
            // Fill-stroke mode fills each glyph light grey and outlines it in dark grey.
            cb.SetTextRenderingMode(PdfContentByte.TEXT_RENDER_MODE_FILL_STROKE);
            cb.SetRgbColorStroke(32, 32, 32);
            cb.SetRgbColorFill(187, 187, 187);
            cb.SetTextMatrix(fCos, fSin, -fSin, fCos, posX, posY);
            cb.ShowText(text);

            cb.EndText();
            cb.RestoreState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddBox(PdfWriter writer, Rectangle rectangle, int red, int green, int blue)
        {
            PdfContentByte cb = writer.DirectContent;
            cb.SaveState();

            cb.SetRgbColorFill(red, green, blue);
            cb.Rectangle(rectangle.Left, rectangle.Bottom, rectangle.Width, rectangle.Height);
            // Only fills the rectangle with the given 0 to 255 colour; no outline is drawn.
            cb.Fill();

            cb.RestoreState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddButton(PdfWriter writer, string buttonName, string imgName, string text, string jsStart, Rectangle position, int rotation)
        {
            Image img = ThreeDeePdfWriter.Resources.ResourceManager.GetImageResource(imgName);
            PushbuttonField button = new PushbuttonField(writer, position, buttonName);
            button.Text = text;
            button.Rotation = rotation;
            button.Image = img;
            // With the icon-only layout the text is not drawn. The image is always scaled to fit,
            // keeps its proportions and is aligned to the left edge (0).
            button.Layout = PushbuttonField.LAYOUT_ICON_ONLY;
            button.ScaleIcon = PushbuttonField.SCALE_ICON_ALWAYS;
            button.ProportionalIcon = true;
            button.IconHorizontalAdjustment = 0.0f;
            PdfFormField field = button.Field;
            // jsStart runs on mouse down over the button.
            field.SetAdditionalActions(PdfName.D, PdfAction.JavaScript(jsStart, writer));

            writer.AddAnnotation(field);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddImage(PdfWriter writer, string imagePath, Rectangle rectangle, int rotation)
        {
            Image image = Image.GetInstance(imagePath);
            // ScaleToFit keeps the aspect ratio, so a 400 by 200 image in a 100 by 100 rectangle
            // becomes 100 by 50 and is placed at the bottom-left corner.
            image.ScaleToFit(rectangle.Width, rectangle.Height);
            image.SetAbsolutePosition(rectangle.Left, rectangle.Bottom);
            PdfContentByte cb = writer.DirectContent;
            cb.AddImage(image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddImageLink(PdfWriter writer, string imagePath, Rectangle rectangle, int rotation, string strLink)
        {
            Image image = Image.GetInstance(imagePath);
            image.ScaleToFit(rectangle.Width, rectangle.Height);
            image.SetAbsolutePosition(rectangle.Left, rectangle.Bottom);

            // Wrapping the image in an anchored chunk makes the whole image a link to strLink when
            // the column is laid out.
            Chunk chunk = new Chunk(image, 0, 0, false);
            chunk.SetAnchor(strLink);

            Paragraph par = new Paragraph(chunk);
            ColumnText ct = new ColumnText(writer.DirectContent);
            par.Alignment = Element.ALIGN_BASELINE;
            // The column covers the whole rectangle, and Go lays the paragraph out inside it.
            ct.SetSimpleColumn(rectangle.Left, rectangle.Bottom, rectangle.Right, rectangle.Top);
            ct.AddElement(par);
            ct.Go();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static Rectangle GetRectangle(int size, float posX, float posY)
        {
            // Makes a square with its bottom-left corner at posX, posY. For example, size 20 at
            // (100, 50) gives left 100, right 120, bottom 50 and top 70.
            Rectangle rectangle = new Rectangle(0, 0, size, size);

            rectangle.Left += posX;
            rectangle.Right += posX;

            rectangle.Top += posY;
            rectangle.Bottom += posY;

            return rectangle;
        }
    }
}
