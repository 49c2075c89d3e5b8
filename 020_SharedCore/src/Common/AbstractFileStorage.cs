using System;
using System.Collections.Generic;
using System.IO;
using Shared.Core.Interfaces;

namespace Shared.Core.Common
{
    /// <summary>
    /// Base of the file stores: one segment (sub-folder) of a directory.
    /// </summary>
    public abstract class AbstractFileStorage : IFileStorage
    {
        /// <summary>
        /// The folder of a segment: the directory itself for no segment, otherwise its sub-folder of that name.
        /// </summary>
        public static string GetSegmentPath(string strDirectory, string strSegment)
        {
            return string.IsNullOrEmpty(strSegment) ? strDirectory : Path.Combine(strDirectory, strSegment);
        }

        public abstract Stream Read(string strName);
        public abstract bool Exists(string strName);
        public abstract void Write(string strName, Action<Stream> writer);
        public abstract bool TryGetSize(string strName, ref long lSize);
        public abstract IEnumerable<string> GetFiles();

        public virtual void Dispose()
        {
        }
    }
}
