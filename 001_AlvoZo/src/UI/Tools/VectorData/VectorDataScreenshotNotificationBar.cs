/*
 * Shows a notification bar with a message label and two image buttons, record and stop, whose
 * layout comes from the form's resource file. The designer wires each button's Click to a private
 * handler that re-raises it as one of the bar's public events. The host therefore only subscribes
 * to RecordBtnClick and StopBtnClick, and sets Text to change the message.
 */
#region Using directives

using System;
using DevExpress.XtraEditors;
using Shared.UI.Controls;

#endregion

namespace AlvoZo.UI.Tools.VectorData
{
    public class VectorDataScreenshotNotificationBar : TemplateNotificationBar
    {
        public VectorDataScreenshotNotificationBar()
        {
            InitializeComponent();
        }

        #region Events

        public event EventHandler RecordBtnClick;
        public event EventHandler StopBtnClick;

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the label's text directly. The label has AllowHtmlString set, so
        /// HTML-style tags in the string are rendered.
        /// </summary>
        public string Text
        {
            get { return _lblNotification.Text; }
            set { _lblNotification.Text = value; }
        }

        #endregion

        #region Event handling

        private void OnRecordBtnClick(object sender, EventArgs e)
        {
            // The event is raised with the bar itself as sender, not the inner button, and with
            // empty arguments.
            RecordBtnClick?.Invoke(this, EventArgs.Empty);
        }

        private void OnStopBtnClick(object sender, EventArgs e)
        {
            // This is fired by the _btnCancel button, which the designer wires to this handler.
            StopBtnClick?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer, then lets the base class release the child controls.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VectorDataScreenshotNotificationBar));
            this._lblNotification = new DevExpress.XtraEditors.LabelControl();
            this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this._btnRecord = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _lblNotification
            // 
            this._lblNotification.AllowHtmlString = true;
            resources.ApplyResources(this._lblNotification, "_lblNotification");
            this._lblNotification.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblNotification.Appearance.Font")));
            this._lblNotification.Name = "_lblNotification";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCancel.Image = global::AlvoZo.Properties.Resources.imgStop48;
            this._btnCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Click += new System.EventHandler(this.OnStopBtnClick);
            // 
            // _btnRecord
            // 
            resources.ApplyResources(this._btnRecord, "_btnRecord");
            this._btnRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnRecord.Image = global::AlvoZo.Properties.Resources.imgCameraTwo48;
            this._btnRecord.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this._btnRecord.Name = "_btnRecord";
            this._btnRecord.Click += new System.EventHandler(this.OnRecordBtnClick);
            // 
            // VectorDataScreenshotNotificationBar
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("VectorDataScreenshotNotificationBar.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnRecord);
            this.Controls.Add(this._lblNotification);
            this.Name = "VectorDataScreenshotNotificationBar";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this._lblNotification, 0);
            this.Controls.SetChildIndex(this._btnRecord, 0);
            this.Controls.SetChildIndex(this._btnCancel, 0);
            this.ResumeLayout(false);

        }

        private LabelControl _lblNotification;
        private SimpleButton _btnCancel;
        private SimpleButton _btnRecord;

        #endregion

        #endregion
    }
}
