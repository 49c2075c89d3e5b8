namespace AlvoZo.UI.Tools.Panorama
{
	partial class PanoramaToolPropertiesForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaToolPropertiesForm));
			this._checkShowTooltips = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this._checkUseOcclusion = new DevExpress.XtraEditors.ToggleSwitch();
			this._checkProgressiveLoading = new DevExpress.XtraEditors.ToggleSwitch();
			((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkUseOcclusion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkProgressiveLoading.Properties)).BeginInit();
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
			// _checkShowTooltips
			// 
			resources.ApplyResources(this._checkShowTooltips, "_checkShowTooltips");
			this._checkShowTooltips.Name = "_checkShowTooltips";
			this._checkShowTooltips.Properties.AutoWidth = true;
			this._checkShowTooltips.Properties.OffText = resources.GetString("_checkShowTooltips.Properties.OffText");
			this._checkShowTooltips.Properties.OnText = resources.GetString("_checkShowTooltips.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowTooltips, ((bool)(resources.GetObject("_checkShowTooltips.ShowHelp"))));
			this._checkShowTooltips.Toggled += new System.EventHandler(this.OnTooltipSwitchToggled);
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._checkShowTooltips, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._checkUseOcclusion, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this._checkProgressiveLoading, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Name = "labelControl3";
			this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// _checkUseOcclusion
			// 
			resources.ApplyResources(this._checkUseOcclusion, "_checkUseOcclusion");
			this._checkUseOcclusion.Name = "_checkUseOcclusion";
			this._checkUseOcclusion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._checkUseOcclusion.Properties.OffText = resources.GetString("_checkUseOcclusion.Properties.OffText");
			this._checkUseOcclusion.Properties.OnText = resources.GetString("_checkUseOcclusion.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkUseOcclusion, ((bool)(resources.GetObject("_checkUseOcclusion.ShowHelp"))));
			this._checkUseOcclusion.Toggled += new System.EventHandler(this.OnOcclusionSwitchToggled);
			// 
			// _checkProgressiveLoading
			// 
			resources.ApplyResources(this._checkProgressiveLoading, "_checkProgressiveLoading");
			this._checkProgressiveLoading.Name = "_checkProgressiveLoading";
			this._checkProgressiveLoading.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._checkProgressiveLoading.Properties.OffText = resources.GetString("_checkProgressiveLoading.Properties.OffText");
			this._checkProgressiveLoading.Properties.OnText = resources.GetString("_checkProgressiveLoading.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkProgressiveLoading, ((bool)(resources.GetObject("_checkProgressiveLoading.ShowHelp"))));
			this._checkProgressiveLoading.Toggled += new System.EventHandler(this.OnProgressiveSwitchToggled);
			// 
			// PanoramaToolPropertiesForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "PanoramaToolPropertiesForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkUseOcclusion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkProgressiveLoading.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.ToggleSwitch _checkShowTooltips;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ToggleSwitch _checkUseOcclusion;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.ToggleSwitch _checkProgressiveLoading;
	}
}
