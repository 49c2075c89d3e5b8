namespace AlvoZo.UI.Tools.PanoramaExtractor
{
    partial class PanoramaExtractorToolPropertiesForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SpinEdit _udMarkerSize;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ColorPickEdit _cpeColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaExtractorToolPropertiesForm));
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._udMarkerSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this._cpeColor = new DevExpress.XtraEditors.ColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this._udMarkerSize.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._cpeColor.Properties)).BeginInit();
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
            // label1
            // 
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
            // 
            // _udMarkerSize
            // 
            resources.ApplyResources(this._udMarkerSize, "_udMarkerSize");
            this._hlpProvider.SetHelpKeyword(this._udMarkerSize, resources.GetString("_udMarkerSize.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udMarkerSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMarkerSize.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udMarkerSize, resources.GetString("_udMarkerSize.HelpString"));
            this._udMarkerSize.Name = "_udMarkerSize";
            this._udMarkerSize.Properties.AccessibleDescription = resources.GetString("_udMarkerSize.Properties.AccessibleDescription");
            this._udMarkerSize.Properties.AccessibleName = resources.GetString("_udMarkerSize.Properties.AccessibleName");
            this._udMarkerSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udMarkerSize.Properties.AutoHeight")));
            this._udMarkerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMarkerSize.Properties.Buttons"))))});
            this._udMarkerSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udMarkerSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udMarkerSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udMarkerSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMarkerSize.Properties.Mask.AutoComplete")));
            this._udMarkerSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMarkerSize.Properties.Mask.BeepOnError")));
            this._udMarkerSize.Properties.Mask.EditMask = resources.GetString("_udMarkerSize.Properties.Mask.EditMask");
            this._udMarkerSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMarkerSize.Properties.Mask.IgnoreMaskBlank")));
            this._udMarkerSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMarkerSize.Properties.Mask.MaskType")));
            this._udMarkerSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMarkerSize.Properties.Mask.PlaceHolder")));
            this._udMarkerSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMarkerSize.Properties.Mask.SaveLiteral")));
            this._udMarkerSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMarkerSize.Properties.Mask.ShowPlaceHolders")));
            this._udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udMarkerSize.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._udMarkerSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._udMarkerSize.Properties.NullValuePrompt = resources.GetString("_udMarkerSize.Properties.NullValuePrompt");
            this._udMarkerSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMarkerSize.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udMarkerSize, ((bool)(resources.GetObject("_udMarkerSize.ShowHelp"))));
            this._udMarkerSize.ValueChanged += new System.EventHandler(this.OnMarkerSizeChanged);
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._udMarkerSize, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._cpeColor, 1, 1);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.DisabledImage")));
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl6.Appearance.FontSizeDelta")));
            this.labelControl6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl6.Appearance.FontStyleDelta")));
            this.labelControl6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl6.Appearance.GradientMode")));
            this.labelControl6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.HoverImage")));
            this.labelControl6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.Image")));
            this.labelControl6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.labelControl6, resources.GetString("labelControl6.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl6.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl6, resources.GetString("labelControl6.HelpString"));
            this.labelControl6.Name = "labelControl6";
            this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
            // 
            // _cpeColor
            // 
            resources.ApplyResources(this._cpeColor, "_cpeColor");
            this.tableLayoutPanel1.SetColumnSpan(this._cpeColor, 2);
            this._hlpProvider.SetHelpKeyword(this._cpeColor, resources.GetString("_cpeColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._cpeColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_cpeColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._cpeColor, resources.GetString("_cpeColor.HelpString"));
            this._cpeColor.Name = "_cpeColor";
            this._cpeColor.Properties.AccessibleDescription = resources.GetString("_cpeColor.Properties.AccessibleDescription");
            this._cpeColor.Properties.AccessibleName = resources.GetString("_cpeColor.Properties.AccessibleName");
            this._cpeColor.Properties.AutoHeight = ((bool)(resources.GetObject("_cpeColor.Properties.AutoHeight")));
            this._cpeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_cpeColor.Properties.Buttons"))))});
            this._cpeColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._cpeColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_cpeColor.Properties.Mask.AutoComplete")));
            this._cpeColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_cpeColor.Properties.Mask.BeepOnError")));
            this._cpeColor.Properties.Mask.EditMask = resources.GetString("_cpeColor.Properties.Mask.EditMask");
            this._cpeColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_cpeColor.Properties.Mask.IgnoreMaskBlank")));
            this._cpeColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_cpeColor.Properties.Mask.MaskType")));
            this._cpeColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_cpeColor.Properties.Mask.PlaceHolder")));
            this._cpeColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_cpeColor.Properties.Mask.SaveLiteral")));
            this._cpeColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_cpeColor.Properties.Mask.ShowPlaceHolders")));
            this._cpeColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_cpeColor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._cpeColor.Properties.NullValuePrompt = resources.GetString("_cpeColor.Properties.NullValuePrompt");
            this._cpeColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_cpeColor.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._cpeColor, ((bool)(resources.GetObject("_cpeColor.ShowHelp"))));
            this._cpeColor.EditValueChanged += new System.EventHandler(this.OnDefaultColorValueChanged);
            // 
            // PanoramaExtractorToolPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "PanoramaExtractorToolPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._udMarkerSize.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._cpeColor.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
