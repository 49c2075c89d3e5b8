/*
 * Shows a trial end date and makes the user wait out a ten-second countdown before the dialog can
 * be dismissed. The constructor stores the end date and creates the timer. Load fills the
 * expiration label and puts the starting count on the OK button. Shown wires up and starts a
 * one-second timer, and each tick lowers the count until it reaches zero, then stops the timer and
 * relabels the button OK. While the timer is running, FormClosing cancels every close attempt, so
 * OnOkBtnClick's Close only takes effect after the countdown ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Shared.UI.Forms;

namespace Shared.LicenseClient.Forms
{
    public class TrialLicenseFormNew : TemplateDialogForm
    {
        #region Members

        private readonly DateTime _dtEnd;
        private readonly Timer _timerWait;
        /// <summary>
        /// Ticks left before closing is allowed; it starts at 10 and counts down to 0.
        /// </summary>
        private int _iCountdown;

        private IContainer components;
        private SimpleButton _btnOk;
        private LabelControl _lblExpiration;
        private PictureEdit _pbStatus;
        private LabelControl _lblStatus;
        private TableLayoutPanel tableLayoutPanel2;

        #endregion

        #region Construction

        public TrialLicenseFormNew(DateTime dtEnd)
        {
            _iCountdown = 10;
            InitializeComponent();
            _dtEnd = dtEnd;
            _timerWait = new Timer();
        }

        #endregion

        #region Methods

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Invariant culture gives a fixed month/day/year pattern whatever the user's
                // locale.
                _lblExpiration.Text = _dtEnd.ToString(CultureInfo.InvariantCulture);
                _btnOk.Text = _iCountdown.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex,true);
            }
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            // Start wait timer
            _timerWait.Tick += OnTimerTick;
            // One tick per second, so the ten ticks give about ten seconds of waiting.
            _timerWait.Interval = 1000;
            _timerWait.Start();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Enabled stays true until the tick that reaches zero stops the timer, so every
            // earlier close is cancelled.
            if (_timerWait.Enabled)
            {
                // Cancel the close
                e.Cancel = true;
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Update countdown display
                --_iCountdown;
                // On the tenth tick the count is 0; stopping the timer here ends the countdown and
                // keeps it from going negative.
                if (0 == _iCountdown)
                {
                    // Stop the countdown timer
                    _timerWait.Stop();

                    // Enable the OK button
                    _btnOk.Text = @"OK";
                    _btnOk.Enabled = true;
                }
                else
                {
                    _btnOk.Text = _iCountdown.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex,true);
            }
        }

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            // Close the form
            Close();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TrialLicenseForm));
            _btnOk = new SimpleButton();
            tableLayoutPanel2 = new TableLayoutPanel();
            _pbStatus = new PictureEdit();
            _lblStatus = new LabelControl();
            _lblExpiration = new LabelControl();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)_pbStatus.Properties).BeginInit();
            SuspendLayout();
            //
            // _lblDescription
            //
            _lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
            resources.ApplyResources(_lblDescription, "_lblDescription");
            //
            // _lblTitle
            //
            _lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
            _hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            //
            // _btnOk
            //
            resources.ApplyResources(_btnOk, "_btnOk");
            tableLayoutPanel2.SetColumnSpan(_btnOk, 2);
            _btnOk.Name = "_btnOk";
            _hlpProvider.SetShowHelp(_btnOk, (bool)resources.GetObject("_btnOk.ShowHelp"));
            _btnOk.Click += OnOkBtnClick;
            //
            // tableLayoutPanel2
            //
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(_pbStatus, 1, 0);
            tableLayoutPanel2.Controls.Add(_lblStatus, 0, 0);
            tableLayoutPanel2.Controls.Add(_lblExpiration, 0, 1);
            tableLayoutPanel2.Controls.Add(_btnOk, 0, 2);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            _hlpProvider.SetShowHelp(tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            //
            // _pbStatus
            //
            resources.ApplyResources(_pbStatus, "_pbStatus");
            _pbStatus.EditValue = Properties.Resources.imgHourglass48;
            _pbStatus.Name = "_pbStatus";
            _pbStatus.Properties.Appearance.BackColor = (Color)resources.GetObject("_pbStatus.Properties.Appearance.BackColor");
            _pbStatus.Properties.Appearance.Options.UseBackColor = true;
            _pbStatus.Properties.BorderStyle = BorderStyles.NoBorder;
            _pbStatus.Properties.ShowMenu = false;
            _pbStatus.Properties.ShowZoomSubMenu = DefaultBoolean.False;
            _hlpProvider.SetShowHelp(_pbStatus, (bool)resources.GetObject("_pbStatus.ShowHelp"));
            //
            // _lblStatus
            //
            resources.ApplyResources(_lblStatus, "_lblStatus");
            _lblStatus.Appearance.Font = (Font)resources.GetObject("_lblStatus.Appearance.Font");
            _lblStatus.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            _lblStatus.Name = "_lblStatus";
            _hlpProvider.SetShowHelp(_lblStatus, (bool)resources.GetObject("_lblStatus.ShowHelp"));
            //
            // _lblExpiration
            //
            resources.ApplyResources(_lblExpiration, "_lblExpiration");
            _lblExpiration.Appearance.Font = (Font)resources.GetObject("_lblExpiration.Appearance.Font");
            _lblExpiration.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            tableLayoutPanel2.SetColumnSpan(_lblExpiration, 2);
            _lblExpiration.Name = "_lblExpiration";
            _hlpProvider.SetShowHelp(_lblExpiration, (bool)resources.GetObject("_lblExpiration.ShowHelp"));
            //
            // TrialLicenseFormNew
            //
            AcceptButton = _btnOk;
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(tableLayoutPanel2);
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            Name = "TrialLicenseForm";
            _hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            FormClosing += OnFormClosing;
            Load += OnFormLoad;
            Shown += OnFormShown;
            Controls.SetChildIndex(tableLayoutPanel2, 0);
            tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)_pbStatus.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
