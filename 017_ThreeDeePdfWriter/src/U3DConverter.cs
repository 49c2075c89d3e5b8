using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;


namespace ThreeDeePdfWriter
{
    /// <summary>
    /// Class for converting of OBJ+MTL to U3D format
    /// </summary>
    public class U3DConverter
    {
        /// <summary>
        /// Convert from OBJ+MTL to U3D
        /// </summary>
        /// <param name="strObjectsFilename">Input OBJ file name</param>
        /// <param name="strMaterialsFilename">Input MATERIALS file name</param>
        /// <param name="strOutFilename">Output U3D file name</param>
        /// <returns>True if the output file does not exist after conversion</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Convert(string strObjectsFilename, string strMaterialsFilename, string strOutFilename)
        {
            // The temporary directory sits next to the OBJ file, so that folder must be writable
            // for the converter.
            var tmpDirectory = Path.Combine(Path.GetDirectoryName(strObjectsFilename), Protection.GetString(2220));

            
            string strConvAppPath;
            // Two converter builds are chosen by OS bitness. Both must be shipped next to the
            // entry assembly.
            if (Environment.Is64BitOperatingSystem)
            {
                strConvAppPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), Protection.GetString(2246));
            }
            else
            {
                strConvAppPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), Protection.GetString(2328));
            }

            // The setting MeshconvPath, where given, names the converter; one that isn't there is
            // reported rather than run.
            string strSetting = ConfigurationManager.AppSettings["MeshconvPath"];
            if (!String.IsNullOrEmpty(strSetting))
            {
                strConvAppPath = strSetting;
            }
            if (!File.Exists(strConvAppPath))
            {
                throw new FileNotFoundException("The U3D converter (meshconv) is not there; set MeshconvPath in the program's settings.", strConvAppPath);
            }

            // Argument order is fixed: objects, materials, temp directory, output. Each part is
            // wrapped by the same separators, so paths containing those separator characters would
            // break the command line.
            string arguments = Protection.GetString(2410) +
                               strObjectsFilename +
                               Protection.GetString(2416) +
                               strMaterialsFilename +
                               Protection.GetString(2416) +
                               tmpDirectory +
                               Protection.GetString(2416) +
                               strOutFilename +
                               Protection.GetString(2410);

            ProcessStartInfo startInfo = new ProcessStartInfo(strConvAppPath, arguments);
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            using (Process process = Process.Start(startInfo))
            {
                // This blocks with no timeout. A converter that hangs stalls the caller forever.
                process.WaitForExit();
            }

            // WAIT FOR FINISH
            Thread.Sleep(1000);

            // Inverted result: true means the output file is missing, i.e. the conversion failed.
            return !File.Exists(strOutFilename);
        }
    }
}
