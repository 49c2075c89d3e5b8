// Stand-in for SevenZipSharp (namespace SevenZip): runs Debian's 7z command (p7zip-full), found
// on PATH, for the extractor and the compressor.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SevenZip
{
    /// <summary>
    /// Runs the 7z command line tool.
    /// </summary>
    internal static class SevenZipTool
    {
        /// <summary>Quotes one argument for the command line.</summary>
        internal static string Quote(string value)
        {
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Runs 7z with the given arguments; standard output goes to stdout where given, else it
        /// is returned as text. A non-zero exit code throws a SevenZipException with 7z's message.
        /// </summary>
        internal static string Run(string args, string workingDirectory = null, Stream stdout = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("7z", args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (workingDirectory != null)
            {
                info.WorkingDirectory = workingDirectory;
            }
            Process process;
            try
            {
                process = Process.Start(info);
            }
            catch (Exception ex)
            {
                throw new SevenZipException("7z could not be started: " + ex.Message);
            }
            using (process)
            {
                // No password prompt: 7z reads end of input and fails instead.
                process.StandardInput.Close();
                StringBuilder err = new StringBuilder();
                process.ErrorDataReceived += (s, e) => { if (e.Data != null) { err.AppendLine(e.Data); } };
                process.BeginErrorReadLine();
                string text = null;
                if (stdout != null)
                {
                    process.StandardOutput.BaseStream.CopyTo(stdout);
                }
                else
                {
                    text = process.StandardOutput.ReadToEnd();
                }
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new SevenZipException("7z failed (exit code " + process.ExitCode + "): " + err.ToString().Trim() + (text ?? string.Empty).Trim());
                }
                return text;
            }
        }

        /// <summary>A new empty folder under the temp path.</summary>
        internal static string NewTempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sevenzip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
