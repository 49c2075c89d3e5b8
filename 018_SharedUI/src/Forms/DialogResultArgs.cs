/*
 * Event data carrying one DialogResult, set by the constructor and still writable afterwards
 * through Result.
 */
using System;
using System.Windows.Forms;

namespace Shared.UI.Forms
{
    public class DialogResultArgs : EventArgs
    {
        #region Constructors (1) 

        public DialogResultArgs(DialogResult result)
        {
            Result = result;
        }

        #endregion Constructors 

        #region Properties (1) 

        public DialogResult Result { get; set; }

        #endregion Properties 
    }
}
