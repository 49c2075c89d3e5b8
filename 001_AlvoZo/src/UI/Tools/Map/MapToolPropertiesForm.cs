/*
 * Lets the user edit a MapSettings object in place through switches, two spin editors and a color
 * picker. OnLoad copies the settings into the controls with _bUpdating raised, so the change
 * handlers ignore those programmatic updates. After that, each handler writes its control's value
 * straight into the shared settings and sets _bDirty. When the form closes, its DialogResult
 * reports only whether any edit happened; the settings object already holds the edits.
 */
using System.ComponentModel;using DevExpress.Utils;using DevExpress.XtraEditors.Mask;using DevExpress.XtraEditors.Repository;using DevExpress.XtraEditors.Controls;using DevExpress.XtraEditors.DXErrorProvider;using DevExpress.XtraLayout;using DevExpress.XtraEditors;using Shared.UI.Forms;using AlvoZo.XML.Tools;using Shared.UI.Controls;using DevExpress.LookAndFeel;using System.Windows.Forms;using System.Drawing.Drawing2D;using System.Drawing;using System;using AlvoZo.Properties;using DevExpress.Accessibility;using log4net;
namespace AlvoZo.UI.Tools.Map {
	/// <summary>
	///     Eigenschaften allgemein
	/// </summary>
	public class MapToolPropertiesForm : TemplateDialogForm {
		/// <summary>
		/// Wired to both Toggled and Click, so one user action can run OnRequestHqTilesToggled
		/// twice; this is harmless because both runs write the same IsOn value.
		/// </summary>
		private DevExpress.XtraEditors.ToggleSwitch _checkRequestHqTiles;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// Both spin editors accept 0.10 to 100 in steps of 0.01, as set by the decimal scale 2 in
		/// InitializeComponent.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit _udPanoramaMarkerSize;
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.ToggleSwitch _checkPanoramaTooltip;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ToggleSwitch _checkShowObjectSelection;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.ToggleSwitch _checkShowMeasurementValues;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SpinEdit _udMeasurementLineSize;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.ColorPickEdit _cpeMeasurementColor;
		/// <summary>
		/// Becomes true after the first successful write to _settings and never resets, so it
		/// decides OK versus Cancel in OnClosing.
		/// </summary>
		private bool _bDirty;
		/// <summary>
		/// True only while OnLoad fills the controls, so their change events do not count as user
		/// edits or mark the form dirty.
		/// </summary>
		private bool _bUpdating;
		/// <summary>
		/// Shared with the caller, so every handler changes the caller's object directly and the
		/// form keeps no copy to restore.
		/// </summary>
		private readonly MapSettings _settings;
		private System.ComponentModel.IContainer components;
		/// <summary>
		///     Haupt-Konstruktor
		/// </summary>
		/// <param name="settings"></param>
		public MapToolPropertiesForm(MapSettings settings)
		 {
			// The controls and event wiring exist after this call, but they receive values from
			// _settings only in OnLoad.
			InitializeComponent();
			_settings = settings;
			_bDirty = false;
			_bUpdating = false;
		}
		private void OnMeasurementColorChanged(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				// _bDirty is set after this assignment, so a setter that throws leaves the dirty
				// state unchanged.
				_settings.MeasurementColor = _cpeMeasurementColor.Color;
				_bDirty = true;
			}
			catch (Exception exception) {
				// Errors are logged and shown to the user but not rethrown, so the form stays
				// open.
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		private void OnPanoramaMarkerRadiusValueChanged(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				// A decimal from the spinner becomes a float, for example 0.25m becomes 0.25f.
				_settings.PanoramaMarkerSize = Convert.ToSingle(_udPanoramaMarkerSize.Value);
				_bDirty = true;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		private void OnRequestHqTilesToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				_settings.RequestHqImageTiles = _checkRequestHqTiles.IsOn;
				_bDirty = true;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		private void OnPanoramaTooltipSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				_settings.ShowPanoramaTooltip = _checkPanoramaTooltip.IsOn;
				_bDirty = true;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		private void OnShowObjectSelectionSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				_settings.ShowObjectSelection = _checkShowObjectSelection.IsOn;
				_bDirty = true;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		private void OnShowMeasurementValuesSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				_settings.ShowMeasurementValues = _checkShowMeasurementValues.IsOn;
				_bDirty = true;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		private void OnMeasurementLineSizeValueChanged(object sender, EventArgs e)
		{
			if (_bUpdating)
			     {
				return;
			}
			try {
				_settings.MeasurementLineSize = Convert.ToSingle(_udMeasurementLineSize.Value);
				_bDirty = true;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
		}
		/// <summary>
		///     Formular wird geladen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLoad(object sender, EventArgs e)
		{
			// Raised before any control is set so each handler returns early. The finally block
			// lowers it even after an error, which lets later user edits register again.
			_bUpdating = true;
			try {
				_checkRequestHqTiles.IsOn = _settings.RequestHqImageTiles;
				_checkPanoramaTooltip.IsOn = _settings.ShowPanoramaTooltip;
				// The float setting becomes a decimal for the spinner, for example 1.5f becomes
				// 1.5m.
				_udPanoramaMarkerSize.Value = Convert.ToDecimal(_settings.PanoramaMarkerSize);
				_checkShowObjectSelection.IsOn = _settings.ShowObjectSelection;
				_checkShowMeasurementValues.IsOn = _settings.ShowMeasurementValues;
				_udMeasurementLineSize.Value = Convert.ToDecimal(_settings.MeasurementLineSize);
				_cpeMeasurementColor.Color = _settings.MeasurementColor;
			}
			catch (Exception exception) {
				LogManager.GetLogger(GetType()).Error(exception.Message, exception);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
			}
			finally {
				_bUpdating = false;
			}
		}
		/// <summary>
		///     Formular wird geschlossen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// The result depends only on _bDirty, whatever closed the form. For example, toggling
			// one switch and then closing the window still returns OK.
			DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
		}
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the controls and places them in a seven-row table. It loads text, help and
		/// layout from the form's resources, then hooks each editor's change event, Load and
		/// FormClosing to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Tools.Map.MapToolPropertiesForm));
			this._checkRequestHqTiles = new DevExpress.XtraEditors.ToggleSwitch();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._udPanoramaMarkerSize = new DevExpress.XtraEditors.SpinEdit();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._checkPanoramaTooltip = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this._udMeasurementLineSize = new DevExpress.XtraEditors.SpinEdit();
			this._checkShowObjectSelection = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this._checkShowMeasurementValues = new DevExpress.XtraEditors.ToggleSwitch();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this._cpeMeasurementColor = new DevExpress.XtraEditors.ColorPickEdit();
			((System.ComponentModel.ISupportInitialize)(this._checkRequestHqTiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udPanoramaMarkerSize.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkPanoramaTooltip.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._udMeasurementLineSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowObjectSelection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowMeasurementValues.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._cpeMeasurementColor.Properties)).BeginInit();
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
			// _checkRequestHqTiles
			// 
			resources.ApplyResources(this._checkRequestHqTiles, "_checkRequestHqTiles");
			this.tableLayoutPanel1.SetColumnSpan(this._checkRequestHqTiles, 2);
			this._hlpProvider.SetHelpKeyword(this._checkRequestHqTiles, resources.GetString("_checkRequestHqTiles.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkRequestHqTiles, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkRequestHqTiles.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkRequestHqTiles, resources.GetString("_checkRequestHqTiles.HelpString"));
			this._checkRequestHqTiles.Name = "_checkRequestHqTiles";
			this._checkRequestHqTiles.Properties.AccessibleDescription = resources.GetString("_checkRequestHqTiles.Properties.AccessibleDescription");
			this._checkRequestHqTiles.Properties.AccessibleName = resources.GetString("_checkRequestHqTiles.Properties.AccessibleName");
			this._checkRequestHqTiles.Properties.AutoHeight = ((bool)(resources.GetObject("_checkRequestHqTiles.Properties.AutoHeight")));
			this._checkRequestHqTiles.Properties.AutoWidth = true;
			this._checkRequestHqTiles.Properties.OffText = resources.GetString("_checkRequestHqTiles.Properties.OffText");
			this._checkRequestHqTiles.Properties.OnText = resources.GetString("_checkRequestHqTiles.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkRequestHqTiles, ((bool)(resources.GetObject("_checkRequestHqTiles.ShowHelp"))));
			this._checkRequestHqTiles.Toggled += new System.EventHandler(this.OnRequestHqTilesToggled);
			this._checkRequestHqTiles.Click += new System.EventHandler(this.OnRequestHqTilesToggled);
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
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
			this.label2.Name = "label2";
			this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
			this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
			this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
			this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
			this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
			this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// _udPanoramaMarkerSize
			// 
			resources.ApplyResources(this._udPanoramaMarkerSize, "_udPanoramaMarkerSize");
			this._hlpProvider.SetHelpKeyword(this._udPanoramaMarkerSize, resources.GetString("_udPanoramaMarkerSize.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._udPanoramaMarkerSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udPanoramaMarkerSize.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._udPanoramaMarkerSize, resources.GetString("_udPanoramaMarkerSize.HelpString"));
			this._udPanoramaMarkerSize.Name = "_udPanoramaMarkerSize";
			this._udPanoramaMarkerSize.Properties.AccessibleDescription = resources.GetString("_udPanoramaMarkerSize.Properties.AccessibleDescription");
			this._udPanoramaMarkerSize.Properties.AccessibleName = resources.GetString("_udPanoramaMarkerSize.Properties.AccessibleName");
			this._udPanoramaMarkerSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.AutoHeight")));
			this._udPanoramaMarkerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udPanoramaMarkerSize.Properties.Buttons"))))});
			this._udPanoramaMarkerSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._udPanoramaMarkerSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._udPanoramaMarkerSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._udPanoramaMarkerSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.AutoComplete")));
			this._udPanoramaMarkerSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.BeepOnError")));
			this._udPanoramaMarkerSize.Properties.Mask.EditMask = resources.GetString("_udPanoramaMarkerSize.Properties.Mask.EditMask");
			this._udPanoramaMarkerSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.IgnoreMaskBlank")));
			this._udPanoramaMarkerSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.MaskType")));
			this._udPanoramaMarkerSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.PlaceHolder")));
			this._udPanoramaMarkerSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.SaveLiteral")));
			this._udPanoramaMarkerSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.ShowPlaceHolders")));
			this._udPanoramaMarkerSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udPanoramaMarkerSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this._udPanoramaMarkerSize.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            131072});
			this._udPanoramaMarkerSize.Properties.NullValuePrompt = resources.GetString("_udPanoramaMarkerSize.Properties.NullValuePrompt");
			this._udPanoramaMarkerSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udPanoramaMarkerSize.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._udPanoramaMarkerSize, ((bool)(resources.GetObject("_udPanoramaMarkerSize.ShowHelp"))));
			this._udPanoramaMarkerSize.ValueChanged += new System.EventHandler(this.OnPanoramaMarkerRadiusValueChanged);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._checkPanoramaTooltip, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this._udMeasurementLineSize, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._checkShowObjectSelection, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this._udPanoramaMarkerSize, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._checkRequestHqTiles, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this._checkShowMeasurementValues, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.labelControl7, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this._cpeMeasurementColor, 1, 5);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// _checkPanoramaTooltip
			// 
			resources.ApplyResources(this._checkPanoramaTooltip, "_checkPanoramaTooltip");
			this.tableLayoutPanel1.SetColumnSpan(this._checkPanoramaTooltip, 2);
			this._hlpProvider.SetHelpKeyword(this._checkPanoramaTooltip, resources.GetString("_checkPanoramaTooltip.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkPanoramaTooltip, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkPanoramaTooltip.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkPanoramaTooltip, resources.GetString("_checkPanoramaTooltip.HelpString"));
			this._checkPanoramaTooltip.Name = "_checkPanoramaTooltip";
			this._checkPanoramaTooltip.Properties.AccessibleDescription = resources.GetString("_checkPanoramaTooltip.Properties.AccessibleDescription");
			this._checkPanoramaTooltip.Properties.AccessibleName = resources.GetString("_checkPanoramaTooltip.Properties.AccessibleName");
			this._checkPanoramaTooltip.Properties.AutoHeight = ((bool)(resources.GetObject("_checkPanoramaTooltip.Properties.AutoHeight")));
			this._checkPanoramaTooltip.Properties.AutoWidth = true;
			this._checkPanoramaTooltip.Properties.OffText = resources.GetString("_checkPanoramaTooltip.Properties.OffText");
			this._checkPanoramaTooltip.Properties.OnText = resources.GetString("_checkPanoramaTooltip.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkPanoramaTooltip, ((bool)(resources.GetObject("_checkPanoramaTooltip.ShowHelp"))));
			this._checkPanoramaTooltip.Toggled += new System.EventHandler(this.OnPanoramaTooltipSwitchToggled);
			// 
			// labelControl4
			// 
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
			// 
			// _udMeasurementLineSize
			// 
			resources.ApplyResources(this._udMeasurementLineSize, "_udMeasurementLineSize");
			this._hlpProvider.SetHelpKeyword(this._udMeasurementLineSize, resources.GetString("_udMeasurementLineSize.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._udMeasurementLineSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMeasurementLineSize.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._udMeasurementLineSize, resources.GetString("_udMeasurementLineSize.HelpString"));
			this._udMeasurementLineSize.Name = "_udMeasurementLineSize";
			this._udMeasurementLineSize.Properties.AccessibleDescription = resources.GetString("_udMeasurementLineSize.Properties.AccessibleDescription");
			this._udMeasurementLineSize.Properties.AccessibleName = resources.GetString("_udMeasurementLineSize.Properties.AccessibleName");
			this._udMeasurementLineSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.AutoHeight")));
			this._udMeasurementLineSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMeasurementLineSize.Properties.Buttons"))))});
			this._udMeasurementLineSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this._udMeasurementLineSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._udMeasurementLineSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._udMeasurementLineSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.AutoComplete")));
			this._udMeasurementLineSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.BeepOnError")));
			this._udMeasurementLineSize.Properties.Mask.EditMask = resources.GetString("_udMeasurementLineSize.Properties.Mask.EditMask");
			this._udMeasurementLineSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.IgnoreMaskBlank")));
			this._udMeasurementLineSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.MaskType")));
			this._udMeasurementLineSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.PlaceHolder")));
			this._udMeasurementLineSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.SaveLiteral")));
			this._udMeasurementLineSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.ShowPlaceHolders")));
			this._udMeasurementLineSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.Mask.UseMaskAsDisplayFormat")));
			this._udMeasurementLineSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this._udMeasurementLineSize.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            131072});
			this._udMeasurementLineSize.Properties.NullValuePrompt = resources.GetString("_udMeasurementLineSize.Properties.NullValuePrompt");
			this._udMeasurementLineSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMeasurementLineSize.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._udMeasurementLineSize, ((bool)(resources.GetObject("_udMeasurementLineSize.ShowHelp"))));
			this._udMeasurementLineSize.ValueChanged += new System.EventHandler(this.OnMeasurementLineSizeValueChanged);
			// 
			// _checkShowObjectSelection
			// 
			resources.ApplyResources(this._checkShowObjectSelection, "_checkShowObjectSelection");
			this.tableLayoutPanel1.SetColumnSpan(this._checkShowObjectSelection, 2);
			this._hlpProvider.SetHelpKeyword(this._checkShowObjectSelection, resources.GetString("_checkShowObjectSelection.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkShowObjectSelection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkShowObjectSelection.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkShowObjectSelection, resources.GetString("_checkShowObjectSelection.HelpString"));
			this._checkShowObjectSelection.Name = "_checkShowObjectSelection";
			this._checkShowObjectSelection.Properties.AccessibleDescription = resources.GetString("_checkShowObjectSelection.Properties.AccessibleDescription");
			this._checkShowObjectSelection.Properties.AccessibleName = resources.GetString("_checkShowObjectSelection.Properties.AccessibleName");
			this._checkShowObjectSelection.Properties.AutoHeight = ((bool)(resources.GetObject("_checkShowObjectSelection.Properties.AutoHeight")));
			this._checkShowObjectSelection.Properties.AutoWidth = true;
			this._checkShowObjectSelection.Properties.OffText = resources.GetString("_checkShowObjectSelection.Properties.OffText");
			this._checkShowObjectSelection.Properties.OnText = resources.GetString("_checkShowObjectSelection.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowObjectSelection, ((bool)(resources.GetObject("_checkShowObjectSelection.ShowHelp"))));
			this._checkShowObjectSelection.Toggled += new System.EventHandler(this.OnShowObjectSelectionSwitchToggled);
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
			this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
			this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
			this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
			this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
			this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
			this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
			this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
			this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
			this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
			this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl3, resources.GetString("labelControl3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl3.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl3, resources.GetString("labelControl3.HelpString"));
			this.labelControl3.Name = "labelControl3";
			this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
			// 
			// _checkShowMeasurementValues
			// 
			resources.ApplyResources(this._checkShowMeasurementValues, "_checkShowMeasurementValues");
			this.tableLayoutPanel1.SetColumnSpan(this._checkShowMeasurementValues, 2);
			this._hlpProvider.SetHelpKeyword(this._checkShowMeasurementValues, resources.GetString("_checkShowMeasurementValues.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._checkShowMeasurementValues, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkShowMeasurementValues.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._checkShowMeasurementValues, resources.GetString("_checkShowMeasurementValues.HelpString"));
			this._checkShowMeasurementValues.Name = "_checkShowMeasurementValues";
			this._checkShowMeasurementValues.Properties.AccessibleDescription = resources.GetString("_checkShowMeasurementValues.Properties.AccessibleDescription");
			this._checkShowMeasurementValues.Properties.AccessibleName = resources.GetString("_checkShowMeasurementValues.Properties.AccessibleName");
			this._checkShowMeasurementValues.Properties.AutoHeight = ((bool)(resources.GetObject("_checkShowMeasurementValues.Properties.AutoHeight")));
			this._checkShowMeasurementValues.Properties.AutoWidth = true;
			this._checkShowMeasurementValues.Properties.OffText = resources.GetString("_checkShowMeasurementValues.Properties.OffText");
			this._checkShowMeasurementValues.Properties.OnText = resources.GetString("_checkShowMeasurementValues.Properties.OnText");
			this._hlpProvider.SetShowHelp(this._checkShowMeasurementValues, ((bool)(resources.GetObject("_checkShowMeasurementValues.ShowHelp"))));
			this._checkShowMeasurementValues.Toggled += new System.EventHandler(this.OnShowMeasurementValuesSwitchToggled);
			// 
			// labelControl5
			// 
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.DisabledImage")));
			this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
			this.labelControl5.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl5.Appearance.FontSizeDelta")));
			this.labelControl5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl5.Appearance.FontStyleDelta")));
			this.labelControl5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl5.Appearance.GradientMode")));
			this.labelControl5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.HoverImage")));
			this.labelControl5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.Image")));
			this.labelControl5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl5, resources.GetString("labelControl5.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl5.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl5, resources.GetString("labelControl5.HelpString"));
			this.labelControl5.Name = "labelControl5";
			this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(resources.GetObject("labelControl5.ShowHelp"))));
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
			// labelControl7
			// 
			resources.ApplyResources(this.labelControl7, "labelControl7");
			this._hlpProvider.SetHelpKeyword(this.labelControl7, resources.GetString("labelControl7.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl7.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl7, resources.GetString("labelControl7.HelpString"));
			this.labelControl7.Name = "labelControl7";
			this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(resources.GetObject("labelControl7.ShowHelp"))));
			// 
			// _cpeMeasurementColor
			// 
			resources.ApplyResources(this._cpeMeasurementColor, "_cpeMeasurementColor");
			this.tableLayoutPanel1.SetColumnSpan(this._cpeMeasurementColor, 2);
			this._hlpProvider.SetHelpKeyword(this._cpeMeasurementColor, resources.GetString("_cpeMeasurementColor.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._cpeMeasurementColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_cpeMeasurementColor.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._cpeMeasurementColor, resources.GetString("_cpeMeasurementColor.HelpString"));
			this._cpeMeasurementColor.Name = "_cpeMeasurementColor";
			this._cpeMeasurementColor.Properties.AccessibleDescription = resources.GetString("_cpeMeasurementColor.Properties.AccessibleDescription");
			this._cpeMeasurementColor.Properties.AccessibleName = resources.GetString("_cpeMeasurementColor.Properties.AccessibleName");
			this._cpeMeasurementColor.Properties.AutoHeight = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.AutoHeight")));
			this._cpeMeasurementColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_cpeMeasurementColor.Properties.Buttons"))))});
			this._cpeMeasurementColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._cpeMeasurementColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.AutoComplete")));
			this._cpeMeasurementColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.BeepOnError")));
			this._cpeMeasurementColor.Properties.Mask.EditMask = resources.GetString("_cpeMeasurementColor.Properties.Mask.EditMask");
			this._cpeMeasurementColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.IgnoreMaskBlank")));
			this._cpeMeasurementColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.MaskType")));
			this._cpeMeasurementColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.PlaceHolder")));
			this._cpeMeasurementColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.SaveLiteral")));
			this._cpeMeasurementColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.ShowPlaceHolders")));
			this._cpeMeasurementColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.Mask.UseMaskAsDisplayFormat")));
			this._cpeMeasurementColor.Properties.NullValuePrompt = resources.GetString("_cpeMeasurementColor.Properties.NullValuePrompt");
			this._cpeMeasurementColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_cpeMeasurementColor.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._cpeMeasurementColor, ((bool)(resources.GetObject("_cpeMeasurementColor.ShowHelp"))));
			this._cpeMeasurementColor.ColorChanged += new System.EventHandler(this.OnMeasurementColorChanged);
			// 
			// MapToolPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.tableLayoutPanel1);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "MapToolPropertiesForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			((System.ComponentModel.ISupportInitialize)(this._checkRequestHqTiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udPanoramaMarkerSize.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkPanoramaTooltip.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._udMeasurementLineSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowObjectSelection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkShowMeasurementValues.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._cpeMeasurementColor.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
