/*
 * Edits one flag of a VectorDataSettings object through a toggle switch and reports through
 * DialogResult whether it was changed. OnLoad copies the setting into the switch, each user toggle
 * writes straight into the passed-in settings object, and OnClosing turns the dirty flag into OK
 * or Cancel.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class VectorDataToolPropertiesForm
    {
        /// <summary>
        /// Set by the first user toggle and never cleared.
        /// </summary>
        private bool _bDirty;
        private readonly VectorDataSettings _settings = null;
        /// <summary>
        /// True while OnLoad sets the switch, so the Toggled event raised then is ignored.
        /// </summary>
        private bool _bUpdating = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VectorDataToolPropertiesForm(VectorDataSettings settings)
        {
            InitializeComponent();
            _settings = settings;
            _bDirty = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMoveIdenticalPointsSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                _settings.MoveIdenticalPoints = (bool)this._checkMoveIdenticalPoints.IsOn;
                _bDirty = true;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog((IWin32Window)this, Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoad(object sender, EventArgs e)
        {
            // Raise the guard before setting IsOn so the programmatic change is not counted as an
            // edit.
            _bUpdating = true;
            try
            {
                _checkMoveIdenticalPoints.IsOn = (bool)this._settings.MoveIdenticalPoints;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog((IWin32Window)this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Any toggle gives OK, even one that returns the switch to its first value, since
            // nothing clears the flag.
            this.DialogResult = this._bDirty ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
