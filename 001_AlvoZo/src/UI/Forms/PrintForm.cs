/*
 * A dialog that prints a title, a screenshot and a map, in any chosen mix, onto one page. Clicking
 * Print shows a PrintDialog, copies the user's choices into fields, clones the map into an
 * off-screen MapBox, and starts a background thread that calls PrintDocument.Print. OnPrintPage
 * runs on that thread: it lays out the regions, requests a screenshot from AlvoZoNET, and waits on
 * an AutoResetEvent that the ScreenshotSaved callback sets. Map rendering is marshalled to the UI
 * thread. While _threadPrinting is non-null, closing the form and starting another print are both
 * refused.
 */
using DevExpress.XtraEditors;
using AlvoZo.NET;
using AlvoZo.Shared.Classes;
using AlvoZo.Utils;
using Shared.UI.Forms;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms {
  internal class PrintForm : TemplateDialogForm {
    #region Private fields

    private PrintDocument _docTarget;
    /// <summary>
    /// May be null; UpdateUi then disables and unchecks the map option. It is disposed when the
    /// form actually closes.
    /// </summary>
    private readonly SharpMap.Map _mapOriginal;

    /// <summary>
    /// Non-null only while a print job runs; PrintingMethod clears it in its finally block.
    /// </summary>
    private Thread _threadPrinting;
    /// <summary>
    /// A new event is created for each print job. OnScreenshotSaved sets it, and OnPrintPage waits
    /// on it.
    /// </summary>
    private AutoResetEvent _evtResult;

    /// <summary>
    /// These three fields are copies of the control values, taken on the UI thread before the print
    /// thread starts, so OnPrintPage never reads the controls.
    /// </summary>
    private string _strTitle;
    private bool _bPrintScreenshot;
    private bool _bPrintMap;

    private SharpMap.Forms.MapBox _mapBox;

    /// <summary>
    /// OnScreenshotSaved writes this before it sets _evtResult, so it is valid once WaitOne returns
    /// true.
    /// </summary>
    private bool _bScreenshotOk;

    private System.ComponentModel.IContainer components;
    private GroupControl _grpElements;
    private SimpleButton _btnPrint;
    private TextEdit _textTitle;
    private CheckEdit _checkMap;
    private CheckEdit _checkScreenshot;
    private CheckEdit _checkTitle;
    private TableLayoutPanel tableLayoutPanel1;

    #endregion

    #region Constructors

    public PrintForm(SharpMap.Map mapOriginal = null) {
      InitializeComponent();

      _mapOriginal = mapOriginal;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Print is enabled only when the screenshot or the map is checked; a title alone does not
    /// enable it.
    /// </summary>
    private void UpdateUi() {
      _textTitle.Enabled = _checkTitle.Checked;
      _checkMap.Enabled = _mapOriginal != null;
      _checkMap.Checked = _checkMap.Checked && _mapOriginal != null;
      _btnPrint.Enabled = (_checkScreenshot.Checked || _checkMap.Checked);
    }

    private void OnPrintingFinished(Exception ex) {
      if(InvokeRequired) {
        BeginInvoke(new MethodInvoker(() => OnPrintingFinished(ex)));
      }
      else {
        if(ex != null) {
          var logger = log4net.LogManager.GetLogger(GetType());
          logger.Error(ex.Message, ex);

          TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
        }
        else {
          // Setting DialogResult closes the modal dialog. FormClosing allows this because
          // PrintingMethod has already cleared _threadPrinting.
          DialogResult = DialogResult.OK;
        }
      }
    }

    #endregion

    #region Window events handlers

    private void OnFormLoad(object sender, EventArgs e) {
      _docTarget = new PrintDocument();
      _docTarget.DocumentName = AlvoZo.Properties.Resources.strPrintDocumentName;
      _docTarget.PrintPage += OnPrintPage;

      UpdateUi();
    }

    private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
      // Closing is blocked while the print thread is running.
      e.Cancel = _threadPrinting != null;

      try {
        // The map is disposed only if the close goes ahead.
        if(!e.Cancel && _mapOriginal != null) {
          _mapOriginal.Dispose();
        }
      }
      catch(Exception) {
        if(Debugger.IsAttached) {
          Debugger.Break();
        }
      }
    }

    private void OnPrintBtnClick(object sender, EventArgs e) {
      // Repeats the button's enabled rule and also stops a second job from starting while one is
      // running.
      if((!_checkScreenshot.Checked && !_checkMap.Checked) || (_threadPrinting != null))
        return;

      try {
        var dlg = new PrintDialog();
        dlg.AllowSelection = false;
        dlg.AllowPrintToFile = false;
        dlg.UseEXDialog = true;
        dlg.Document = _docTarget;
        if(dlg.ShowDialog(this) == DialogResult.OK) {
          _strTitle = _textTitle.Text;
          _bPrintScreenshot = _checkScreenshot.Checked;
          _bPrintMap = _checkMap.Checked;

          _evtResult = new AutoResetEvent(false);
          if((_mapOriginal != null) && _checkMap.Checked) {
            _mapBox = new SharpMap.Forms.MapBox();
            // The print renders this clone, never _mapOriginal itself.
            _mapBox.Map = _mapOriginal.Clone();
          }

          _threadPrinting = new Thread(PrintingMethod);
          _threadPrinting.Start();
        }
      }
      catch(Exception ex) {
        _threadPrinting = null;

        var logger = log4net.LogManager.GetLogger(GetType());
        logger.Error(ex.Message, ex);

        TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex, true);
      }
    }

    private void PrintingMethod() {
      Exception ex = null;

      try {
        _docTarget.Print();
      }
      catch(Exception pex) {
        ex = pex;
      }
      finally {
        // Cleared before OnPrintingFinished runs, so that setting DialogResult can close the form.
        _threadPrinting = null;
        _mapBox = null;
      }

      OnPrintingFinished(ex);
    }

    private void OnElementCheckedChanged(object sender, EventArgs e) {
      UpdateUi();
    }

    private void OnPrintPage(object sender, PrintPageEventArgs e) {
      e.HasMorePages = false;

      // Subscribed before SaveScreenshot is called, so the callback cannot be missed. The finally
      // block always unsubscribes.
      AlvoZoNET.ScreenshotSaved += OnScreenshotSaved;

      try {
        var grfx = e.Graphics;
        var pb = new PrinterBounds(e);

        // When there is no title, the band has zero height, and the other regions start at the top
        // of the page.
        var rectTitle = new RectangleF(pb.Bounds.Left, pb.Bounds.Top, pb.Bounds.Width, 0);
        var rectMap = RectangleF.Empty;

        if(!string.IsNullOrEmpty(_strTitle)) {
          using(var fontTitle = new Font("Tahoma", 14, FontStyle.Bold)) {
            var ts = grfx.MeasureString(_strTitle, fontTitle);
            // The title band is twice the measured text height, and the title is centred in it.
            rectTitle = new RectangleF(pb.Bounds.Left, pb.Bounds.Top, pb.Bounds.Width, 2 * ts.Height);

            var strfmt = new StringFormat();
            strfmt.LineAlignment = StringAlignment.Center;
            strfmt.Alignment = StringAlignment.Center;

            grfx.DrawString(_strTitle, fontTitle, Brushes.Black, rectTitle, strfmt);
          }
        }

        var rectScreenshot = RectangleF.Empty;
        rectMap = RectangleF.Empty;

        float w = pb.Bounds.Width;
        float h = (pb.Bounds.Height - rectTitle.Height);

        // Landscape places the two images side by side; portrait stacks them, with a 20-unit gap
        // between. For example, with w=1000 in landscape, each image is 490 wide and the map
        // starts 510 from the left. With h=1000 in portrait, the screenshot is 490 high and the
        // map starts 510 down with a height of 480.
        if(e.PageSettings.Landscape) {
          if(_bPrintScreenshot && _bPrintMap) {
            rectScreenshot = new RectangleF(rectTitle.Left, rectTitle.Bottom, ((w - 20) / 2), h);
            rectMap = new RectangleF(rectScreenshot.Right + 20, rectTitle.Bottom, ((w - 20) / 2), h);
          }
          else if(_bPrintScreenshot) {
            rectScreenshot = new RectangleF(rectTitle.Left, rectTitle.Bottom, w, h);
          }
          else if(_bPrintMap) {
            rectMap = new RectangleF(rectTitle.Left, rectTitle.Bottom, w, h);
          }
        }
        else {
          if(_bPrintScreenshot && _bPrintMap) {
            rectScreenshot = new RectangleF(rectTitle.Left, rectTitle.Bottom, w, ((h - 20) / 2));
            rectMap = new RectangleF(rectTitle.Left, rectScreenshot.Bottom + 20, w, (h / 2) - 20);
          }
          else if(_bPrintScreenshot) {
            rectScreenshot = new RectangleF(rectTitle.Left, rectTitle.Bottom, w, h);
          }
          else if(_bPrintMap) {
            rectMap = new RectangleF(rectTitle.Left, rectTitle.Bottom, w, h);
          }
        }

        if(_bPrintScreenshot) {
          var fn = PathHelper.GetTempFilename(AlvoZo.Properties.Resources.strPrintTempSubdir,
            AlvoZo.Properties.Resources.strPrintTempFilename);
          // The temp directory is deleted and recreated, so a file left from an earlier print
          // cannot be read by mistake.
          var imgDir = Path.GetDirectoryName(fn);
          if(Directory.Exists(imgDir)) {
            Directory.Delete(imgDir, true);
          }
          Directory.CreateDirectory(imgDir);

          // Passes 1, which requests a watermark, when the license check returns false.
          var bShowWatermark = Program.LicenseClient.CheckLicenseStatus(false) ? 0 : 1;
          AlvoZoNET.SaveScreenshot(fn, Convert.ToInt32(rectScreenshot.Width), Convert.ToInt32(rectScreenshot.Height), bShowWatermark);

          // Waits at most 5 seconds. A timeout throws, and PrintingMethod reports the exception.
          // If the callback reports failure, the region is left blank and no error is raised.
          if(_evtResult.WaitOne(5000)) {
            if(_bScreenshotOk) {
              // Makes up to three attempts, each after a one-second pause, in case the file is not
              // yet readable. If all three fail, nothing is drawn.
              for(int i = 0; i < 3; i++) {
                Thread.Sleep(1000);

                try {
                  using(var img = Image.FromFile(fn)) {
                    grfx.DrawImage(img, rectScreenshot);
                    break;
                  }
                }
                catch(Exception) {
                  // Try again
                }
              }
            }
          }
          else {
            throw new Exception(AlvoZo.Properties.Resources.strError);
          }
        }

        if(_bPrintMap) {
          Image imgMap = null;
          // The MapBox is a control, so it is resized and rendered through Invoke on the UI
          // thread, while drawing stays on the print thread.
          Invoke(new MethodInvoker(() => {
            _mapBox.ClientSize = new Size(Convert.ToInt32(rectMap.Size.Width), Convert.ToInt32(rectMap.Size.Height));
            _mapBox.PerformLayout();
          }));

          Invoke(new MethodInvoker(() => {
            imgMap = _mapBox.Map.GetMap(300);
          }));

          if(imgMap != null) {
            try {
              grfx.DrawImage(imgMap, rectMap);
            }
            finally {
              imgMap.Dispose();
            }
          }
        }
      }
      finally {
        AlvoZoNET.ScreenshotSaved -= OnScreenshotSaved;
      }
    }

    private void OnScreenshotSaved(int bParam) {
      // A positive value means the screenshot was saved.
      _bScreenshotOk = (bParam > 0);
      _evtResult.Set();
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
      _grpElements = new GroupControl();
      tableLayoutPanel1 = new TableLayoutPanel();
      _checkTitle = new CheckEdit();
      _checkMap = new CheckEdit();
      _textTitle = new TextEdit();
      _checkScreenshot = new CheckEdit();
      _btnPrint = new SimpleButton();
      ((System.ComponentModel.ISupportInitialize)_grpElements).BeginInit();
      _grpElements.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)_checkTitle.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)_checkMap.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)_textTitle.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)_checkScreenshot.Properties).BeginInit();
      SuspendLayout();
      // 
      // _lblDescription
      // 
      _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
      resources.ApplyResources(_lblDescription, "_lblDescription");
      _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
      // 
      // _lblTitle
      // 
      _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
      _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
      resources.ApplyResources(_lblTitle, "_lblTitle");
      // 
      // _hlpProvider
      // 
      resources.ApplyResources(_hlpProvider, "_hlpProvider");
      // 
      // _grpElements
      // 
      resources.ApplyResources(_grpElements, "_grpElements");
      _grpElements.Controls.Add(tableLayoutPanel1);
      _grpElements.Name = "_grpElements";
      _hlpProvider.SetShowHelp(_grpElements, (bool)resources.GetObject("_grpElements.ShowHelp"));
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(_checkTitle, 0, 0);
      tableLayoutPanel1.Controls.Add(_checkMap, 0, 2);
      tableLayoutPanel1.Controls.Add(_textTitle, 1, 0);
      tableLayoutPanel1.Controls.Add(_checkScreenshot, 0, 1);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      _hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
      // 
      // _checkTitle
      // 
      resources.ApplyResources(_checkTitle, "_checkTitle");
      _checkTitle.Name = "_checkTitle";
      _checkTitle.Properties.AutoWidth = true;
      _checkTitle.Properties.Caption = resources.GetString("_checkTitle.Properties.Caption");
      _hlpProvider.SetShowHelp(_checkTitle, (bool)resources.GetObject("_checkTitle.ShowHelp"));
      _checkTitle.CheckedChanged += OnElementCheckedChanged;
      // 
      // _checkMap
      // 
      resources.ApplyResources(_checkMap, "_checkMap");
      _checkMap.Name = "_checkMap";
      _checkMap.Properties.AutoWidth = true;
      _checkMap.Properties.Caption = resources.GetString("_checkMap.Properties.Caption");
      _hlpProvider.SetShowHelp(_checkMap, (bool)resources.GetObject("_checkMap.ShowHelp"));
      _checkMap.CheckedChanged += OnElementCheckedChanged;
      // 
      // _textTitle
      // 
      resources.ApplyResources(_textTitle, "_textTitle");
      _textTitle.Name = "_textTitle";
      _hlpProvider.SetShowHelp(_textTitle, (bool)resources.GetObject("_textTitle.ShowHelp"));
      // 
      // _checkScreenshot
      // 
      resources.ApplyResources(_checkScreenshot, "_checkScreenshot");
      _checkScreenshot.Name = "_checkScreenshot";
      _checkScreenshot.Properties.AutoWidth = true;
      _checkScreenshot.Properties.Caption = resources.GetString("_checkScreenshot.Properties.Caption");
      _hlpProvider.SetShowHelp(_checkScreenshot, (bool)resources.GetObject("_checkScreenshot.ShowHelp"));
      _checkScreenshot.CheckedChanged += OnElementCheckedChanged;
      // 
      // _btnPrint
      // 
      resources.ApplyResources(_btnPrint, "_btnPrint");
      _btnPrint.Name = "_btnPrint";
      _hlpProvider.SetShowHelp(_btnPrint, (bool)resources.GetObject("_btnPrint.ShowHelp"));
      _btnPrint.Click += OnPrintBtnClick;
      // 
      // PrintForm
      // 
      AutoScaleMode = AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      Controls.Add(_btnPrint);
      Controls.Add(_grpElements);
      _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      _hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
      Name = "PrintForm";
      _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
      FormClosing += OnFormClosing;
      Load += OnFormLoad;
      Controls.SetChildIndex(_grpElements, 0);
      Controls.SetChildIndex(_btnPrint, 0);
      ((System.ComponentModel.ISupportInitialize)_grpElements).EndInit();
      _grpElements.ResumeLayout(false);
      tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)_checkTitle.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)_checkMap.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)_textTitle.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)_checkScreenshot.Properties).EndInit();
      ResumeLayout(false);
    }

    #endregion
  }
}
