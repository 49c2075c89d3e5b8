using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using Shared.Core;
using Shared.UI.Controls;
using Shared.UI.Forms;

namespace AlvoZo.UI.Forms {
public partial class ConfigurationForm : global::Shared.UI.Forms.TemplateDialogForm {
    private void InitializeComponentPart3() {
        global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::AlvoZo.UI.Forms.ConfigurationForm));
        this._hlpProvider.SetHelpNavigator(this._tabShortcuts, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabShortcuts.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._tabShortcuts, resources.GetString("_tabShortcuts.HelpString"));
        this._tabShortcuts.Name = "_tabShortcuts";
        this._hlpProvider.SetShowHelp(this._tabShortcuts, ((bool)(resources.GetObject("_tabShortcuts.ShowHelp"))));
        resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
        this.tableLayoutPanel5.Controls.Add(this._textScreenshotShortcut, 5, 15);
        this.tableLayoutPanel5.Controls.Add(this.label11, 4, 15);
        this.tableLayoutPanel5.Controls.Add(this._textRepeatFeatureShortcut, 5, 13);
        this.tableLayoutPanel5.Controls.Add(this.labelControl3, 4, 13);
        this.tableLayoutPanel5.Controls.Add(this._textRepeatObjectShortcut, 5, 10);
        this.tableLayoutPanel5.Controls.Add(this._textStartFlashMeasurementShortcut, 5, 7);
        this.tableLayoutPanel5.Controls.Add(this.labelControl4, 4, 12);
        this.tableLayoutPanel5.Controls.Add(this._textCreateObjectShortcut, 5, 9);
        this.tableLayoutPanel5.Controls.Add(this.label19, 4, 10);
        this.tableLayoutPanel5.Controls.Add(this.labelControl7, 1, 13);
        this.tableLayoutPanel5.Controls.Add(this._comboFeatureType, 1, 12);
        this.tableLayoutPanel5.Controls.Add(this.labelControl5, 0, 12);
        this.tableLayoutPanel5.Controls.Add(this.labelControl6, 0, 13);
        this.tableLayoutPanel5.Controls.Add(this.label15, 4, 3);
        this.tableLayoutPanel5.Controls.Add(this.label2, 4, 9);
        this.tableLayoutPanel5.Controls.Add(this.label21, 4, 7);
        this.tableLayoutPanel5.Controls.Add(this.label14, 4, 2);
        this.tableLayoutPanel5.Controls.Add(this._comboObjectPosition, 3, 9);
        this.tableLayoutPanel5.Controls.Add(this.label5, 2, 9);
        this.tableLayoutPanel5.Controls.Add(this.label12, 3, 10);
        this.tableLayoutPanel5.Controls.Add(this.at, 2, 10);
        this.tableLayoutPanel5.Controls.Add(this._comboObjectType, 1, 9);
        this.tableLayoutPanel5.Controls.Add(this.label3, 0, 9);
        this.tableLayoutPanel5.Controls.Add(this._comboFlashMeasurementType, 1, 7);
        this.tableLayoutPanel5.Controls.Add(this.label13, 4, 1);
        this.tableLayoutPanel5.Controls.Add(this.label10, 1, 10);
        this.tableLayoutPanel5.Controls.Add(this.label9, 0, 10);
        this.tableLayoutPanel5.Controls.Add(this.label20, 0, 7);
        this.tableLayoutPanel5.Controls.Add(this.label16, 0, 1);
        this.tableLayoutPanel5.Controls.Add(this._textRepeatMeasurementShortcut, 5, 6);
        this.tableLayoutPanel5.Controls.Add(this.label8, 4, 6);
        this.tableLayoutPanel5.Controls.Add(this.label17, 0, 2);
        this.tableLayoutPanel5.Controls.Add(this.label18, 0, 3);
        this.tableLayoutPanel5.Controls.Add(this.label7, 1, 6);
        this.tableLayoutPanel5.Controls.Add(this.label6, 0, 6);
        this.tableLayoutPanel5.Controls.Add(this._textStartMeasurementShortcut, 5, 5);
        this.tableLayoutPanel5.Controls.Add(this.label1, 4, 5);
        this.tableLayoutPanel5.Controls.Add(this._textExitPanoramaShortcut, 5, 3);
        this.tableLayoutPanel5.Controls.Add(this._textPreviousPanoramaShortcut, 5, 2);
        this.tableLayoutPanel5.Controls.Add(this._comboMeasurementType, 1, 5);
        this.tableLayoutPanel5.Controls.Add(this.label4, 0, 5);
        this.tableLayoutPanel5.Controls.Add(this._textNextPanoramaShortcut, 5, 1);
        this.tableLayoutPanel5.Controls.Add(this.labelControl25, 0, 0);
        this.tableLayoutPanel5.Controls.Add(this.labelControl26, 0, 4);
        this.tableLayoutPanel5.Controls.Add(this.labelControl27, 0, 8);
        this.tableLayoutPanel5.Controls.Add(this.labelControl28, 0, 11);
        this.tableLayoutPanel5.Controls.Add(this._textCreateFeatureShortcut, 5, 12);
        this.tableLayoutPanel5.Controls.Add(this.label22, 0, 16);
        this.tableLayoutPanel5.Controls.Add(this.labelControl29, 0, 15);
        this.tableLayoutPanel5.Controls.Add(this.labelControl45, 0, 14);
        this.tableLayoutPanel5.Controls.Add(this.labelControl46, 4, 14);
        this.tableLayoutPanel5.Controls.Add(this._textRefreshVectorDataShortcut, 5, 14);
        this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel5, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel5.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpString"));
        this.tableLayoutPanel5.Name = "tableLayoutPanel5";
        this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
        // 
        // _textRepeatFeatureShortcut
        // 
        resources.ApplyResources(this._textRepeatFeatureShortcut, "_textRepeatFeatureShortcut");
        this._hlpProvider.SetHelpKeyword(this._textRepeatFeatureShortcut, resources.GetString("_textRepeatFeatureShortcut.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._textRepeatFeatureShortcut, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_textRepeatFeatureShortcut.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._textRepeatFeatureShortcut, resources.GetString("_textRepeatFeatureShortcut.HelpString"));
        this._textRepeatFeatureShortcut.Name = "_textRepeatFeatureShortcut";
        this._textRepeatFeatureShortcut.Properties.AccessibleDescription = resources.GetString("_textRepeatFeatureShortcut.Properties.AccessibleDescription");
        this._textRepeatFeatureShortcut.Properties.AccessibleName = resources.GetString("_textRepeatFeatureShortcut.Properties.AccessibleName");
        this._textRepeatFeatureShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.AutoHeight")));
        this._textRepeatFeatureShortcut.Properties.Mask.AutoComplete = ((global::DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.AutoComplete")));
        this._textRepeatFeatureShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.BeepOnError")));
        this._textRepeatFeatureShortcut.Properties.Mask.EditMask = resources.GetString("_textRepeatFeatureShortcut.Properties.Mask.EditMask");
        this._textRepeatFeatureShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.IgnoreMaskBlank")));
        this._textRepeatFeatureShortcut.Properties.Mask.MaskType = ((global::DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.MaskType")));
        this._textRepeatFeatureShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.PlaceHolder")));
        this._textRepeatFeatureShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.SaveLiteral")));
        this._textRepeatFeatureShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.ShowPlaceHolders")));
        this._textRepeatFeatureShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
        this._textRepeatFeatureShortcut.Properties.NullValuePrompt = resources.GetString("_textRepeatFeatureShortcut.Properties.NullValuePrompt");
        this._textRepeatFeatureShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textRepeatFeatureShortcut.Properties.NullValuePromptShowForEmptyValue")));
        this._hlpProvider.SetShowHelp(this._textRepeatFeatureShortcut, ((bool)(resources.GetObject("_textRepeatFeatureShortcut.ShowHelp"))));
        this._textRepeatFeatureShortcut.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
        // 
        // labelControl3
        // 
        resources.ApplyResources(this.labelControl3, "labelControl3");
        this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl3, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
        this.labelControl3.Name = "labelControl3";
        this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
        // 
        // labelControl4
        // 
        resources.ApplyResources(this.labelControl4, "labelControl4");
        this._hlpProvider.SetHelpKeyword(this.labelControl4, resources.GetString("labelControl4.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl4, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl4.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl4, resources.GetString("labelControl4.HelpString"));
        this.labelControl4.Name = "labelControl4";
        this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
        // 
        // labelControl7
        // 
        resources.ApplyResources(this.labelControl7, "labelControl7");
        this._hlpProvider.SetHelpKeyword(this.labelControl7, resources.GetString("labelControl7.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl7, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl7.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl7, resources.GetString("labelControl7.HelpString"));
        this.labelControl7.Name = "labelControl7";
        this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(resources.GetObject("labelControl7.ShowHelp"))));
        // 
        // _comboFeatureType
        // 
        resources.ApplyResources(this._comboFeatureType, "_comboFeatureType");
        this._hlpProvider.SetHelpKeyword(this._comboFeatureType, resources.GetString("_comboFeatureType.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._comboFeatureType, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_comboFeatureType.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._comboFeatureType, resources.GetString("_comboFeatureType.HelpString"));
        this._comboFeatureType.Name = "_comboFeatureType";
        this._comboFeatureType.Properties.AccessibleDescription = resources.GetString("_comboFeatureType.Properties.AccessibleDescription");
        this._comboFeatureType.Properties.AccessibleName = resources.GetString("_comboFeatureType.Properties.AccessibleName");
        this._comboFeatureType.Properties.AutoHeight = ((bool)(resources.GetObject("_comboFeatureType.Properties.AutoHeight")));
        this._comboFeatureType.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboFeatureType.Properties.Buttons.Button")))),
            });
        this._comboFeatureType.Properties.LookAndFeel.TouchUIMode = global::DevExpress.LookAndFeel.TouchUIMode.False;
        this._comboFeatureType.Properties.NullValuePrompt = resources.GetString("_comboFeatureType.Properties.NullValuePrompt");
        this._comboFeatureType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_comboFeatureType.Properties.NullValuePromptShowForEmptyValue")));
        this._comboFeatureType.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this._hlpProvider.SetShowHelp(this._comboFeatureType, ((bool)(resources.GetObject("_comboFeatureType.ShowHelp"))));
        // 
        // labelControl5
        // 
        resources.ApplyResources(this.labelControl5, "labelControl5");
        this.labelControl5.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.DisabledImage")));
        this.labelControl5.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
        this.labelControl5.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl5.Appearance.FontSizeDelta")));
        this.labelControl5.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl5.Appearance.FontStyleDelta")));
        this.labelControl5.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl5.Appearance.GradientMode")));
        this.labelControl5.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.HoverImage")));
        this.labelControl5.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.Image")));
        this.labelControl5.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl5, resources.GetString("labelControl5.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl5, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl5.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl5, resources.GetString("labelControl5.HelpString"));
        this.labelControl5.Name = "labelControl5";
        this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
        // 
        // labelControl6
        // 
        resources.ApplyResources(this.labelControl6, "labelControl6");
        this.labelControl6.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.DisabledImage")));
        this.labelControl6.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
        this.labelControl6.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl6.Appearance.FontSizeDelta")));
        this.labelControl6.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl6.Appearance.FontStyleDelta")));
        this.labelControl6.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl6.Appearance.GradientMode")));
        this.labelControl6.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.HoverImage")));
        this.labelControl6.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.Image")));
        this.labelControl6.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl6, resources.GetString("labelControl6.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl6, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl6.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl6, resources.GetString("labelControl6.HelpString"));
        this.labelControl6.Name = "labelControl6";
        this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
        // 
        // labelControl25
        // 
        resources.ApplyResources(this.labelControl25, "labelControl25");
        this.labelControl25.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl25.Appearance.DisabledImage")));
        this.labelControl25.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl25.Appearance.Font")));
        this.labelControl25.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl25.Appearance.FontSizeDelta")));
        this.labelControl25.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl25.Appearance.FontStyleDelta")));
        this.labelControl25.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl25.Appearance.GradientMode")));
        this.labelControl25.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl25.Appearance.HoverImage")));
        this.labelControl25.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl25.Appearance.Image")));
        this.labelControl25.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl25.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl25, resources.GetString("labelControl25.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl25, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl25.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl25, resources.GetString("labelControl25.HelpString"));
        this.labelControl25.Name = "labelControl25";
        this._hlpProvider.SetShowHelp(this.labelControl25, ((bool)(resources.GetObject("labelControl25.ShowHelp"))));
        // 
        // labelControl26
        // 
        resources.ApplyResources(this.labelControl26, "labelControl26");
        this.labelControl26.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl26.Appearance.DisabledImage")));
        this.labelControl26.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl26.Appearance.Font")));
        this.labelControl26.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl26.Appearance.FontSizeDelta")));
        this.labelControl26.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl26.Appearance.FontStyleDelta")));
        this.labelControl26.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl26.Appearance.GradientMode")));
        this.labelControl26.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl26.Appearance.HoverImage")));
        this.labelControl26.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl26.Appearance.Image")));
        this.labelControl26.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl26.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl26, resources.GetString("labelControl26.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl26, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl26.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl26, resources.GetString("labelControl26.HelpString"));
        this.labelControl26.Name = "labelControl26";
        this._hlpProvider.SetShowHelp(this.labelControl26, ((bool)(resources.GetObject("labelControl26.ShowHelp"))));
        // 
        // labelControl27
        // 
        resources.ApplyResources(this.labelControl27, "labelControl27");
        this.labelControl27.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl27.Appearance.DisabledImage")));
        this.labelControl27.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl27.Appearance.Font")));
        this.labelControl27.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl27.Appearance.FontSizeDelta")));
        this.labelControl27.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl27.Appearance.FontStyleDelta")));
        this.labelControl27.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl27.Appearance.GradientMode")));
        this.labelControl27.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl27.Appearance.HoverImage")));
        this.labelControl27.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl27.Appearance.Image")));
        this.labelControl27.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl27.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl27, resources.GetString("labelControl27.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl27, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl27.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl27, resources.GetString("labelControl27.HelpString"));
        this.labelControl27.Name = "labelControl27";
        this._hlpProvider.SetShowHelp(this.labelControl27, ((bool)(resources.GetObject("labelControl27.ShowHelp"))));
        // 
        // labelControl28
        // 
        resources.ApplyResources(this.labelControl28, "labelControl28");
        this.labelControl28.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl28.Appearance.DisabledImage")));
        this.labelControl28.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl28.Appearance.Font")));
        this.labelControl28.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl28.Appearance.FontSizeDelta")));
        this.labelControl28.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl28.Appearance.FontStyleDelta")));
        this.labelControl28.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl28.Appearance.GradientMode")));
        this.labelControl28.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl28.Appearance.HoverImage")));
        this.labelControl28.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl28.Appearance.Image")));
        this.labelControl28.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl28.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl28, resources.GetString("labelControl28.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl28, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl28.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl28, resources.GetString("labelControl28.HelpString"));
        this.labelControl28.Name = "labelControl28";
        this._hlpProvider.SetShowHelp(this.labelControl28, ((bool)(resources.GetObject("labelControl28.ShowHelp"))));
        // 
        // _textCreateFeatureShortcut
        // 
        resources.ApplyResources(this._textCreateFeatureShortcut, "_textCreateFeatureShortcut");
        this._hlpProvider.SetHelpKeyword(this._textCreateFeatureShortcut, resources.GetString("_textCreateFeatureShortcut.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._textCreateFeatureShortcut, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_textCreateFeatureShortcut.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._textCreateFeatureShortcut, resources.GetString("_textCreateFeatureShortcut.HelpString"));
        this._textCreateFeatureShortcut.Name = "_textCreateFeatureShortcut";
        this._textCreateFeatureShortcut.Properties.AccessibleDescription = resources.GetString("_textCreateFeatureShortcut.Properties.AccessibleDescription");
        this._textCreateFeatureShortcut.Properties.AccessibleName = resources.GetString("_textCreateFeatureShortcut.Properties.AccessibleName");
        this._textCreateFeatureShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.AutoHeight")));
        this._textCreateFeatureShortcut.Properties.Mask.AutoComplete = ((global::DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.AutoComplete")));
        this._textCreateFeatureShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.BeepOnError")));
        this._textCreateFeatureShortcut.Properties.Mask.EditMask = resources.GetString("_textCreateFeatureShortcut.Properties.Mask.EditMask");
        this._textCreateFeatureShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.IgnoreMaskBlank")));
        this._textCreateFeatureShortcut.Properties.Mask.MaskType = ((global::DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.MaskType")));
        this._textCreateFeatureShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.PlaceHolder")));
        this._textCreateFeatureShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.SaveLiteral")));
        this._textCreateFeatureShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.ShowPlaceHolders")));
        this._textCreateFeatureShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
        this._textCreateFeatureShortcut.Properties.NullValuePrompt = resources.GetString("_textCreateFeatureShortcut.Properties.NullValuePrompt");
        this._textCreateFeatureShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textCreateFeatureShortcut.Properties.NullValuePromptShowForEmptyValue")));
        this._hlpProvider.SetShowHelp(this._textCreateFeatureShortcut, ((bool)(resources.GetObject("_textCreateFeatureShortcut.ShowHelp"))));
        this._textCreateFeatureShortcut.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
        // 
        // labelControl29
        // 
        resources.ApplyResources(this.labelControl29, "labelControl29");
        this.labelControl29.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl29.Appearance.DisabledImage")));
        this.labelControl29.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl29.Appearance.Font")));
        this.labelControl29.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl29.Appearance.FontSizeDelta")));
        this.labelControl29.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl29.Appearance.FontStyleDelta")));
        this.labelControl29.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl29.Appearance.GradientMode")));
        this.labelControl29.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl29.Appearance.HoverImage")));
        this.labelControl29.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl29.Appearance.Image")));
        this.labelControl29.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl29.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl29, resources.GetString("labelControl29.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl29, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl29.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl29, resources.GetString("labelControl29.HelpString"));
        this.labelControl29.Name = "labelControl29";
        this._hlpProvider.SetShowHelp(this.labelControl29, ((bool)(resources.GetObject("labelControl29.ShowHelp"))));
        // 
        // labelControl45
        // 
        resources.ApplyResources(this.labelControl45, "labelControl45");
        this.labelControl45.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl45.Appearance.DisabledImage")));
        this.labelControl45.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("labelControl45.Appearance.Font")));
        this.labelControl45.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl45.Appearance.FontSizeDelta")));
        this.labelControl45.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("labelControl45.Appearance.FontStyleDelta")));
        this.labelControl45.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl45.Appearance.GradientMode")));
        this.labelControl45.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl45.Appearance.HoverImage")));
        this.labelControl45.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("labelControl45.Appearance.Image")));
        this.labelControl45.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("labelControl45.Appearance.PressedImage")));
        this._hlpProvider.SetHelpKeyword(this.labelControl45, resources.GetString("labelControl45.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl45, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl45.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl45, resources.GetString("labelControl45.HelpString"));
        this.labelControl45.Name = "labelControl45";
        this._hlpProvider.SetShowHelp(this.labelControl45, ((bool)(resources.GetObject("labelControl45.ShowHelp"))));
        // 
        // labelControl46
        // 
        resources.ApplyResources(this.labelControl46, "labelControl46");
        this._hlpProvider.SetHelpKeyword(this.labelControl46, resources.GetString("labelControl46.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.labelControl46, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl46.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.labelControl46, resources.GetString("labelControl46.HelpString"));
        this.labelControl46.Name = "labelControl46";
        this._hlpProvider.SetShowHelp(this.labelControl46, ((bool)(resources.GetObject("labelControl46.ShowHelp"))));
        // 
        // _textRefreshVectorDataShortcut
        // 
        resources.ApplyResources(this._textRefreshVectorDataShortcut, "_textRefreshVectorDataShortcut");
        this._hlpProvider.SetHelpKeyword(this._textRefreshVectorDataShortcut, resources.GetString("_textRefreshVectorDataShortcut.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._textRefreshVectorDataShortcut, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_textRefreshVectorDataShortcut.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._textRefreshVectorDataShortcut, resources.GetString("_textRefreshVectorDataShortcut.HelpString"));
        this._textRefreshVectorDataShortcut.Name = "_textRefreshVectorDataShortcut";
        this._textRefreshVectorDataShortcut.Properties.AccessibleDescription = resources.GetString("_textRefreshVectorDataShortcut.Properties.AccessibleDescription");
        this._textRefreshVectorDataShortcut.Properties.AccessibleName = resources.GetString("_textRefreshVectorDataShortcut.Properties.AccessibleName");
        this._textRefreshVectorDataShortcut.Properties.AutoHeight = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.AutoHeight")));
        this._textRefreshVectorDataShortcut.Properties.Mask.AutoComplete = ((global::DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.AutoComplete")));
        this._textRefreshVectorDataShortcut.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.BeepOnError")));
        this._textRefreshVectorDataShortcut.Properties.Mask.EditMask = resources.GetString("_textRefreshVectorDataShortcut.Properties.Mask.EditMask");
        this._textRefreshVectorDataShortcut.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.IgnoreMaskBlank")));
        this._textRefreshVectorDataShortcut.Properties.Mask.MaskType = ((global::DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.MaskType")));
        this._textRefreshVectorDataShortcut.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.PlaceHolder")));
        this._textRefreshVectorDataShortcut.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.SaveLiteral")));
        this._textRefreshVectorDataShortcut.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.ShowPlaceHolders")));
        this._textRefreshVectorDataShortcut.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.Mask.UseMaskAsDisplayFormat")));
        this._textRefreshVectorDataShortcut.Properties.NullValuePrompt = resources.GetString("_textRefreshVectorDataShortcut.Properties.NullValuePrompt");
        this._textRefreshVectorDataShortcut.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.Properties.NullValuePromptShowForEmptyValue")));
        this._hlpProvider.SetShowHelp(this._textRefreshVectorDataShortcut, ((bool)(resources.GetObject("_textRefreshVectorDataShortcut.ShowHelp"))));
        this._textRefreshVectorDataShortcut.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
        // 
        // _tabAssociations
        // 
        resources.ApplyResources(this._tabAssociations, "_tabAssociations");
        this._tabAssociations.Controls.Add(this.tableLayoutPanel1);
        this._tabAssociations.Controls.Add(this._lblAdminWarning);
        this._tabAssociations.Controls.Add(this._pbWarning);
        this._hlpProvider.SetHelpKeyword(this._tabAssociations, resources.GetString("_tabAssociations.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._tabAssociations, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabAssociations.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._tabAssociations, resources.GetString("_tabAssociations.HelpString"));
        this._tabAssociations.Name = "_tabAssociations";
        this._hlpProvider.SetShowHelp(this._tabAssociations, ((bool)(resources.GetObject("_tabAssociations.ShowHelp"))));
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this._btnAssociateProjects, 2, 7);
        this.tableLayoutPanel1.Controls.Add(this._lblProjectsStatus, 1, 8);
        this.tableLayoutPanel1.Controls.Add(this.label27, 0, 8);
        this.tableLayoutPanel1.Controls.Add(this.label23, 0, 7);
        this.tableLayoutPanel1.Controls.Add(this._btnAssociationUrl, 2, 4);
        this.tableLayoutPanel1.Controls.Add(this._lblUrlStatus, 1, 5);
        this.tableLayoutPanel1.Controls.Add(this.label24, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.label25, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this._lblProject, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this._lblProjectFiletypeInfo, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this._lblProjectFiletypesStatusInfo, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this._lblModelsStatus, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this._btnAssociateModels, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this.labelControl30, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.label26, 0, 4);
        this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
        // 
        // _btnAssociateProjects
        // 
        resources.ApplyResources(this._btnAssociateProjects, "_btnAssociateProjects");
        this._hlpProvider.SetHelpKeyword(this._btnAssociateProjects, resources.GetString("_btnAssociateProjects.HelpKeyword"));
        this._hlpProvider.SetHelpNavigator(this._btnAssociateProjects, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnAssociateProjects.HelpNavigator"))));
        this._hlpProvider.SetHelpString(this._btnAssociateProjects, resources.GetString("_btnAssociateProjects.HelpString"));
        this._btnAssociateProjects.Image = ((global::System.Drawing.Image)(resources.GetObject("_btnAssociateProjects.Image")));
        this._btnAssociateProjects.Name = "_btnAssociateProjects";
        this._hlpProvider.SetShowHelp(this._btnAssociateProjects, ((bool)(resources.GetObject("_btnAssociateProjects.ShowHelp"))));
        this._btnAssociateProjects.Click += new global::System.EventHandler(this.OnAssociateProjectBtnClick);
        // 
        // _lblProjectsStatus
        // 
        resources.ApplyResources(this._lblProjectsStatus, "_lblProjectsStatus");
        this._lblProjectsStatus.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("_lblProjectsStatus.Appearance.DisabledImage")));
        this._lblProjectsStatus.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("_lblProjectsStatus.Appearance.Font")));
        this._lblProjectsStatus.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblProjectsStatus.Appearance.FontSizeDelta")));
        this._lblProjectsStatus.Appearance.FontStyleDelta = ((global::System.Drawing.FontStyle)(resources.GetObject("_lblProjectsStatus.Appearance.FontStyleDelta")));
        this._lblProjectsStatus.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblProjectsStatus.Appearance.GradientMode")));
        this._lblProjectsStatus.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("_lblProjectsStatus.Appearance.HoverImage")));
    }
}

}
