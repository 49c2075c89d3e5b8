/*
 * Gives each test its own empty folder under the system temp path and deletes it, with everything
 * inside, when the test disposes it.
 */
using System;
using System.IO;

namespace Program.Tests.SharedFormats
{
    /// <summary>A fresh folder under the temp path, removed again on Dispose.</summary>
    internal sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so parallel tests never share a
            // folder.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "formats-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; }

        /// <summary>
        /// This only joins the path; it does not create the file.
        /// </summary>
        public string File(string name) => System.IO.Path.Combine(Path, name);

        public void Dispose()
        {
            // An IOException during cleanup, such as a file still open, is swallowed, so the test
            // result stands. Other exceptions still propagate.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
