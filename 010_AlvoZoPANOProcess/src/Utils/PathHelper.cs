using System;
using System.IO;
using System.Reflection;
using Shared.Core;
using Shared.Assembly;

namespace AlvoZo.PANOProcess.Utils
{
    /// <summary>
    /// Static class.
    /// This class contains methods to support the retrieval of global paths.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// Returns the path wich contains the bar layout to use at program start.
        /// </summary>
        public static string BarLayoutFilename { get { return UserSettingsPath + "barlayout.xml"; } }
        /// <summary>
        /// Returns the path for default project a the program start.
        /// </summary>
        public static string DefaultProjectPath { get { return UserSettingsPath + "LastProject.prn"; } }
        /// <summary>
        /// Returns the path to the settings file.
        /// </summary>
        public static string SettingsPath { get { return UserSettingsPath + "Settings.cnfg"; } }
        /// <summary>
        /// Returns the path to the map cache directory.
        /// </summary>
        public static string MapCachePath { get { return GlobalSettingsPath + "MapCache"; } }
        /// <summary>
        /// Returns the path to the user settings directory.
        /// </summary>
        public static string UserSettingsPath
        {
            // The returned path always ends with a backslash, so the properties above append a
            // file name directly, e.g. "...\Settings.cnfg". Company and product come from the
            // executing assembly's attributes, so changing them moves the settings folder.
            get
            {
                String path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\";
                path += Paths.GetAssemblyCompany(Assembly.GetExecutingAssembly()) + "\\";
                path += Paths.GetAssemblyProduct(Assembly.GetExecutingAssembly()) + "\\";

                return path;
            }
        }
        /// <summary>
        /// Returns the path to the global settings directory.
        /// </summary>
        public static string GlobalSettingsPath
        {
            get
            {
                // Same layout as UserSettingsPath, but under the machine-wide folder shared by all
                // users. MapCachePath appends "MapCache" without a trailing separator.
                String path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\";
                path += Paths.GetAssemblyCompany(Assembly.GetExecutingAssembly()) + "\\";
                path += Paths.GetAssemblyProduct(Assembly.GetExecutingAssembly()) + "\\";

                return path;
            }
        }

        /// <summary>
        /// Unlike the other path properties, this getter creates the directory if it is missing. It
        /// also leaves out the company and product folders.
        /// </summary>
        public static string GlobalTempPath
        {
            get
            {
                string globalTemp = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Temp\\";
                if (!Directory.Exists(globalTemp))
                    Directory.CreateDirectory(globalTemp);

                return globalTemp;
            }
        }
    
        /// <summary>
        /// Adds a "context directory extension" to the Windows TEMP path.
        /// </summary>
        /// <param name="strContext">The context directory extension.</param>
        /// <returns>The extended Windows TEMP path.</returns>
        public static string GetTempFolder(string strContext)
        {
            // GlobalTempPath is used only if the Windows TEMP path comes back null or empty.
            var tempPath = Path.GetTempPath();
            // if temp path is missing
            if (string.IsNullOrEmpty(tempPath))
                tempPath = PathHelper.GlobalTempPath;
            // GetEntryAssembly returns null when the code is hosted from unmanaged code, so the
            // calling assembly supplies the title instead.
            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
                assembly = Assembly.GetCallingAssembly();

            // Gives e.g. "<TEMP>\<title>\<context>". This method does not create the folder, and
            // an empty context leaves a trailing backslash.
            return Path.Combine(tempPath, (CoreTools.GetAssemblyTitle(assembly) + "\\" + strContext));
        }

        /// <summary>
        /// Same as GetTempFolder(strContext) but for a file(path).
        /// </summary>
        /// <param name="strContext">The context directory extension.</param>
        /// <param name="strFilename">File name only.</param>
        /// <returns>The path to the file</returns>
        public static string GetTempFilename(string strContext, string strFilename)
        {
            return Path.Combine(GetTempFolder(strContext), strFilename);
        }

        /// <summary>
        /// Check whether the path contains characters which are determined to have compatibility issues.
        /// </summary>
        /// <returns>true if the path has compatibility issues</returns>
        public static bool CheckPathForCompatibilityIssues(string strPath)
        {
            // Null or empty paths count as having no compatibility issues.
            if (string.IsNullOrEmpty(strPath))
                return false;

            strPath = strPath.ToLower();

            if (strPath.Contains("ů"))
                return true;
            if (strPath.Contains("Ç"))
                return true;
            if (strPath.Contains("ï¿½"))
                return true;
            if (strPath.Contains("à"))
                return true;
            
            // looks like it's valid, good!
            return false;
        }
	}
}
