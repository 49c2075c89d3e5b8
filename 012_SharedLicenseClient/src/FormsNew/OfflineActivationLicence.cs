/*
 * Lays out the offline activation dialog in three rows: a hint, a read-only box holding the
 * licence request as indented JSON, and the buttons. Save writes that text unchanged to a file.
 * Load passes a chosen file to the licence client, and the result of ProcessLicenseFile decides
 * whether the dialog closes with OK or stays open with an error that includes the client's State.
 * SetRequest can replace the request that is shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Shared.License.Model;
using Shared.LicenseClient.Client;
using Shared.LicenseClient.Properties;
using Shared.UI.Forms;

namespace Shared.LicenseClient.FormsNew
{
    /// <summary>
    /// Offline activation, offered when the licence service can't be reached: shows the licence
    /// request to save and send by e-mail, and loads the licence file that comes back.
    /// DialogResult is OK once a loaded licence was applied.
    /// </summary>
    public class OfflineActivationLicence : Form
    {
        #region Fields

        /// <summary>
        /// These fields are protected so that a derived form can build new requests from the same
        /// client and add rows to the layout.
        /// </summary>
        protected readonly LicenseClientNew _licClient;
        protected readonly TableLayoutPanel _pnlLayout;
        private readonly Label _lblHint;
        private readonly TextBox _memoRequest;
        private readonly Button _btnSave;
        private readonly Button _btnLoad;
        private readonly Button _btnClose;
        private ILicenceRequest _request;

        #endregion

        public OfflineActivationLicence(LicenseClientNew licClient, ILicenceRequest request)
        {
            _licClient = licClient;

            Text = "Offline activation";
            Icon = SystemIcons.Information;
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;

            _lblHint = new Label { Text = Resources.strSendingHardwareIdInfoHint, AutoSize = true, Dock = DockStyle.Fill };
            _memoRequest = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            _btnSave = new Button { Text = "Save request...", AutoSize = true };
            _btnLoad = new Button { Text = "Load licence...", AutoSize = true };
            _btnClose = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            _btnSave.Click += OnSaveBtnClick;
            _btnLoad.Click += OnLoadBtnClick;

            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // With right-to-left flow, the first control added is placed rightmost, so the buttons
            // read Save, Load, Close from left to right.
            pnlButtons.Controls.AddRange(new Control[] { _btnClose, _btnLoad, _btnSave });

            _pnlLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            _pnlLayout.Controls.Add(_lblHint);
            _pnlLayout.Controls.Add(_memoRequest);
            _pnlLayout.Controls.Add(pnlButtons);
            // The row styles follow the order the controls were added: the hint and the buttons
            // take their own height, and the request box takes the remaining space.
            _pnlLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            _pnlLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            _pnlLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            Controls.Add(_pnlLayout);
            // Together with the Close button's Cancel result, both Escape and Close end the dialog
            // with DialogResult.Cancel.
            CancelButton = _btnClose;

            // This call comes last because it writes into the request box created above.
            SetRequest(request);
        }

        /// <summary>
        /// Shows the request as the licence service takes it (JSON).
        /// </summary>
        protected void SetRequest(ILicenceRequest request)
        {
            _request = request;
            // A null request shows an empty box.
            _memoRequest.Text = request == null ? string.Empty : JsonConvert.SerializeObject(request, Formatting.Indented, BaseLicence.GetSerializerSettings());
        }

        private void OnSaveBtnClick(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = Resources.strJsonFileFilter, FileName = "LicenceRequest.json" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The file holds exactly the JSON the box displays, and an existing file with
                    // that name is overwritten.
                    File.WriteAllText(dialog.FileName, _memoRequest.Text);
                }
            }
        }

        private void OnLoadBtnClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = Resources.strJsonFileFilter })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) { return; }

                // On failure the dialog stays open, so another file can be tried.
                if (_licClient.ProcessLicenseFile(dialog.FileName))
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strLicensingSuccessful, null, MessageBoxButtons.OK);
                    // OK tells the caller that a licence was applied, while Cancel means none was.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    TemplateMessageBox.ShowDialog(this, Resources.strError,
                        Resources.strLicenseInvalid + Environment.NewLine + _licClient.State, SystemIcons.Error, MessageBoxButtons.OK);
                }
            }
        }
    }
}
