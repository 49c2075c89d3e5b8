using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shared.Core.Interfaces;

namespace Shared.Core.Common
{
    /// <summary>
    /// Base of the segmented file stores: a directory whose segments are its route sub-folders
    /// (or the directory itself when segments are not used).
    /// </summary>
    public abstract class AbstractSegmentedFileStorage : ISegmentedFileStorage
    {
        #region Fields

        protected readonly string _strDirectory;
        protected readonly bool _bUseSegments;
        protected readonly bool _bPrependSegmentToKey;

        #endregion

        protected AbstractSegmentedFileStorage(string strDirectory, bool bUseSegments, bool bPrependSegmentToKey)
        {
            _strDirectory = strDirectory;
            _bUseSegments = bUseSegments;
            _bPrependSegmentToKey = bPrependSegmentToKey;
        }

        #region Public

        public abstract ISegmentedFileStorage CreateNewInstance(string strDirectory);

        public abstract IFileStorage GetSegment(string strSegment, bool bCreateIfNotExists);

        /// <summary>
        /// The names of the segments that exist: the sub-folders that hold a segment, or "" (the root) without segments.
        /// </summary>
        public virtual IEnumerable<string> SegmentDirectories
        {
            get
            {
                if (!_bUseSegments)
                    return GetSegment(null, false) != null ? new[] { string.Empty } : new string[0];
                if (!Directory.Exists(_strDirectory))
                    return new string[0];
                return Directory.GetDirectories(_strDirectory).Select(Path.GetFileName).Where(s => GetSegment(s, false) != null).ToList();
            }
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// The directories that hold files matching the filter (file names or extensions): the directory itself
        /// without segments, otherwise its sub-folders.
        /// </summary>
        public static IEnumerable<string> GetSegmentDirectories(string strDirectory, IEnumerable<string> fileFilter, bool bUseSegments)
        {
            if (!Directory.Exists(strDirectory))
                return new string[0];
            var lstFilter = fileFilter.ToList();
            IEnumerable<string> candidates = bUseSegments ? Directory.GetDirectories(strDirectory) : new[] { strDirectory };
            return candidates.Where(d => Directory.EnumerateFiles(d, "*", SearchOption.AllDirectories)
                .Any(f => MatchesFilter(Path.GetFileName(f), lstFilter))).ToList();
        }

        #endregion

        #region Protected

        /// <summary>
        /// The name under which the segment is kept: "" (the root) for no segment or when segments are not used.
        /// </summary>
        protected string GetSegmentName(string strSegment)
        {
            return strSegment == null || !_bUseSegments ? string.Empty : strSegment;
        }

        /// <summary>
        /// True if the file name is one of the filter's names or ends with one of its extensions.
        /// </summary>
        protected static bool MatchesFilter(string strFileName, IEnumerable<string> fileFilter)
        {
            return fileFilter.Any(x => !string.IsNullOrEmpty(x) && strFileName.EndsWith(x, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
