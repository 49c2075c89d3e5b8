/*
 * Finds the newest log file written by an optional logging assembly beside this one and lets the
 * user show it in Explorer. CheckLogfile does the search: it reads the log path by reflection,
 * caches the flush method and picks the most recently written matching file. Both public
 * properties call CheckLogfile until a file has been found, and LogFile also flushes the logger
 * before it returns the path. OpenLogFileInExplorer reads LogFile, so it runs the same search and
 * flush.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Shared.UI.Forms;

namespace Shared.FeedbackClient
{
    public static class LogfileAccess
    {
        /// <summary>
        /// Null until the first check; a true result stays cached, while a false one is checked
        /// again on every read.
        /// </summary>
        private static bool? _bIsLogFileAvailable;
        private static string _pathLogfile;
        private static MethodInfo _methodFlushBuffers;

        public static bool IsLogFileAvailable
        {
            get
            {
                // A false result is not cached, so a log created after an earlier failed check is
                // still found. CheckLogfile always assigns a value, so .Value below never sees
                // null.
                if (!_bIsLogFileAvailable.HasValue || !_bIsLogFileAvailable.Value)
                {
                    CheckLogfile();
                }

                return _bIsLogFileAvailable.Value;
            }
        }

        public static string LogFile
        {
            get
            {
                if (!_bIsLogFileAvailable.HasValue || !_bIsLogFileAvailable.Value)
                {
                    CheckLogfile();
                }

                // Flushing on every read brings the file on disk up to date before a caller
                // attaches or opens it.
                if (_methodFlushBuffers != null)
                {
                    _methodFlushBuffers.Invoke(null, null);
                }

                return _pathLogfile;
            }
        }

        private static void CheckLogfile()
        {
            // Reset first so that any failure below leaves the state at unavailable with no path.
            _bIsLogFileAvailable = false;
            _pathLogfile = null;

            try
            {
                string strFilename = Path.Combine(Path.GetDirectoryName(typeof(LogfileAccess).Assembly.Location), "Shared.Log4j.dll");
                if (File.Exists(strFilename))
                {
                    Type typeLog4j = System.Reflection.Assembly.Load("Shared.Log4j").GetType("Shared.Log4j.Log4jSettings");
                    string strLogfilePath = (string) typeLog4j.GetProperty("FilePath", BindingFlags.Static | BindingFlags.Public).GetValue(typeLog4j, null);

                    if (!string.IsNullOrEmpty(strLogfilePath))
                    {
                        _methodFlushBuffers = typeLog4j.GetMethod("FlushBuffers");
                        if (_methodFlushBuffers != null)
                        {
                            _methodFlushBuffers.Invoke(null, null);
                        }

                        string strExtension = Path.GetExtension(strLogfilePath);
                        // For a configured path such as logs\app.log the pattern is app*.log*,
                        // which also matches rolled files such as app.log.1.
                        string[] aszLogFiles = Directory.GetFiles(Path.GetDirectoryName(strLogfilePath), Path.GetFileNameWithoutExtension(strLogfilePath) + "*" + strExtension + "*");

                        List<FileInfo> lstFileInfos = new List<FileInfo>();
                        foreach (string strLogFile in aszLogFiles)
                        {
                            lstFileInfos.Add(new FileInfo(strLogFile));
                        }

                        if (lstFileInfos.Count > 0)
                        {
                            // Sorted newest first, so index 0 is the file written last.
                            lstFileInfos.Sort(CompareFileInfo);

                            _pathLogfile = lstFileInfos[0].FullName;
                            _bIsLogFileAvailable = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static int CompareFileInfo(FileInfo x, FileInfo y)
        {
            // Negating the comparison reverses the order to descending write time.
            return -x.LastWriteTime.CompareTo(y.LastWriteTime);
        }

        public static void OpenLogFileInExplorer(IWin32Window owner = null)
        {
            if (File.Exists(LogFile))
            {
                string strDirectory = string.Format(@"/select,""{0}""", LogFile);

                try
                {
                    ProcessStartInfo infoExplorer = new ProcessStartInfo("explorer.exe", strDirectory);
                    Process.Start(infoExplorer);
                }
                catch (Exception)
                {
                    TemplateMessageBox.Show(owner, "Cannot open Explorer.", LogFile);
                }
            }
            else if (Directory.Exists(Path.GetDirectoryName(LogFile)))
            {
                // When the file is gone but its folder still exists, Explorer selects the folder
                // instead; with a null path File.Exists and Directory.Exists both return false, so
                // neither branch runs.
                string strDirectory = string.Format(@"/select,""{0}""", Path.GetDirectoryName(LogFile));

                try
                {
                    ProcessStartInfo infoExplorer = new ProcessStartInfo("explorer.exe", strDirectory);
                    Process.Start(infoExplorer);
                }
                catch (Exception)
                {
                    TemplateMessageBox.Show(owner, "Cannot open Explorer.", Path.GetDirectoryName(LogFile));
                }
            }
        }
    }
}
