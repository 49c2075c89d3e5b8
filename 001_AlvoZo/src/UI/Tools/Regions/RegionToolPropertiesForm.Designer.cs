namespace AlvoZo.UI.Tools.Regions
{
    partial class RegionToolPropertiesForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::AlvoZo.UI.Tools.Regions.RegionToolPropertiesForm));
            this._ctrlCustomizer = new global::AlvoZo.UI.Controls.MeasurementCategoryCustomizer();
            this._checkShowTooltips = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("resource.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("resource.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("resource.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("resource.DisabledImage1")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta1")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta1")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode1")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("resource.HoverImage1")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("resource.PressedImage1")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _ctrlCustomizer
            // 
            resources.ApplyResources(this._ctrlCustomizer, "_ctrlCustomizer");
            this._hlpProvider.SetHelpKeyword(this._ctrlCustomizer, resources.GetString("_ctrlCustomizer.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._ctrlCustomizer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlCustomizer.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._ctrlCustomizer, resources.GetString("_ctrlCustomizer.HelpString"));
            this._ctrlCustomizer.MeasurementCategory = null;
            this._ctrlCustomizer.Name = "_ctrlCustomizer";
            this._hlpProvider.SetShowHelp(this._ctrlCustomizer, ((bool)(resources.GetObject("_ctrlCustomizer.ShowHelp"))));
            this._ctrlCustomizer.SettingsChanged += new System.EventHandler(this.OnMeasurementCategorySettingsChanged);
            // 
            // _checkShowTooltips
            // 
            resources.ApplyResources(this._checkShowTooltips, "_checkShowTooltips");
            this._hlpProvider.SetHelpKeyword(this._checkShowTooltips, resources.GetString("_checkShowTooltips.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkShowTooltips, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkShowTooltips.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkShowTooltips, resources.GetString("_checkShowTooltips.HelpString"));
            this._checkShowTooltips.Name = "_checkShowTooltips";
            this._checkShowTooltips.Properties.AccessibleDescription = resources.GetString("_checkShowTooltips.Properties.AccessibleDescription");
            this._checkShowTooltips.Properties.AccessibleName = resources.GetString("_checkShowTooltips.Properties.AccessibleName");
            this._checkShowTooltips.Properties.AutoHeight = ((bool)(resources.GetObject("_checkShowTooltips.Properties.AutoHeight")));
            this._checkShowTooltips.Properties.AutoWidth = true;
            this._checkShowTooltips.Properties.OffText = resources.GetString("_checkShowTooltips.Properties.OffText");
            this._checkShowTooltips.Properties.OnText = resources.GetString("_checkShowTooltips.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkShowTooltips, ((bool)(resources.GetObject("_checkShowTooltips.ShowHelp"))));
            this._checkShowTooltips.Toggled += new System.EventHandler(this.OnTooltipSwitchToggled);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("resource.DisabledImage2")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font2")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta2")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta2")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode2")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("resource.HoverImage2")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("resource.PressedImage2")));
            this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._checkShowTooltips, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // RegionToolPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._ctrlCustomizer);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "RegionToolPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this._ctrlCustomizer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private global::AlvoZo.UI.Controls.MeasurementCategoryCustomizer _ctrlCustomizer;
        private DevExpress.XtraEditors.ToggleSwitch _checkShowTooltips;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
