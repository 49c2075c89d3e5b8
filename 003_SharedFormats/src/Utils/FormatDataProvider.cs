/*
 * Chooses between a database-backed and a directory-backed segmented file storage for a data
 * folder. It lets what is actually on disk override the caller's stated preference. The panorama,
 * point-cloud and mesh getters supply their configured file name, extension filter and key-prefix
 * flag, then forward to GetFileStorage.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;

using Shared.Geo.Interfaces;

using Shared.Sqlite.Common;

namespace Shared.Formats.Utils
{
    public static class FormatDataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISegmentedFileStorage GetFileStorage(string strDirectory, bool bPrefereDatabase,
            string strDatabaseFilename, IEnumerable<string> enumFileFilter, bool bUseSegments, bool bPrependSegmentToKey)
        {
            // Reuses the caller's collection when it already is one and otherwise copies the
            // sequence, so a lazy query is not evaluated again for the probe and again for the
            // directory storage.
            ICollection<string> filter = enumFileFilter as ICollection<string> ?? enumFileFilter.ToList();

                bool bUseDatabase = bPrefereDatabase;

                // When the directory does not exist nothing can be probed, and the preference
                // stands unchanged.
                if (Directory.Exists(strDirectory))
                {
                    // The database counts as present when a segment directory search for its file
                    // name returns anything.
                    bool bDatabaseExists = !AbstractSegmentedFileStorage.GetSegmentDirectories(strDirectory, new string[]{ strDatabaseFilename }, bUseSegments).IsEmpty();

                    // The disk overrides the preference only when it disagrees. An existing
                    // database always wins. A database preference is dropped only if
                    // filter-matching files are found. With neither present the preference is
                    // kept.
                    if (bDatabaseExists != bPrefereDatabase)
                    {
                        if (bDatabaseExists)
                        {
                            bUseDatabase = true;
                        }
                        else if (!AbstractSegmentedFileStorage.GetSegmentDirectories(strDirectory, filter, bUseSegments).IsEmpty())
                        {
                            bUseDatabase = false;
                        }
                    }
                }

                // The cast gives both branches of the conditional the common interface type.
                return bUseDatabase
                    ? (ISegmentedFileStorage)new SegmentedDatabaseFileStorage(strDirectory, strDatabaseFilename, bUseSegments, bPrependSegmentToKey)
                    : new SegmentedDirectoryFileStorage(strDirectory, filter, bUseSegments, bPrependSegmentToKey);
        }

        #region Panorama

        public static IEnumerable<string> PanoramaFileFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // Prepends a dot to the configured extension, whereas the point-cloud filter uses
                // its setting as is.
                return new[] { "." + Properties.Settings.Default.PanoramaFileExtension };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISegmentedFileStorage GetPanoramaFileStorage(string strDirectory, bool bPrefereDatabase, bool bUseSegments)
        {
                // Panorama storage passes true for bPrependSegmentToKey, unlike the point-cloud
                // variant.
                return GetFileStorage(strDirectory, bPrefereDatabase, Properties.Settings.Default.PanoramaFileName, PanoramaFileFilter, bUseSegments, true);
        }

        #endregion Panorama

        #region Pointcloud

        /// <summary>
        /// The point-cloud metadata file of a converted cloud, and the extension of its square files.
        /// </summary>
        public const string PointCloudApiFilename = FormatNamingConvention.PointCloudFile;
        public const string PointCloudApiDatExtension = FormatNamingConvention.PointCloudCpcFileExt;

        public static IEnumerable<string> PointcloudFileFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return new[] { Shared.Formats.Properties.Settings.Default.PointcloudFileExtension };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISegmentedFileStorage GetPointcloudFileStorage(string strDirectory, bool bPrefereDatabase, bool bUseSegments)
        {
            // Passes false for bPrependSegmentToKey.
            return GetFileStorage(strDirectory, bPrefereDatabase, Shared.Formats.Properties.Settings.Default.PointcloudFileName, PointcloudFileFilter, bUseSegments, false);
        }

        #endregion Pointcloud

        #region Mesh

        public static IEnumerable<string> MeshFileFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return new[] { Shared.Formats.Properties.Settings.Default.PointcloudFileExtension };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISegmentedFileStorage GetMeshFileStorage(string strDirectory, bool bPrefereDatabase, bool bUseSegments)
        {
            return GetFileStorage(strDirectory, bPrefereDatabase, Shared.Formats.Properties.Settings.Default.PointcloudFileName, PointcloudFileFilter, bUseSegments, false);
        }

        #endregion Mesh
    }
}
