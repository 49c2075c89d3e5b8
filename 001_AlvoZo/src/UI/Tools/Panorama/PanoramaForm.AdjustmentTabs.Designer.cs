namespace AlvoZo.UI.Tools.Panorama
{
internal partial class PanoramaForm : TemplateToolControl
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponentPart3() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaForm));
        _hlpProvider.SetShowHelp(_grpDisplay, ((bool)(resources.GetObject("_grpDisplay.ShowHelp"))));
        resources.ApplyResources(_ctrlDisplayTabs, "_ctrlDisplayTabs");
        _hlpProvider.SetHelpKeyword(_ctrlDisplayTabs, ((string)(resources.GetObject("_ctrlDisplayTabs.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_ctrlDisplayTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlDisplayTabs.HelpNavigator"))));
        _hlpProvider.SetHelpString(_ctrlDisplayTabs, ((string)(resources.GetObject("_ctrlDisplayTabs.HelpString"))));
        _ctrlDisplayTabs.Name = "_ctrlDisplayTabs";
        _ctrlDisplayTabs.SelectedTabPage = _tabImage;
        _hlpProvider.SetShowHelp(_ctrlDisplayTabs, ((bool)(resources.GetObject("_ctrlDisplayTabs.ShowHelp"))));
        _ctrlDisplayTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this._tabImage,
        this._tabOrientation,
        this._tabObfuscate});
        // 
        // _tabImage
        // 
        resources.ApplyResources(_tabImage, "_tabImage");
        _tabImage.Controls.Add(this.pictureEdit1);
        _tabImage.Controls.Add(this._trackContrast);
        _tabImage.Controls.Add(this.pictureEdit3);
        _tabImage.Controls.Add(this._trackBrightness);
        _tabImage.Controls.Add(this.pictureEdit2);
        _tabImage.Controls.Add(this.tableLayoutPanel1);
        _tabImage.Controls.Add(this._trackSharpness);
        _hlpProvider.SetHelpKeyword(_tabImage, ((string)(resources.GetObject("_tabImage.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_tabImage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabImage.HelpNavigator"))));
        _hlpProvider.SetHelpString(_tabImage, ((string)(resources.GetObject("_tabImage.HelpString"))));
        _tabImage.Name = "_tabImage";
        _hlpProvider.SetShowHelp(_tabImage, ((bool)(resources.GetObject("_tabImage.ShowHelp"))));
        // 
        // pictureEdit1
        // 
        resources.ApplyResources(pictureEdit1, "pictureEdit1");
        _hlpProvider.SetHelpKeyword(pictureEdit1, ((string)(resources.GetObject("pictureEdit1.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(pictureEdit1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureEdit1.HelpNavigator"))));
        _hlpProvider.SetHelpString(pictureEdit1, ((string)(resources.GetObject("pictureEdit1.HelpString"))));
        pictureEdit1.Name = "pictureEdit1";
        pictureEdit1.Properties.AccessibleDescription = ((string)(resources.GetObject("pictureEdit1.Properties.AccessibleDescription")));
        pictureEdit1.Properties.AccessibleName = ((string)(resources.GetObject("pictureEdit1.Properties.AccessibleName")));
        pictureEdit1.Properties.AllowFocused = false;
        pictureEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
        pictureEdit1.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("pictureEdit1.Properties.Appearance.FontSizeDelta")));
        pictureEdit1.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pictureEdit1.Properties.Appearance.FontStyleDelta")));
        pictureEdit1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEdit1.Properties.Appearance.GradientMode")));
        pictureEdit1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEdit1.Properties.Appearance.Image")));
        pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
        pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pictureEdit1.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        pictureEdit1.Properties.ReadOnly = true;
        pictureEdit1.Properties.ShowMenu = false;
        pictureEdit1.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
        _hlpProvider.SetShowHelp(pictureEdit1, ((bool)(resources.GetObject("pictureEdit1.ShowHelp"))));
        // 
        // _trackContrast
        // 
        resources.ApplyResources(_trackContrast, "_trackContrast");
        _hlpProvider.SetHelpKeyword(_trackContrast, ((string)(resources.GetObject("_trackContrast.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_trackContrast, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackContrast.HelpNavigator"))));
        _hlpProvider.SetHelpString(_trackContrast, ((string)(resources.GetObject("_trackContrast.HelpString"))));
        _trackContrast.Name = "_trackContrast";
        _trackContrast.Properties.AccessibleDescription = ((string)(resources.GetObject("_trackContrast.Properties.AccessibleDescription")));
        _trackContrast.Properties.AccessibleName = ((string)(resources.GetObject("_trackContrast.Properties.AccessibleName")));
        _trackContrast.Properties.Maximum = 90;
        _trackContrast.Properties.Minimum = -90;
        _trackContrast.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackContrast.Properties.Orientation")));
        _trackContrast.Properties.TickFrequency = 20;
        _trackContrast.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
        _hlpProvider.SetShowHelp(_trackContrast, ((bool)(resources.GetObject("_trackContrast.ShowHelp"))));
        _trackContrast.Value = -90;
        _trackContrast.ValueChanged += new System.EventHandler(OnContrastValueChanged);
        // 
        // pictureEdit3
        // 
        resources.ApplyResources(pictureEdit3, "pictureEdit3");
        _hlpProvider.SetHelpKeyword(pictureEdit3, ((string)(resources.GetObject("pictureEdit3.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(pictureEdit3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureEdit3.HelpNavigator"))));
        _hlpProvider.SetHelpString(pictureEdit3, ((string)(resources.GetObject("pictureEdit3.HelpString"))));
        pictureEdit3.Name = "pictureEdit3";
        pictureEdit3.Properties.AccessibleDescription = ((string)(resources.GetObject("pictureEdit3.Properties.AccessibleDescription")));
        pictureEdit3.Properties.AccessibleName = ((string)(resources.GetObject("pictureEdit3.Properties.AccessibleName")));
        pictureEdit3.Properties.AllowFocused = false;
        pictureEdit3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit3.Properties.Appearance.BackColor")));
        pictureEdit3.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("pictureEdit3.Properties.Appearance.FontSizeDelta")));
        pictureEdit3.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pictureEdit3.Properties.Appearance.FontStyleDelta")));
        pictureEdit3.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEdit3.Properties.Appearance.GradientMode")));
        pictureEdit3.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEdit3.Properties.Appearance.Image")));
        pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
        pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pictureEdit3.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        pictureEdit3.Properties.ReadOnly = true;
        pictureEdit3.Properties.ShowMenu = false;
        pictureEdit3.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
        _hlpProvider.SetShowHelp(pictureEdit3, ((bool)(resources.GetObject("pictureEdit3.ShowHelp"))));
        // 
        // _trackBrightness
        // 
        resources.ApplyResources(_trackBrightness, "_trackBrightness");
        _hlpProvider.SetHelpKeyword(_trackBrightness, ((string)(resources.GetObject("_trackBrightness.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_trackBrightness, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackBrightness.HelpNavigator"))));
        _hlpProvider.SetHelpString(_trackBrightness, ((string)(resources.GetObject("_trackBrightness.HelpString"))));
        _trackBrightness.Name = "_trackBrightness";
        _trackBrightness.Properties.AccessibleDescription = ((string)(resources.GetObject("_trackBrightness.Properties.AccessibleDescription")));
        _trackBrightness.Properties.AccessibleName = ((string)(resources.GetObject("_trackBrightness.Properties.AccessibleName")));
        _trackBrightness.Properties.Maximum = 50;
        _trackBrightness.Properties.Minimum = -50;
        _trackBrightness.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackBrightness.Properties.Orientation")));
        _trackBrightness.Properties.TickFrequency = 20;
        _trackBrightness.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
        _hlpProvider.SetShowHelp(_trackBrightness, ((bool)(resources.GetObject("_trackBrightness.ShowHelp"))));
        _trackBrightness.Value = -50;
        _trackBrightness.ValueChanged += new System.EventHandler(OnBrightnessValueChanged);
        // 
        // pictureEdit2
        // 
        resources.ApplyResources(pictureEdit2, "pictureEdit2");
        _hlpProvider.SetHelpKeyword(pictureEdit2, ((string)(resources.GetObject("pictureEdit2.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(pictureEdit2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureEdit2.HelpNavigator"))));
        _hlpProvider.SetHelpString(pictureEdit2, ((string)(resources.GetObject("pictureEdit2.HelpString"))));
        pictureEdit2.Name = "pictureEdit2";
        pictureEdit2.Properties.AccessibleDescription = ((string)(resources.GetObject("pictureEdit2.Properties.AccessibleDescription")));
        pictureEdit2.Properties.AccessibleName = ((string)(resources.GetObject("pictureEdit2.Properties.AccessibleName")));
        pictureEdit2.Properties.AllowFocused = false;
        pictureEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit2.Properties.Appearance.BackColor")));
        pictureEdit2.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("pictureEdit2.Properties.Appearance.FontSizeDelta")));
        pictureEdit2.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pictureEdit2.Properties.Appearance.FontStyleDelta")));
        pictureEdit2.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pictureEdit2.Properties.Appearance.GradientMode")));
        pictureEdit2.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pictureEdit2.Properties.Appearance.Image")));
        pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
        pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pictureEdit2.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        pictureEdit2.Properties.ReadOnly = true;
        pictureEdit2.Properties.ShowMenu = false;
        pictureEdit2.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
        _hlpProvider.SetShowHelp(pictureEdit2, ((bool)(resources.GetObject("pictureEdit2.ShowHelp"))));
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(this._btnApply, 0, 0);
        tableLayoutPanel1.Controls.Add(this._btnReset, 1, 0);
        _hlpProvider.SetHelpKeyword(tableLayoutPanel1, ((string)(resources.GetObject("tableLayoutPanel1.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
        _hlpProvider.SetHelpString(tableLayoutPanel1, ((string)(resources.GetObject("tableLayoutPanel1.HelpString"))));
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        _hlpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
        // 
        // _btnApply
        // 
        resources.ApplyResources(_btnApply, "_btnApply");
        _hlpProvider.SetHelpKeyword(_btnApply, ((string)(resources.GetObject("_btnApply.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_btnApply, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnApply.HelpNavigator"))));
        _hlpProvider.SetHelpString(_btnApply, ((string)(resources.GetObject("_btnApply.HelpString"))));
        _btnApply.Name = "_btnApply";
        _hlpProvider.SetShowHelp(_btnApply, ((bool)(resources.GetObject("_btnApply.ShowHelp"))));
        _btnApply.Click += new System.EventHandler(OnApplyBtnClick);
        // 
        // _btnReset
        // 
        resources.ApplyResources(_btnReset, "_btnReset");
        _hlpProvider.SetHelpKeyword(_btnReset, ((string)(resources.GetObject("_btnReset.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_btnReset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnReset.HelpNavigator"))));
        _hlpProvider.SetHelpString(_btnReset, ((string)(resources.GetObject("_btnReset.HelpString"))));
        _btnReset.Name = "_btnReset";
        _hlpProvider.SetShowHelp(_btnReset, ((bool)(resources.GetObject("_btnReset.ShowHelp"))));
        _btnReset.Click += new System.EventHandler(OnResetBtnClick);
        // 
        // _trackSharpness
        // 
        resources.ApplyResources(_trackSharpness, "_trackSharpness");
        _hlpProvider.SetHelpKeyword(_trackSharpness, ((string)(resources.GetObject("_trackSharpness.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_trackSharpness, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_trackSharpness.HelpNavigator"))));
        _hlpProvider.SetHelpString(_trackSharpness, ((string)(resources.GetObject("_trackSharpness.HelpString"))));
        _trackSharpness.Name = "_trackSharpness";
        _trackSharpness.Properties.AccessibleDescription = ((string)(resources.GetObject("_trackSharpness.Properties.AccessibleDescription")));
        _trackSharpness.Properties.AccessibleName = ((string)(resources.GetObject("_trackSharpness.Properties.AccessibleName")));
        _trackSharpness.Properties.Maximum = 100;
        _trackSharpness.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("_trackSharpness.Properties.Orientation")));
        _trackSharpness.Properties.TickFrequency = 20;
        _trackSharpness.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
        _hlpProvider.SetShowHelp(_trackSharpness, ((bool)(resources.GetObject("_trackSharpness.ShowHelp"))));
        _trackSharpness.ValueChanged += new System.EventHandler(OnSharpnessValueChanged);
        // 
        // _tabOrientation
        // 
        resources.ApplyResources(_tabOrientation, "_tabOrientation");
        _tabOrientation.Controls.Add(this._pbYawPitchRoll);
        _tabOrientation.Controls.Add(this.tableLayoutPanel4);
        _hlpProvider.SetHelpKeyword(_tabOrientation, ((string)(resources.GetObject("_tabOrientation.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_tabOrientation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabOrientation.HelpNavigator"))));
        _hlpProvider.SetHelpString(_tabOrientation, ((string)(resources.GetObject("_tabOrientation.HelpString"))));
        _tabOrientation.Name = "_tabOrientation";
        _hlpProvider.SetShowHelp(_tabOrientation, ((bool)(resources.GetObject("_tabOrientation.ShowHelp"))));
        // 
        // _pbYawPitchRoll
        // 
        resources.ApplyResources(_pbYawPitchRoll, "_pbYawPitchRoll");
        _pbYawPitchRoll.Cursor = System.Windows.Forms.Cursors.Default;
        _hlpProvider.SetHelpKeyword(_pbYawPitchRoll, ((string)(resources.GetObject("_pbYawPitchRoll.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_pbYawPitchRoll, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pbYawPitchRoll.HelpNavigator"))));
        _hlpProvider.SetHelpString(_pbYawPitchRoll, ((string)(resources.GetObject("_pbYawPitchRoll.HelpString"))));
        _pbYawPitchRoll.Name = "_pbYawPitchRoll";
        _hlpProvider.SetShowHelp(_pbYawPitchRoll, ((bool)(resources.GetObject("_pbYawPitchRoll.ShowHelp"))));
        _pbYawPitchRoll.TabStop = false;
        // 
        // tableLayoutPanel4
        // 
        resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
        tableLayoutPanel4.Controls.Add(this.labelControl3, 2, 2);
        tableLayoutPanel4.Controls.Add(this.labelControl2, 2, 1);
        tableLayoutPanel4.Controls.Add(this.label7, 0, 0);
        tableLayoutPanel4.Controls.Add(this.label11, 0, 1);
        tableLayoutPanel4.Controls.Add(this.label12, 0, 2);
        tableLayoutPanel4.Controls.Add(this._udYaw, 1, 0);
        tableLayoutPanel4.Controls.Add(this._udPitch, 1, 1);
        tableLayoutPanel4.Controls.Add(this._udRoll, 1, 2);
        tableLayoutPanel4.Controls.Add(this.labelControl1, 2, 0);
        _hlpProvider.SetHelpKeyword(tableLayoutPanel4, ((string)(resources.GetObject("tableLayoutPanel4.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(tableLayoutPanel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel4.HelpNavigator"))));
        _hlpProvider.SetHelpString(tableLayoutPanel4, ((string)(resources.GetObject("tableLayoutPanel4.HelpString"))));
        tableLayoutPanel4.Name = "tableLayoutPanel4";
        _hlpProvider.SetShowHelp(tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
        // 
        // labelControl3
        // 
        resources.ApplyResources(labelControl3, "labelControl3");
        _hlpProvider.SetHelpKeyword(labelControl3, ((string)(resources.GetObject("labelControl3.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
        _hlpProvider.SetHelpString(labelControl3, ((string)(resources.GetObject("labelControl3.HelpString"))));
        labelControl3.Name = "labelControl3";
        _hlpProvider.SetShowHelp(labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
        // 
        // labelControl2
        // 
        resources.ApplyResources(labelControl2, "labelControl2");
        _hlpProvider.SetHelpKeyword(labelControl2, ((string)(resources.GetObject("labelControl2.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
        _hlpProvider.SetHelpString(labelControl2, ((string)(resources.GetObject("labelControl2.HelpString"))));
        labelControl2.Name = "labelControl2";
        _hlpProvider.SetShowHelp(labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
        // 
        // label7
        // 
        resources.ApplyResources(label7, "label7");
        _hlpProvider.SetHelpKeyword(label7, ((string)(resources.GetObject("label7.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
        _hlpProvider.SetHelpString(label7, ((string)(resources.GetObject("label7.HelpString"))));
        label7.Name = "label7";
        _hlpProvider.SetShowHelp(label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
        // 
        // label11
        // 
        resources.ApplyResources(label11, "label11");
        _hlpProvider.SetHelpKeyword(label11, ((string)(resources.GetObject("label11.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
        _hlpProvider.SetHelpString(label11, ((string)(resources.GetObject("label11.HelpString"))));
        label11.Name = "label11";
        _hlpProvider.SetShowHelp(label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
        // 
        // label12
        // 
        resources.ApplyResources(label12, "label12");
        _hlpProvider.SetHelpKeyword(label12, ((string)(resources.GetObject("label12.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(label12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label12.HelpNavigator"))));
        _hlpProvider.SetHelpString(label12, ((string)(resources.GetObject("label12.HelpString"))));
        label12.Name = "label12";
        _hlpProvider.SetShowHelp(label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
        // 
        // _udYaw
        // 
        resources.ApplyResources(_udYaw, "_udYaw");
        _hlpProvider.SetHelpKeyword(_udYaw, ((string)(resources.GetObject("_udYaw.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_udYaw, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udYaw.HelpNavigator"))));
        _hlpProvider.SetHelpString(_udYaw, ((string)(resources.GetObject("_udYaw.HelpString"))));
        _udYaw.MenuManager = this._mgrBar;
        _udYaw.Name = "_udYaw";
        _udYaw.Properties.AccessibleDescription = ((string)(resources.GetObject("_udYaw.Properties.AccessibleDescription")));
        _udYaw.Properties.AccessibleName = ((string)(resources.GetObject("_udYaw.Properties.AccessibleName")));
        _udYaw.Properties.AutoHeight = ((bool)(resources.GetObject("_udYaw.Properties.AutoHeight")));
        _udYaw.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udYaw.Properties.Buttons"))))});
        _udYaw.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        _udYaw.Properties.Increment = new decimal(new int[] {
                        2,
                        0,
                        0,
                        131072});
        _udYaw.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        _udYaw.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udYaw.Properties.Mask.AutoComplete")));
        _udYaw.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udYaw.Properties.Mask.BeepOnError")));
        _udYaw.Properties.Mask.EditMask = ((string)(resources.GetObject("_udYaw.Properties.Mask.EditMask")));
        _udYaw.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udYaw.Properties.Mask.IgnoreMaskBlank")));
        _udYaw.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udYaw.Properties.Mask.MaskType")));
        _udYaw.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udYaw.Properties.Mask.PlaceHolder")));
        _udYaw.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udYaw.Properties.Mask.SaveLiteral")));
        _udYaw.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udYaw.Properties.Mask.ShowPlaceHolders")));
        _udYaw.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udYaw.Properties.Mask.UseMaskAsDisplayFormat")));
        _udYaw.Properties.NullValuePrompt = ((string)(resources.GetObject("_udYaw.Properties.NullValuePrompt")));
        _udYaw.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udYaw.Properties.NullValuePromptShowForEmptyValue")));
        _hlpProvider.SetShowHelp(_udYaw, ((bool)(resources.GetObject("_udYaw.ShowHelp"))));
        _udYaw.ValueChanged += new System.EventHandler(OnOrientationValueChanged);
        // 
        // _udPitch
        // 
        resources.ApplyResources(_udPitch, "_udPitch");
        _hlpProvider.SetHelpKeyword(_udPitch, ((string)(resources.GetObject("_udPitch.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_udPitch, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udPitch.HelpNavigator"))));
        _hlpProvider.SetHelpString(_udPitch, ((string)(resources.GetObject("_udPitch.HelpString"))));
        _udPitch.MenuManager = this._mgrBar;
        _udPitch.Name = "_udPitch";
        _udPitch.Properties.AccessibleDescription = ((string)(resources.GetObject("_udPitch.Properties.AccessibleDescription")));
        _udPitch.Properties.AccessibleName = ((string)(resources.GetObject("_udPitch.Properties.AccessibleName")));
        _udPitch.Properties.AutoHeight = ((bool)(resources.GetObject("_udPitch.Properties.AutoHeight")));
        _udPitch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udPitch.Properties.Buttons"))))});
        _udPitch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        _udPitch.Properties.Increment = new decimal(new int[] {
                        2,
                        0,
                        0,
                        131072});
        _udPitch.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        _udPitch.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udPitch.Properties.Mask.AutoComplete")));
        _udPitch.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udPitch.Properties.Mask.BeepOnError")));
        _udPitch.Properties.Mask.EditMask = ((string)(resources.GetObject("_udPitch.Properties.Mask.EditMask")));
        _udPitch.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udPitch.Properties.Mask.IgnoreMaskBlank")));
        _udPitch.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udPitch.Properties.Mask.MaskType")));
        _udPitch.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udPitch.Properties.Mask.PlaceHolder")));
        _udPitch.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udPitch.Properties.Mask.SaveLiteral")));
        _udPitch.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udPitch.Properties.Mask.ShowPlaceHolders")));
        _udPitch.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udPitch.Properties.Mask.UseMaskAsDisplayFormat")));
        _udPitch.Properties.NullValuePrompt = ((string)(resources.GetObject("_udPitch.Properties.NullValuePrompt")));
        _udPitch.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udPitch.Properties.NullValuePromptShowForEmptyValue")));
        _hlpProvider.SetShowHelp(_udPitch, ((bool)(resources.GetObject("_udPitch.ShowHelp"))));
        _udPitch.ValueChanged += new System.EventHandler(OnOrientationValueChanged);
        // 
        // _udRoll
        // 
        resources.ApplyResources(_udRoll, "_udRoll");
        _hlpProvider.SetHelpKeyword(_udRoll, ((string)(resources.GetObject("_udRoll.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_udRoll, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udRoll.HelpNavigator"))));
        _hlpProvider.SetHelpString(_udRoll, ((string)(resources.GetObject("_udRoll.HelpString"))));
        _udRoll.MenuManager = this._mgrBar;
        _udRoll.Name = "_udRoll";
        _udRoll.Properties.AccessibleDescription = ((string)(resources.GetObject("_udRoll.Properties.AccessibleDescription")));
        _udRoll.Properties.AccessibleName = ((string)(resources.GetObject("_udRoll.Properties.AccessibleName")));
        _udRoll.Properties.AutoHeight = ((bool)(resources.GetObject("_udRoll.Properties.AutoHeight")));
        _udRoll.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udRoll.Properties.Buttons"))))});
        _udRoll.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        _udRoll.Properties.Increment = new decimal(new int[] {
                        2,
                        0,
                        0,
                        131072});
        _udRoll.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        _udRoll.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udRoll.Properties.Mask.AutoComplete")));
        _udRoll.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udRoll.Properties.Mask.BeepOnError")));
        _udRoll.Properties.Mask.EditMask = ((string)(resources.GetObject("_udRoll.Properties.Mask.EditMask")));
        _udRoll.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udRoll.Properties.Mask.IgnoreMaskBlank")));
        _udRoll.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udRoll.Properties.Mask.MaskType")));
        _udRoll.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udRoll.Properties.Mask.PlaceHolder")));
        _udRoll.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udRoll.Properties.Mask.SaveLiteral")));
        _udRoll.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udRoll.Properties.Mask.ShowPlaceHolders")));
        _udRoll.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udRoll.Properties.Mask.UseMaskAsDisplayFormat")));
        _udRoll.Properties.NullValuePrompt = ((string)(resources.GetObject("_udRoll.Properties.NullValuePrompt")));
        _udRoll.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udRoll.Properties.NullValuePromptShowForEmptyValue")));
        _hlpProvider.SetShowHelp(_udRoll, ((bool)(resources.GetObject("_udRoll.ShowHelp"))));
        _udRoll.ValueChanged += new System.EventHandler(OnOrientationValueChanged);
        // 
        // labelControl1
        // 
        resources.ApplyResources(labelControl1, "labelControl1");
        _hlpProvider.SetHelpKeyword(labelControl1, ((string)(resources.GetObject("labelControl1.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
        _hlpProvider.SetHelpString(labelControl1, ((string)(resources.GetObject("labelControl1.HelpString"))));
        labelControl1.Name = "labelControl1";
        _hlpProvider.SetShowHelp(labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
        // 
        // _tabObfuscate
        // 
        resources.ApplyResources(_tabObfuscate, "_tabObfuscate");
        _tabObfuscate.Controls.Add(this._btnObfuscate);
        _hlpProvider.SetHelpKeyword(_tabObfuscate, ((string)(resources.GetObject("_tabObfuscate.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_tabObfuscate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_tabObfuscate.HelpNavigator"))));
        _hlpProvider.SetHelpString(_tabObfuscate, ((string)(resources.GetObject("_tabObfuscate.HelpString"))));
        _tabObfuscate.Name = "_tabObfuscate";
        _hlpProvider.SetShowHelp(_tabObfuscate, ((bool)(resources.GetObject("_tabObfuscate.ShowHelp"))));
        // 
        // _btnObfuscate
        // 
        resources.ApplyResources(_btnObfuscate, "_btnObfuscate");
        _hlpProvider.SetHelpKeyword(_btnObfuscate, ((string)(resources.GetObject("_btnObfuscate.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_btnObfuscate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnObfuscate.HelpNavigator"))));
        _hlpProvider.SetHelpString(_btnObfuscate, ((string)(resources.GetObject("_btnObfuscate.HelpString"))));
        _btnObfuscate.Name = "_btnObfuscate";
        _hlpProvider.SetShowHelp(_btnObfuscate, ((bool)(resources.GetObject("_btnObfuscate.ShowHelp"))));
        _btnObfuscate.Click += new System.EventHandler(this.buttonObfuscate_Click);
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
        tableLayoutPanel2.Controls.Add(this._radioForegroundPoints, 2, 0);
        tableLayoutPanel2.Controls.Add(this._radioForegroundImage, 1, 0);
        tableLayoutPanel2.Controls.Add(this.label10, 0, 0);
        _hlpProvider.SetHelpKeyword(tableLayoutPanel2, ((string)(resources.GetObject("tableLayoutPanel2.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
        _hlpProvider.SetHelpString(tableLayoutPanel2, ((string)(resources.GetObject("tableLayoutPanel2.HelpString"))));
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        _hlpProvider.SetShowHelp(tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
        // 
        // _radioForegroundPoints
        // 
        resources.ApplyResources(_radioForegroundPoints, "_radioForegroundPoints");
        _hlpProvider.SetHelpKeyword(_radioForegroundPoints, ((string)(resources.GetObject("_radioForegroundPoints.HelpKeyword"))));
        _hlpProvider.SetHelpNavigator(_radioForegroundPoints, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_radioForegroundPoints.HelpNavigator"))));
        _hlpProvider.SetHelpString(_radioForegroundPoints, ((string)(resources.GetObject("_radioForegroundPoints.HelpString"))));
        _radioForegroundPoints.Name = "_radioForegroundPoints";
        _radioForegroundPoints.Properties.AccessibleDescription = ((string)(resources.GetObject("_radioForegroundPoints.Properties.AccessibleDescription")));
        _radioForegroundPoints.Properties.AccessibleName = ((string)(resources.GetObject("_radioForegroundPoints.Properties.AccessibleName")));
        _radioForegroundPoints.Properties.AutoHeight = ((bool)(resources.GetObject("_radioForegroundPoints.Properties.AutoHeight")));
        _radioForegroundPoints.Properties.AutoWidth = true;
    }
}
}
