using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Shared.UI.Controls
{
    /// <summary>
    /// Makes a text edit select its whole text when it gets the focus, by keyboard or by mouse,
    /// so that typing replaces the value.
    /// </summary>
    public static class TextEditAutoSelectAll
    {
        public static void WireSelectAllOnFocus(TextEdit textEdit)
        {
            bool bEnteredByMouse = false;
            textEdit.Enter += (s, e) =>
            {
                textEdit.SelectAll();
                bEnteredByMouse = Control.MouseButtons != MouseButtons.None;
            };
            // The click that gave the focus would put the caret: select all again once it is done.
            textEdit.MouseUp += (s, e) =>
            {
                if (bEnteredByMouse)
                    textEdit.SelectAll();
                bEnteredByMouse = false;
            };
        }
    }
}
