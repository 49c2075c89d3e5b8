/*
 * Shows a modal dialog with HTML hints in an embedded browser and an OK button that counts down
 * before it can be used. The designer loads about:blank. When that page finishes loading,
 * OnDocumentCompleted writes a style block, and SetText puts the hints into the body and hooks
 * each link's click to OnLinkClicked. A license-request link sets RequestLicense and closes the
 * form, and any other link goes to Process.Start. The browser itself is kept from navigating or
 * opening windows, and closing is cancelled while the countdown timer runs.
 */
using DevExpress.XtraEditors;
using log4net;
using Shared.UI;
using Shared.UI.Forms;
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms
{
    public partial class StartupHintsForm : TemplateDialogForm
    {
        /// <summary>
        /// Stays false unless one of the two license-request links is clicked, so callers read
        /// RequestLicense after the dialog has closed.
        /// </summary>
        private bool _bRequestLicense = false;

        /// <summary>
        /// This is a Windows Forms timer, so ticks run on the UI thread and can touch controls
        /// directly. Its Enabled flag is what OnFormClosing checks to block closing.
        /// </summary>
        private readonly Timer _timerWait;
        /// <summary>
        /// Set on the first DocumentCompleted. SetText replaces the body with the hints only after
        /// this is true.
        /// </summary>
        private bool _bNavigated;
        /// <summary>
        /// Seconds left before OK becomes usable. OnTimerTick lowers it by one per tick.
        /// </summary>
        private int _iCountdown;
        private readonly string _strHints;
        private readonly bool _bShowDontShowAgain;

        /// <summary>
        /// Read after the dialog closes. The checkbox is shown only when the constructor was given
        /// bShowDontShowAgain.
        /// </summary>
        public bool DontShowAgain { get { return this._checkDontShowAgain.Checked; } }

        public bool RequestLicense { get { return this._bRequestLicense; } private set { this._bRequestLicense = value; } }

        /// <summary>
        /// The timer is created here but not started. OnFormShown starts it, and only when the
        /// countdown is above zero.
        /// </summary>
        public StartupHintsForm (string strHints, string strTitle, string strSubTitle, int iCountDown, bool bShowDontShowAgain, System.Drawing.Icon icoForm)
        {

            this.InitializeComponent();

            this._strHints = strHints;
            this._iCountdown = iCountDown;
            this._bShowDontShowAgain = bShowDontShowAgain;

            this.Text = strTitle;
            this.Description = strSubTitle;
            this.Icon = icoForm;

            this._timerWait = new Timer();
        }

        private void SetText ()
        {
            try
            {
                // The hints overwrite whatever the blank page's body held, so this must run after
                // the style block has been written.
                if (this._bNavigated && this._wbHints.Document != null)
                {
                    this._wbHints.Document.Body.InnerHtml = this._strHints;
                }

                if (this._wbHints.Document != null)
                {
                    HtmlElementCollection eleCol = this._wbHints.Document.Links;
                    foreach (HtmlElement link in eleCol)
                    {
                        // With target _blank, a click asks for a new window, which OnNewWindow
                        // cancels. The page never changes, and OnLinkClicked handles the link
                        // instead.
                        link.SetAttribute("target", "_blank");
                        link.AttachEventHandler("onClick", OnLinkClicked);
                    }
                }
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(this.GetType());
                logger.Error(ex.Message, ex);
                // Errors are logged and shown to the user, and the form stays open.
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnDocumentCompleted (object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            lock (this)
            {
                this._bNavigated = true;
                
                // These styles cover links and the alert, info, success and warning box classes
                // the hints may use. The box images are relative URLs.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<style>");
                sb.Append("a, a:focus, a:hover, a:active { color: #0060df; overflow-wrap: break-word; }");
                sb.Append("a:visted { color: #54328e; }");
                sb.Append("a:active, a:focus, a:hover { color: #d51080; text-decoration: underline; }");
                sb.Append("b { font-weight: bold }");
                sb.Append("body { font-family: \"Segoe UI\", sans-serif; font-size: 11pt; line-height: 1.2; margin: 10px; }");
                sb.Append("div.alert, div.info, div.success, div.warning { background-position: 7px center; background-repeat: no-repeat; border-radius: 0; margin-bottom: 4px; padding: 7px 7px 7px 36px; width: 100%; }");
                sb.Append("div.alert { background-color: rgb(254, 223, 223); background-image: url(img/exclamation.png); }");
                sb.Append("div.info { background-color: rgb(218, 235, 245); background-image: url(img/information.png); }");
                sb.Append("div.success { background-color: rgb(221, 243, 234); background-image: url(img/accept.png); }");
                sb.Append("div.warning { background-color: rgb(254, 239, 199); background-image: url(img/error.png); }");
                sb.Append("hr { border-top: 1px solid black; margin-bottom: 5px; opacity: 0.2; }");
                sb.Append("img { border: none; }");
                sb.Append("</style>");

                this._wbHints.Document.Write(sb.ToString());
                this.SetText();
            }
        }

        private void OnLinkClicked (object sender, EventArgs e)
        {
            try
            {
                if (this._wbHints.Document != null)
                {
                    // The focused element is taken to be the link that was clicked.
                    HtmlElement link = this._wbHints.Document.ActiveElement;
                    if (link != null)
                    {                       
                        string href = link.GetAttribute("href");
                        if (href != null)
                        {
                            // Either marker sets RequestLicense and calls Close. While the
                            // countdown runs, OnFormClosing cancels that close, but the flag stays
                            // set.
                            if (href == "#requestlicense" || href == "x-license:request")
                            {
                                this.RequestLicense = true;
                                this.Close();
                                return;
                            }
                        }

                        // Any other href is handed to the system's default handler rather than the
                        // embedded browser.
                        System.Diagnostics.Process.Start(href);
                    }
                }
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(this.GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnNavigating (object sender, WebBrowserNavigatingEventArgs e)
        {
            // Only the initial about:blank load is let through. Every other navigation is
            // cancelled.
            if (e.Url.OriginalString != "about:blank")
            {
                e.Cancel = true;
            }
        }

        private void OnNewWindow (object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }
                
        private void OnFormLoad (object sender, EventArgs e)
        {
            try
            {
                // A countdown of 3 shows "3" on the button until the timer runs. Zero or less
                // makes OK usable at once, and no timer is started.
                if (this._iCountdown > 0)
                {
                    this._btnOk.Text = this._iCountdown.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    this._btnOk.Text = "OK";
                    this._btnOk.Enabled = true;
                }

                this._checkDontShowAgain.Visible = this._bShowDontShowAgain;

                // Mono's WebBrowser has no HTML engine and never loads a page, so there the hints
                // stand as plain text in the browser's cell.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    this.tableLayoutPanel2.Controls.Remove(this._wbHints);
                    // Closing p and div tags and br become line breaks, other tags are dropped,
                    // then entities are decoded. For example, "<p>A &amp; B</p>x" becomes "A & B",
                    // a newline, then "x".
                    string strText = Regex.Replace(Regex.Replace(this._strHints ?? "", "</(p|div)>|<br */?>", Environment.NewLine), "<[^>]+>", "");
                    this.tableLayoutPanel2.Controls.Add(new LabelControl { AutoSize = false, Text = WebUtility.HtmlDecode(strText), Dock = DockStyle.Fill, Padding = new Padding(10) }, 0, 0);
                }
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(this.GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnFormShown (object sender, EventArgs e)
        {
            if (this._iCountdown > 0)
            {
                // With a 1000 ms interval, a countdown of 3 shows 2, then 1, then OK after about
                // three seconds.
                this._timerWait.Tick += OnTimerTick;
                this._timerWait.Interval = 1000;
                this._timerWait.Start();
            }
        }

        private void OnFormClosing (object sender, FormClosingEventArgs e)
        {
            // Blocks every close attempt, including the OK button and the license link, until the
            // countdown reaches zero.
            if (this._timerWait.Enabled)
            {
                e.Cancel = true;
            }
        }

        private void OnTimerTick (object sender, EventArgs e)
        {
            try
            {
                this._iCountdown--;

                // The timer runs only for a countdown above zero, so the value lands exactly on
                // zero and the timer stops there.
                if (this._iCountdown == 0)
                {
                    this._timerWait.Stop();

                    this._btnOk.Text = "OK";
                    this._btnOk.Enabled = true;
                }
                else
                {
                    this._btnOk.Text = this._iCountdown.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                ILog logger = LogManager.GetLogger(this.GetType());
                logger.Error(ex.Message, ex);
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
            }
        }

        private void OnOkBtnClick (object sender, EventArgs e)
        {
            // The close is still subject to OnFormClosing while the timer is enabled.
            this.Close();
        }
    }
}
