/*
 * Lets the user request a trial licence. On load, a read-only memo is filled with a hardware
 * report built from the licence client's fingerprints plus product, OS, process, framework and
 * culture details. Send confirms first when a licence already exists, and requires a valid e-mail
 * only if a comment was typed. It then refreshes the report, stores the e-mail, comment and
 * combined text in public properties, and runs the client's trial request on a worker task. The
 * outcome is turned into DialogResult OK, Abort or Cancel.
 */
using DevExpress.XtraEditors;
using Shared.LicenseClient.Properties;
using Shared.ProxyClient.Forms;
using Shared.UI.Forms;
using System;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Globalization;
using Shared.LicenseClient.Client;
using Shared.Core;

namespace Shared.LicenseClient.Forms
{
    public class LicenseRequestFormNewEx : TemplateDialogForm
    {
        /// <summary>
        /// These three are set only once Send passes its checks; before that they stay null.
        /// </summary>
        public string Email { get; private set; }
        public string ContentWithComment { get; private set; }
        public string Comment { get; private set; }

        private readonly LicenseClientNew _licClient;

        public LicenseRequestFormNewEx(LicenseClientNew licClient, bool bProxyBtnVisible)
        {
            InitializeComponent();
            _licClient = licClient;
            _btnProxy.Visible = bProxyBtnVisible;
        }

        /// <summary>
        /// Builds the heading underlined with '=' of equal length (an 8-character heading gets
        /// "========"), then the form's type name, one line per fingerprint, a closing rule, and
        /// "key: value" lines. Null OS values print as empty.
        /// </summary>
        public string GetHardwareDetails()
        {
            var eAssembly = System.Reflection.Assembly.GetEntryAssembly();

            var sb = new StringBuilder();
            sb.Append($"{Resources.strHardwareDetails}{Environment.NewLine}{new string('=', Resources.strHardwareDetails.Length)}{Environment.NewLine}");
            sb.AppendLine(GetType().Name);

            foreach(var value in _licClient.GenerateFingerprints())
            {
                sb.AppendLine(value);
            }

            sb.AppendLine(new string('=', Resources.strHardwareDetails.Length));

            Append("Product", $"{eAssembly.GetAssemblyProduct()}, {eAssembly.GetName().Version}");
            Append("OSPlatform", CoreTools.OSPlatform ?? "");
            Append("OSDescription", CoreTools.OSDescription ?? "");
            Append("OSArchitecture", CoreTools.OSArchitecture ?? "");
            Append("ProcessArchitecture", CoreTools.ProcessArchitecture ?? "");
            Append("ProcessorCount", $"{Environment.ProcessorCount}");
            Append("FrameworkDescription", CoreTools.FrameworkDescription ?? "");

            var culture = CultureInfo.CurrentCulture;
            Append("Culture", $"{culture.Name}, {culture.EnglishName}");

            return sb.ToString();

            // Local function
            void Append(string key, string value) =>
                sb.AppendLine($"{key}: {value}");
        }

        /// <summary>
        /// Shows errors in a message box instead of throwing, so the memo keeps its previous text
        /// on failure.
        /// </summary>
        private void UpdateContent()
        {
            try
            {
                _memoContent.Text = GetHardwareDetails();
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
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

        private async void OnSendButtonClick(object sender, EventArgs e)
        {
            try
            {
                string email = _textMail.Text.Trim();
                string comment = _memoComment.Text.Trim();

                // With a licence present, Yes carries on and No leaves the dialog open. Cancel
                // closes it only when both comment and e-mail are empty.
                if (_licClient.Licence != null)
                {
                    var result = TemplateMessageBox.ShowDialog(this, Resources.strExistingLicence, Resources.strExistingLicenceQ,
                        SystemIcons.Question, MessageBoxButtons.YesNoCancel);
                    if (result != DialogResult.Yes)
                    {
                        if (result == DialogResult.Cancel && string.IsNullOrEmpty(comment) && string.IsNullOrEmpty(email))
                            DialogResult = result.Value;

                        return;
                    }
                }

                // An e-mail is demanded only when a comment exists. The domain needs at least two
                // characters after '@': "a@bc" matches, while "a@b" fails because the final
                // [a-zA-Z0-9.]+ has nothing left to match.
                if (!string.IsNullOrEmpty(comment) && (string.IsNullOrEmpty(email) || !Regex.IsMatch(email, "^[a-zA-Z0-9][a-zA-Z0-9._%+-]*[a-zA-Z0-9._%-]*@[a-zA-Z0-9][a-zA-Z0-9.-]*[a-zA-Z0-9.]+$")))
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strValidEmailRequired, SystemIcons.Warning);
                    return;
                }

                // Rebuilds the report right before it is copied into ContentWithComment.
                UpdateContent();

                // Report, a blank line, then the comment memo's text as typed.
                string content = _memoContent.Text + Environment.NewLine + Environment.NewLine + _memoComment.Text;
                Email = _textMail.Text;
                Comment = comment;
                ContentWithComment = content;
            }
            catch (Exception ex)
            {
                // Any failure while preparing closes the dialog with Cancel, and no request is
                // sent.
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                DialogResult = DialogResult.Cancel;
                return;
            }

            try
            {
                // Only _btnSend is re-enabled in finally; the memos and e-mail box stay disabled
                // afterwards.
                _memoContent.Enabled = _memoComment.Enabled = _textMail.Enabled = _btnSend.Enabled = false;

                // The request runs off the UI thread, and the await resumes on it, so the message
                // boxes and DialogResult are set there. After success, a still-null Licence
                // selects the "request processed" text over "licensing successful".
                if (await Task.Run(RequestTrialLicence))
                {
                    if (_licClient.Licence == null)
                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strRequestProcessed);
                    else
                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strLicensingSuccessful);

                    DialogResult = DialogResult.OK;
                }
                else
                    DialogResult = DialogResult.Abort;
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Resources.strError, ex);
                DialogResult = DialogResult.Cancel;
            }
            finally
            {
                _btnSend.Enabled = true;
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

        #region Windows Forms Designer generated code

        /// <summary>
        /// The labels and _hlpProvider used here are inherited from TemplateDialogForm. This method
        /// also wires the Send, Proxy and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseRequestFormNewEx));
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
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
            this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
            this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
            this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
            this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
            this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
            this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
            this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
            this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
            this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
            this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _grpRequest
            // 
            resources.ApplyResources(this._grpRequest, "_grpRequest");
            this._grpRequest.Controls.Add(this.tableLayoutPanel1);
            this._hlpProvider.SetHelpKeyword(this._grpRequest, resources.GetString("_grpRequest.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpRequest, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpRequest.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpRequest, resources.GetString("_grpRequest.HelpString"));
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
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.DisabledImage")));
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Appearance.FontSizeDelta = ((int)(resources.GetObject("label1.Appearance.FontSizeDelta")));
            this.label1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label1.Appearance.FontStyleDelta")));
            this.label1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label1.Appearance.GradientMode")));
            this.label1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.HoverImage")));
            this.label1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.Image")));
            this.label1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label1.Appearance.PressedImage")));
            this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _textMail
            // 
            resources.ApplyResources(this._textMail, "_textMail");
            this._hlpProvider.SetHelpKeyword(this._textMail, resources.GetString("_textMail.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textMail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textMail.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textMail, resources.GetString("_textMail.HelpString"));
            this._textMail.Name = "_textMail";
            this._textMail.Properties.AccessibleDescription = resources.GetString("_textMail.Properties.AccessibleDescription");
            this._textMail.Properties.AccessibleName = resources.GetString("_textMail.Properties.AccessibleName");
            this._textMail.Properties.AutoHeight = ((bool)(resources.GetObject("_textMail.Properties.AutoHeight")));
            this._textMail.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("_textMail.Properties.Mask.AutoComplete")));
            this._textMail.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("_textMail.Properties.Mask.BeepOnError")));
            this._textMail.Properties.Mask.EditMask = resources.GetString("_textMail.Properties.Mask.EditMask");
            this._textMail.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("_textMail.Properties.Mask.IgnoreMaskBlank")));
            this._textMail.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_textMail.Properties.Mask.MaskType")));
            this._textMail.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("_textMail.Properties.Mask.PlaceHolder")));
            this._textMail.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("_textMail.Properties.Mask.SaveLiteral")));
            this._textMail.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("_textMail.Properties.Mask.ShowPlaceHolders")));
            this._textMail.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("_textMail.Properties.Mask.UseMaskAsDisplayFormat")));
            this._textMail.Properties.NullValuePrompt = resources.GetString("_textMail.Properties.NullValuePrompt");
            this._textMail.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_textMail.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._textMail, ((bool)(resources.GetObject("_textMail.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl1, 2);
            this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
            this.labelControl1.Name = "labelControl1";
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // _btnSend
            // 
            resources.ApplyResources(this._btnSend, "_btnSend");
            this.tableLayoutPanel1.SetColumnSpan(this._btnSend, 2);
            this._hlpProvider.SetHelpKeyword(this._btnSend, resources.GetString("_btnSend.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnSend, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnSend.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnSend, resources.GetString("_btnSend.HelpString"));
            this._btnSend.Name = "_btnSend";
            this._hlpProvider.SetShowHelp(this._btnSend, ((bool)(resources.GetObject("_btnSend.ShowHelp"))));
            this._btnSend.Click += new System.EventHandler(this.OnSendButtonClick);
            // 
            // _memoComment
            // 
            resources.ApplyResources(this._memoComment, "_memoComment");
            this.tableLayoutPanel1.SetColumnSpan(this._memoComment, 2);
            this._hlpProvider.SetHelpKeyword(this._memoComment, resources.GetString("_memoComment.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._memoComment, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoComment.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._memoComment, resources.GetString("_memoComment.HelpString"));
            this._memoComment.Name = "_memoComment";
            this._memoComment.Properties.AccessibleDescription = resources.GetString("_memoComment.Properties.AccessibleDescription");
            this._memoComment.Properties.AccessibleName = resources.GetString("_memoComment.Properties.AccessibleName");
            this._memoComment.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._memoComment.Properties.NullValuePrompt = resources.GetString("_memoComment.Properties.NullValuePrompt");
            this._memoComment.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoComment.Properties.NullValuePromptShowForEmptyValue")));
            this._hlpProvider.SetShowHelp(this._memoComment, ((bool)(resources.GetObject("_memoComment.ShowHelp"))));
            // 
            // _memoContent
            // 
            resources.ApplyResources(this._memoContent, "_memoContent");
            this._hlpProvider.SetHelpKeyword(this._memoContent, resources.GetString("_memoContent.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._memoContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_memoContent.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._memoContent, resources.GetString("_memoContent.HelpString"));
            this._memoContent.Name = "_memoContent";
            this._memoContent.Properties.AccessibleDescription = resources.GetString("_memoContent.Properties.AccessibleDescription");
            this._memoContent.Properties.AccessibleName = resources.GetString("_memoContent.Properties.AccessibleName");
            this._memoContent.Properties.NullValuePrompt = resources.GetString("_memoContent.Properties.NullValuePrompt");
            this._memoContent.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("_memoContent.Properties.NullValuePromptShowForEmptyValue")));
            this._memoContent.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._memoContent, ((bool)(resources.GetObject("_memoContent.ShowHelp"))));
            // 
            // _btnProxy
            // 
            resources.ApplyResources(this._btnProxy, "_btnProxy");
            this._hlpProvider.SetHelpKeyword(this._btnProxy, resources.GetString("_btnProxy.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._btnProxy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnProxy.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._btnProxy, resources.GetString("_btnProxy.HelpString"));
            this._btnProxy.Name = "_btnProxy";
            this._hlpProvider.SetShowHelp(this._btnProxy, ((bool)(resources.GetObject("_btnProxy.ShowHelp"))));
            this._btnProxy.Click += new System.EventHandler(this.OnProxyBtnClick);
            // 
            // LicenseRequestFormNewEx
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._btnProxy);
            this.Controls.Add(this._memoContent);
            this.Controls.Add(this._grpRequest);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "LicenseRequestFormNewEx";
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

        #endregion

        #region IDE-Eigene Felder

        /// <summary>
        /// Never assigned in this class, which is why Dispose checks it for null.
        /// </summary>
        private IContainer components;
        private GroupControl _grpRequest;
        private SimpleButton _btnSend;
        private MemoEdit _memoContent;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton _btnProxy;
        private DevExpress.XtraEditors.TextEdit _textMail;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit _memoComment;
        #endregion

        /// <summary>
        /// A bool-returning method group, so Task.Run yields a Task&lt;bool&gt; that the Send
        /// handler awaits.
        /// </summary>
        private bool RequestTrialLicence()
        {
            return _licClient.RequestTrialLicence();
        }
    }
}
