namespace AlvoZo.UI.Tools.Map
{
    partial class CapabilitiesForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser _wbCapabilities;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CapabilitiesForm));
            this._wbCapabilities = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _wbCapabilities
            // 
            this._wbCapabilities.AllowWebBrowserDrop = false;
            resources.ApplyResources(this._wbCapabilities, "_wbCapabilities");
            this._wbCapabilities.IsWebBrowserContextMenuEnabled = false;
            this._wbCapabilities.Name = "_wbCapabilities";
            this._hlpProvider.SetShowHelp(this._wbCapabilities, ((bool)(resources.GetObject("_wbCapabilities.ShowHelp"))));
            this._wbCapabilities.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this._wbCapabilities.WebBrowserShortcutsEnabled = false;
            this._wbCapabilities.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);
            // 
            // CapabilitiesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._wbCapabilities);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "CapabilitiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._wbCapabilities, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
