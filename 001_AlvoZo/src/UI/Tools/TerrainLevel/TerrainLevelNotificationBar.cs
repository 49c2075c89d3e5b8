/*
 * A notification bar that shows one word-wrapping, HTML-enabled label on the system info
 * background color.
 */
#region

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using Shared.UI.Controls;

#endregion

namespace AlvoZo.UI.Tools.TerrainLevel {
	public class TerrainLevelNotificationBar : TemplateNotificationBar {
		public TerrainLevelNotificationBar() {
			InitializeComponent();
		}

		#region Public Properties

        /// <summary>
        /// Reads and writes only the label, so setting it changes the displayed message. Because
        /// AllowHtmlString is on, the string may carry formatting tags.
        /// </summary>
        public string Text {
            get { return _lblNotification.Text; }
            set { _lblNotification.Text = value; }
        }
		#endregion

		#region Designer stuff

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
			this._lblNotification = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// _lblNotification
			// 
			this._lblNotification.AllowHtmlString = true;
            this._lblNotification.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lblNotification.Appearance.Font = new System.Drawing.Font("Arial", 10F);
			this._lblNotification.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this._lblNotification.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._lblNotification.Location = new System.Drawing.Point(51, 3);
			this._lblNotification.Name = "_lblNotification";
            this._lblNotification.Size = new System.Drawing.Size(75, 16);
			this._lblNotification.TabIndex = 2;
            this._lblNotification.Text = "";
			// 
			// TerrainLevelNotificationBar
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._lblNotification);
			this.Name = "TerrainLevelNotificationBar";
            this.Size = new System.Drawing.Size(129, 60);
			this.Controls.SetChildIndex(this._lblNotification, 0);
			this.ResumeLayout(false);
        }

        #endregion 

        #region private Fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl _lblNotification;
		#endregion

		#endregion
	}
}
