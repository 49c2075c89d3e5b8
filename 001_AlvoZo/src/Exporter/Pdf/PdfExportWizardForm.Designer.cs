using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.Exporter.Pdf
{
    public partial class PdfExportWizardForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PdfExportWizardForm));
            _wizExport = new global::Shared.UI.Wizard.Wizard();
            _pageObjects = new global::Shared.UI.Wizard.WizardPage();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            label17 = new DevExpress.XtraEditors.LabelControl();
            label14 = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            _checkVectorData = new DevExpress.XtraEditors.CheckEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            _checkPointcloud = new DevExpress.XtraEditors.CheckEdit();
            _udPointcloudRadius = new DevExpress.XtraEditors.SpinEdit();
            _checkMeasurements = new DevExpress.XtraEditors.CheckEdit();
            _checkObjects = new DevExpress.XtraEditors.CheckEdit();
            _checkObfuscate = new DevExpress.XtraEditors.CheckEdit();
            _pageLayout = new global::Shared.UI.Wizard.WizardPage();
            tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            _comboBackground = new DevExpress.XtraEditors.ComboBoxEdit();
            _peBackground = new DevExpress.XtraEditors.PictureEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            _ceBackground = new DevExpress.XtraEditors.ColorPickEdit();
            _ceSceneColor = new DevExpress.XtraEditors.ColorPickEdit();
            label19 = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            label2 = new DevExpress.XtraEditors.LabelControl();
            label3 = new DevExpress.XtraEditors.LabelControl();
            label4 = new DevExpress.XtraEditors.LabelControl();
            label12 = new DevExpress.XtraEditors.LabelControl();
            _textTitle = new DevExpress.XtraEditors.TextEdit();
            _textSubtitle = new DevExpress.XtraEditors.TextEdit();
            _textDescription = new DevExpress.XtraEditors.TextEdit();
            _textLogo = new DevExpress.XtraEditors.TextEdit();
            _btnLogo = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            label18 = new DevExpress.XtraEditors.LabelControl();
            _pbPreview = new System.Windows.Forms.PictureBox();
            _pageIntegration = new global::Shared.UI.Wizard.WizardPage();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            label16 = new DevExpress.XtraEditors.LabelControl();
            label9 = new DevExpress.XtraEditors.LabelControl();
            _udPosition = new System.Windows.Forms.NumericUpDown();
            _pageDestinationFile = new global::Shared.UI.Wizard.WizardPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label13 = new DevExpress.XtraEditors.LabelControl();
            _textOutputFilename = new DevExpress.XtraEditors.TextEdit();
            _btnBrowseOutput = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label15 = new DevExpress.XtraEditors.LabelControl();
            label1 = new DevExpress.XtraEditors.LabelControl();
            _pageFinish = new global::Shared.UI.Wizard.WizardPage();
            tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            label11 = new DevExpress.XtraEditors.LabelControl();
            _pageMeta = new global::Shared.UI.Wizard.WizardPage();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            label7 = new DevExpress.XtraEditors.LabelControl();
            label8 = new DevExpress.XtraEditors.LabelControl();
            _textPdfKeywords = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            _textPdfSubject = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            _textPdfAuthor = new DevExpress.XtraEditors.TextEdit();
            _textPdfTitle = new DevExpress.XtraEditors.TextEdit();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            label5 = new DevExpress.XtraEditors.LabelControl();
            label6 = new DevExpress.XtraEditors.LabelControl();
            _wizExport.SuspendLayout();
            _pageObjects.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_checkVectorData.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkPointcloud.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_udPointcloudRadius.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkMeasurements.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkObjects.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkObfuscate.Properties).BeginInit();
            _pageLayout.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            tableLayoutPanel12.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_comboBackground.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_peBackground.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_ceBackground.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_ceSceneColor.Properties).BeginInit();
            tableLayoutPanel9.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_textTitle.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_textSubtitle.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_textDescription.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_textLogo.Properties).BeginInit();
            tableLayoutPanel8.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_pbPreview).BeginInit();
            _pageIntegration.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_udPosition).BeginInit();
            _pageDestinationFile.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_textOutputFilename.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            _pageFinish.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            _pageMeta.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfKeywords.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfSubject.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfAuthor.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfTitle.Properties).BeginInit();
            tableLayoutPanel6.SuspendLayout();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(_lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = (int)resources.GetObject("_lblDescription.Appearance.FontSizeDelta");
            this._lblDescription.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("_lblDescription.Appearance.FontStyleDelta");
            this._lblDescription.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblDescription.Appearance.GradientMode");
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(_lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_lblDescription, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_lblDescription.HelpNavigator"));
            this._hlpProvider.SetHelpString(_lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(_lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = (int)resources.GetObject("_lblTitle.Appearance.FontSizeDelta");
            this._lblTitle.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("_lblTitle.Appearance.FontStyleDelta");
            this._lblTitle.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblTitle.Appearance.GradientMode");
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(_lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_lblTitle, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_lblTitle.HelpNavigator"));
            this._hlpProvider.SetHelpString(_lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _wizExport
            // 
            resources.ApplyResources(_wizExport, "_wizExport");
            _wizExport.Controls.Add(_pageObjects);
            _wizExport.Controls.Add(_pageLayout);
            _wizExport.Controls.Add(_pageIntegration);
            _wizExport.Controls.Add(_pageDestinationFile);
            _wizExport.Controls.Add(_pageFinish);
            _wizExport.Controls.Add(_pageMeta);
            this._hlpProvider.SetHelpKeyword(_wizExport, resources.GetString("_wizExport.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_wizExport, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_wizExport.HelpNavigator"));
            this._hlpProvider.SetHelpString(_wizExport, resources.GetString("_wizExport.HelpString"));
            _wizExport.Name = "_wizExport";
            _wizExport.Pages.AddRange(new global::Shared.UI.Wizard.WizardPage[] { _pageDestinationFile, _pageIntegration, _pageObjects, _pageLayout, _pageMeta, _pageFinish });
            this._hlpProvider.SetShowHelp(_wizExport, (bool)resources.GetObject("_wizExport.ShowHelp"));
            _wizExport.CloseFromCancel += new global::System.ComponentModel.CancelEventHandler(OnWizardCancelBtnClick);
            // 
            // _pageObjects
            // 
            resources.ApplyResources(_pageObjects, "_pageObjects");
            _pageObjects.Controls.Add(tableLayoutPanel5);
            _pageObjects.Controls.Add(tableLayoutPanel4);
            this._hlpProvider.SetHelpKeyword(_pageObjects, resources.GetString("_pageObjects.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pageObjects, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pageObjects.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pageObjects, resources.GetString("_pageObjects.HelpString"));
            _pageObjects.IsFinishPage = false;
            _pageObjects.Name = "_pageObjects";
            this._hlpProvider.SetShowHelp(_pageObjects, (bool)resources.GetObject("_pageObjects.ShowHelp"));
            _pageObjects.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromBack);
            _pageObjects.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(tableLayoutPanel5, "tableLayoutPanel5");
            tableLayoutPanel5.Controls.Add(label17, 0, 0);
            tableLayoutPanel5.Controls.Add(label14, 0, 1);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel5, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel5.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpString"));
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            this._hlpProvider.SetShowHelp(tableLayoutPanel5, (bool)resources.GetObject("tableLayoutPanel5.ShowHelp"));
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            this.label17.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.DisabledImage")));
            this.label17.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label17.Appearance.Font")));
            this.label17.Appearance.FontSizeDelta = (int)resources.GetObject("label17.Appearance.FontSizeDelta");
            this.label17.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label17.Appearance.FontStyleDelta");
            this.label17.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label17.Appearance.GradientMode");
            this.label17.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.HoverImage")));
            this.label17.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label17.Appearance.Image")));
            this.label17.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label17.Appearance.PressedImage")));
            this.label17.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(label17, resources.GetString("label17.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label17, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label17.HelpNavigator"));
            this._hlpProvider.SetHelpString(label17, resources.GetString("label17.HelpString"));
            label17.Name = "label17";
            this._hlpProvider.SetShowHelp(label17, (bool)resources.GetObject("label17.ShowHelp"));
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            this.label14.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.DisabledImage")));
            this.label14.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label14.Appearance.Font")));
            this.label14.Appearance.FontSizeDelta = (int)resources.GetObject("label14.Appearance.FontSizeDelta");
            this.label14.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label14.Appearance.FontStyleDelta");
            this.label14.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label14.Appearance.GradientMode");
            this.label14.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.HoverImage")));
            this.label14.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label14.Appearance.Image")));
            this.label14.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label14.Appearance.PressedImage")));
            this.label14.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.label14.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(label14, resources.GetString("label14.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label14, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label14.HelpNavigator"));
            this._hlpProvider.SetHelpString(label14, resources.GetString("label14.HelpString"));
            label14.Name = "label14";
            this._hlpProvider.SetShowHelp(label14, (bool)resources.GetObject("label14.ShowHelp"));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(_checkVectorData, 0, 4);
            tableLayoutPanel4.Controls.Add(labelControl1, 1, 1);
            tableLayoutPanel4.Controls.Add(labelControl2, 3, 1);
            tableLayoutPanel4.Controls.Add(_checkPointcloud, 0, 0);
            tableLayoutPanel4.Controls.Add(_udPointcloudRadius, 2, 1);
            tableLayoutPanel4.Controls.Add(_checkMeasurements, 0, 2);
            tableLayoutPanel4.Controls.Add(_checkObjects, 0, 3);
            tableLayoutPanel4.Controls.Add(_checkObfuscate, 0, 6);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel4, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel4.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpString"));
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            this._hlpProvider.SetShowHelp(tableLayoutPanel4, (bool)resources.GetObject("tableLayoutPanel4.ShowHelp"));
            // 
            // _checkVectorData
            // 
            resources.ApplyResources(_checkVectorData, "_checkVectorData");
            this._hlpProvider.SetHelpKeyword(_checkVectorData, resources.GetString("_checkVectorData.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_checkVectorData, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_checkVectorData.HelpNavigator"));
            this._hlpProvider.SetHelpString(_checkVectorData, resources.GetString("_checkVectorData.HelpString"));
            _checkVectorData.Name = "_checkVectorData";
            _checkVectorData.Properties.AccessibleDescription = resources.GetString("_checkVectorData.Properties.AccessibleDescription");
            _checkVectorData.Properties.AccessibleName = resources.GetString("_checkVectorData.Properties.AccessibleName");
            _checkVectorData.Properties.AutoHeight = (bool)resources.GetObject("_checkVectorData.Properties.AutoHeight");
            _checkVectorData.Properties.AutoWidth = true;
            _checkVectorData.Properties.Caption = resources.GetString("_checkVectorData.Properties.Caption");
            _checkVectorData.Properties.DisplayValueChecked = resources.GetString("_checkVectorData.Properties.DisplayValueChecked");
            _checkVectorData.Properties.DisplayValueGrayed = resources.GetString("_checkVectorData.Properties.DisplayValueGrayed");
            _checkVectorData.Properties.DisplayValueUnchecked = resources.GetString("_checkVectorData.Properties.DisplayValueUnchecked");
            this._hlpProvider.SetShowHelp(_checkVectorData, (bool)resources.GetObject("_checkVectorData.ShowHelp"));
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            this._hlpProvider.SetHelpKeyword(labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl1, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl1.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl1, resources.GetString("labelControl1.HelpString"));
            labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            this._hlpProvider.SetHelpKeyword(labelControl2, resources.GetString("labelControl2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl2, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl2.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl2, resources.GetString("labelControl2.HelpString"));
            labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(labelControl2, (bool)resources.GetObject("labelControl2.ShowHelp"));
            // 
            // _checkPointcloud
            // 
            resources.ApplyResources(_checkPointcloud, "_checkPointcloud");
            tableLayoutPanel4.SetColumnSpan(_checkPointcloud, 4);
            this._hlpProvider.SetHelpKeyword(_checkPointcloud, resources.GetString("_checkPointcloud.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_checkPointcloud, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_checkPointcloud.HelpNavigator"));
            this._hlpProvider.SetHelpString(_checkPointcloud, resources.GetString("_checkPointcloud.HelpString"));
            _checkPointcloud.Name = "_checkPointcloud";
            _checkPointcloud.Properties.AccessibleDescription = resources.GetString("_checkPointcloud.Properties.AccessibleDescription");
            _checkPointcloud.Properties.AccessibleName = resources.GetString("_checkPointcloud.Properties.AccessibleName");
            _checkPointcloud.Properties.AutoHeight = (bool)resources.GetObject("_checkPointcloud.Properties.AutoHeight");
            _checkPointcloud.Properties.AutoWidth = true;
            _checkPointcloud.Properties.Caption = resources.GetString("_checkPointcloud.Properties.Caption");
            _checkPointcloud.Properties.DisplayValueChecked = resources.GetString("_checkPointcloud.Properties.DisplayValueChecked");
            _checkPointcloud.Properties.DisplayValueGrayed = resources.GetString("_checkPointcloud.Properties.DisplayValueGrayed");
            _checkPointcloud.Properties.DisplayValueUnchecked = resources.GetString("_checkPointcloud.Properties.DisplayValueUnchecked");
            this._hlpProvider.SetShowHelp(_checkPointcloud, (bool)resources.GetObject("_checkPointcloud.ShowHelp"));
            _checkPointcloud.CheckedChanged += new global::System.EventHandler(OnPointcloudCheckedChanged);
            // 
            // _udPointcloudRadius
            // 
            resources.ApplyResources(_udPointcloudRadius, "_udPointcloudRadius");
            this._hlpProvider.SetHelpKeyword(_udPointcloudRadius, resources.GetString("_udPointcloudRadius.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_udPointcloudRadius, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_udPointcloudRadius.HelpNavigator"));
            this._hlpProvider.SetHelpString(_udPointcloudRadius, resources.GetString("_udPointcloudRadius.HelpString"));
            _udPointcloudRadius.Name = "_udPointcloudRadius";
            _udPointcloudRadius.Properties.AccessibleDescription = resources.GetString("_udPointcloudRadius.Properties.AccessibleDescription");
            _udPointcloudRadius.Properties.AccessibleName = resources.GetString("_udPointcloudRadius.Properties.AccessibleName");
            _udPointcloudRadius.Properties.AutoHeight = (bool)resources.GetObject("_udPointcloudRadius.Properties.AutoHeight");
            _udPointcloudRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_udPointcloudRadius.Properties.Buttons")) });
            _udPointcloudRadius.Properties.Increment = new decimal(new int[] { 2, 0, 0, 65536 });
            _udPointcloudRadius.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
            _udPointcloudRadius.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_udPointcloudRadius.Properties.Mask.AutoComplete");
            _udPointcloudRadius.Properties.Mask.BeepOnError = (bool)resources.GetObject("_udPointcloudRadius.Properties.Mask.BeepOnError");
            _udPointcloudRadius.Properties.Mask.EditMask = resources.GetString("_udPointcloudRadius.Properties.Mask.EditMask");
            _udPointcloudRadius.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_udPointcloudRadius.Properties.Mask.IgnoreMaskBlank");
            _udPointcloudRadius.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_udPointcloudRadius.Properties.Mask.MaskType");
            _udPointcloudRadius.Properties.Mask.PlaceHolder = (char)resources.GetObject("_udPointcloudRadius.Properties.Mask.PlaceHolder");
            _udPointcloudRadius.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_udPointcloudRadius.Properties.Mask.SaveLiteral");
            _udPointcloudRadius.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_udPointcloudRadius.Properties.Mask.ShowPlaceHolders");
            _udPointcloudRadius.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udPointcloudRadius.Properties.Mask.UseMaskAsDisplayFormat");
            _udPointcloudRadius.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            _udPointcloudRadius.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            _udPointcloudRadius.Properties.NullValuePrompt = resources.GetString("_udPointcloudRadius.Properties.NullValuePrompt");
            _udPointcloudRadius.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_udPointcloudRadius.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_udPointcloudRadius, (bool)resources.GetObject("_udPointcloudRadius.ShowHelp"));
            // 
            // _checkMeasurements
            // 
            resources.ApplyResources(_checkMeasurements, "_checkMeasurements");
            tableLayoutPanel4.SetColumnSpan(_checkMeasurements, 4);
            this._hlpProvider.SetHelpKeyword(_checkMeasurements, resources.GetString("_checkMeasurements.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_checkMeasurements, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_checkMeasurements.HelpNavigator"));
            this._hlpProvider.SetHelpString(_checkMeasurements, resources.GetString("_checkMeasurements.HelpString"));
            _checkMeasurements.Name = "_checkMeasurements";
            _checkMeasurements.Properties.AccessibleDescription = resources.GetString("_checkMeasurements.Properties.AccessibleDescription");
            _checkMeasurements.Properties.AccessibleName = resources.GetString("_checkMeasurements.Properties.AccessibleName");
            _checkMeasurements.Properties.AutoHeight = (bool)resources.GetObject("_checkMeasurements.Properties.AutoHeight");
            _checkMeasurements.Properties.AutoWidth = true;
            _checkMeasurements.Properties.Caption = resources.GetString("_checkMeasurements.Properties.Caption");
            _checkMeasurements.Properties.DisplayValueChecked = resources.GetString("_checkMeasurements.Properties.DisplayValueChecked");
            _checkMeasurements.Properties.DisplayValueGrayed = resources.GetString("_checkMeasurements.Properties.DisplayValueGrayed");
            _checkMeasurements.Properties.DisplayValueUnchecked = resources.GetString("_checkMeasurements.Properties.DisplayValueUnchecked");
            this._hlpProvider.SetShowHelp(_checkMeasurements, (bool)resources.GetObject("_checkMeasurements.ShowHelp"));
            // 
            // _checkObjects
            // 
            resources.ApplyResources(_checkObjects, "_checkObjects");
            tableLayoutPanel4.SetColumnSpan(_checkObjects, 4);
            this._hlpProvider.SetHelpKeyword(_checkObjects, resources.GetString("_checkObjects.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_checkObjects, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_checkObjects.HelpNavigator"));
            this._hlpProvider.SetHelpString(_checkObjects, resources.GetString("_checkObjects.HelpString"));
            _checkObjects.Name = "_checkObjects";
            _checkObjects.Properties.AccessibleDescription = resources.GetString("_checkObjects.Properties.AccessibleDescription");
            _checkObjects.Properties.AccessibleName = resources.GetString("_checkObjects.Properties.AccessibleName");
            _checkObjects.Properties.AutoHeight = (bool)resources.GetObject("_checkObjects.Properties.AutoHeight");
            _checkObjects.Properties.AutoWidth = true;
            _checkObjects.Properties.Caption = resources.GetString("_checkObjects.Properties.Caption");
            _checkObjects.Properties.DisplayValueChecked = resources.GetString("_checkObjects.Properties.DisplayValueChecked");
            _checkObjects.Properties.DisplayValueGrayed = resources.GetString("_checkObjects.Properties.DisplayValueGrayed");
            _checkObjects.Properties.DisplayValueUnchecked = resources.GetString("_checkObjects.Properties.DisplayValueUnchecked");
            this._hlpProvider.SetShowHelp(_checkObjects, (bool)resources.GetObject("_checkObjects.ShowHelp"));
            // 
            // _checkObfuscate
            // 
            resources.ApplyResources(_checkObfuscate, "_checkObfuscate");
            tableLayoutPanel4.SetColumnSpan(_checkObfuscate, 4);
            this._hlpProvider.SetHelpKeyword(_checkObfuscate, resources.GetString("_checkObfuscate.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_checkObfuscate, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_checkObfuscate.HelpNavigator"));
            this._hlpProvider.SetHelpString(_checkObfuscate, resources.GetString("_checkObfuscate.HelpString"));
            _checkObfuscate.Name = "_checkObfuscate";
            _checkObfuscate.Properties.AccessibleDescription = resources.GetString("_checkObfuscate.Properties.AccessibleDescription");
            _checkObfuscate.Properties.AccessibleName = resources.GetString("_checkObfuscate.Properties.AccessibleName");
            _checkObfuscate.Properties.AutoHeight = (bool)resources.GetObject("_checkObfuscate.Properties.AutoHeight");
            _checkObfuscate.Properties.AutoWidth = true;
            _checkObfuscate.Properties.Caption = resources.GetString("_checkObfuscate.Properties.Caption");
            _checkObfuscate.Properties.DisplayValueChecked = resources.GetString("_checkObfuscate.Properties.DisplayValueChecked");
            _checkObfuscate.Properties.DisplayValueGrayed = resources.GetString("_checkObfuscate.Properties.DisplayValueGrayed");
            _checkObfuscate.Properties.DisplayValueUnchecked = resources.GetString("_checkObfuscate.Properties.DisplayValueUnchecked");
            this._hlpProvider.SetShowHelp(_checkObfuscate, (bool)resources.GetObject("_checkObfuscate.ShowHelp"));
            // 
            // _pageLayout
            // 
            resources.ApplyResources(_pageLayout, "_pageLayout");
            _pageLayout.Controls.Add(tableLayoutPanel11);
            _pageLayout.Controls.Add(tableLayoutPanel9);
            _pageLayout.Controls.Add(tableLayoutPanel8);
            _pageLayout.Controls.Add(_pbPreview);
            this._hlpProvider.SetHelpKeyword(_pageLayout, resources.GetString("_pageLayout.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pageLayout, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pageLayout.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pageLayout, resources.GetString("_pageLayout.HelpString"));
            _pageLayout.IsFinishPage = false;
            _pageLayout.Name = "_pageLayout";
            this._hlpProvider.SetShowHelp(_pageLayout, (bool)resources.GetObject("_pageLayout.ShowHelp"));
            _pageLayout.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromBack);
            _pageLayout.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(tableLayoutPanel11, "tableLayoutPanel11");
            tableLayoutPanel11.Controls.Add(tableLayoutPanel12, 1, 0);
            tableLayoutPanel11.Controls.Add(labelControl4, 0, 0);
            tableLayoutPanel11.Controls.Add(labelControl3, 0, 1);
            tableLayoutPanel11.Controls.Add(_ceBackground, 1, 2);
            tableLayoutPanel11.Controls.Add(_ceSceneColor, 1, 1);
            tableLayoutPanel11.Controls.Add(label19, 0, 2);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel11, resources.GetString("tableLayoutPanel11.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel11, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel11.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel11, resources.GetString("tableLayoutPanel11.HelpString"));
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            this._hlpProvider.SetShowHelp(tableLayoutPanel11, (bool)resources.GetObject("tableLayoutPanel11.ShowHelp"));
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(tableLayoutPanel12, "tableLayoutPanel12");
            tableLayoutPanel12.Controls.Add(_comboBackground, 0, 0);
            tableLayoutPanel12.Controls.Add(_peBackground, 0, 1);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel12, resources.GetString("tableLayoutPanel12.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel12, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel12.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel12, resources.GetString("tableLayoutPanel12.HelpString"));
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            this._hlpProvider.SetShowHelp(tableLayoutPanel12, (bool)resources.GetObject("tableLayoutPanel12.ShowHelp"));
            // 
            // _comboBackground
            // 
            resources.ApplyResources(_comboBackground, "_comboBackground");
            this._hlpProvider.SetHelpKeyword(_comboBackground, resources.GetString("_comboBackground.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_comboBackground, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_comboBackground.HelpNavigator"));
            this._hlpProvider.SetHelpString(_comboBackground, resources.GetString("_comboBackground.HelpString"));
            _comboBackground.Name = "_comboBackground";
            _comboBackground.Properties.AccessibleDescription = resources.GetString("_comboBackground.Properties.AccessibleDescription");
            _comboBackground.Properties.AccessibleName = resources.GetString("_comboBackground.Properties.AccessibleName");
            _comboBackground.Properties.AutoHeight = (bool)resources.GetObject("_comboBackground.Properties.AutoHeight");
            _comboBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_comboBackground.Properties.Buttons")) });
            _comboBackground.Properties.Items.AddRange(new object[] { resources.GetString("_comboBackground.Properties.Items"), resources.GetString("_comboBackground.Properties.Items1"), resources.GetString("_comboBackground.Properties.Items2"), resources.GetString("_comboBackground.Properties.Items3"), resources.GetString("_comboBackground.Properties.Items4"), resources.GetString("_comboBackground.Properties.Items5"), resources.GetString("_comboBackground.Properties.Items6"), resources.GetString("_comboBackground.Properties.Items7") });
            _comboBackground.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
            _comboBackground.Properties.NullValuePrompt = resources.GetString("_comboBackground.Properties.NullValuePrompt");
            _comboBackground.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_comboBackground.Properties.NullValuePromptShowForEmptyValue");
            _comboBackground.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(_comboBackground, (bool)resources.GetObject("_comboBackground.ShowHelp"));
            _comboBackground.SelectedIndexChanged += new global::System.EventHandler(OnSelectedBackgroundIndexChanged);
            // 
            // _peBackground
            // 
            resources.ApplyResources(_peBackground, "_peBackground");
            this._hlpProvider.SetHelpKeyword(_peBackground, resources.GetString("_peBackground.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_peBackground, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_peBackground.HelpNavigator"));
            this._hlpProvider.SetHelpString(_peBackground, resources.GetString("_peBackground.HelpString"));
            _peBackground.Name = "_peBackground";
            _peBackground.Properties.AccessibleDescription = resources.GetString("_peBackground.Properties.AccessibleDescription");
            _peBackground.Properties.AccessibleName = resources.GetString("_peBackground.Properties.AccessibleName");
            _peBackground.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
            _peBackground.Properties.ReadOnly = true;
            _peBackground.Properties.ShowMenu = false;
            _peBackground.Properties.SizeMode = global::DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this._hlpProvider.SetShowHelp(_peBackground, (bool)resources.GetObject("_peBackground.ShowHelp"));
            // 
            // labelControl4
            // 
            resources.ApplyResources(labelControl4, "labelControl4");
            this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.DisabledImage")));
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl4.Appearance.FontSizeDelta");
            this.labelControl4.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("labelControl4.Appearance.FontStyleDelta");
            this.labelControl4.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl4.Appearance.GradientMode");
            this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.HoverImage")));
            this.labelControl4.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
            this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(labelControl4, resources.GetString("labelControl4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl4, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl4.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl4, resources.GetString("labelControl4.HelpString"));
            labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(labelControl4, (bool)resources.GetObject("labelControl4.ShowHelp"));
            // 
            // labelControl3
            // 
            resources.ApplyResources(labelControl3, "labelControl3");
            this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl3.Appearance.FontSizeDelta");
            this.labelControl3.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("labelControl3.Appearance.FontStyleDelta");
            this.labelControl3.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl3.Appearance.GradientMode");
            this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
            this.labelControl3.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(labelControl3, resources.GetString("labelControl3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl3, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl3.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl3, resources.GetString("labelControl3.HelpString"));
            labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(labelControl3, (bool)resources.GetObject("labelControl3.ShowHelp"));
            // 
            // _ceBackground
            // 
            resources.ApplyResources(_ceBackground, "_ceBackground");
            this._hlpProvider.SetHelpKeyword(_ceBackground, resources.GetString("_ceBackground.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_ceBackground, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_ceBackground.HelpNavigator"));
            this._hlpProvider.SetHelpString(_ceBackground, resources.GetString("_ceBackground.HelpString"));
            _ceBackground.Name = "_ceBackground";
            _ceBackground.Properties.AccessibleDescription = resources.GetString("_ceBackground.Properties.AccessibleDescription");
            _ceBackground.Properties.AccessibleName = resources.GetString("_ceBackground.Properties.AccessibleName");
            _ceBackground.Properties.AutoHeight = (bool)resources.GetObject("_ceBackground.Properties.AutoHeight");
            _ceBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_ceBackground.Properties.Buttons")) });
            _ceBackground.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
            _ceBackground.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_ceBackground.Properties.Mask.AutoComplete");
            _ceBackground.Properties.Mask.BeepOnError = (bool)resources.GetObject("_ceBackground.Properties.Mask.BeepOnError");
            _ceBackground.Properties.Mask.EditMask = resources.GetString("_ceBackground.Properties.Mask.EditMask");
            _ceBackground.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_ceBackground.Properties.Mask.IgnoreMaskBlank");
            _ceBackground.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_ceBackground.Properties.Mask.MaskType");
            _ceBackground.Properties.Mask.PlaceHolder = (char)resources.GetObject("_ceBackground.Properties.Mask.PlaceHolder");
            _ceBackground.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_ceBackground.Properties.Mask.SaveLiteral");
            _ceBackground.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_ceBackground.Properties.Mask.ShowPlaceHolders");
            _ceBackground.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_ceBackground.Properties.Mask.UseMaskAsDisplayFormat");
            _ceBackground.Properties.NullValuePrompt = resources.GetString("_ceBackground.Properties.NullValuePrompt");
            _ceBackground.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_ceBackground.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_ceBackground, (bool)resources.GetObject("_ceBackground.ShowHelp"));
            // 
            // _ceSceneColor
            // 
            resources.ApplyResources(_ceSceneColor, "_ceSceneColor");
            this._hlpProvider.SetHelpKeyword(_ceSceneColor, resources.GetString("_ceSceneColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_ceSceneColor, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_ceSceneColor.HelpNavigator"));
            this._hlpProvider.SetHelpString(_ceSceneColor, resources.GetString("_ceSceneColor.HelpString"));
            _ceSceneColor.Name = "_ceSceneColor";
            _ceSceneColor.Properties.AccessibleDescription = resources.GetString("_ceSceneColor.Properties.AccessibleDescription");
            _ceSceneColor.Properties.AccessibleName = resources.GetString("_ceSceneColor.Properties.AccessibleName");
            _ceSceneColor.Properties.AutoHeight = (bool)resources.GetObject("_ceSceneColor.Properties.AutoHeight");
            _ceSceneColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_ceSceneColor.Properties.Buttons")) });
            _ceSceneColor.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
            _ceSceneColor.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_ceSceneColor.Properties.Mask.AutoComplete");
            _ceSceneColor.Properties.Mask.BeepOnError = (bool)resources.GetObject("_ceSceneColor.Properties.Mask.BeepOnError");
            _ceSceneColor.Properties.Mask.EditMask = resources.GetString("_ceSceneColor.Properties.Mask.EditMask");
            _ceSceneColor.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_ceSceneColor.Properties.Mask.IgnoreMaskBlank");
            _ceSceneColor.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_ceSceneColor.Properties.Mask.MaskType");
            _ceSceneColor.Properties.Mask.PlaceHolder = (char)resources.GetObject("_ceSceneColor.Properties.Mask.PlaceHolder");
            _ceSceneColor.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_ceSceneColor.Properties.Mask.SaveLiteral");
            _ceSceneColor.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_ceSceneColor.Properties.Mask.ShowPlaceHolders");
            _ceSceneColor.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_ceSceneColor.Properties.Mask.UseMaskAsDisplayFormat");
            _ceSceneColor.Properties.NullValuePrompt = resources.GetString("_ceSceneColor.Properties.NullValuePrompt");
            _ceSceneColor.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_ceSceneColor.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_ceSceneColor, (bool)resources.GetObject("_ceSceneColor.ShowHelp"));
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            this.label19.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label19.Appearance.DisabledImage")));
            this.label19.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label19.Appearance.Font")));
            this.label19.Appearance.FontSizeDelta = (int)resources.GetObject("label19.Appearance.FontSizeDelta");
            this.label19.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label19.Appearance.FontStyleDelta");
            this.label19.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label19.Appearance.GradientMode");
            this.label19.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label19.Appearance.HoverImage")));
            this.label19.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label19.Appearance.Image")));
            this.label19.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label19.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label19, resources.GetString("label19.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label19, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label19.HelpNavigator"));
            this._hlpProvider.SetHelpString(label19, resources.GetString("label19.HelpString"));
            label19.Name = "label19";
            this._hlpProvider.SetShowHelp(label19, (bool)resources.GetObject("label19.ShowHelp"));
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(tableLayoutPanel9, "tableLayoutPanel9");
            tableLayoutPanel9.Controls.Add(label2, 0, 0);
            tableLayoutPanel9.Controls.Add(label3, 0, 1);
            tableLayoutPanel9.Controls.Add(label4, 0, 2);
            tableLayoutPanel9.Controls.Add(label12, 0, 3);
            tableLayoutPanel9.Controls.Add(_textTitle, 1, 0);
            tableLayoutPanel9.Controls.Add(_textSubtitle, 1, 1);
            tableLayoutPanel9.Controls.Add(_textDescription, 1, 2);
            tableLayoutPanel9.Controls.Add(_textLogo, 1, 3);
            tableLayoutPanel9.Controls.Add(_btnLogo, 2, 3);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel9, resources.GetString("tableLayoutPanel9.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel9, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel9.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel9, resources.GetString("tableLayoutPanel9.HelpString"));
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            this._hlpProvider.SetShowHelp(tableLayoutPanel9, (bool)resources.GetObject("tableLayoutPanel9.ShowHelp"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            this.label2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.DisabledImage")));
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Appearance.FontSizeDelta = (int)resources.GetObject("label2.Appearance.FontSizeDelta");
            this.label2.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label2.Appearance.FontStyleDelta");
            this.label2.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label2.Appearance.GradientMode");
            this.label2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.HoverImage")));
            this.label2.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label2.Appearance.Image")));
            this.label2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label2.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label2, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label2.HelpNavigator"));
            this._hlpProvider.SetHelpString(label2, resources.GetString("label2.HelpString"));
            label2.Name = "label2";
            this._hlpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            this.label3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.DisabledImage")));
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Appearance.FontSizeDelta = (int)resources.GetObject("label3.Appearance.FontSizeDelta");
            this.label3.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label3.Appearance.FontStyleDelta");
            this.label3.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label3.Appearance.GradientMode");
            this.label3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.HoverImage")));
            this.label3.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label3.Appearance.Image")));
            this.label3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label3, resources.GetString("label3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label3, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label3.HelpNavigator"));
            this._hlpProvider.SetHelpString(label3, resources.GetString("label3.HelpString"));
            label3.Name = "label3";
            this._hlpProvider.SetShowHelp(label3, (bool)resources.GetObject("label3.ShowHelp"));
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            this.label4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.DisabledImage")));
            this.label4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label4.Appearance.Font")));
            this.label4.Appearance.FontSizeDelta = (int)resources.GetObject("label4.Appearance.FontSizeDelta");
            this.label4.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label4.Appearance.FontStyleDelta");
            this.label4.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label4.Appearance.GradientMode");
            this.label4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.HoverImage")));
            this.label4.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label4.Appearance.Image")));
            this.label4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label4.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label4, resources.GetString("label4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label4, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label4.HelpNavigator"));
            this._hlpProvider.SetHelpString(label4, resources.GetString("label4.HelpString"));
            label4.Name = "label4";
            this._hlpProvider.SetShowHelp(label4, (bool)resources.GetObject("label4.ShowHelp"));
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            this.label12.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.DisabledImage")));
            this.label12.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label12.Appearance.Font")));
            this.label12.Appearance.FontSizeDelta = (int)resources.GetObject("label12.Appearance.FontSizeDelta");
            this.label12.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label12.Appearance.FontStyleDelta");
            this.label12.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label12.Appearance.GradientMode");
            this.label12.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.HoverImage")));
            this.label12.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label12.Appearance.Image")));
            this.label12.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label12.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label12, resources.GetString("label12.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label12, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label12.HelpNavigator"));
            this._hlpProvider.SetHelpString(label12, resources.GetString("label12.HelpString"));
            label12.Name = "label12";
            this._hlpProvider.SetShowHelp(label12, (bool)resources.GetObject("label12.ShowHelp"));
            // 
            // _textTitle
            // 
            resources.ApplyResources(_textTitle, "_textTitle");
            tableLayoutPanel9.SetColumnSpan(_textTitle, 2);
            this._hlpProvider.SetHelpKeyword(_textTitle, resources.GetString("_textTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textTitle, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textTitle.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textTitle, resources.GetString("_textTitle.HelpString"));
            _textTitle.Name = "_textTitle";
            _textTitle.Properties.AccessibleDescription = resources.GetString("_textTitle.Properties.AccessibleDescription");
            _textTitle.Properties.AccessibleName = resources.GetString("_textTitle.Properties.AccessibleName");
            _textTitle.Properties.AutoHeight = (bool)resources.GetObject("_textTitle.Properties.AutoHeight");
            _textTitle.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textTitle.Properties.Mask.AutoComplete");
            _textTitle.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textTitle.Properties.Mask.BeepOnError");
            _textTitle.Properties.Mask.EditMask = resources.GetString("_textTitle.Properties.Mask.EditMask");
            _textTitle.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textTitle.Properties.Mask.IgnoreMaskBlank");
            _textTitle.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textTitle.Properties.Mask.MaskType");
            _textTitle.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textTitle.Properties.Mask.PlaceHolder");
            _textTitle.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textTitle.Properties.Mask.SaveLiteral");
            _textTitle.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textTitle.Properties.Mask.ShowPlaceHolders");
            _textTitle.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textTitle.Properties.Mask.UseMaskAsDisplayFormat");
            _textTitle.Properties.NullValuePrompt = resources.GetString("_textTitle.Properties.NullValuePrompt");
            _textTitle.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textTitle.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textTitle, (bool)resources.GetObject("_textTitle.ShowHelp"));
            // 
            // _textSubtitle
            // 
            resources.ApplyResources(_textSubtitle, "_textSubtitle");
            tableLayoutPanel9.SetColumnSpan(_textSubtitle, 2);
            this._hlpProvider.SetHelpKeyword(_textSubtitle, resources.GetString("_textSubtitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textSubtitle, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textSubtitle.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textSubtitle, resources.GetString("_textSubtitle.HelpString"));
            _textSubtitle.Name = "_textSubtitle";
            _textSubtitle.Properties.AccessibleDescription = resources.GetString("_textSubtitle.Properties.AccessibleDescription");
            _textSubtitle.Properties.AccessibleName = resources.GetString("_textSubtitle.Properties.AccessibleName");
            _textSubtitle.Properties.AutoHeight = (bool)resources.GetObject("_textSubtitle.Properties.AutoHeight");
            _textSubtitle.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textSubtitle.Properties.Mask.AutoComplete");
            _textSubtitle.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textSubtitle.Properties.Mask.BeepOnError");
            _textSubtitle.Properties.Mask.EditMask = resources.GetString("_textSubtitle.Properties.Mask.EditMask");
            _textSubtitle.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textSubtitle.Properties.Mask.IgnoreMaskBlank");
            _textSubtitle.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textSubtitle.Properties.Mask.MaskType");
            _textSubtitle.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textSubtitle.Properties.Mask.PlaceHolder");
            _textSubtitle.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textSubtitle.Properties.Mask.SaveLiteral");
            _textSubtitle.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textSubtitle.Properties.Mask.ShowPlaceHolders");
            _textSubtitle.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textSubtitle.Properties.Mask.UseMaskAsDisplayFormat");
            _textSubtitle.Properties.NullValuePrompt = resources.GetString("_textSubtitle.Properties.NullValuePrompt");
            _textSubtitle.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textSubtitle.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textSubtitle, (bool)resources.GetObject("_textSubtitle.ShowHelp"));
            // 
            // _textDescription
            // 
            resources.ApplyResources(_textDescription, "_textDescription");
            tableLayoutPanel9.SetColumnSpan(_textDescription, 2);
            this._hlpProvider.SetHelpKeyword(_textDescription, resources.GetString("_textDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textDescription, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textDescription.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textDescription, resources.GetString("_textDescription.HelpString"));
            _textDescription.Name = "_textDescription";
            _textDescription.Properties.AccessibleDescription = resources.GetString("_textDescription.Properties.AccessibleDescription");
            _textDescription.Properties.AccessibleName = resources.GetString("_textDescription.Properties.AccessibleName");
            _textDescription.Properties.AutoHeight = (bool)resources.GetObject("_textDescription.Properties.AutoHeight");
            _textDescription.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textDescription.Properties.Mask.AutoComplete");
            _textDescription.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textDescription.Properties.Mask.BeepOnError");
            _textDescription.Properties.Mask.EditMask = resources.GetString("_textDescription.Properties.Mask.EditMask");
            _textDescription.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textDescription.Properties.Mask.IgnoreMaskBlank");
            _textDescription.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textDescription.Properties.Mask.MaskType");
            _textDescription.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textDescription.Properties.Mask.PlaceHolder");
            _textDescription.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textDescription.Properties.Mask.SaveLiteral");
            _textDescription.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textDescription.Properties.Mask.ShowPlaceHolders");
            _textDescription.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textDescription.Properties.Mask.UseMaskAsDisplayFormat");
            _textDescription.Properties.NullValuePrompt = resources.GetString("_textDescription.Properties.NullValuePrompt");
            _textDescription.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textDescription.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textDescription, (bool)resources.GetObject("_textDescription.ShowHelp"));
            // 
            // _textLogo
            // 
            resources.ApplyResources(_textLogo, "_textLogo");
            this._hlpProvider.SetHelpKeyword(_textLogo, resources.GetString("_textLogo.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textLogo, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textLogo.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textLogo, resources.GetString("_textLogo.HelpString"));
            _textLogo.Name = "_textLogo";
            _textLogo.Properties.AccessibleDescription = resources.GetString("_textLogo.Properties.AccessibleDescription");
            _textLogo.Properties.AccessibleName = resources.GetString("_textLogo.Properties.AccessibleName");
            _textLogo.Properties.AutoHeight = (bool)resources.GetObject("_textLogo.Properties.AutoHeight");
            _textLogo.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textLogo.Properties.Mask.AutoComplete");
            _textLogo.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textLogo.Properties.Mask.BeepOnError");
            _textLogo.Properties.Mask.EditMask = resources.GetString("_textLogo.Properties.Mask.EditMask");
            _textLogo.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textLogo.Properties.Mask.IgnoreMaskBlank");
            _textLogo.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textLogo.Properties.Mask.MaskType");
            _textLogo.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textLogo.Properties.Mask.PlaceHolder");
            _textLogo.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textLogo.Properties.Mask.SaveLiteral");
            _textLogo.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textLogo.Properties.Mask.ShowPlaceHolders");
            _textLogo.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textLogo.Properties.Mask.UseMaskAsDisplayFormat");
            _textLogo.Properties.NullValuePrompt = resources.GetString("_textLogo.Properties.NullValuePrompt");
            _textLogo.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textLogo.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textLogo, (bool)resources.GetObject("_textLogo.ShowHelp"));
            // 
            // _btnLogo
            // 
            resources.ApplyResources(_btnLogo, "_btnLogo");
            this._hlpProvider.SetHelpKeyword(_btnLogo, resources.GetString("_btnLogo.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_btnLogo, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_btnLogo.HelpNavigator"));
            this._hlpProvider.SetHelpString(_btnLogo, resources.GetString("_btnLogo.HelpString"));
            _btnLogo.Name = "_btnLogo";
            this._hlpProvider.SetShowHelp(_btnLogo, (bool)resources.GetObject("_btnLogo.ShowHelp"));
            _btnLogo.Click += new global::System.EventHandler(OnLogoBtnClick);
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(tableLayoutPanel8, "tableLayoutPanel8");
            tableLayoutPanel8.Controls.Add(label18, 0, 0);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel8, resources.GetString("tableLayoutPanel8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel8, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel8.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel8, resources.GetString("tableLayoutPanel8.HelpString"));
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            this._hlpProvider.SetShowHelp(tableLayoutPanel8, (bool)resources.GetObject("tableLayoutPanel8.ShowHelp"));
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            this.label18.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.DisabledImage")));
            this.label18.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label18.Appearance.Font")));
            this.label18.Appearance.FontSizeDelta = (int)resources.GetObject("label18.Appearance.FontSizeDelta");
            this.label18.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label18.Appearance.FontStyleDelta");
            this.label18.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label18.Appearance.GradientMode");
            this.label18.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.HoverImage")));
            this.label18.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label18.Appearance.Image")));
            this.label18.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label18.Appearance.PressedImage")));
            this.label18.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(label18, resources.GetString("label18.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label18, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label18.HelpNavigator"));
            this._hlpProvider.SetHelpString(label18, resources.GetString("label18.HelpString"));
            label18.Name = "label18";
            this._hlpProvider.SetShowHelp(label18, (bool)resources.GetObject("label18.ShowHelp"));
            // 
            // _pbPreview
            // 
            resources.ApplyResources(_pbPreview, "_pbPreview");
            this._hlpProvider.SetHelpKeyword(_pbPreview, resources.GetString("_pbPreview.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pbPreview, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pbPreview.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pbPreview, resources.GetString("_pbPreview.HelpString"));
            _pbPreview.Name = "_pbPreview";
            this._hlpProvider.SetShowHelp(_pbPreview, (bool)resources.GetObject("_pbPreview.ShowHelp"));
            _pbPreview.TabStop = false;
            // 
            // _pageIntegration
            // 
            resources.ApplyResources(_pageIntegration, "_pageIntegration");
            _pageIntegration.Controls.Add(tableLayoutPanel3);
            _pageIntegration.Controls.Add(_udPosition);
            this._hlpProvider.SetHelpKeyword(_pageIntegration, resources.GetString("_pageIntegration.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pageIntegration, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pageIntegration.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pageIntegration, resources.GetString("_pageIntegration.HelpString"));
            _pageIntegration.IsFinishPage = false;
            _pageIntegration.Name = "_pageIntegration";
            this._hlpProvider.SetShowHelp(_pageIntegration, (bool)resources.GetObject("_pageIntegration.ShowHelp"));
            _pageIntegration.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromBack);
            _pageIntegration.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(label16, 0, 0);
            tableLayoutPanel3.Controls.Add(label9, 0, 1);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel3, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel3.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(tableLayoutPanel3, (bool)resources.GetObject("tableLayoutPanel3.ShowHelp"));
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            this.label16.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.DisabledImage")));
            this.label16.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label16.Appearance.Font")));
            this.label16.Appearance.FontSizeDelta = (int)resources.GetObject("label16.Appearance.FontSizeDelta");
            this.label16.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label16.Appearance.FontStyleDelta");
            this.label16.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label16.Appearance.GradientMode");
            this.label16.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.HoverImage")));
            this.label16.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label16.Appearance.Image")));
            this.label16.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label16.Appearance.PressedImage")));
            this.label16.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(label16, resources.GetString("label16.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label16, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label16.HelpNavigator"));
            this._hlpProvider.SetHelpString(label16, resources.GetString("label16.HelpString"));
            label16.Name = "label16";
            this._hlpProvider.SetShowHelp(label16, (bool)resources.GetObject("label16.ShowHelp"));
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            this.label9.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.DisabledImage")));
            this.label9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label9.Appearance.Font")));
            this.label9.Appearance.FontSizeDelta = (int)resources.GetObject("label9.Appearance.FontSizeDelta");
            this.label9.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label9.Appearance.FontStyleDelta");
            this.label9.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label9.Appearance.GradientMode");
            this.label9.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.HoverImage")));
            this.label9.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label9.Appearance.Image")));
            this.label9.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label9.Appearance.PressedImage")));
            this.label9.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.label9.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(label9, resources.GetString("label9.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label9, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label9.HelpNavigator"));
            this._hlpProvider.SetHelpString(label9, resources.GetString("label9.HelpString"));
            label9.Name = "label9";
            this._hlpProvider.SetShowHelp(label9, (bool)resources.GetObject("label9.ShowHelp"));
            // 
            // _udPosition
            // 
            resources.ApplyResources(_udPosition, "_udPosition");
            this._hlpProvider.SetHelpKeyword(_udPosition, resources.GetString("_udPosition.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_udPosition, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_udPosition.HelpNavigator"));
            this._hlpProvider.SetHelpString(_udPosition, resources.GetString("_udPosition.HelpString"));
            _udPosition.Name = "_udPosition";
            this._hlpProvider.SetShowHelp(_udPosition, (bool)resources.GetObject("_udPosition.ShowHelp"));
            // 
            // _pageDestinationFile
            // 
            resources.ApplyResources(_pageDestinationFile, "_pageDestinationFile");
            _pageDestinationFile.Controls.Add(tableLayoutPanel2);
            _pageDestinationFile.Controls.Add(tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(_pageDestinationFile, resources.GetString("_pageDestinationFile.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pageDestinationFile, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pageDestinationFile.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pageDestinationFile, resources.GetString("_pageDestinationFile.HelpString"));
            _pageDestinationFile.IsFinishPage = false;
            _pageDestinationFile.Name = "_pageDestinationFile";
            this._hlpProvider.SetShowHelp(_pageDestinationFile, (bool)resources.GetObject("_pageDestinationFile.ShowHelp"));
            _pageDestinationFile.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromBack);
            _pageDestinationFile.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(label13, 0, 0);
            tableLayoutPanel2.Controls.Add(_textOutputFilename, 1, 0);
            tableLayoutPanel2.Controls.Add(_btnBrowseOutput, 2, 0);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel2, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel2.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            this.label13.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.DisabledImage")));
            this.label13.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label13.Appearance.Font")));
            this.label13.Appearance.FontSizeDelta = (int)resources.GetObject("label13.Appearance.FontSizeDelta");
            this.label13.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label13.Appearance.FontStyleDelta");
            this.label13.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label13.Appearance.GradientMode");
            this.label13.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.HoverImage")));
            this.label13.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label13.Appearance.Image")));
            this.label13.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label13.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label13, resources.GetString("label13.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label13, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label13.HelpNavigator"));
            this._hlpProvider.SetHelpString(label13, resources.GetString("label13.HelpString"));
            label13.Name = "label13";
            this._hlpProvider.SetShowHelp(label13, (bool)resources.GetObject("label13.ShowHelp"));
            // 
            // _textOutputFilename
            // 
            resources.ApplyResources(_textOutputFilename, "_textOutputFilename");
            this._hlpProvider.SetHelpKeyword(_textOutputFilename, resources.GetString("_textOutputFilename.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textOutputFilename, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textOutputFilename.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textOutputFilename, resources.GetString("_textOutputFilename.HelpString"));
            _textOutputFilename.Name = "_textOutputFilename";
            _textOutputFilename.Properties.AccessibleDescription = resources.GetString("_textOutputFilename.Properties.AccessibleDescription");
            _textOutputFilename.Properties.AccessibleName = resources.GetString("_textOutputFilename.Properties.AccessibleName");
            _textOutputFilename.Properties.AutoHeight = (bool)resources.GetObject("_textOutputFilename.Properties.AutoHeight");
            _textOutputFilename.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textOutputFilename.Properties.Mask.AutoComplete");
            _textOutputFilename.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textOutputFilename.Properties.Mask.BeepOnError");
            _textOutputFilename.Properties.Mask.EditMask = resources.GetString("_textOutputFilename.Properties.Mask.EditMask");
            _textOutputFilename.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textOutputFilename.Properties.Mask.IgnoreMaskBlank");
            _textOutputFilename.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textOutputFilename.Properties.Mask.MaskType");
            _textOutputFilename.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textOutputFilename.Properties.Mask.PlaceHolder");
            _textOutputFilename.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textOutputFilename.Properties.Mask.SaveLiteral");
            _textOutputFilename.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textOutputFilename.Properties.Mask.ShowPlaceHolders");
            _textOutputFilename.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textOutputFilename.Properties.Mask.UseMaskAsDisplayFormat");
            _textOutputFilename.Properties.NullValuePrompt = resources.GetString("_textOutputFilename.Properties.NullValuePrompt");
            _textOutputFilename.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textOutputFilename.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textOutputFilename, (bool)resources.GetObject("_textOutputFilename.ShowHelp"));
            // 
            // _btnBrowseOutput
            // 
            resources.ApplyResources(_btnBrowseOutput, "_btnBrowseOutput");
            this._hlpProvider.SetHelpKeyword(_btnBrowseOutput, resources.GetString("_btnBrowseOutput.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_btnBrowseOutput, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_btnBrowseOutput.HelpNavigator"));
            this._hlpProvider.SetHelpString(_btnBrowseOutput, resources.GetString("_btnBrowseOutput.HelpString"));
            _btnBrowseOutput.Name = "_btnBrowseOutput";
            this._hlpProvider.SetShowHelp(_btnBrowseOutput, (bool)resources.GetObject("_btnBrowseOutput.ShowHelp"));
            _btnBrowseOutput.Click += new global::System.EventHandler(OnBrowseOutputBtnClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label15, 0, 0);
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel1, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel1.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            this.label15.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.DisabledImage")));
            this.label15.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label15.Appearance.Font")));
            this.label15.Appearance.FontSizeDelta = (int)resources.GetObject("label15.Appearance.FontSizeDelta");
            this.label15.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label15.Appearance.FontStyleDelta");
            this.label15.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label15.Appearance.GradientMode");
            this.label15.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.HoverImage")));
            this.label15.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label15.Appearance.Image")));
            this.label15.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label15.Appearance.PressedImage")));
            this.label15.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this._hlpProvider.SetHelpKeyword(label15, resources.GetString("label15.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label15, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label15.HelpNavigator"));
            this._hlpProvider.SetHelpString(label15, resources.GetString("label15.HelpString"));
            label15.Name = "label15";
            this._hlpProvider.SetShowHelp(label15, (bool)resources.GetObject("label15.ShowHelp"));
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Appearance.FontSizeDelta = (int)resources.GetObject("label1.Appearance.FontSizeDelta");
            this.label1.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label1.Appearance.FontStyleDelta");
            this.label1.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label1.Appearance.GradientMode");
            this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
            this.label1.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
            this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
            this.label1.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.label1.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(label1, resources.GetString("label1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label1, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label1.HelpNavigator"));
            this._hlpProvider.SetHelpString(label1, resources.GetString("label1.HelpString"));
            label1.Name = "label1";
            this._hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
            // 
            // _pageFinish
            // 
            resources.ApplyResources(_pageFinish, "_pageFinish");
            _pageFinish.Controls.Add(tableLayoutPanel10);
            this._hlpProvider.SetHelpKeyword(_pageFinish, resources.GetString("_pageFinish.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pageFinish, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pageFinish.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pageFinish, resources.GetString("_pageFinish.HelpString"));
            _pageFinish.IsFinishPage = true;
            _pageFinish.Name = "_pageFinish";
            this._hlpProvider.SetShowHelp(_pageFinish, (bool)resources.GetObject("_pageFinish.ShowHelp"));
            _pageFinish.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromBack);
            _pageFinish.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(tableLayoutPanel10, "tableLayoutPanel10");
            tableLayoutPanel10.Controls.Add(labelControl7, 0, 0);
            tableLayoutPanel10.Controls.Add(label11, 0, 1);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel10, resources.GetString("tableLayoutPanel10.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel10, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel10.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel10, resources.GetString("tableLayoutPanel10.HelpString"));
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            this._hlpProvider.SetShowHelp(tableLayoutPanel10, (bool)resources.GetObject("tableLayoutPanel10.ShowHelp"));
            // 
            // labelControl7
            // 
            resources.ApplyResources(labelControl7, "labelControl7");
            this.labelControl7.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.DisabledImage")));
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            this.labelControl7.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl7.Appearance.FontSizeDelta");
            this.labelControl7.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("labelControl7.Appearance.FontStyleDelta");
            this.labelControl7.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl7.Appearance.GradientMode");
            this.labelControl7.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.HoverImage")));
            this.labelControl7.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.Image")));
            this.labelControl7.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.PressedImage")));
            this.labelControl7.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.labelControl7.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(labelControl7, resources.GetString("labelControl7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl7, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl7.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl7, resources.GetString("labelControl7.HelpString"));
            labelControl7.Name = "labelControl7";
            this._hlpProvider.SetShowHelp(labelControl7, (bool)resources.GetObject("labelControl7.ShowHelp"));
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            this.label11.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.DisabledImage")));
            this.label11.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label11.Appearance.Font")));
            this.label11.Appearance.FontSizeDelta = (int)resources.GetObject("label11.Appearance.FontSizeDelta");
            this.label11.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label11.Appearance.FontStyleDelta");
            this.label11.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label11.Appearance.GradientMode");
            this.label11.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.HoverImage")));
            this.label11.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label11.Appearance.Image")));
            this.label11.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label11.Appearance.PressedImage")));
            this.label11.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.label11.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(label11, resources.GetString("label11.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label11, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label11.HelpNavigator"));
            this._hlpProvider.SetHelpString(label11, resources.GetString("label11.HelpString"));
            label11.Name = "label11";
            this._hlpProvider.SetShowHelp(label11, (bool)resources.GetObject("label11.ShowHelp"));
            // 
            // _pageMeta
            // 
            resources.ApplyResources(_pageMeta, "_pageMeta");
            _pageMeta.Controls.Add(tableLayoutPanel7);
            _pageMeta.Controls.Add(tableLayoutPanel6);
            this._hlpProvider.SetHelpKeyword(_pageMeta, resources.GetString("_pageMeta.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_pageMeta, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_pageMeta.HelpNavigator"));
            this._hlpProvider.SetHelpString(_pageMeta, resources.GetString("_pageMeta.HelpString"));
            _pageMeta.IsFinishPage = false;
            _pageMeta.Name = "_pageMeta";
            this._hlpProvider.SetShowHelp(_pageMeta, (bool)resources.GetObject("_pageMeta.ShowHelp"));
            _pageMeta.CloseFromBack += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromBack);
            _pageMeta.CloseFromNext += new global::Shared.UI.Wizard.PageEventHandler(OnWizardPageCloseFromNext);
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(tableLayoutPanel7, "tableLayoutPanel7");
            tableLayoutPanel7.Controls.Add(label7, 0, 0);
            tableLayoutPanel7.Controls.Add(label8, 0, 1);
            tableLayoutPanel7.Controls.Add(_textPdfKeywords, 1, 3);
            tableLayoutPanel7.Controls.Add(labelControl6, 0, 3);
            tableLayoutPanel7.Controls.Add(_textPdfSubject, 1, 2);
            tableLayoutPanel7.Controls.Add(labelControl5, 0, 2);
            tableLayoutPanel7.Controls.Add(_textPdfAuthor, 1, 1);
            tableLayoutPanel7.Controls.Add(_textPdfTitle, 1, 0);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel7, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel7.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpString"));
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            this._hlpProvider.SetShowHelp(tableLayoutPanel7, (bool)resources.GetObject("tableLayoutPanel7.ShowHelp"));
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            this.label7.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.DisabledImage")));
            this.label7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label7.Appearance.Font")));
            this.label7.Appearance.FontSizeDelta = (int)resources.GetObject("label7.Appearance.FontSizeDelta");
            this.label7.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label7.Appearance.FontStyleDelta");
            this.label7.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label7.Appearance.GradientMode");
            this.label7.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.HoverImage")));
            this.label7.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label7.Appearance.Image")));
            this.label7.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label7.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label7, resources.GetString("label7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label7, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label7.HelpNavigator"));
            this._hlpProvider.SetHelpString(label7, resources.GetString("label7.HelpString"));
            label7.Name = "label7";
            this._hlpProvider.SetShowHelp(label7, (bool)resources.GetObject("label7.ShowHelp"));
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            this.label8.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.DisabledImage")));
            this.label8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label8.Appearance.Font")));
            this.label8.Appearance.FontSizeDelta = (int)resources.GetObject("label8.Appearance.FontSizeDelta");
            this.label8.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label8.Appearance.FontStyleDelta");
            this.label8.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label8.Appearance.GradientMode");
            this.label8.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.HoverImage")));
            this.label8.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label8.Appearance.Image")));
            this.label8.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label8.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(label8, resources.GetString("label8.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label8, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label8.HelpNavigator"));
            this._hlpProvider.SetHelpString(label8, resources.GetString("label8.HelpString"));
            label8.Name = "label8";
            this._hlpProvider.SetShowHelp(label8, (bool)resources.GetObject("label8.ShowHelp"));
            // 
            // _textPdfKeywords
            // 
            resources.ApplyResources(_textPdfKeywords, "_textPdfKeywords");
            this._hlpProvider.SetHelpKeyword(_textPdfKeywords, resources.GetString("_textPdfKeywords.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textPdfKeywords, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textPdfKeywords.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textPdfKeywords, resources.GetString("_textPdfKeywords.HelpString"));
            _textPdfKeywords.Name = "_textPdfKeywords";
            _textPdfKeywords.Properties.AccessibleDescription = resources.GetString("_textPdfKeywords.Properties.AccessibleDescription");
            _textPdfKeywords.Properties.AccessibleName = resources.GetString("_textPdfKeywords.Properties.AccessibleName");
            _textPdfKeywords.Properties.AutoHeight = (bool)resources.GetObject("_textPdfKeywords.Properties.AutoHeight");
            _textPdfKeywords.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textPdfKeywords.Properties.Mask.AutoComplete");
            _textPdfKeywords.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textPdfKeywords.Properties.Mask.BeepOnError");
            _textPdfKeywords.Properties.Mask.EditMask = resources.GetString("_textPdfKeywords.Properties.Mask.EditMask");
            _textPdfKeywords.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textPdfKeywords.Properties.Mask.IgnoreMaskBlank");
            _textPdfKeywords.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textPdfKeywords.Properties.Mask.MaskType");
            _textPdfKeywords.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textPdfKeywords.Properties.Mask.PlaceHolder");
            _textPdfKeywords.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textPdfKeywords.Properties.Mask.SaveLiteral");
            _textPdfKeywords.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textPdfKeywords.Properties.Mask.ShowPlaceHolders");
            _textPdfKeywords.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textPdfKeywords.Properties.Mask.UseMaskAsDisplayFormat");
            _textPdfKeywords.Properties.NullValuePrompt = resources.GetString("_textPdfKeywords.Properties.NullValuePrompt");
            _textPdfKeywords.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textPdfKeywords.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textPdfKeywords, (bool)resources.GetObject("_textPdfKeywords.ShowHelp"));
            // 
            // labelControl6
            // 
            resources.ApplyResources(labelControl6, "labelControl6");
            this.labelControl6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.DisabledImage")));
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl6.Appearance.FontSizeDelta");
            this.labelControl6.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("labelControl6.Appearance.FontStyleDelta");
            this.labelControl6.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl6.Appearance.GradientMode");
            this.labelControl6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.HoverImage")));
            this.labelControl6.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.Image")));
            this.labelControl6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(labelControl6, resources.GetString("labelControl6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl6, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl6.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl6, resources.GetString("labelControl6.HelpString"));
            labelControl6.Name = "labelControl6";
            this._hlpProvider.SetShowHelp(labelControl6, (bool)resources.GetObject("labelControl6.ShowHelp"));
            // 
            // _textPdfSubject
            // 
            resources.ApplyResources(_textPdfSubject, "_textPdfSubject");
            this._hlpProvider.SetHelpKeyword(_textPdfSubject, resources.GetString("_textPdfSubject.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textPdfSubject, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textPdfSubject.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textPdfSubject, resources.GetString("_textPdfSubject.HelpString"));
            _textPdfSubject.Name = "_textPdfSubject";
            _textPdfSubject.Properties.AccessibleDescription = resources.GetString("_textPdfSubject.Properties.AccessibleDescription");
            _textPdfSubject.Properties.AccessibleName = resources.GetString("_textPdfSubject.Properties.AccessibleName");
            _textPdfSubject.Properties.AutoHeight = (bool)resources.GetObject("_textPdfSubject.Properties.AutoHeight");
            _textPdfSubject.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textPdfSubject.Properties.Mask.AutoComplete");
            _textPdfSubject.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textPdfSubject.Properties.Mask.BeepOnError");
            _textPdfSubject.Properties.Mask.EditMask = resources.GetString("_textPdfSubject.Properties.Mask.EditMask");
            _textPdfSubject.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textPdfSubject.Properties.Mask.IgnoreMaskBlank");
            _textPdfSubject.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textPdfSubject.Properties.Mask.MaskType");
            _textPdfSubject.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textPdfSubject.Properties.Mask.PlaceHolder");
            _textPdfSubject.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textPdfSubject.Properties.Mask.SaveLiteral");
            _textPdfSubject.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textPdfSubject.Properties.Mask.ShowPlaceHolders");
            _textPdfSubject.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textPdfSubject.Properties.Mask.UseMaskAsDisplayFormat");
            _textPdfSubject.Properties.NullValuePrompt = resources.GetString("_textPdfSubject.Properties.NullValuePrompt");
            _textPdfSubject.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textPdfSubject.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textPdfSubject, (bool)resources.GetObject("_textPdfSubject.ShowHelp"));
            // 
            // labelControl5
            // 
            resources.ApplyResources(labelControl5, "labelControl5");
            this.labelControl5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.DisabledImage")));
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            this.labelControl5.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl5.Appearance.FontSizeDelta");
            this.labelControl5.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("labelControl5.Appearance.FontStyleDelta");
            this.labelControl5.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl5.Appearance.GradientMode");
            this.labelControl5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.HoverImage")));
            this.labelControl5.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.Image")));
            this.labelControl5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(labelControl5, resources.GetString("labelControl5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(labelControl5, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("labelControl5.HelpNavigator"));
            this._hlpProvider.SetHelpString(labelControl5, resources.GetString("labelControl5.HelpString"));
            labelControl5.Name = "labelControl5";
            this._hlpProvider.SetShowHelp(labelControl5, (bool)resources.GetObject("labelControl5.ShowHelp"));
            // 
            // _textPdfAuthor
            // 
            resources.ApplyResources(_textPdfAuthor, "_textPdfAuthor");
            this._hlpProvider.SetHelpKeyword(_textPdfAuthor, resources.GetString("_textPdfAuthor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textPdfAuthor, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textPdfAuthor.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textPdfAuthor, resources.GetString("_textPdfAuthor.HelpString"));
            _textPdfAuthor.Name = "_textPdfAuthor";
            _textPdfAuthor.Properties.AccessibleDescription = resources.GetString("_textPdfAuthor.Properties.AccessibleDescription");
            _textPdfAuthor.Properties.AccessibleName = resources.GetString("_textPdfAuthor.Properties.AccessibleName");
            _textPdfAuthor.Properties.AutoHeight = (bool)resources.GetObject("_textPdfAuthor.Properties.AutoHeight");
            _textPdfAuthor.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textPdfAuthor.Properties.Mask.AutoComplete");
            _textPdfAuthor.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textPdfAuthor.Properties.Mask.BeepOnError");
            _textPdfAuthor.Properties.Mask.EditMask = resources.GetString("_textPdfAuthor.Properties.Mask.EditMask");
            _textPdfAuthor.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textPdfAuthor.Properties.Mask.IgnoreMaskBlank");
            _textPdfAuthor.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textPdfAuthor.Properties.Mask.MaskType");
            _textPdfAuthor.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textPdfAuthor.Properties.Mask.PlaceHolder");
            _textPdfAuthor.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textPdfAuthor.Properties.Mask.SaveLiteral");
            _textPdfAuthor.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textPdfAuthor.Properties.Mask.ShowPlaceHolders");
            _textPdfAuthor.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textPdfAuthor.Properties.Mask.UseMaskAsDisplayFormat");
            _textPdfAuthor.Properties.NullValuePrompt = resources.GetString("_textPdfAuthor.Properties.NullValuePrompt");
            _textPdfAuthor.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textPdfAuthor.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textPdfAuthor, (bool)resources.GetObject("_textPdfAuthor.ShowHelp"));
            // 
            // _textPdfTitle
            // 
            resources.ApplyResources(_textPdfTitle, "_textPdfTitle");
            this._hlpProvider.SetHelpKeyword(_textPdfTitle, resources.GetString("_textPdfTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(_textPdfTitle, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("_textPdfTitle.HelpNavigator"));
            this._hlpProvider.SetHelpString(_textPdfTitle, resources.GetString("_textPdfTitle.HelpString"));
            _textPdfTitle.Name = "_textPdfTitle";
            _textPdfTitle.Properties.AccessibleDescription = resources.GetString("_textPdfTitle.Properties.AccessibleDescription");
            _textPdfTitle.Properties.AccessibleName = resources.GetString("_textPdfTitle.Properties.AccessibleName");
            _textPdfTitle.Properties.AutoHeight = (bool)resources.GetObject("_textPdfTitle.Properties.AutoHeight");
            _textPdfTitle.Properties.Mask.AutoComplete = (global::DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_textPdfTitle.Properties.Mask.AutoComplete");
            _textPdfTitle.Properties.Mask.BeepOnError = (bool)resources.GetObject("_textPdfTitle.Properties.Mask.BeepOnError");
            _textPdfTitle.Properties.Mask.EditMask = resources.GetString("_textPdfTitle.Properties.Mask.EditMask");
            _textPdfTitle.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_textPdfTitle.Properties.Mask.IgnoreMaskBlank");
            _textPdfTitle.Properties.Mask.MaskType = (global::DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_textPdfTitle.Properties.Mask.MaskType");
            _textPdfTitle.Properties.Mask.PlaceHolder = (char)resources.GetObject("_textPdfTitle.Properties.Mask.PlaceHolder");
            _textPdfTitle.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_textPdfTitle.Properties.Mask.SaveLiteral");
            _textPdfTitle.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_textPdfTitle.Properties.Mask.ShowPlaceHolders");
            _textPdfTitle.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_textPdfTitle.Properties.Mask.UseMaskAsDisplayFormat");
            _textPdfTitle.Properties.NullValuePrompt = resources.GetString("_textPdfTitle.Properties.NullValuePrompt");
            _textPdfTitle.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_textPdfTitle.Properties.NullValuePromptShowForEmptyValue");
            this._hlpProvider.SetShowHelp(_textPdfTitle, (bool)resources.GetObject("_textPdfTitle.ShowHelp"));
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(tableLayoutPanel6, "tableLayoutPanel6");
            tableLayoutPanel6.Controls.Add(label5, 0, 0);
            tableLayoutPanel6.Controls.Add(label6, 0, 1);
            this._hlpProvider.SetHelpKeyword(tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(tableLayoutPanel6, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("tableLayoutPanel6.HelpNavigator"));
            this._hlpProvider.SetHelpString(tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpString"));
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            this._hlpProvider.SetShowHelp(tableLayoutPanel6, (bool)resources.GetObject("tableLayoutPanel6.ShowHelp"));
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            this.label5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.DisabledImage")));
            this.label5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label5.Appearance.Font")));
            this.label5.Appearance.FontSizeDelta = (int)resources.GetObject("label5.Appearance.FontSizeDelta");
            this.label5.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label5.Appearance.FontStyleDelta");
            this.label5.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label5.Appearance.GradientMode");
            this.label5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.HoverImage")));
            this.label5.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label5.Appearance.Image")));
            this.label5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.PressedImage")));
            this.label5.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.label5.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.label5.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(label5, resources.GetString("label5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label5, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label5.HelpNavigator"));
            this._hlpProvider.SetHelpString(label5, resources.GetString("label5.HelpString"));
            label5.Name = "label5";
            this._hlpProvider.SetShowHelp(label5, (bool)resources.GetObject("label5.ShowHelp"));
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            this.label6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.DisabledImage")));
            this.label6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label6.Appearance.Font")));
            this.label6.Appearance.FontSizeDelta = (int)resources.GetObject("label6.Appearance.FontSizeDelta");
            this.label6.Appearance.FontStyleDelta = (global::System.Drawing.FontStyle)resources.GetObject("label6.Appearance.FontStyleDelta");
            this.label6.Appearance.GradientMode = (global::System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label6.Appearance.GradientMode");
            this.label6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.HoverImage")));
            this.label6.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("label6.Appearance.Image")));
            this.label6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label6.Appearance.PressedImage")));
            this.label6.Appearance.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Top;
            this.label6.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            this._hlpProvider.SetHelpKeyword(label6, resources.GetString("label6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(label6, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("label6.HelpNavigator"));
            this._hlpProvider.SetHelpString(label6, resources.GetString("label6.HelpString"));
            label6.Name = "label6";
            this._hlpProvider.SetShowHelp(label6, (bool)resources.GetObject("label6.ShowHelp"));
            // 
            // PdfExportWizardForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
            ControlBox = false;
            Controls.Add(_wizExport);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, (global::System.Windows.Forms.HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            Name = "PdfExportWizardForm";
            this._hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            Load += new global::System.EventHandler(OnFormLoad);
            Controls.SetChildIndex(_wizExport, 0);
            _wizExport.ResumeLayout(false);
            _pageObjects.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)_checkVectorData.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkPointcloud.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_udPointcloudRadius.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkMeasurements.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkObjects.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_checkObfuscate.Properties).EndInit();
            _pageLayout.ResumeLayout(false);
            tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel11.PerformLayout();
            tableLayoutPanel12.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)_comboBackground.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_peBackground.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_ceBackground.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_ceSceneColor.Properties).EndInit();
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)_textTitle.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_textSubtitle.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_textDescription.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_textLogo.Properties).EndInit();
            tableLayoutPanel8.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)_pbPreview).EndInit();
            _pageIntegration.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)_udPosition).EndInit();
            _pageDestinationFile.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)_textOutputFilename.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            _pageFinish.ResumeLayout(false);
            tableLayoutPanel10.ResumeLayout(false);
            _pageMeta.ResumeLayout(false);
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfKeywords.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfSubject.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfAuthor.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)_textPdfTitle.Properties).EndInit();
            tableLayoutPanel6.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
