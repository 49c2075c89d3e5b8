using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Shared.UI.Forms;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
	public partial class FieldEditForm : TemplateDialogForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldEditForm));
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this._udMinimum = new DevExpress.XtraEditors.SpinEdit();
			this._udMaximum = new DevExpress.XtraEditors.SpinEdit();
			this._udDecimals = new DevExpress.XtraEditors.SpinEdit();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this._memoOptions = new DevExpress.XtraEditors.MemoEdit();
			this._checkSort = new DevExpress.XtraEditors.CheckEdit();
			this._labelAdaptiveOptions = new DevExpress.XtraEditors.LabelControl();
			this._labelRestrictOptions = new DevExpress.XtraEditors.LabelControl();
			this._checkAdaptiveOptions = new DevExpress.XtraEditors.CheckEdit();
			this._checkRestrictOptions = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this._checkPreserveSelection = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this._udLines = new DevExpress.XtraEditors.SpinEdit();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this._btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._ctrlTabs = new DevExpress.XtraTab.XtraTabControl();
			this._tabSelection = new DevExpress.XtraTab.XtraTabPage();
			this._tabText = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this._tabNumeric = new DevExpress.XtraTab.XtraTabPage();
			this._tabBoolean = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this._checkLocksForm = new DevExpress.XtraEditors.CheckEdit();
			this._tabMeasurement = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
			this._comboMeasurementType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._textName = new DevExpress.XtraEditors.TextEdit();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this._textCaption = new DevExpress.XtraEditors.TextEdit();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this._comboInputType = new DevExpress.XtraEditors.ComboBoxEdit();
			this._lblDataType = new DevExpress.XtraEditors.LabelControl();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this._lblFunction = new DevExpress.XtraEditors.LabelControl();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this._checkHidden = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this._checkReadOnly = new DevExpress.XtraEditors.CheckEdit();
			this._checkMandatory = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this._udMinimum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udMaximum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udDecimals.Properties)).BeginInit();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._memoOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkSort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkAdaptiveOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkRestrictOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkPreserveSelection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udLines.Properties)).BeginInit();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).BeginInit();
			this._ctrlTabs.SuspendLayout();
			this._tabSelection.SuspendLayout();
			this._tabText.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this._tabNumeric.SuspendLayout();
			this._tabBoolean.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkLocksForm.Properties)).BeginInit();
			this._tabMeasurement.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboMeasurementType.Properties)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboInputType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkHidden.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkReadOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMandatory.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// _lblDescription
			//
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage1");
			this._lblDescription.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font1");
			this._lblDescription.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta49");
			this._lblDescription.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta1");
			this._lblDescription.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode11");
			this._lblDescription.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage1");
			this._lblDescription.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image95");
			this._lblDescription.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage7");
			this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			//
			// _lblTitle
			//
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage2");
			this._lblTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font2");
			this._lblTitle.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta50");
			this._lblTitle.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta2");
			this._lblTitle.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode12");
			this._lblTitle.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage2");
			this._lblTitle.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image96");
			this._lblTitle.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage8");
			this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			//
			// _hlpProvider
			//
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			//
			// labelControl4
			//
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this._hlpProvider.SetHelpKeyword(this.labelControl4, resources.GetString("labelControl4.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl4.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl4, resources.GetString("labelControl4.HelpString"));
			this.labelControl4.Name = "labelControl4";
			this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
			//
			// labelControl1
			//
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl2.HelpString"));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			//
			// labelControl2
			//
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl1.HelpString"));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			//
			// labelControl3
			//
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
			this.labelControl3.Name = "labelControl3";
			this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
			//
			// labelControl7
			//
			resources.ApplyResources(this.labelControl7, "labelControl7");
			this.labelControl7.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage4");
			this.labelControl7.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font4");
			this.labelControl7.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta51");
			this.labelControl7.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta3");
			this.labelControl7.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode13");
			this.labelControl7.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage3");
			this.labelControl7.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image97");
			this.labelControl7.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage9");
			this._hlpProvider.SetHelpKeyword(this.labelControl7, resources.GetString("labelControl7.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl7.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl7, resources.GetString("labelControl7.HelpString"));
			this.labelControl7.Name = "labelControl7";
			this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(resources.GetObject("labelControl7.ShowHelp"))));
			//
			// labelControl8
			//
			resources.ApplyResources(this.labelControl8, "labelControl8");
			this.labelControl8.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage5");
			this.labelControl8.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font5");
			this.labelControl8.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta52");
			this.labelControl8.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta4");
			this.labelControl8.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode14");
			this.labelControl8.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage4");
			this.labelControl8.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image98");
			this.labelControl8.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage10");
			this._hlpProvider.SetHelpKeyword(this.labelControl8, resources.GetString("labelControl8.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl8.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl8, resources.GetString("labelControl8.HelpString"));
			this.labelControl8.Name = "labelControl8";
			this._hlpProvider.SetShowHelp(this.labelControl8, ((bool)(resources.GetObject("labelControl8.ShowHelp"))));
			//
			// labelControl9
			//
			resources.ApplyResources(this.labelControl9, "labelControl9");
			this.labelControl9.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage6");
			this.labelControl9.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font6");
			this.labelControl9.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta53");
			this.labelControl9.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta5");
			this.labelControl9.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode15");
			this.labelControl9.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage5");
			this.labelControl9.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image99");
			this.labelControl9.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage11");
			this._hlpProvider.SetHelpKeyword(this.labelControl9, resources.GetString("labelControl9.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl9.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl9, resources.GetString("labelControl9.HelpString"));
			this.labelControl9.Name = "labelControl9";
			this._hlpProvider.SetShowHelp(this.labelControl9, ((bool)(resources.GetObject("labelControl9.ShowHelp"))));
			//
			// _udMinimum
			//
			resources.ApplyResources(this._udMinimum, "_udMinimum");
			this._hlpProvider.SetHelpKeyword(this._udMinimum, resources.GetString("_udMinimum.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._udMinimum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMinimum.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._udMinimum, resources.GetString("_udMinimum.HelpString"));
			this._udMinimum.Name = "_udMinimum";
			this._udMinimum.Properties.AccessibleDescription = resources.GetString("_udMinimum.Properties.AccessibleDescription");
			this._udMinimum.Properties.AccessibleName = resources.GetString("_udMinimum.Properties.AccessibleName");
			this._udMinimum.Properties.AutoHeight = ((bool)(resources.GetObject("_udMinimum.Properties.AutoHeight")));
			this._udMinimum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMinimum.Properties.Buttons"))))});
			this._udMinimum.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._udMinimum.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMinimum.Properties.Mask.AutoComplete")));
			this._udMinimum.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMinimum.Properties.Mask.BeepOnError")));
			this._udMinimum.Properties.Mask.EditMask = resources.GetString("_udMinimum.Properties.Mask.EditMask");
			this._udMinimum.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMinimum.Properties.Mask.IgnoreMaskBlank")));
			this._udMinimum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMinimum.Properties.Mask.MaskType")));
			this._udMinimum.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMinimum.Properties.Mask.PlaceHolder")));
			this._udMinimum.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMinimum.Properties.Mask.SaveLiteral")));
			this._udMinimum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMinimum.Properties.Mask.ShowPlaceHolders")));
			this._udMinimum.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMinimum.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udMinimum.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this._udMinimum.Properties.MinValue = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
			this._udMinimum.Properties.NullValuePrompt = resources.GetString("_udMinimum.Properties.NullValuePrompt");
			this._udMinimum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMinimum.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._udMinimum, ((bool)(resources.GetObject("_udMinimum.ShowHelp"))));
			this._udMinimum.ValueChanged += new System.EventHandler(this.OnMinimumMaximumValueChanged);
			//
			// _udMaximum
			//
			resources.ApplyResources(this._udMaximum, "_udMaximum");
			this._hlpProvider.SetHelpKeyword(this._udMaximum, resources.GetString("_udMaximum.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._udMaximum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMaximum.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._udMaximum, resources.GetString("_udMaximum.HelpString"));
			this._udMaximum.Name = "_udMaximum";
			this._udMaximum.Properties.AccessibleDescription = resources.GetString("_udMaximum.Properties.AccessibleDescription");
			this._udMaximum.Properties.AccessibleName = resources.GetString("_udMaximum.Properties.AccessibleName");
			this._udMaximum.Properties.AutoHeight = ((bool)(resources.GetObject("_udMaximum.Properties.AutoHeight")));
			this._udMaximum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMaximum.Properties.Buttons"))))});
			this._udMaximum.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._udMaximum.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMaximum.Properties.Mask.AutoComplete")));
			this._udMaximum.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMaximum.Properties.Mask.BeepOnError")));
			this._udMaximum.Properties.Mask.EditMask = resources.GetString("_udMaximum.Properties.Mask.EditMask");
			this._udMaximum.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMaximum.Properties.Mask.IgnoreMaskBlank")));
			this._udMaximum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMaximum.Properties.Mask.MaskType")));
			this._udMaximum.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMaximum.Properties.Mask.PlaceHolder")));
			this._udMaximum.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMaximum.Properties.Mask.SaveLiteral")));
			this._udMaximum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMaximum.Properties.Mask.ShowPlaceHolders")));
			this._udMaximum.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMaximum.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udMaximum.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this._udMaximum.Properties.MinValue = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
			this._udMaximum.Properties.NullValuePrompt = resources.GetString("_udMaximum.Properties.NullValuePrompt");
			this._udMaximum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMaximum.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._udMaximum, ((bool)(resources.GetObject("_udMaximum.ShowHelp"))));
			this._udMaximum.ValueChanged += new System.EventHandler(this.OnMinimumMaximumValueChanged);
			//
			// _udDecimals
			//
			resources.ApplyResources(this._udDecimals, "_udDecimals");
			this._hlpProvider.SetHelpKeyword(this._udDecimals, resources.GetString("_udDecimals.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._udDecimals, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udDecimals.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._udDecimals, resources.GetString("_udDecimals.HelpString"));
			this._udDecimals.Name = "_udDecimals";
			this._udDecimals.Properties.AccessibleDescription = resources.GetString("_udDecimals.Properties.AccessibleDescription");
			this._udDecimals.Properties.AccessibleName = resources.GetString("_udDecimals.Properties.AccessibleName");
			this._udDecimals.Properties.AutoHeight = ((bool)(resources.GetObject("_udDecimals.Properties.AutoHeight")));
			this._udDecimals.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udDecimals.Properties.Buttons"))))});
			this._udDecimals.Properties.IsFloatValue = false;
			this._udDecimals.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._udDecimals.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udDecimals.Properties.Mask.AutoComplete")));
			this._udDecimals.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udDecimals.Properties.Mask.BeepOnError")));
			this._udDecimals.Properties.Mask.EditMask = resources.GetString("_udDecimals.Properties.Mask.EditMask");
			this._udDecimals.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udDecimals.Properties.Mask.IgnoreMaskBlank")));
			this._udDecimals.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udDecimals.Properties.Mask.MaskType")));
			this._udDecimals.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udDecimals.Properties.Mask.PlaceHolder")));
			this._udDecimals.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udDecimals.Properties.Mask.SaveLiteral")));
			this._udDecimals.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udDecimals.Properties.Mask.ShowPlaceHolders")));
			this._udDecimals.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udDecimals.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udDecimals.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this._udDecimals.Properties.NullValuePrompt = resources.GetString("_udDecimals.Properties.NullValuePrompt");
			this._udDecimals.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udDecimals.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._udDecimals, ((bool)(resources.GetObject("_udDecimals.ShowHelp"))));
			this._udDecimals.ValueChanged += new System.EventHandler(this.OnDecimalsValueChanged);
			//
			// tableLayoutPanel4
			//
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.labelControl19, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.labelControl6, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this._memoOptions, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this._checkSort, 1, 3);
			this.tableLayoutPanel4.Controls.Add(this._labelAdaptiveOptions, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this._labelRestrictOptions, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this._checkAdaptiveOptions, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this._checkRestrictOptions, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.labelControl20, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this._checkPreserveSelection, 1, 4);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel4.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.HelpString"));
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
			//
			// labelControl19
			//
			resources.ApplyResources(this.labelControl19, "labelControl19");
			this.labelControl19.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage7");
			this.labelControl19.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font7");
			this.labelControl19.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta54");
			this.labelControl19.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta6");
			this.labelControl19.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode16");
			this.labelControl19.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage6");
			this.labelControl19.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image100");
			this.labelControl19.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage12");
			this._hlpProvider.SetHelpKeyword(this.labelControl19, resources.GetString("labelControl19.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl19, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl19.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl19, resources.GetString("labelControl19.HelpString"));
			this.labelControl19.Name = "labelControl19";
			this._hlpProvider.SetShowHelp(this.labelControl19, ((bool)(resources.GetObject("labelControl19.ShowHelp"))));
			//
			// labelControl6
			//
			resources.ApplyResources(this.labelControl6, "labelControl6");
			this.labelControl6.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage9");
			this.labelControl6.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font9");
			this.labelControl6.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta55");
			this.labelControl6.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta7");
			this.labelControl6.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode17");
			this.labelControl6.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage7");
			this.labelControl6.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image101");
			this.labelControl6.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage13");
			this._hlpProvider.SetHelpKeyword(this.labelControl6, resources.GetString("labelControl6.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl6.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl6, resources.GetString("labelControl6.HelpString"));
			this.labelControl6.Name = "labelControl6";
			this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
			//
			// _memoOptions
			//
			resources.ApplyResources(this._memoOptions, "_memoOptions");
			this._hlpProvider.SetHelpKeyword(this._memoOptions, resources.GetString("_memoOptions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._memoOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoOptions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._memoOptions, resources.GetString("_memoOptions.HelpString"));
			this._memoOptions.Name = "_memoOptions";
			this._memoOptions.Properties.AccessibleDescription = resources.GetString("_memoOptions.Properties.AccessibleDescription");
			this._memoOptions.Properties.AccessibleName = resources.GetString("_memoOptions.Properties.AccessibleName");
			this._memoOptions.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._memoOptions.Properties.NullValuePrompt = resources.GetString("_memoOptions.Properties.NullValuePrompt");
			this._memoOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoOptions.Properties.NullValuePromptShowForEmptyValue")));
			this._memoOptions.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._memoOptions.Properties.WordWrap = false;
			this._hlpProvider.SetShowHelp(this._memoOptions, ((bool)(resources.GetObject("_memoOptions.ShowHelp"))));
			//
			// _checkSort
			//
			resources.ApplyResources(this._checkSort, "_checkSort");
			this._hlpProvider.SetHelpKeyword(this._checkSort, resources.GetString("_checkSort.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkSort, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkSort.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkSort, resources.GetString("_checkSort.HelpString"));
			this._checkSort.Name = "_checkSort";
			this._checkSort.Properties.AccessibleDescription = resources.GetString("_checkSort.Properties.AccessibleDescription");
			this._checkSort.Properties.AccessibleName = resources.GetString("_checkSort.Properties.AccessibleName");
			this._checkSort.Properties.AutoHeight = ((bool)(resources.GetObject("_checkSort.Properties.AutoHeight")));
			this._checkSort.Properties.AutoWidth = true;
			this._checkSort.Properties.Caption = resources.GetString("_checkSort.Properties.Caption");
			this._checkSort.Properties.DisplayValueChecked = resources.GetString("_checkSort.Properties.DisplayValueChecked");
			this._checkSort.Properties.DisplayValueGrayed = resources.GetString("_checkSort.Properties.DisplayValueGrayed");
			this._checkSort.Properties.DisplayValueUnchecked = resources.GetString("_checkSort.Properties.DisplayValueUnchecked");
			this._checkSort.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkSort, ((bool)(resources.GetObject("_checkSort.ShowHelp"))));
			this._checkSort.CheckedChanged += new System.EventHandler(this.OnSortCheckedChanged);
			//
			// _labelAdaptiveOptions
			//
			resources.ApplyResources(this._labelAdaptiveOptions, "_labelAdaptiveOptions");
			this._labelAdaptiveOptions.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage8");
			this._labelAdaptiveOptions.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font8");
			this._labelAdaptiveOptions.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta56");
			this._labelAdaptiveOptions.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta8");
			this._labelAdaptiveOptions.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode18");
			this._labelAdaptiveOptions.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage8");
			this._labelAdaptiveOptions.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image102");
			this._labelAdaptiveOptions.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage14");
			this._hlpProvider.SetHelpKeyword(this._labelAdaptiveOptions, resources.GetString("_labelAdaptiveOptions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._labelAdaptiveOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_labelAdaptiveOptions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._labelAdaptiveOptions, resources.GetString("_labelAdaptiveOptions.HelpString"));
			this._labelAdaptiveOptions.Name = "_labelAdaptiveOptions";
			this._hlpProvider.SetShowHelp(this._labelAdaptiveOptions, ((bool)(resources.GetObject("_labelAdaptiveOptions.ShowHelp"))));
			//
			// _labelRestrictOptions
			//
			resources.ApplyResources(this._labelRestrictOptions, "_labelRestrictOptions");
			this._labelRestrictOptions.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage10");
			this._labelRestrictOptions.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font10");
			this._labelRestrictOptions.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta57");
			this._labelRestrictOptions.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta9");
			this._labelRestrictOptions.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode19");
			this._labelRestrictOptions.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage9");
			this._labelRestrictOptions.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image103");
			this._labelRestrictOptions.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage15");
			this._hlpProvider.SetHelpKeyword(this._labelRestrictOptions, resources.GetString("_labelRestrictOptions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._labelRestrictOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_labelRestrictOptions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._labelRestrictOptions, resources.GetString("_labelRestrictOptions.HelpString"));
			this._labelRestrictOptions.Name = "_labelRestrictOptions";
			this._hlpProvider.SetShowHelp(this._labelRestrictOptions, ((bool)(resources.GetObject("_labelRestrictOptions.ShowHelp"))));
			//
			// _checkAdaptiveOptions
			//
			resources.ApplyResources(this._checkAdaptiveOptions, "_checkAdaptiveOptions");
			this._hlpProvider.SetHelpKeyword(this._checkAdaptiveOptions, resources.GetString("_checkAdaptiveOptions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkAdaptiveOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkAdaptiveOptions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkAdaptiveOptions, resources.GetString("_checkAdaptiveOptions.HelpString"));
			this._checkAdaptiveOptions.Name = "_checkAdaptiveOptions";
			this._checkAdaptiveOptions.Properties.AccessibleDescription = resources.GetString("_checkAdaptiveOptions.Properties.AccessibleDescription");
			this._checkAdaptiveOptions.Properties.AccessibleName = resources.GetString("_checkAdaptiveOptions.Properties.AccessibleName");
			this._checkAdaptiveOptions.Properties.AutoHeight = ((bool)(resources.GetObject("_checkAdaptiveOptions.Properties.AutoHeight")));
			this._checkAdaptiveOptions.Properties.AutoWidth = true;
			this._checkAdaptiveOptions.Properties.Caption = resources.GetString("_checkAdaptiveOptions.Properties.Caption");
			this._checkAdaptiveOptions.Properties.DisplayValueChecked = resources.GetString("_checkAdaptiveOptions.Properties.DisplayValueChecked");
			this._checkAdaptiveOptions.Properties.DisplayValueGrayed = resources.GetString("_checkAdaptiveOptions.Properties.DisplayValueGrayed");
			this._checkAdaptiveOptions.Properties.DisplayValueUnchecked = resources.GetString("_checkAdaptiveOptions.Properties.DisplayValueUnchecked");
			this._checkAdaptiveOptions.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkAdaptiveOptions, ((bool)(resources.GetObject("_checkAdaptiveOptions.ShowHelp"))));
			this._checkAdaptiveOptions.CheckedChanged += new System.EventHandler(this.OnAdaptiveOptionsCheckedChanged);
			//
			// _checkRestrictOptions
			//
			resources.ApplyResources(this._checkRestrictOptions, "_checkRestrictOptions");
			this._hlpProvider.SetHelpKeyword(this._checkRestrictOptions, resources.GetString("_checkRestrictOptions.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkRestrictOptions, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkRestrictOptions.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkRestrictOptions, resources.GetString("_checkRestrictOptions.HelpString"));
			this._checkRestrictOptions.Name = "_checkRestrictOptions";
			this._checkRestrictOptions.Properties.AccessibleDescription = resources.GetString("_checkRestrictOptions.Properties.AccessibleDescription");
			this._checkRestrictOptions.Properties.AccessibleName = resources.GetString("_checkRestrictOptions.Properties.AccessibleName");
			this._checkRestrictOptions.Properties.AutoHeight = ((bool)(resources.GetObject("_checkRestrictOptions.Properties.AutoHeight")));
			this._checkRestrictOptions.Properties.AutoWidth = true;
			this._checkRestrictOptions.Properties.Caption = resources.GetString("_checkRestrictOptions.Properties.Caption");
			this._checkRestrictOptions.Properties.DisplayValueChecked = resources.GetString("_checkRestrictOptions.Properties.DisplayValueChecked");
			this._checkRestrictOptions.Properties.DisplayValueGrayed = resources.GetString("_checkRestrictOptions.Properties.DisplayValueGrayed");
			this._checkRestrictOptions.Properties.DisplayValueUnchecked = resources.GetString("_checkRestrictOptions.Properties.DisplayValueUnchecked");
			this._checkRestrictOptions.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkRestrictOptions, ((bool)(resources.GetObject("_checkRestrictOptions.ShowHelp"))));
			this._checkRestrictOptions.CheckedChanged += new System.EventHandler(this.OnRestrictOptionsCheckedChanged);
			//
			// labelControl20
			//
			resources.ApplyResources(this.labelControl20, "labelControl20");
			this.labelControl20.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage11");
			this.labelControl20.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font11");
			this.labelControl20.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta58");
			this.labelControl20.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta10");
			this.labelControl20.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode20");
			this.labelControl20.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage10");
			this.labelControl20.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image104");
			this.labelControl20.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage16");
			this._hlpProvider.SetHelpKeyword(this.labelControl20, resources.GetString("labelControl20.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl20.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl20, resources.GetString("labelControl20.HelpString"));
			this.labelControl20.Name = "labelControl20";
			this._hlpProvider.SetShowHelp(this.labelControl20, ((bool)(resources.GetObject("labelControl20.ShowHelp"))));
			//
			// _checkPreserveSelection
			//
			resources.ApplyResources(this._checkPreserveSelection, "_checkPreserveSelection");
			this._hlpProvider.SetHelpKeyword(this._checkPreserveSelection, resources.GetString("_checkPreserveSelection.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkPreserveSelection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkPreserveSelection.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkPreserveSelection, resources.GetString("_checkPreserveSelection.HelpString"));
			this._checkPreserveSelection.Name = "_checkPreserveSelection";
			this._checkPreserveSelection.Properties.AccessibleDescription = resources.GetString("_checkPreserveSelection.Properties.AccessibleDescription");
			this._checkPreserveSelection.Properties.AccessibleName = resources.GetString("_checkPreserveSelection.Properties.AccessibleName");
			this._checkPreserveSelection.Properties.AutoHeight = ((bool)(resources.GetObject("_checkPreserveSelection.Properties.AutoHeight")));
			this._checkPreserveSelection.Properties.Caption = resources.GetString("_checkPreserveSelection.Properties.Caption");
			this._checkPreserveSelection.Properties.DisplayValueChecked = resources.GetString("_checkPreserveSelection.Properties.DisplayValueChecked");
			this._checkPreserveSelection.Properties.DisplayValueGrayed = resources.GetString("_checkPreserveSelection.Properties.DisplayValueGrayed");
			this._checkPreserveSelection.Properties.DisplayValueUnchecked = resources.GetString("_checkPreserveSelection.Properties.DisplayValueUnchecked");
			this._checkPreserveSelection.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkPreserveSelection, ((bool)(resources.GetObject("_checkPreserveSelection.ShowHelp"))));
			//
			// labelControl5
			//
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage12");
			this.labelControl5.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font12");
			this.labelControl5.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta59");
			this.labelControl5.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta11");
			this.labelControl5.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode21");
			this.labelControl5.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage11");
			this.labelControl5.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image105");
			this.labelControl5.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage17");
			this._hlpProvider.SetHelpKeyword(this.labelControl5, resources.GetString("labelControl5.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl5.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl5, resources.GetString("labelControl5.HelpString"));
			this.labelControl5.Name = "labelControl5";
			this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
			//
			// _udLines
			//
			resources.ApplyResources(this._udLines, "_udLines");
			this._hlpProvider.SetHelpKeyword(this._udLines, resources.GetString("_udLines.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._udLines, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udLines.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._udLines, resources.GetString("_udLines.HelpString"));
			this._udLines.Name = "_udLines";
			this._udLines.Properties.AccessibleDescription = resources.GetString("_udLines.Properties.AccessibleDescription");
			this._udLines.Properties.AccessibleName = resources.GetString("_udLines.Properties.AccessibleName");
			this._udLines.Properties.AutoHeight = ((bool)(resources.GetObject("_udLines.Properties.AutoHeight")));
			this._udLines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udLines.Properties.Buttons"))))});
			this._udLines.Properties.IsFloatValue = false;
			this._udLines.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._udLines.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udLines.Properties.Mask.AutoComplete")));
			this._udLines.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udLines.Properties.Mask.BeepOnError")));
			this._udLines.Properties.Mask.EditMask = resources.GetString("_udLines.Properties.Mask.EditMask");
			this._udLines.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udLines.Properties.Mask.IgnoreMaskBlank")));
			this._udLines.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udLines.Properties.Mask.MaskType")));
			this._udLines.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udLines.Properties.Mask.PlaceHolder")));
			this._udLines.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udLines.Properties.Mask.SaveLiteral")));
			this._udLines.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udLines.Properties.Mask.ShowPlaceHolders")));
			this._udLines.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udLines.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udLines.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this._udLines.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._udLines.Properties.NullValuePrompt = resources.GetString("_udLines.Properties.NullValuePrompt");
			this._udLines.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udLines.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._udLines, ((bool)(resources.GetObject("_udLines.ShowHelp"))));
			//
			// tableLayoutPanel3
			//
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.labelControl7, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.labelControl8, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.labelControl9, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this._udMinimum, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this._udMaximum, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this._udDecimals, 1, 2);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel3.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.HelpString"));
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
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
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._ctrlTabs, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			//
			// _ctrlTabs
			//
			resources.ApplyResources(this._ctrlTabs, "_ctrlTabs");
			this.tableLayoutPanel1.SetColumnSpan(this._ctrlTabs, 5);
			this._hlpProvider.SetHelpKeyword(this._ctrlTabs, resources.GetString("_ctrlTabs.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._ctrlTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlTabs.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._ctrlTabs, resources.GetString("_ctrlTabs.HelpString"));
			this._ctrlTabs.Name = "_ctrlTabs";
			this._ctrlTabs.SelectedTabPage = this._tabSelection;
			this._ctrlTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabSelection,
            this._tabText,
            this._tabNumeric,
            this._tabBoolean,
            this._tabMeasurement});
			//
			// _tabSelection
			//
			resources.ApplyResources(this._tabSelection, "_tabSelection");
			this._tabSelection.Controls.Add(this.tableLayoutPanel4);
			this._hlpProvider.SetHelpKeyword(this._tabSelection, resources.GetString("_tabSelection.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._tabSelection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabSelection.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._tabSelection, resources.GetString("_tabSelection.HelpString"));
			this._tabSelection.Name = "_tabSelection";
			//
			// _tabText
			//
			resources.ApplyResources(this._tabText, "_tabText");
			this._tabText.Controls.Add(this.tableLayoutPanel6);
			this._hlpProvider.SetHelpKeyword(this._tabText, resources.GetString("_tabText.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._tabText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabText.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._tabText, resources.GetString("_tabText.HelpString"));
			this._tabText.Name = "_tabText";
			//
			// tableLayoutPanel6
			//
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.tableLayoutPanel6.Controls.Add(this.labelControl5, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this._udLines, 1, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel6.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpString"));
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel6, ((bool)(resources.GetObject("tableLayoutPanel6.ShowHelp"))));
			//
			// _tabNumeric
			//
			resources.ApplyResources(this._tabNumeric, "_tabNumeric");
			this._tabNumeric.Controls.Add(this.tableLayoutPanel3);
			this._hlpProvider.SetHelpKeyword(this._tabNumeric, resources.GetString("_tabNumeric.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._tabNumeric, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabNumeric.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._tabNumeric, resources.GetString("_tabNumeric.HelpString"));
			this._tabNumeric.Name = "_tabNumeric";
			//
			// _tabBoolean
			//
			resources.ApplyResources(this._tabBoolean, "_tabBoolean");
			this._tabBoolean.Controls.Add(this.tableLayoutPanel5);
			this._hlpProvider.SetHelpKeyword(this._tabBoolean, resources.GetString("_tabBoolean.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._tabBoolean, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabBoolean.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._tabBoolean, resources.GetString("_tabBoolean.HelpString"));
			this._tabBoolean.Name = "_tabBoolean";
			//
			// tableLayoutPanel5
			//
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this.labelControl13, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this._checkLocksForm, 1, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel5.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpString"));
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
			//
			// labelControl13
			//
			resources.ApplyResources(this.labelControl13, "labelControl13");
			this.labelControl13.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage13");
			this.labelControl13.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font13");
			this.labelControl13.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta60");
			this.labelControl13.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta12");
			this.labelControl13.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode22");
			this.labelControl13.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage12");
			this.labelControl13.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image106");
			this.labelControl13.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage18");
			this._hlpProvider.SetHelpKeyword(this.labelControl13, resources.GetString("labelControl13.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl13.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl13, resources.GetString("labelControl13.HelpString"));
			this.labelControl13.Name = "labelControl13";
			this._hlpProvider.SetShowHelp(this.labelControl13, ((bool)(resources.GetObject("labelControl13.ShowHelp"))));
			//
			// _checkLocksForm
			//
			resources.ApplyResources(this._checkLocksForm, "_checkLocksForm");
			this._hlpProvider.SetHelpKeyword(this._checkLocksForm, resources.GetString("_checkLocksForm.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkLocksForm, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkLocksForm.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkLocksForm, resources.GetString("_checkLocksForm.HelpString"));
			this._checkLocksForm.Name = "_checkLocksForm";
			this._checkLocksForm.Properties.AccessibleDescription = resources.GetString("_checkLocksForm.Properties.AccessibleDescription");
			this._checkLocksForm.Properties.AccessibleName = resources.GetString("_checkLocksForm.Properties.AccessibleName");
			this._checkLocksForm.Properties.AutoHeight = ((bool)(resources.GetObject("_checkLocksForm.Properties.AutoHeight")));
			this._checkLocksForm.Properties.Caption = resources.GetString("_checkLocksForm.Properties.Caption");
			this._checkLocksForm.Properties.DisplayValueChecked = resources.GetString("_checkLocksForm.Properties.DisplayValueChecked");
			this._checkLocksForm.Properties.DisplayValueGrayed = resources.GetString("_checkLocksForm.Properties.DisplayValueGrayed");
			this._checkLocksForm.Properties.DisplayValueUnchecked = resources.GetString("_checkLocksForm.Properties.DisplayValueUnchecked");
			this._checkLocksForm.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkLocksForm, ((bool)(resources.GetObject("_checkLocksForm.ShowHelp"))));
			//
			// _tabMeasurement
			//
			resources.ApplyResources(this._tabMeasurement, "_tabMeasurement");
			this._tabMeasurement.Controls.Add(this.tableLayoutPanel7);
			this._hlpProvider.SetHelpKeyword(this._tabMeasurement, resources.GetString("_tabMeasurement.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._tabMeasurement, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabMeasurement.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._tabMeasurement, resources.GetString("_tabMeasurement.HelpString"));
			this._tabMeasurement.Name = "_tabMeasurement";
			//
			// tableLayoutPanel7
			//
			resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
			this.tableLayoutPanel7.Controls.Add(this.labelControl21, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this._comboMeasurementType, 1, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel7.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel7, resources.GetString("tableLayoutPanel7.HelpString"));
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel7, ((bool)(resources.GetObject("tableLayoutPanel7.ShowHelp"))));
			//
			// labelControl21
			//
			resources.ApplyResources(this.labelControl21, "labelControl21");
			this.labelControl21.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage14");
			this.labelControl21.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font14");
			this.labelControl21.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta61");
			this.labelControl21.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta13");
			this.labelControl21.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode23");
			this.labelControl21.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage13");
			this.labelControl21.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image107");
			this.labelControl21.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage19");
			this._hlpProvider.SetHelpKeyword(this.labelControl21, resources.GetString("labelControl21.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl21, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl21.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl21, resources.GetString("labelControl21.HelpString"));
			this.labelControl21.Name = "labelControl21";
			this._hlpProvider.SetShowHelp(this.labelControl21, ((bool)(resources.GetObject("labelControl21.ShowHelp"))));
			//
			// _comboMeasurementType
			//
			resources.ApplyResources(this._comboMeasurementType, "_comboMeasurementType");

            this._hlpProvider.SetHelpKeyword(this._comboMeasurementType, resources.GetString("_comboMeasurementType.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._comboMeasurementType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboMeasurementType.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._comboMeasurementType, resources.GetString("_comboMeasurementType.HelpString"));
			this._comboMeasurementType.Name = "_comboMeasurementType";
			this._comboMeasurementType.Properties.AccessibleDescription = resources.GetString("_comboMeasurementType.Properties.AccessibleDescription");
			this._comboMeasurementType.Properties.AccessibleName = resources.GetString("_comboMeasurementType.Properties.AccessibleName");
			this._comboMeasurementType.Properties.AutoHeight = ((bool)(resources.GetObject("_comboMeasurementType.Properties.AutoHeight")));
			this._comboMeasurementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboMeasurementType.Properties.Buttons"))))});
			this._comboMeasurementType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._comboMeasurementType.Properties.NullValuePrompt = resources.GetString("_comboMeasurementType.Properties.NullValuePrompt");
			this._comboMeasurementType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboMeasurementType.Properties.NullValuePromptShowForEmptyValue")));
			this._comboMeasurementType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboMeasurementType, ((bool)(resources.GetObject("_comboMeasurementType.ShowHelp"))));
			//
			// tableLayoutPanel2
			//
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 5);
			this.tableLayoutPanel2.Controls.Add(this._textName, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelControl10, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this._textCaption, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.labelControl11, 0, 6);
			this.tableLayoutPanel2.Controls.Add(this._comboInputType, 1, 7);
			this.tableLayoutPanel2.Controls.Add(this._lblDataType, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.labelControl15, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelControl17, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.labelControl16, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this._lblFunction, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.labelControl18, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this._checkHidden, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.labelControl12, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this._checkReadOnly, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this._checkMandatory, 1, 6);
			this.tableLayoutPanel2.Controls.Add(this.labelControl14, 0, 7);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
			//
			// _textName
			//
			resources.ApplyResources(this._textName, "_textName");
			this._hlpProvider.SetHelpKeyword(this._textName, resources.GetString("_textName.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textName.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textName, resources.GetString("_textName.HelpString"));
			this._textName.Name = "_textName";
			this._textName.Properties.AccessibleDescription = resources.GetString("_textName.Properties.AccessibleDescription");
			this._textName.Properties.AccessibleName = resources.GetString("_textName.Properties.AccessibleName");
			this._textName.Properties.AutoHeight = ((bool)(resources.GetObject("_textName.Properties.AutoHeight")));
			this._textName.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textName.Properties.Mask.AutoComplete")));
			this._textName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textName.Properties.Mask.BeepOnError")));
			this._textName.Properties.Mask.EditMask = resources.GetString("_textName.Properties.Mask.EditMask");
			this._textName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textName.Properties.Mask.IgnoreMaskBlank")));
			this._textName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textName.Properties.Mask.MaskType")));
			this._textName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textName.Properties.Mask.PlaceHolder")));
			this._textName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textName.Properties.Mask.SaveLiteral")));
			this._textName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textName.Properties.Mask.ShowPlaceHolders")));
			this._textName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textName.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textName.Properties.NullValuePrompt = resources.GetString("_textName.Properties.NullValuePrompt");
			this._textName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textName.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textName, ((bool)(resources.GetObject("_textName.ShowHelp"))));
			//
			// labelControl10
			//
			resources.ApplyResources(this.labelControl10, "labelControl10");
			this.labelControl10.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage15");
			this.labelControl10.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font15");
			this.labelControl10.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta62");
			this.labelControl10.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta14");
			this.labelControl10.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode24");
			this.labelControl10.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage14");
			this.labelControl10.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image108");
			this.labelControl10.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage20");
			this._hlpProvider.SetHelpKeyword(this.labelControl10, resources.GetString("labelControl10.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl10.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl10, resources.GetString("labelControl10.HelpString"));
			this.labelControl10.Name = "labelControl10";
			this._hlpProvider.SetShowHelp(this.labelControl10, ((bool)(resources.GetObject("labelControl10.ShowHelp"))));
			//
			// _textCaption
			//
			resources.ApplyResources(this._textCaption, "_textCaption");
			this._hlpProvider.SetHelpKeyword(this._textCaption, resources.GetString("_textCaption.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textCaption, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textCaption.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textCaption, resources.GetString("_textCaption.HelpString"));
			this._textCaption.Name = "_textCaption";
			this._textCaption.Properties.AccessibleDescription = resources.GetString("_textCaption.Properties.AccessibleDescription");
			this._textCaption.Properties.AccessibleName = resources.GetString("_textCaption.Properties.AccessibleName");
			this._textCaption.Properties.AutoHeight = ((bool)(resources.GetObject("_textCaption.Properties.AutoHeight")));
			this._textCaption.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textCaption.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textCaption.Properties.Mask.AutoComplete")));
			this._textCaption.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textCaption.Properties.Mask.BeepOnError")));
			this._textCaption.Properties.Mask.EditMask = resources.GetString("_textCaption.Properties.Mask.EditMask");
			this._textCaption.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textCaption.Properties.Mask.IgnoreMaskBlank")));
			this._textCaption.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textCaption.Properties.Mask.MaskType")));
			this._textCaption.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textCaption.Properties.Mask.PlaceHolder")));
			this._textCaption.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textCaption.Properties.Mask.SaveLiteral")));
			this._textCaption.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textCaption.Properties.Mask.ShowPlaceHolders")));
			this._textCaption.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textCaption.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textCaption.Properties.NullValuePrompt = resources.GetString("_textCaption.Properties.NullValuePrompt");
			this._textCaption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textCaption.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._textCaption, ((bool)(resources.GetObject("_textCaption.ShowHelp"))));
			//
			// labelControl11
			//
			resources.ApplyResources(this.labelControl11, "labelControl11");
			this.labelControl11.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage16");
			this.labelControl11.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font16");
			this.labelControl11.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta63");
			this.labelControl11.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta15");
			this.labelControl11.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode25");
			this.labelControl11.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage15");
			this.labelControl11.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image109");
			this.labelControl11.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage21");
			this._hlpProvider.SetHelpKeyword(this.labelControl11, resources.GetString("labelControl11.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl11.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl11, resources.GetString("labelControl11.HelpString"));
			this.labelControl11.Name = "labelControl11";
			this._hlpProvider.SetShowHelp(this.labelControl11, ((bool)(resources.GetObject("labelControl11.ShowHelp"))));
			//
			// _comboInputType
			//
			resources.ApplyResources(this._comboInputType, "_comboInputType");

            this._hlpProvider.SetHelpKeyword(this._comboInputType, resources.GetString("_comboInputType.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._comboInputType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboInputType.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._comboInputType, resources.GetString("_comboInputType.HelpString"));
			this._comboInputType.Name = "_comboInputType";
			this._comboInputType.Properties.AccessibleDescription = resources.GetString("_comboInputType.Properties.AccessibleDescription");
			this._comboInputType.Properties.AccessibleName = resources.GetString("_comboInputType.Properties.AccessibleName");
			this._comboInputType.Properties.AutoHeight = ((bool)(resources.GetObject("_comboInputType.Properties.AutoHeight")));
			this._comboInputType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboInputType.Properties.Buttons"))))});
			this._comboInputType.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._comboInputType.Properties.NullValuePrompt = resources.GetString("_comboInputType.Properties.NullValuePrompt");
			this._comboInputType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboInputType.Properties.NullValuePromptShowForEmptyValue")));
			this._comboInputType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._hlpProvider.SetShowHelp(this._comboInputType, ((bool)(resources.GetObject("_comboInputType.ShowHelp"))));
			this._comboInputType.SelectedIndexChanged += new System.EventHandler(this.OnInputTypeIndexChanged);
			//
			// _lblDataType
			//
			resources.ApplyResources(this._lblDataType, "_lblDataType");
			this._hlpProvider.SetHelpKeyword(this._lblDataType, resources.GetString("_lblInputType.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDataType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblInputType.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDataType, resources.GetString("_lblInputType.HelpString"));
			this._lblDataType.Name = "_lblDataType";
			this._hlpProvider.SetShowHelp(this._lblDataType, ((bool)(resources.GetObject("_lblInputType.ShowHelp"))));
			//
			// labelControl15
			//
			resources.ApplyResources(this.labelControl15, "labelControl15");
			this.labelControl15.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage17");
			this.labelControl15.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font17");
			this.labelControl15.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta64");
			this.labelControl15.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta16");
			this.labelControl15.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode26");
			this.labelControl15.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage16");
			this.labelControl15.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image110");
			this.labelControl15.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage22");
			this._hlpProvider.SetHelpKeyword(this.labelControl15, resources.GetString("labelControl15.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl15, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl15.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl15, resources.GetString("labelControl15.HelpString"));
			this.labelControl15.Name = "labelControl15";
			this._hlpProvider.SetShowHelp(this.labelControl15, ((bool)(resources.GetObject("labelControl15.ShowHelp"))));
			//
			// labelControl17
			//
			resources.ApplyResources(this.labelControl17, "labelControl17");
			this.labelControl17.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage19");
			this.labelControl17.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font19");
			this.labelControl17.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta65");
			this.labelControl17.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta18");
			this.labelControl17.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode28");
			this.labelControl17.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage18");
			this.labelControl17.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image111");
			this.labelControl17.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage24");
			this._hlpProvider.SetHelpKeyword(this.labelControl17, resources.GetString("labelControl17.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl17, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl17.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl17, resources.GetString("labelControl17.HelpString"));
			this.labelControl17.Name = "labelControl17";
			this._hlpProvider.SetShowHelp(this.labelControl17, ((bool)(resources.GetObject("labelControl17.ShowHelp"))));
			//
			// labelControl16
			//
			resources.ApplyResources(this.labelControl16, "labelControl16");
			this.labelControl16.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage18");
			this.labelControl16.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font18");
			this.labelControl16.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta66");
			this.labelControl16.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta17");
			this.labelControl16.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode27");
			this.labelControl16.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage17");
			this.labelControl16.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image112");
			this.labelControl16.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage23");
			this._hlpProvider.SetHelpKeyword(this.labelControl16, resources.GetString("labelControl16.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl16, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl16.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl16, resources.GetString("labelControl16.HelpString"));
			this.labelControl16.Name = "labelControl16";
			this._hlpProvider.SetShowHelp(this.labelControl16, ((bool)(resources.GetObject("labelControl16.ShowHelp"))));
			//
			// _lblFunction
			//
			resources.ApplyResources(this._lblFunction, "_lblFunction");
			this._hlpProvider.SetHelpKeyword(this._lblFunction, resources.GetString("_lblFunction.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblFunction, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblFunction.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblFunction, resources.GetString("_lblFunction.HelpString"));
			this._lblFunction.Name = "_lblFunction";
			this._hlpProvider.SetShowHelp(this._lblFunction, ((bool)(resources.GetObject("_lblFunction.ShowHelp"))));
			//
			// labelControl18
			//
			resources.ApplyResources(this.labelControl18, "labelControl18");
			this.labelControl18.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage20");
			this.labelControl18.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font20");
			this.labelControl18.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta67");
			this.labelControl18.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta19");
			this.labelControl18.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode29");
			this.labelControl18.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage19");
			this.labelControl18.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image113");
			this.labelControl18.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage25");
			this._hlpProvider.SetHelpKeyword(this.labelControl18, resources.GetString("labelControl18.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl18, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl18.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl18, resources.GetString("labelControl18.HelpString"));
			this.labelControl18.Name = "labelControl18";
			this._hlpProvider.SetShowHelp(this.labelControl18, ((bool)(resources.GetObject("labelControl18.ShowHelp"))));
			//
			// _checkHidden
			//
			resources.ApplyResources(this._checkHidden, "_checkHidden");
			this._hlpProvider.SetHelpKeyword(this._checkHidden, resources.GetString("_checkHidden.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkHidden, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkHidden.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkHidden, resources.GetString("_checkHidden.HelpString"));
			this._checkHidden.Name = "_checkHidden";
			this._checkHidden.Properties.AccessibleDescription = resources.GetString("_checkHidden.Properties.AccessibleDescription");
			this._checkHidden.Properties.AccessibleName = resources.GetString("_checkHidden.Properties.AccessibleName");
			this._checkHidden.Properties.AutoHeight = ((bool)(resources.GetObject("_checkHidden.Properties.AutoHeight")));
			this._checkHidden.Properties.AutoWidth = true;
			this._checkHidden.Properties.Caption = resources.GetString("_checkHidden.Properties.Caption");
			this._checkHidden.Properties.DisplayValueChecked = resources.GetString("_checkHidden.Properties.DisplayValueChecked");
			this._checkHidden.Properties.DisplayValueGrayed = resources.GetString("_checkHidden.Properties.DisplayValueGrayed");
			this._checkHidden.Properties.DisplayValueUnchecked = resources.GetString("_checkHidden.Properties.DisplayValueUnchecked");
			this._checkHidden.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkHidden, ((bool)(resources.GetObject("_checkHidden.ShowHelp"))));
			this._checkHidden.CheckedChanged += new System.EventHandler(this.OnHiddenCheckedChanged);
			//
			// labelControl12
			//
			resources.ApplyResources(this.labelControl12, "labelControl12");
			this.labelControl12.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage21");
			this.labelControl12.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font21");
			this.labelControl12.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta68");
			this.labelControl12.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta20");
			this.labelControl12.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode30");
			this.labelControl12.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage20");
			this.labelControl12.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image114");
			this.labelControl12.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage26");
			this._hlpProvider.SetHelpKeyword(this.labelControl12, resources.GetString("labelControl12.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl12.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl12, resources.GetString("labelControl12.HelpString"));
			this.labelControl12.Name = "labelControl12";
			this._hlpProvider.SetShowHelp(this.labelControl12, ((bool)(resources.GetObject("labelControl12.ShowHelp"))));
			//
			// _checkReadOnly
			//
			resources.ApplyResources(this._checkReadOnly, "_checkReadOnly");
			this._hlpProvider.SetHelpKeyword(this._checkReadOnly, resources.GetString("_checkReadOnly.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkReadOnly, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkReadOnly.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkReadOnly, resources.GetString("_checkReadOnly.HelpString"));
			this._checkReadOnly.Name = "_checkReadOnly";
			this._checkReadOnly.Properties.AccessibleDescription = resources.GetString("_checkReadOnly.Properties.AccessibleDescription");
			this._checkReadOnly.Properties.AccessibleName = resources.GetString("_checkReadOnly.Properties.AccessibleName");
			this._checkReadOnly.Properties.AutoHeight = ((bool)(resources.GetObject("_checkReadOnly.Properties.AutoHeight")));
			this._checkReadOnly.Properties.AutoWidth = true;
			this._checkReadOnly.Properties.Caption = resources.GetString("_checkReadOnly.Properties.Caption");
			this._checkReadOnly.Properties.DisplayValueChecked = resources.GetString("_checkReadOnly.Properties.DisplayValueChecked");
			this._checkReadOnly.Properties.DisplayValueGrayed = resources.GetString("_checkReadOnly.Properties.DisplayValueGrayed");
			this._checkReadOnly.Properties.DisplayValueUnchecked = resources.GetString("_checkReadOnly.Properties.DisplayValueUnchecked");
			this._checkReadOnly.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkReadOnly, ((bool)(resources.GetObject("_checkReadOnly.ShowHelp"))));
			this._checkReadOnly.CheckedChanged += new System.EventHandler(this.OnReadOnlyCheckedChanged);
			//
			// _checkMandatory
			//
			resources.ApplyResources(this._checkMandatory, "_checkMandatory");
			this._hlpProvider.SetHelpKeyword(this._checkMandatory, resources.GetString("_checkMandatory.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkMandatory, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkMandatory.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkMandatory, resources.GetString("_checkMandatory.HelpString"));
			this._checkMandatory.Name = "_checkMandatory";
			this._checkMandatory.Properties.AccessibleDescription = resources.GetString("_checkMandatory.Properties.AccessibleDescription");
			this._checkMandatory.Properties.AccessibleName = resources.GetString("_checkMandatory.Properties.AccessibleName");
			this._checkMandatory.Properties.AutoHeight = ((bool)(resources.GetObject("_checkMandatory.Properties.AutoHeight")));
			this._checkMandatory.Properties.AutoWidth = true;
			this._checkMandatory.Properties.Caption = resources.GetString("_checkMandatory.Properties.Caption");
			this._checkMandatory.Properties.DisplayValueChecked = resources.GetString("_checkMandatory.Properties.DisplayValueChecked");
			this._checkMandatory.Properties.DisplayValueGrayed = resources.GetString("_checkMandatory.Properties.DisplayValueGrayed");
			this._checkMandatory.Properties.DisplayValueUnchecked = resources.GetString("_checkMandatory.Properties.DisplayValueUnchecked");
			this._checkMandatory.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._hlpProvider.SetShowHelp(this._checkMandatory, ((bool)(resources.GetObject("_checkMandatory.ShowHelp"))));
			this._checkMandatory.CheckedChanged += new System.EventHandler(this.OnMandatoryCheckedChanged);
			//
			// labelControl14
			//
			resources.ApplyResources(this.labelControl14, "labelControl14");
			this.labelControl14.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("resource.DisabledImage22");
			this.labelControl14.Appearance.Font = (System.Drawing.Font)resources.GetObject("resource.Font22");
			this.labelControl14.Appearance.FontSizeDelta = (int)resources.GetObject("resource.FontSizeDelta69");
			this.labelControl14.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("resource.FontStyleDelta21");
			this.labelControl14.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("resource.GradientMode31");
			this.labelControl14.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("resource.HoverImage21");
			this.labelControl14.Appearance.Image = (System.Drawing.Image)resources.GetObject("resource.Image115");
			this.labelControl14.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("resource.PressedImage27");
			this._hlpProvider.SetHelpKeyword(this.labelControl14, resources.GetString("labelControl14.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl14.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl14, resources.GetString("labelControl14.HelpString"));
			this.labelControl14.Name = "labelControl14";
			this._hlpProvider.SetShowHelp(this.labelControl14, ((bool)(resources.GetObject("labelControl14.ShowHelp"))));
			//
			// FieldEditForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this._btnOk);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "FieldEditForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this._btnOk, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			((System.ComponentModel.ISupportInitialize)(this._udMinimum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udMaximum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udDecimals.Properties)).EndInit();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._memoOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkSort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkAdaptiveOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkRestrictOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkPreserveSelection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udLines.Properties)).EndInit();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._ctrlTabs)).EndInit();
			this._ctrlTabs.ResumeLayout(false);
			this._tabSelection.ResumeLayout(false);
			this._tabText.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this._tabNumeric.ResumeLayout(false);
			this._tabBoolean.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkLocksForm.Properties)).EndInit();
			this._tabMeasurement.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboMeasurementType.Properties)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboInputType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkHidden.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkReadOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkMandatory.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
