/*
 * Shows a height color legend: a ruler beside a gradient legend, both spanning the loaded model's
 * minimum and maximum heights. The legend's repetition interval comes from a native factor. The
 * constructor builds the controls, subscribes to native settings changes and adds a status item in
 * the locked state. InitializeUi enables the tool, sets the height range and unlocks the status
 * item only when a model is loaded. ResetUi locks the item and disables the tool again. Settings
 * events from any thread are moved to the UI thread before UpdateSettings reads the factor.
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
using DevExpress.XtraEditors.Controls;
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
	/// Tool to show the color legend in panoopticum
	/// </summary>
	internal class HeightColorLegendForm : TemplateToolControl
	{
		#region Private fields
		
		/// <summary>
		/// the status bar item
		/// </summary>
		private readonly BarStaticItem _barItemLegend;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// InitializeUi keeps these two controls on the same height range; until then the designer
		/// leaves the ruler at 0..0 and the legend at 0..100.
		/// </summary>
		private RulerControl _ctrlRuler;
		private HslGradienLegend _ctrlColorLegend;
		
		#endregion

		#region Ctor
		/// <summary>
		/// implicit constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HeightColorLegendForm()
		{
			InitializeComponent();
			
			// The subscription exists before the window handle does; OnSettingsChanged drops
			// events until IsHandleCreated is true.
			AlvoZoNET.SettingsChanged += OnSettingsChanged;
			
			//status bar
			_barItemLegend = new BarStaticItem
			{
				Glyph = Resources.imgLock16,
				Hint = Resources.strFeatureLocked,
				PaintStyle = BarItemPaintStyle.CaptionGlyph,
				Border = BorderStyles.NoBorder
			};
			// _barStatus is inherited from the base tool control; the item starts with the same
			// glyph and hint that ResetUi restores.
			_barStatus.ItemLinks.Add(_barItemLegend);
		}
		#endregion

		#region Private implementation

		/// <summary>
		/// updates settings
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateSettings()
		{
			// Returns silently if the native layer isn't initialized or no handle exists yet, so
			// the interval keeps its designer value of 10 until a later InitializeUi call or
			// settings event.
			if (!AlvoZoNET.IsInitialized || !IsHandleCreated)
				return;

			try
			{
				_ctrlColorLegend.RepetitionInterval = AlvoZoNET.GetFactor(17);
			}
			catch (Exception ex)
			{
				// The error is logged and shown instead of rethrown, so a failed read leaves the
				// previous repetition interval in place.
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Initializes the tool ui with linked data
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitializeUi()
		{
			try
			{
				// Settings are refreshed even without a loaded model. Enabled is changed only when
				// IsModelLoaded returns exactly 1; otherwise it keeps whatever state it had.
				UpdateSettings();
				
				//enable/disable tools
				if (AlvoZoNET.IsModelLoaded() == 1)
				{
					Enabled = true;
					
					//update heights
					_ctrlRuler.StartValue = AlvoZoNET.GetModelMinHeight();
					// Heights are read once per control. For example, a model spanning 12.5 to
					// 48.0 gives the ruler that range and the legend the same values as floats.
					_ctrlRuler.StopValue = AlvoZoNET.GetModelMaxHeight();
					_ctrlColorLegend.MinHeight = (float)AlvoZoNET.GetModelMinHeight();
					_ctrlColorLegend.MaxHeight = (float)AlvoZoNET.GetModelMaxHeight();
					
					//show license status
					_barItemLegend.Glyph = Resources.imgLockOpen16;
					_barItemLegend.Hint = Resources.strFeatureUnlocked;
				}
			}
			catch(Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Resets the settings
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ResetUi()
		{
			try
			{
				
			}
			finally
			{
				//reset toolbar icon
				_barItemLegend.Glyph = Resources.imgLock16;
				// The item goes back to the locked glyph and hint, and the tool is disabled until
				// InitializeUi finds a loaded model again.
				_barItemLegend.Hint = Resources.strFeatureLocked;
				
				//there's no point to calculate when there's nothing to calculate
				Enabled = false;
			}
		}

		/// <summary>
		/// called when settings are changed
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSettingsChanged()
		{
			if (!IsHandleCreated)
				return;

			// BeginInvoke queues this same method on the UI thread and returns at once; on that
			// second pass InvokeRequired is false, so UpdateSettings runs there.
			if (InvokeRequired)
			{
				//invoke call on main thread
				BeginInvoke(new MethodInvoker(OnSettingsChanged));
				return;
			}
			
			UpdateSettings();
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
		#endregion Private implementation

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HeightColorLegendForm));
			this._ctrlRuler = new global::Shared.UI.Controls.RulerControl();
			this._ctrlColorLegend = new global::Shared.UI.Controls.HslGradienLegend();
			this._pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			this.SuspendLayout();
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _pnlContent
			// 
			resources.ApplyResources(this._pnlContent, "_pnlContent");
			this._pnlContent.Controls.Add(this._ctrlRuler);
			this._pnlContent.Controls.Add(this._ctrlColorLegend);
			this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
			this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
			// 
			// _barStatus
			// 
			this._barStatus.OptionsBar.AllowQuickCustomization = false;
			this._barStatus.OptionsBar.DisableClose = true;
			this._barStatus.OptionsBar.DisableCustomization = true;
			this._barStatus.OptionsBar.DrawDragBorder = false;
			this._barStatus.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this._barStatus, "_barStatus");
			// 
			// _barBtnPreferences
			// 
			resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
			// 
			// _ctrlRuler
			// 
			resources.ApplyResources(this._ctrlRuler, "_ctrlRuler");
			this._ctrlRuler.Appearance.FontSizeDelta = ((int)(resources.GetObject("HeightColorLegendForm._ctrlRuler.Appearance.FontSizeDelta")));
			this._ctrlRuler.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("HeightColorLegendForm._ctrlRuler.Appearance.FontStyleDelta")));
			this._ctrlRuler.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("HeightColorLegendForm._ctrlRuler.Appearance.ForeColor")));
			this._ctrlRuler.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("HeightColorLegendForm._ctrlRuler.Appearance.GradientMode")));
			this._ctrlRuler.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("HeightColorLegendForm._ctrlRuler.Appearance.Image")));
			this._ctrlRuler.Appearance.Options.UseForeColor = true;
			this._ctrlRuler.DivisionMarkFactor = 5;
			this._ctrlRuler.Divisions = 10;
			this._hlpProvider.SetHelpKeyword(this._ctrlRuler, resources.GetString("_ctrlRuler.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._ctrlRuler, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlRuler.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._ctrlRuler, resources.GetString("_ctrlRuler.HelpString"));
			this._ctrlRuler.MajorInterval = 10;
			this._ctrlRuler.MiddleMarkFactor = 3;
			this._ctrlRuler.Name = "_ctrlRuler";
			this._ctrlRuler.Orientation = global::Shared.UI.Controls.RulerOrientation.Left;
			this._ctrlRuler.RulerAlignment = global::Shared.UI.Controls.RulerAlignment.Far;
			this._hlpProvider.SetShowHelp(this._ctrlRuler, ((bool)(resources.GetObject("_ctrlRuler.ShowHelp"))));
			this._ctrlRuler.StartValue = 0;
			this._ctrlRuler.StopValue = 0;
			this._ctrlRuler.VerticalNumbers = false;
			// 
			// _ctrlColorLegend
			// 
			resources.ApplyResources(this._ctrlColorLegend, "_ctrlColorLegend");
			this._ctrlColorLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._hlpProvider.SetHelpKeyword(this._ctrlColorLegend, resources.GetString("_ctrlColorLegend.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._ctrlColorLegend, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_ctrlColorLegend.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._ctrlColorLegend, resources.GetString("_ctrlColorLegend.HelpString"));
			this._ctrlColorLegend.MaxHeight = 100F;
			this._ctrlColorLegend.MinHeight = 0F;
			this._ctrlColorLegend.Name = "_ctrlColorLegend";
			this._ctrlColorLegend.RepetitionInterval = 10F;
			this._hlpProvider.SetShowHelp(this._ctrlColorLegend, ((bool)(resources.GetObject("_ctrlColorLegend.ShowHelp"))));
			// 
			// HeightColorLegendForm
			// 
			resources.ApplyResources(this, "$this");
			this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("HeightColorLegendForm.Appearance.Font")));
			this.Appearance.FontSizeDelta = ((int)(resources.GetObject("HeightColorLegendForm.Appearance.FontSizeDelta")));
			this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("HeightColorLegendForm.Appearance.FontStyleDelta")));
			this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("HeightColorLegendForm.Appearance.GradientMode")));
			this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("HeightColorLegendForm.Appearance.Image")));
			this.Appearance.Options.UseFont = true;
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("HeightColorLegendForm.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("HeightColorLegendForm.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("HeightColorLegendForm.HelpString"));
			this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("HeightColorLegendForm.LargeIcon")));
			this.Name = "HeightColorLegendForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("HeightColorLegendForm.ShowHelp"))));
			this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("HeightColorLegendForm.SmallIcon")));
			this._pnlContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			this.ResumeLayout(false);
			
		}
		#endregion
	}
}
