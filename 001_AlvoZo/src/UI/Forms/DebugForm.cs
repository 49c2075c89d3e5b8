/*
 * Shows a resizable dialog with a timestamped text log of two AlvoZoNET events. Loading the form
 * subscribes its handlers to the static MeasurementUpdated and PanoramaModeEntered events, and
 * closing the form unsubscribes them. Each handler passes one line to AppendToLog, which moves the
 * call onto the UI thread before writing into the memo control. Failures while subscribing or
 * unsubscribing are logged through log4net and shown in a message box.
 */
using System;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using log4net;
using AlvoZo.NET;
using Resources = AlvoZo.Properties.Resources;

namespace AlvoZo.UI.Forms
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class DebugForm : global::Shared.UI.Forms.TemplateDialogForm
    {
        #region Fields

        private IContainer components;
        private PanelControl panel2;
        private MemoEdit _memoLog;

        #endregion

        #region Constructors

        public DebugForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void AppendToLog(string strText)
        {
            if (InvokeRequired)
            {
                // Events can arrive on a worker thread. Invoke runs this same method again on the
                // UI thread and waits for it to finish, so the caller blocks until the line is
                // written.
                Invoke(new MethodInvoker(() => AppendToLog(strText)));
                return;
            }

            if (string.IsNullOrEmpty(strText))
                return;

            // Once the log passes 30000 characters it is cleared completely rather than trimmed,
            // which keeps its size and update cost bounded.
            if (_memoLog.Text.Length > 30000)
                _memoLog.Text = "";

            // The invariant culture keeps the timestamp format the same on every user locale. The
            // leading CRLF plus the trailing newline leave a blank line between entries.
            strText = "\r\n" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + ": " + strText;
            _memoLog.Text += strText + Environment.NewLine;
            // strText is non-empty here, so the length is at least 1. Selecting the last character
            // puts the caret at the end, so ScrollToCaret shows the newest entry.
            _memoLog.Select(_memoLog.Text.Length - 1, 1);
            _memoLog.ScrollToCaret();
        }

        #endregion

        #region Event handlers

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
            try
            {
                // The events are static, so without unsubscribing they would keep this closed form
                // alive and keep calling into it.
                AlvoZoNET.MeasurementUpdated -= OnMeasurementUpdated;
                AlvoZoNET.PanoramaModeEntered -= OnPanoramaModeEntered;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                AlvoZoNET.MeasurementUpdated += OnMeasurementUpdated;
                AlvoZoNET.PanoramaModeEntered += OnPanoramaModeEntered;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnPanoramaModeEntered(int iParam, int bExternal)
        {
            AppendToLog("OnPanoramaModeEntered: " + AlvoZoNET.GetCurrentPanoramaImageRouteTimestamp().ToString());
        }

        private void OnMeasurementUpdated(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            // Only the timestamp is logged; the index, category, type and measured values are
            // ignored.
            AppendToLog("OnMeasurementUpdated: " + fTimestamp.ToString());
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DebugForm));
            this.panel2 = new PanelControl();
            this._memoLog = new MemoEdit();
            ((ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this._memoLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this._memoLog);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this._hlpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // _memoLog
            // 
            resources.ApplyResources(this._memoLog, "_memoLog");
            this._memoLog.Name = "_memoLog";
            this._memoLog.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
            this._hlpProvider.SetShowHelp(this._memoLog, ((bool)(resources.GetObject("_memoLog.ShowHelp"))));
            // 
            // DebugForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "DebugForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Load += new EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.panel2, 0);
            ((ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this._memoLog.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
