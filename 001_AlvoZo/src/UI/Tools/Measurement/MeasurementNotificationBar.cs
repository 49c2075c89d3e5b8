/*
 * Shows a wrapping message label on an info-coloured bar; callers change the message through Text.
 */
using DevExpress.XtraEditors;
using Shared.UI.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Measurement
{
	public class MeasurementNotificationBar : TemplateNotificationBar
	{
		private System.ComponentModel.IContainer components = null;

		private LabelControl _lblNotification;

		public MeasurementNotificationBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads and writes the label's text rather than the bar's own, so setting it changes the
		/// message shown.
		/// </summary>
		public string Text
		{
			get => this._lblNotification.Text;
			set => this._lblNotification.Text = value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Left and right anchoring with vertical auto-size lets long messages wrap and grow the
		/// label downward.
		/// </summary>
		private void InitializeComponent()
		{
			this._lblNotification = new LabelControl();
			SuspendLayout();
			this._lblNotification.AllowHtmlString = true;
			this._lblNotification.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this._lblNotification.Appearance.Font = new Font("Tahoma", 10F);
			this._lblNotification.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this._lblNotification.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this._lblNotification.Location = new Point(51, 3);
			this._lblNotification.Name = "_lblNotification";
			this._lblNotification.Size = new Size(75, 16);
			this._lblNotification.TabIndex = 2;
			this._lblNotification.Text = "Notification Bar";
			Appearance.BackColor = SystemColors.Info;
			Appearance.Options.UseBackColor = true;
			base.AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(_lblNotification);
			base.Name = "GuidedToolNotificationBar";
			base.Size = new Size(129, 60);
			Controls.SetChildIndex(_lblNotification, 0);
			ResumeLayout(false);
		}
	}
}
