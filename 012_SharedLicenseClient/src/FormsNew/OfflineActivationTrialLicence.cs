using System;
using System.Windows.Forms;
using Shared.LicenseClient.Client;

namespace Shared.LicenseClient.FormsNew
{
    /// <summary>
    /// Offline activation of a trial licence: the trial request, with the e-mail address and
    /// comment typed in, to save and send by e-mail, and the licence file that comes back.
    /// </summary>
    public class OfflineActivationTrialLicence : OfflineActivationLicence
    {
        private readonly TextBox _textMail;
        private readonly TextBox _textComment;

        public OfflineActivationTrialLicence(LicenseClientNew licClient)
            : base(licClient, licClient.CreateTrialLicenceRequest())
        {
            _textMail = new TextBox { Dock = DockStyle.Fill };
            _textComment = new TextBox { Dock = DockStyle.Fill };
            _textMail.TextChanged += OnInputChanged;
            _textComment.TextChanged += OnInputChanged;

            _pnlLayout.Controls.Add(new Label { Text = "E-mail", AutoSize = true }, 0, 0);
            _pnlLayout.Controls.Add(_textMail, 0, 1);
            _pnlLayout.Controls.Add(new Label { Text = "Comment", AutoSize = true }, 0, 2);
            _pnlLayout.Controls.Add(_textComment, 0, 3);
            _pnlLayout.RowStyles.Insert(0, new RowStyle(SizeType.AutoSize));
            _pnlLayout.RowStyles.Insert(0, new RowStyle(SizeType.AutoSize));
            _pnlLayout.RowStyles.Insert(0, new RowStyle(SizeType.AutoSize));
            _pnlLayout.RowStyles.Insert(0, new RowStyle(SizeType.AutoSize));
        }

        private void OnInputChanged(object sender, EventArgs e)
        {
            SetRequest(_licClient.CreateTrialLicenceRequest(_textMail.Text, _textComment.Text));
        }
    }
}
