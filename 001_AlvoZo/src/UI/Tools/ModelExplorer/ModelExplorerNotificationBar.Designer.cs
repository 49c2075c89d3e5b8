using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.ModelExplorer
{
	public class ModelExplorerNotificationBar : global::Shared.UI.Controls.TemplateNotificationBar
	{
		public ModelExplorerNotificationBar()
		{
			InitializeComponent();
		}

		//UserControl overrides dispose to clean up the component list.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private DevExpress.XtraEditors.LabelControl _lblNotification;
		private IContainer components;
		public String Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._lblNotification.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._lblNotification.Text = value;
			}
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this._lblNotification = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// _lblNotification
			// 
			this._lblNotification.AllowHtmlString = true;
			this._lblNotification.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this._lblNotification.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this._lblNotification.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this._lblNotification.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this._lblNotification.Location = new System.Drawing.Point(51, 3);
			this._lblNotification.Name = "_lblNotification";
			this._lblNotification.Size = new System.Drawing.Size(75, 16);
			this._lblNotification.TabIndex = 2;
			this._lblNotification.Text = "None at the moment";
			// 
			// ModelExplorerNotificationBar
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._lblNotification);
			this.Name = "ModelExplorerNotificationBar";
			this.Size = new System.Drawing.Size(129, 60);
			this.Controls.SetChildIndex(this._lblNotification, 0);
			this.ResumeLayout(false);
		}
	}
}
