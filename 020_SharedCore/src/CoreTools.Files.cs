using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Shared.Core
{
    public static partial class CoreTools
    {
        #region Files and directories

        /// <summary>
        /// True if the path names an existing file.
        /// </summary>
        public static bool IsFile(this string strPath)
        {
            return !string.IsNullOrEmpty(strPath) && File.Exists(strPath);
        }

        /// <summary>
        /// True if the path names an existing directory.
        /// </summary>
        public static bool IsDirectory(this string strPath)
        {
            return !string.IsNullOrEmpty(strPath) && Directory.Exists(strPath);
        }

        /// <summary>
        /// Checks, with a few short retries, that the file exists and can be opened exclusively
        /// (an outside tool may still hold it). With bThrow a failure throws instead of giving false.
        /// </summary>
        public static bool TestFileAccess(this string strFilename, bool bThrow = true)
        {
            Exception exLast = null;
            for (int i = 0; i < 10; i++)
            {
                if (!strFilename.IsFile())
                {
                    exLast = new FileNotFoundException("File not found: " + strFilename, strFilename);
                }
                else
                {
                    try
                    {
                        using (new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                        }
                        return true;
                    }
                    catch (IOException ex)
                    {
                        exLast = ex;
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        exLast = ex;
                        break;
                    }
                }
                Thread.Sleep(100);
            }
            if (bThrow)
                throw exLast;
            return false;
        }

        /// <summary>
        /// Lets everyone read, change and delete the file (see Shared.Assembly.Paths).
        /// </summary>
        public static void SetFullFilePermissions(string strFilename)
        {
            global::Shared.Assembly.Paths.SetFullFilePermissions(strFilename);
        }

        /// <summary>
        /// Creates the directory if it is missing.
        /// </summary>
        public static void CreateDirectory(string strPath)
        {
            if (!Directory.Exists(strPath))
                Directory.CreateDirectory(strPath);
        }

        /// <summary>
        /// Creates a new, unique directory in the temp folder and gives its path.
        /// </summary>
        public static string CreateTempDirectory()
        {
            string strPath;
            do
            {
                strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            }
            while (Directory.Exists(strPath) || File.Exists(strPath));
            Directory.CreateDirectory(strPath);
            return strPath;
        }

        /// <summary>
        /// Copies the files of a directory (and, with bRecursive, its sub-directories) into the destination,
        /// leaving out the directories listed in lstExclude (full paths). A source that doesn't exist copies nothing.
        /// </summary>
        public static void CopyDirectory(string strSource, string strDestination, IList<string> lstExclude, bool bRecursive)
        {
            if (!Directory.Exists(strSource) || IsExcluded(strSource, lstExclude))
                return;
            CreateDirectory(strDestination);
            foreach (string strFile in Directory.GetFiles(strSource))
                File.Copy(strFile, Path.Combine(strDestination, Path.GetFileName(strFile)), true);
            if (!bRecursive)
                return;
            foreach (string strDir in Directory.GetDirectories(strSource))
                CopyDirectory(strDir, Path.Combine(strDestination, Path.GetFileName(strDir)), lstExclude, true);
        }

        /// <summary>
        /// Total size in bytes of the files in the directory tree, without the directories listed in lstExclude (full paths).
        /// </summary>
        public static long GetDirectorySize(string strPath, IList<string> lstExclude)
        {
            if (IsExcluded(strPath, lstExclude))
                return 0;
            long lSize = 0;
            foreach (string strFile in Directory.GetFiles(strPath))
                lSize += new FileInfo(strFile).Length;
            foreach (string strDir in Directory.GetDirectories(strPath))
                lSize += GetDirectorySize(strDir, lstExclude);
            return lSize;
        }

        private static bool IsExcluded(string strDir, IList<string> lstExclude)
        {
            if (lstExclude == null || lstExclude.Count == 0)
                return false;
            string strFull = Path.GetFullPath(strDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return lstExclude.Any(x => !string.IsNullOrEmpty(x) &&
                string.Equals(Path.GetFullPath(x).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), strFull, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Deletes the directory if it exists. A failure (e.g. a file still in use) is swallowed unless bThrow;
        /// with bWaitUntilGone it waits (up to a few seconds) until the file system no longer shows the directory.
        /// </summary>
        public static void SaveDeleteDirectory(string strPath, bool bRecursive, bool bThrow = false, bool bWaitUntilGone = false)
        {
            try
            {
                if (!strPath.IsDirectory())
                    return;
                Directory.Delete(strPath, bRecursive);
                for (int i = 0; bWaitUntilGone && i < 50 && Directory.Exists(strPath); i++)
                    Thread.Sleep(100);
            }
            catch (Exception)
            {
                if (bThrow)
                    throw;
            }
        }

        /// <summary>
        /// Moves a directory; with bOverwrite an existing destination is replaced, otherwise the contents are merged into it
        /// (files already there are kept).
        /// </summary>
        public static void SaveMoveDirectory(string strSource, string strDestination, bool bOverwrite)
        {
            if (!strSource.IsDirectory())
                return;
            if (strDestination.IsDirectory())
            {
                if (bOverwrite)
                {
                    Directory.Delete(strDestination, true);
                }
                else
                {
                    foreach (string strFile in Directory.GetFiles(strSource))
                        SaveMoveFile(strFile, Path.Combine(strDestination, Path.GetFileName(strFile)), false, false);
                    foreach (string strDir in Directory.GetDirectories(strSource))
                        SaveMoveDirectory(strDir, Path.Combine(strDestination, Path.GetFileName(strDir)), false);
                    SaveDeleteDirectory(strSource, true);
                    return;
                }
            }
            string strParent = Path.GetDirectoryName(strDestination);
            if (!string.IsNullOrEmpty(strParent))
                CreateDirectory(strParent);
            Directory.Move(strSource, strDestination);
        }

        /// <summary>
        /// Copies a file, creating the destination directory. Without bOverwrite an existing destination is kept.
        /// A failure is swallowed unless bThrow.
        /// </summary>
        public static void SaveCopyFile(string strSource, string strDestination, bool bOverwrite = true, bool bThrow = false)
        {
            try
            {
                if (!bOverwrite && strDestination.IsFile())
                    return;
                string strParent = Path.GetDirectoryName(strDestination);
                if (!string.IsNullOrEmpty(strParent))
                    CreateDirectory(strParent);
                File.Copy(strSource, strDestination, bOverwrite);
            }
            catch (Exception)
            {
                if (bThrow)
                    throw;
            }
        }

        /// <summary>
        /// Moves a file, creating the destination directory. With bOverwrite an existing destination is replaced,
        /// otherwise it is kept and the source stays. A failure is swallowed unless bThrow.
        /// </summary>
        public static void SaveMoveFile(string strSource, string strDestination, bool bOverwrite = true, bool bThrow = false)
        {
            try
            {
                if (strDestination.IsFile())
                {
                    if (!bOverwrite)
                        return;
                    File.Delete(strDestination);
                }
                string strParent = Path.GetDirectoryName(strDestination);
                if (!string.IsNullOrEmpty(strParent))
                    CreateDirectory(strParent);
                File.Move(strSource, strDestination);
            }
            catch (Exception)
            {
                if (bThrow)
                    throw;
            }
        }

        /// <summary>
        /// Deletes the file if it exists. A failure is swallowed unless bThrow.
        /// </summary>
        public static void SafeDeleteFile(string strPath, bool bThrow = false)
        {
            try
            {
                if (strPath.IsFile())
                    File.Delete(strPath);
            }
            catch (Exception)
            {
                if (bThrow)
                    throw;
            }
        }

        /// <summary>
        /// Deletes the file and ignores every error.
        /// </summary>
        public static void DeleteFileQuietly(string strPath)
        {
            SafeDeleteFile(strPath, false);
        }

        #endregion

        #region Streams

        /// <summary>
        /// Copies the source from its current position to its end.
        /// </summary>
        public static void CopyStream(Stream streamSource, Stream streamDestination)
        {
            byte[] buffer = new byte[81920];
            int iRead;
            while ((iRead = streamSource.Read(buffer, 0, buffer.Length)) > 0)
                streamDestination.Write(buffer, 0, iRead);
        }

        /// <summary>
        /// Copies exactly iCount bytes from the source's current position; throws EndOfStreamException if it ends before.
        /// </summary>
        public static void CopyStream(Stream streamSource, Stream streamDestination, int iCount)
        {
            byte[] buffer = new byte[Math.Min(Math.Max(iCount, 1), 81920)];
            while (iCount > 0)
            {
                int iRead = streamSource.Read(buffer, 0, Math.Min(buffer.Length, iCount));
                if (iRead <= 0)
                    throw new EndOfStreamException();
                streamDestination.Write(buffer, 0, iRead);
                iCount -= iRead;
            }
        }

        #endregion
    }
}
