using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BruTile;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Shared.Core;
using Shared.Geo;
using Shared.License;
using Shared.UI.Forms;
using SlimMath;

namespace AlvoZo.UI.Tools.OrthoRaster {
    public partial class ImportRasterForm : TemplateDialogForm {
        /// <summary>
        /// Builds the dialog from its resource file. The coordinate system spinner accepts 1 to
        /// 1000000. Resolution accepts 0.01 to 100 in steps of 0.01, because the scale word 131072
        /// sets two decimal places.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportRasterForm));
            this._btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._udSrid = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._comboType = new DevExpress.XtraEditors.ComboBoxEdit();
            this._checkUseExternalDataSource = new DevExpress.XtraEditors.CheckEdit();
            this._btnBrowseDirectory = new DevExpress.XtraEditors.SimpleButton();
            this._textDirectory = new DevExpress.XtraEditors.TextEdit();
            this._memoLog = new DevExpress.XtraEditors.MemoEdit();
            this._grpSource = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._textMbTiles = new DevExpress.XtraEditors.TextEdit();
            this._btnBrowseRasterlite = new DevExpress.XtraEditors.SimpleButton();
            this._radioDirectory = new DevExpress.XtraEditors.CheckEdit();
            this._radioOsm = new DevExpress.XtraEditors.CheckEdit();
            this._radioWms = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._comboOsm = new DevExpress.XtraEditors.ComboBoxEdit();
            this._textWms = new DevExpress.XtraEditors.TextEdit();
            this._btnConfigureWms = new DevExpress.XtraEditors.SimpleButton();
            this._spinResolution = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this._textRasterlite = new DevExpress.XtraEditors.TextEdit();
            this._radioRasterlite = new DevExpress.XtraEditors.CheckEdit();
            this._btnBrowseMbTiles = new DevExpress.XtraEditors.SimpleButton();
            this._radioMbTiles = new DevExpress.XtraEditors.CheckEdit();
            this._grpOptions = new DevExpress.XtraEditors.GroupControl();
            this._grpRegion = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._radioRegionAll = new DevExpress.XtraEditors.CheckEdit();
            this._radioRegionSelection = new DevExpress.XtraEditors.CheckEdit();
            this._comboRegion = new DevExpress.XtraEditors.ComboBoxEdit();
            this._pbImport = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkUseExternalDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSource)).BeginInit();
            this._grpSource.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textMbTiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioOsm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioWms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboOsm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textWms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textRasterlite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRasterlite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioMbTiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpOptions)).BeginInit();
            this._grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpRegion)).BeginInit();
            this._grpRegion.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioRegionAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRegionSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbImport.Properties)).BeginInit();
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
            // _btnImport
            // 
            resources.ApplyResources(this._btnImport, "_btnImport");
            this._hlpProvider.SetHelpKeyword(this._btnImport, resources.GetString("_btnImport.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnImport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnImport.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnImport, resources.GetString("_btnImport.HelpString"));
            this._btnImport.Name = "_btnImport";
            this._hlpProvider.SetShowHelp(this._btnImport, ((bool)(resources.GetObject("_btnImport.ShowHelp"))));
            this._btnImport.Click += new System.EventHandler(this.OnImportBtnClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._udSrid, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._comboType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._checkUseExternalDataSource, 1, 2);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.DisabledImage")));
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            this.labelControl7.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl7.Appearance.FontSizeDelta")));
            this.labelControl7.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl7.Appearance.FontStyleDelta")));
            this.labelControl7.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl7.Appearance.GradientMode")));
            this.labelControl7.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.HoverImage")));
            this.labelControl7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.Image")));
            this.labelControl7.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl7, resources.GetString("labelControl7.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl7.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl7, resources.GetString("labelControl7.HelpString"));
            this.labelControl7.Name = "labelControl7";
            this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(resources.GetObject("labelControl7.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
            this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
            this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
            this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
            this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
            this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // _udSrid
            // 
            resources.ApplyResources(this._udSrid, "_udSrid");
            this._hlpProvider.SetHelpKeyword(this._udSrid, resources.GetString("_udSrid.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udSrid, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udSrid.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udSrid, resources.GetString("_udSrid.HelpString"));
            this._udSrid.Name = "_udSrid";
            this._udSrid.Properties.AccessibleDescription = resources.GetString("_udSrid.Properties.AccessibleDescription");
            this._udSrid.Properties.AccessibleName = resources.GetString("_udSrid.Properties.AccessibleName");
            this._udSrid.Properties.AutoHeight = ((bool)(resources.GetObject("_udSrid.Properties.AutoHeight")));
            this._udSrid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udSrid.Properties.Buttons"))))});
            this._udSrid.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udSrid.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udSrid.Properties.Mask.AutoComplete")));
            this._udSrid.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udSrid.Properties.Mask.BeepOnError")));
            this._udSrid.Properties.Mask.EditMask = resources.GetString("_udSrid.Properties.Mask.EditMask");
            this._udSrid.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udSrid.Properties.Mask.IgnoreMaskBlank")));
            this._udSrid.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udSrid.Properties.Mask.MaskType")));
            this._udSrid.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udSrid.Properties.Mask.PlaceHolder")));
            this._udSrid.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udSrid.Properties.Mask.SaveLiteral")));
            this._udSrid.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udSrid.Properties.Mask.ShowPlaceHolders")));
            this._udSrid.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udSrid.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udSrid.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._udSrid.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._udSrid.Properties.NullValuePrompt = resources.GetString("_udSrid.Properties.NullValuePrompt");
            this._udSrid.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udSrid.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udSrid, ((bool)(resources.GetObject("_udSrid.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
            this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
            this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
            this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // _comboType
            // 
            resources.ApplyResources(this._comboType, "_comboType");
            this._hlpProvider.SetHelpKeyword(this._comboType, resources.GetString("_comboType.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboType.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboType, resources.GetString("_comboType.HelpString"));
            this._comboType.Name = "_comboType";
            this._comboType.Properties.AccessibleDescription = resources.GetString("_comboType.Properties.AccessibleDescription");
            this._comboType.Properties.AccessibleName = resources.GetString("_comboType.Properties.AccessibleName");
            this._comboType.Properties.AutoHeight = ((bool)(resources.GetObject("_comboType.Properties.AutoHeight")));
            this._comboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboType.Properties.Buttons"))))});
            this._comboType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboType.Properties.NullValuePrompt = resources.GetString("_comboType.Properties.NullValuePrompt");
            this._comboType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboType.Properties.NullValuePromptShowForEmptyValue")));
            this._comboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboType, ((bool)(resources.GetObject("_comboType.ShowHelp"))));
            // 
            // _checkUseExternalDataSource
            // 
            resources.ApplyResources(this._checkUseExternalDataSource, "_checkUseExternalDataSource");
            this._hlpProvider.SetHelpKeyword(this._checkUseExternalDataSource, resources.GetString("_checkUseExternalDataSource.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkUseExternalDataSource, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkUseExternalDataSource.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkUseExternalDataSource, resources.GetString("_checkUseExternalDataSource.HelpString"));
            this._checkUseExternalDataSource.Name = "_checkUseExternalDataSource";
            this._checkUseExternalDataSource.Properties.AccessibleDescription = resources.GetString("_checkUseExternalDataSource.Properties.AccessibleDescription");
            this._checkUseExternalDataSource.Properties.AccessibleName = resources.GetString("_checkUseExternalDataSource.Properties.AccessibleName");
            this._checkUseExternalDataSource.Properties.AutoHeight = ((bool)(resources.GetObject("_checkUseExternalDataSource.Properties.AutoHeight")));
            this._checkUseExternalDataSource.Properties.AutoWidth = true;
            this._checkUseExternalDataSource.Properties.Caption = resources.GetString("_checkUseExternalDataSource.Properties.Caption");
            this._checkUseExternalDataSource.Properties.DisplayValueChecked = resources.GetString("_checkUseExternalDataSource.Properties.DisplayValueChecked");
            this._checkUseExternalDataSource.Properties.DisplayValueGrayed = resources.GetString("_checkUseExternalDataSource.Properties.DisplayValueGrayed");
            this._checkUseExternalDataSource.Properties.DisplayValueUnchecked = resources.GetString("_checkUseExternalDataSource.Properties.DisplayValueUnchecked");
            this._checkUseExternalDataSource.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._checkUseExternalDataSource.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._checkUseExternalDataSource, ((bool)(resources.GetObject("_checkUseExternalDataSource.ShowHelp"))));
            this._checkUseExternalDataSource.TabStop = false;
            // 
            // _btnBrowseDirectory
            // 
            resources.ApplyResources(this._btnBrowseDirectory, "_btnBrowseDirectory");
            this._hlpProvider.SetHelpKeyword(this._btnBrowseDirectory, resources.GetString("_btnBrowseDirectory.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnBrowseDirectory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowseDirectory.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnBrowseDirectory, resources.GetString("_btnBrowseDirectory.HelpString"));
            this._btnBrowseDirectory.Name = "_btnBrowseDirectory";
            this._hlpProvider.SetShowHelp(this._btnBrowseDirectory, ((bool)(resources.GetObject("_btnBrowseDirectory.ShowHelp"))));
            this._btnBrowseDirectory.Click += new System.EventHandler(this.OnBrowseBtnClick);
            // 
            // _textDirectory
            // 
            resources.ApplyResources(this._textDirectory, "_textDirectory");
            this.tableLayoutPanel2.SetColumnSpan(this._textDirectory, 2);
            this._hlpProvider.SetHelpKeyword(this._textDirectory, resources.GetString("_textDirectory.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textDirectory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textDirectory.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textDirectory, resources.GetString("_textDirectory.HelpString"));
            this._textDirectory.Name = "_textDirectory";
            this._textDirectory.Properties.AccessibleDescription = resources.GetString("_textDirectory.Properties.AccessibleDescription");
            this._textDirectory.Properties.AccessibleName = resources.GetString("_textDirectory.Properties.AccessibleName");
            this._textDirectory.Properties.AutoHeight = ((bool)(resources.GetObject("_textDirectory.Properties.AutoHeight")));
            this._textDirectory.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textDirectory.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textDirectory.Properties.Mask.AutoComplete")));
            this._textDirectory.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textDirectory.Properties.Mask.BeepOnError")));
            this._textDirectory.Properties.Mask.EditMask = resources.GetString("_textDirectory.Properties.Mask.EditMask");
            this._textDirectory.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textDirectory.Properties.Mask.IgnoreMaskBlank")));
            this._textDirectory.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textDirectory.Properties.Mask.MaskType")));
            this._textDirectory.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textDirectory.Properties.Mask.PlaceHolder")));
            this._textDirectory.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textDirectory.Properties.Mask.SaveLiteral")));
            this._textDirectory.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textDirectory.Properties.Mask.ShowPlaceHolders")));
            this._textDirectory.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textDirectory.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textDirectory.Properties.NullValuePrompt = resources.GetString("_textDirectory.Properties.NullValuePrompt");
            this._textDirectory.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textDirectory.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textDirectory, ((bool)(resources.GetObject("_textDirectory.ShowHelp"))));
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
            // _grpSource
            // 
            resources.ApplyResources(this._grpSource, "_grpSource");
            this._grpSource.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpSource, resources.GetString("_grpSource.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpSource, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpSource.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpSource, resources.GetString("_grpSource.HelpString"));
            this._grpSource.Name = "_grpSource";
            this._hlpProvider.SetShowHelp(this._grpSource, ((bool)(resources.GetObject("_grpSource.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._textMbTiles, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this._btnBrowseRasterlite, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this._btnBrowseDirectory, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this._radioDirectory, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._radioOsm, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._radioWms, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl4, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this._textDirectory, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._comboOsm, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this._textWms, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this._btnConfigureWms, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this._spinResolution, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelControl5, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this._textRasterlite, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this._radioRasterlite, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this._btnBrowseMbTiles, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this._radioMbTiles, 0, 5);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _textMbTiles
            // 
            resources.ApplyResources(this._textMbTiles, "_textMbTiles");
            this.tableLayoutPanel2.SetColumnSpan(this._textMbTiles, 2);
            this._hlpProvider.SetHelpKeyword(this._textMbTiles, resources.GetString("_textMbTiles.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textMbTiles, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textMbTiles.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textMbTiles, resources.GetString("_textMbTiles.HelpString"));
            this._textMbTiles.Name = "_textMbTiles";
            this._textMbTiles.Properties.AccessibleDescription = resources.GetString("_textMbTiles.Properties.AccessibleDescription");
            this._textMbTiles.Properties.AccessibleName = resources.GetString("_textMbTiles.Properties.AccessibleName");
            this._textMbTiles.Properties.AutoHeight = ((bool)(resources.GetObject("_textMbTiles.Properties.AutoHeight")));
            this._textMbTiles.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textMbTiles.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textMbTiles.Properties.Mask.AutoComplete")));
            this._textMbTiles.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textMbTiles.Properties.Mask.BeepOnError")));
            this._textMbTiles.Properties.Mask.EditMask = resources.GetString("_textMbTiles.Properties.Mask.EditMask");
            this._textMbTiles.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textMbTiles.Properties.Mask.IgnoreMaskBlank")));
            this._textMbTiles.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textMbTiles.Properties.Mask.MaskType")));
            this._textMbTiles.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textMbTiles.Properties.Mask.PlaceHolder")));
            this._textMbTiles.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textMbTiles.Properties.Mask.SaveLiteral")));
            this._textMbTiles.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textMbTiles.Properties.Mask.ShowPlaceHolders")));
            this._textMbTiles.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textMbTiles.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textMbTiles.Properties.NullValuePrompt = resources.GetString("_textMbTiles.Properties.NullValuePrompt");
            this._textMbTiles.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textMbTiles.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textMbTiles, ((bool)(resources.GetObject("_textMbTiles.ShowHelp"))));
            // 
            // _btnBrowseRasterlite
            // 
            resources.ApplyResources(this._btnBrowseRasterlite, "_btnBrowseRasterlite");
            this._hlpProvider.SetHelpKeyword(this._btnBrowseRasterlite, resources.GetString("_btnBrowseRasterlite.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnBrowseRasterlite, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowseRasterlite.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnBrowseRasterlite, resources.GetString("_btnBrowseRasterlite.HelpString"));
            this._btnBrowseRasterlite.Name = "_btnBrowseRasterlite";
            this._hlpProvider.SetShowHelp(this._btnBrowseRasterlite, ((bool)(resources.GetObject("_btnBrowseRasterlite.ShowHelp"))));
            this._btnBrowseRasterlite.Click += new System.EventHandler(this.OnBrowseRasterliteBtnClick);
            // 
            // _radioDirectory
            // 
            resources.ApplyResources(this._radioDirectory, "_radioDirectory");
            this._hlpProvider.SetHelpKeyword(this._radioDirectory, resources.GetString("_radioDirectory.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioDirectory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioDirectory.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioDirectory, resources.GetString("_radioDirectory.HelpString"));
            this._radioDirectory.Name = "_radioDirectory";
            this._radioDirectory.Properties.AccessibleDescription = resources.GetString("_radioDirectory.Properties.AccessibleDescription");
            this._radioDirectory.Properties.AccessibleName = resources.GetString("_radioDirectory.Properties.AccessibleName");
            this._radioDirectory.Properties.AutoHeight = ((bool)(resources.GetObject("_radioDirectory.Properties.AutoHeight")));
            this._radioDirectory.Properties.Caption = resources.GetString("_radioDirectory.Properties.Caption");
            this._radioDirectory.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioDirectory.Properties.DisplayValueChecked = resources.GetString("_radioDirectory.Properties.DisplayValueChecked");
            this._radioDirectory.Properties.DisplayValueGrayed = resources.GetString("_radioDirectory.Properties.DisplayValueGrayed");
            this._radioDirectory.Properties.DisplayValueUnchecked = resources.GetString("_radioDirectory.Properties.DisplayValueUnchecked");
            this._radioDirectory.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioDirectory.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioDirectory, ((bool)(resources.GetObject("_radioDirectory.ShowHelp"))));
            this._radioDirectory.TabStop = false;
            this._radioDirectory.CheckedChanged += new System.EventHandler(this.OnSourceRadioCheckedChanged);
            // 
            // _radioOsm
            // 
            resources.ApplyResources(this._radioOsm, "_radioOsm");
            this._hlpProvider.SetHelpKeyword(this._radioOsm, resources.GetString("_radioOsm.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioOsm, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioOsm.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioOsm, resources.GetString("_radioOsm.HelpString"));
            this._radioOsm.Name = "_radioOsm";
            this._radioOsm.Properties.AccessibleDescription = resources.GetString("_radioOsm.Properties.AccessibleDescription");
            this._radioOsm.Properties.AccessibleName = resources.GetString("_radioOsm.Properties.AccessibleName");
            this._radioOsm.Properties.AutoHeight = ((bool)(resources.GetObject("_radioOsm.Properties.AutoHeight")));
            this._radioOsm.Properties.Caption = resources.GetString("_radioOsm.Properties.Caption");
            this._radioOsm.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioOsm.Properties.DisplayValueChecked = resources.GetString("_radioOsm.Properties.DisplayValueChecked");
            this._radioOsm.Properties.DisplayValueGrayed = resources.GetString("_radioOsm.Properties.DisplayValueGrayed");
            this._radioOsm.Properties.DisplayValueUnchecked = resources.GetString("_radioOsm.Properties.DisplayValueUnchecked");
            this._radioOsm.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioOsm.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioOsm, ((bool)(resources.GetObject("_radioOsm.ShowHelp"))));
            this._radioOsm.TabStop = false;
            this._radioOsm.CheckedChanged += new System.EventHandler(this.OnSourceRadioCheckedChanged);
            // 
            // _radioWms
            // 
            resources.ApplyResources(this._radioWms, "_radioWms");
            this._hlpProvider.SetHelpKeyword(this._radioWms, resources.GetString("_radioWms.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioWms, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioWms.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioWms, resources.GetString("_radioWms.HelpString"));
            this._radioWms.Name = "_radioWms";
            this._radioWms.Properties.AccessibleDescription = resources.GetString("_radioWms.Properties.AccessibleDescription");
            this._radioWms.Properties.AccessibleName = resources.GetString("_radioWms.Properties.AccessibleName");
            this._radioWms.Properties.AutoHeight = ((bool)(resources.GetObject("_radioWms.Properties.AutoHeight")));
            this._radioWms.Properties.Caption = resources.GetString("_radioWms.Properties.Caption");
            this._radioWms.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioWms.Properties.DisplayValueChecked = resources.GetString("_radioWms.Properties.DisplayValueChecked");
            this._radioWms.Properties.DisplayValueGrayed = resources.GetString("_radioWms.Properties.DisplayValueGrayed");
            this._radioWms.Properties.DisplayValueUnchecked = resources.GetString("_radioWms.Properties.DisplayValueUnchecked");
            this._radioWms.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioWms.Properties.RadioGroupIndex = 0;
            this.tableLayoutPanel2.SetRowSpan(this._radioWms, 2);
            this._hlpProvider.SetShowHelp(this._radioWms, ((bool)(resources.GetObject("_radioWms.ShowHelp"))));
            this._radioWms.TabStop = false;
            this._radioWms.CheckedChanged += new System.EventHandler(this.OnSourceRadioCheckedChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.DisabledImage")));
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl4.Appearance.FontSizeDelta")));
            this.labelControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl4.Appearance.FontStyleDelta")));
            this.labelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl4.Appearance.GradientMode")));
            this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.HoverImage")));
            this.labelControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
            this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl4, resources.GetString("labelControl4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl4, resources.GetString("labelControl4.HelpString"));
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
            // 
            // _comboOsm
            // 
            resources.ApplyResources(this._comboOsm, "_comboOsm");
            this.tableLayoutPanel2.SetColumnSpan(this._comboOsm, 3);
            this._hlpProvider.SetHelpKeyword(this._comboOsm, resources.GetString("_comboOsm.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboOsm, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboOsm.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboOsm, resources.GetString("_comboOsm.HelpString"));
            this._comboOsm.Name = "_comboOsm";
            this._comboOsm.Properties.AccessibleDescription = resources.GetString("_comboOsm.Properties.AccessibleDescription");
            this._comboOsm.Properties.AccessibleName = resources.GetString("_comboOsm.Properties.AccessibleName");
            this._comboOsm.Properties.AutoHeight = ((bool)(resources.GetObject("_comboOsm.Properties.AutoHeight")));
            this._comboOsm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboOsm.Properties.Buttons"))))});
            this._comboOsm.Properties.Items.AddRange(new object[] {
            resources.GetString("_comboOsm.Properties.Items"),
            resources.GetString("_comboOsm.Properties.Items1"),
            resources.GetString("_comboOsm.Properties.Items2"),
            resources.GetString("_comboOsm.Properties.Items3"),
            resources.GetString("_comboOsm.Properties.Items4"),
            resources.GetString("_comboOsm.Properties.Items5"),
            resources.GetString("_comboOsm.Properties.Items6")});
            this._comboOsm.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboOsm.Properties.NullValuePrompt = resources.GetString("_comboOsm.Properties.NullValuePrompt");
            this._comboOsm.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboOsm.Properties.NullValuePromptShowForEmptyValue")));
            this._comboOsm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboOsm, ((bool)(resources.GetObject("_comboOsm.ShowHelp"))));
            // 
            // _textWms
            // 
            resources.ApplyResources(this._textWms, "_textWms");
            this._hlpProvider.SetHelpKeyword(this._textWms, resources.GetString("_textWms.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textWms, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textWms.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textWms, resources.GetString("_textWms.HelpString"));
            this._textWms.Name = "_textWms";
            this._textWms.Properties.AccessibleDescription = resources.GetString("_textWms.Properties.AccessibleDescription");
            this._textWms.Properties.AccessibleName = resources.GetString("_textWms.Properties.AccessibleName");
            this._textWms.Properties.AutoHeight = ((bool)(resources.GetObject("_textWms.Properties.AutoHeight")));
            this._textWms.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textWms.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textWms.Properties.Mask.AutoComplete")));
            this._textWms.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textWms.Properties.Mask.BeepOnError")));
            this._textWms.Properties.Mask.EditMask = resources.GetString("_textWms.Properties.Mask.EditMask");
            this._textWms.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textWms.Properties.Mask.IgnoreMaskBlank")));
            this._textWms.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textWms.Properties.Mask.MaskType")));
            this._textWms.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textWms.Properties.Mask.PlaceHolder")));
            this._textWms.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textWms.Properties.Mask.SaveLiteral")));
            this._textWms.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textWms.Properties.Mask.ShowPlaceHolders")));
            this._textWms.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textWms.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textWms.Properties.NullValuePrompt = resources.GetString("_textWms.Properties.NullValuePrompt");
            this._textWms.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textWms.Properties.NullValuePromptShowForEmptyValue")));
            this._textWms.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textWms, ((bool)(resources.GetObject("_textWms.ShowHelp"))));
            // 
            // _btnConfigureWms
            // 
            resources.ApplyResources(this._btnConfigureWms, "_btnConfigureWms");
            this._hlpProvider.SetHelpKeyword(this._btnConfigureWms, resources.GetString("_btnConfigureWms.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnConfigureWms, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnConfigureWms.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnConfigureWms, resources.GetString("_btnConfigureWms.HelpString"));
            this._btnConfigureWms.Name = "_btnConfigureWms";
            this._hlpProvider.SetShowHelp(this._btnConfigureWms, ((bool)(resources.GetObject("_btnConfigureWms.ShowHelp"))));
            this._btnConfigureWms.Click += new System.EventHandler(this.OnConfigureWmsBtnClick);
            // 
            // _spinResolution
            // 
            resources.ApplyResources(this._spinResolution, "_spinResolution");
            this._hlpProvider.SetHelpKeyword(this._spinResolution, resources.GetString("_spinResolution.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._spinResolution, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_spinResolution.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._spinResolution, resources.GetString("_spinResolution.HelpString"));
            this._spinResolution.Name = "_spinResolution";
            this._spinResolution.Properties.AccessibleDescription = resources.GetString("_spinResolution.Properties.AccessibleDescription");
            this._spinResolution.Properties.AccessibleName = resources.GetString("_spinResolution.Properties.AccessibleName");
            this._spinResolution.Properties.AutoHeight = ((bool)(resources.GetObject("_spinResolution.Properties.AutoHeight")));
            this._spinResolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_spinResolution.Properties.Buttons"))))});
            this._spinResolution.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._spinResolution.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinResolution.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_spinResolution.Properties.Mask.AutoComplete")));
            this._spinResolution.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_spinResolution.Properties.Mask.BeepOnError")));
            this._spinResolution.Properties.Mask.EditMask = resources.GetString("_spinResolution.Properties.Mask.EditMask");
            this._spinResolution.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_spinResolution.Properties.Mask.IgnoreMaskBlank")));
            this._spinResolution.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_spinResolution.Properties.Mask.MaskType")));
            this._spinResolution.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_spinResolution.Properties.Mask.PlaceHolder")));
            this._spinResolution.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_spinResolution.Properties.Mask.SaveLiteral")));
            this._spinResolution.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_spinResolution.Properties.Mask.ShowPlaceHolders")));
            this._spinResolution.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_spinResolution.Properties.Mask.UseMaskAsDisplayFormat")));
            this._spinResolution.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spinResolution.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._spinResolution.Properties.NullValuePrompt = resources.GetString("_spinResolution.Properties.NullValuePrompt");
            this._spinResolution.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_spinResolution.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._spinResolution, ((bool)(resources.GetObject("_spinResolution.ShowHelp"))));
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this._hlpProvider.SetHelpKeyword(this.labelControl5, resources.GetString("labelControl5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl5, resources.GetString("labelControl5.HelpString"));
            this.labelControl5.Name = "labelControl5";
            this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
            // 
            // _textRasterlite
            // 
            resources.ApplyResources(this._textRasterlite, "_textRasterlite");
            this.tableLayoutPanel2.SetColumnSpan(this._textRasterlite, 2);
            this._hlpProvider.SetHelpKeyword(this._textRasterlite, resources.GetString("_textRasterlite.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textRasterlite, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textRasterlite.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textRasterlite, resources.GetString("_textRasterlite.HelpString"));
            this._textRasterlite.Name = "_textRasterlite";
            this._textRasterlite.Properties.AccessibleDescription = resources.GetString("_textRasterlite.Properties.AccessibleDescription");
            this._textRasterlite.Properties.AccessibleName = resources.GetString("_textRasterlite.Properties.AccessibleName");
            this._textRasterlite.Properties.AutoHeight = ((bool)(resources.GetObject("_textRasterlite.Properties.AutoHeight")));
            this._textRasterlite.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._textRasterlite.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textRasterlite.Properties.Mask.AutoComplete")));
            this._textRasterlite.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textRasterlite.Properties.Mask.BeepOnError")));
            this._textRasterlite.Properties.Mask.EditMask = resources.GetString("_textRasterlite.Properties.Mask.EditMask");
            this._textRasterlite.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textRasterlite.Properties.Mask.IgnoreMaskBlank")));
            this._textRasterlite.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textRasterlite.Properties.Mask.MaskType")));
            this._textRasterlite.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textRasterlite.Properties.Mask.PlaceHolder")));
            this._textRasterlite.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textRasterlite.Properties.Mask.SaveLiteral")));
            this._textRasterlite.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textRasterlite.Properties.Mask.ShowPlaceHolders")));
            this._textRasterlite.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textRasterlite.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textRasterlite.Properties.NullValuePrompt = resources.GetString("_textRasterlite.Properties.NullValuePrompt");
            this._textRasterlite.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textRasterlite.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textRasterlite, ((bool)(resources.GetObject("_textRasterlite.ShowHelp"))));
            // 
            // _radioRasterlite
            // 
            resources.ApplyResources(this._radioRasterlite, "_radioRasterlite");
            this._hlpProvider.SetHelpKeyword(this._radioRasterlite, resources.GetString("_radioRasterlite.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioRasterlite, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioRasterlite.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioRasterlite, resources.GetString("_radioRasterlite.HelpString"));
            this._radioRasterlite.Name = "_radioRasterlite";
            this._radioRasterlite.Properties.AccessibleDescription = resources.GetString("_radioRasterlite.Properties.AccessibleDescription");
            this._radioRasterlite.Properties.AccessibleName = resources.GetString("_radioRasterlite.Properties.AccessibleName");
            this._radioRasterlite.Properties.AutoHeight = ((bool)(resources.GetObject("_radioRasterlite.Properties.AutoHeight")));
            this._radioRasterlite.Properties.AutoWidth = true;
            this._radioRasterlite.Properties.Caption = resources.GetString("_radioRasterlite.Properties.Caption");
            this._radioRasterlite.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioRasterlite.Properties.DisplayValueChecked = resources.GetString("_radioRasterlite.Properties.DisplayValueChecked");
            this._radioRasterlite.Properties.DisplayValueGrayed = resources.GetString("_radioRasterlite.Properties.DisplayValueGrayed");
            this._radioRasterlite.Properties.DisplayValueUnchecked = resources.GetString("_radioRasterlite.Properties.DisplayValueUnchecked");
            this._radioRasterlite.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioRasterlite.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioRasterlite, ((bool)(resources.GetObject("_radioRasterlite.ShowHelp"))));
            this._radioRasterlite.TabStop = false;
            this._radioRasterlite.CheckedChanged += new System.EventHandler(this.OnSourceRadioCheckedChanged);
            // 
            // _btnBrowseMbTiles
            // 
            resources.ApplyResources(this._btnBrowseMbTiles, "_btnBrowseMbTiles");
            this._hlpProvider.SetHelpKeyword(this._btnBrowseMbTiles, resources.GetString("_btnBrowseMbTiles.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnBrowseMbTiles, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnBrowseMbTiles.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnBrowseMbTiles, resources.GetString("_btnBrowseMbTiles.HelpString"));
            this._btnBrowseMbTiles.Name = "_btnBrowseMbTiles";
            this._hlpProvider.SetShowHelp(this._btnBrowseMbTiles, ((bool)(resources.GetObject("_btnBrowseMbTiles.ShowHelp"))));
            this._btnBrowseMbTiles.Click += new System.EventHandler(this.OnBrowseMbTilesBtnClick);
            // 
            // _radioMbTiles
            // 
            resources.ApplyResources(this._radioMbTiles, "_radioMbTiles");
            this._hlpProvider.SetHelpKeyword(this._radioMbTiles, resources.GetString("_radioMbTiles.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioMbTiles, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioMbTiles.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioMbTiles, resources.GetString("_radioMbTiles.HelpString"));
            this._radioMbTiles.Name = "_radioMbTiles";
            this._radioMbTiles.Properties.AccessibleDescription = resources.GetString("_radioMbTiles.Properties.AccessibleDescription");
            this._radioMbTiles.Properties.AccessibleName = resources.GetString("_radioMbTiles.Properties.AccessibleName");
            this._radioMbTiles.Properties.AutoHeight = ((bool)(resources.GetObject("_radioMbTiles.Properties.AutoHeight")));
            this._radioMbTiles.Properties.Caption = resources.GetString("_radioMbTiles.Properties.Caption");
            this._radioMbTiles.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioMbTiles.Properties.DisplayValueChecked = resources.GetString("_radioMbTiles.Properties.DisplayValueChecked");
            this._radioMbTiles.Properties.DisplayValueGrayed = resources.GetString("_radioMbTiles.Properties.DisplayValueGrayed");
            this._radioMbTiles.Properties.DisplayValueUnchecked = resources.GetString("_radioMbTiles.Properties.DisplayValueUnchecked");
            this._radioMbTiles.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioMbTiles.Properties.RadioGroupIndex = 0;
            this._hlpProvider.SetShowHelp(this._radioMbTiles, ((bool)(resources.GetObject("_radioMbTiles.ShowHelp"))));
            this._radioMbTiles.TabStop = false;
            // 
            // _grpOptions
            // 
            resources.ApplyResources(this._grpOptions, "_grpOptions");
            this._grpOptions.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._grpOptions, resources.GetString("_grpOptions.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpOptions.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpOptions, resources.GetString("_grpOptions.HelpString"));
            this._grpOptions.Name = "_grpOptions";
            this._hlpProvider.SetShowHelp(this._grpOptions, ((bool)(resources.GetObject("_grpOptions.ShowHelp"))));
            // 
            // _grpRegion
            // 
            resources.ApplyResources(this._grpRegion, "_grpRegion");
            this._grpRegion.Controls.Add(this.tableLayoutPanel3);
            this._hlpProvider.SetHelpKeyword(this._grpRegion, resources.GetString("_grpRegion.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpRegion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpRegion.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpRegion, resources.GetString("_grpRegion.HelpString"));
            this._grpRegion.Name = "_grpRegion";
            this._hlpProvider.SetShowHelp(this._grpRegion, ((bool)(resources.GetObject("_grpRegion.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._radioRegionAll, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._radioRegionSelection, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._comboRegion, 1, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // _radioRegionAll
            // 
            resources.ApplyResources(this._radioRegionAll, "_radioRegionAll");
            this.tableLayoutPanel3.SetColumnSpan(this._radioRegionAll, 2);
            this._hlpProvider.SetHelpKeyword(this._radioRegionAll, resources.GetString("_radioRegionAll.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioRegionAll, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioRegionAll.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioRegionAll, resources.GetString("_radioRegionAll.HelpString"));
            this._radioRegionAll.Name = "_radioRegionAll";
            this._radioRegionAll.Properties.AccessibleDescription = resources.GetString("_radioRegionAll.Properties.AccessibleDescription");
            this._radioRegionAll.Properties.AccessibleName = resources.GetString("_radioRegionAll.Properties.AccessibleName");
            this._radioRegionAll.Properties.AutoHeight = ((bool)(resources.GetObject("_radioRegionAll.Properties.AutoHeight")));
            this._radioRegionAll.Properties.AutoWidth = true;
            this._radioRegionAll.Properties.Caption = resources.GetString("_radioRegionAll.Properties.Caption");
            this._radioRegionAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioRegionAll.Properties.DisplayValueChecked = resources.GetString("_radioRegionAll.Properties.DisplayValueChecked");
            this._radioRegionAll.Properties.DisplayValueGrayed = resources.GetString("_radioRegionAll.Properties.DisplayValueGrayed");
            this._radioRegionAll.Properties.DisplayValueUnchecked = resources.GetString("_radioRegionAll.Properties.DisplayValueUnchecked");
            this._radioRegionAll.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioRegionAll.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioRegionAll, ((bool)(resources.GetObject("_radioRegionAll.ShowHelp"))));
            // 
            // _radioRegionSelection
            // 
            resources.ApplyResources(this._radioRegionSelection, "_radioRegionSelection");
            this._hlpProvider.SetHelpKeyword(this._radioRegionSelection, resources.GetString("_radioRegionSelection.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioRegionSelection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioRegionSelection.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioRegionSelection, resources.GetString("_radioRegionSelection.HelpString"));
            this._radioRegionSelection.Name = "_radioRegionSelection";
            this._radioRegionSelection.Properties.AccessibleDescription = resources.GetString("_radioRegionSelection.Properties.AccessibleDescription");
            this._radioRegionSelection.Properties.AccessibleName = resources.GetString("_radioRegionSelection.Properties.AccessibleName");
            this._radioRegionSelection.Properties.AutoHeight = ((bool)(resources.GetObject("_radioRegionSelection.Properties.AutoHeight")));
            this._radioRegionSelection.Properties.AutoWidth = true;
            this._radioRegionSelection.Properties.Caption = resources.GetString("_radioRegionSelection.Properties.Caption");
            this._radioRegionSelection.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioRegionSelection.Properties.DisplayValueChecked = resources.GetString("_radioRegionSelection.Properties.DisplayValueChecked");
            this._radioRegionSelection.Properties.DisplayValueGrayed = resources.GetString("_radioRegionSelection.Properties.DisplayValueGrayed");
            this._radioRegionSelection.Properties.DisplayValueUnchecked = resources.GetString("_radioRegionSelection.Properties.DisplayValueUnchecked");
            this._radioRegionSelection.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioRegionSelection.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioRegionSelection, ((bool)(resources.GetObject("_radioRegionSelection.ShowHelp"))));
            this._radioRegionSelection.TabStop = false;
            // 
            // _comboRegion
            // 
            resources.ApplyResources(this._comboRegion, "_comboRegion");
            this._hlpProvider.SetHelpKeyword(this._comboRegion, resources.GetString("_comboRegion.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._comboRegion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboRegion.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._comboRegion, resources.GetString("_comboRegion.HelpString"));
            this._comboRegion.Name = "_comboRegion";
            this._comboRegion.Properties.AccessibleDescription = resources.GetString("_comboRegion.Properties.AccessibleDescription");
            this._comboRegion.Properties.AccessibleName = resources.GetString("_comboRegion.Properties.AccessibleName");
            this._comboRegion.Properties.AutoHeight = ((bool)(resources.GetObject("_comboRegion.Properties.AutoHeight")));
            this._comboRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboRegion.Properties.Buttons"))))});
            this._comboRegion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._comboRegion.Properties.NullValuePrompt = resources.GetString("_comboRegion.Properties.NullValuePrompt");
            this._comboRegion.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboRegion.Properties.NullValuePromptShowForEmptyValue")));
            this._comboRegion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._hlpProvider.SetShowHelp(this._comboRegion, ((bool)(resources.GetObject("_comboRegion.ShowHelp"))));
            // 
            // _pbImport
            // 
            resources.ApplyResources(this._pbImport, "_pbImport");
            this._hlpProvider.SetHelpKeyword(this._pbImport, resources.GetString("_pbImport.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._pbImport, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pbImport.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._pbImport, resources.GetString("_pbImport.HelpString"));
            this._pbImport.Name = "_pbImport";
            this._pbImport.Properties.AccessibleDescription = resources.GetString("_pbImport.Properties.AccessibleDescription");
            this._pbImport.Properties.AccessibleName = resources.GetString("_pbImport.Properties.AccessibleName");
            this._pbImport.Properties.AutoHeight = ((bool)(resources.GetObject("_pbImport.Properties.AutoHeight")));
            this._pbImport.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._pbImport, ((bool)(resources.GetObject("_pbImport.ShowHelp"))));
            // 
            // ImportRasterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._pbImport);
            this.Controls.Add(this._grpRegion);
            this.Controls.Add(this._grpOptions);
            this.Controls.Add(this._grpSource);
            this.Controls.Add(this._memoLog);
            this.Controls.Add(this._btnImport);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ImportRasterForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._btnImport, 0);
            this.Controls.SetChildIndex(this._memoLog, 0);
            this.Controls.SetChildIndex(this._grpSource, 0);
            this.Controls.SetChildIndex(this._grpOptions, 0);
            this.Controls.SetChildIndex(this._grpRegion, 0);
            this.Controls.SetChildIndex(this._pbImport, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._udSrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkUseExternalDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpSource)).EndInit();
            this._grpSource.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textMbTiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioOsm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioWms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboOsm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textWms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textRasterlite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRasterlite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioMbTiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpOptions)).EndInit();
            this._grpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grpRegion)).EndInit();
            this._grpRegion.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioRegionAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioRegionSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbImport.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
