/*
 * Shows a dialog that turns the current panorama into a little-planet projection, with a preview
 * and a JPEG export. When the form is shown, it prepares a temp folder and asks AlvoZoNET to
 * precache and then export the current panorama into it. The two ExportDone handlers chain these
 * steps, and each unsubscribes itself before subscribing the next. Preview and export both run
 * ProjectionMethod on a worker thread, which writes a project file from a text resource and runs
 * an external stitcher. OnProcessingFinished then returns to the UI thread to close the wait form
 * and show the result, and _thread serves as the busy flag for all of this.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using AlvoZo.NET;
using AlvoZo.Shared.Classes;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using Shared.Core;
using Shared.UI.Forms;

namespace AlvoZo.Exporter.LittlePlanet
{
  using Resources = global::AlvoZo.Properties.Resources;

  class LittlePlanetForm : TemplateDialogForm
  {
    /// <summary>
    /// Non-null while a projection runs and cleared by the worker's finally block; the button
    /// handlers and OnFormClosing check it to refuse new runs or closing.
    /// </summary>
    Thread _thread;
    /// <summary>
    /// Created in OnFormShown and deleted in OnFormClosing; holds the exported panorama, its
    /// resized copy, the project file and the preview image.
    /// </summary>
    string _strTempDirectory;

    public LittlePlanetForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shared completion path for initialization (bInitializing) and for projection runs (bPreview
    /// tells preview from export); a null ex means success.
    /// </summary>
    private void OnProcessingFinished(bool bInitializing, bool bPreview, Exception ex)
    {
      // Callers include the worker thread and AlvoZoNET callbacks, so control access is re-posted
      // to the UI thread; BeginInvoke returns without waiting.
      if (InvokeRequired)
        BeginInvoke(new MethodInvoker(() => OnProcessingFinished(bInitializing, bPreview, ex)));
      else
      {
        try
        {
          lock (this)
          {
            _mgrSplash.CloseWaitForm();

            if (ex != null)
            {
              if (bInitializing)
              {
                // After a failed initialization only closing the dialog remains possible.
                _grpParameters.Enabled = _btnExport.Enabled = false;
              }

              LogManager.GetLogger(GetType()).Error(ex.Message, ex);
              TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            else
            {
              _btnExport.Enabled = true;

              if (bInitializing)
              {
                _grpParameters.Enabled = true;

                // A successful initialization starts a first preview at the current zoom, 320
                // unless the slider was moved.
                OnUpdatePreviewBtnClick(this, EventArgs.Empty);
              }
              else
              {
                if (bPreview)
                {
                  string strFileName = Path.Combine(_strTempDirectory, "littlePlanetPreview.jpg");
                  CoreTools.TestFileAccess(strFileName, false);
                  // The pixels are copied into a new Bitmap because an image from Image.FromStream
                  // needs its stream open; the copy lets the file be closed and later deleted by
                  // the next preview run.
                  using (FileStream f = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                  using (Image img = Image.FromStream(f))
                    _picPreview.Image = new Bitmap(img);
                }
                else
                {
                  TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strExportProcessFinished, SystemIcons.Information, MessageBoxButtons.OK, null, null, true, null);

                  // Setting DialogResult closes the modal dialog after a finished export.
                  DialogResult = DialogResult.OK;
                }
              }
            }
          }
        }
        catch (Exception exUi)
        {
          LogManager.GetLogger(GetType()).Error(exUi.Message, exUi);
          TemplateMessageBox.ShowDialog(this, Resources.strError, exUi, true);
        }
      }
    }

    private void OnZoomTrackValueChanged(object sender, EventArgs e)
    {
      // Moving the slider only enables the button; the preview is regenerated when the user clicks
      // it.
      _btnUpdatePreview.Enabled = true;
    }

    private void OnUpdatePreviewBtnClick(object sender, EventArgs e)
    {
      // Ignored while a projection is still running.
      if (_thread != null)
        return;

      try
      {
        lock (this)
        {
          // Packed in the order ProjectionMethod unpacks them: preview flag, destination path,
          // zoom.
          object[] arrParams = new object[3] {
                        true, // preview
                        Path.Combine(_strTempDirectory, "littlePlanetPreview.jpg"), // destination file
                        _trackZoom.Value // zoom
                    };

          _thread = new Thread(ProjectionMethod);
          _thread.Start(arrParams);

          // Both buttons stay disabled until OnProcessingFinished; it re-enables export, while
          // preview waits for the next zoom change.
          _btnUpdatePreview.Enabled = false;
          _btnExport.Enabled = false;

          _mgrSplash.ShowWaitForm();
          _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
          _mgrSplash.SetWaitFormDescription(Resources.strExporting);
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    private void OnExportBtnClick(object sender, EventArgs e)
    {
      if (_thread != null)
        return;

      try
      {
        lock (this)
        {
          SaveFileDialog dialog = new SaveFileDialog();
          dialog.Filter = Resources.strJpegFileFilter;
          // Cancelling the save dialog starts nothing.
          if (dialog.ShowDialog(this) == DialogResult.OK)
          {
            object[] arrParams = new object[3] {
                            false, // preview
                            dialog.FileName, // destination file
                            _trackZoom.Value // zoom
                        };

            _thread = new Thread(ProjectionMethod);
            _thread.Start(arrParams);

            _btnUpdatePreview.Enabled = false;
            _btnExport.Enabled = false;

            _mgrSplash.ShowWaitForm();
            _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
            _mgrSplash.SetWaitFormDescription(Resources.strExporting);
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
      if (_thread != null)
      {
        // Closing is refused while the worker runs, so the temp folder is not deleted under it.
        e.Cancel = true;
        return;
      }

      // Both handlers are removed because the dialog may close before the initialization chain
      // ends; removing an unsubscribed handler has no effect.
      AlvoZoNET.ExportDone -= OnPanoramaPrecachingDone;
      AlvoZoNET.ExportDone -= OnPanoramaExportDone;

      try
      {
        Directory.Delete(_strTempDirectory, true);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        // A failed cleanup is only logged, and execution breaks into the debugger when one is
        // attached.
        if (Debugger.IsAttached) Debugger.Break();
      }
    }

    private void OnFormShown(object sender, EventArgs e)
    {
      try
      {
        lock (this)
        {
          _strTempDirectory = PathHelper.GetTempFolder("AlvoZo.LittlePlanet");

          // Leftover files from an earlier session are cleared first.
          if (Directory.Exists(_strTempDirectory))
            Directory.Delete(_strTempDirectory, true);

          Directory.CreateDirectory(_strTempDirectory);

          AlvoZoNET.ExportDone += OnPanoramaPrecachingDone;
          // The call returns at once; initialization continues in OnPanoramaPrecachingDone.
          AlvoZoNET.StartPanoramaPrecaching(AlvoZoNET.GetCurrentPanoramaImageIndex());

          _mgrSplash.ShowWaitForm();
          _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
          _mgrSplash.SetWaitFormDescription(Resources.strExporting);
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    private void OnPanoramaPrecachingDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
    {
      AlvoZoNET.ExportDone -= OnPanoramaPrecachingDone;

      // At least one item must succeed; iFailed, iTotal and the offsets are not used.
      if (iDone > 0)
      {
        AlvoZoNET.ExportDone += OnPanoramaExportDone;

        string strPanoramaImage = Path.Combine(_strTempDirectory, "panorama_exported.jpg");

        AlvoZoNET.StartPanoramaExport(strPanoramaImage, AlvoZoNET.GetCurrentPanoramaImageIndex());
      }
      else
        OnProcessingFinished(true, false, new Exception(Resources.strExportInitializationFailed));
    }

    private void OnPanoramaExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
    {
      AlvoZoNET.ExportDone -= OnPanoramaExportDone;

      if (iDone > 0)
      {
        try
        {
          string strPanoramaImage = Path.Combine(_strTempDirectory, "panorama_exported.jpg");
          string strResizedImage = Path.Combine(_strTempDirectory, "panorama_exported_resized.jpg");
          // Makes a quarter-size copy for faster previews, e.g. 8000x4000 becomes 2000x1000, saved
          // at quality 85.
          using (Bitmap bmpOriginal = new Bitmap(strPanoramaImage))
          using (Bitmap bmpResized = ImageProcessing.ResizeImage(bmpOriginal, bmpOriginal.Width / 4, bmpOriginal.Height / 4))
            ImageProcessing.SaveImage(strResizedImage, bmpResized, 85);

          OnProcessingFinished(true, false, null);
        }
        catch (Exception)
        {
          // Any load or resize error is reported as the generic initialization failure; the
          // original exception is dropped.
          OnProcessingFinished(true, false, new Exception(Resources.strExportInitializationFailed));
        }
      }
      else
        OnProcessingFinished(true, false, new Exception(Resources.strExportInitializationFailed));
    }

    private void ProjectionMethod(object objParam)
    {
      object[] arrParams = (object[])objParam;

      bool bPreview = (bool)arrParams[0];
      string strDestinationFile = (string)arrParams[1];
      int iZoom = (int)arrParams[2];

      try
      {
        //
        // Create PTGui project file
        //

        string strProjectFile = Path.Combine(_strTempDirectory, "littlePlanetPreview.pts");
        // Old outputs are removed first, so a leftover file cannot pass for this run's result.
        if (File.Exists(strProjectFile)) File.Delete(strProjectFile);
        if (File.Exists(strDestinationFile)) File.Delete(strDestinationFile);

        string strPanoramaImage = Path.Combine(_strTempDirectory, bPreview ? "panorama_exported_resized.jpg" : "panorama_exported.jpg");

        int iWidth;
        int iHeight;
        using (Image img = new Bitmap(strPanoramaImage))
        {
          iWidth = img.Width;
          iHeight = img.Height;
        }

        // The output is always 2:1: 1500x750 for a preview and 3000x1500 for an export.
        int iPreviewWidth = bPreview ? 1500 : 3000;
        int iPreviewHeight = bPreview ? 750 : 1500;

        string strProjectFileContent = global::AlvoZo.Resources.ResourceManager.GetTextResource("PTGuiProjectFile");
        // Fills the template placeholders in order: {0} and {1} output size, {2} zoom, {3} and {4}
        // source size, {5} to {7} the fixed values 0, 90 and 0, and {8} the source image path.
        strProjectFileContent = string.Format(strProjectFileContent,
          iPreviewWidth,
          iPreviewHeight,
          iZoom,
          iWidth, iHeight,
          0,
          90,
          0,
          strPanoramaImage);

        using (StreamWriter w = new StreamWriter(strProjectFile))
        {
          w.Write(strProjectFileContent);
        }

        //
        // Call external process which performs the actual projection using PTGui
        //

        string strExecutable = ToolPath.Find("AlvoZo.LittlePlanet.Stitcher.exe");
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.CreateNoWindow = true;
        startInfo.WindowStyle = ProcessWindowStyle.Hidden;
        startInfo.FileName = strExecutable;
        // Both paths are quoted so spaces survive, followed by an extra quality switch.
        startInfo.Arguments = "\"" + strDestinationFile + "\" \"" + strProjectFile + "\" -dGZIP_QUALITY=85";

        Process proc = Process.Start(startInfo);
        // Blocks the worker until the stitcher exits; a non-zero exit code is turned into an
        // exception carrying that code.
        proc.WaitForExit();
        if (proc.ExitCode != 0)
          throw new Exception(Resources.strError + " (" + proc.ExitCode + ")");

        OnProcessingFinished(false, bPreview, null);
      }
      catch (Exception ex)
      {
        OnProcessingFinished(false, bPreview, ex);
      }
      finally
      {
        // Cleared on success and on failure, which allows new runs and closing again.
        _thread = null;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Zoom slider runs from 180 to 360 in ticks of 10 and starts at 320.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LittlePlanetForm));
      this._picPreview = new DevExpress.XtraEditors.PictureEdit();
      this._btnExport = new DevExpress.XtraEditors.SimpleButton();
      this._grpParameters = new DevExpress.XtraEditors.GroupControl();
      this._btnUpdatePreview = new DevExpress.XtraEditors.SimpleButton();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this._trackZoom = new DevExpress.XtraEditors.TrackBarControl();
      this._mgrSplash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(AlvoZo.UI.Forms.DefaultWaitForm), true, true);
      ((System.ComponentModel.ISupportInitialize)(this._picPreview.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._grpParameters)).BeginInit();
      this._grpParameters.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._trackZoom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._trackZoom.Properties)).BeginInit();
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
      // _hlpProvider
      // 
      resources.ApplyResources(this._hlpProvider, "_hlpProvider");
      // 
      // _picPreview
      // 
      resources.ApplyResources(this._picPreview, "_picPreview");
      this._picPreview.Name = "_picPreview";
      this._picPreview.Properties.AllowFocused = false;
      this._picPreview.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
      this._picPreview.Properties.ReadOnly = true;
      this._picPreview.Properties.ShowMenu = false;
      this._picPreview.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
      this._hlpProvider.SetShowHelp(this._picPreview, ((bool)(resources.GetObject("_picPreview.ShowHelp"))));
      // 
      // _btnExport
      // 
      resources.ApplyResources(this._btnExport, "_btnExport");
      this._btnExport.Name = "_btnExport";
      this._hlpProvider.SetShowHelp(this._btnExport, ((bool)(resources.GetObject("_btnExport.ShowHelp"))));
      this._btnExport.Click += new System.EventHandler(this.OnExportBtnClick);
      // 
      // _grpParameters
      // 
      this._grpParameters.Controls.Add(this._btnUpdatePreview);
      this._grpParameters.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this._grpParameters, "_grpParameters");
      this._grpParameters.Name = "_grpParameters";
      this._hlpProvider.SetShowHelp(this._grpParameters, ((bool)(resources.GetObject("_grpParameters.ShowHelp"))));
      // 
      // _btnUpdatePreview
      // 
      resources.ApplyResources(this._btnUpdatePreview, "_btnUpdatePreview");
      this._btnUpdatePreview.Name = "_btnUpdatePreview";
      this._hlpProvider.SetShowHelp(this._btnUpdatePreview, ((bool)(resources.GetObject("_btnUpdatePreview.ShowHelp"))));
      this._btnUpdatePreview.Click += new System.EventHandler(this.OnUpdatePreviewBtnClick);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this._trackZoom, 1, 0);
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
      // _trackZoom
      // 
      resources.ApplyResources(this._trackZoom, "_trackZoom");
      this._trackZoom.Name = "_trackZoom";
      this._trackZoom.Properties.LabelAppearance.Options.UseTextOptions = true;
      this._trackZoom.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this._trackZoom.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
      this._trackZoom.Properties.Maximum = 360;
      this._trackZoom.Properties.Minimum = 180;
      this._trackZoom.Properties.TickFrequency = 10;
      this._trackZoom.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
      this._hlpProvider.SetShowHelp(this._trackZoom, ((bool)(resources.GetObject("_trackZoom.ShowHelp"))));
      this._trackZoom.Value = 320;
      this._trackZoom.ValueChanged += new System.EventHandler(this.OnZoomTrackValueChanged);
      // 
      // LittlePlanetForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._grpParameters);
      this.Controls.Add(this._btnExport);
      this.Controls.Add(this._picPreview);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.Name = "LittlePlanetForm";
      this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
      this.Shown += new System.EventHandler(this.OnFormShown);
      this.Controls.SetChildIndex(this._picPreview, 0);
      this.Controls.SetChildIndex(this._btnExport, 0);
      this.Controls.SetChildIndex(this._grpParameters, 0);
      ((System.ComponentModel.ISupportInitialize)(this._picPreview.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._grpParameters)).EndInit();
      this._grpParameters.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._trackZoom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._trackZoom)).EndInit();
      this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PictureEdit _picPreview;
    private DevExpress.XtraEditors.SimpleButton _btnExport;
    private DevExpress.XtraEditors.GroupControl _grpParameters;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.TrackBarControl _trackZoom;
    private DevExpress.XtraEditors.SimpleButton _btnUpdatePreview;
    /// <summary>
    /// Wait form shown during initialization and during each projection run; OnProcessingFinished
    /// closes it.
    /// </summary>
    private DevExpress.XtraSplashScreen.SplashScreenManager _mgrSplash;
  }
}
