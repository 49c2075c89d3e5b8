/*
 * Shows a text file in the read-only memo of a dialog based on TemplateDialogForm. The
 * parameterless constructor reads Changelog.txt from the executable's folder, and the other
 * constructor reads the given path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Shared.UI.Forms
{
    [ComVisible(false)]
    public partial class ChangelogForm : TemplateDialogForm
    {
        #region Constructors (2) 

        public ChangelogForm()
        {
            InitializeComponent();

            try
            {
                using (var stream = new StreamReader(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Changelog.txt"))
                {
                    _textNews.Text = stream.ReadToEnd();
                }

                // Puts the caret at the start with nothing selected.
                _textNews.Select(0, 0);
            }
            catch (Exception)
            {
                // A missing or unreadable file leaves the memo empty, because any exception is
                // swallowed and only halts an attached debugger.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        public ChangelogForm(string strPath)
        {
            InitializeComponent();

            try
            {
                using (var stream = new StreamReader(strPath))
                {
                    _textNews.Text = stream.ReadToEnd();
                }

                _textNews.Select(0, 0);
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        #endregion Constructors 
    }
}
