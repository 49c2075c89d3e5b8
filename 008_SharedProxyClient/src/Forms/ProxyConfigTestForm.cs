/*
 * A dialog that checks a set of proxy settings by sending a test request through them. The
 * constructor stores the settings it is given and fills the address box from the ProxySettings
 * singleton. The test button passes those settings and the typed URL to GetTestWebRequest, then
 * writes each step and the result into a read-only log. On closing, the typed URL is stored back
 * as the singleton's TestUrl, but only if it parses as a Uri.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;

using System.Windows.Forms;

using Shared.ProxyClient.Properties;
using Shared.ProxyClient.XML;

using Shared.UI.Forms;

using DevExpress.XtraEditors;

namespace Shared.ProxyClient.Forms
{
    public class ProxyConfigTestForm : TemplateDialogForm
    {
        /// <summary>
        /// The settings to test are set once in the constructor, so every test run in this dialog
        /// uses the same values; _listExcludes keeps the caller's list reference.
        /// </summary>
        private readonly ProxySettings.ProxySettingsType _settingsType;
        private readonly ProxySettings.ProxyAuthenticationType _authenticationType;
        private readonly string _strUser;
        private readonly string _strPassword;
        private readonly bool   _bUsePac;
        private readonly string _strPacUrl;
        private readonly bool   _bBypassLocal;
        private readonly List<string> _listExcludes;
        private readonly string _strHost;
        private readonly int _iPort;

        public ProxyConfigTestForm(
         ProxySettings.ProxySettingsType settingsType     ,
         ProxySettings.ProxyAuthenticationType authenticationType,
         string strUser    ,
         string strPassword,
         bool   bUsePac     ,
         string strPacUrl   ,
         bool   bBypassLocal,
         List<string> listExcludes,
         string strHost,
         int iPort
        )
        {
            InitializeComponent();

            _settingsType      = settingsType      ;
            _authenticationType = authenticationType;
            _strUser           = strUser           ;
            _strPassword       = strPassword       ;
            _bUsePac           = bUsePac           ;
            _strPacUrl         = strPacUrl         ;
            _bBypassLocal      = bBypassLocal      ;
            _listExcludes      = listExcludes      ;
            _strHost           = strHost           ;
            _iPort             = iPort             ;   
            // Starts the address box with the URL kept from a previous closing.
            _textAddress.Text  = ProxySettings.GetInstance().TestUrl;
        }

        private void OnTestBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The do/while(false) lets the empty-URL check break out and skip the request; the
                // breaks inside the switch below leave only the switch.
                do
                {
                    if (string.IsNullOrEmpty(_textAddress.Text))
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strProxyTestUrlMissing, SystemIcons.Warning, MessageBoxButtons.OK);
                        break;
                    }

                    // Plain assignment rather than += clears the log from any earlier run.
                    _textLog.Text = Resources.strProxyTestCreatingRequest + "\r\n";
                    HttpWebRequest webRequest = ProxySettings.GetInstance().GetTestWebRequest(_textAddress.Text, _settingsType      ,
                                                                                              _authenticationType, _strUser, _strPassword,
                                                                                              _bUsePac, _strPacUrl, _bBypassLocal,
                                                                                              _listExcludes, _strHost, _iPort);

                    _textLog.Text += Resources.strProxyTestConnectionTest + "\r\n";
                    // 3000 ms, so an unreachable proxy fails after about three seconds with a
                    // WebException of status Timeout, which the handler below logs.
                    webRequest.Timeout = 3000;
                    // Failures that make GetResponse throw skip the switch and are reported by the
                    // WebException handler with their status and message.
                    HttpWebResponse   webResponse = (HttpWebResponse)webRequest.GetResponse();

                    _textLog.Text += webResponse.StatusCode + "\r\n";
                    switch (webResponse.StatusCode)
                    {
                        case HttpStatusCode.OK:
                            _textLog.Text += Resources.strProxyTestSucceeded;
                            break;

                        case HttpStatusCode.ProxyAuthenticationRequired:
                            // The basic-auth hint is added only when Windows credentials were
                            // chosen and the proxy's scheme header contains "basic", compared in
                            // lower case; the failure text always follows it.
                            if (_authenticationType == ProxySettings.ProxyAuthenticationType.WindowsCredentials)
                            {
                                string strProxySupportedAuth = webResponse.GetResponseHeader("Proxy-Supported-Authentication-Schemes");
                                if(!string.IsNullOrEmpty(strProxySupportedAuth) && strProxySupportedAuth.ToLower().Contains("basic"))
                                {
                                    _textLog.Text += Resources.strProxyBasicAuthWarning;
                                }
                            }

                            _textLog.Text += Resources.strProxyTestFailed;
                            break;

                        default:
                            _textLog.Text += Resources.strProxyTestFailed;
                            break;
                    }
                    webResponse.Close();
                }
                while(false);
            }
            catch (WebException we)
            {
                // Logs the WebException status first, then its message, then the common failure
                // text, so the log shows why the request failed.
                _textLog.Text += "WebException: " + we.Status + "\r\n";
                _textLog.Text += we.Message + "\r\n";

                _textLog.Text += Resources.strProxyTestFailed;
            }
            catch (Exception ex)
            {
                // Other exceptions, such as one raised while building the request, also show in an
                // error dialog after the failure text.
                _textLog.Text += Resources.strProxyTestFailed;
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!string.IsNullOrEmpty(_textAddress.Text))
            {
                try
                {
                    // The Uri constructor throws on text it cannot parse as an absolute URI, such
                    // as a bare host name without a scheme. The empty catch then skips storing the
                    // text and lets the form close as normal.
                    new Uri(_textAddress.Text);
                    ProxySettings.GetInstance().TestUrl = _textAddress.Text;
                }
                catch (Exception)
                {
                }
            }
        }

        private void InitializeComponent()
        {
            var resources             = new System.ComponentModel.ComponentResourceManager(typeof(ProxyConfigTestForm));
            this._grpAddress          = new DevExpress.XtraEditors.GroupControl();
            this._textAddress         = new DevExpress.XtraEditors.TextEdit();
            this._btnTest             = new DevExpress.XtraEditors.SimpleButton();
            this._grpLog              = new DevExpress.XtraEditors.GroupControl();
            this._textLog             = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this._grpAddress)).BeginInit();
            this._grpAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLog)).BeginInit();
            this._grpLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).BeginInit();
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
            // _grpAddress
            // 
            this._grpAddress.Controls.Add(this._textAddress);
            this._grpAddress.Controls.Add(this._btnTest);
            resources.ApplyResources(this._grpAddress, "_grpAddress");
            this._grpAddress.Name = "_grpAddress";
            this._hlpProvider.SetShowHelp(this._grpAddress, ((bool)(resources.GetObject("_grpAddress.ShowHelp"))));
            // 
            // _textAddress
            // 
            resources.ApplyResources(this._textAddress, "_textAddress");
            this._textAddress.Name = "_textAddress";
            this._hlpProvider.SetShowHelp(this._textAddress, ((bool)(resources.GetObject("_textAddress.ShowHelp"))));
            // 
            // _btnTest
            // 
            resources.ApplyResources(this._btnTest, "_btnTest");
            this._btnTest.Name = "_btnTest";
            this._hlpProvider.SetShowHelp(this._btnTest, ((bool)(resources.GetObject("_btnTest.ShowHelp"))));
            this._btnTest.Click += new EventHandler(this.OnTestBtnClick);
            // 
            // _grpLog
            // 
            this._grpLog.Controls.Add(this._textLog);
            resources.ApplyResources(this._grpLog, "_grpLog");
            this._grpLog.Name = "_grpLog";
            this._hlpProvider.SetShowHelp(this._grpLog, ((bool)(resources.GetObject("_grpLog.ShowHelp"))));
            // 
            // _textLog
            // 
            resources.ApplyResources(this._textLog, "_textLog");
            this._textLog.Name = "_textLog";
            this._textLog.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textLog, ((bool)(resources.GetObject("_textLog.ShowHelp"))));
            // 
            // ProxyConfigTestForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._grpAddress);
            this.Controls.Add(this._grpLog);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("ProxyConfigTestForm.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ProxyConfigTestForm.HelpNavigator"))));
            this.Name = "ProxyConfigTestForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("ProxyConfigTestForm.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Controls.SetChildIndex(this._grpLog, 0);
            this.Controls.SetChildIndex(this._grpAddress, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpAddress)).EndInit();
            this._grpAddress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._textAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpLog)).EndInit();
            this._grpLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #region Windows Form Generated Designer
        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer  components;

        private GroupControl _grpAddress;
        private GroupControl _grpLog;
        private MemoEdit _textLog;
        private TextEdit _textAddress;
        private SimpleButton _btnTest;
        #endregion
    }
}
