namespace AlvoZo.UI.Forms
{
  internal partial class TipsForm
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.WebBrowser _wbTips;
    private DevExpress.XtraEditors.PanelControl panel2;
    private DevExpress.XtraEditors.SimpleButton _btnPrevious;
    private DevExpress.XtraEditors.CheckEdit _checkShowOnStartup;
    private DevExpress.XtraEditors.SimpleButton _btnNext;

    /// <summary>
    /// Create the controls of this form.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipsForm));
      this._wbTips = new System.Windows.Forms.WebBrowser();
      this.panel2 = new DevExpress.XtraEditors.PanelControl();
      this._btnNext = new DevExpress.XtraEditors.SimpleButton();
      this._btnPrevious = new DevExpress.XtraEditors.SimpleButton();
      this._checkShowOnStartup = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._checkShowOnStartup.Properties)).BeginInit();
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
      // _wbTips
      // 
      this._wbTips.AllowWebBrowserDrop = false;
      resources.ApplyResources(this._wbTips, "_wbTips");
      this._wbTips.IsWebBrowserContextMenuEnabled = false;
      this._wbTips.Name = "_wbTips";
      this._hlpProvider.SetShowHelp(this._wbTips, ((bool)(resources.GetObject("_wbTips.ShowHelp"))));
      this._wbTips.Url = new System.Uri("about:blank", System.UriKind.Absolute);
      this._wbTips.WebBrowserShortcutsEnabled = false;
      this._wbTips.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);
      this._wbTips.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnNavigating);
      this._wbTips.NewWindow += new System.ComponentModel.CancelEventHandler(this.OnNewWindow);
      // 
      // panel2
      // 
      this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panel2.Controls.Add(this._btnNext);
      this.panel2.Controls.Add(this._btnPrevious);
      this.panel2.Controls.Add(this._checkShowOnStartup);
      this.panel2.Controls.Add(this._wbTips);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      this._hlpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
      // 
      // _btnNext
      // 
      resources.ApplyResources(this._btnNext, "_btnNext");
      this._btnNext.Image = global::AlvoZo.Properties.Resources.imgNavigateRight16;
      this._btnNext.Name = "_btnNext";
      this._hlpProvider.SetShowHelp(this._btnNext, ((bool)(resources.GetObject("_btnNext.ShowHelp"))));
      this._btnNext.Click += new System.EventHandler(this.OnNextBtnClick);
      // 
      // _btnPrevious
      // 
      resources.ApplyResources(this._btnPrevious, "_btnPrevious");
      this._btnPrevious.Image = global::AlvoZo.Properties.Resources.imgNavigateLeft16;
      this._btnPrevious.Name = "_btnPrevious";
      this._hlpProvider.SetShowHelp(this._btnPrevious, ((bool)(resources.GetObject("_btnPrevious.ShowHelp"))));
      this._btnPrevious.Click += new System.EventHandler(this.OnPreviousBtnClick);
      // 
      // _checkShowOnStartup
      // 
      resources.ApplyResources(this._checkShowOnStartup, "_checkShowOnStartup");
      this._checkShowOnStartup.Name = "_checkShowOnStartup";
      this._checkShowOnStartup.Properties.Caption = resources.GetString("_checkShowOnStartup.Properties.Caption");
      this._hlpProvider.SetShowHelp(this._checkShowOnStartup, ((bool)(resources.GetObject("_checkShowOnStartup.ShowHelp"))));
      // 
      // TipsForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.panel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      this.Name = "TipsForm";
      this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.Controls.SetChildIndex(this.panel2, 0);
      ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._checkShowOnStartup.Properties)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
