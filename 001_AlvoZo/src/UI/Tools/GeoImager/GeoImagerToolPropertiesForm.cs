/*
 * A properties dialog that edits a GeoImagerSettings object in place. OnLoad copies five settings
 * values into three toggle switches and two spin editors, with _bUpdating set so that their change
 * events do nothing. After that, each event handler writes its control's value straight back to
 * the shared settings object and sets _bDirty. When the form closes, DialogResult reports whether
 * any value was written. Cancel does not undo values already written.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using log4net;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.GeoImager
{
    /// <summary>
    /// InitializeComponent also sets up _lblTitle, _lblDescription and _hlpProvider, which this
    /// class uses but does not declare, so they come from TemplateDialogForm.
    /// </summary>
    public class GeoImagerToolPropertiesForm : TemplateDialogForm
    {
        /// <summary>
        /// Set after every successful write to _settings and never cleared. Toggling a switch on
        /// and then back off still leaves the form dirty.
        /// </summary>
        private bool _bDirty;

        /// <summary>
        /// The caller's own instance, not a copy, so the caller sees every edit as soon as the
        /// handler runs.
        /// </summary>
        private readonly GeoImagerSettings _settings;

        /// <summary>
        /// Assigning IsOn or Value in OnLoad raises Toggled or ValueChanged. Without this guard,
        /// loading the form would write the same values back and mark it dirty.
        /// </summary>
        private bool _bUpdating;

        private IContainer components;

        private LabelControl label2;

        private LabelControl label3;

        private SpinEdit _udMarkerSize;

        private TableLayoutPanel tableLayoutPanel1;

        private LabelControl labelControl1;

        private ToggleSwitch _checkShowLabels;

        private LabelControl labelControl4;

        private ToggleSwitch _checkRelativeHeightOffset;

        private LabelControl labelControl2;

        private LabelControl labelControl3;

        private SpinEdit _udHeightOffset;

        private LabelControl labelControl5;

        private ToggleSwitch _checkBackup;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoImagerToolPropertiesForm(GeoImagerSettings settings)
        {
            // The controls are created and their handlers wired here, but they are not filled
            // until Load, after _settings has been stored.
            InitializeComponent();
            this._settings = settings;
            this._bDirty = false;
        }

        #region UI-Events
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowLabelsSwitchToggled(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            // If the setter throws, the error is logged and shown, and _bDirty stays unchanged for
            // this edit.
            try
            {
                this._settings.LabelsVisible = this._checkShowLabels.IsOn;
                this._bDirty = true;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRelativeOffsetSwitchToggled(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            try
            {
                this._settings.RelativeToTerrain = this._checkRelativeHeightOffset.IsOn;
                this._bDirty = true;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackupSwitchToggled(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            try
            {
                this._settings.IncludeInBackup = this._checkBackup.IsOn;
                this._bDirty = true;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMarkerSizeValueChanged(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            try
            {
                // The spin editor holds a decimal, which is converted to the float that MarkerSize
                // takes; for example, 2.5m becomes 2.5f.
                this._settings.MarkerSize = Convert.ToSingle(this._udMarkerSize.Value);
                this._bDirty = true;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeightOffsetValueChanged(object sender, EventArgs e)
        {
            if (this._bUpdating)
            {
                return;
            }

            try
            {
                // Same conversion as the marker size. Negative offsets are allowed, since the
                // editor's minimum is negative.
                this._settings.HeightOffset = Convert.ToSingle(this._udHeightOffset.Value);
                this._bDirty = true;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoad(object sender, EventArgs e)
        {
            // The flag is raised before any control is assigned and lowered in finally, so the
            // handlers work again even if loading fails partway.
            this._bUpdating = true;
            try
            {
                this._checkShowLabels.IsOn = this._settings.LabelsVisible;
                // If a conversion or assignment here throws, the controls after it keep their
                // designer values, and the user's later edits write those values back.
                this._udMarkerSize.Value = Convert.ToDecimal(this._settings.MarkerSize);
                this._checkRelativeHeightOffset.IsOn = this._settings.RelativeToTerrain;
                this._udHeightOffset.Value = Convert.ToDecimal(this._settings.HeightOffset);
                this._checkBackup.IsOn = this._settings.IncludeInBackup;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exception, true);
            }
            finally
            {
                this._bUpdating = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // This runs whichever button or path closed the form and replaces any DialogResult
            // that was set before. OK means at least one setting was written; Cancel means none
            // was.
            base.DialogResult = (this._bDirty ? DialogResult.OK : DialogResult.Cancel);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only components created by the designer container are disposed here; the base class
            // disposes the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resources and attaches the five change handlers and
        /// the Load and FormClosing handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GeoImagerToolPropertiesForm));
            label2 = new LabelControl();
            label3 = new LabelControl();
            _udMarkerSize = new SpinEdit();
            tableLayoutPanel1 = new TableLayoutPanel();
            labelControl4 = new LabelControl();
            _checkRelativeHeightOffset = new ToggleSwitch();
            labelControl1 = new LabelControl();
            _checkShowLabels = new ToggleSwitch();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            _udHeightOffset = new SpinEdit();
            labelControl5 = new LabelControl();
            _checkBackup = new ToggleSwitch();
            ((ISupportInitialize)_udMarkerSize.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)_checkRelativeHeightOffset.Properties).BeginInit();
            ((ISupportInitialize)_checkShowLabels.Properties).BeginInit();
            ((ISupportInitialize)_udHeightOffset.Properties).BeginInit();
            ((ISupportInitialize)_checkBackup.Properties).BeginInit();
            SuspendLayout();
            _lblDescription.Appearance.Font = (Font)componentResourceManager.GetObject("_lblDescription.Appearance.Font");
            componentResourceManager.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, (bool)componentResourceManager.GetObject("_lblDescription.ShowHelp"));
            _lblTitle.Appearance.Font = (Font)componentResourceManager.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, (bool)componentResourceManager.GetObject("_lblTitle.ShowHelp"));
            componentResourceManager.ApplyResources(_lblTitle, "_lblTitle");
            componentResourceManager.ApplyResources(label2, "label2");
            label2.Appearance.Font = (Font)componentResourceManager.GetObject("label2.Appearance.Font");
            label2.Name = "label2";
            _hlpProvider.SetShowHelp(label2, (bool)componentResourceManager.GetObject("label2.ShowHelp"));
            componentResourceManager.ApplyResources(label3, "label3");
            label3.Name = "label3";
            _hlpProvider.SetShowHelp(label3, (bool)componentResourceManager.GetObject("label3.ShowHelp"));
            componentResourceManager.ApplyResources(_udMarkerSize, "_udMarkerSize");
            _udMarkerSize.Name = "_udMarkerSize";
            _udMarkerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)componentResourceManager.GetObject("_udSampling.Properties.Buttons"))
            });
            _udMarkerSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            _udMarkerSize.Properties.Increment = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            _udMarkerSize.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _udMarkerSize.Properties.Mask.EditMask = componentResourceManager.GetString("_udSampling.Properties.Mask.EditMask");
            _udMarkerSize.Properties.Mask.UseMaskAsDisplayFormat = (bool)componentResourceManager.GetObject("_udSampling.Properties.Mask.UseMaskAsDisplayFormat");
            _udMarkerSize.Properties.MaxValue = new decimal(new int[]
            {
                100,
                0,
                0,
                0
            });
            _udMarkerSize.Properties.MinValue = new decimal(new int[]
            {
                5,
                0,
                0,
                65536
            });
            _hlpProvider.SetShowHelp(_udMarkerSize, (bool)componentResourceManager.GetObject("_udSampling.ShowHelp"));
            _udMarkerSize.ValueChanged += OnMarkerSizeValueChanged;
            componentResourceManager.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(labelControl4, 2, 3);
            tableLayoutPanel1.Controls.Add(_checkRelativeHeightOffset, 1, 2);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(_udMarkerSize, 1, 1);
            tableLayoutPanel1.Controls.Add(label3, 2, 1);
            tableLayoutPanel1.Controls.Add(labelControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(_checkShowLabels, 1, 0);
            tableLayoutPanel1.Controls.Add(labelControl2, 0, 2);
            tableLayoutPanel1.Controls.Add(labelControl3, 0, 3);
            tableLayoutPanel1.Controls.Add(_udHeightOffset, 1, 3);
            tableLayoutPanel1.Controls.Add(labelControl5, 0, 5);
            tableLayoutPanel1.Controls.Add(_checkBackup, 1, 5);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)componentResourceManager.GetObject("tableLayoutPanel1.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl4, "labelControl4");
            labelControl4.Name = "labelControl4";
            _hlpProvider.SetShowHelp(labelControl4, (bool)componentResourceManager.GetObject("labelControl4.ShowHelp"));
            componentResourceManager.ApplyResources(_checkRelativeHeightOffset, "_checkRelativeHeightOffset");
            tableLayoutPanel1.SetColumnSpan(_checkRelativeHeightOffset, 2);
            _checkRelativeHeightOffset.Name = "_checkRelativeHeightOffset";
            _checkRelativeHeightOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _checkRelativeHeightOffset.Properties.OffText = componentResourceManager.GetString("_checkRelativeHeightOffset.Properties.OffText");
            _checkRelativeHeightOffset.Properties.OnText = componentResourceManager.GetString("_checkRelativeHeightOffset.Properties.OnText");
            _hlpProvider.SetShowHelp(_checkRelativeHeightOffset, (bool)componentResourceManager.GetObject("_checkRelativeHeightOffset.ShowHelp"));
            _checkRelativeHeightOffset.Toggled += OnRelativeOffsetSwitchToggled;
            componentResourceManager.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Appearance.Font = (Font)componentResourceManager.GetObject("labelControl1.Appearance.Font");
            labelControl1.Name = "labelControl1";
            _hlpProvider.SetShowHelp(labelControl1, (bool)componentResourceManager.GetObject("labelControl1.ShowHelp"));
            componentResourceManager.ApplyResources(_checkShowLabels, "_checkShowLabels");
            tableLayoutPanel1.SetColumnSpan(_checkShowLabels, 2);
            _checkShowLabels.Name = "_checkShowLabels";
            _checkShowLabels.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _checkShowLabels.Properties.OffText = componentResourceManager.GetString("_checkShowLabels.Properties.OffText");
            _checkShowLabels.Properties.OnText = componentResourceManager.GetString("_checkShowLabels.Properties.OnText");
            _hlpProvider.SetShowHelp(_checkShowLabels, (bool)componentResourceManager.GetObject("_checkShowLabels.ShowHelp"));
            _checkShowLabels.Toggled += OnShowLabelsSwitchToggled;
            componentResourceManager.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Appearance.Font = (Font)componentResourceManager.GetObject("labelControl2.Appearance.Font");
            labelControl2.Name = "labelControl2";
            _hlpProvider.SetShowHelp(labelControl2, (bool)componentResourceManager.GetObject("labelControl2.ShowHelp"));
            componentResourceManager.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Appearance.Font = (Font)componentResourceManager.GetObject("labelControl3.Appearance.Font");
            labelControl3.Name = "labelControl3";
            _hlpProvider.SetShowHelp(labelControl3, (bool)componentResourceManager.GetObject("labelControl3.ShowHelp"));
            componentResourceManager.ApplyResources(_udHeightOffset, "_udHeightOffset");
            _udHeightOffset.Name = "_udHeightOffset";
            _udHeightOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)componentResourceManager.GetObject("_udHeightOffset.Properties.Buttons"))
            });
            _udHeightOffset.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            _udHeightOffset.Properties.Increment = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            _udHeightOffset.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _udHeightOffset.Properties.Mask.EditMask = componentResourceManager.GetString("_udHeightOffset.Properties.Mask.EditMask");
            _udHeightOffset.Properties.Mask.UseMaskAsDisplayFormat = (bool)componentResourceManager.GetObject("_udHeightOffset.Properties.Mask.UseMaskAsDisplayFormat");
            _udHeightOffset.Properties.MaxValue = new decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            _udHeightOffset.Properties.MinValue = new decimal(new int[]
            {
                1000,
                0,
                0,
                int.MinValue
            });
            _hlpProvider.SetShowHelp(_udHeightOffset, (bool)componentResourceManager.GetObject("_udHeightOffset.ShowHelp"));
            _udHeightOffset.ValueChanged += OnHeightOffsetValueChanged;
            componentResourceManager.ApplyResources(labelControl5, "labelControl5");
            labelControl5.Appearance.Font = (Font)componentResourceManager.GetObject("labelControl5.Appearance.Font");
            labelControl5.Name = "labelControl5";
            _hlpProvider.SetShowHelp(labelControl5, (bool)componentResourceManager.GetObject("labelControl5.ShowHelp"));
            componentResourceManager.ApplyResources(_checkBackup, "_checkBackup");
            tableLayoutPanel1.SetColumnSpan(_checkBackup, 2);
            _checkBackup.Name = "_checkBackup";
            _checkBackup.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            _checkBackup.Properties.OffText = componentResourceManager.GetString("_checkBackup.Properties.OffText");
            _checkBackup.Properties.OnText = componentResourceManager.GetString("_checkBackup.Properties.OnText");
            _hlpProvider.SetShowHelp(_checkBackup, (bool)componentResourceManager.GetObject("_checkBackup.ShowHelp"));
            _checkBackup.Toggled += OnBackupSwitchToggled;
            AutoScaleMode = AutoScaleMode.Inherit;
            componentResourceManager.ApplyResources(this, "$this");
            Controls.Add(tableLayoutPanel1);
            Name = "GeoImagerToolPropertiesForm";
            _hlpProvider.SetShowHelp(this, (bool)componentResourceManager.GetObject("$this.ShowHelp"));
            FormClosing += OnClosing;
            Load += OnLoad;
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            ((ISupportInitialize)_udMarkerSize.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)_checkRelativeHeightOffset.Properties).EndInit();
            ((ISupportInitialize)_checkShowLabels.Properties).EndInit();
            ((ISupportInitialize)_udHeightOffset.Properties).EndInit();
            ((ISupportInitialize)_checkBackup.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
