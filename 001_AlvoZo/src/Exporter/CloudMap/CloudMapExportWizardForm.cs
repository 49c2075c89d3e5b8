/*
 * Runs a four-page wizard dialog that gathers a cloud map export's output PNG path, region and
 * resolution, which the caller reads through the public properties after the dialog returns. The
 * caller supplies the region list to the constructor, and the load handler copies it into the
 * combo. One shared page-close handler sends the user back when a required value is missing, and
 * cancelling sets a Cancel dialog result.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using AlvoZo.Properties;
using static AlvoZo.XML.Tools.RegionsSettings;
using Shared.UI.Forms;
using Shared.UI.Wizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlvoZo.Exporter.CloudMap
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class CloudMapExportWizardForm : TemplateDialogForm
  {
    private readonly List<RegionWrapper> _listRegions;
    private global::System.ComponentModel.IContainer components;
    private global::Shared.UI.Wizard.Wizard _wizExport;
    private global::Shared.UI.Wizard.WizardPage _pageFileFormat;
    private global::DevExpress.XtraEditors.LabelControl label1;
    private global::Shared.UI.Wizard.WizardPage _pageResolution;
    private global::DevExpress.XtraEditors.LabelControl label10;
    private global::DevExpress.XtraEditors.SpinEdit _udResolution;
    private global::DevExpress.XtraEditors.LabelControl label9;
    private global::Shared.UI.Wizard.WizardPage _pageFinish;
    private global::DevExpress.XtraEditors.LabelControl label11;
    private global::DevExpress.XtraEditors.SimpleButton _btnBrowseOutput;
    private global::DevExpress.XtraEditors.TextEdit _textOutputFilename;
    private global::DevExpress.XtraEditors.LabelControl label13;
    private global::DevExpress.XtraEditors.LabelControl label15;
    private global::DevExpress.XtraEditors.LabelControl label16;
    private global::Shared.UI.Wizard.WizardPage _pageRegion;
    private global::DevExpress.XtraEditors.LabelControl labelControl1;
    private global::DevExpress.XtraEditors.ComboBoxEdit _comboExportRegion;
    private global::DevExpress.XtraEditors.LabelControl labelControl3;

    public RegionWrapper ExportRegion => (RegionWrapper)_comboExportRegion.SelectedItem;
    public string DestinationFile => _textOutputFilename.Text;
    /// <summary>
    /// The spin editor is limited to 0.01 to 100 with a step of 0.01, because decimal bits
    /// {1,0,0,131072} mean 1 at scale 2. So the result is a float in that range, such as 0.25.
    /// </summary>
    public float Resolution => Convert.ToSingle(_udResolution.Value);

    public CloudMapExportWizardForm(List<RegionWrapper> listRegions)
    {
      // The list is only read in OnFormLoad, so any change made to it before the form loads still
      // shows up in the combo.
      _listRegions = listRegions;
      InitializeComponent();
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
      try
      {
        foreach (RegionWrapper region in _listRegions)
        {
          _comboExportRegion.Properties.Items.Add(region);
        }
        // An empty list leaves SelectedIndex at -1, and the page-close check catches that.
        if(_comboExportRegion.Properties.Items.Count > 0)
        {
          _comboExportRegion.SelectedIndex = 0;
        }
      }
      catch(Exception ex)
      {
        Common.Logging.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    private void OnBrowseOutputBtnClick(object sender, EventArgs e)
    {
      SaveFileDialog fileDialog = new SaveFileDialog();
      fileDialog.Filter = Resources.strPngFileFilter;
      // A name typed without an extension gets ".png" added.
      fileDialog.DefaultExt = "png";

      if (fileDialog.ShowDialog(this) == DialogResult.OK)
      {
        _textOutputFilename.Text = fileDialog.FileName;
      }
    }

    private void OnWizardCancelBtnClick(object sender, CancelEventArgs e)
    {
      // Setting DialogResult closes a modal form and tells the caller the export was abandoned.
      DialogResult = DialogResult.Cancel;
    }

    private void OnWizardPageCloseFromNext(object sender, PageEventArgs e)
    {
      // e.Page is the page about to be shown. Moving on to the region page with no filename sends
      // the user back to the file page.
      if (e.Page == _pageRegion && string.IsNullOrEmpty(_textOutputFilename.Text))
      {
        e.Page = _pageFileFormat;
        return;
      }
      // Going on to the resolution page with no region selected keeps the user on the region page.
      if (e.Page == _pageResolution && _comboExportRegion.SelectedIndex < 0)
      {
        e.Page = _pageRegion;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // InitializeComponent never assigns components, so it can be null here.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(CloudMapExportWizardForm));
      this._wizExport = new global::Shared.UI.Wizard.Wizard();
      this._pageFileFormat = new global::Shared.UI.Wizard.WizardPage();
      this.label15 = new global::DevExpress.XtraEditors.LabelControl();
      this._btnBrowseOutput = new global::DevExpress.XtraEditors.SimpleButton();
      this._textOutputFilename = new global::DevExpress.XtraEditors.TextEdit();
      this.label13 = new global::DevExpress.XtraEditors.LabelControl();
      this.label1 = new global::DevExpress.XtraEditors.LabelControl();
      this._pageFinish = new global::Shared.UI.Wizard.WizardPage();
      this.label11 = new global::DevExpress.XtraEditors.LabelControl();
      this._pageResolution = new global::Shared.UI.Wizard.WizardPage();
      this.label16 = new global::DevExpress.XtraEditors.LabelControl();
      this.label10 = new global::DevExpress.XtraEditors.LabelControl();
      this._udResolution = new global::DevExpress.XtraEditors.SpinEdit();
      this.label9 = new global::DevExpress.XtraEditors.LabelControl();
      this._pageRegion = new global::Shared.UI.Wizard.WizardPage();
      this.labelControl1 = new global::DevExpress.XtraEditors.LabelControl();
      this._comboExportRegion = new global::DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl3 = new global::DevExpress.XtraEditors.LabelControl();
      this._wizExport.SuspendLayout();
      this._pageFileFormat.SuspendLayout();
      this._textOutputFilename.Properties.BeginInit();
      this._pageFinish.SuspendLayout();
      this._pageResolution.SuspendLayout();
      this._udResolution.Properties.BeginInit();
      this._pageRegion.SuspendLayout();
      this._comboExportRegion.Properties.BeginInit();
      this.SuspendLayout();
      this._lblDescription.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
      resources.ApplyResources(this._lblDescription, "_lblDescription");
      this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
      this._lblTitle.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
      this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
      resources.ApplyResources(this._lblTitle, "_lblTitle");
      resources.ApplyResources(this._hlpProvider, "_hlpProvider");
      this._wizExport.Controls.Add(this._pageFinish);
      this._wizExport.Controls.Add(this._pageResolution);
      this._wizExport.Controls.Add(this._pageRegion);
      this._wizExport.Controls.Add(this._pageFileFormat);
      resources.ApplyResources(this._wizExport, "_wizExport");
      this._wizExport.Name = "_wizExport";
      this._wizExport.Pages.AddRange(new global::Shared.UI.Wizard.WizardPage[] {
        this._pageFileFormat,
        this._pageRegion,
        this._pageResolution,
        this._pageFinish});
      this._hlpProvider.SetShowHelp(this._wizExport, ((bool)(resources.GetObject("_wizExport.ShowHelp"))));
      this._wizExport.CloseFromCancel += new System.ComponentModel.CancelEventHandler(this.OnWizardCancelBtnClick);
      this._pageFileFormat.Controls.Add(this.label15);
      this._pageFileFormat.Controls.Add(this._btnBrowseOutput);
      this._pageFileFormat.Controls.Add(this._textOutputFilename);
      this._pageFileFormat.Controls.Add(this.label13);
      this._pageFileFormat.Controls.Add(this.label1);
      resources.ApplyResources(this._pageFileFormat, "_pageFileFormat");
      this._pageFileFormat.IsFinishPage = false;
      this._pageFileFormat.Name = "_pageFileFormat";
      this._hlpProvider.SetShowHelp(this._pageFileFormat, ((bool)(resources.GetObject("_pageFileFormat.ShowHelp"))));
      this._pageFileFormat.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
      resources.ApplyResources(this.label15, "label15");
      this.label15.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("label15.Appearance.Font")));
      this.label15.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
      this.label15.Name = "label15";
      this._hlpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
      resources.ApplyResources(this._btnBrowseOutput, "_btnBrowseOutput");
      this._btnBrowseOutput.Name = "_btnBrowseOutput";
      this._hlpProvider.SetShowHelp(this._btnBrowseOutput, ((bool)(resources.GetObject("_btnBrowseOutput.ShowHelp"))));
      this._btnBrowseOutput.Click += new global::System.EventHandler(this.OnBrowseOutputBtnClick);
      resources.ApplyResources(this._textOutputFilename, "_textOutputFilename");
      this._textOutputFilename.Name = "_textOutputFilename";
      this._hlpProvider.SetShowHelp(this._textOutputFilename, ((bool)(resources.GetObject("_textOutputFilename.ShowHelp"))));
      resources.ApplyResources(this.label13, "label13");
      this.label13.Name = "label13";
      this._hlpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
      resources.ApplyResources(this.label1, "label1");
      this.label1.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
      this.label1.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
      this.label1.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.Wrap;
      this.label1.Name = "label1";
      this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
      this._pageFinish.Controls.Add(this.label11);
      resources.ApplyResources(this._pageFinish, "_pageFinish");
      this._pageFinish.IsFinishPage = true;
      this._pageFinish.Name = "_pageFinish";
      this._hlpProvider.SetShowHelp(this._pageFinish, ((bool)(resources.GetObject("_pageFinish.ShowHelp"))));
      this._pageFinish.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
      resources.ApplyResources(this.label11, "label11");
      this.label11.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("label11.Appearance.Font")));
      this.label11.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
      this.label11.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.Wrap;
      this.label11.Name = "label11";
      this._hlpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
      this._pageResolution.Controls.Add(this.label16);
      this._pageResolution.Controls.Add(this.label10);
      this._pageResolution.Controls.Add(this._udResolution);
      this._pageResolution.Controls.Add(this.label9);
      resources.ApplyResources(this._pageResolution, "_pageResolution");
      this._pageResolution.IsFinishPage = false;
      this._pageResolution.Name = "_pageResolution";
      this._hlpProvider.SetShowHelp(this._pageResolution, ((bool)(resources.GetObject("_pageResolution.ShowHelp"))));
      this._pageResolution.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
      resources.ApplyResources(this.label16, "label16");
      this.label16.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("label16.Appearance.Font")));
      this.label16.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
      this.label16.Name = "label16";
      this._hlpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      this._hlpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
      resources.ApplyResources(this._udResolution, "_udResolution");
      this._udResolution.Name = "_udResolution";
      this._udResolution.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
        new global::DevExpress.XtraEditors.Controls.EditorButton()});
      this._udResolution.Properties.Increment = new decimal(new int[] {
        1,
        0,
        0,
        131072});
      this._udResolution.Properties.Mask.EditMask = resources.GetString("_udResolution.Properties.Mask.EditMask");
      this._udResolution.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udResolution.Properties.Mask.UseMaskAsDisplayFormat")));
      this._udResolution.Properties.MaxValue = new decimal(new int[] {
        100,
        0,
        0,
        0});
      this._udResolution.Properties.MinValue = new decimal(new int[] {
        1,
        0,
        0,
        131072});
      this._hlpProvider.SetShowHelp(this._udResolution, ((bool)(resources.GetObject("_udResolution.ShowHelp"))));
      resources.ApplyResources(this.label9, "label9");
      this.label9.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("label9.Appearance.Font")));
      this.label9.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
      this.label9.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.Wrap;
      this.label9.Name = "label9";
      this._hlpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
      this._pageRegion.Controls.Add(this.labelControl1);
      this._pageRegion.Controls.Add(this._comboExportRegion);
      this._pageRegion.Controls.Add(this.labelControl3);
      resources.ApplyResources(this._pageRegion, "_pageRegion");
      this._pageRegion.IsFinishPage = false;
      this._pageRegion.Name = "_pageRegion";
      this._hlpProvider.SetShowHelp(this._pageRegion, ((bool)(resources.GetObject("_pageRegion.ShowHelp"))));
      this._pageRegion.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(this.OnWizardPageCloseFromNext);
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
      this.labelControl1.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
      this.labelControl1.Name = "labelControl1";
      this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
      resources.ApplyResources(this._comboExportRegion, "_comboExportRegion");
      this._comboExportRegion.Name = "_comboExportRegion";
      this._comboExportRegion.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
        new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboExportRegion.Properties.Buttons"))))});
      this._comboExportRegion.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
      this._comboExportRegion.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this._hlpProvider.SetShowHelp(this._comboExportRegion, ((bool)(resources.GetObject("_comboExportRegion.ShowHelp"))));
      resources.ApplyResources(this.labelControl3, "labelControl3");
      this.labelControl3.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
      this.labelControl3.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
      this.labelControl3.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.Wrap;
      this.labelControl3.Name = "labelControl3";
      this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.ControlBox = false;
      this.Controls.Add(this._wizExport);
      this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      this._hlpProvider.SetHelpNavigator(this, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.Name = "CloudMapExportWizardForm";
      this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.Controls.SetChildIndex(this._wizExport, 0);
      this._wizExport.ResumeLayout(false);
      this._pageFileFormat.ResumeLayout(false);
      this._pageFileFormat.PerformLayout();
      this._textOutputFilename.Properties.EndInit();
      this._pageFinish.ResumeLayout(false);
      this._pageResolution.ResumeLayout(false);
      this._pageResolution.PerformLayout();
      this._udResolution.Properties.EndInit();
      this._pageRegion.ResumeLayout(false);
      this._comboExportRegion.Properties.EndInit();
      this.ResumeLayout(false);
    }
  }
}
