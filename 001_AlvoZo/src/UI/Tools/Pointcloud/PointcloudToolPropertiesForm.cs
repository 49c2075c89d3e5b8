/*
 * Edits two pointcloud settings: the average points per square meter and whether that value should
 * be asked for. Changes go straight into the settings object passed to the constructor. OnLoad
 * copies the settings into the controls while _bUpdating is set, so the change handlers ignore the
 * writes made by loading. Any edit by the user sets _bDirty. On closing, the dialog result becomes
 * OK if something was edited and Cancel otherwise, whichever way the dialog was closed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.XPath;
using log4net;
using Shared;
using Shared.UI;
using Shared.UI.Controls;
using Shared.UI.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using AlvoZo.NET;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.Properties;
using Shared.Geo;
using SharpMap;
using SharpMap.Styles;
using SharpMap.UI;
using AlvoZo.XML.Tools;
using BruTile;
using NetTopologySuite.Geometries;
using SharpMap.UI.Tools;

namespace AlvoZo.UI.Tools.Pointcloud
{
	/// <summary>
	/// dialog for editing the pointcloud tool settings
	/// </summary>
	public class PointcloudToolPropertiesForm : TemplateDialogForm
	{
		#region Private fields
		
		/// <summary>
		/// Defines whether the settings have been modified
		/// </summary>
		private bool _bDirty;
		
		/// <summary>
		/// Defines whether the UI is currently updating
		/// </summary>
		private bool _bUpdating;

		/// <summary>
		/// The displayed settings
		/// </summary>
		private PointcloudSettings _settings;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		
		private LabelControl labelControl1;
		private TableLayoutPanel tableLayoutPanel1;
		private NumericUpDown _udPointsPerSqauremeter;
		private ToggleSwitch _checkShowMessagebox;
		private LabelControl labelControl2;
		#endregion

		#region Ctor

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="settings">the displayed settings</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointcloudToolPropertiesForm(PointcloudSettings settings)
		{
			InitializeComponent();
			
			// Both handlers write into this field as soon as a control changes; nothing is applied
			// later on OK.
			_settings = settings;
			_bDirty = false;
			_bUpdating = false;
		}
		#endregion

		#region Private implementation

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _udPointsPerSqauremeter_ValueChanged(object sender, EventArgs e)
		{
			// True only while OnLoad fills the controls, so loaded values are neither written back
			// nor counted as edits.
			if(_bUpdating)
				return;

			try
			{
				// The decimal is truncated by the cast, so 12.7 would be stored as 12. The
				// designer Maximum of 99999999 fits in an int.
				_settings.AveragePointsPerSquareMeter = (int)_udPointsPerSqauremeter.Value;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _checkShowMessagebox_Toggled(object sender, EventArgs e)
		{
			if(_bUpdating)
				return;

			try
			{
				// Stores the toggle's state as the flag for asking the average points per square
				// meter.
				_settings.AskAveragePointsPerSquareMeter = _checkShowMessagebox.IsOn;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		///<summary>
		///called on form load
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoad(Object sender, EventArgs e)
		{
			// Set before the controls are assigned, because assigning them raises ValueChanged and
			// Toggled synchronously.
			_bUpdating = true;
			try
			{
				// NumericUpDown throws if the value lies outside its Minimum and Maximum. The
				// catch then shows the error, and the toggle below is left unset.
				_udPointsPerSqauremeter.Value = Convert.ToDecimal(_settings.AveragePointsPerSquareMeter);
				_checkShowMessagebox.IsOn = _settings.AskAveragePointsPerSquareMeter;
			}
			catch(Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			finally
			{
				// Cleared in finally so a failed load doesn't leave both handlers ignoring every
				// later edit.
				_bUpdating = false;
			}
		}
		
		///<summary>
		///called when the form is closing
		///</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnClosing(Object sender, FormClosingEventArgs e)
		{
			// Overrides whatever result the closing button set. A caller therefore gets OK exactly
			// when a handler marked the settings dirty, even if the value was changed back.
			DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PointcloudToolPropertiesForm));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._checkShowMessagebox = new DevExpress.XtraEditors.ToggleSwitch();
			this._udPointsPerSqauremeter = new System.Windows.Forms.NumericUpDown();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkShowMessagebox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udPointsPerSqauremeter)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("PointcloudToolPropertiesForm._lblDescription.Appearance.Font")));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("PointcloudToolPropertiesForm._lblDescription.ShowHelp"))));
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			// 
			// _lblTitle
			// 
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("PointcloudToolPropertiesForm._lblTitle.Appearance.Font")));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("PointcloudToolPropertiesForm._lblTitle.ShowHelp"))));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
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
			this.tableLayoutPanel1.Controls.Add(this._checkShowMessagebox, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._udPointsPerSqauremeter, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// _checkShowMessagebox
			// 
			resources.ApplyResources(this._checkShowMessagebox, "_checkShowMessagebox");
			this._checkShowMessagebox.Name = "_checkShowMessagebox";
			this._checkShowMessagebox.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.Desktop;
			this._checkShowMessagebox.Properties.OffText = resources.GetString("_checkShowMessagebox.Properties.OffText");
			this._checkShowMessagebox.Properties.OnText = resources.GetString("_checkShowMessagebox.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowMessagebox, ((bool)(resources.GetObject("_checkShowMessagebox.ShowHelp"))));
			this._checkShowMessagebox.Toggled += new System.EventHandler(this._checkShowMessagebox_Toggled);
			// 
			// _udPointsPerSqauremeter
			// 
			resources.ApplyResources(this._udPointsPerSqauremeter, "_udPointsPerSqauremeter");
			this._udPointsPerSqauremeter.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this._udPointsPerSqauremeter.Name = "_udPointsPerSqauremeter";
			this._hlpProvider.SetShowHelp(this._udPointsPerSqauremeter, ((bool)(resources.GetObject("_udPointsPerSqauremeter.ShowHelp"))));
			this._udPointsPerSqauremeter.ValueChanged += new System.EventHandler(this._udPointsPerSqauremeter_ValueChanged);
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// PointcloudToolPropertiesForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "PointcloudToolPropertiesForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("PointcloudToolPropertiesForm.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkShowMessagebox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udPointsPerSqauremeter)).EndInit();
			this.ResumeLayout(false);
			
		}
		#endregion
	}
}
