/*
 * A properties dialog that edits two on/off image settings (AutoGamma and HQResize) on a
 * SingleImagesSettings object shared with the caller. OnLoad copies the settings into the toggles
 * while _bUpdating is set, so the toggle handlers ignore those changes. Each later toggle writes
 * straight into the settings, asks the parent form to refresh, and sets _bDirty. On closing, the
 * dialog result reports only whether any toggle went through.
 */
using log4net;
using AlvoZo.XML.Tools;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.SingleImages
{
    public class SingleImagesToolPropertiesForm : TemplateDialogForm
    {
        /// <summary>
        /// Set by either toggle handler, but only after the parent refresh succeeds; read in
        /// OnClosing.
        /// </summary>
        private bool _bDirty;
        private SingleImagesFormNew _parent;
        /// <summary>
        /// Raised while OnLoad fills the toggles so the Toggled handlers neither write back nor
        /// refresh the parent.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// Mutated in place by the handlers; the form keeps no copy to restore.
        /// </summary>
        private SingleImagesSettings _settings;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ToggleSwitch _checkAutomaticGammaAdjust;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ToggleSwitch _checkHQResize;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleImagesToolPropertiesForm(SingleImagesSettings settings, SingleImagesFormNew parent)
        {
            this.InitializeComponent();
            this._parent = parent;
            this._settings = settings;
            this._bDirty = false;
            this._bUpdating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _checkShowMessagebox_Toggled(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            try
            {
                this._settings.AutoGamma = this._checkAutomaticGammaAdjust.IsOn;

                // AutoGamma goes through UpdateSingleImages(true), while HQResize below uses
                // UpdateSingleImages_Draw(false).
                this._parent.UpdateSingleImages(true);

                // If the refresh throws, the setting has already changed but the dialog may still
                // close with Cancel.
                this._bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _checkHQResize_Toggled(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            try
            {
                this._settings.HQResize = this._checkHQResize.IsOn;

                this._parent.UpdateSingleImages_Draw(false);

                this._bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoad(object sender, EventArgs e)
        {
            this._bUpdating = true;

            try
            {
                this._checkAutomaticGammaAdjust.IsOn = this._settings.AutoGamma;
                this._checkHQResize.IsOn = this._settings.HQResize;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
            finally
            {
                // Cleared in finally so a failed load does not leave later user toggles ignored.
                this._bUpdating = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Replaces any result set elsewhere: OK only if at least one toggle handler completed.
            this.DialogResult = this._bDirty ? DialogResult.OK : DialogResult.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleImagesToolPropertiesForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._checkAutomaticGammaAdjust = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._checkHQResize = new DevExpress.XtraEditors.ToggleSwitch();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkAutomaticGammaAdjust.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkHQResize.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._checkAutomaticGammaAdjust, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._checkHQResize, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _checkAutomaticGammaAdjust
            // 
            resources.ApplyResources(this._checkAutomaticGammaAdjust, "_checkAutomaticGammaAdjust");
            this._checkAutomaticGammaAdjust.Name = "_checkAutomaticGammaAdjust";
            this._checkAutomaticGammaAdjust.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkAutomaticGammaAdjust.Properties.OffText = resources.GetString("_checkAutomaticGammaAdjust.Properties.OffText");
            this._checkAutomaticGammaAdjust.Properties.OnText = resources.GetString("_checkAutomaticGammaAdjust.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkAutomaticGammaAdjust, ((bool)(resources.GetObject("_checkAutomaticGammaAdjust.ShowHelp"))));
            this._checkAutomaticGammaAdjust.Toggled += new System.EventHandler(this._checkShowMessagebox_Toggled);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _checkHQResize
            // 
            resources.ApplyResources(this._checkHQResize, "_checkHQResize");
            this._checkHQResize.Name = "_checkHQResize";
            this._checkHQResize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkHQResize.Properties.OffText = resources.GetString("_checkHQResize.Properties.OffText");
            this._checkHQResize.Properties.OnText = resources.GetString("_checkHQResize.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkHQResize, ((bool)(resources.GetObject("_checkHQResize.ShowHelp"))));
            this._checkHQResize.Toggled += new System.EventHandler(this._checkHQResize_Toggled);
            // 
            // SingleImagesToolPropertiesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SingleImagesToolPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkAutomaticGammaAdjust.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkHQResize.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
