/*
 * Holds one diagnostic entry as a title, a description, an ELevel value and an optional Action
 * callback, all set once by the constructor.
 */
using System;
using DevExpress.XtraWizard;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
    public class DiagnosticWrapper
    {
        public string Title { get; internal set; }

        public string Description { get; internal set; }

        public ELevel Level { get; internal set; }

        internal Action Fix { get; private set; }
        #region Constructors

        public DiagnosticWrapper(string strTitle, string strDescription, ELevel level, Action cbFix = null)
        {
            Title = strTitle;
            Description = strDescription;
            Level = level;
            // Stays null when the caller passes no callback.
            Fix = cbFix;
        }

        #endregion
    }
}
