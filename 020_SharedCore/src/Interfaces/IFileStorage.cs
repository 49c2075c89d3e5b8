using System;
using System.Collections.Generic;
using System.IO;

namespace Shared.Core.Interfaces
{
    /// <summary>
    /// A store of named files (a folder, a database, ...).
    /// </summary>
    public interface IFileStorage : IDisposable
    {
        /// <summary>Opens the named file for reading.</summary>
        Stream Read(string strName);

        /// <summary>True if the named file exists.</summary>
        bool Exists(string strName);

        /// <summary>Creates or replaces the named file with what the writer writes into the stream.</summary>
        void Write(string strName, Action<Stream> writer);

        /// <summary>Gives the size of the named file; false if it does not exist.</summary>
        bool TryGetSize(string strName, ref long lSize);

        /// <summary>The names of all files.</summary>
        IEnumerable<string> GetFiles();
    }
}
