/*
 * Adds to the wizard form a rating-level enum, explicit IWizardForm members that forward to the
 * form's own Close and Location, and a name comparison against the pattern name box.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using AlvoZo.UI.Controls;
using AlvoZo.XML.Tools;
using Shared.Core;

namespace AlvoZo.UI.Tools.RoadCondition
{
    partial class ZWBetonWizardForm : XtraForm, IWizardForm, IPartIsDone
    {
        public enum ZWAUNEnum
        {
            nicht_bewerted, sehr_schwach, schwach, deutlich, stark, sehr_stark
        }

        #region IWizard Members

        void IWizardForm.Close()
        {
            Close();
        }

        Point IWizardForm.Location
        {
            get { return Location; }
            set { Location = value; }
        }

        #endregion IWizard Members

        /// <summary>
        /// Uses ordinal string equality, so names that differ only in case or surrounding spaces
        /// count as different.
        /// </summary>
        private bool SameNameAlreadyExists(ConditionPattern pp)
        {
            return pp.Name == _textPatternName.Text;
        }
    }
}
