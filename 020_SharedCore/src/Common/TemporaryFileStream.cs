using System.IO;

namespace Shared.Core.Common
{
    /// <summary>
    /// A read/write stream over a new temporary file that is deleted when the stream is disposed.
    /// </summary>
    public class TemporaryFileStream : FileStream
    {
        public TemporaryFileStream()
            : base(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 4096, FileOptions.DeleteOnClose)
        {
        }

        protected override void Dispose(bool disposing)
        {
            string strName = Name;
            base.Dispose(disposing);
            // DeleteOnClose is not honoured everywhere
            CoreTools.SafeDeleteFile(strName);
        }
    }
}
