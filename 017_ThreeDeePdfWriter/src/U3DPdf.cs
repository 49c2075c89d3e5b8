using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ThreeDeePdfWriter
{
    /// <summary>
    /// Class for adding U3D page to PDF at first or last position
    /// </summary>
    public class U3DPdf : IDisposable
    {
        /// <summary>
        /// The key is the number of pages in front of the inserted page (0 = first). Each key holds
        /// exactly one page.
        /// </summary>
        private readonly Dictionary<int, IU3DPage> _u3DPages;


        private readonly string _inputFilePath;

        /// <summary>
        /// Counts the pages of the input PDF plus every page added through AddU3DPage.
        /// </summary>
        private int _numberOfPages;

        private string _strAuthor;

        private string _strTitle;

        private string _strCreator;

        private string _strSubject;

        private string _strKeywords;


        /// <summary>
        /// Get numbers of page including U3D pages
        /// </summary>
        public int NumberOfPages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _numberOfPages; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputFilePath">Path to PDF of initial pages</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public U3DPdf(string inputFilePath)
        {
            _u3DPages = new Dictionary<int, IU3DPage>();

            _inputFilePath = inputFilePath;

            PdfReader reader = new PdfReader(inputFilePath);

            _numberOfPages = reader.NumberOfPages;

            reader.Close();

            // Subject and keywords stay null. That is harmless, because every metadata field is
            // checked with IsNullOrEmpty before use.
            _strAuthor = _strTitle = _strCreator = String.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public U3DPdf()
        {
            _u3DPages = new Dictionary<int, IU3DPage>();

            // With no input PDF, the page count starts at 0 and grows only through added pages.
            _inputFilePath = null;
        }

        /// <summary>
        /// Set U3D page to PDF
        /// </summary>
        /// <param name="u3DPanoramaPage">U3D page</param>
        /// <param name="addAfterPage">Position after page (0 - before all page)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddU3DPage(IU3DPage u3DPanoramaPage, int addAfterPage)
        {
            // CHECK IF EXIST TO AVOID PROBLEM WITH POINTER
            if (_u3DPages.ContainsValue(u3DPanoramaPage))
            {
                // One page object may sit at only one position, because each stored page is closed
                // and imported once per key.
                throw new Exception(Protection.GetString(2426));
            }

            // The count grows even when the position is clamped or shifts other pages, because
            // exactly one page is added per call.
            _numberOfPages++;

            // IF WE WILL PUT PAGE TO POSITION OF OTHER PAGE - MOVE ANOTHER PAGE TO NEXT POSITION
            if (addAfterPage < 0)
            {
                // Negative positions are treated as "before all pages".
                addAfterPage = 0;
            }


            // An occupied position pushes its page one step later, recursively. Example: with
            // pages at 0 and 1, adding at 0 moves 1 to 2, then 0 to 1. The move must happen before
            // Add, or Add throws on the duplicate key.
            if (_u3DPages.ContainsKey(addAfterPage))
            {
                AddU3DPage2(_u3DPages[addAfterPage], addAfterPage + 1);
                _u3DPages.Remove(addAfterPage);
            }

            _u3DPages.Add(addAfterPage, u3DPanoramaPage);
        }

        /// <summary>
        /// Set U3D page to PDF
        /// </summary>
        /// <param name="u3DPanoramaPage">U3D page</param>
        /// <param name="addAfterPage">Position after page (0 - before all page)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddU3DPage2(IU3DPage u3DPanoramaPage, int addAfterPage)
        {
            // IF WE WILL PUT PAGE TO POSITION OF OTHER PAGE - MOVE ANOTHER PAGE TO NEXT POSITION
            if (addAfterPage < 0)
            {
                addAfterPage = 0;
            }


            // Same shifting rule as AddU3DPage, applied to the displaced page, without changing
            // the page count.
            if (_u3DPages.ContainsKey(addAfterPage))
            {
                AddU3DPage2(_u3DPages[addAfterPage], addAfterPage + 1);
                _u3DPages.Remove(addAfterPage);
            }

            _u3DPages.Add(addAfterPage, u3DPanoramaPage);
        }

        /// <summary>
        /// Set meta info
        /// </summary>
        /// <param name="strTitle">Title</param>
        /// <param name="strAuthor">Author</param>
        /// <param name="strCreator">Creator</param>
        /// <param name="strSubject">Subject</param>
        /// <param name="strKeywords">Keywords</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMetaInformation(string strTitle, string strAuthor,
            string strCreator, string strSubject, string strKeywords)
        {
            // ADD META
            _strTitle = strTitle;
            _strAuthor = strAuthor;
            _strCreator = strCreator;
            _strSubject = strSubject;
            _strKeywords = strKeywords;
        }

        /// <summary>
        /// Close and write to disk
        /// </summary>
        /// <param name="outputFilePath">Output PDF path</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close(string outputFilePath)
        {
            if (Protection.IsSet(36))
            {
                return;
            }
            if (_inputFilePath != null)
            {
                Close(outputFilePath, _inputFilePath);
                return;
            }

            using (Stream outputStream = File.Open(outputFilePath, FileMode.Create))
            {
                using (Document document = new Document())
                {
                    using (PdfCopy writer = new PdfCopy(document, outputStream))
                    {
                        document.Open();

                        // Sorted keys give the output order. Only the first page of each U3D
                        // page's PDF is imported.
                        ArrayList arPageKeys = new ArrayList(_u3DPages.Keys);
                        arPageKeys.Sort();
                        foreach (var key in arPageKeys)
                        {
                            var u3DPanoramaPage = _u3DPages[(int)key];

                            if (u3DPanoramaPage != null)
                            {
                                using (var u3Dpdfstream = u3DPanoramaPage.Close())
                                {
                                    using (PdfReader reader = new PdfReader(u3Dpdfstream.GetBuffer()))
                                    {
                                        writer.AddPage(writer.GetImportedPage(reader, 1));
                                    }
                                }
                            }
                        }

                        WriteMetaInformation(document, writer);

                        // The document is closed before the writer so the content and info
                        // dictionary are flushed first.
                        document.Close();
                        writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the meta information set by AddMetaInformation, the language and the creation
        /// date into the document; empty values are left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteMetaInformation(Document document, PdfCopy writer)
        {
            if (string.IsNullOrEmpty(_strTitle) == false)
            {
                document.AddTitle(_strTitle);
            }

            if (string.IsNullOrEmpty(_strAuthor) == false)
            {
                document.AddAuthor(_strAuthor);
            }

            if (string.IsNullOrEmpty(_strCreator) == false)
            {
                document.AddCreator(_strCreator);
                // A producer entry is written only when a creator is set.
                document.AddProducer();
            }

            if (string.IsNullOrEmpty(_strSubject) == false)
            {
                document.AddSubject(_strSubject);
            }

            if (string.IsNullOrEmpty(_strKeywords) == false)
            {
                document.AddKeywords(_strKeywords);
            }

            // language
            writer.ExtraCatalog.Put(PdfName.Lang, new PdfString(CultureInfo.CurrentUICulture.DisplayName));

            document.AddCreationDate();
        }

        /// <summary>
        /// Close and write to disk
        /// </summary>
        /// <param name="outputFilePath">Output PDF path</param>
        /// <param name="inputFilePath">Input PDF path</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(string outputFilePath, string inputFilePath)
        {
            if (!Protection.IsSet(40))
            {
                return;
            }
            using (Stream outputStream = File.Open(outputFilePath, FileMode.Create))
            {
                using (PdfReader reader = new PdfReader(inputFilePath))
                {
                    using (Document document = new Document())
                    {
                        using (PdfCopy writer = new PdfCopy(document, outputStream))
                        {
                            document.Open();

                            int added = 0;
                            for (int i = 0; i < reader.NumberOfPages; i++)
                            {
                                // GET FIRST PAGE
                                var list = new List<int>(_u3DPages.Keys);
                                list.Sort();
                                int firstPage = list.Count != 0 ? list[0] : -1;

                                // i + added is the output position the next input page would take.
                                // Example: a key of 2 goes in after two pages have been written.
                                // After an insertion the same input page is checked again, so a
                                // consecutive key like 3 goes in right after key 2.
                                if (i + added == firstPage)
                                {
                                    var u3DPanoramaPage = _u3DPages[firstPage];
                                    if (u3DPanoramaPage != null)
                                    {
                                        using (var u3Dpdfstream = u3DPanoramaPage.Close())
                                        {
                                            using (PdfReader readerU3DPdf = new PdfReader(u3Dpdfstream.GetBuffer()))
                                            {
                                                writer.AddPage(writer.GetImportedPage(readerU3DPdf, 1));
                                                readerU3DPdf.Close();
                                                u3Dpdfstream.Close();
                                            }
                                        }

                                        added++;

                                        // Removing the entry leaves only the pages not yet written
                                        // for the trailing loop below.
                                        _u3DPages.Remove(firstPage);
                                        i--;
                                        continue;
                                    }
                                }

                                writer.AddPage(writer.GetImportedPage(reader, (i + 1)));
                            }


                            // REST BU3D PAGES, ADD TO THE END
                            ArrayList arPageKeys = new ArrayList(_u3DPages.Keys);
                            arPageKeys.Sort();
                            foreach (var key in arPageKeys)
                            {
                                var u3DPanoramaPage = _u3DPages[(int)key];
                                if (u3DPanoramaPage != null)
                                {
                                    var u3Dpdfstream = u3DPanoramaPage.Close();
                                    var readerU3DPdf = new PdfReader(u3Dpdfstream.GetBuffer());
                                    writer.AddPage(writer.GetImportedPage(readerU3DPdf, 1));
                                    readerU3DPdf.Close();
                                    u3Dpdfstream.Close();
                                }
                            }


                            WriteMetaInformation(document, writer);

                            document.Close();
                            reader.Close();
                            writer.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // CLOSE PAGES (IF NOT CLOSED)
            foreach (var value in _u3DPages.Values)
            {
                // A failing page must not stop disposal of the rest. The break only happens under
                // a debugger.
                try
                {
                    value.Dispose();
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
        }
    }
}
