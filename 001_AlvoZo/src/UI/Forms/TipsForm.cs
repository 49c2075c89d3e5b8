using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.UI.Forms;
using AlvoZo.XML.Applications;

namespace AlvoZo.UI.Forms
{
  /// <summary>
  /// Window to show the tips dialog.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  internal partial class TipsForm : TemplateDialogForm
  {
    bool _bNavigated;
    int _iCurrentIndex;
    string[] _arrTips;

    /// <summary>
    /// Create a new instance of this form.
    /// </summary>
    public TipsForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Insert our tips in the inner text.
    /// </summary>
    private void SetText()
    {
      // The body is only written once a document has completed. Before that, a button click just
      // re-wires whatever links exist.
      if (_bNavigated && _wbTips.Document != null && _arrTips != null && _arrTips.Length > 0)
      {
        _wbTips.Document.Body.InnerHtml = _arrTips[_iCurrentIndex];
      }

      if (_wbTips.Document != null)
      {
        HtmlElementCollection links = _wbTips.Document.Links;
        foreach (HtmlElement link in links)
        {
          // Links open as new windows. OnNewWindow cancels those, so OnLinkClicked is what opens
          // the address in the external browser.
          link.SetAttribute("Target", "_blank");
          // Handlers are attached again after each tip change, because replacing the body creates
          // new link elements.
          link.AttachEventHandler("onclick", OnLinkClicked);
        }
      }
    }

    /// <summary>
    /// Insert our tips and some CSS in the base HTML text.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      lock (this)
      {
        // Set before SetText runs, so the first tip is written into the new body.
        _bNavigated = true;
          
        StringBuilder buffer = new StringBuilder();

        buffer.Append("<html>");
        buffer.Append("<head>");
        buffer.Append("<style>");
        buffer.Append("p {");    
        buffer.Append("color: #444;");
        buffer.Append("font-family: Segoe UI, Verdana, sans-serif;");
        buffer.Append("font-size: 13px;");  
        buffer.Append("margin: 15px 15px 11px 15px; }");
        buffer.Append(".caption");
        buffer.Append("{ font-size: 14px;");
        buffer.Append("color: #777;");
        buffer.Append("font-weight: bold;}");
        buffer.Append("</style>");
        buffer.Append("</head>");
        buffer.Append("<body bgcolor='#FFFFFF'></body>");
        buffer.Append("</html>");

        // Writing replaces the whole page with this style skeleton and an empty body. SetText then
        // fills that body, so the tip always gets these styles.
        _wbTips.Document.Write(buffer.ToString());

        SetText();
      }
    }

    /// <summary>
    /// Link clicked event. We want to open external webbrowser.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnLinkClicked(object sender, EventArgs e)
    {
      if (_wbTips.Document != null)
      {
        // The clicked link is read as the document's active element.
        HtmlElement url = _wbTips.Document.ActiveElement;

        if (url != null)
        {
          string strUrl = url.GetAttribute("href");

          if (!String.IsNullOrEmpty(strUrl))
          {
            Process.Start(strUrl);
          }
        }
      }
    }

    /// <summary>
    /// We don't want that any other page is shown.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      // Only the blank start page set in the designer may load. Every other navigation, including
      // a link followed in place, is cancelled.
      if (e.Url.OriginalString != "about:blank")
      { // No other page to show than the empty page
        e.Cancel = true;
      }
    }
    
    /// <summary>
    /// We don't want a new window to open.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnNewWindow(object sender, CancelEventArgs e)
    {
      e.Cancel = true;
    }

    /// <summary>
    /// Form closing event that save the show at startup flag.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
      AlvoZoSettings.GetInstance().ShowTipsOnStartup = _checkShowOnStartup.Checked;
    }

    /// <summary>
    /// Form loading event that load the show at startup flag.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnFormLoad(object sender, EventArgs e)
    {
      string strTips = AlvoZo.Resources.ResourceManager.GetLocalizedTextResource("Application.Tips", "Tips.list");

      _btnNext.Enabled = _btnPrevious.Enabled = false;

      if (!String.IsNullOrEmpty(strTips))
      {
        // Tips are separated by this dashed line. Empty pieces are dropped, and each remaining
        // piece is trimmed.
        _arrTips = strTips.Split(new[] { "---------------------------------------------------------------------------" }, StringSplitOptions.RemoveEmptyEntries);

        if (_arrTips != null && _arrTips.GetLength(0) > 0)
        {
          for (int i = 0; i < _arrTips.GetLength(0); i++)
          {
            _arrTips[i] = _arrTips[i].Trim();
          }

          // The upper bound is exclusive, e.g. 5 tips give a start index of 0 to 4.
          _iCurrentIndex = new Random().Next(0, _arrTips.GetLength(0));
        }
          
        // The buttons are enabled only when at least one tip exists. The step handlers index and
        // divide by the tip count without checking it.
        _btnNext.Enabled = _btnPrevious.Enabled = (_arrTips != null && _arrTips.GetLength(0) > 0);

        _checkShowOnStartup.Checked = AlvoZoSettings.GetInstance().ShowTipsOnStartup;
      }
    }

    /// <summary>
    /// Go previous button clicked.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnPreviousBtnClick(object sender, EventArgs e)
    {
      if (_iCurrentIndex > 0)
      {
        _iCurrentIndex--;
      }
      else
      {
        // Wraps from the first tip to the last, e.g. index 0 of 5 becomes 4.
        _iCurrentIndex = _arrTips.GetLength(0) - 1;
      }

      SetText();
    }

    /// <summary>
    /// Go next button clicked.
    /// </summary>
    /// <param name="sender">Object that invoke this event.</param>
    /// <param name="e">Event arguments.</param>
    private void OnNextBtnClick(object sender, EventArgs e)
    {
      // Wraps from the last tip to the first, e.g. index 4 of 5 becomes 0.
      _iCurrentIndex = (_iCurrentIndex + 1) % _arrTips.GetLength(0);

      SetText();
    }

    /// <summary>
    /// Deconstruct the form.
    /// </summary>
    /// <param name="disposing">True if we should dispose.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
  }
}
