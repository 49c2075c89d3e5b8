/*
 * Lets the user pick a folder. On Windows NT 6 or later it opens the Vista dialog of a wrapped
 * OpenFileDialog, switched to folder mode through members called by name, and elsewhere it shows a
 * FolderBrowserDialog. The properties configure the wrapped OpenFileDialog, and the chosen folder
 * is read back from its FileName in both paths.
 */
using System;
using System.Windows.Forms;

namespace Shared.UI.Forms
{
    public class FolderSelectDialog
    {
        private readonly OpenFileDialog ofd = null;

        public FolderSelectDialog()
        {
            ofd = new OpenFileDialog();
            ofd.Filter = @"Folders|*.\";
            ofd.AddExtension = false;
            ofd.CheckFileExists = false;
            ofd.DereferenceLinks = true;
            ofd.Multiselect = false;
            ShowNewFolderButton = true;
        }

        public string InitialDirectory
        {
            get { return ofd.InitialDirectory; }
            set { ofd.InitialDirectory = value; }
        }

        /// <summary>
        /// Another name for InitialDirectory, so both read and write the same OpenFileDialog
        /// property.
        /// </summary>
        public string RootFolder
        {
            get { return InitialDirectory; }
            set { InitialDirectory = value; }
        }

        /// <summary>
        /// Only the FolderBrowserDialog fallback reads this flag.
        /// </summary>
        public bool ShowNewFolderButton { get; set; }

        public string Description
        {
            get { return ofd.Title; }
            // Null or empty restores the default title, taken from a fresh OpenFileDialog.
            set { ofd.Title = String.IsNullOrEmpty(value) ? new OpenFileDialog().Title : value; }
        }

        public string SelectedPath
        {
            get { return ofd.FileName; }
            set { ofd.FileName = value; }
        }

        public DialogResult ShowDialog()
        {
            // IntPtr.Zero shows the dialog without an owner window.
            return ShowDialog(IntPtr.Zero);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner.Handle);
        }

        public DialogResult ShowDialog(IntPtr hWndOwner)
        {
            DialogResult result = DialogResult.Cancel;

            // The Vista dialog lives in Windows' own WinForms only; elsewhere (Mono) the plain dialog serves.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
            {
                var r = new Reflector("System.Windows.Forms");

                uint cookie = 0;
                Type typeIFileDialog = r.GetType("FileDialogNative.IFileDialog");
                object dialog = r.Call(ofd, "CreateVistaDialog");
                r.Call(ofd, "OnBeforeVistaDialog", dialog);

                uint options = (uint) r.CallAs(typeof (FileDialog), ofd, "GetOptions");
                // FOS_PICKFOLDERS, a Windows file dialog option, makes the dialog accept folders
                // instead of files.
                options |= (uint) r.GetEnum("FileDialogNative.FOS", "FOS_PICKFOLDERS");
                r.CallAs(typeIFileDialog, dialog, "SetOptions", options);

                object pfde = r.New("FileDialog.VistaDialogEvents", ofd);
                // Advise returns its cookie through an out parameter, so the value is passed in an
                // array and read back from parameters[1] afterwards.
                var parameters = new object[] {pfde, cookie};
                r.CallAs2(typeIFileDialog, dialog, "Advise", parameters);
                cookie = (uint) parameters[1];
                try
                {
                    int retVal = (int) r.CallAs(typeIFileDialog, dialog, "Show", hWndOwner);
                    // Show returns zero on success, and any other value, including a cancelled
                    // dialog, leaves the result at Cancel.
                    result = (retVal == 0) ? DialogResult.OK : result;
                }
                finally
                {
                    r.CallAs(typeIFileDialog, dialog, "Unadvise", cookie);
                    // Unadvise detaches the event object by its cookie, and KeepAlive keeps that
                    // object reachable until then.
                    GC.KeepAlive(pfde);
                }
            }
            else
            {
                var fbd = new FolderBrowserDialog();
                fbd.Description = Description;
                fbd.SelectedPath = InitialDirectory;
                fbd.ShowNewFolderButton = ShowNewFolderButton;
                result = fbd.ShowDialog(new WindowWrapper(hWndOwner));

                if (result == DialogResult.OK)
                {
                    // Storing the path in the OpenFileDialog lets SelectedPath return the
                    // fallback's choice as well.
                    ofd.FileName = fbd.SelectedPath;
                }
            }

            return result;
        }

        #region Nested type: WindowWrapper

        /// <summary>
        /// Lets a raw window handle be passed where an IWin32Window is needed.
        /// </summary>
        private class WindowWrapper : IWin32Window
        {
            private IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        #endregion
    }
}
