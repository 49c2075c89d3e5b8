using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.Common
{
/// <summary>
/// Keeps the files of each segment in a database file of that segment's folder.
/// </summary>
public partial class SegmentedDatabaseFileStorage
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SegmentedDatabaseFileStorage(string strDirectory, string strDatabaseFilename, bool bUseSegments, bool bPrependSegmentToKey)
        : base(strDirectory, bUseSegments, bPrependSegmentToKey)
    {
        _strDatabaseFilename = strDatabaseFilename;
        _dictDatabaseCache = ImmutableDictionary<string, DatabaseFileStorage>.Empty;
        _lck = new object();
    }
};
}
