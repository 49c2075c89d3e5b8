/*
 * Dialog that edits a MeasurementSettings object in place, plus a tooltip visibility flag held by
 * AlvoZoNET. OnLoad copies the stored values into the controls while _bUpdating is set. After
 * that, each change handler writes its one value straight back and sets _bDirty. On closing, the
 * dialog result reports whether anything changed. Nothing here reverts values already written, so
 * a Cancel result does not undo edits.
 */
using System;
using System.Windows.Forms;
using log4net;
using Shared.UI.Forms;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.UI.Controls;
using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.Measurement
{
	public class MeasurementToolPropertiesForm : TemplateDialogForm
	{
		#region Member

		/// <summary>
		/// Set only by a handler that finished its write; OnClosing reads it to choose OK or
		/// Cancel.
		/// </summary>
		private bool _bDirty;

		/// <summary>
		/// Edited in place, so the caller sees each change through its own reference as soon as a
		/// control changes.
		/// </summary>
		private readonly MeasurementSettings _settings;

		/// <summary>
		/// True while OnLoad fills the controls. Setting IsOn, Value or Color there can raise the
		/// change events, and the handlers return early, so loading neither rewrites settings nor
		/// marks the form dirty.
		/// </summary>
		private bool _bUpdating = false;

		private System.ComponentModel.IContainer components;
		private MeasurementCategoryCustomizer _ctrlCustomizer;
		private DevExpress.XtraEditors.ToggleSwitch _checkShowTooltips;
		private DevExpress.XtraEditors.ToggleSwitch _checkInputRequest;
		private DevExpress.XtraEditors.ToggleSwitch _checkShowPlaneMarker;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.ToggleSwitch _checkSnapToLineCenter;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.SpinEdit _udPlaneMarkerRadius;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.ColorPickEdit _cpeColor;

		#endregion

		#region Constructor

		public MeasurementToolPropertiesForm(MeasurementSettings settings)
		{
			InitializeComponent();

			_settings = settings;
			_bDirty = false;
		}

		#endregion

		#region Event Handler

		/// <summary>
		/// All handlers share this pattern. If the write throws, the error is logged and shown, and
		/// _bDirty stays unchanged for that edit.
		/// </summary>
		private void OnDefaultColorValueChanged(object sender, EventArgs e)
		{
			if (_bUpdating)
				return;

			try
			{
				_settings.DefaultColor = _cpeColor.Color;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnTooltipSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
				return;

			try
			{
				// Tooltip visibility is kept by AlvoZoNET under the same id 59 read in
				// OnLoad, not in _settings.
				AlvoZoNET.SetVisible(AlvoZoNET.CS_MEASUREMENT_TOOLTIP_VISIBLE, _checkShowTooltips.IsOn ? 1 : 0);
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnRequestSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
				return;

			try
			{
				_settings.NewObjectCaptionInputRequest = _checkInputRequest.IsOn;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnPlaneSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
				return;

			try
			{
				_settings.ShowPlaneMarker = _checkShowPlaneMarker.IsOn;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnLineSnapSwitchToggled(object sender, EventArgs e)
		{
			if (_bUpdating)
				return;

			try
			{
				_settings.SnapToLineCenter = _checkSnapToLineCenter.IsOn;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnPlaneRadiusChanged(object sender, EventArgs e)
		{
			if (_bUpdating)
				return;

			try
			{
				// The spin value is a decimal, and settings hold a float; for example 0.25m
				// becomes 0.25f.
				float flRadius = Convert.ToSingle(_udPlaneMarkerRadius.Value);
				_settings.PlaneMarkerRadius = flRadius;
				_bDirty = true;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			_bUpdating = true;

			try
			{
				// The customizer edits the category object itself and tracks its own Modified
				// flag, which OnClosing also checks.
				_ctrlCustomizer.MeasurementCategory = _settings.MeasurementCategoryProperties;

				_cpeColor.Color = _settings.DefaultColor;

				// Any value above zero counts as visible.
				_checkShowTooltips.IsOn = AlvoZoNET.IsVisible(AlvoZoNET.CS_MEASUREMENT_TOOLTIP_VISIBLE) > 0;
				_checkInputRequest.IsOn = _settings.NewObjectCaptionInputRequest;
				_checkShowPlaneMarker.IsOn = _settings.ShowPlaneMarker;
				_checkSnapToLineCenter.IsOn = _settings.SnapToLineCenter;

				_udPlaneMarkerRadius.Value = Convert.ToDecimal(_settings.PlaneMarkerRadius);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			finally
			{
				// Reset in finally so a failed load step does not leave every handler ignoring
				// later user edits.
				_bUpdating = false;
			}
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close and replaces any result already set. For example, if only the
			// customizer changed, _bDirty is false but Modified is true, so the result is OK.
			DialogResult = _bDirty || _ctrlCustomizer.Modified ? DialogResult.OK : DialogResult.Cancel;
		}

		#endregion

		#region Overridden

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		/// <summary>
		/// Designer layout. The radius spin edit steps by 0.01 within 0.01 to 10, and each editor's
		/// change event, Load and FormClosing are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementToolPropertiesForm));
			_ctrlCustomizer = new MeasurementCategoryCustomizer();
			_checkShowTooltips = new DevExpress.XtraEditors.ToggleSwitch();
			_checkInputRequest = new DevExpress.XtraEditors.ToggleSwitch();
			_checkShowPlaneMarker = new DevExpress.XtraEditors.ToggleSwitch();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			labelControl4 = new DevExpress.XtraEditors.LabelControl();
			_checkSnapToLineCenter = new DevExpress.XtraEditors.ToggleSwitch();
			label1 = new DevExpress.XtraEditors.LabelControl();
			_udPlaneMarkerRadius = new DevExpress.XtraEditors.SpinEdit();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			tableLayoutPanel1 = new TableLayoutPanel();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			_cpeColor = new DevExpress.XtraEditors.ColorPickEdit();
			((System.ComponentModel.ISupportInitialize)_checkShowTooltips.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)_checkInputRequest.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)_checkShowPlaneMarker.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)_checkSnapToLineCenter.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)_udPlaneMarkerRadius.Properties).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_cpeColor.Properties).BeginInit();
			SuspendLayout();
			// 
			// _lblDescription
			// 
			resources.ApplyResources(_lblDescription, "_lblDescription");
			_lblDescription.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.DisabledImage");
			_lblDescription.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblDescription.Appearance.Font");
			_lblDescription.Appearance.FontSizeDelta = (int)resources.GetObject("_lblDescription.Appearance.FontSizeDelta");
			_lblDescription.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("_lblDescription.Appearance.FontStyleDelta");
			_lblDescription.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblDescription.Appearance.GradientMode");
			_lblDescription.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.HoverImage");
			_lblDescription.Appearance.Image = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.Image");
			_lblDescription.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("_lblDescription.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(_lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_lblDescription, (HelpNavigator)resources.GetObject("_lblDescription.HelpNavigator"));
			_hlpProvider.SetHelpString(_lblDescription, resources.GetString("_lblDescription.HelpString"));
			_hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
			// 
			// _lblTitle
			// 
			resources.ApplyResources(_lblTitle, "_lblTitle");
			_lblTitle.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.DisabledImage");
			_lblTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("_lblTitle.Appearance.Font");
			_lblTitle.Appearance.FontSizeDelta = (int)resources.GetObject("_lblTitle.Appearance.FontSizeDelta");
			_lblTitle.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("_lblTitle.Appearance.FontStyleDelta");
			_lblTitle.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("_lblTitle.Appearance.GradientMode");
			_lblTitle.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.HoverImage");
			_lblTitle.Appearance.Image = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.Image");
			_lblTitle.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("_lblTitle.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(_lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_lblTitle, (HelpNavigator)resources.GetObject("_lblTitle.HelpNavigator"));
			_hlpProvider.SetHelpString(_lblTitle, resources.GetString("_lblTitle.HelpString"));
			_hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(_hlpProvider, "_hlpProvider");
			// 
			// _ctrlCustomizer
			// 
			resources.ApplyResources(_ctrlCustomizer, "_ctrlCustomizer");
			_hlpProvider.SetHelpKeyword(_ctrlCustomizer, resources.GetString("_ctrlCustomizer.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_ctrlCustomizer, (HelpNavigator)resources.GetObject("_ctrlCustomizer.HelpNavigator"));
			_hlpProvider.SetHelpString(_ctrlCustomizer, resources.GetString("_ctrlCustomizer.HelpString"));
			_ctrlCustomizer.MeasurementCategory = null;
			_ctrlCustomizer.Name = "_ctrlCustomizer";
			_hlpProvider.SetShowHelp(_ctrlCustomizer, (bool)resources.GetObject("_ctrlCustomizer.ShowHelp"));
			// 
			// _checkShowTooltips
			// 
			resources.ApplyResources(_checkShowTooltips, "_checkShowTooltips");
			tableLayoutPanel1.SetColumnSpan(_checkShowTooltips, 2);
			_hlpProvider.SetHelpKeyword(_checkShowTooltips, resources.GetString("_checkShowTooltips.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_checkShowTooltips, (HelpNavigator)resources.GetObject("_checkShowTooltips.HelpNavigator"));
			_hlpProvider.SetHelpString(_checkShowTooltips, resources.GetString("_checkShowTooltips.HelpString"));
			_checkShowTooltips.Name = "_checkShowTooltips";
			_checkShowTooltips.Properties.AccessibleDescription = resources.GetString("_checkShowTooltips.Properties.AccessibleDescription");
			_checkShowTooltips.Properties.AccessibleName = resources.GetString("_checkShowTooltips.Properties.AccessibleName");
			_checkShowTooltips.Properties.AutoHeight = (bool)resources.GetObject("_checkShowTooltips.Properties.AutoHeight");
			_checkShowTooltips.Properties.AutoWidth = true;
			_checkShowTooltips.Properties.OffText = resources.GetString("_checkShowTooltips.Properties.OffText");
			_checkShowTooltips.Properties.OnText = resources.GetString("_checkShowTooltips.Properties.OnText");
			_hlpProvider.SetShowHelp(_checkShowTooltips, (bool)resources.GetObject("_checkShowTooltips.ShowHelp"));
			_checkShowTooltips.Toggled += new EventHandler(OnTooltipSwitchToggled);
			// 
			// _checkInputRequest
			// 
			resources.ApplyResources(_checkInputRequest, "_checkInputRequest");
			tableLayoutPanel1.SetColumnSpan(_checkInputRequest, 2);
			_hlpProvider.SetHelpKeyword(_checkInputRequest, resources.GetString("_checkInputRequest.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_checkInputRequest, (HelpNavigator)resources.GetObject("_checkInputRequest.HelpNavigator"));
			_hlpProvider.SetHelpString(_checkInputRequest, resources.GetString("_checkInputRequest.HelpString"));
			_checkInputRequest.Name = "_checkInputRequest";
			_checkInputRequest.Properties.AccessibleDescription = resources.GetString("_checkInputRequest.Properties.AccessibleDescription");
			_checkInputRequest.Properties.AccessibleName = resources.GetString("_checkInputRequest.Properties.AccessibleName");
			_checkInputRequest.Properties.AutoHeight = (bool)resources.GetObject("_checkInputRequest.Properties.AutoHeight");
			_checkInputRequest.Properties.AutoWidth = true;
			_checkInputRequest.Properties.OffText = resources.GetString("_checkInputRequest.Properties.OffText");
			_checkInputRequest.Properties.OnText = resources.GetString("_checkInputRequest.Properties.OnText");
			_hlpProvider.SetShowHelp(_checkInputRequest, (bool)resources.GetObject("_checkInputRequest.ShowHelp"));
			_checkInputRequest.Toggled += new EventHandler(OnRequestSwitchToggled);
			// 
			// _checkShowPlaneMarker
			// 
			resources.ApplyResources(_checkShowPlaneMarker, "_checkShowPlaneMarker");
			tableLayoutPanel1.SetColumnSpan(_checkShowPlaneMarker, 2);
			_hlpProvider.SetHelpKeyword(_checkShowPlaneMarker, resources.GetString("_checkShowPlaneMarker.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_checkShowPlaneMarker, (HelpNavigator)resources.GetObject("_checkShowPlaneMarker.HelpNavigator"));
			_hlpProvider.SetHelpString(_checkShowPlaneMarker, resources.GetString("_checkShowPlaneMarker.HelpString"));
			_checkShowPlaneMarker.Name = "_checkShowPlaneMarker";
			_checkShowPlaneMarker.Properties.AccessibleDescription = resources.GetString("_checkShowPlaneMarker.Properties.AccessibleDescription");
			_checkShowPlaneMarker.Properties.AccessibleName = resources.GetString("_checkShowPlaneMarker.Properties.AccessibleName");
			_checkShowPlaneMarker.Properties.AutoHeight = (bool)resources.GetObject("_checkShowPlaneMarker.Properties.AutoHeight");
			_checkShowPlaneMarker.Properties.AutoWidth = true;
			_checkShowPlaneMarker.Properties.OffText = resources.GetString("_checkShowPlaneMarker.Properties.OffText");
			_checkShowPlaneMarker.Properties.OnText = resources.GetString("_checkShowPlaneMarker.Properties.OnText");
			_hlpProvider.SetShowHelp(_checkShowPlaneMarker, (bool)resources.GetObject("_checkShowPlaneMarker.ShowHelp"));
			_checkShowPlaneMarker.Toggled += new EventHandler(OnPlaneSwitchToggled);
			// 
			// labelControl1
			// 
			resources.ApplyResources(labelControl1, "labelControl1");
			labelControl1.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("labelControl1.Appearance.DisabledImage");
			labelControl1.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl1.Appearance.Font");
			labelControl1.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl1.Appearance.FontSizeDelta");
			labelControl1.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("labelControl1.Appearance.FontStyleDelta");
			labelControl1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl1.Appearance.GradientMode");
			labelControl1.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("labelControl1.Appearance.HoverImage");
			labelControl1.Appearance.Image = (System.Drawing.Image)resources.GetObject("labelControl1.Appearance.Image");
			labelControl1.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("labelControl1.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(labelControl1, resources.GetString("labelControl1.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(labelControl1, (HelpNavigator)resources.GetObject("labelControl1.HelpNavigator"));
			_hlpProvider.SetHelpString(labelControl1, resources.GetString("labelControl1.HelpString"));
			labelControl1.Name = "labelControl1";
			_hlpProvider.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
			// 
			// labelControl2
			// 
			resources.ApplyResources(labelControl2, "labelControl2");
			labelControl2.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("labelControl2.Appearance.DisabledImage");
			labelControl2.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl2.Appearance.Font");
			labelControl2.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl2.Appearance.FontSizeDelta");
			labelControl2.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("labelControl2.Appearance.FontStyleDelta");
			labelControl2.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl2.Appearance.GradientMode");
			labelControl2.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("labelControl2.Appearance.HoverImage");
			labelControl2.Appearance.Image = (System.Drawing.Image)resources.GetObject("labelControl2.Appearance.Image");
			labelControl2.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("labelControl2.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(labelControl2, resources.GetString("labelControl2.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(labelControl2, (HelpNavigator)resources.GetObject("labelControl2.HelpNavigator"));
			_hlpProvider.SetHelpString(labelControl2, resources.GetString("labelControl2.HelpString"));
			labelControl2.Name = "labelControl2";
			_hlpProvider.SetShowHelp(labelControl2, (bool)resources.GetObject("labelControl2.ShowHelp"));
			// 
			// labelControl3
			// 
			resources.ApplyResources(labelControl3, "labelControl3");
			labelControl3.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("labelControl3.Appearance.DisabledImage");
			labelControl3.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl3.Appearance.Font");
			labelControl3.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl3.Appearance.FontSizeDelta");
			labelControl3.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("labelControl3.Appearance.FontStyleDelta");
			labelControl3.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl3.Appearance.GradientMode");
			labelControl3.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("labelControl3.Appearance.HoverImage");
			labelControl3.Appearance.Image = (System.Drawing.Image)resources.GetObject("labelControl3.Appearance.Image");
			labelControl3.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("labelControl3.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(labelControl3, resources.GetString("labelControl3.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(labelControl3, (HelpNavigator)resources.GetObject("labelControl3.HelpNavigator"));
			_hlpProvider.SetHelpString(labelControl3, resources.GetString("labelControl3.HelpString"));
			labelControl3.Name = "labelControl3";
			_hlpProvider.SetShowHelp(labelControl3, (bool)resources.GetObject("labelControl3.ShowHelp"));
			// 
			// labelControl4
			// 
			resources.ApplyResources(labelControl4, "labelControl4");
			labelControl4.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("labelControl4.Appearance.DisabledImage");
			labelControl4.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl4.Appearance.Font");
			labelControl4.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl4.Appearance.FontSizeDelta");
			labelControl4.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("labelControl4.Appearance.FontStyleDelta");
			labelControl4.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl4.Appearance.GradientMode");
			labelControl4.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("labelControl4.Appearance.HoverImage");
			labelControl4.Appearance.Image = (System.Drawing.Image)resources.GetObject("labelControl4.Appearance.Image");
			labelControl4.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("labelControl4.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(labelControl4, resources.GetString("labelControl4.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(labelControl4, (HelpNavigator)resources.GetObject("labelControl4.HelpNavigator"));
			_hlpProvider.SetHelpString(labelControl4, resources.GetString("labelControl4.HelpString"));
			labelControl4.Name = "labelControl4";
			_hlpProvider.SetShowHelp(labelControl4, (bool)resources.GetObject("labelControl4.ShowHelp"));
			// 
			// _checkSnapToLineCenter
			// 
			resources.ApplyResources(_checkSnapToLineCenter, "_checkSnapToLineCenter");
			tableLayoutPanel1.SetColumnSpan(_checkSnapToLineCenter, 2);
			_hlpProvider.SetHelpKeyword(_checkSnapToLineCenter, resources.GetString("_checkSnapToLineCenter.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_checkSnapToLineCenter, (HelpNavigator)resources.GetObject("_checkSnapToLineCenter.HelpNavigator"));
			_hlpProvider.SetHelpString(_checkSnapToLineCenter, resources.GetString("_checkSnapToLineCenter.HelpString"));
			_checkSnapToLineCenter.Name = "_checkSnapToLineCenter";
			_checkSnapToLineCenter.Properties.AccessibleDescription = resources.GetString("_checkSnapToLineCenter.Properties.AccessibleDescription");
			_checkSnapToLineCenter.Properties.AccessibleName = resources.GetString("_checkSnapToLineCenter.Properties.AccessibleName");
			_checkSnapToLineCenter.Properties.AutoHeight = (bool)resources.GetObject("_checkSnapToLineCenter.Properties.AutoHeight");
			_checkSnapToLineCenter.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			_checkSnapToLineCenter.Properties.OffText = resources.GetString("_checkSnapToLineCenter.Properties.OffText");
			_checkSnapToLineCenter.Properties.OnText = resources.GetString("_checkSnapToLineCenter.Properties.OnText");
			_hlpProvider.SetShowHelp(_checkSnapToLineCenter, (bool)resources.GetObject("_checkSnapToLineCenter.ShowHelp"));
			_checkSnapToLineCenter.Toggled += new EventHandler(OnLineSnapSwitchToggled);
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("label1.Appearance.DisabledImage");
			label1.Appearance.Font = (System.Drawing.Font)resources.GetObject("label1.Appearance.Font");
			label1.Appearance.FontSizeDelta = (int)resources.GetObject("label1.Appearance.FontSizeDelta");
			label1.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("label1.Appearance.FontStyleDelta");
			label1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("label1.Appearance.GradientMode");
			label1.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("label1.Appearance.HoverImage");
			label1.Appearance.Image = (System.Drawing.Image)resources.GetObject("label1.Appearance.Image");
			label1.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("label1.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(label1, resources.GetString("label1.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(label1, (HelpNavigator)resources.GetObject("label1.HelpNavigator"));
			_hlpProvider.SetHelpString(label1, resources.GetString("label1.HelpString"));
			label1.Name = "label1";
			_hlpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
			// 
			// _udPlaneMarkerRadius
			// 
			resources.ApplyResources(_udPlaneMarkerRadius, "_udPlaneMarkerRadius");
			_hlpProvider.SetHelpKeyword(_udPlaneMarkerRadius, resources.GetString("_udPlaneMarkerRadius.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_udPlaneMarkerRadius, (HelpNavigator)resources.GetObject("_udPlaneMarkerRadius.HelpNavigator"));
			_hlpProvider.SetHelpString(_udPlaneMarkerRadius, resources.GetString("_udPlaneMarkerRadius.HelpString"));
			_udPlaneMarkerRadius.Name = "_udPlaneMarkerRadius";
			_udPlaneMarkerRadius.Properties.AccessibleDescription = resources.GetString("_udPlaneMarkerRadius.Properties.AccessibleDescription");
			_udPlaneMarkerRadius.Properties.AccessibleName = resources.GetString("_udPlaneMarkerRadius.Properties.AccessibleName");
			_udPlaneMarkerRadius.Properties.AutoHeight = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.AutoHeight");
			_udPlaneMarkerRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_udPlaneMarkerRadius.Properties.Buttons"))});
			_udPlaneMarkerRadius.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			_udPlaneMarkerRadius.Properties.Increment = new decimal(new int[] {1, 0, 0, 131072});
			_udPlaneMarkerRadius.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			_udPlaneMarkerRadius.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.AutoComplete");
			_udPlaneMarkerRadius.Properties.Mask.BeepOnError = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.BeepOnError");
			_udPlaneMarkerRadius.Properties.Mask.EditMask = resources.GetString("_udPlaneMarkerRadius.Properties.Mask.EditMask");
			_udPlaneMarkerRadius.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.IgnoreMaskBlank");
			_udPlaneMarkerRadius.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.MaskType");
			_udPlaneMarkerRadius.Properties.Mask.PlaceHolder = (char)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.PlaceHolder");
			_udPlaneMarkerRadius.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.SaveLiteral");
			_udPlaneMarkerRadius.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.ShowPlaceHolders");
			_udPlaneMarkerRadius.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.Mask.UseMaskAsDisplayFormat");
			_udPlaneMarkerRadius.Properties.MaxValue = new decimal(new int[] {10, 0, 0, 0});
			_udPlaneMarkerRadius.Properties.MinValue = new decimal(new int[] {1, 0, 0, 131072});
			_udPlaneMarkerRadius.Properties.NullValuePrompt = resources.GetString("_udPlaneMarkerRadius.Properties.NullValuePrompt");
			_udPlaneMarkerRadius.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_udPlaneMarkerRadius.Properties.NullValuePromptShowForEmptyValue");
			_hlpProvider.SetShowHelp(_udPlaneMarkerRadius, (bool)resources.GetObject("_udPlaneMarkerRadius.ShowHelp"));
			_udPlaneMarkerRadius.ValueChanged += new EventHandler(OnPlaneRadiusChanged);
			// 
			// labelControl5
			// 
			resources.ApplyResources(labelControl5, "labelControl5");
			_hlpProvider.SetHelpKeyword(labelControl5, resources.GetString("labelControl5.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(labelControl5, (HelpNavigator)resources.GetObject("labelControl5.HelpNavigator"));
			_hlpProvider.SetHelpString(labelControl5, resources.GetString("labelControl5.HelpString"));
			labelControl5.Name = "labelControl5";
			_hlpProvider.SetShowHelp(labelControl5, (bool)resources.GetObject("labelControl5.ShowHelp"));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(labelControl1, 0, 0);
			tableLayoutPanel1.Controls.Add(_checkInputRequest, 1, 1);
			tableLayoutPanel1.Controls.Add(_checkShowTooltips, 1, 0);
			tableLayoutPanel1.Controls.Add(_checkShowPlaneMarker, 1, 2);
			tableLayoutPanel1.Controls.Add(_checkSnapToLineCenter, 1, 4);
			tableLayoutPanel1.Controls.Add(_udPlaneMarkerRadius, 1, 3);
			tableLayoutPanel1.Controls.Add(labelControl4, 0, 4);
			tableLayoutPanel1.Controls.Add(labelControl5, 2, 3);
			tableLayoutPanel1.Controls.Add(labelControl2, 0, 1);
			tableLayoutPanel1.Controls.Add(labelControl3, 0, 2);
			tableLayoutPanel1.Controls.Add(label1, 0, 3);
			tableLayoutPanel1.Controls.Add(labelControl6, 0, 5);
			tableLayoutPanel1.Controls.Add(_cpeColor, 1, 5);
			_hlpProvider.SetHelpKeyword(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(tableLayoutPanel1, (HelpNavigator)resources.GetObject("tableLayoutPanel1.HelpNavigator"));
			_hlpProvider.SetHelpString(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			_hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
			// 
			// labelControl6
			// 
			resources.ApplyResources(labelControl6, "labelControl6");
			labelControl6.Appearance.DisabledImage = (System.Drawing.Image)resources.GetObject("labelControl6.Appearance.DisabledImage");
			labelControl6.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControl6.Appearance.Font");
			labelControl6.Appearance.FontSizeDelta = (int)resources.GetObject("labelControl6.Appearance.FontSizeDelta");
			labelControl6.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("labelControl6.Appearance.FontStyleDelta");
			labelControl6.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("labelControl6.Appearance.GradientMode");
			labelControl6.Appearance.HoverImage = (System.Drawing.Image)resources.GetObject("labelControl6.Appearance.HoverImage");
			labelControl6.Appearance.Image = (System.Drawing.Image)resources.GetObject("labelControl6.Appearance.Image");
			labelControl6.Appearance.PressedImage = (System.Drawing.Image)resources.GetObject("labelControl6.Appearance.PressedImage");
			_hlpProvider.SetHelpKeyword(labelControl6, resources.GetString("labelControl6.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(labelControl6, (HelpNavigator)resources.GetObject("labelControl6.HelpNavigator"));
			_hlpProvider.SetHelpString(labelControl6, resources.GetString("labelControl6.HelpString"));
			labelControl6.Name = "labelControl6";
			_hlpProvider.SetShowHelp(labelControl6, (bool)resources.GetObject("labelControl6.ShowHelp"));
			// 
			// _cpeColor
			// 
			resources.ApplyResources(_cpeColor, "_cpeColor");
			tableLayoutPanel1.SetColumnSpan(_cpeColor, 2);
			_hlpProvider.SetHelpKeyword(_cpeColor, resources.GetString("_cpeColor.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(_cpeColor, (HelpNavigator)resources.GetObject("_cpeColor.HelpNavigator"));
			_hlpProvider.SetHelpString(_cpeColor, resources.GetString("_cpeColor.HelpString"));
			_cpeColor.Name = "_cpeColor";
			_cpeColor.Properties.AccessibleDescription = resources.GetString("_cpeColor.Properties.AccessibleDescription");
			_cpeColor.Properties.AccessibleName = resources.GetString("_cpeColor.Properties.AccessibleName");
			_cpeColor.Properties.AutoHeight = (bool)resources.GetObject("_cpeColor.Properties.AutoHeight");
			_cpeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("_cpeColor.Properties.Buttons"))});
			_cpeColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			_cpeColor.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("_cpeColor.Properties.Mask.AutoComplete");
			_cpeColor.Properties.Mask.BeepOnError = (bool)resources.GetObject("_cpeColor.Properties.Mask.BeepOnError");
			_cpeColor.Properties.Mask.EditMask = resources.GetString("_cpeColor.Properties.Mask.EditMask");
			_cpeColor.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("_cpeColor.Properties.Mask.IgnoreMaskBlank");
			_cpeColor.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("_cpeColor.Properties.Mask.MaskType");
			_cpeColor.Properties.Mask.PlaceHolder = (char)resources.GetObject("_cpeColor.Properties.Mask.PlaceHolder");
			_cpeColor.Properties.Mask.SaveLiteral = (bool)resources.GetObject("_cpeColor.Properties.Mask.SaveLiteral");
			_cpeColor.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("_cpeColor.Properties.Mask.ShowPlaceHolders");
			_cpeColor.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_cpeColor.Properties.Mask.UseMaskAsDisplayFormat");
			_cpeColor.Properties.NullValuePrompt = resources.GetString("_cpeColor.Properties.NullValuePrompt");
			_cpeColor.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("_cpeColor.Properties.NullValuePromptShowForEmptyValue");
			_hlpProvider.SetShowHelp(_cpeColor, (bool)resources.GetObject("_cpeColor.ShowHelp"));
			_cpeColor.EditValueChanged += new EventHandler(OnDefaultColorValueChanged);
			// 
			// MeasurementToolPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(tableLayoutPanel1);
			Controls.Add(_ctrlCustomizer);
			_hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
			_hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			Name = "MeasurementToolPropertiesForm";
			_hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			FormClosing += new FormClosingEventHandler(OnClosing);
			Load += new EventHandler(OnLoad);
			Controls.SetChildIndex(_ctrlCustomizer, 0);
			Controls.SetChildIndex(tableLayoutPanel1, 0);
			((System.ComponentModel.ISupportInitialize)_checkShowTooltips.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)_checkInputRequest.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)_checkShowPlaneMarker.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)_checkSnapToLineCenter.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)_udPlaneMarkerRadius.Properties).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)_cpeColor.Properties).EndInit();
			ResumeLayout(false);
		}

		#endregion
    }
}
