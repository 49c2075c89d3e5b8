/*
 * Tests two registry helpers: the project file association, and the per-user value that turns
 * updates off. The association test writes a one-line program and compiles it with mcs against the
 * viewer assembly that sits beside the tests. It then runs that program with mono and compares the
 * four results it prints. Run starts each external program with its output captured. The update
 * test uses a product name made unique by a GUID and removes its registry key in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using AlvoZo.Utils;
using Microsoft.Win32;
using Xunit;

namespace Program.Tests.AlvoZo
{
    public class RegistryHelperTests
    {
        [Fact]
        public void ProjectAssociationIsWrittenReadAndRemoved()
        {
            // The associations name the entry program, which the test host's domain lacks: the job runs
            // in a small program beside AlvoZo.Viewer.exe, compiled by the test.
            string strDir = Path.GetDirectoryName(typeof(RegistryHelper).Assembly.Location);
            // The GUID gives the source file and the program unique names, so repeated runs never
            // overwrite each other's files.
            string strName = "Associate-" + Guid.NewGuid().ToString("N");
            string strSource = Path.Combine(Path.GetTempPath(), strName + ".cs");
            string strExe = Path.Combine(strDir, strName + ".exe");
            // The program prints the results of associate, check, disassociate and check, joined
            // by spaces. The expected "True True True False" means that each call reported success
            // and that each check matched the state at that point.
            File.WriteAllText(strSource,
                "using AlvoZo.Utils; class P { static void Main() { System.Console.Write(" +
                "RegistryHelper.AssociateProject() + \" \" + RegistryHelper.IsProjectAssociated() + \" \" + " +
                "RegistryHelper.DisassociateProject() + \" \" + RegistryHelper.IsProjectAssociated()); } }");
            try
            {
                // An empty result means mcs exited with 0; otherwise its stdout and stderr become
                // the assertion's actual value, so the compiler messages show in the failure.
                Assert.Equal("", Run("mcs", "-r:\"" + Path.Combine(strDir, "AlvoZo.Viewer.exe") + "\" -out:\"" + strExe + "\" \"" + strSource + "\"", true));
                Assert.Equal("True True True False", Run("mono", "\"" + strExe + "\"", false));
            }
            finally
            {
                File.Delete(strSource);
                // The program was written beside AlvoZo.Viewer.exe, so at run time mono resolves
                // the referenced assembly from that same folder; both files are deleted even when
                // an assertion fails.
                File.Delete(strExe);
            }
        }

        private static string Run(string strProgram, string strArguments, bool bErrorsOnly)
        {
            // Redirecting the output streams requires UseShellExecute to be false.
            var info = new ProcessStartInfo(strProgram, strArguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                // Both streams are read to their end before WaitForExit, so the process can finish
                // writing before the wait.
                string strOut = process.StandardOutput.ReadToEnd();
                string strErr = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // When bErrorsOnly is set, an exit code of 0 gives an empty string and any other
                // code gives stdout followed by stderr. Otherwise the trimmed stdout is returned,
                // whatever the exit code.
                return bErrorsOnly ? (process.ExitCode == 0 ? "" : strOut + strErr) : strOut.Trim();
            }
        }

        [Fact]
        public void UpdatesDisabledByTheUsersRegistryValue()
        {
            string strProduct = "Test-" + Guid.NewGuid().ToString("N");
            string strKey = @"SOFTWARE\OBVIVIA\" + strProduct;
            try
            {
                // Before the key exists, the helper must report that updates are enabled.
                Assert.False(RegistryHelper.IsUpdateDisabled(strProduct));

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(strKey))
                {
                    // The value is stored as the integer 1 under the current user's key for this
                    // product name.
                    key.SetValue("DisableUpdate", 1);
                }
                Assert.True(RegistryHelper.IsUpdateDisabled(strProduct));
            }
            finally
            {
                // Passing false means no exception is thrown when the key was never created, for
                // example when the first assertion failed.
                Registry.CurrentUser.DeleteSubKeyTree(strKey, false);
            }
        }
    }
}
