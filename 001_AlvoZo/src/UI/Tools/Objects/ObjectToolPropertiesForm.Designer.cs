namespace AlvoZo.UI.Tools.Objects
{
    using AlvoZo.UI.Controls;
    using global::Shared.UI.Forms;
    using System;
    using System.Windows.Forms;

    public class ObjectToolPropertiesForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        private bool _bDirty;
        private bool _bUpdating;
        private readonly AlvoZo.XML.Tools.ObjectSettings _settings;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MeasurementCategoryCustomizer _ctrlCustomizer;
        private DevExpress.XtraEditors.ToggleSwitch _checkShowLabels;
        private DevExpress.XtraEditors.ToggleSwitch _checkShowTooltips;
        private DevExpress.XtraEditors.ToggleSwitch _checkUseCadLighting;
        private DevExpress.XtraEditors.ToggleSwitch _checkInputRequest;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SpinEdit _udMapMarkerSize;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.CheckEdit _checkUseFixedMarkerColor;
        private DevExpress.XtraEditors.ColorPickEdit _cpeFixedMarkerColor;

        #region Constructor / Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ObjectToolPropertiesForm(AlvoZo.XML.Tools.ObjectSettings settings)
        {
            this.InitializeComponent();

            _settings = settings;
            _bDirty = false;

            _ctrlCustomizer.MeasurementCategory = settings.MeasurementCategoryProperties;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets called after the marker size has changed.
        /// </summary>
        private void OnMarkerSizeValueChanged (object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                _settings.MapMarkerSize = Convert.ToSingle(_udMapMarkerSize.Value);
                _bDirty = true;
            }
            catch (Exception ex)
            {
                // Report errors
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Gets called after the controls have been switched on or off.
        /// </summary>
        private void OnUseCadLightingSwitchToggled (object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                // Set the use cad lighting mode
                AlvoZo.NET.AlvoZoNET.SetMode(AlvoZo.NET.AlvoZoNET.CS_LIGHTING_MODE, _checkUseCadLighting.IsOn ? 1 : 0);

                // Ok
                _bDirty = true;
            }
            catch (Exception ex)
            {
                // Report errors
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Gets called after the controls have been switched on or off.
        /// </summary>
        private void OnShowLabelsSwitchToggled (object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                // Set the show label property
                _settings.ObjectCategoryProperties.LabelsVisible = _checkShowLabels.IsOn;

                // Update directly
                AlvoZo.NET.AlvoZoNET.SetObjectCategoryProperties(_settings.ObjectCategoryProperties.Name, _checkShowLabels.IsOn ? 1 : 0);

                // Ok
                _bDirty = true;
            }
            catch (Exception ex)
            {
                // Report errors
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Gets called after the controls have been switched on or off.
        /// </summary>
        private void OnShowTooltipSwitchToggled (object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                // Show tooltip
                AlvoZo.NET.AlvoZoNET.SetVisible(AlvoZo.NET.AlvoZoNET.CS_OBJECT_TOOLTIP_VISIBLE, _checkShowTooltips.IsOn ? 1 : 0);

                // Ok
                _bDirty = true;
            }
            catch (Exception ex)
            {
                // Report errors
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        /// <summary>
        /// Gets called after the controls have been switched on or off.
        /// </summary>
        private void OnInputRequestSwitchToggled (object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                // Set the input request option
                _settings.NewObjectCaptionInputRequest = _checkInputRequest.IsOn;

                // Ok
                _bDirty = true;
            }
            catch (Exception ex)
            {
                // Report errors
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Gets called when the dialog is loaded.
        /// </summary>
        private void OnLoad (object sender, EventArgs e)
        {
            _bUpdating = true;
            try
            {
                // Setup controls
                _ctrlCustomizer.MeasurementCategory = _settings.MeasurementCategoryProperties;

                _checkShowLabels.IsOn = _settings.ObjectCategoryProperties.LabelsVisible;
                _checkShowTooltips.IsOn = (AlvoZo.NET.AlvoZoNET.IsVisible(AlvoZo.NET.AlvoZoNET.CS_OBJECT_TOOLTIP_VISIBLE) > 0);
                _checkUseCadLighting.IsOn = AlvoZo.NET.AlvoZoNET.GetMode(AlvoZo.NET.AlvoZoNET.CS_LIGHTING_MODE) == 1;
                _checkInputRequest.IsOn = _settings.NewObjectCaptionInputRequest;

                _udMapMarkerSize.Value = Convert.ToDecimal(_settings.MapMarkerSize);
                _checkUseFixedMarkerColor.Checked = _settings.UseFixedMapColor;
                _cpeFixedMarkerColor.Color = _settings.FixedMapColor;
            }
            catch (Exception ex)
            {
                // Report errors
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        /// <summary>
        /// Gets called prior to closing the dialog.
        /// </summary>
        private void OnClosing (object sender, FormClosingEventArgs e)
        {
            if (_settings.UseFixedMapColor != _checkUseFixedMarkerColor.Checked || _settings.FixedMapColor != _cpeFixedMarkerColor.Color)
            {
                _bDirty = true;
            }

            _settings.UseFixedMapColor = _checkUseFixedMarkerColor.Checked;
            _settings.FixedMapColor = _cpeFixedMarkerColor.Color;

            this.DialogResult = (_bDirty || _ctrlCustomizer.Modified) ? DialogResult.OK : DialogResult.Cancel;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectToolPropertiesForm));
            this._ctrlCustomizer = new AlvoZo.UI.Controls.MeasurementCategoryCustomizer();
            this._checkShowLabels = new DevExpress.XtraEditors.ToggleSwitch();
            this._checkShowTooltips = new DevExpress.XtraEditors.ToggleSwitch();
            this._checkUseCadLighting = new DevExpress.XtraEditors.ToggleSwitch();
            this._checkInputRequest = new DevExpress.XtraEditors.ToggleSwitch();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this._udMapMarkerSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._checkUseFixedMarkerColor = new DevExpress.XtraEditors.CheckEdit();
            this._cpeFixedMarkerColor = new DevExpress.XtraEditors.ColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this._checkShowLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkUseCadLighting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkInputRequest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udMapMarkerSize.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkUseFixedMarkerColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cpeFixedMarkerColor.Properties)).BeginInit();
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
            // 
            // _checkShowLabels
            // 
            resources.ApplyResources(this._checkShowLabels, "_checkShowLabels");
            this.tableLayoutPanel1.SetColumnSpan(this._checkShowLabels, 2);
            this._hlpProvider.SetHelpKeyword(this._checkShowLabels, resources.GetString("_checkShowLabels.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkShowLabels, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkShowLabels.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkShowLabels, resources.GetString("_checkShowLabels.HelpString"));
            this._checkShowLabels.Name = "_checkShowLabels";
            // 
            // 
            // 
            this._checkShowLabels.Properties.AccessibleDescription = resources.GetString("_checkShowLabels.Properties.AccessibleDescription");
            this._checkShowLabels.Properties.AccessibleName = resources.GetString("_checkShowLabels.Properties.AccessibleName");
            this._checkShowLabels.Properties.AutoHeight = ((bool)(resources.GetObject("_checkShowLabels.Properties.AutoHeight")));
            this._checkShowLabels.Properties.AutoWidth = true;
            this._checkShowLabels.Properties.OffText = resources.GetString("_checkShowLabels.Properties.OffText");
            this._checkShowLabels.Properties.OnText = resources.GetString("_checkShowLabels.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkShowLabels, ((bool)(resources.GetObject("_checkShowLabels.ShowHelp"))));
            this._checkShowLabels.Toggled += new System.EventHandler(this.OnShowLabelsSwitchToggled);
            // 
            // _checkShowTooltips
            // 
            resources.ApplyResources(this._checkShowTooltips, "_checkShowTooltips");
            this.tableLayoutPanel1.SetColumnSpan(this._checkShowTooltips, 2);
            this._hlpProvider.SetHelpKeyword(this._checkShowTooltips, resources.GetString("_checkShowTooltips.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkShowTooltips, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkShowTooltips.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkShowTooltips, resources.GetString("_checkShowTooltips.HelpString"));
            this._checkShowTooltips.Name = "_checkShowTooltips";
            // 
            // 
            // 
            this._checkShowTooltips.Properties.AccessibleDescription = resources.GetString("_checkShowTooltips.Properties.AccessibleDescription");
            this._checkShowTooltips.Properties.AccessibleName = resources.GetString("_checkShowTooltips.Properties.AccessibleName");
            this._checkShowTooltips.Properties.AutoHeight = ((bool)(resources.GetObject("_checkShowTooltips.Properties.AutoHeight")));
            this._checkShowTooltips.Properties.AutoWidth = true;
            this._checkShowTooltips.Properties.OffText = resources.GetString("_checkShowTooltips.Properties.OffText");
            this._checkShowTooltips.Properties.OnText = resources.GetString("_checkShowTooltips.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkShowTooltips, ((bool)(resources.GetObject("_checkShowTooltips.ShowHelp"))));
            this._checkShowTooltips.Toggled += new System.EventHandler(this.OnShowTooltipSwitchToggled);
            // 
            // _checkUseCadLighting
            // 
            resources.ApplyResources(this._checkUseCadLighting, "_checkUseCadLighting");
            this.tableLayoutPanel1.SetColumnSpan(this._checkUseCadLighting, 2);
            this._hlpProvider.SetHelpKeyword(this._checkUseCadLighting, resources.GetString("_checkUseCadLighting.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkUseCadLighting, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkUseCadLighting.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkUseCadLighting, resources.GetString("_checkUseCadLighting.HelpString"));
            this._checkUseCadLighting.Name = "_checkUseCadLighting";
            // 
            // 
            // 
            this._checkUseCadLighting.Properties.AccessibleDescription = resources.GetString("_checkUseCadLighting.Properties.AccessibleDescription");
            this._checkUseCadLighting.Properties.AccessibleName = resources.GetString("_checkUseCadLighting.Properties.AccessibleName");
            this._checkUseCadLighting.Properties.AutoHeight = ((bool)(resources.GetObject("_checkUseCadLighting.Properties.AutoHeight")));
            this._checkUseCadLighting.Properties.AutoWidth = true;
            this._checkUseCadLighting.Properties.OffText = resources.GetString("_checkUseCadLighting.Properties.OffText");
            this._checkUseCadLighting.Properties.OnText = resources.GetString("_checkUseCadLighting.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkUseCadLighting, ((bool)(resources.GetObject("_checkUseCadLighting.ShowHelp"))));
            this._checkUseCadLighting.Toggled += new System.EventHandler(this.OnUseCadLightingSwitchToggled);
            // 
            // _checkInputRequest
            // 
            resources.ApplyResources(this._checkInputRequest, "_checkInputRequest");
            this.tableLayoutPanel1.SetColumnSpan(this._checkInputRequest, 2);
            this._hlpProvider.SetHelpKeyword(this._checkInputRequest, resources.GetString("_checkInputRequest.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkInputRequest, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkInputRequest.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkInputRequest, resources.GetString("_checkInputRequest.HelpString"));
            this._checkInputRequest.Name = "_checkInputRequest";
            // 
            // 
            // 
            this._checkInputRequest.Properties.AccessibleDescription = resources.GetString("_checkInputRequest.Properties.AccessibleDescription");
            this._checkInputRequest.Properties.AccessibleName = resources.GetString("_checkInputRequest.Properties.AccessibleName");
            this._checkInputRequest.Properties.AutoHeight = ((bool)(resources.GetObject("_checkInputRequest.Properties.AutoHeight")));
            this._checkInputRequest.Properties.AutoWidth = true;
            this._checkInputRequest.Properties.OffText = resources.GetString("_checkInputRequest.Properties.OffText");
            this._checkInputRequest.Properties.OnText = resources.GetString("_checkInputRequest.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkInputRequest, ((bool)(resources.GetObject("_checkInputRequest.ShowHelp"))));
            this._checkInputRequest.Toggled += new System.EventHandler(this.OnInputRequestSwitchToggled);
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
            // _udMapMarkerSize
            // 
            resources.ApplyResources(this._udMapMarkerSize, "_udMapMarkerSize");
            this._hlpProvider.SetHelpKeyword(this._udMapMarkerSize, resources.GetString("_udMapMarkerSize.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._udMapMarkerSize, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_udMapMarkerSize.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._udMapMarkerSize, resources.GetString("_udMapMarkerSize.HelpString"));
            this._udMapMarkerSize.Name = "_udMapMarkerSize";
            // 
            // 
            // 
            this._udMapMarkerSize.Properties.AccessibleDescription = resources.GetString("_udMapMarkerSize.Properties.AccessibleDescription");
            this._udMapMarkerSize.Properties.AccessibleName = resources.GetString("_udMapMarkerSize.Properties.AccessibleName");
            this._udMapMarkerSize.Properties.AutoHeight = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.AutoHeight")));
            this._udMapMarkerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMapMarkerSize.Properties.Buttons"))))});
            this._udMapMarkerSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udMapMarkerSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udMapMarkerSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._udMapMarkerSize.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_udMapMarkerSize.Properties.Mask.AutoComplete")));
            this._udMapMarkerSize.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.Mask.BeepOnError")));
            this._udMapMarkerSize.Properties.Mask.EditMask = resources.GetString("_udMapMarkerSize.Properties.Mask.EditMask");
            this._udMapMarkerSize.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.Mask.IgnoreMaskBlank")));
            this._udMapMarkerSize.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_udMapMarkerSize.Properties.Mask.MaskType")));
            this._udMapMarkerSize.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_udMapMarkerSize.Properties.Mask.PlaceHolder")));
            this._udMapMarkerSize.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.Mask.SaveLiteral")));
            this._udMapMarkerSize.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.Mask.ShowPlaceHolders")));
            this._udMapMarkerSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udMapMarkerSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._udMapMarkerSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udMapMarkerSize.Properties.NullValuePrompt = resources.GetString("_udMapMarkerSize.Properties.NullValuePrompt");
            this._udMapMarkerSize.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_udMapMarkerSize.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._udMapMarkerSize, ((bool)(resources.GetObject("_udMapMarkerSize.ShowHelp"))));
            this._udMapMarkerSize.ValueChanged += new System.EventHandler(this.OnMarkerSizeValueChanged);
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._checkUseCadLighting, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._checkInputRequest, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._checkShowLabels, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._checkShowTooltips, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._udMapMarkerSize, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 6);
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
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this._checkUseFixedMarkerColor, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._cpeFixedMarkerColor, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _checkUseFixedMarkerColor
            // 
            resources.ApplyResources(this._checkUseFixedMarkerColor, "_checkUseFixedMarkerColor");
            this._hlpProvider.SetHelpKeyword(this._checkUseFixedMarkerColor, resources.GetString("_checkUseFixedMarkerColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._checkUseFixedMarkerColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_checkUseFixedMarkerColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._checkUseFixedMarkerColor, resources.GetString("_checkUseFixedMarkerColor.HelpString"));
            this._checkUseFixedMarkerColor.Name = "_checkUseFixedMarkerColor";
            // 
            // 
            // 
            this._checkUseFixedMarkerColor.Properties.AccessibleDescription = resources.GetString("_checkUseFixedMarkerColor.Properties.AccessibleDescription");
            this._checkUseFixedMarkerColor.Properties.AccessibleName = resources.GetString("_checkUseFixedMarkerColor.Properties.AccessibleName");
            this._checkUseFixedMarkerColor.Properties.AutoHeight = ((bool)(resources.GetObject("_checkUseFixedMarkerColor.Properties.AutoHeight")));
            this._checkUseFixedMarkerColor.Properties.AutoWidth = true;
            this._checkUseFixedMarkerColor.Properties.Caption = resources.GetString("_checkUseFixedMarkerColor.Properties.Caption");
            this._checkUseFixedMarkerColor.Properties.DisplayValueChecked = resources.GetString("_checkUseFixedMarkerColor.Properties.DisplayValueChecked");
            this._checkUseFixedMarkerColor.Properties.DisplayValueGrayed = resources.GetString("_checkUseFixedMarkerColor.Properties.DisplayValueGrayed");
            this._checkUseFixedMarkerColor.Properties.DisplayValueUnchecked = resources.GetString("_checkUseFixedMarkerColor.Properties.DisplayValueUnchecked");
            this._checkUseFixedMarkerColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            // 
            // _cpeFixedMarkerColor
            // 
            resources.ApplyResources(this._cpeFixedMarkerColor, "_cpeFixedMarkerColor");
            this._hlpProvider.SetHelpKeyword(this._cpeFixedMarkerColor, resources.GetString("_cpeFixedMarkerColor.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._cpeFixedMarkerColor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_cpeFixedMarkerColor.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._cpeFixedMarkerColor, resources.GetString("_cpeFixedMarkerColor.HelpString"));
            this._cpeFixedMarkerColor.Name = "_cpeFixedMarkerColor";
            // 
            // 
            // 
            this._cpeFixedMarkerColor.Properties.AccessibleDescription = resources.GetString("_cpeFixedMarkerColor.Properties.AccessibleDescription");
            this._cpeFixedMarkerColor.Properties.AccessibleName = resources.GetString("_cpeFixedMarkerColor.Properties.AccessibleName");
            this._cpeFixedMarkerColor.Properties.AutoHeight = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.AutoHeight")));
            this._cpeFixedMarkerColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_cpeFixedMarkerColor.Properties.Buttons"))))});
            this._cpeFixedMarkerColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._cpeFixedMarkerColor.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.AutoComplete")));
            this._cpeFixedMarkerColor.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.BeepOnError")));
            this._cpeFixedMarkerColor.Properties.Mask.EditMask = resources.GetString("_cpeFixedMarkerColor.Properties.Mask.EditMask");
            this._cpeFixedMarkerColor.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.IgnoreMaskBlank")));
            this._cpeFixedMarkerColor.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.MaskType")));
            this._cpeFixedMarkerColor.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.PlaceHolder")));
            this._cpeFixedMarkerColor.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.SaveLiteral")));
            this._cpeFixedMarkerColor.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.ShowPlaceHolders")));
            this._cpeFixedMarkerColor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.Mask.UseMaskAsDisplayFormat")));
            this._cpeFixedMarkerColor.Properties.NullValuePrompt = resources.GetString("_cpeFixedMarkerColor.Properties.NullValuePrompt");
            this._cpeFixedMarkerColor.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_cpeFixedMarkerColor.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ObjectToolPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._ctrlCustomizer);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ObjectToolPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this._ctrlCustomizer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._checkShowLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkShowTooltips.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkUseCadLighting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkInputRequest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udMapMarkerSize.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._checkUseFixedMarkerColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cpeFixedMarkerColor.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
