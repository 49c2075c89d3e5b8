using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AlvoZo.UI.Tools.PanoramaExtractor
{
  partial class PanoramaExtractorForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaExtractorForm));
      this._btnExport = new DevExpress.XtraEditors.SimpleButton();
      this._mgrSplash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::AlvoZo.UI.Forms.DefaultWaitForm), true, true, DevExpress.XtraSplashScreen.ParentType.UserControl);
      this._radioExportViewport = new DevExpress.XtraEditors.CheckEdit();
      this._radioExportSelection = new DevExpress.XtraEditors.CheckEdit();
      this._grpMode = new DevExpress.XtraEditors.GroupControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this._pnlContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._radioExportViewport.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._radioExportSelection.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._grpMode)).BeginInit();
      this._grpMode.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // resources
      // 
      resources.ApplyResources(this._hlpProvider, "$this._hlpProvider");
      // 
      // _pnlContent
      // 
      this._pnlContent.Controls.Add(this._grpMode);
      this._pnlContent.Controls.Add(this._btnExport);
      resources.ApplyResources(this._pnlContent, "_pnlContent");
      // 
      // _barStatus
      // 
      this._barStatus.OptionsBar.AllowQuickCustomization = false;
      this._barStatus.OptionsBar.DisableClose = true;
      this._barStatus.OptionsBar.DisableCustomization = true;
      this._barStatus.OptionsBar.DrawDragBorder = false;
      this._barStatus.OptionsBar.UseWholeRow = true;
      this._barBtnPreferences.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
      // 
      // _btnExport
      // 
      resources.ApplyResources(this._btnExport, "_btnExport");
      this._btnExport.Name = "_btnExport";
      this._hlpProvider.SetShowHelp(this._btnExport, ((bool)(resources.GetObject("_btnExport.ShowHelp"))));
      this._btnExport.Click += new System.EventHandler(this.OnExportBtnClick);
      // 
      // _radioExportViewport
      // 
      resources.ApplyResources(this._radioExportViewport, "_radioExportViewport");
      this._radioExportViewport.MenuManager = this._mgrBar;
      this._radioExportViewport.Name = "_radioExportViewport";
      this._radioExportViewport.Properties.AutoWidth = true;
      this._radioExportViewport.Properties.Caption = resources.GetString("_radioExportViewport.Properties.Caption");
      this._radioExportViewport.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
      this._radioExportViewport.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
      this._radioExportViewport.Properties.RadioGroupIndex = 0;
      this._hlpProvider.SetShowHelp(this._radioExportViewport, ((bool)(resources.GetObject("_radioExportViewport.ShowHelp"))));
      // 
      // _radioExportSelection
      // 
      resources.ApplyResources(this._radioExportSelection, "_radioExportSelection");
      this._radioExportSelection.MenuManager = this._mgrBar;
      this._radioExportSelection.Name = "_radioExportSelection";
      this._radioExportSelection.Properties.AutoWidth = true;
      this._radioExportSelection.Properties.Caption = resources.GetString("_radioExportSelection.Properties.Caption");
      this._radioExportSelection.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
      this._radioExportSelection.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
      this._radioExportSelection.Properties.RadioGroupIndex = 0;
      this._hlpProvider.SetShowHelp(this._radioExportSelection, ((bool)(resources.GetObject("_radioExportSelection.ShowHelp"))));
      // 
      // _grpMode
      // 
      resources.ApplyResources(this._grpMode, "_grpMode");
      this._grpMode.Controls.Add(this.tableLayoutPanel1);
      this._grpMode.Name = "_grpMode";
      this._hlpProvider.SetShowHelp(this._grpMode, ((bool)(resources.GetObject("_grpMode.ShowHelp"))));
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this._radioExportViewport, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this._radioExportSelection, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
      // 
      // PanoramaExtractorForm
      // 
      this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("PanoramaExtractorForm.Appearance.Font")));
      this.Appearance.Options.UseFont = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.HasProperties = true;
      this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.LargeIcon = global::AlvoZo.Properties.Resources.imgPanorama32;
      this.Name = "PanoramaExtractorForm";
      this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.SmallIcon = global::AlvoZo.Properties.Resources.imgPanorama16;
      this._pnlContent.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._radioExportViewport.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._radioExportSelection.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._grpMode)).EndInit();
      this._grpMode.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private SimpleButton _btnExport;
    private DevExpress.XtraSplashScreen.SplashScreenManager _mgrSplash;
    private GroupControl _grpMode;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private CheckEdit _radioExportViewport;
    private CheckEdit _radioExportSelection;
  }
}
