using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Shared.Core.Common
{
    /// <summary>
    /// Plain files in a segment folder of a directory. With bPrependSegmentToKey the names start with the segment
    /// (they are relative to the directory), otherwise they are relative to the segment folder.
    /// </summary>
    public class DirectoryFileStorage : AbstractFileStorage
    {
        private readonly string _strSegmentPath;
        private readonly string _strKeyRoot;

        public DirectoryFileStorage(string strDirectory, string strSegment, bool bPrependSegmentToKey)
        {
            _strSegmentPath = GetSegmentPath(strDirectory, strSegment);
            _strKeyRoot = bPrependSegmentToKey ? strDirectory : _strSegmentPath;
        }

        public override Stream Read(string strName)
        {
            return new FileStream(GetPath(strName), FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public override bool Exists(string strName)
        {
            return File.Exists(GetPath(strName));
        }

        public override void Write(string strName, Action<Stream> writer)
        {
            string strPath = GetPath(strName);
            CoreTools.CreateDirectory(Path.GetDirectoryName(strPath));
            using (var stream = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                writer(stream);
        }

        public override bool TryGetSize(string strName, ref long lSize)
        {
            var info = new FileInfo(GetPath(strName));
            if (!info.Exists)
                return false;
            lSize = info.Length;
            return true;
        }

        public override IEnumerable<string> GetFiles()
        {
            if (!Directory.Exists(_strSegmentPath))
                return Enumerable.Empty<string>();
            string strRoot = _strKeyRoot.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Directory.EnumerateFiles(_strSegmentPath, "*", SearchOption.AllDirectories)
                .Select(f => f.StartsWith(strRoot, StringComparison.Ordinal) ? f.Substring(strRoot.Length) : f);
        }

        private string GetPath(string strName)
        {
            // names may come with Windows separators
            return Path.Combine(_strKeyRoot, strName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
