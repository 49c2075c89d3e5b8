/*
 * Lets the user edit a ProfileSettings object in place: the profile color, whether the profile
 * region is shown, and the measurement category through an embedded customizer control. OnLoad
 * copies the settings into the controls. The change handlers then write each edit straight back
 * into the same settings object and set a dirty flag. When the form closes, that flag and the
 * customizer's own modified state decide whether it reports OK or Cancel. Any exception in loading
 * or in a handler is logged with log4net and shown to the user in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AlvoZo.XML.Tools;

using log4net;


namespace AlvoZo.UI.Tools.Profiles
{
   /// <summary>
   /// This dialog allows specifying the properties of the profile measurements.
   /// </summary>
   public class ProfilesToolPropertiesForm : global::Shared.UI.Forms.TemplateDialogForm
   {
      //
      // Data
      //
      private bool _bDirty;
      /// <summary>
      /// The caller's settings object; every edit is written into it as soon as a control changes,
      /// not when the dialog closes.
      /// </summary>
      private readonly ProfileSettings _settings;
      /// <summary>
      /// Set while OnLoad copies settings into the controls, so the change handlers ignore the
      /// events those assignments raise.
      /// </summary>
      private bool _bUpdating;

      //
      // Controls
      //
      private System.ComponentModel.IContainer components = null;
      private AlvoZo.UI.Controls.MeasurementCategoryCustomizer _ctrlCustomizer;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private DevExpress.XtraEditors.ColorPickEdit _cpColor;
      private DevExpress.XtraEditors.LabelControl labelControl2;
      private DevExpress.XtraEditors.CheckEdit _checkShowRegion;


      /// <summary>
      /// Constructor
      /// </summary>
      public ProfilesToolPropertiesForm(ProfileSettings settings) : base()
      {
         InitializeComponent();

         _settings = settings;
         _bDirty = false;
         _ctrlCustomizer.MeasurementCategory = settings.MeasurementCategoryProperties;
      }


      /// <summary>
      /// Called when the form is loaded
      /// </summary>
      private void OnLoad(object sender, EventArgs e)
      {
         _bUpdating = true;
         try
         {
            _ctrlCustomizer.MeasurementCategory = _settings.MeasurementCategoryProperties;
            // Settings hold the color as four separate channels; for example alpha 255, red 0,
            // green 128, blue 0 gives an opaque green.
            _cpColor.Color = Color.FromArgb(_settings.ColorAlpha, _settings.ColorRed, _settings.ColorGreen, _settings.ColorBlue);
            _checkShowRegion.Checked = _settings.ShowProfileRegion;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(GetType());
            log.Error(ex.Message, ex);

            global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
         }
         // Cleared after the try/catch, so the handlers respond again even when loading failed,
         // because the catch does not rethrow.
         _bUpdating = false;
      }


      /// <summary>
      /// Called when the dialog is closing
      /// </summary>
      private void OnClosing(object sender, FormClosingEventArgs e)
      {
         // Reports only whether anything was edited, however the dialog was closed: OK if the
         // color or region flag changed or the customizer reports changes, Cancel otherwise.
         DialogResult = (_bDirty || _ctrlCustomizer.Modified) ? DialogResult.OK : DialogResult.Cancel;
      }


      /// <summary>
      /// Called when the line color property changes
      /// </summary>
      private void OnPathColorEditChanged(object sender, EventArgs e)
      {
         // Skips events caused by OnLoad filling the picker, which would otherwise overwrite every
         // profile's color and mark the form dirty.
         if (_bUpdating)
            { return; }

         try
         {
            _settings.ColorAlpha = _cpColor.Color.A;
            _settings.ColorRed = _cpColor.Color.R;
            _settings.ColorGreen = _cpColor.Color.G;
            _settings.ColorBlue = _cpColor.Color.B;

            // Each profile gets the picked color as well, replacing whatever color it had before.
            foreach (ProfileSettings.ProfileWrapper profile in _settings.Profiles)
            {
               profile.ColorAlpha = _cpColor.Color.A;
               profile.ColorRed = _cpColor.Color.R;
               profile.ColorGreen = _cpColor.Color.G;
               profile.ColorBlue = _cpColor.Color.B;
            }
            _bDirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(GetType());
            log.Error(ex.Message, ex);

            global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
         }
      }


      /// <summary>
      /// Called when the show-region property changes
      /// </summary>
      private void OnShowRegionCheckedChanged(object sender, EventArgs e)
      {
         // Ignores the CheckedChanged event raised when OnLoad sets the box.
         if (_bUpdating)
            { return; }

         try
         {
            _settings.ShowProfileRegion = _checkShowRegion.Checked;
            _bDirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(GetType());
            log.Error(ex.Message, ex);

            global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
         }
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only managed components are released here, and only when called from Dispose rather
         // than from a finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }


      /// <summary>
      /// Creates and lays out the controls of the dialog
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesToolPropertiesForm));
         this._ctrlCustomizer = new AlvoZo.UI.Controls.MeasurementCategoryCustomizer();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         this._cpColor = new DevExpress.XtraEditors.ColorPickEdit();
         this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
         this._checkShowRegion = new DevExpress.XtraEditors.CheckEdit();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._cpColor.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._checkShowRegion.Properties)).BeginInit();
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
         // tableLayoutPanel1
         //
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this._cpColor, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this._checkShowRegion, 1, 1);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
         //
         // labelControl1
         //
         resources.ApplyResources(this.labelControl1, "labelControl1");
         this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
         this.labelControl1.Name = "labelControl1";
         this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
         //
         // _cpColor
         //
         resources.ApplyResources(this._cpColor, "_cpColor");
         this._cpColor.Name = "_cpColor";
         this._cpColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_cpColor.Properties.Buttons"))))});
         this._cpColor.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
         this._hlpProvider.SetShowHelp(this._cpColor, ((bool)(resources.GetObject("_cpColor.ShowHelp"))));
         this._cpColor.EditValueChanged += new System.EventHandler(this.OnPathColorEditChanged);
         //
         // labelControl2
         //
         resources.ApplyResources(this.labelControl2, "labelControl2");
         this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
         this.labelControl2.Name = "labelControl2";
         this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
         //
         // _checkShowRegion
         //
         resources.ApplyResources(this._checkShowRegion, "_checkShowRegion");
         this._checkShowRegion.Name = "_checkShowRegion";
         this._checkShowRegion.Properties.Caption = resources.GetString("_checkShowRegion.Properties.Caption");
         this._checkShowRegion.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
         this._hlpProvider.SetShowHelp(this._checkShowRegion, ((bool)(resources.GetObject("_checkShowRegion.ShowHelp"))));
         this._checkShowRegion.CheckedChanged += new System.EventHandler(this.OnShowRegionCheckedChanged);
         //
         // ProfilesToolPropertiesForm
         //
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.tableLayoutPanel1);
         this.Controls.Add(this._ctrlCustomizer);
         this.Name = "ProfilesToolPropertiesForm";
         this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
         this.Load += new System.EventHandler(this.OnLoad);
         this.Controls.SetChildIndex(this._ctrlCustomizer, 0);
         this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this._cpColor.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._checkShowRegion.Properties)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
