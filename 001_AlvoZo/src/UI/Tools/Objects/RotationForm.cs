/*
 * A fixed dialog, without minimize, maximize, icon or taskbar entry, that only shows a zoomed,
 * anchored resource picture titled yaw, pitch and roll.
 */
using DevExpress.XtraEditors;
using AlvoZo.Properties;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Objects
{
	public class RotationForm : XtraForm
	{
		private IContainer components;

		private PictureEdit _pbRotation;

		public RotationForm()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._pbRotation = new PictureEdit();
			((ISupportInitialize)this._pbRotation.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// _pbRotation
			// 
			this._pbRotation.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this._pbRotation.EditValue = Resources.imgYawPitchRoll;
			this._pbRotation.Location = new System.Drawing.Point(12, 12);
			this._pbRotation.Name = "_pbRotation";
			this._pbRotation.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this._pbRotation.Properties.Appearance.Options.UseBackColor = true;
			this._pbRotation.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			this._pbRotation.Size = new System.Drawing.Size(354, 289);
			this._pbRotation.TabIndex = 0;
			// 
			// RotationForm
			// 
			this.ClientSize = new System.Drawing.Size(378, 313);
			this.Controls.Add(this._pbRotation);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RotationForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Yaw, Pitch and Roll";
			((ISupportInitialize)this._pbRotation.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
