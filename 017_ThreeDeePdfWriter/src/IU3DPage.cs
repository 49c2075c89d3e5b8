using System;
using System.IO;

namespace ThreeDeePdfWriter
{
    /// <summary>
    /// A page that U3DPdf places into the document: closing it gives the one-page PDF it wrote.
    /// </summary>
    public interface IU3DPage : IDisposable
    {
        /// <summary>
        /// Close the page and return the stream holding its PDF
        /// </summary>
        MemoryStream Close();
    }
}
