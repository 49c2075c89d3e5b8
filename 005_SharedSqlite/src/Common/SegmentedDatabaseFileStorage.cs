/*
 * Hands out one DatabaseFileStorage per segment name and caches it in an immutable dictionary.
 * GetSegment first reads the cache without locking, then checks again under _lck before creating a
 * store. Dispose empties the cache and then disposes the cached stores.
 */
using System.Collections.Immutable;
using System.IO;
using System.Runtime.CompilerServices;

using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Interfaces;

namespace Shared.Sqlite.Common
{
public partial class SegmentedDatabaseFileStorage : AbstractSegmentedFileStorage
{
    #region Fields

    private readonly string _strDatabaseFilename;
    /// <summary>
    /// Replaced as a whole on each addition rather than changed in place, so the unlocked read in
    /// GetSegment sees a complete snapshot.
    /// </summary>
    private ImmutableDictionary<string, DatabaseFileStorage> _dictDatabaseCache;
    private readonly object _lck;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ISegmentedFileStorage CreateNewInstance(string strDirectory)
    {
        return new SegmentedDatabaseFileStorage(strDirectory, _strDatabaseFilename, _bUseSegments, _bPrependSegmentToKey);
    }

    #endregion
             
    #region Public

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IFileStorage GetSegment(string strSegment, bool bCreateIfNotExists)
    {
     string strSegmentName = GetSegmentName(strSegment);
        DatabaseFileStorage dfsRetVal;

        if (_dictDatabaseCache.TryGetValue(strSegmentName, out dfsRetVal))
        {
            return dfsRetVal;
        }

        lock (_lck)
        {
            // Checked again under the lock because another thread may have added this segment
            // after the first lookup; without this check, Add would throw on the duplicate key.
            if (_dictDatabaseCache.TryGetValue(strSegmentName, out dfsRetVal))
            {
                return dfsRetVal;
            }             

            System.Console.WriteLine(@"New Segmented Database: " + strSegmentName);

         string strSegmentPath = AbstractFileStorage.GetSegmentPath(_strDirectory, strSegmentName);

         string strDatabaseFilePath = Path.Combine(strSegmentPath, _strDatabaseFilename);
         bool bDatabaseFileExists = strDatabaseFilePath.IsFile();

            if (bCreateIfNotExists || bDatabaseFileExists)
            {
          // A new schema is requested only when no database file existed yet.
          dfsRetVal = new DatabaseFileStorage(_strDirectory, strSegmentName, _strDatabaseFilename, _bPrependSegmentToKey, createScheme: !bDatabaseFileExists);
          _dictDatabaseCache = _dictDatabaseCache.Add(strSegmentName, dfsRetVal);

                return dfsRetVal;
            }
        }

        // Reached only when the file is absent and creation was not requested.
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Dispose()
    {
     var stores = _dictDatabaseCache.Values;
     // Cleared before disposing so the cache stops handing out these stores.
     _dictDatabaseCache = ImmutableDictionary<string, DatabaseFileStorage>.Empty;
     stores.DisposeAllSafely(ErrorHandling.LogAndIgnore);

        base.Dispose();
    }

    #endregion
};
}
