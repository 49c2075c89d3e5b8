using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shared.Core.Interfaces;

namespace Shared.Core.Common
{
    /// <summary>
    /// A segmented store of plain files: one DirectoryFileStorage per segment (route sub-folder).
    /// </summary>
    public class SegmentedDirectoryFileStorage : AbstractSegmentedFileStorage
    {
        private readonly List<string> _lstFilter;

        public SegmentedDirectoryFileStorage(string strDirectory, IEnumerable<string> fileFilter, bool bUseSegments, bool bPrependSegmentToKey)
            : base(strDirectory, bUseSegments, bPrependSegmentToKey)
        {
            _lstFilter = fileFilter == null ? new List<string>() : fileFilter.ToList();
        }

        public override ISegmentedFileStorage CreateNewInstance(string strDirectory)
        {
            return new SegmentedDirectoryFileStorage(strDirectory, _lstFilter, _bUseSegments, _bPrependSegmentToKey);
        }

        public override IFileStorage GetSegment(string strSegment, bool bCreateIfNotExists)
        {
            string strSegmentName = GetSegmentName(strSegment);
            string strPath = AbstractFileStorage.GetSegmentPath(_strDirectory, strSegmentName);
            if (!Directory.Exists(strPath))
            {
                if (!bCreateIfNotExists)
                    return null;
                Directory.CreateDirectory(strPath);
            }
            return new DirectoryFileStorage(_strDirectory, strSegmentName, _bPrependSegmentToKey);
        }

        /// <summary>
        /// The segments that hold files matching the filter.
        /// </summary>
        public override IEnumerable<string> SegmentDirectories
        {
            get
            {
                return GetSegmentDirectories(_strDirectory, _lstFilter, _bUseSegments)
                    .Select(d => _bUseSegments ? Path.GetFileName(d) : string.Empty).ToList();
            }
        }
    }
}
