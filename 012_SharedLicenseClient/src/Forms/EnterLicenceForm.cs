/*
 * Lets the user activate or renew a licence by typing a code, through the shared LicenseClientNew.
 * The click handler sends the code on a background task, then compares the client's Licence before
 * and after to decide between an error and success. A false result from the client opens the
 * offline activation dialog instead.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Shared.License.Model;
using Shared.LicenseClient.Client;
using Shared.LicenseClient.FormsNew;
using Shared.LicenseClient.Properties;
using Shared.UI.Forms;

namespace Shared.LicenseClient.Forms
{
    public class EnterLicenceForm : TemplateDialogForm
    {
        /// <summary>
        /// Shared with the offline dialog; its Licence, State and StateInfo are read after each
        /// request.
        /// </summary>
        private readonly LicenseClientNew _licClient;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl _grpStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _textLicenceCode;
        private System.Windows.Forms.Button button1;

        public EnterLicenceForm(LicenseClientNew licence)
        {
            InitializeComponent();
            _licClient = licence;
            Icon = SystemIcons.Information;
        }

        private async void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty input returns before the button is disabled, and the finally block still
                // re-enables it.
                if (string.IsNullOrEmpty(_textLicenceCode.Text))
                    return;

                // Captured first, so that the outcome can be judged by whether Licence changed.
                BaseLicence currLicence = _licClient.Licence;

                // Copied on the UI thread so that the background lambda does not read the control.
                string text = _textLicenceCode.Text;
                button1.Enabled = false;
                // A code containing a pipe character goes to RenewLicence, and any other code goes
                // to RequestLicence.
                if (await Task.Run(() => !text.Contains(@"|") ? _licClient.RequestLicence(text) : _licClient.RenewLicence(text)))
                {

                    BaseLicence newLicence = _licClient.Licence;
                    // A true result that leaves Licence equal to the old value still counts as
                    // failure.
                    if (newLicence == currLicence)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strError,
                            Resources.strLicenseInvalid + Environment.NewLine + _licClient.StateInfo,
                            SystemIcons.Error, MessageBoxButtons.OK);
                    }
                    else if (newLicence != null)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess,
                            Resources.strLicensingSuccessful, null, MessageBoxButtons.OK);
                        Close();

                    }
                    else
                    {
                        // Licence became null, so State is shown as well.
                        TemplateMessageBox.ShowDialog(this, Resources.strError,
                          Resources.strLicenseInvalid + Environment.NewLine + _licClient.State + _licClient.StateInfo,
                          SystemIcons.Error, MessageBoxButtons.OK);
                    }
                }
                else
                {
                    // Builds an offline request from the typed code, and this form closes only on
                    // OK.
                    var form = new OfflineActivationLicence(_licClient, _licClient.CreateLicenceRequestFromCode(_textLicenceCode.Text));
                    form.ShowDialog(this);
                    if (form.DialogResult == DialogResult.OK)
                    {
                        Close();

                        return;
                    }
                }
            }
            finally
            {
                // Runs on every path, including exceptions.
                button1.Enabled = true;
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

        /// <summary>
        /// The button's Click event is wired to Button1_Click here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterLicenceForm));
            this._grpStatus = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this._textLicenceCode = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this._grpStatus)).BeginInit();
            this._grpStatus.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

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

            resources.ApplyResources(this._hlpProvider, "_hlpProvider");

            resources.ApplyResources(this._grpStatus, "_grpStatus");
            this._grpStatus.Controls.Add(this.tableLayoutPanel2);
            this._hlpProvider.SetHelpKeyword(this._grpStatus, resources.GetString("_grpStatus.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._grpStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpStatus.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._grpStatus, resources.GetString("_grpStatus.HelpString"));
            this._grpStatus.Name = "_grpStatus";
            this._hlpProvider.SetShowHelp(this._grpStatus, ((bool)(resources.GetObject("_grpStatus.ShowHelp"))));

            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this._textLicenceCode, 1, 0);
            this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));

            resources.ApplyResources(this.label2, "label2");
            this._hlpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this._hlpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));

            resources.ApplyResources(this.button1, "button1");
            this._hlpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.button1.Name = "button1";
            this._hlpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);

            resources.ApplyResources(this._textLicenceCode, "_textLicenceCode");
            this._hlpProvider.SetHelpKeyword(this._textLicenceCode, resources.GetString("_textLicenceCode.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._textLicenceCode, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_textLicenceCode.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this._textLicenceCode, resources.GetString("_textLicenceCode.HelpString"));
            this._textLicenceCode.Name = "_textLicenceCode";
            this._hlpProvider.SetShowHelp(this._textLicenceCode, ((bool)(resources.GetObject("_textLicenceCode.ShowHelp"))));

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpStatus);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "EnterLicenceForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Controls.SetChildIndex(this._grpStatus, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpStatus)).EndInit();
            this._grpStatus.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
