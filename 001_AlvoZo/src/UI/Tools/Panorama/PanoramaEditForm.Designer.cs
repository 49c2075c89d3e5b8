namespace AlvoZo.UI.Tools.Panorama
{
    partial class PanoramaEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The log output.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit _memoLog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaEditForm));
            this._memoLog = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _memoLog
            // 
            resources.ApplyResources(this._memoLog, "_memoLog");
            this._hlpProvider.SetHelpKeyword(this._memoLog, resources.GetString("_memoLog.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._memoLog, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoLog.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._memoLog, resources.GetString("_memoLog.HelpString"));
            this._memoLog.Name = "_memoLog";
            this._memoLog.Properties.AccessibleDescription = resources.GetString("_memoLog.Properties.AccessibleDescription");
            this._memoLog.Properties.AccessibleName = resources.GetString("_memoLog.Properties.AccessibleName");
            this._memoLog.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._memoLog.Properties.NullValuePrompt = resources.GetString("_memoLog.Properties.NullValuePrompt");
            this._memoLog.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoLog.Properties.NullValuePromptShowForEmptyValue")));
            this._memoLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // PanoramaEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._memoLog);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "PanoramaEditForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Controls.SetChildIndex(this._memoLog, 0);
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
