namespace AlvoZo.UI.Forms
{
    partial class StartupHintsForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private System.Windows.Forms.WebBrowser _wbHints;
        private DevExpress.XtraEditors.CheckEdit _checkDontShowAgain;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupHintsForm));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._wbHints = new System.Windows.Forms.WebBrowser();
            this._checkDontShowAgain = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkDontShowAgain.Properties)).BeginInit();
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
            this._lblDescription.ToolTip = global::AlvoZo.Properties.Resources.strMappVersionHint;
            this._lblDescription.ToolTipTitle = global::AlvoZo.Properties.Resources.strMappVersionHint;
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
            this._lblTitle.ToolTip = global::AlvoZo.Properties.Resources.strMappVersionHint;
            this._lblTitle.ToolTipTitle = global::AlvoZo.Properties.Resources.strMappVersionHint;
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._btnOk, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._wbHints, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._checkDontShowAgain, 0, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._hlpProvider.SetHelpKeyword(this._btnOk, resources.GetString("_btnOk.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnOk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnOk.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnOk, resources.GetString("_btnOk.HelpString"));
            this._btnOk.Name = "_btnOk";
            this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
            this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            // 
            // _wbHints
            // 
            resources.ApplyResources(this._wbHints, "_wbHints");
            this._wbHints.AllowWebBrowserDrop = false;
            this._hlpProvider.SetHelpKeyword(this._wbHints, resources.GetString("_wbHints.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._wbHints, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_wbHints.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._wbHints, resources.GetString("_wbHints.HelpString"));
            this._wbHints.IsWebBrowserContextMenuEnabled = false;
            this._wbHints.Name = "_wbHints";
            this._hlpProvider.SetShowHelp(this._wbHints, ((bool)(resources.GetObject("_wbHints.ShowHelp"))));
            this._wbHints.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this._wbHints.WebBrowserShortcutsEnabled = false;
            this._wbHints.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);
            this._wbHints.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnNavigating);
            this._wbHints.NewWindow += new System.ComponentModel.CancelEventHandler(this.OnNewWindow);
            // 
            // _checkDontShowAgain
            // 
            resources.ApplyResources(this._checkDontShowAgain, "_checkDontShowAgain");
            this._hlpProvider.SetHelpKeyword(this._checkDontShowAgain, resources.GetString("_checkDontShowAgain.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkDontShowAgain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkDontShowAgain.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkDontShowAgain, resources.GetString("_checkDontShowAgain.HelpString"));
            this._checkDontShowAgain.Name = "_checkDontShowAgain";
            this._checkDontShowAgain.Properties.AccessibleDescription = resources.GetString("_checkDontShowAgain.Properties.AccessibleDescription");
            this._checkDontShowAgain.Properties.AccessibleName = resources.GetString("_checkDontShowAgain.Properties.AccessibleName");
            this._checkDontShowAgain.Properties.AutoHeight = ((bool)(resources.GetObject("_checkDontShowAgain.Properties.AutoHeight")));
            this._checkDontShowAgain.Properties.AutoWidth = true;
            this._checkDontShowAgain.Properties.Caption = resources.GetString("_checkDontShowAgain.Properties.Caption");
            this._checkDontShowAgain.Properties.DisplayValueChecked = global::AlvoZo.Properties.Resources.strMappVersionHint;
            this._checkDontShowAgain.Properties.DisplayValueGrayed = global::AlvoZo.Properties.Resources.strMappVersionHint;
            this._checkDontShowAgain.Properties.DisplayValueUnchecked = global::AlvoZo.Properties.Resources.strMappVersionHint;
            this._checkDontShowAgain.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp(this._checkDontShowAgain, ((bool)(resources.GetObject("_checkDontShowAgain.ShowHelp"))));
            this._checkDontShowAgain.ToolTip = global::AlvoZo.Properties.Resources.strMappVersionHint;
            this._checkDontShowAgain.ToolTipTitle = global::AlvoZo.Properties.Resources.strMappVersionHint;
            // 
            // StartupHintsForm
            // 
            this.AcceptButton = this._btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$HelpString"));
            this.Name = "StartupHintsForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._checkDontShowAgain.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
