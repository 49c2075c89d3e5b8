/*
 * Keeps a mesh tool panel in step with the mesh settings held by AlvoZoNET: visibility, colour
 * mode and a fixed colour, each addressed by a section id. UpdateSettings copies the stored values
 * into the switch, radio edits and colour picker, and the change handlers write user edits back,
 * so the _bUpdating flag stops a refresh from being echoed back as edits. Settings events from
 * AlvoZoNET reach the form through OnSettingsChanged, which moves the refresh onto the UI thread.
 * InitializeUi refreshes and unlocks the panel once a model is loaded; ResetUi locks it again and
 * clears Dirty.
 */
using System;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Mesh
{
    internal class MeshForm : TemplateToolControl
    {
        /// <summary>
        /// Settings section ids shared with AlvoZoNET; the getters and setters below must use
        /// the same id for each setting.
        /// </summary>
        private const int MeshSettingsSectionId = 96;
        private const int MeshColorModeSettingsSectionId = 97;
        private const int MeshFixedColorSettingsSectionId = 99;

        public MeshForm()
        {
            InitializeComponent();

            // The handler can be raised from any thread, so OnSettingsChanged marshals before
            // touching controls.
            AlvoZoNET.SettingsChanged +=
                OnSettingsChanged;

            // Create status bar items
            _barItemMesh = new BarStaticItem { Glyph = Resources.imgLock16, Hint = Resources.strFeatureLocked, PaintStyle = BarItemPaintStyle.CaptionGlyph, Border = DevExpress.XtraEditors.Controls.BorderStyles.Default };
            _barStatus.ItemLinks.Add(_barItemMesh);
        }

        private readonly BarStaticItem _barItemMesh;

        /// <summary>
        /// Guard that is true only while UpdateSettings is writing controls; every edit handler
        /// checks it first.
        /// </summary>
        private bool _bUpdating;

        private void UpdateSettings()
        {
            // A refresh that arrives while one is already running is dropped, not queued.
            if (!AlvoZoNET.IsInitialized || !IsHandleCreated || _bUpdating)
            {
                return;
            }

            // Set before any control is written, so the CheckedChanged, Toggled and colour handlers
            // this block raises return early instead of writing the values back as user edits.
            _bUpdating = true;
            try
            {
                // Any positive value from IsVisible counts as on, not only 1.
                _checkVisible.IsOn = AlvoZoNET.IsVisible(MeshSettingsSectionId) > 0;
                _grpColor.Enabled = _checkVisible.IsOn;
                // Mode 0 checks the colour radio, 1 the texture radio and 2 the fixed radio; any
                // other value leaves all three unchecked.
                _radioColorColor.Checked = AlvoZoNET.GetMode(MeshColorModeSettingsSectionId) == 0;
                _radioColorTexture.Checked = AlvoZoNET.GetMode(MeshColorModeSettingsSectionId) == 1;
                _radioColorFixed.Checked = AlvoZoNET.GetMode(MeshColorModeSettingsSectionId) == 2;
                // Color.FromArgb throws ArgumentException if any component is outside 0 to 255;
                // the catch below logs it and shows an error dialog.
                var color = System.Drawing.Color.FromArgb(
                    AlvoZoNET.GetColorAlpha(MeshFixedColorSettingsSectionId),
                    AlvoZoNET.GetColorRed(MeshFixedColorSettingsSectionId),
                    AlvoZoNET.GetColorGreen(MeshFixedColorSettingsSectionId),
                    AlvoZoNET.GetColorBlue(MeshFixedColorSettingsSectionId));
                _ceColor.Color = color;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // Cleared even after an exception, otherwise every later user edit would be
                // ignored as a refresh.
                _bUpdating = false;
            }
        }

        protected override void InitializeUi()
        {
            try
            {
                // Update UI
                UpdateSettings();

                // Only a result of exactly 1 unlocks the panel; any other value leaves the enabled
                // state and lock glyph as they were.
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    // The chained assignment enables both the content panel and the control
                    // itself.
                    _pnlContent.Enabled = Enabled = true;
                    // Update status bar items
                    _barItemMesh.Glyph = Resources.imgLockOpen16;
                    _barItemMesh.Hint = Resources.strFeatureUnlocked;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        protected override void ResetUi()
        {
            try
            {
            }
            finally
            {
                // Update status bar items
                _barItemMesh.Glyph = Resources.imgLock16;
                _barItemMesh.Hint = Resources.strFeatureLocked;
                // Mirrors the unlock in InitializeUi, disabling the panel and the control
                // together.
                _pnlContent.Enabled = Enabled = false;
                // Clears the unsaved-changes flag that the edit handlers set.
                Dirty = false;
            }
        }

        private void OnSettingsChanged()
        {
            if (!IsHandleCreated)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(OnSettingsChanged));
            }
            else
            {
                UpdateSettings();
            }
        }

        private void OnColorRadioCheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio in the group also clears another, which raises CheckedChanged
            // too; only the newly checked edit goes on to write a mode.
            if (_bUpdating || !((DevExpress.XtraEditors.CheckEdit)sender).Checked)
            {
                return;
            }

            try
            {
                if (sender == _radioColorColor)
                {
                    AlvoZoNET.SetMode(MeshColorModeSettingsSectionId, 0);
                }
                else if (sender == _radioColorTexture)
                {
                    AlvoZoNET.SetMode(MeshColorModeSettingsSectionId, 1);
                }
                else if (sender == _radioColorFixed)
                {
                    AlvoZoNET.SetMode(MeshColorModeSettingsSectionId, 2);
                }
                // Reads the stored mode back so the radios show what AlvoZoNET kept; the guard is
                // false here, so this refresh runs.
                UpdateSettings();
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnVisibleSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            try
            {
                AlvoZoNET.SetVisible(MeshSettingsSectionId, _checkVisible.IsOn ? 1 : 0);
                // Firing the event brings OnSettingsChanged back into this form, whose refresh
                // sets the colour group's Enabled from the stored visibility; switching off stores
                // 0, the refresh reads 0 and the group is disabled.
                AlvoZoNET.FireSettingsChangedEvent();
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnColorChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            // SetColor takes red, green, blue, alpha in that order, whereas FromArgb in
            // UpdateSettings takes alpha first; no settings event is fired here, unlike the
            // visibility toggle.
            try
            {
                // The picked colour goes to the fixed-colour section that UpdateSettings reads
                // back, so a refresh keeps it.
                AlvoZoNET.SetColor(MeshFixedColorSettingsSectionId, _ceColor.Color.R, _ceColor.Color.G, _ceColor.Color.B, _ceColor.Color.A);
                Dirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        /// <summary> 
        /// Bereinigen aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeshForm));
            _grpColor = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            _radioColorColor = new DevExpress.XtraEditors.CheckEdit();
            _ceColor = new DevExpress.XtraEditors.ColorPickEdit();
            _radioColorFixed = new DevExpress.XtraEditors.CheckEdit();
            _radioColorTexture = new DevExpress.XtraEditors.CheckEdit();
            _checkVisible = new DevExpress.XtraEditors.ToggleSwitch();
            _pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_mgrBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_grpColor)).BeginInit();
            _grpColor.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_radioColorColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_ceColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioColorFixed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioColorTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_checkVisible.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(_hlpProvider, "_hlpProvider");
            // 
            // _pnlContent
            // 
            _pnlContent.Controls.Add(_grpColor);
            _pnlContent.Controls.Add(_checkVisible);
            resources.ApplyResources(_pnlContent, "_pnlContent");
            // 
            // _barStatus
            // 
            _barStatus.OptionsBar.AllowQuickCustomization = false;
            _barStatus.OptionsBar.DisableClose = true;
            _barStatus.OptionsBar.DisableCustomization = true;
            _barStatus.OptionsBar.DrawDragBorder = false;
            _barStatus.OptionsBar.UseWholeRow = true;
            // 
            // _grpColor
            // 
            resources.ApplyResources(_grpColor, "_grpColor");
            _grpColor.Controls.Add(tableLayoutPanel2);
            _grpColor.Name = "_grpColor";
            _hlpProvider.SetShowHelp(_grpColor, ((bool)(resources.GetObject("_grpColor.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(_radioColorColor, 0, 0);
            tableLayoutPanel2.Controls.Add(_ceColor, 1, 2);
            tableLayoutPanel2.Controls.Add(_radioColorFixed, 0, 2);
            tableLayoutPanel2.Controls.Add(_radioColorTexture, 0, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            _hlpProvider.SetShowHelp(tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _radioColorColor
            // 
            resources.ApplyResources(_radioColorColor, "_radioColorColor");
            _radioColorColor.Name = "_radioColorColor";
            _radioColorColor.Properties.Appearance.Options.UseFont = true;
            _radioColorColor.Properties.AutoWidth = true;
            _radioColorColor.Properties.Caption = resources.GetString("_radioColorColor.Properties.Caption");
            _radioColorColor.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            _radioColorColor.Properties.RadioGroupIndex = 0;
            _hlpProvider.SetShowHelp(_radioColorColor, ((bool)(resources.GetObject("_radioColorColor.ShowHelp"))));
            _radioColorColor.TabStop = false;
            _radioColorColor.CheckedChanged += new System.EventHandler(OnColorRadioCheckedChanged);
            // 
            // _ceColor
            // 
            resources.ApplyResources(_ceColor, "_ceColor");
            _ceColor.Name = "_ceColor";
            _ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceColor.Properties.Buttons"))))});
            _ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _hlpProvider.SetShowHelp(_ceColor, ((bool)(resources.GetObject("_ceColor.ShowHelp"))));
            _ceColor.EditValueChanged += new System.EventHandler(OnColorChanged);
            // 
            // _radioColorFixed
            // 
            resources.ApplyResources(_radioColorFixed, "_radioColorFixed");
            _radioColorFixed.Name = "_radioColorFixed";
            _radioColorFixed.Properties.Appearance.Options.UseFont = true;
            _radioColorFixed.Properties.AutoWidth = true;
            _radioColorFixed.Properties.Caption = resources.GetString("_radioColorFixed.Properties.Caption");
            _radioColorFixed.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            _radioColorFixed.Properties.RadioGroupIndex = 0;
            _hlpProvider.SetShowHelp(_radioColorFixed, ((bool)(resources.GetObject("_radioColorFixed.ShowHelp"))));
            _radioColorFixed.TabStop = false;
            _radioColorFixed.CheckedChanged += new System.EventHandler(OnColorRadioCheckedChanged);
            // 
            // _radioColorTexture
            // 
            resources.ApplyResources(_radioColorTexture, "_radioColorTexture");
            _radioColorTexture.Name = "_radioColorTexture";
            _radioColorTexture.Properties.Appearance.Options.UseFont = true;
            _radioColorTexture.Properties.AutoWidth = true;
            _radioColorTexture.Properties.Caption = resources.GetString("_radioColorTexture.Properties.Caption");
            _radioColorTexture.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            _radioColorTexture.Properties.RadioGroupIndex = 0;
            _hlpProvider.SetShowHelp(_radioColorTexture, ((bool)(resources.GetObject("_radioColorTexture.ShowHelp"))));
            _radioColorTexture.TabStop = false;
            _radioColorTexture.CheckedChanged += new System.EventHandler(OnColorRadioCheckedChanged);
            // 
            // _checkVisible
            // 
            resources.ApplyResources(_checkVisible, "_checkVisible");
            _checkVisible.Name = "_checkVisible";
            _checkVisible.Properties.AutoWidth = true;
            _checkVisible.Properties.OffText = resources.GetString("_checkVisible.Properties.OffText");
            _checkVisible.Properties.OnText = resources.GetString("_checkVisible.Properties.OnText");
            _hlpProvider.SetShowHelp(_checkVisible, ((bool)(resources.GetObject("_checkVisible.ShowHelp"))));
            _checkVisible.Toggled += new System.EventHandler(OnVisibleSwitchToggled);
            // 
            // MeshForm
            // 
            Appearance.Font = ((System.Drawing.Font)(resources.GetObject("MeshForm.Appearance.Font")));
            Appearance.Options.UseFont = true;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            _hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            LargeIcon = global::AlvoZo.Properties.Resources.imgMesh32;
            Name = "MeshForm";
            _hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            SmallIcon = global::AlvoZo.Properties.Resources.imgMesh16;
            _pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_mgrBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_grpColor)).EndInit();
            _grpColor.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_radioColorColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_ceColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_radioColorFixed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_radioColorTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_checkVisible.Properties)).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Enabled only while the visibility switch is on, as set in UpdateSettings.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl _grpColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.CheckEdit _radioColorColor;
        private DevExpress.XtraEditors.ColorPickEdit _ceColor;
        private DevExpress.XtraEditors.CheckEdit _radioColorFixed;
        private DevExpress.XtraEditors.CheckEdit _radioColorTexture;
        /// <summary>
        /// Toggled raises OnVisibleSwitchToggled, which stores 1 for on and 0 for off.
        /// </summary>
        private DevExpress.XtraEditors.ToggleSwitch _checkVisible;

        private System.ComponentModel.IContainer components;
    }
}
