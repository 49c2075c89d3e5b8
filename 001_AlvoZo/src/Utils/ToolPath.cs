using System;
using System.Configuration;
using System.IO;

namespace AlvoZo.Utils
{
    /// <summary>
    /// Finds the outside programs and their folders that the exporters and batch tools start
    /// (ogr2ogr, the little-planet stitcher, meshconv, the SketchUp exporter).
    /// </summary>
    public static class ToolPath
    {
        /// <summary>
        /// The program: the application setting "Tool.&lt;file name&gt;" where it is set, else
        /// strRelative below the program's folder where that file is there, else the program of
        /// that name (without .exe) on PATH. Where none is there, the path below the program's
        /// folder comes back, and starting it reports the missing file.
        /// </summary>
        public static string Find(string strRelative)
        {
            string strDefault = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strRelative);
            string strName = Path.GetFileName(strDefault);
            string strSetting = ConfigurationManager.AppSettings["Tool." + strName];
            if (!string.IsNullOrEmpty(strSetting)) return strSetting;
            if (File.Exists(strDefault)) return strDefault;

            foreach (string strDir in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
            {
                foreach (string strFile in new[] { strName, Path.GetFileNameWithoutExtension(strName) })
                {
                    if (strDir.Length > 0 && File.Exists(Path.Combine(strDir, strFile))) return Path.Combine(strDir, strFile);
                }
            }

            return strDefault;
        }

        /// <summary>
        /// A folder of tool data: the application setting "Tool.&lt;strRelative&gt;" where it is
        /// set, else strRelative below the program's folder where it is there, else null (the
        /// tools then use their own).
        /// </summary>
        public static string Folder(string strRelative)
        {
            string strDefault = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strRelative);
            string strSetting = ConfigurationManager.AppSettings["Tool." + strRelative];
            if (!string.IsNullOrEmpty(strSetting)) return strSetting;
            return Directory.Exists(strDefault) ? strDefault : null;
        }
    }
}
