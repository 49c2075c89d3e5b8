/*
 * Registers, checks and removes the Windows shell links that make this program open its model,
 * project and solution file types and handle a custom URL scheme, and reads a per-product switch
 * that turns automatic updates off. Each write or check first goes through the merged
 * HKEY_CLASSES_ROOT view and, if that throws, falls back to the per-user Software\Classes branch
 * under HKEY_CURRENT_USER. The grouped model, project and solution methods only pass fixed
 * extension and ProgId pairs to the generic AssociateFiletype, DisassociateFiletype and
 * IsFiletypeAssociated helpers. Every registered icon and open command points at the running entry
 * executable, so a link counts as present only when its command names that same executable.
 */
namespace AlvoZo.Utils
{
    using log4net;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;

    /// <summary>
    /// Holds no state: every call reads or writes the registry afresh, so results can change
    /// between calls if another process edits the same keys.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// The methods below pass these values as literals rather than through these constants, so
        /// a change here has to be made there as well.
        /// </summary>
        public const string LocalModelFiletypeExtension = ".ccf";
        public const string StreamingModelFiletypeExtension = ".zcf";
        public const string PanoramaMetaFiletypeExtension = ".meta";
        public const string ProjectFiletypeExtension = ".p3dp";
        public const string SolutionFiletypeExtension = ".p3dsln";
        /// <summary>
        /// Scheme name: once AssociateUrl has succeeded, links of the form calleto:... are handed
        /// to this program.
        /// </summary>
        public const string ViewerUrlProtocol = "calleto";

        /// <summary>Trägt die 3D-Modell-Dateitypen in die Registry des aktuell angemeldeten Users ein.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AssociateModels()
        {
            // The && chain stops at the first failure: if .ccf cannot be registered, .zcf and
            // .meta are not attempted. If a later type fails, the earlier ones stay registered.
            // All three use icon id 0.
            bool associated = AssociateFiletype(".ccf", "Object3D.CompressedContinuum", 0);
            associated = associated && AssociateFiletype(".zcf", "Object3D.CompressedStreaming", 0);
            associated = associated && AssociateFiletype(".meta", "Object3D.Meta", 0);
            return associated;
        }

        /// <summary>Fragt ab, ob die 3D-Modell-Dateitypen aktuell verknüpft sind.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AreModelsAssociated()
        {
            // True only if all three types point at this executable; evaluation stops at the first
            // type that does not.
            bool associated = IsFiletypeAssociated(".ccf", "Object3D.CompressedContinuum");
            associated = associated && IsFiletypeAssociated(".zcf", "Object3D.CompressedStreaming");
            associated = associated && IsFiletypeAssociated(".meta", "Object3D.Meta");
            return associated;
        }

        /// <summary>Löst die Verknüpfungen der 3D-Modell-Dateitypen mit dem Produkt.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DisassociateModels()
        {
            // Returns false as soon as one removal reports failure, and the remaining types are
            // not touched.
            bool removed = DisassociateFiletype(".ccf", "Object3D.CompressedContinuum");
            removed = removed && DisassociateFiletype(".zcf", "Object3D.CompressedStreaming");
            removed = removed && DisassociateFiletype(".meta", "Object3D.Meta");
            return removed;
        }

        /// <summary>Trägt alle CalleTo-3D-Projektdateitypen in die Registry des aktuell angemeldeten Users ein.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AssociateProject() => 
            AssociateFiletype(".p3dp", "AlvoZo.Entity.DocumentProject", 0);

        /// <summary>
        /// Checks only the .p3dp extension; true when either hive's open command for the ProgId
        /// names this executable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsProjectAssociated() => 
            IsFiletypeAssociated(".p3dp", "AlvoZo.Entity.DocumentProject");

        /// <summary>Löst die Verknüpfungen der Project Dateitypen mit dem Produkt.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DisassociateProject() => 
            DisassociateFiletype(".p3dp", "AlvoZo.Entity.DocumentProject");

        /// <summary>Trägt den CalleTo-3D-Solution-Dateityp in die Registry des aktuell angemeldeten Users ein.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AssociateSolution() => 
            AssociateFiletype(".p3dsln", "AlvoZo.Entity.DocumentSolution", 0);

        /// <summary>
        /// Same check as IsProjectAssociated, for the .p3dsln extension and its ProgId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSolutionAssociated() => 
            IsFiletypeAssociated(".p3dsln", "AlvoZo.Entity.DocumentSolution");

        /// <summary>Löst die Verknüpfungen der Solution Dateitypen mit dem Produkt.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DisassociateSolution() => 
            DisassociateFiletype(".p3dsln", "AlvoZo.Entity.DocumentSolution");

        /// <summary>Trägt einen Dateityp in die Registry des aktuell angemeldeten Users ein.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AssociateFiletype(string strExtension, string strId, int iIconId)
        {
            // First attempt writes through HKEY_CLASSES_ROOT, which typically needs administrator
            // rights; any exception drops through to the per-user attempt below.
            try
            {
                // Existing trees for the extension and the ProgId are deleted first, so stale
                // verbs, icons or an older ProgId from an earlier registration do not survive next
                // to the new values.
                if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strExtension) != null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strExtension);
                }
                if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strId) != null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strId);
                }
                // The extension key's default value names the ProgId, e.g. .p3dp →
                // AlvoZo.Entity.DocumentProject; the shell follows that link to find the icon and
                // open command.
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strExtension).SetValue("", strId);
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strId))
                {
                    key.SetValue("", strExtension);
                    Uri uri = new Uri(Assembly.GetEntryAssembly().CodeBase);
                    // Icon reference is the quoted path plus a negative number, which the shell
                    // reads as a resource id: iIconId 0 gives "C:\Apps\Tool.exe",-0.
                    key.CreateSubKey("DefaultIcon").SetValue("", QuotePath(uri.LocalPath) + ",-" + iIconId);
                    // The shell puts the opened file's path in place of %1; both parts are quoted
                    // so paths with spaces stay single arguments. IsFiletypeAssociated compares
                    // against exactly this string, so the two must change together.
                    key.CreateSubKey(@"shell\open\command").SetValue("", QuotePath(uri.LocalPath) + @" ""%1""");
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Fallback writes the same layout under HKEY_CURRENT_USER\Software\Classes, which the
            // current user can normally write without elevation and which Windows merges into
            // HKEY_CLASSES_ROOT for that user.
            try
            {
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + strExtension) != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + strExtension);
                }
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + strId) != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + strId);
                }
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + strExtension).SetValue("", strId);
                using (Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + strId))
                {
                    key2.SetValue("", strExtension);
                    Uri uri2 = new Uri(Assembly.GetEntryAssembly().CodeBase);
                    key2.CreateSubKey("DefaultIcon").SetValue("", QuotePath(uri2.LocalPath) + ",-" + iIconId);
                    key2.CreateSubKey(@"shell\open\command").SetValue("", QuotePath(uri2.LocalPath) + @" ""%1""");
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only when both attempts threw; the exception details are discarded.
            return false;
        }

        /// <summary>Löst die Verknüpfung des Dateitypen mit dem Produkt.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DisassociateFiletype(string strExtension, string strId)
        {
            // Stays false only if both passes threw; one pass that completes, even with nothing to
            // delete, makes the result true.
            bool removed = false;
            try
            {
                // Missing keys are skipped instead of deleted, so removing a link that was never
                // made still counts as success.
                if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strExtension) != null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strExtension);
                }
                if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strId) != null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strId);
                }
                removed = true;
            }
            catch (Exception)
            {
            }
            // Runs whatever the first pass did, so entries in the per-user branch are removed too.
            try
            {
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + strExtension) != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + strExtension);
                }
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + strId) != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + strId);
                }
                removed = true;
            }
            catch (Exception)
            {
            }
            return removed;
        }

        /// <summary>Prüft, ob ein Dateityp mit dem Produkt verknüpft ist.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFiletypeAssociated(string strExtension, string strProgId)
        {
            // True when either hive holds an open command equal to the quoted current executable
            // path followed by "%1", case ignored; a missing key at any level leaves that hive's
            // part false.
            bool associated = false;
            try
            {
                // Only the extension key's existence is checked; its default value is not compared
                // with strProgId.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strExtension);
                if (key != null)
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strProgId);
                    if (key != null)
                    {
                        key = key.OpenSubKey(@"shell\open\command");
                        if (key != null)
                        {
                            // GetValue("") reads the default value; a null or non-string value
                            // throws on the cast or on Equals, and the catch then leaves this
                            // hive's result false.
                            string command = (string) key.GetValue("");
                            Uri uri = new Uri(Assembly.GetEntryAssembly().CodeBase);
                            associated = command.Equals(QuotePath(uri.LocalPath) + @" ""%1""", StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // The per-user result is ORed into the first one, so a match in either hive is enough.
            try
            {
                Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + strExtension);
                if (key2 != null)
                {
                    key2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + strProgId);
                    if (key2 != null)
                    {
                        key2 = key2.OpenSubKey(@"shell\open\command");
                        if (key2 != null)
                        {
                            string userCommand = (string) key2.GetValue("");
                            Uri uri2 = new Uri(Assembly.GetEntryAssembly().CodeBase);
                            associated = associated || userCommand.Equals(QuotePath(uri2.LocalPath) + @" ""%1""", StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return associated;
        }

        /// <summary>Trägt den Scheme-Handler für Webviewer in die Registry des aktuell angemeldeten Users ein.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AssociateUrl()
        {
            // Registers the scheme in the same two steps as AssociateFiletype: HKEY_CLASSES_ROOT
            // first, then the per-user classes branch if that throws.
            try
            {
                if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("calleto") != null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("calleto");
                }
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("calleto"))
                {
                    // The default value is the display name of the scheme.
                    key.SetValue("", "URL:CalleToViewerUrl");
                    // The empty "URL Protocol" value is what marks this key as a URL scheme
                    // handler, so links starting with "calleto:" start the program.
                    key.SetValue("URL Protocol", "");
                    key.SetValue("Viewer", "AlvoZo.Viewer.exe");
                    Uri uri = new Uri(Assembly.GetEntryAssembly().CodeBase);
                    // The icon id is fixed at 0 here, giving the same ",-0" suffix as the file
                    // types.
                    key.CreateSubKey("DefaultIcon").SetValue("", QuotePath(uri.LocalPath) + ",-" + 0);
                    // Opening a calleto: link runs the executable with the whole URL as its single
                    // quoted argument in place of %1.
                    key.CreateSubKey(@"shell\open\command").SetValue("", QuotePath(uri.LocalPath) + @" ""%1""");
                }
                return true;
            }
            catch (Exception)
            {
            }
            try
            {
                // Per-user fallback mirrors the block above, including the empty URL Protocol
                // marker.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\calleto") != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\calleto");
                }
                using (Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\calleto"))
                {
                    key2.SetValue("", "URL:CalleToViewerUrl");
                    key2.SetValue("URL Protocol", "");
                    key2.SetValue("Viewer", "AlvoZo.Viewer.exe");
                    Uri uri2 = new Uri(Assembly.GetEntryAssembly().CodeBase);
                    key2.CreateSubKey("DefaultIcon").SetValue("", QuotePath(uri2.LocalPath) + ",-" + 0);
                    key2.CreateSubKey(@"shell\open\command").SetValue("", QuotePath(uri2.LocalPath) + @" ""%1""");
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>Löst die Verknüpfung des Scheme-Handlers mit dem Produkt.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DisassociateUrl()
        {
            // Only UnauthorizedAccessException is caught here; other registry exceptions reach the
            // caller, unlike in the other methods of this class.
            bool removed = false;
            try
            {
                if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("calleto") != null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("calleto");
                }
                removed = true;
            }
            catch (UnauthorizedAccessException)
            {
            }
            try
            {
                // Runs even after the first pass succeeded, so the per-user copy of the scheme key
                // is deleted too.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\calleto") != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\calleto");
                }
                removed = true;
            }
            catch (UnauthorizedAccessException)
            {
            }
            return removed;
        }

        /// <summary>Prüft, ob der Scheme-Handler mit dem Produkt verknüpft ist.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUrlAssociated()
        {
            // Same lookup as IsFiletypeAssociated but without a separate ProgId: the scheme key
            // itself holds shell\open\command.
            bool associated = false;
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("calleto");
                if (key != null)
                {
                    key = key.OpenSubKey(@"shell\open\command");
                    if (key != null)
                    {
                        string command = (string) key.GetValue("");
                        Uri uri = new Uri(Assembly.GetEntryAssembly().CodeBase);
                        associated = command.Equals(QuotePath(uri.LocalPath) + @" ""%1""", StringComparison.InvariantCultureIgnoreCase);
                    }
                }
            }
            catch (Exception)
            {
            }
            // When the per-user key has a readable command, its comparison alone sets the result,
            // replacing the first check's answer; if that key or command is missing or throws, the
            // first result stands.
            try
            {
                Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\calleto");
                if (key2 != null)
                {
                    key2 = key2.OpenSubKey(@"shell\open\command");
                    if (key2 != null)
                    {
                        string userCommand = (string) key2.GetValue("");
                        Uri uri2 = new Uri(Assembly.GetEntryAssembly().CodeBase);
                        associated = userCommand.Equals(QuotePath(uri2.LocalPath) + @" ""%1""", StringComparison.InvariantCultureIgnoreCase);
                    }
                }
            }
            catch (Exception)
            {
            }
            return associated;
        }

        /// <summary>Prüft, ob die Auto-Updates für ein Produkt deaktiviert sind.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUpdateDisabled(string strProduct = null)
        {
            // Null or empty falls back to the update client's product id, so callers that pass no
            // argument check this application.
            if (string.IsNullOrEmpty(strProduct))
            {
                strProduct = global::Shared.UpdateClient.Client.UpdateClient.ProductId;
            }
            // The machine-wide setting takes priority: if the value exists under
            // HKEY_LOCAL_MACHINE its answer is returned and the per-user key is never read.
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OBVIVIA\" + strProduct + @"\", false);
                if (key != null)
                {
                    object disableUpdate = key.GetValue("DisableUpdate");
                    if (disableUpdate != null)
                    {
                        // Convert.ToInt32 accepts a DWORD or a numeric string; only exactly 1
                        // turns updates off, so 0 or 2 return false. A non-numeric string throws,
                        // is logged, and the per-user key is tried next.
                        int value = Convert.ToInt32(disableUpdate);
                        return (value == 1);
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(typeof(RegistryHelper)).Error(exception.Message, exception);
            }
            // Reached when the machine key or value is missing or reading it failed; the same
            // rules apply to the per-user value.
            try
            {
                Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\OBVIVIA\" + strProduct + @"\", false);
                if (key2 != null)
                {
                    object userDisableUpdate = key2.GetValue("DisableUpdate");
                    if (userDisableUpdate != null)
                    {
                        int userValue = Convert.ToInt32(userDisableUpdate);
                        return (userValue == 1);
                    }
                }
            }
            catch (Exception exception2)
            {
                LogManager.GetLogger(typeof(RegistryHelper)).Error(exception2.Message, exception2);
            }
            // No value in either hive means updates stay on.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasAdminRights()
        {
            // Checks whether the current process token is in the built-in Administrators role;
            // under User Account Control an unelevated process gets false even for an
            // administrator account.
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(current);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Wraps a path in double quotes so that spaces in folder names do not split it into
        /// several command-line arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string QuotePath(string strPath) => 
            "\"" + strPath + "\"";
    }
}
