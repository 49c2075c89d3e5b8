/*
 * Dialog for surface profiler display settings: a measurement-category customizer plus two
 * toggles, one for labels and one for tooltips. OnLoad fills the controls from the settings object
 * and from AlvoZoNET while _bUpdating mutes the toggle handlers. Each toggle handler applies its
 * change at once and marks the form dirty, and on closing DialogResult reports whether anything
 * changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using AlvoZo.UI.Controls;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.SurfaceProfiler
{
	public class SurfaceProfilerPropertiesForm : TemplateDialogForm
	{
		private bool _bDirty;

		private readonly SurfaceProfilerSettings _settings;

		/// <summary>
		/// True only while OnLoad sets controls in code, so the Toggled handlers return early and
		/// neither call AlvoZoNET nor set _bDirty.
		/// </summary>
		private bool _bUpdating;

		private IContainer components;

		private MeasurementCategoryCustomizer _ctrlCustomizer;

		private DevExpress.XtraEditors.ToggleSwitch _checkShowLabels;

		private DevExpress.XtraEditors.ToggleSwitch _checkShowTooltips;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private DevExpress.XtraEditors.LabelControl labelControl2;

		private TableLayoutPanel tableLayoutPanel1;

		public SurfaceProfilerPropertiesForm(SurfaceProfilerSettings settings)
		{
			InitializeComponent();
			_settings = settings;
			_bDirty = false;
			_ctrlCustomizer.MeasurementCategory = settings.MeasurementCategoryProperties;
		}

		private void OnShowLabelsToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			{
				return;
			}
			try
			{
				_settings.ObjectCategoryProperties.LabelsVisible = _checkShowLabels.IsOn;
				// The change goes both to the settings object and to AlvoZoNET, as 1 for on and 0
				// for off.
				NET.AlvoZoNET.SetObjectCategoryProperties(_settings.ObjectCategoryProperties.Name, _checkShowLabels.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnShowTooltipToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			{
				return;
			}
			try
			{
				// Id 86 must match the one OnLoad reads, or the switch shows a different flag from
				// the one it writes.
				NET.AlvoZoNET.SetVisible(86, _checkShowTooltips.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			_bUpdating = true;
			try
			{
				_ctrlCustomizer.MeasurementCategory = _settings.MeasurementCategoryProperties;
				_checkShowLabels.IsOn = _settings.ObjectCategoryProperties.LabelsVisible;
				_checkShowTooltips.IsOn = NET.AlvoZoNET.IsVisible(86) > 0;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
			}
			finally
			{
				// Cleared even when loading throws, so later user toggles still take effect.
				_bUpdating = false;
			}
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// The result set here replaces any earlier one, because toggles apply at once:
			// toggling labels and then cancelling still returns OK.
			base.DialogResult = ((_bDirty || _ctrlCustomizer.Modified) ? DialogResult.OK : DialogResult.Cancel);
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Tools.SurfaceProfiler.SurfaceProfilerPropertiesForm));
			this._ctrlCustomizer = new AlvoZo.UI.Controls.MeasurementCategoryCustomizer();
			this._checkShowLabels = new DevExpress.XtraEditors.ToggleSwitch();
			this._checkShowTooltips = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this._checkShowLabels.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			// 
			// _ctrlCustomizer
			// 
			resources.ApplyResources(this._ctrlCustomizer, "_ctrlCustomizer");
			this._ctrlCustomizer.MeasurementCategory = null;
			this._ctrlCustomizer.Name = "_ctrlCustomizer";
			this._hlpProvider.SetShowHelp(this._ctrlCustomizer, ((bool)(resources.GetObject("_ctrlCustomizer.ShowHelp"))));
			// 
			// _checkShowLabels
			// 
			resources.ApplyResources(this._checkShowLabels, "_checkShowLabels");
			this._checkShowLabels.Name = "_checkShowLabels";
			this._checkShowLabels.Properties.AutoWidth = true;
			this._checkShowLabels.Properties.OffText = resources.GetString("_checkShowLabels.Properties.OffText");
			this._checkShowLabels.Properties.OnText = resources.GetString("_checkShowLabels.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowLabels, ((bool)(resources.GetObject("_checkShowLabels.ShowHelp"))));
			this._checkShowLabels.Toggled += new System.EventHandler(this.OnShowLabelsToggled);
			// 
			// _checkShowTooltips
			// 
			resources.ApplyResources(this._checkShowTooltips, "_checkShowTooltips");
			this._checkShowTooltips.Name = "_checkShowTooltips";
			this._checkShowTooltips.Properties.AutoWidth = true;
			this._checkShowTooltips.Properties.OffText = resources.GetString("_checkShowTooltips.Properties.OffText");
			this._checkShowTooltips.Properties.OnText = resources.GetString("_checkShowTooltips.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowTooltips, ((bool)(resources.GetObject("_checkShowTooltips.ShowHelp"))));
			this._checkShowTooltips.Toggled += new System.EventHandler(this.OnShowTooltipToggled);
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
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._checkShowTooltips, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this._checkShowLabels, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// SurfaceProfilerPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this._ctrlCustomizer);
			this.Name = "SurfaceProfilerPropertiesForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Controls.SetChildIndex(this._ctrlCustomizer, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			((System.ComponentModel.ISupportInitialize)(this._checkShowLabels.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
