/*
 * A dialog that gathers a plain-text machine and environment report, asks the user for an email
 * address and a comment, and sends all of it as a license request through the injected license
 * client. On load, the read-only memo is filled from GetHardwareDetails. The send handler
 * validates the inputs, rebuilds the report, sends the request and, if the server returns a
 * license, applies it. When sending fails, it falls back to opening the default mail client with
 * the report in the subject.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Shared.LicenseClient.Client;
using Shared.ProxyClient.Forms;
using Shared.UI.Forms;

namespace Shared.LicenseClient.Forms
{
  public class LicenseRequestFormEx : TemplateDialogForm
  {
    /// <summary>
    /// The client that supplies the product id and performs both the sending and the license
    /// processing; this form only uses it and does not dispose it.
    /// </summary>
    private readonly LicenseClient.Client.LicenseClient _licClient;
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.GroupControl _grpRequest;
    private DevExpress.XtraEditors.SimpleButton _btnSend;
    private DevExpress.XtraEditors.MemoEdit _memoContent;
    private DevExpress.XtraEditors.LabelControl label1;
    private DevExpress.XtraEditors.SimpleButton _btnProxy;
    private DevExpress.XtraEditors.TextEdit _textMail;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.MemoEdit _memoComment;

    /// <summary>
    /// InitializeComponent must run first, because it creates _btnProxy before its visibility is
    /// set.
    /// </summary>
    public LicenseRequestFormEx(LicenseClient.Client.LicenseClient licClient, bool bProxyBtnVisible)
    {
      InitializeComponent();
      _licClient = licClient;
      _btnProxy.Visible = bProxyBtnVisible;
    }

    /// <summary>
    /// Static, so the report can be built without a form. It consists of a header, the fingerprint,
    /// one "Key: value" line per hardware id, a separator, and then the application, OS, runtime
    /// and culture lines.
    /// </summary>
    public static string GetHardwareDetails()
    {
      System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();

      StringBuilder sb = new StringBuilder();
      sb.Append("General information gathered for diagnostic purposes using Licensing Client for VALVIBEX, e.K." + Environment.NewLine +
                "http://www.valvibex-gmbh.de" + Environment.NewLine);

      sb.AppendLine("Fingerprint: " + Shared.Assembly.Fingerprint.ValueWithoutMacVideoDisk());

      sb.AppendLine("-------------------------------------------------------");
      sb.AppendLine("Hardware");

      AppendFormattedLine("CPU", Shared.Assembly.Fingerprint.CpuId(), ref sb);
      AppendFormattedLine("BIOS", Shared.Assembly.Fingerprint.BiosId(), ref sb);
      AppendFormattedLine("Mainboard", Shared.Assembly.Fingerprint.BaseId(), ref sb);
      AppendFormattedLine("Disk", Shared.Assembly.Fingerprint.DiskId(), ref sb);
      AppendFormattedLine("MAC", Shared.Assembly.Fingerprint.MacId(), ref sb);
      AppendFormattedLine("Videocard", Shared.Assembly.Fingerprint.VideoId(), ref sb);

      sb.AppendLine("-------------------------------------------------------");
      AppendFormattedLine("Application", $"{Shared.Core.CoreTools.GetAssemblyProduct(assembly)} v{assembly.GetName().Version}", ref sb);
      // Null OS or runtime values become empty strings, so the key still appears as "OS platform:
      // " and the layout stays fixed.
      AppendFormattedLine("OS platform", Shared.Core.CoreTools.OSPlatform ?? "", ref sb);
      AppendFormattedLine("OS description", Shared.Core.CoreTools.OSDescription ?? "", ref sb);
      AppendFormattedLine("OS architecture", Shared.Core.CoreTools.OSArchitecture ?? "", ref sb);
      AppendFormattedLine("Process architecture", Shared.Core.CoreTools.ProcessArchitecture ?? "", ref sb);
      AppendFormattedLine("Logical processors", $"{Environment.ProcessorCount}", ref sb);
      AppendFormattedLine("Framework", Shared.Core.CoreTools.FrameworkDescription ?? "", ref sb);

      CultureInfo ci = CultureInfo.CurrentCulture;
      // For example, "de-DE (German (Germany))".
      AppendFormattedLine("Culture", $"{ci.Name} ({ci.EnglishName})", ref sb);

      return sb.ToString();
    }

    /// <summary>
    /// If gathering the details throws, the error is shown to the user and the memo keeps its
    /// previous text.
    /// </summary>
    private void UpdateContent()
    {
      try
      {
        _memoContent.Text = GetHardwareDetails();
      }
      catch (Exception ex)
      {
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
      UpdateContent();
    }

    private void OnProxyBtnClick(object sender, EventArgs e)
    {
      new ProxyForm().ShowDialog(this);
    }

    private void OnSendButtonClick(object sender, EventArgs e)
    {
      try
      {
        string mail = _textMail.Text.Trim();
        // The trimmed address must have a local part, plain or quoted, then "@", then either a
        // dotted host ending in at least two letters or a bracketed IPv4 literal.
        if (string.IsNullOrEmpty(mail) || !Regex.IsMatch(mail, @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$"))
        {
          TemplateMessageBox.ShowDialog(this, Properties.Resources.strInputError, Properties.Resources.strValidEmailRequired, SystemIcons.Warning);
          return;
        }

        // Both whitespace and invalid file-name characters are stripped from the ends. For
        // example, " ?? " becomes "" and is rejected, so the comment needs at least one ordinary
        // character.
        if (string.IsNullOrEmpty(_memoComment.Text.Trim().Trim(Path.GetInvalidFileNameChars())))
        {
          TemplateMessageBox.ShowDialog(this, Properties.Resources.strInputError, Properties.Resources.strAreaOfWorkMissing, SystemIcons.Warning);
          return;
        }

        // Rebuilt just before sending, so the request carries current details even if the earlier
        // load-time fill failed.
        UpdateContent();

        string strContent = _memoContent.Text + Environment.NewLine + Environment.NewLine + _memoComment.Text;

        XML.CompactLicense responseLic;

        XML.CompactLicenseRequest licenseRequest = new XML.CompactLicenseRequest();
        // The Fingerprint field carries the whole report plus the user's comment, not only the
        // fingerprint value.
        licenseRequest.Fingerprint = strContent;
        licenseRequest.Product = _licClient.ProductId;
        licenseRequest.Mail = _textMail.Text;

        if (_licClient.SendLicenseRequest(licenseRequest, out responseLic))
        {
          // A null response means the request succeeded but no license came back. Otherwise the
          // license is applied, and a success message appears only if processing returns true.
          if (responseLic == null)
            TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, Properties.Resources.strRequestProcessed);
          else
          {
            if (_licClient.ProcessLicense(responseLic))
              TemplateMessageBox.ShowDialog(this, Properties.Resources.strSuccess, Properties.Resources.strLicensingSuccessful);
          }

          // The form closes with OK whenever the request was sent, whether or not processing
          // succeeded.
          DialogResult = DialogResult.OK;
        }
        else
        {
          TemplateMessageBox.ShowDialog(this, Properties.Resources.strServiceUnavailable, Properties.Resources.strSendRequestByMail, SystemIcons.Warning);

          try
          {
            // The report is URI-escaped into the subject of a mailto link, which opens the default
            // mail client.
            System.Diagnostics.Process.Start("mailto:license@valvibex-gmbh.de?subject=" + Uri.EscapeDataString(strContent));
          }
          catch (Exception)
          {
            // A failure to launch the mail client is swallowed; it only breaks into an attached
            // debugger.
            if (Debugger.IsAttached)
              Debugger.Break();
          }
        }
      }
      catch (Exception ex)
      {
        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
      }
    }

    private static void AppendFormattedLine(string key, string value, ref StringBuilder sb)
    {
      // Each entry ends with AppendLine, so every key sits on its own line.
      sb.AppendLine(key + ": " + value);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Only the designer's component container is released here; the base form disposes the
      // controls.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseRequestFormEx));
            this._grpRequest = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._textMail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._btnSend = new DevExpress.XtraEditors.SimpleButton();
            this._memoComment = new DevExpress.XtraEditors.MemoEdit();
            this._memoContent = new DevExpress.XtraEditors.MemoEdit();
            this._btnProxy = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._grpRequest)).BeginInit();
            this._grpRequest.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoContent.Properties)).BeginInit();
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
            this.tableLayoutPanel1.Controls.Add(this._textMail, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._btnSend, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._memoComment, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _textMail
            // 
            resources.ApplyResources(this._textMail, "_textMail");
            this._textMail.Name = "_textMail";
            this._hlpProvider.SetShowHelp(this._textMail, ((bool)(resources.GetObject("_textMail.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl1, 2);
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _btnSend
            // 
            resources.ApplyResources(this._btnSend, "_btnSend");
            this.tableLayoutPanel1.SetColumnSpan(this._btnSend, 2);
            this._btnSend.Name = "_btnSend";
            this._hlpProvider.SetShowHelp(this._btnSend, ((bool)(resources.GetObject("_btnSend.ShowHelp"))));
            this._btnSend.Click += new System.EventHandler(this.OnSendButtonClick);
            // 
            // _memoComment
            // 
            resources.ApplyResources(this._memoComment, "_memoComment");
            this.tableLayoutPanel1.SetColumnSpan(this._memoComment, 2);
            this._memoComment.Name = "_memoComment";
            this._memoComment.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp(this._memoComment, ((bool)(resources.GetObject("_memoComment.ShowHelp"))));
            // 
            // _memoContent
            // 
            resources.ApplyResources(this._memoContent, "_memoContent");
            this._memoContent.Name = "_memoContent";
            this._memoContent.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoContent, ((bool)(resources.GetObject("_memoContent.ShowHelp"))));
            // 
            // _btnProxy
            // 
            resources.ApplyResources(this._btnProxy, "_btnProxy");
            this._btnProxy.Name = "_btnProxy";
            this._hlpProvider.SetShowHelp(this._btnProxy, ((bool)(resources.GetObject("_btnProxy.ShowHelp"))));
            this._btnProxy.Click += new System.EventHandler(this.OnProxyBtnClick);
            // 
            // LicenseRequestFormEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnProxy);
            this.Controls.Add(this._memoContent);
            this.Controls.Add(this._grpRequest);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "LicenseRequestFormEx";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._grpRequest, 0);
            this.Controls.SetChildIndex(this._memoContent, 0);
            this.Controls.SetChildIndex(this._btnProxy, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpRequest)).EndInit();
            this._grpRequest.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoContent.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
