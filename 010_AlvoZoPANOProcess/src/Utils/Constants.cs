using System;
using System.IO;
using System.Text.RegularExpressions;
using Shared.Formats.Utils;

namespace AlvoZo.PANOProcess
{
    // The names of the converter's output and input files. They came with the code only as
    // names; the values are chosen here to agree with Shared.Formats' FormatNamingConvention,
    // which the packager, uploader and viewer share.

    /// <summary>
    /// File extensions and magic numbers of the point-cloud tiles.
    /// </summary>
    public static class AlvoZoHelper
    {
        /// <summary>Extension of a point-cloud square (tile) file.</summary>
        public const string CpcDataFileExtension = FormatNamingConvention.PointCloudCpcFileExt;
        /// <summary>Extension of the temporary segment files a route is collected in before tiling.</summary>
        public const string TempSegmentFileExtension = ".seg";
        /// <summary>The metadata version that an existing output must have to be appended to.</summary>
        public const string PanoramaPointCloudMetaMagicNumberNum = global::Shared.Formats.Pointcloud.PointCloudMetaData.MagicNumber_1_6;
        /// <summary>Postfix of the folder that holds an input's solid (terrain) data.</summary>
        public const string SolidDataDirectoryPostfix = "_solid";
    }

    /// <summary>
    /// Names of the files and folders of a conversion's output.
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>The point-cloud metadata file (PointCloudMetaData) in the point-cloud folder.</summary>
        public const string PointCoveragePath = FormatNamingConvention.PointCloudFile;
        /// <summary>Copy of the conversion log that a resumed conversion works on.</summary>
        public const string ConversionLogLastProgramCallFilename = "lastProgramCall.log";
        /// <summary>Search pattern of a coordinate-system file beside the input.</summary>
        public const string CoordinateSystemFileName = "*.crs";
        /// <summary>Temporary folder of the Potree output.</summary>
        public const string PotreeRenamePath = "potree";
        /// <summary>The project file written beside the point-cloud folder.</summary>
        public const string WatchFileName = FormatNamingConvention.ModelCcf;
        /// <summary>Folder of screenshots in the point-cloud folder (lower case).</summary>
        public const string screenshotDir = "screenshots";
    }

    /// <summary>
    /// Names in the point-cloud output folder.
    /// </summary>
    public static class PointcloudHelper
    {
        /// <summary>The point-cloud folder of a conversion's output.</summary>
        public const string PointCoveragePath = FormatNamingConvention.PointCloudPath;
        /// <summary>Flag file that marks an output written to the files database.</summary>
        public const string CreateScreenshotHDSquaresPostfix = FormatNamingConvention.PointCloudDbFile;
    }

    /// <summary>
    /// Names of settings, log and grid files.
    /// </summary>
    public static class ShellHelper
    {
        /// <summary>Extension of a renamed earlier metadata file ("PointCoverage0.ccf").</summary>
        public const string PanoSettingsFileExtention = ".ccf";
        /// <summary>Search pattern of the quasigeoid grid file (BKG binary grid).</summary>
        public const string UndulatorFileName = "*.gcg";
        /// <summary>The project file written beside the point-cloud folder.</summary>
        public const string WatchFileName = ApplicationHelper.WatchFileName;
        /// <summary>Folder of the conversion logs in the output folder.</summary>
        public const string confAndLogSuggestionDir = "log";
        /// <summary>Extension of a conversion log.</summary>
        public const string conversionLogFileExtention = ".log";
    }

    /// <summary>
    /// The free physical memory, read again on each <see cref="Update"/>.
    /// </summary>
    public static class MemoryManager
    {
        /// <summary>Free physical memory in bytes, as of the last <see cref="Update"/>.</summary>
        public static ulong FreePhysicalMemory { get; private set; }

        /// <summary>
        /// Reads the free physical memory: /proc/meminfo's MemAvailable where there is one (Linux),
        /// else the operating system's count.
        /// </summary>
        public static void Update()
        {
            if (File.Exists("/proc/meminfo"))
            {
                var match = Regex.Match(File.ReadAllText("/proc/meminfo"), @"MemAvailable:\s+(\d+)\s*kB");
                if (match.Success)
                {
                    FreePhysicalMemory = ulong.Parse(match.Groups[1].Value) * 1024;
                    return;
                }
            }
            FreePhysicalMemory = new Microsoft.VisualBasic.Devices.ComputerInfo().AvailablePhysicalMemory;
        }
    }
}
