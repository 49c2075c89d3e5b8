namespace AlvoZo.UI.Tools.VolumeCalculator
{
    partial class VolumeCalculatorToolPropertiesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeCalculatorToolPropertiesForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this._spinSize = new DevExpress.XtraEditors.SpinEdit();
            this._switchTooltip = new DevExpress.XtraEditors.ToggleSwitch();
            this._switchCaption = new DevExpress.XtraEditors.ToggleSwitch();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._switchTooltip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._switchCaption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this._spinSize, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._switchTooltip, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._switchCaption, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Name = "labelControl2";
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Name = "labelControl3";
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
            // 
            // _spinSize
            // 
            resources.ApplyResources(this._spinSize, "_spinSize");
            this._spinSize.Name = "_spinSize";
            this._spinSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("resource.Buttons"))))});
            this._spinSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._spinSize.Properties.Mask.EditMask = resources.GetString("resource.Mask");
            this._spinSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("resource.Mask.UseMaskAsDisplayFormat")));
            this._spinSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spinSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._hlpProvider.SetShowHelp(this._spinSize, ((bool)(resources.GetObject("resource.ShowHelp"))));
            this._spinSize.ValueChanged += new System.EventHandler(this.OnMarkerSizeValueChanged);
            // 
            // _switchTooltip
            // 
            resources.ApplyResources(this._switchTooltip, "_switchTooltip");
            this.tableLayoutPanel1.SetColumnSpan(this._switchTooltip, 2);
            this._switchTooltip.Name = "_switchTooltip";
            this._switchTooltip.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._switchTooltip.Properties.OffText = resources.GetString("resource.OffText");
            this._switchTooltip.Properties.OnText = resources.GetString("resource.OnText1");
            this._hlpProvider.SetShowHelp(this._switchTooltip, ((bool)(resources.GetObject("resource.ShowHelp1"))));
            this._switchTooltip.Toggled += new System.EventHandler(this.OnTooltipSwitchToggled);
            // 
            // _switchCaption
            // 
            resources.ApplyResources(this._switchCaption, "_switchCaption");
            this.tableLayoutPanel1.SetColumnSpan(this._switchCaption, 2);
            this._switchCaption.Name = "_switchCaption";
            this._switchCaption.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._switchCaption.Properties.OffText = resources.GetString("resource.OffText1");
            this._switchCaption.Properties.OnText = resources.GetString("resource.OnText");
            this._hlpProvider.SetShowHelp(this._switchCaption, ((bool)(resources.GetObject("resource.ShowHelp2"))));
            this._switchCaption.Toggled += new System.EventHandler(this.OnCaptionSwitchToggled);
            // 
            // VolumeCalculatorToolPropertiesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "VolumeCalculatorToolPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._switchTooltip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._switchCaption.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit _spinSize;
        private DevExpress.XtraEditors.ToggleSwitch _switchTooltip;
        private DevExpress.XtraEditors.ToggleSwitch _switchCaption;
    }
}
