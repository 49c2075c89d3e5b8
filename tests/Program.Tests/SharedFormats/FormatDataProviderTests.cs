using System.IO;
using Shared.Core.Common;
using Shared.Formats.Utils;
using Shared.Sqlite.Common;
using Xunit;

namespace Program.Tests.SharedFormats
{
    /// <summary>The storage that 003's FormatDataProvider chooses for a point cloud.</summary>
    public class FormatDataProviderTests
    {
        [Fact]
        public void WhatIsOnDiskWinsOverThePreference()
        {
            using (var dir = new TempFolder())
            {
                // Square files in a route folder: a directory store, though a database is preferred.
                Directory.CreateDirectory(dir.File("0"));
                File.WriteAllBytes(Path.Combine(dir.File("0"), "1_2" + FormatDataProvider.PointCloudApiDatExtension), new byte[] { 7 });
                using (var storage = FormatDataProvider.GetPointcloudFileStorage(dir.Path, true, true))
                    Assert.IsType<SegmentedDirectoryFileStorage>(storage);

                // A files database in a route folder: a database store, though directories are preferred.
                using (var storage = new SegmentedDatabaseFileStorage(dir.File("db"), FormatNamingConvention.PointCloudDbFile, true, false))
                    storage.GetSegment("0", true).Write("1_2.cpc", s => s.WriteByte(9));
                using (var storage = FormatDataProvider.GetPointcloudFileStorage(dir.File("db"), false, true))
                {
                    Assert.IsType<SegmentedDatabaseFileStorage>(storage);
                    using (var read = storage.GetSegment("0", false).Read("1_2.cpc"))
                        Assert.Equal(9, read.ReadByte());
                }
            }
        }
    }
}
