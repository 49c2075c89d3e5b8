/*
 * Lets the user set the IncludeInBackup flag of the OrthoRasterSettings passed in, using one
 * toggle switch. On load the current value is copied into the switch while _bUpdating is set, so
 * the Toggled event this raises is ignored. A toggle by the user writes straight into the caller's
 * settings object and marks the form dirty. On closing, the dialog result is OK only if the user
 * toggled at least once, otherwise Cancel.
 */
using AlvoZo.XML.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.OrthoRaster
{
    public class OrthoRasterToolPropertiesForm : TemplateDialogForm
    {
        private TableLayoutPanel tableLayoutPanel1;
        private ToggleSwitch _checkBackup;
        private LabelControl labelControl5;
        private IContainer components = null;
        /// <summary>
        /// Set only by a user toggle and never reset, so it decides the DialogResult on close.
        /// </summary>
        private bool _bDirty;

        private readonly OrthoRasterSettings _settings;
        /// <summary>
        /// True only while OnLoad pushes the stored value into the switch, so that Toggled is not
        /// written back or counted as a change.
        /// </summary>
        private bool _bUpdating;

        public OrthoRasterToolPropertiesForm(OrthoRasterSettings settings)
        {
            InitializeComponent();
            _settings = settings;

            _bDirty = false;
        }

        private void OnBackupSwitchToggled(object sender, System.EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                // The caller's settings object is changed at once, before the dialog closes.
                _settings.IncludeInBackup = _checkBackup.IsOn;
                _bDirty = true;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            // The finally block clears the flag even if the assignment throws, so later user
            // toggles are not ignored.
            _bUpdating = true;
            try
            {
                _checkBackup.IsOn = _settings.IncludeInBackup;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Replaces whatever result the close came with; for example, toggling on and then off
            // again still gives OK because _bDirty stays true.
            DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OrthoRasterToolPropertiesForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            labelControl5 = new LabelControl();
            _checkBackup = new ToggleSwitch();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(_checkBackup.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(labelControl5, 0, 0);
            tableLayoutPanel1.Controls.Add(_checkBackup, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // labelControl5
            // 
            resources.ApplyResources(labelControl5, "labelControl5");
            labelControl5.Appearance.Font = (Font)resources.GetObject("labelControl5.Appearance.Font");
            labelControl5.Name = "labelControl5";
            _hlpProvider.SetShowHelp(labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
            // 
            // _checkBackup
            // 
            resources.ApplyResources(_checkBackup, "_checkBackup");
            tableLayoutPanel1.SetColumnSpan(_checkBackup, 2);
            _checkBackup.Name = "_checkBackup";
            _checkBackup.Properties.LookAndFeel.TouchUIMode = TouchUIMode.False;
            _checkBackup.Properties.OffText = resources.GetString("_checkBackup.Properties.OffText");
            _checkBackup.Properties.OnText = resources.GetString("_checkBackup.Properties.OnText");
            _hlpProvider.SetShowHelp(_checkBackup, ((bool)(resources.GetObject("_checkBackup.ShowHelp"))));
            _checkBackup.Toggled += new EventHandler(OnBackupSwitchToggled);
            // 
            // OrthoRasterToolPropertiesForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(tableLayoutPanel1);
            Name = "OrthoRasterToolPropertiesForm";
            _hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            FormClosing += OnClosing;
            Load += OnLoad;
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(_checkBackup.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
