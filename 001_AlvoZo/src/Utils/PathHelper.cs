/*
 * Builds file-system locations for the application: per-user settings files under the roaming
 * application-data folder, a shared tile cache under the machine-wide data folder, and scratch
 * files under the system temp folder grouped by a context subfolder. Each path property recomputes
 * its string on every read from the company and product attributes of this class's assembly. Each
 * root ends in a separator so that fixed file and folder names can be appended directly. The
 * remaining helpers add trailing separators, test whether one path lies inside another, compute
 * relative paths through Uri, and flag paths holding @, $, # or +.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Shared.Core;
using AlvoZo.Properties;

namespace AlvoZo.Utils
{
    public static class PathHelper
    {
        /// <summary>
        /// Resolves to the roaming per-user root plus the layout file name; no directory is created
        /// on disk.
        /// </summary>
        public static string DockLayoutFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return UserSettingsPath + "DockLayout.xml"; }
        }

        public static string BarLayoutFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return UserSettingsPath + "BarLayout.xml"; }
        }

        /// <summary>
        /// Sits in the same folder as BarLayoutFilename, with an extra suffix after the extension,
        /// so the two files lie side by side.
        /// </summary>
        public static string BarLayoutTempFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return UserSettingsPath + "BarLayout.xml_Temp"; }
        }

        public static string DefaultProjectPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UserSettingsPath + @"Projects\Default.p3dp";
            }
        }

        public static string SettingsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The trailing backslash lets callers append a file name directly.
                return UserSettingsPath + @"Settings\";
            }
        }

        public static string MapCachePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Rooted at the machine-wide folder rather than the per-user one, so every user of
                // the machine shares the tile cache.
                return GlobalSettingsPath + @"Tiles\";
            }
        }

        public static string LocalCalleToDataPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the other roots, this one has no company or product segment taken from
                // assembly attributes.
                String strPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\CalleTo\";
                return strPath;
            }
        }

        public static string UserSettingsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Three segments each ending in a backslash give ApplicationData\Company\Product\.
                // NoInlining keeps GetExecutingAssembly resolving to this class's assembly rather
                // than a caller's.
                String strPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\";
                strPath += global::Shared.Assembly.Paths.GetAssemblyCompany(Assembly.GetExecutingAssembly()) + @"\";
                strPath += global::Shared.Assembly.Paths.GetAssemblyProduct(Assembly.GetExecutingAssembly()) + @"\";
                return strPath;
            }
        }

        public static string GlobalSettingsPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same layout as UserSettingsPath but rooted at CommonApplicationData.
                String strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\";
                strPath += global::Shared.Assembly.Paths.GetAssemblyCompany(Assembly.GetExecutingAssembly()) + @"\";
                strPath += global::Shared.Assembly.Paths.GetAssemblyProduct(Assembly.GetExecutingAssembly()) + @"\";
                return strPath;
            }
        }

        public static string GlobalTempPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the other roots, reading this property creates the folder when it is
                // absent, including any missing parents.
                String strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Temp") + Path.DirectorySeparatorChar;
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                return strPath;
            }
        }


        /// <summary>The context (temp subfolder) of generated files that belong to no other, e.g. a model's panorama positions.</summary>
        public const string DEFAULT_TEMP_DIR_NAME = "Temp";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTempFolder(String strContext)
        {
            // Yields system temp\entry assembly title\context. The folder is not created here, so
            // callers must create it before writing into it.
            return Path.Combine(Path.GetTempPath(), CoreTools.GetAssemblyTitle(Assembly.GetEntryAssembly()), strContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTempFilename(String strContext, String strFilename)
        {
            return Path.Combine(GetTempFolder(strContext), strFilename);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRandomTempFilename(String strContext)
        {
            // GetRandomFileName only produces a name; nothing is created on disk.
            return Path.Combine(GetTempFolder(strContext), Path.GetRandomFileName());
        }

        /// <summary>
        /// Check path for symbols, that may cause troubles in the conversion
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPathForCompatibilityIssues(String strPath)
        {
            // A null or empty path counts as having no issue.
            if (String.IsNullOrEmpty(strPath))
            {
                return false;
            }

            String strCheckPath = strPath.ToLower();
            // The first of the four characters found returns true.
            if (strCheckPath.Contains("@"))
            {
                return true;
            }

            if (strCheckPath.Contains("$"))
            {
                return true;
            }

            if (strCheckPath.Contains("#"))
            {
                return true;
            }

            if (strCheckPath.Contains("+"))
            {
                return true;
            }

            return false;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSubPathOf(string path, string baseDirPath)
        {
            // Both paths get forward slashes turned into backslashes and a trailing backslash
            // before GetFullPath, so "C:\data\" is not taken to contain "C:\database\". A path
            // equal to the base counts as a sub-path, and case is ignored.
            string normalizedPath = Path.GetFullPath(WithEnding(path.Replace('/', '\\'), "\\"));
            string normalizedBaseDirectoryPath = Path.GetFullPath(WithEnding(baseDirPath.Replace('/', '\\'), "\\"));

            return normalizedPath.StartsWith(normalizedBaseDirectoryPath, StringComparison.OrdinalIgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string WithEnding(string str, string ending)
        {
            // A null or empty input returns the ending alone.
            if (String.IsNullOrEmpty(str))
            {
                return ending;
            }

            string result = str;

            // Add missing part to the end of the string
            for (int i = 0; i <= ending.Length; i++)
            {
                string tmp = result + Right(ending, i);
                if (tmp.EndsWith(ending))
                {
                    return tmp;
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Right(string value, int length)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", length,
                  "Length is less than zero");
            }

            // A length at or beyond the string's length returns the whole value, and length 0
            // yields "".
            return (length < value.Length) ? value.Substring(value.Length - length) : value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRelativePath(string filespec, string folder)
        {
            // The Uri constructor needs an absolute path; a relative string throws
            // UriFormatException.
            Uri pathUri = new Uri(filespec);
            // Folders must end in a slash
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folder += Path.DirectorySeparatorChar;
            }
            // Without the trailing separator, MakeRelativeUri treats the folder's last segment as
            // a file, and the result climbs one level too high.
            Uri folderUri = new Uri(folder);
            // MakeRelativeUri returns an escaped, forward-slash form, so slashes are converted and
            // escapes undone. For example, C:\p\a b.txt against C:\p gives "a b.txt".
            return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString().Replace('/', Path.DirectorySeparatorChar));
        }

    }
}
