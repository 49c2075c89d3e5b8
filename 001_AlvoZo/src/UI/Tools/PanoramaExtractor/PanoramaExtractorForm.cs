/*
 * Exports the loaded panorama, or a part of it, as a JPEG file, taken either from the current
 * viewport or from an area of interest the user draws. Viewport mode asks for a file name at once.
 * Selection mode sets _bActive and starts stitching, and the export resumes in the
 * measurement-stopped callback once an AOI measurement ends. ProcessingMethod runs on a worker
 * thread: it renders the panorama to a temp file, turns the four corner points into view angles
 * and has PanoramaFlatter write the output, then reports through OnProcessingFinished, which
 * marshals back to the UI thread. InitializeUi subscribes to the native events and ResetUi removes
 * them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using AlvoZo.Exporter.Panorama;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using PanoramaFlatten;
using Shared.Core;

namespace AlvoZo.UI.Tools.PanoramaExtractor
{
  internal partial class PanoramaExtractorForm : TemplateToolControl
  {
    /// <summary>
    /// Created once and reused; it is shown only while a selection for this export is being drawn.
    /// </summary>
    private readonly PanoramaExtractorNotificationBar _notificationBar;
    /// <summary>
    /// Status-bar item showing whether the feature is available. InitializeUi switches it to the
    /// unlocked glyph and ResetUi switches it back.
    /// </summary>
    private readonly DevExpress.XtraBars.BarStaticItem _barItemExtractor;
    /// <summary>
    /// True only from a selection-mode export click until the next measurement stop that carries a
    /// category. It lets the measurement callbacks tell this tool's AOI apart from other
    /// measurements.
    /// </summary>
    private bool _bActive;
    //--------------------------------------------------------------------------

    #region Public Methods

    /// <summary>
    /// Ctor
    /// </summary>
    public PanoramaExtractorForm()
    {
      InitializeComponent();
      // Other methods cast _settings to PanoramaExtractorSettings, so it must stay this type.
      _settings = new PanoramaExtractorSettings(GetType().FullName);
      _notificationBar = new PanoramaExtractorNotificationBar();
      _barItemExtractor = new DevExpress.XtraBars.BarStaticItem
      {
        Glyph = Resources.imgLock16,
        Hint = Resources.strFeatureLocked,
        PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph,
        Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
      };
      // The item is added once, here, and is only updated afterwards.
      _barStatus.ItemLinks.Add(_barItemExtractor);
    }

    #endregion Public Methods

    #region Public Event Handling

    /// <summary>
    /// Called from the worker thread. Without a UI-thread handle it re-posts itself via BeginInvoke
    /// and returns, so every control access below runs on the UI thread. A null ex means the export
    /// succeeded.
    /// </summary>
    private void OnProcessingFinished(Exception ex)
    {
      if (InvokeRequired)
      {
        BeginInvoke((MethodInvoker) delegate
        {
          OnProcessingFinished(ex);
        });
        return;
      }

      try
      {
        // The button is re-enabled whatever the outcome, because the export path disabled it or
        // left it disabled.
        _btnExport.Enabled = true;

        //
        // Close SplashScreen
        //
        _mgrSplash.CloseWaitForm();

        //
        // Remove content buffers
        //
        AlvoZoNET.RemoveStitching();

        if (ex != null)
        {
          LogManager.GetLogger(GetType()).Error(ex.Message, ex);
          global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
        else
        {
          global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strExportProcessFinished, null, MessageBoxButtons.OK, null, null, true);
        }
      }
      catch (Exception xp)
      {
        LogManager.GetLogger(GetType()).Error(xp.Message, xp);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, xp, true);
      }
    }

    #endregion Public Event Handling

    #region Implementation of ITemplateTool

    /// <summary>
    /// The UI is enabled only when IsModelLoaded returns exactly 1; otherwise nothing is changed.
    /// Event subscription and unlocking also require HasFeature(1) to be positive.
    /// </summary>
    protected override void InitializeUi()
    {
      try
      {
        //
        // Check Model
        //
        if (AlvoZoNET.IsModelLoaded() == 1)
        {
          // 
          // Free to use
          //
          Enabled = true;

          //
          // No measurements running
          //
          _bActive = false;

          //
          // Check feature
          //
          bool bAvailable = AlvoZoNET.HasFeature(1) > 0;
          _pnlContent.Enabled = bAvailable;

          if (bAvailable)
          {
            //
            // Register measurements
            //
            AlvoZoNET.MeasurementStarted += OnMeasurementStarted;
            AlvoZoNET.MeasurementStopped += OnMeasurementStopped;

            //
            // Register panorama mode
            //
            AlvoZoNET.PanoramaModeEntered += OnPanoramaModeEntered;
            AlvoZoNET.PanoramaModeLeft += OnPanoramaModeLeft;

            // Export starts enabled only when a panorama image index is available; a negative
            // index leaves it disabled until the panorama-entered callback runs.
            _btnExport.Enabled = AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0;

            _barItemExtractor.Glyph = Resources.imgLockOpen16;
            _barItemExtractor.Hint = Resources.strFeatureUnlocked;
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    /// <summary>
    /// The finally block relocks the status item and disables the tool even when unsubscribing
    /// throws.
    /// </summary>
    protected override void ResetUi()
    {
      try
      {
        //
        // Unregister measurement events
        //
        AlvoZoNET.MeasurementStarted -= OnMeasurementStarted;
        AlvoZoNET.MeasurementStopped -= OnMeasurementStopped;

        //
        // Unregister panorama events
        //
        AlvoZoNET.PanoramaModeEntered -= OnPanoramaModeEntered;
        AlvoZoNET.PanoramaModeLeft -= OnPanoramaModeLeft;

        _btnExport.Enabled = false;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
      finally
      {
        _barItemExtractor.Glyph = Resources.imgLock16;
        _barItemExtractor.Hint = Resources.strFeatureLocked;

        // The chained assignment sets the control's Enabled first and then copies false to the
        // content panel.
        _pnlContent.Enabled = Enabled = false;

        Dirty = false;
      }
    }

    /// <summary>
    /// The dialog receives the live settings object, and OnExportBtnClick reads its marker size and
    /// colour at each selection export.
    /// </summary>
    protected override void OnPreferencesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        var mySettings = (PanoramaExtractorSettings)_settings;
        PanoramaExtractorToolPropertiesForm frmProperties = new PanoramaExtractorToolPropertiesForm(mySettings);
        frmProperties.ShowDialog(this);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    #endregion Implementation of ITemplateTool

    #region Panorama Callbacks

    private void OnPanoramaModeLeft()
    {
      // BeginInvoke needs a window handle, so events arriving before the handle exists are
      // dropped.
      if (!IsHandleCreated)
      {
        return;
      }
      
      if (InvokeRequired)
      {
        BeginInvoke((MethodInvoker) OnPanoramaModeLeft);
        return;
      }

      try
      {
        // Leaving panorama mode ends any stitching in progress and discards its buffers before
        // export is disabled.
        if (AlvoZoNET.IsStitching() > 0)
        {
          AlvoZoNET.StopStitching();
          AlvoZoNET.RemoveStitching();
        }

        _btnExport.Enabled = false;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    private void OnPanoramaModeEntered(int iId, int bExternal)
    {
      if (!IsHandleCreated)
      {
        return;
      }

      if (InvokeRequired)
      {
        BeginInvoke((MethodInvoker) delegate
        {
          OnPanoramaModeEntered(iId, bExternal);
        });
        return;
      }

      try
      {
        // Entering panorama mode makes an image available to export.
        _btnExport.Enabled = true;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    #endregion Panorama Callbacks

    #region Measurement

    private void OnMeasurementStopped(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference,
      float fArea, float fTimestamp)
    {
      if (!IsHandleCreated)
      {
        return;
      }
      
      if (InvokeRequired)
      {
        BeginInvoke((MethodInvoker) delegate
        {
          OnMeasurementStopped(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp);
        });
        return;
      }
      
      try
      {
        // Any measurement stop clears the notification bar, whether or not this tool set it.
        CalleToControl.NotificationBar = null;

        // _bActive is set only by the export button. Measurements started any other way only
        // restore the export button here.
        if (!_bActive || string.IsNullOrEmpty(strCategory))
        {
          if (!_bActive)
          {
            // This is a measurement the tool did not start, so the button gets back its state from
            // the panorama index.
            _btnExport.Enabled = AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0;
          }
          return;
        }

        //
        // End measurement
        //
        _bActive = false;

        // _bActive is already cleared, so a non-AOI category or a negative index ends the export
        // attempt here.
        if (!strCategory.Equals(ANFParser.AOI) || iIndex < 0)
        {
          return;
        }

        //
        // Ask for filename
        //
        SaveFileDialog saveFileDialog = new SaveFileDialog {Filter = Resources.strJpegFileFilter};
        DialogResult dlgResult = saveFileDialog.ShowDialog(this);
        if (dlgResult == DialogResult.OK)
        {
          //
          // Show SplashScreen
          //
          _mgrSplash.ShowWaitForm();
          _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
          _mgrSplash.SetWaitFormDescription(Resources.strLoading);

          // The true flag makes ProcessingMethod read the drawn selection's corner points rather
          // than the viewport's.
          Thread th = new Thread(ProcessingMethod);
          th.Start(new object[] {saveFileDialog.FileName, true});
        }
        else
        {
          // Cancelling the dialog discards the drawn selection and makes export available again.
          AlvoZoNET.RemoveStitching();
          _btnExport.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        // The wait form may already be showing if the failure came after ShowWaitForm.
        _mgrSplash.CloseWaitForm();
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    private void OnMeasurementStarted(int iIndex, string strCategory, int iType)
    {
      if (!IsHandleCreated)
      {
        return;
      }

      if (InvokeRequired)
      {
        BeginInvoke((MethodInvoker) delegate
        {
          OnMeasurementStarted(iIndex, strCategory, iType);
        });
        return;
      }

      try
      {
        // Every measurement disables export while it runs, whether or not this tool started it.
        _btnExport.Enabled = false;

        if (!_bActive)
        {
          return;
        }

        //
        // Set notification bar
        //
        _notificationBar.Text = Resources.strNotificationPanoramaExtractionStarted;
        // The bar appears only for measurements this tool started.
        CalleToControl.NotificationBar = _notificationBar;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    #endregion Measurement

    #region Extraction

    /// <summary>
    /// The license check runs first. Selection mode only starts stitching here, and the file dialog
    /// follows later from OnMeasurementStopped. Viewport mode asks for the file and starts the
    /// worker at once.
    /// </summary>
    private void OnExportBtnClick(object sender, EventArgs e)
    {
      try
      {
        //
        // Check feature
        //
        if (!Program.LicenseClient.CheckFeature(FeatureClass.Tools, true))
        {
          return;
        }

        if (_radioExportSelection.Checked)
        {
          //
          // We need to select an AOI first
          //
          _bActive = true;
          // _bActive is set before StartStitching so the start and stop events it raises are
          // recognised as this export. The colour is passed as separate R, G, B and A components.
          PanoramaExtractorSettings mySettings = (PanoramaExtractorSettings) _settings;
          AlvoZoNET.StartStitching(ANFParser.AOI, mySettings.MarkerSize, mySettings.MarkerColor.R, mySettings.MarkerColor.G, mySettings.MarkerColor.B, mySettings.MarkerColor.A);
        }
        else
        {
          //
          // Ask for filename
          //
          SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = Resources.strJpegFileFilter };
          DialogResult dlgResult = saveFileDialog.ShowDialog(this);
          if (dlgResult == DialogResult.OK)
          {
            //
            // Show SplashScreen
            //
            _mgrSplash.ShowWaitForm();
            _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
            _mgrSplash.SetWaitFormDescription(Resources.strLoading);

            Thread th = new Thread(ProcessingMethod);
            th.Start(new object[] { saveFileDialog.FileName, false });
          }
        }
      }
      catch (Exception ex)
      {
        // Cleared so that a later measurement is not taken as this export.
        _bActive = false;
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    /// <summary>
    /// Expects an object array holding the output file name (string) and a selection flag (bool).
    /// It runs off the UI thread, collects any failure in xp and reports it only after cleanup.
    /// </summary>
    private void ProcessingMethod(object objParams)
    {
      //
      // Settings
      //
      Exception xp = null;
      object[] parameters = (object[])objParams;
      string strFileName = (string)parameters[0];
      bool bSelection = (bool)parameters[1];

      // The temp folder is created if missing and deleted with its contents in finally, so
      // Panorama.jpg inside it never lasts beyond one export.
      string tempFolder = PathHelper.GetTempFolder("Panorama");

      try
      {
        //
        // Create temp folder
        //
        if (!Directory.Exists(tempFolder))
        {
          Directory.CreateDirectory(tempFolder);
        }
        
        //
        // Generate temporary filename
        //
        string imagePath = Path.Combine(tempFolder, "Panorama.jpg");

        int index = AlvoZoNET.GetCurrentPanoramaImageIndex();
        PanoramaExporter exporter = new PanoramaExporter();
        // A false result from the exporter becomes an exception and is reported like any other
        // failure.
        if (exporter.Run(index, imagePath))
        {
          // Test if file is available
          CoreTools.TestFileAccess(imagePath, false);

          // The bounds start at the opposite extremes so the first corner sets both the minimum
          // and the maximum.
          int iMinX = int.MaxValue;
          int iMaxX = -int.MaxValue;
          int iMinY = int.MaxValue;
          int iMaxY = -int.MaxValue;

          // Width and height are converted to float so the divisions below keep their fractions
          // instead of doing integer division.
          float fWidth = Convert.ToSingle(AlvoZoNET.GetPanoramaImageWidth());
          float fHeight = Convert.ToSingle(AlvoZoNET.GetPanoramaImageHeight());
          
          //
          // Convert coordinates of stitching corners to target coordinates
          //
          for (int i = 0; i < 4; i++)
          {
            // Corners 0 to 3 come from the selection or the viewport. Only their bounding box is
            // kept, so corner order does not matter.
            int iX = bSelection
              ? AlvoZoNET.GetStitchingPointX(i)
              : AlvoZoNET.GetStitchingViewportPointX(i);

            int iY = bSelection
              ? AlvoZoNET.GetStitchingPointY(i)
              : AlvoZoNET.GetStitchingViewportPointY(i);

            //
            // Get left/right angles
            //
            iMinX = Math.Min(iMinX, iX);
            iMaxX = Math.Max(iMaxX, iX);
            
            //
            // Get bottom/top angles
            //
            iMaxY = Math.Max(iMaxY, iY);
            iMinY = Math.Min(iMinY, iY);
          }

          //
          // Get angles
          //
          float leftAngle = -360f * (iMinX / fWidth) + 180f;
          // Horizontal pixels map to angles in reverse: x = 0 gives 180 and x = width gives -180.
          // With width 4000, iMinX 1000 gives 90 and iMaxX 3000 gives -90.
          float rightAngle = -360f * (iMaxX / fWidth) + 180f;
          // Vertical pixels map from 270 at y = 0 to 450 at y = height. With height 2000, iMinY
          // 500 gives 315 and iMaxY 1500 gives 405. These angles are not normalised.
          float topAngle = 270f + 180f * (iMinY / fHeight);
          float bottomAngle = 270f + 180f * (iMaxY / fHeight);

          //
          // Normalize angles
          //
          if (leftAngle < 0)
          {
            // For x between 0 and the width the horizontal angle lies in [-180, 180], so adding
            // 360 once is enough; in the example -90 becomes 270.
            leftAngle += 360;
          }

          if (rightAngle < 0)
          {
            rightAngle += 360;
          }

          //
          // Start creating panorama
          //
          PanoramaFlatter flatter = new PanoramaFlatter(imagePath);

          var outputParameters = new System.Collections.Generic.List<OutputParameter>();
          
          // Only this single view is generated. Its width equals the bounding box's pixel span,
          // for example 3000 - 1000 = 2000, and the vertical limits get fixed offsets of +1 and
          // -2.
          OutputParameter view = new OutputParameter
          {
            leftAngle = leftAngle,
            rightAngle = rightAngle,
            bottomAngle = bottomAngle + 1f,
            topAngle = topAngle - 2f,
            format = OutputFormat.jpeg,
            outputFile = strFileName,
            outputWidth = iMaxX - iMinX
          };
          
          outputParameters.Add(view);

          //
          // Set Nona path: the copy shipped beside the program, else nona on PATH
          //
          string strNonaPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"Nona", "Nona.exe");
          if (File.Exists(strNonaPath)) PanoramaFlatter.SetNonaPath(strNonaPath);

          // A false result from flattening is turned into an exception, which the catch below
          // records.
          if (!flatter.GenerateFlattenedImages(outputParameters, false))
          {
            throw new Exception("Error: Panorama flatten process reported an error");
          }
        }
        else
        {
          throw new Exception("Couldn't export panorama image");
        }
      }
      catch (Exception ex)
      {
        xp = ex;
      }
      finally
      {
        //
        // Remove temporary files
        //
        try
        {
          // A failed cleanup is swallowed and breaks into the debugger only when one is attached.
          // RemoveStitching below still runs after both success and failure.
          CoreTools.SaveDeleteDirectory(tempFolder, true);
        }
        catch (Exception)
        {
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }
        }

        //
        // Remove content buffers
        //
        AlvoZoNET.RemoveStitching();
      }

      // This call comes after cleanup, so the user is told the outcome only once the temporary
      // files and stitching buffers are gone.
      OnProcessingFinished(xp);
    }

    #endregion Extraction
  }
}
