using System;
using System.Collections.Generic;

namespace Shared.Core.Interfaces
{
    /// <summary>
    /// A file store split into segments (one per route sub-folder), each an IFileStorage.
    /// </summary>
    public interface ISegmentedFileStorage : IDisposable
    {
        /// <summary>The store of the segment (null: the root); null if it does not exist and is not to be created.</summary>
        IFileStorage GetSegment(string strSegment, bool bCreateIfNotExists);

        /// <summary>The names of the segments that exist.</summary>
        IEnumerable<string> SegmentDirectories { get; }

        /// <summary>A store of the same kind and settings over another directory.</summary>
        ISegmentedFileStorage CreateNewInstance(string strDirectory);
    }
}
