/*
 * Collects an email address and a hardware fingerprint and submits them as a license request
 * through the supplied LicenseClient. On load and again before each send, the read-only memo is
 * refilled from LicenseRequestFormEx.GetHardwareDetails, and its trimmed text becomes the
 * request's fingerprint. After a successful send the form either reports that the request was
 * processed or, when a license comes back, passes it to ProcessLicense, then closes with OK. If
 * sending fails, the user is warned and a mailto link carrying the fingerprint is opened instead.
 */
namespace Shared.LicenseClient.Forms
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using Shared.LicenseClient.Client;
    using Shared.LicenseClient.Properties;
    using Shared.LicenseClient.XML;
    using Shared.ProxyClient.Forms;
    using Shared.UI.Forms;

    /// <summary>
    /// Modal dialog; _lblDescription, _lblTitle and _hlpProvider used in InitializeComponent are
    /// inherited from TemplateDialogForm.
    /// </summary>
    public class LicenseRequestForm : TemplateDialogForm
    {
        /// <summary>
        /// Set once in the constructor; supplies ProductId and performs both the send and the
        /// license processing.
        /// </summary>
        private readonly LicenseClient _licClient;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl _grpRequest;
        private DevExpress.XtraEditors.SimpleButton _btnSend;
        private DevExpress.XtraEditors.MemoEdit _textContent;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton _btnProxy;
        private DevExpress.XtraEditors.TextEdit _textMail;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseRequestForm(LicenseClient licClient, bool bProxyBtnVisible)
        {
            // Must run first, because _btnProxy is null until the designer code creates it.
            InitializeComponent();
            _licClient = licClient;
            _btnProxy.Visible = bProxyBtnVisible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateContent()
        {
            try
            {
                // Any failure is shown to the user and leaves the memo's previous text in place.
                _textContent.Text = LicenseRequestFormEx.GetHardwareDetails();
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            UpdateContent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProxyBtnClick(object sender, EventArgs e)
        {
            new ProxyForm().ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendButtonClick(object sender, EventArgs e)
        {
            try
            {
                string mail = _textMail.Text.Trim();
                if (string.IsNullOrEmpty(mail) || !Regex.IsMatch(mail, "^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$"))
                {
                    TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strInputError,
                        Resources.strValidEmailRequired,
                        SystemIcons.Warning,
                        MessageBoxButtons.OK);
                    return;
                }

                // Refreshes the fingerprint so the request carries current hardware details rather
                // than those captured at load.
                UpdateContent();
                var content = _textContent.Text.Trim();
                // Strips invalid file-name characters only from the ends, so "<ABC>" becomes "ABC"
                // while inner characters stay.
                content = content.Trim(Path.GetInvalidFileNameChars());

                CompactLicense response;
                var request = new CompactLicenseRequest { Fingerprint = content, Product = _licClient.ProductId, Mail = _textMail.Text };

                // A true result with a null response means the server accepted the request but
                // returned no license yet.
                if (_licClient.SendLicenseRequest(request, out response))
                {
                    if (response == null)
                    {
                        TemplateMessageBox.ShowDialog(
                            this,
                            Resources.strSuccess,
                            Resources.strRequestProcessed,
                            null,
                            MessageBoxButtons.OK);
                    }
                    else if (_licClient.ProcessLicense(response))
                    {
                        TemplateMessageBox.ShowDialog(
                            this,
                            Resources.strSuccess,
                            Resources.strLicensingSuccessful,
                            null,
                            MessageBoxButtons.OK);
                    }
                    
                    // Closes the modal dialog with OK even when ProcessLicense returned false, in
                    // which case no message is shown.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strServiceUnavailable,
                        Resources.strSendRequestByMail,
                        SystemIcons.Warning,
                        MessageBoxButtons.OK);

                    try
                    {
                        // Opens the default mail handler with the escaped fingerprint; failures
                        // are swallowed, breaking into an attached debugger only.
                        Process.Start("mailto:" + Uri.EscapeDataString(content));
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on explicit disposal, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseRequestForm));
            this._grpRequest = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._btnSend = new DevExpress.XtraEditors.SimpleButton();
            this._textMail = new DevExpress.XtraEditors.TextEdit();
            this._textContent = new DevExpress.XtraEditors.MemoEdit();
            this._btnProxy = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._grpRequest)).BeginInit();
            this._grpRequest.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textContent.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _grpRequest
            // 
            resources.ApplyResources(this._grpRequest, "_grpRequest");
            this._grpRequest.Controls.Add(this.tableLayoutPanel1);
            this._grpRequest.Name = "_grpRequest";
            this._hlpProvider.SetShowHelp(this._grpRequest, ((bool)(resources.GetObject("_grpRequest.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._btnSend, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._textMail, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _btnSend
            // 
            resources.ApplyResources(this._btnSend, "_btnSend");
            this.tableLayoutPanel1.SetColumnSpan(this._btnSend, 2);
            this._btnSend.Name = "_btnSend";
            this._hlpProvider.SetShowHelp(this._btnSend, ((bool)(resources.GetObject("_btnSend.ShowHelp"))));
            this._btnSend.Click += new System.EventHandler(this.OnSendButtonClick);
            // 
            // _textMail
            // 
            resources.ApplyResources(this._textMail, "_textMail");
            this._textMail.Name = "_textMail";
            this._hlpProvider.SetShowHelp(this._textMail, ((bool)(resources.GetObject("_textMail.ShowHelp"))));
            // 
            // _textContent
            // 
            resources.ApplyResources(this._textContent, "_textContent");
            this._textContent.Name = "_textContent";
            this._textContent.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textContent, ((bool)(resources.GetObject("_textContent.ShowHelp"))));
            // 
            // _btnProxy
            // 
            resources.ApplyResources(this._btnProxy, "_btnProxy");
            this._btnProxy.Name = "_btnProxy";
            this._hlpProvider.SetShowHelp(this._btnProxy, ((bool)(resources.GetObject("_btnProxy.ShowHelp"))));
            this._btnProxy.Click += new System.EventHandler(this.OnProxyBtnClick);
            // 
            // LicenseRequestForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnProxy);
            this.Controls.Add(this._textContent);
            this.Controls.Add(this._grpRequest);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "LicenseRequestForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._grpRequest, 0);
            this.Controls.SetChildIndex(this._textContent, 0);
            this.Controls.SetChildIndex(this._btnProxy, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpRequest)).EndInit();
            this._grpRequest.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textContent.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
