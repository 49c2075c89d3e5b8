/*
 * A notification strip on the system info background colour that shows one HTML-capable,
 * non-wrapping label; its Text property reads and writes that label instead of the control itself.
 */
using DevExpress.Utils;
using Shared.UI.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Objects
{
	public class ObjectsNotificationBar : TemplateNotificationBar
	{
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.LabelControl _lblNotification;

		public ObjectsNotificationBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This hides the inherited Text, so a caller holding a base-typed reference sets the
		/// control's own text, not the label.
		/// </summary>
		public string Text
		{
			get
			{
				return _lblNotification.Text;
			}
			set
			{
				_lblNotification.Text = value;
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
		private void InitializeComponent()
		{
			this._lblNotification = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// _lblNotification
			// 
			this._lblNotification.AllowHtmlString = true;
			this._lblNotification.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this._lblNotification.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this._lblNotification.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			this._lblNotification.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this._lblNotification.Location = new System.Drawing.Point(51, 3);
			this._lblNotification.Name = "_lblNotification";
			this._lblNotification.Size = new System.Drawing.Size(75, 16);
			this._lblNotification.TabIndex = 2;
			this._lblNotification.Text = "notificationLabel9";
			// 
			// ObjectsNotificationBar
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._lblNotification);
			this.Name = "ObjectsNotificationBar";
			this.Size = new System.Drawing.Size(129, 60);
			this.Controls.SetChildIndex(this._lblNotification, 0);
			this.ResumeLayout(false);
		}
	}
}
