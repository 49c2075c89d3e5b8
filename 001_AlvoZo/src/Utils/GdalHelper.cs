/*
 * Prepares the process for loading the native GDAL libraries kept under the given root directory.
 * It adds the Natives_x64 folder and its gdalplugins subfolder to the DLL search path, then points
 * four GDAL environment variables at the same two folders.
 */
using System;
using System.Diagnostics;
using Shared.Core.Common;
using System.Runtime.CompilerServices;

namespace AlvoZo.Utils {
    public static class GdalHelper {
        /// <summary>
        /// Win32 flag that limits default DLL searches to the application folder, System32 and
        /// folders added with AddDllDirectory.
        /// </summary>
        private const uint LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize(string strRootDir) {
            // For root C:\App this gives "C:\App//Natives_x64;C:\App//Natives_x64//gdalplugins",
            // which is split on ';' into two folders.
            var strGdalPluginPath = $"{strRootDir}//Natives_x64;{strRootDir}//Natives_x64//gdalplugins";
            if (Environment.OSVersion.Version.Major >= 6) {
                try {
                    var dllDirectories = strGdalPluginPath.Split(';');
                    foreach (var strPath in dllDirectories) {
                        Native.AddDllDirectory(strPath);
                    }

                    /*good practice*/
                    Native.SetDefaultDllDirectories(LOAD_LIBRARY_SEARCH_DEFAULT_DIRS);
                } catch (Exception) {
                    // Failures are swallowed, so setup continues with the environment variables.
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }

            var strGdalPlugins = $"{strRootDir}//Natives_x64;{strRootDir}//Natives_x64//gdalplugins";
            // Process-level variables, seen by native code in this process and by processes it
            // starts later.
            Environment.SetEnvironmentVariable("GDAL_PLUGINS", strGdalPlugins);

            var strGdalData = $"{strRootDir}//Natives_x64;{strRootDir}//Natives_x64//gdalplugins";
            Environment.SetEnvironmentVariable("GDAL_DATA", strGdalData);

            var strTileGdalPlugins = $"{strRootDir}//Natives_x64;{strRootDir}//Natives_x64//gdalplugins";
            Environment.SetEnvironmentVariable("TILE_GDAL_PLUGINS", strTileGdalPlugins);

            var strTileGdalData = $"{strRootDir}//Natives_x64;{strRootDir}//Natives_x64//gdalplugins";
            Environment.SetEnvironmentVariable("TILE_GDAL_DATA", strTileGdalData);
        }
    }
}
