using System.IO;

namespace Shared.Core.Interfaces
{
    /// <summary>
    /// A store that keeps a file as a series of segments written one after another.
    /// </summary>
    public interface IFileSegmentStorage
    {
        /// <summary>Reads all segments of the named file as one stream.</summary>
        Stream Read(string strName);

        /// <summary>Adds a segment to the named file.</summary>
        void Write(string strName, byte[] arrData);
    }
}
