/*
 * Shows a dialog for editing a FavoritesSettings object with a label toggle, a marker size spinner
 * and a color picker. OnLoad copies the settings into the controls while _bUpdating is set, so the
 * change handlers return early and don't write those values back. After that, each handler writes
 * the new value into the settings object held by the form. The label and color handlers also push
 * the change to AlvoZoNET, and every successful edit sets _bDirty. On closing, _bDirty becomes
 * DialogResult OK or Cancel.
 */
using System;
using System.Windows.Forms;
using AlvoZo.Properties;
using Shared.UI.Forms;
using AlvoZo.XML.Tools;
using log4net;
using AlvoZo.NET;

namespace AlvoZo.UI.Tools.Favorites
{
    public class FavoritesToolPropertiesForm : TemplateDialogForm
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ToggleSwitch _checkShowLabels;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.ColorPickEdit _ceColor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit _udMarkerSize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Set by any successful edit and never cleared, so one change is enough to make the dialog
        /// report OK.
        /// </summary>
        private bool _bDirty;

        private readonly FavoritesSettings _settings;
        /// <summary>
        /// Stays true only while OnLoad fills the controls, so the handlers tell user edits apart
        /// from loading.
        /// </summary>
        private bool _bUpdating;

        #endregion Variables

        #region Constructors

        public FavoritesToolPropertiesForm(FavoritesSettings settings)
        {
            InitializeComponent();

            _settings = settings;
            _bDirty = false;
        }

        #endregion Constructors

        #region Event Handlers

        private void OnMarkerSizeValueChanged(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;
            try
            {
                // The spinner holds a decimal and the setting is a float, so the value is narrowed
                // here.
                _settings.MapMarkerSize = Convert.ToSingle(_udMarkerSize.Value);

                _bDirty = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnShowLabelsSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            try
            {
                _settings.ObjectCategoryProperties.LabelsVisible = _checkShowLabels.IsOn;
                // The category is addressed by name, and visibility is passed as 1 for on and 0
                // for off.
                AlvoZoNET.SetObjectCategoryProperties(_settings.ObjectCategoryProperties.Name, _checkShowLabels.IsOn ? 1 : 0);
                _bDirty = true;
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
                return;

            try
            {
                _settings.ColorAlpha = _ceColor.Color.A;
                _settings.ColorRed   = _ceColor.Color.R;
                _settings.ColorGreen = _ceColor.Color.G;
                _settings.ColorBlue  = _ceColor.Color.B;
                // Object indices run from 0 up to the category's current count, and each object
                // gets the same four color components. With a count of 3, objects 0, 1 and 2 are
                // recolored.
                for (int i = 0; i < AlvoZoNET.GetObjectCount(_settings.ObjectCategoryProperties.Name); i++)
                    AlvoZoNET.SetObjectColor(i, _settings.ObjectCategoryProperties.Name, _settings.ColorRed, _settings.ColorGreen, _settings.ColorBlue, _settings.ColorAlpha);
                // Rendering is requested once, after all objects are recolored.
                AlvoZoNET.RequestRender();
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
                _checkShowLabels.IsOn = _settings.ObjectCategoryProperties.LabelsVisible;
                _udMarkerSize.Value   = Convert.ToDecimal(_settings.MapMarkerSize);
                // Color.FromArgb throws ArgumentException if any component is outside 0–255, and
                // the catch below reports it.
                _ceColor.Color        = System.Drawing.Color.FromArgb(_settings.ColorAlpha, _settings.ColorRed, _settings.ColorGreen, _settings.ColorBlue);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // Clearing the flag in finally matters: if it stayed set after a failed load,
                // every later edit would be ignored.
                _bUpdating = false;
            }
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Edits are applied as they happen, so Cancel only means nothing changed. It does not
            // undo anything.
            DialogResult = _bDirty ? DialogResult.OK : DialogResult.Cancel;
        }

        #endregion Event Handlers

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when managed disposal is requested and a
            // container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
                
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavoritesToolPropertiesForm));
            this._checkShowLabels = new DevExpress.XtraEditors.ToggleSwitch();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this._ceColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._udMarkerSize = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._checkShowLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udMarkerSize.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("resource"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("resource1"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _checkShowLabels
            // 
            resources.ApplyResources(this._checkShowLabels, "_checkShowLabels");
            this.tableLayoutPanel1.SetColumnSpan(this._checkShowLabels, 2);
            this._checkShowLabels.Name = "_checkShowLabels";
            this._checkShowLabels.Properties.AutoWidth = true;
            this._checkShowLabels.Properties.OffText = resources.GetString("_checkShowLabels.Properties.OffText");
            this._checkShowLabels.Properties.OnText = resources.GetString("_checkShowLabels.Properties.OnText");
            this._hlpProvider.SetShowHelp(this._checkShowLabels, ((bool)(resources.GetObject("_checkShowLabels.ShowHelp"))));
            this._checkShowLabels.Toggled += OnShowLabelsSwitchToggled;
            this._checkShowLabels.Click += OnShowLabelsSwitchToggled;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this._hlpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // _ceColor
            // 
            resources.ApplyResources(this._ceColor, "_ceColor");
            this.tableLayoutPanel1.SetColumnSpan(this._ceColor, 2);
            this._ceColor.Name = "_ceColor";
            this._ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_ceColor.Properties.Buttons"))))});
            this._ceColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp(this._ceColor, ((bool)(resources.GetObject("_ceColor.ShowHelp"))));
            this._ceColor.EditValueChanged += OnColorChanged;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _udMarkerSize
            // 
            resources.ApplyResources(this._udMarkerSize, "_udMarkerSize");
            this._udMarkerSize.Name = "_udMarkerSize";
            this._udMarkerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_udMarkerSize.Properties.Buttons"))))});
            this._udMarkerSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._udMarkerSize.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udMarkerSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._udMarkerSize.Properties.Mask.EditMask = resources.GetString("_udMarkerSize.Properties.Mask.EditMask");
            this._udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat")));
            this._udMarkerSize.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udMarkerSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._hlpProvider.SetShowHelp(this._udMarkerSize, ((bool)(resources.GetObject("_udMarkerSize.ShowHelp"))));
            this._udMarkerSize.ValueChanged += OnMarkerSizeValueChanged;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._ceColor, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._udMarkerSize, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this._checkShowLabels, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // FavoritesToolPropertiesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FavoritesToolPropertiesForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += OnClosing;
            this.Load += OnLoad;
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._checkShowLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udMarkerSize.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Methods
    }
}
