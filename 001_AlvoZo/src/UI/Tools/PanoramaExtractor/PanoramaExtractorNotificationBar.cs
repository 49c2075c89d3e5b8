/*
 * A notification strip built on the shared template bar. It shows one HTML-capable label on an
 * info-coloured background, and the label is anchored so it stretches with the bar's width.
 * Callers set the message through Text, which reads and writes the label rather than the control's
 * own text.
 */
using System.Windows.Forms;
using Shared.UI.Controls;

namespace AlvoZo.UI.Tools.PanoramaExtractor
{
    public class PanoramaExtractorNotificationBar : TemplateNotificationBar
    {
        public PanoramaExtractorNotificationBar()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl _lblNotification;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal does any work.
            if (disposing && (components != null))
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
            this._lblNotification = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // _lblNotification
            // 
            this._lblNotification.AllowHtmlString = true;
            this._lblNotification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblNotification.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this._lblNotification.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._lblNotification.Location = new System.Drawing.Point(51, 3);
            this._lblNotification.Name = "_lblNotification";
            this._lblNotification.Size = new System.Drawing.Size(63, 32);
            this._lblNotification.TabIndex = 1;
            this._lblNotification.Text = "";
            // 
            // NotificationBar
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._lblNotification);
            this.Name = "NotificationBar";
            this.Size = new System.Drawing.Size(117, 60);
            this.Controls.SetChildIndex(this._lblNotification, 0);
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// This property is declared without override, so code that holds the bar as a plain
        /// Control reads the control's own text, not the label's.
        /// </summary>
        public string Text
        {
            get => _lblNotification.Text;

            set
            {
                _lblNotification.Text = value;
            }

        }

    }
}
