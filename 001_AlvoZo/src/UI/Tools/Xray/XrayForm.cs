/*
 * A tool panel whose three track bars edit the point cloud, panorama and geo raster transparency
 * factors held by AlvoZoNET. Slider positions 0 to 100 map to factors 0.0 to 1.0. Moving a slider
 * writes its factor and fires the shared settings-changed event. The form also listens to that
 * event and answers by reading all three factors back into the sliders. InitializeUi unlocks the
 * panel only when a model is loaded, and ResetUi locks it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.Xray
{
   internal class XrayForm : TemplateToolControl
   {
      /// <summary>
      /// Status-bar item whose glyph and hint show whether the panel is locked or unlocked; it is
      /// created in the locked state.
      /// </summary>
      private readonly BarStaticItem _barItemXray;
      /// <summary>
      /// Re-entrancy guard shared by UpdateSettings and the three scroll handlers. Setting a
      /// slider's Value raises ValueChanged, and without this guard that would write the same
      /// factor back and fire the settings event again.
      /// </summary>
      private bool _bUpdating;
      private System.ComponentModel.IContainer components;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public XrayForm()
      {
         InitializeComponent();
         // The event may be raised off the UI thread; OnSettingsChanged marshals it before any
         // control is touched.
         AlvoZoNET.SettingsChanged += OnSettingsChanged;

         _barItemXray = new BarStaticItem
                        {
                           Glyph = Resources.imgLock16,
                           Hint = Resources.strFeatureLocked,
                           PaintStyle = BarItemPaintStyle.CaptionGlyph,
                           Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
                        };
         _barStatus.ItemLinks.Add(_barItemXray);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void UpdateSettings()
      {
         // Skips the read when the library is not initialized, when no handle exists yet, or when
         // a scroll handler is mid-write.
         if (!AlvoZoNET.IsInitialized || !IsHandleCreated || _bUpdating)
            return;
         _bUpdating = true;
         try
         {
            // A factor of 0.37 becomes 37f and Convert.ToInt32 rounds it to slider position 37;
            // exceptions from the reads are logged and shown below.
            _trackPointcloudTransparency.Value = Convert.ToInt32(AlvoZoNET.GetFactor((int)AlvoZoNET.AlvoZoColorFactor.PANO3D_COLOR_POINTCLOUD) * 100f);
            _trackPanoramaTransparency.Value = Convert.ToInt32(AlvoZoNET.GetFactor((int)AlvoZoNET.AlvoZoColorFactor.PANO3D_COLOR_PANORAMA) * 100f);
            _trackRasterTransparency.Value = Convert.ToInt32(AlvoZoNET.GetFactor((int)AlvoZoNET.AlvoZoColorFactor.PANO3D_COLOR_GEO_RASTER) * 100f);
         }
         catch (Exception e)
         {
            LogManager.GetLogger(GetType()).Error(e.Message, e);
            TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
         }
         finally
         {
            _bUpdating = false;
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      protected override void InitializeUi()
      {
         try
         {
            UpdateSettings();
            // IsModelLoaded reports through an int compared with 1; for any other value the panel
            // keeps the disabled, locked state that ResetUi leaves.
            if (AlvoZoNET.IsModelLoaded() == 1)
            {
               // The chained assignment enables both the content panel and the control itself.
               _pnlContent.Enabled = Enabled = true;
               _barItemXray.Glyph = Resources.imgLockOpen16;
               _barItemXray.Hint = Resources.strFeatureUnlocked;
            }
         }
         catch (Exception e)
         {
            LogManager.GetLogger(GetType()).Error(e.Message, e);
            TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      protected override void ResetUi()
      {
         try
         {
         }
         finally
         {
            // Puts back the locked glyph and hint from the constructor, disables input and clears
            // Dirty so that no pending change is reported.
            _barItemXray.Glyph = Resources.imgLock16;
            _barItemXray.Hint = Resources.strFeatureLocked;
            _pnlContent.Enabled = Enabled = false;
            Dirty = false;
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void OnSettingsChanged()
      {
         // Without a handle there is nothing to update, and BeginInvoke would fail.
         if (!IsHandleCreated)
            return;
         // Queues this same method on the UI thread; that second call sees InvokeRequired false
         // and runs UpdateSettings.
         if (InvokeRequired)
            BeginInvoke(new MethodInvoker(OnSettingsChanged));
         else
            UpdateSettings();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void OnPointcloudTransparencyScroll(object sender, EventArgs e)
      {
         if (_bUpdating)
            return;
         _bUpdating = true;
         try
         {
            // Position 45 becomes factor 0.45.
            var fTrans = _trackPointcloudTransparency.Value / 100f;
            AlvoZoNET.SetFactor((int)AlvoZoNET.AlvoZoColorFactor.PANO3D_COLOR_POINTCLOUD, fTrans);
            // If the event comes back synchronously on this thread, UpdateSettings returns at once
            // because _bUpdating is still true; other listeners see the new factor.
            AlvoZoNET.FireSettingsChangedEvent();
         }
         catch (Exception ex)
         {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _bUpdating = false;
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void OnPanoramaTransparencyScroll(object sender, EventArgs e)
      {
         if (_bUpdating)
            return;
         _bUpdating = true;
         try
         {
            // Same flow as the point cloud handler, using the panorama factor.
            var fTrans = _trackPanoramaTransparency.Value / 100f;
            AlvoZoNET.SetFactor((int)AlvoZoNET.AlvoZoColorFactor.PANO3D_COLOR_PANORAMA, fTrans);
            AlvoZoNET.FireSettingsChangedEvent();
         }
         catch (Exception ex)
         {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _bUpdating = false;
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void OnRasterTransparencyScroll(object sender, EventArgs e)
      {
         if (_bUpdating)
            return;
         _bUpdating = true;
         try
         {
            // Same flow as the point cloud handler, using the geo raster factor.
            var fTrans = _trackRasterTransparency.Value / 100f;
            AlvoZoNET.SetFactor((int)AlvoZoNET.AlvoZoColorFactor.PANO3D_COLOR_GEO_RASTER, fTrans);
            AlvoZoNET.FireSettingsChangedEvent();
         }
         catch (Exception ex)
         {
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
         }
         finally
         {
            _bUpdating = false;
         }
      }


      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      protected override void Dispose(bool disposing)
      {
         // Releases only the designer's component container, then lets the base class dispose its
         // own parts.
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XrayForm));
         this._grpPointcloud = new DevExpress.XtraEditors.GroupControl();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this._trackRasterTransparency = new DevExpress.XtraEditors.TrackBarControl();
         this._trackPanoramaTransparency = new DevExpress.XtraEditors.TrackBarControl();
         this._trackPointcloudTransparency = new DevExpress.XtraEditors.TrackBarControl();
         this._peRaster = new DevExpress.XtraEditors.PictureEdit();
         this._pePanorama = new DevExpress.XtraEditors.PictureEdit();
         this._pePointcloud = new DevExpress.XtraEditors.PictureEdit();
         this._pnlContent.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._grpPointcloud)).BeginInit();
         this._grpPointcloud.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._trackRasterTransparency)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackRasterTransparency.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPanoramaTransparency)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPanoramaTransparency.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPointcloudTransparency)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPointcloudTransparency.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._peRaster.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._pePanorama.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._pePointcloud.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // _hlpProvider
         // 
         resources.ApplyResources(this._hlpProvider, "_hlpProvider");
         // 
         // _pnlContent
         // 
         this._pnlContent.Controls.Add(this._grpPointcloud);
         resources.ApplyResources(this._pnlContent, "_pnlContent");
         // 
         // _barStatus
         // 
         this._barStatus.OptionsBar.AllowQuickCustomization = false;
         this._barStatus.OptionsBar.DisableClose = true;
         this._barStatus.OptionsBar.DisableCustomization = true;
         this._barStatus.OptionsBar.DrawDragBorder = false;
         this._barStatus.OptionsBar.UseWholeRow = true;
         // 
         // _grpPointcloud
         // 
         resources.ApplyResources(this._grpPointcloud, "_grpPointcloud");
         this._grpPointcloud.Controls.Add(this.tableLayoutPanel1);
         this._grpPointcloud.Name = "_grpPointcloud";
         this._hlpProvider.SetShowHelp(this._grpPointcloud, ((bool)(resources.GetObject("_grpPointcloud.ShowHelp"))));
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this._trackRasterTransparency, 1, 2);
         this.tableLayoutPanel1.Controls.Add(this._trackPanoramaTransparency, 1, 1);
         this.tableLayoutPanel1.Controls.Add(this._trackPointcloudTransparency, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this._peRaster, 0, 2);
         this.tableLayoutPanel1.Controls.Add(this._pePanorama, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this._pePointcloud, 0, 0);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
         // 
         // _trackRasterTransparency
         // 
         resources.ApplyResources(this._trackRasterTransparency, "_trackRasterTransparency");
         this._trackRasterTransparency.Name = "_trackRasterTransparency";
         this._trackRasterTransparency.Properties.Maximum = 100;
         this._trackRasterTransparency.Properties.TickFrequency = 10;
         this._trackRasterTransparency.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
         this._hlpProvider.SetShowHelp(this._trackRasterTransparency, ((bool)(resources.GetObject("_trackRasterTransparency.ShowHelp"))));
         this._trackRasterTransparency.ValueChanged += new System.EventHandler(this.OnRasterTransparencyScroll);
         // 
         // _trackPanoramaTransparency
         // 
         resources.ApplyResources(this._trackPanoramaTransparency, "_trackPanoramaTransparency");
         this._trackPanoramaTransparency.Name = "_trackPanoramaTransparency";
         this._trackPanoramaTransparency.Properties.Maximum = 100;
         this._trackPanoramaTransparency.Properties.TickFrequency = 10;
         this._trackPanoramaTransparency.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
         this._hlpProvider.SetShowHelp(this._trackPanoramaTransparency, ((bool)(resources.GetObject("_trackPanoramaTransparency.ShowHelp"))));
         this._trackPanoramaTransparency.ValueChanged += new System.EventHandler(this.OnPanoramaTransparencyScroll);
         // 
         // _trackPointcloudTransparency
         // 
         resources.ApplyResources(this._trackPointcloudTransparency, "_trackPointcloudTransparency");
         this._trackPointcloudTransparency.Name = "_trackPointcloudTransparency";
         this._trackPointcloudTransparency.Properties.Maximum = 100;
         this._trackPointcloudTransparency.Properties.TickFrequency = 10;
         this._trackPointcloudTransparency.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
         this._hlpProvider.SetShowHelp(this._trackPointcloudTransparency, ((bool)(resources.GetObject("_trackPointcloudTransparency.ShowHelp"))));
         this._trackPointcloudTransparency.ValueChanged += new System.EventHandler(this.OnPointcloudTransparencyScroll);
         // 
         // _peRaster
         // 
         resources.ApplyResources(this._peRaster, "_peRaster");
         this._peRaster.EditValue = global::AlvoZo.Properties.Resources.imgMap32;
         this._peRaster.MenuManager = this._mgrBar;
         this._peRaster.Name = "_peRaster";
         this._peRaster.Properties.AllowFocused = false;
         this._peRaster.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_peRaster.Properties.Appearance.BackColor")));
         this._peRaster.Properties.Appearance.Options.UseBackColor = true;
         this._peRaster.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this._peRaster.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
         this._peRaster.Properties.ReadOnly = true;
         this._peRaster.Properties.ShowMenu = false;
         this._peRaster.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
         this._hlpProvider.SetShowHelp(this._peRaster, ((bool)(resources.GetObject("_peRaster.ShowHelp"))));
         // 
         // _pePanorama
         // 
         resources.ApplyResources(this._pePanorama, "_pePanorama");
         this._pePanorama.EditValue = global::AlvoZo.Properties.Resources.imgPanorama32;
         this._pePanorama.MenuManager = this._mgrBar;
         this._pePanorama.Name = "_pePanorama";
         this._pePanorama.Properties.AllowFocused = false;
         this._pePanorama.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pePanorama.Properties.Appearance.BackColor")));
         this._pePanorama.Properties.Appearance.Options.UseBackColor = true;
         this._pePanorama.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this._pePanorama.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
         this._pePanorama.Properties.ReadOnly = true;
         this._pePanorama.Properties.ShowMenu = false;
         this._pePanorama.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
         this._hlpProvider.SetShowHelp(this._pePanorama, ((bool)(resources.GetObject("_pePanorama.ShowHelp"))));
         // 
         // _pePointcloud
         // 
         resources.ApplyResources(this._pePointcloud, "_pePointcloud");
         this._pePointcloud.EditValue = global::AlvoZo.Properties.Resources.imgPoints32;
         this._pePointcloud.MenuManager = this._mgrBar;
         this._pePointcloud.Name = "_pePointcloud";
         this._pePointcloud.Properties.AllowFocused = false;
         this._pePointcloud.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pePointcloud.Properties.Appearance.BackColor")));
         this._pePointcloud.Properties.Appearance.Options.UseBackColor = true;
         this._pePointcloud.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this._pePointcloud.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
         this._pePointcloud.Properties.ReadOnly = true;
         this._pePointcloud.Properties.ShowMenu = false;
         this._pePointcloud.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
         this._hlpProvider.SetShowHelp(this._pePointcloud, ((bool)(resources.GetObject("_pePointcloud.ShowHelp"))));
         // 
         // Appearance
         // 
         this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("XrayForm.Appearance.Font")));
         this.Appearance.Options.UseFont = true;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         resources.ApplyResources(this, "$this");
         this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("XrayForm.HelpNavigator"))));
         this.LargeIcon = global::AlvoZo.Properties.Resources.imgTransparency32;
         this.Name = "XrayForm";
         this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
         this.SmallIcon = global::AlvoZo.Properties.Resources.imgTransparency16;
         this._pnlContent.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._grpPointcloud)).EndInit();
         this._grpPointcloud.ResumeLayout(false);
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this._trackRasterTransparency.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackRasterTransparency)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPanoramaTransparency.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPanoramaTransparency)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPointcloudTransparency.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._trackPointcloudTransparency)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._peRaster.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._pePanorama.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._pePointcloud.Properties)).EndInit();
         this.ResumeLayout(false);

      }
      /// <summary>
      /// Designer-created controls: a group holding a table with an icon in column 0 and a 0 to 100
      /// slider in column 1 for each of the three layers.
      /// </summary>
      private DevExpress.XtraEditors.GroupControl _grpPointcloud;
      private DevExpress.XtraEditors.TrackBarControl _trackPanoramaTransparency;
      private DevExpress.XtraEditors.TrackBarControl _trackPointcloudTransparency;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private DevExpress.XtraEditors.TrackBarControl _trackRasterTransparency;
      private DevExpress.XtraEditors.PictureEdit _peRaster;
      private DevExpress.XtraEditors.PictureEdit _pePanorama;
      private DevExpress.XtraEditors.PictureEdit _pePointcloud;
   }
}
