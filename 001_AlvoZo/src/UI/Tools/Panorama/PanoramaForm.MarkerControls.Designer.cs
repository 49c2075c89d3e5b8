#pragma warning disable IDE1006 // Benennungsstile
namespace AlvoZo.UI.Tools.Panorama {
    partial class PanoramaForm {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaForm));
            this._tloMarkers.Controls.Add(this.tableLayoutPanel6, 1, 2);
            this._hlpProvider.SetHelpKeyword(this._tloMarkers, resources.GetString("_tloMarkers.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._tloMarkers, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tloMarkers.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._tloMarkers, resources.GetString("_tloMarkers.HelpString"));
            this._tloMarkers.Name = "_tloMarkers";
            this._hlpProvider.SetShowHelp(this._tloMarkers, ((bool)(resources.GetObject("_tloMarkers.ShowHelp"))));
            resources.ApplyResources(this._checkShowTooltip, "_checkShowTooltip");
            this._hlpProvider.SetHelpKeyword(this._checkShowTooltip, resources.GetString("_checkShowTooltip.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkShowTooltip, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkShowTooltip.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkShowTooltip, resources.GetString("_checkShowTooltip.HelpString"));
            this._checkShowTooltip.Name = "_checkShowTooltip";
            this._checkShowTooltip.Properties.AccessibleDescription = resources.GetString("_checkShowTooltip.Properties.AccessibleDescription");
            this._checkShowTooltip.Properties.AccessibleName = resources.GetString("_checkShowTooltip.Properties.AccessibleName");
            this._checkShowTooltip.Properties.AutoHeight = ((bool)(resources.GetObject("_checkShowTooltip.Properties.AutoHeight")));
            this._checkShowTooltip.Properties.AutoWidth = true;
            this._checkShowTooltip.Properties.OffText = resources.GetString("_checkShowTooltip.Properties.OffText");
            this._checkShowTooltip.Properties.OnText = resources.GetString("_checkShowTooltip.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkShowTooltip, ((bool)(resources.GetObject("_checkShowTooltip.ShowHelp"))));
            this._checkShowTooltip.Toggled += this.OnShowTooltipSwitchToggled;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Appearance.FontSizeDelta = ((int)(resources.GetObject("label1.Appearance.FontSizeDelta")));
            this.label1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label1.Appearance.FontStyleDelta")));
            this.label1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label1.Appearance.GradientMode")));
            this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
            this.label1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
            this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            resources.ApplyResources(this._udMarkerRadius, "_udMarkerRadius");
            this._hlpProvider.SetHelpKeyword(this._udMarkerRadius, resources.GetString("_udMarkerRadius.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udMarkerRadius, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMarkerRadius.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udMarkerRadius, resources.GetString("_udMarkerRadius.HelpString"));
            this._udMarkerRadius.Name = "_udMarkerRadius";
            this._udMarkerRadius.Properties.AccessibleDescription = resources.GetString("_udMarkerRadius.Properties.AccessibleDescription");
            this._udMarkerRadius.Properties.AccessibleName = resources.GetString("_udMarkerRadius.Properties.AccessibleName");
            this._udMarkerRadius.Properties.AutoHeight = ((bool)(resources.GetObject("_udMarkerRadius.Properties.AutoHeight")));
            this._udMarkerRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMarkerRadius.Properties.Buttons"))))});
            this._udMarkerRadius.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udMarkerRadius.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udMarkerRadius.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udMarkerRadius.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMarkerRadius.Properties.Mask.AutoComplete")));
            this._udMarkerRadius.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMarkerRadius.Properties.Mask.BeepOnError")));
            this._udMarkerRadius.Properties.Mask.EditMask = resources.GetString("_udMarkerRadius.Properties.Mask.EditMask");
            this._udMarkerRadius.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMarkerRadius.Properties.Mask.IgnoreMaskBlank")));
            this._udMarkerRadius.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMarkerRadius.Properties.Mask.MaskType")));
            this._udMarkerRadius.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMarkerRadius.Properties.Mask.PlaceHolder")));
            this._udMarkerRadius.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMarkerRadius.Properties.Mask.SaveLiteral")));
            this._udMarkerRadius.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMarkerRadius.Properties.Mask.ShowPlaceHolders")));
            this._udMarkerRadius.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMarkerRadius.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udMarkerRadius.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._udMarkerRadius.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udMarkerRadius.Properties.NullValuePrompt = resources.GetString("_udMarkerRadius.Properties.NullValuePrompt");
            this._udMarkerRadius.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMarkerRadius.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udMarkerRadius, ((bool)(resources.GetObject("_udMarkerRadius.ShowHelp"))));
            this._udMarkerRadius.ValueChanged += this.OnRadiusValueChanged;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.DisabledImage")));
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            this.label3.Appearance.FontSizeDelta = ((int)(resources.GetObject("label3.Appearance.FontSizeDelta")));
            this.label3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label3.Appearance.FontStyleDelta")));
            this.label3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label3.Appearance.GradientMode")));
            this.label3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.HoverImage")));
            this.label3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.Image")));
            this.label3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label3.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            resources.ApplyResources(this._udMarkerOffset, "_udMarkerOffset");
            this._hlpProvider.SetHelpKeyword(this._udMarkerOffset, resources.GetString("_udMarkerOffset.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udMarkerOffset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMarkerOffset.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udMarkerOffset, resources.GetString("_udMarkerOffset.HelpString"));
            this._udMarkerOffset.Name = "_udMarkerOffset";
            this._udMarkerOffset.Properties.AccessibleDescription = resources.GetString("_udMarkerOffset.Properties.AccessibleDescription");
            this._udMarkerOffset.Properties.AccessibleName = resources.GetString("_udMarkerOffset.Properties.AccessibleName");
            this._udMarkerOffset.Properties.AutoHeight = ((bool)(resources.GetObject("_udMarkerOffset.Properties.AutoHeight")));
            this._udMarkerOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMarkerOffset.Properties.Buttons"))))});
            this._udMarkerOffset.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udMarkerOffset.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udMarkerOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udMarkerOffset.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMarkerOffset.Properties.Mask.AutoComplete")));
            this._udMarkerOffset.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMarkerOffset.Properties.Mask.BeepOnError")));
            this._udMarkerOffset.Properties.Mask.EditMask = resources.GetString("_udMarkerOffset.Properties.Mask.EditMask");
            this._udMarkerOffset.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMarkerOffset.Properties.Mask.IgnoreMaskBlank")));
            this._udMarkerOffset.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMarkerOffset.Properties.Mask.MaskType")));
            this._udMarkerOffset.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMarkerOffset.Properties.Mask.PlaceHolder")));
            this._udMarkerOffset.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMarkerOffset.Properties.Mask.SaveLiteral")));
            this._udMarkerOffset.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMarkerOffset.Properties.Mask.ShowPlaceHolders")));
            this._udMarkerOffset.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMarkerOffset.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udMarkerOffset.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._udMarkerOffset.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this._udMarkerOffset.Properties.NullValuePrompt = resources.GetString("_udMarkerOffset.Properties.NullValuePrompt");
            this._udMarkerOffset.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMarkerOffset.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udMarkerOffset, ((bool)(resources.GetObject("_udMarkerOffset.ShowHelp"))));
            this._udMarkerOffset.ValueChanged += this.OnOffsetValueChanged;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.DisabledImage")));
            this.label5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label5.Appearance.Font")));
            this.label5.Appearance.FontSizeDelta = ((int)(resources.GetObject("label5.Appearance.FontSizeDelta")));
            this.label5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label5.Appearance.FontStyleDelta")));
            this.label5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label5.Appearance.GradientMode")));
            this.label5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.HoverImage")));
            this.label5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.Image")));
            this.label5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label5.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.label5.Name = "label5";
            this._hlpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            resources.ApplyResources(this.label26, "label26");
            this.label26.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label26.Appearance.DisabledImage")));
            this.label26.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label26.Appearance.Font")));
            this.label26.Appearance.FontSizeDelta = ((int)(resources.GetObject("label26.Appearance.FontSizeDelta")));
            this.label26.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label26.Appearance.FontStyleDelta")));
            this.label26.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label26.Appearance.GradientMode")));
            this.label26.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label26.Appearance.HoverImage")));
            this.label26.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label26.Appearance.Image")));
            this.label26.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label26.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label26, resources.GetString("label26.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label26, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label26.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label26, resources.GetString("label26.HelpString"));
            this.label26.Name = "label26";
            this._hlpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
            resources.ApplyResources(this.label4, "label4");
            this._hlpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.label4.Name = "label4";
            this._hlpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            resources.ApplyResources(this.label2, "label2");
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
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
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this._radioCircleMarker, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this._radioSphereMarker, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel5, resources.GetString("tableLayoutPanel5.HelpString"));
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
            resources.ApplyResources(this._radioCircleMarker, "_radioCircleMarker");
            this._hlpProvider.SetHelpKeyword(this._radioCircleMarker, resources.GetString("_radioCircleMarker.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioCircleMarker, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioCircleMarker.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioCircleMarker, resources.GetString("_radioCircleMarker.HelpString"));
            this._radioCircleMarker.MenuManager = this._mgrBar;
            this._radioCircleMarker.Name = "_radioCircleMarker";
            this._radioCircleMarker.Properties.AccessibleDescription = resources.GetString("_radioCircleMarker.Properties.AccessibleDescription");
            this._radioCircleMarker.Properties.AccessibleName = resources.GetString("_radioCircleMarker.Properties.AccessibleName");
            this._radioCircleMarker.Properties.AutoHeight = ((bool)(resources.GetObject("_radioCircleMarker.Properties.AutoHeight")));
            this._radioCircleMarker.Properties.AutoWidth = true;
            this._radioCircleMarker.Properties.Caption = resources.GetString("_radioCircleMarker.Properties.Caption");
            this._radioCircleMarker.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioCircleMarker.Properties.DisplayValueChecked = resources.GetString("_radioCircleMarker.Properties.DisplayValueChecked");
            this._radioCircleMarker.Properties.DisplayValueGrayed = resources.GetString("_radioCircleMarker.Properties.DisplayValueGrayed");
            this._radioCircleMarker.Properties.DisplayValueUnchecked = resources.GetString("_radioCircleMarker.Properties.DisplayValueUnchecked");
            this._radioCircleMarker.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioCircleMarker.Properties.RadioGroupIndex = 2;
            this._hlpProvider.SetShowHelp(this._radioCircleMarker, ((bool)(resources.GetObject("_radioCircleMarker.ShowHelp"))));
            this._radioCircleMarker.TabStop = false;
            this._radioCircleMarker.CheckedChanged += this.OnMarkerTypeRadioCheckedChanged;
            resources.ApplyResources(this._radioSphereMarker, "_radioSphereMarker");
            this._hlpProvider.SetHelpKeyword(this._radioSphereMarker, resources.GetString("_radioSphereMarker.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._radioSphereMarker, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioSphereMarker.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._radioSphereMarker, resources.GetString("_radioSphereMarker.HelpString"));
            this._radioSphereMarker.MenuManager = this._mgrBar;
            this._radioSphereMarker.Name = "_radioSphereMarker";
            this._radioSphereMarker.Properties.AccessibleDescription = resources.GetString("_radioSphereMarker.Properties.AccessibleDescription");
            this._radioSphereMarker.Properties.AccessibleName = resources.GetString("_radioSphereMarker.Properties.AccessibleName");
            this._radioSphereMarker.Properties.AutoHeight = ((bool)(resources.GetObject("_radioSphereMarker.Properties.AutoHeight")));
            this._radioSphereMarker.Properties.AutoWidth = true;
            this._radioSphereMarker.Properties.Caption = resources.GetString("_radioSphereMarker.Properties.Caption");
            this._radioSphereMarker.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioSphereMarker.Properties.DisplayValueChecked = resources.GetString("_radioSphereMarker.Properties.DisplayValueChecked");
            this._radioSphereMarker.Properties.DisplayValueGrayed = resources.GetString("_radioSphereMarker.Properties.DisplayValueGrayed");
            this._radioSphereMarker.Properties.DisplayValueUnchecked = resources.GetString("_radioSphereMarker.Properties.DisplayValueUnchecked");
            this._radioSphereMarker.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._radioSphereMarker.Properties.RadioGroupIndex = 2;
            this._hlpProvider.SetShowHelp(this._radioSphereMarker, ((bool)(resources.GetObject("_radioSphereMarker.ShowHelp"))));
            this._radioSphereMarker.TabStop = false;
            this._radioSphereMarker.CheckedChanged += this.OnMarkerTypeRadioCheckedChanged;
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this._ceMarkerColor, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this._ceInactiveMarkerColor, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelControl5, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelControl6, 2, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel6, resources.GetString("tableLayoutPanel6.HelpString"));
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel6, ((bool)(resources.GetObject("tableLayoutPanel6.ShowHelp"))));
            resources.ApplyResources(this._ceMarkerColor, "_ceMarkerColor");
            this._hlpProvider.SetHelpKeyword(this._ceMarkerColor, resources.GetString("_ceMarkerColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ceMarkerColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ceMarkerColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ceMarkerColor, resources.GetString("_ceMarkerColor.HelpString"));
            this._ceMarkerColor.Name = "_ceMarkerColor";
            this._ceMarkerColor.Properties.AccessibleDescription = resources.GetString("_ceMarkerColor.Properties.AccessibleDescription");
            this._ceMarkerColor.Properties.AccessibleName = resources.GetString("_ceMarkerColor.Properties.AccessibleName");
            this._ceMarkerColor.Properties.AutoHeight = ((bool)(resources.GetObject("_ceMarkerColor.Properties.AutoHeight")));
            this._ceMarkerColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceMarkerColor.Properties.Buttons"))))});
            this._ceMarkerColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._ceMarkerColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_ceMarkerColor.Properties.Mask.AutoComplete")));
            this._ceMarkerColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_ceMarkerColor.Properties.Mask.BeepOnError")));
            this._ceMarkerColor.Properties.Mask.EditMask = resources.GetString("_ceMarkerColor.Properties.Mask.EditMask");
            this._ceMarkerColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_ceMarkerColor.Properties.Mask.IgnoreMaskBlank")));
            this._ceMarkerColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_ceMarkerColor.Properties.Mask.MaskType")));
            this._ceMarkerColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_ceMarkerColor.Properties.Mask.PlaceHolder")));
            this._ceMarkerColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_ceMarkerColor.Properties.Mask.SaveLiteral")));
            this._ceMarkerColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_ceMarkerColor.Properties.Mask.ShowPlaceHolders")));
            this._ceMarkerColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_ceMarkerColor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._ceMarkerColor.Properties.NullValuePrompt = resources.GetString("_ceMarkerColor.Properties.NullValuePrompt");
            this._ceMarkerColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_ceMarkerColor.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._ceMarkerColor, ((bool)(resources.GetObject("_ceMarkerColor.ShowHelp"))));
            this._ceMarkerColor.EditValueChanged += this.OnMarkerColorChanged;
            resources.ApplyResources(this._ceInactiveMarkerColor, "_ceInactiveMarkerColor");
            this._hlpProvider.SetHelpKeyword(this._ceInactiveMarkerColor, resources.GetString("_ceInactiveMarkerColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ceInactiveMarkerColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ceInactiveMarkerColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ceInactiveMarkerColor, resources.GetString("_ceInactiveMarkerColor.HelpString"));
            this._ceInactiveMarkerColor.Name = "_ceInactiveMarkerColor";
            this._ceInactiveMarkerColor.Properties.AccessibleDescription = resources.GetString("_ceInactiveMarkerColor.Properties.AccessibleDescription");
            this._ceInactiveMarkerColor.Properties.AccessibleName = resources.GetString("_ceInactiveMarkerColor.Properties.AccessibleName");
            this._ceInactiveMarkerColor.Properties.AutoHeight = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.AutoHeight")));
            this._ceInactiveMarkerColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceInactiveMarkerColor.Properties.Buttons"))))});
            this._ceInactiveMarkerColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._ceInactiveMarkerColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.AutoComplete")));
            this._ceInactiveMarkerColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.BeepOnError")));
            this._ceInactiveMarkerColor.Properties.Mask.EditMask = resources.GetString("_ceInactiveMarkerColor.Properties.Mask.EditMask");
            this._ceInactiveMarkerColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.IgnoreMaskBlank")));
            this._ceInactiveMarkerColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.MaskType")));
            this._ceInactiveMarkerColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.PlaceHolder")));
            this._ceInactiveMarkerColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.SaveLiteral")));
            this._ceInactiveMarkerColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.ShowPlaceHolders")));
            this._ceInactiveMarkerColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._ceInactiveMarkerColor.Properties.NullValuePrompt = resources.GetString("_ceInactiveMarkerColor.Properties.NullValuePrompt");
            this._ceInactiveMarkerColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_ceInactiveMarkerColor.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._ceInactiveMarkerColor, ((bool)(resources.GetObject("_ceInactiveMarkerColor.ShowHelp"))));
            this._ceInactiveMarkerColor.EditValueChanged += this.OnInactiveMarkerColorChanged;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this._hlpProvider.SetHelpKeyword(this.labelControl5, resources.GetString("labelControl5.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl5.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl5, resources.GetString("labelControl5.HelpString"));
            this.labelControl5.Name = "labelControl5";
            this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this._hlpProvider.SetHelpKeyword(this.labelControl6, resources.GetString("labelControl6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl6, resources.GetString("labelControl6.HelpString"));
            this.labelControl6.Name = "labelControl6";
            this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
            resources.ApplyResources(this._checkMarkersVisible, "_checkMarkersVisible");
            this._hlpProvider.SetHelpKeyword(this._checkMarkersVisible, resources.GetString("_checkMarkersVisible.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkMarkersVisible, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkMarkersVisible.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkMarkersVisible, resources.GetString("_checkMarkersVisible.HelpString"));
            this._checkMarkersVisible.Name = "_checkMarkersVisible";
            this._checkMarkersVisible.Properties.AccessibleDescription = resources.GetString("_checkMarkersVisible.Properties.AccessibleDescription");
            this._checkMarkersVisible.Properties.AccessibleName = resources.GetString("_checkMarkersVisible.Properties.AccessibleName");
            this._checkMarkersVisible.Properties.AutoHeight = ((bool)(resources.GetObject("_checkMarkersVisible.Properties.AutoHeight")));
            this._checkMarkersVisible.Properties.AutoWidth = true;
            this._checkMarkersVisible.Properties.OffText = resources.GetString("_checkMarkersVisible.Properties.OffText");
            this._checkMarkersVisible.Properties.OnText = resources.GetString("_checkMarkersVisible.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkMarkersVisible, ((bool)(resources.GetObject("_checkMarkersVisible.ShowHelp"))));
            this._checkMarkersVisible.Toggled += this.OnMarkersVisibleSwitchToggled;
            resources.ApplyResources(this._grpDisplay, "_grpDisplay");
            this._grpDisplay.Controls.Add(this._ctrlDisplayTabs);
            this._grpDisplay.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpDisplay, resources.GetString("_grpDisplay.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpDisplay, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpDisplay.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpDisplay, resources.GetString("_grpDisplay.HelpString"));
            this._grpDisplay.Name = "_grpDisplay";
        }
    }
}
