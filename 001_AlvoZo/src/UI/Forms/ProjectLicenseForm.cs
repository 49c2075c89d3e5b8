/*
 * Shows the expiration date and feature list of Program.LicenseClient.TemporaryLicense in a modal
 * dialog, which closes with DialogResult.Yes or DialogResult.No depending on the button clicked.
 * The constructor builds the controls through InitializeComponent, which also attaches OnFormLoad
 * to the Load event and the two click handlers to the buttons. OnFormLoad fills the two detail
 * labels once, when the form first loads. Any exception during that fill is logged and shown in a
 * message box instead of propagating to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using AlvoZo.Properties;
using Shared.License.Model;
using Shared.UI.Forms;

namespace AlvoZo.UI.Forms
{
	/// <summary>
	/// Represents <see cref="ProjectLicenseForm" />
	/// </summary>
	[ComVisible(false)]
    class ProjectLicenseForm : TemplateDialogForm
	{
		#region Variables

		/// <summary>
		/// <see cref="IContainer" />
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// <see cref="TableLayoutPanel" />
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// <see cref="SimpleButton" />
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton _btnYes;

		/// <summary>
		/// <see cref="SimpleButton" />
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton _btnNo;

		/// <summary>
		/// <see cref="GroupControl" />
		/// </summary>
		private DevExpress.XtraEditors.GroupControl _grpDetails;

		/// <summary>
		/// <see cref="LabelControl" />
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl1;

		/// <summary>
		/// <see cref="LabelControl" />
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl2;

		/// <summary>
		/// <see cref="TableLayoutPanel" />
		/// </summary>
		private TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// <see cref="LabelControl" />
		/// </summary>
		private DevExpress.XtraEditors.LabelControl _lblExpiration;

		/// <summary>
		/// <see cref="LabelControl" />
		/// </summary>
		private DevExpress.XtraEditors.LabelControl _lblFeatures;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ProjectLicenseForm()
		{
			// This must run before Load fires, because it creates the labels that OnFormLoad
			// writes to and attaches every event handler.
			InitializeComponent();
		}

		#endregion

		#region Event trigger methods

		/// <summary>
		/// Method occurs when <see cref="DevExpress.XtraEditors.SimpleButton" /> is clicked
		/// </summary>
		/// <param name="sender"><see cref="object" /></param>
		/// <param name="e"><see cref="System.EventArgs" /></param>
		private void OnYesBtnClick(System.Object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close lets the code that called ShowDialog read Yes
			// afterwards.
			DialogResult = System.Windows.Forms.DialogResult.Yes;
			Close();
		}

		/// <summary>
		/// Method occurs when <see cref="DevExpress.XtraEditors.SimpleButton" /> is clicked
		/// </summary>
		/// <param name="sender"><see cref="object" /></param>
		/// <param name="e"><see cref="System.EventArgs" /></param>
		private void OnNoBtnClick(System.Object sender, System.EventArgs e)
		{
			// Mirrors the Yes handler, so the caller receives No.
			DialogResult = System.Windows.Forms.DialogResult.No;
			Close();
		}

		/// <summary>
		/// Method occurs when <see cref="ContainerControl" /> is loaded
		/// </summary>
		/// <param name="sender"><see cref="Object" /></param>
		/// <param name="e"><see cref="System.EventArgs" /></param>
		private void OnFormLoad(object sender, System.EventArgs e)
		{
			try
			{
				BaseLicence licence = Program.LicenseClient.TemporaryLicense;
				// A null license, or an end date equal to DateTime.MaxValue.Date, shows the
				// unlimited text. Any other date is formatted with the invariant culture, for
				// example "12/31/2025 00:00:00", whatever the user's locale.
				_lblExpiration.Text = Resources.strExpiration + ": " + (licence == null || licence.GetDefinitionEndDateAsDateTime() == DateTime.MaxValue.Date
										? Resources.strUnlimited
										: licence.GetDefinitionEndDateAsDateTime().ToString(CultureInfo.InvariantCulture));
				// The prefix is written even when there is no license or no feature list, so the
				// label then shows only the prefix.
				_lblFeatures.Text = Resources.strFeatures + ": ";
				if (licence != null)
				{
					List<string> features = licence.GetFeatures();
					if (features != null)
					{
						// Joins the features with ", ", so ["A","B","C"] gives "A, B, C". The flag
						// keeps a separator from appearing before the first item.
						bool isFirstFeature = true;
						foreach (string strFeature in features)
						{
							if (isFirstFeature)
							{
								_lblFeatures.Text += strFeature;
								isFirstFeature = false;
							}
							else
								_lblFeatures.Text += ", " + strFeature;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Uses the form's runtime type as the logger name. The form still opens
				// afterwards, showing whatever label text was set before the failure.
				log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		#endregion

		#region Dispose

		/// <summary>
        /// Clean up any resources being used. 
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is released only on an explicit dispose. base.Dispose always runs so that
			// the base form can release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Code generated by the Windows Form Designer

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated by the Windows Form Designer")]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectLicenseForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._btnYes = new DevExpress.XtraEditors.SimpleButton();
			this._btnNo = new DevExpress.XtraEditors.SimpleButton();
			this._grpDetails = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._lblExpiration = new DevExpress.XtraEditors.LabelControl();
			this._lblFeatures = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._grpDetails)).BeginInit();
			this._grpDetails.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
			this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
			this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
			this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
			this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
			this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
			this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
			this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
			this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
			this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
			this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._btnYes, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._btnNo, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this._grpDetails, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			// 
			// _btnYes
			// 
			resources.ApplyResources(this._btnYes, "_btnYes");
			this._hlpProvider.SetHelpKeyword(this._btnYes, resources.GetString("_btnYes.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnYes, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnYes.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnYes, resources.GetString("_btnYes.HelpString"));
			this._btnYes.Name = "_btnYes";
			this._hlpProvider.SetShowHelp(this._btnYes, ((bool)(resources.GetObject("_btnYes.ShowHelp"))));
			this._btnYes.Click += new System.EventHandler(this.OnYesBtnClick);
			// 
			// _btnNo
			// 
			resources.ApplyResources(this._btnNo, "_btnNo");
			this._hlpProvider.SetHelpKeyword(this._btnNo, resources.GetString("_btnNo.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnNo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnNo.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnNo, resources.GetString("_btnNo.HelpString"));
			this._btnNo.Name = "_btnNo";
			this._hlpProvider.SetShowHelp(this._btnNo, ((bool)(resources.GetObject("_btnNo.ShowHelp"))));
			this._btnNo.Click += new System.EventHandler(this.OnNoBtnClick);
			// 
			// _grpDetails
			// 
			resources.ApplyResources(this._grpDetails, "_grpDetails");
			this._grpDetails.Controls.Add(this.tableLayoutPanel2);
			this._hlpProvider.SetHelpKeyword(this._grpDetails, resources.GetString("_grpDetails.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpDetails, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_grpDetails.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpDetails, resources.GetString("_grpDetails.HelpString"));
			this._grpDetails.Name = "_grpDetails";
			this._hlpProvider.SetShowHelp(this._grpDetails, ((bool)(resources.GetObject("_grpDetails.ShowHelp"))));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._lblExpiration, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._lblFeatures, 0, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
			// 
			// _lblExpiration
			// 
			resources.ApplyResources(this._lblExpiration, "_lblExpiration");
			this._lblExpiration.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblExpiration.Appearance.DisabledImage")));
			this._lblExpiration.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblExpiration.Appearance.Font")));
			this._lblExpiration.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblExpiration.Appearance.FontSizeDelta")));
			this._lblExpiration.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblExpiration.Appearance.FontStyleDelta")));
			this._lblExpiration.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblExpiration.Appearance.GradientMode")));
			this._lblExpiration.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblExpiration.Appearance.HoverImage")));
			this._lblExpiration.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblExpiration.Appearance.Image")));
			this._lblExpiration.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblExpiration.Appearance.PressedImage")));
			this._lblExpiration.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._hlpProvider.SetHelpKeyword(this._lblExpiration, resources.GetString("_lblExpiration.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblExpiration, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblExpiration.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblExpiration, resources.GetString("_lblExpiration.HelpString"));
			this._lblExpiration.Name = "_lblExpiration";
			this._hlpProvider.SetShowHelp(this._lblExpiration, ((bool)(resources.GetObject("_lblExpiration.ShowHelp"))));
			// 
			// _lblFeatures
			// 
			resources.ApplyResources(this._lblFeatures, "_lblFeatures");
			this._lblFeatures.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblFeatures.Appearance.DisabledImage")));
			this._lblFeatures.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblFeatures.Appearance.Font")));
			this._lblFeatures.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblFeatures.Appearance.FontSizeDelta")));
			this._lblFeatures.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblFeatures.Appearance.FontStyleDelta")));
			this._lblFeatures.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblFeatures.Appearance.GradientMode")));
			this._lblFeatures.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblFeatures.Appearance.HoverImage")));
			this._lblFeatures.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblFeatures.Appearance.Image")));
			this._lblFeatures.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblFeatures.Appearance.PressedImage")));
			this._lblFeatures.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this._lblFeatures.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this._hlpProvider.SetHelpKeyword(this._lblFeatures, resources.GetString("_lblFeatures.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblFeatures, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblFeatures.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblFeatures, resources.GetString("_lblFeatures.HelpString"));
			this._lblFeatures.Name = "_lblFeatures";
			this._hlpProvider.SetShowHelp(this._lblFeatures, ((bool)(resources.GetObject("_lblFeatures.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
			this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
			this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
			this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
			this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
			this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
			this.tableLayoutPanel1.SetColumnSpan(this.labelControl1, 2);
			this._hlpProvider.SetHelpKeyword(this.labelControl1, resources.GetString("labelControl1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl1, resources.GetString("labelControl1.HelpString"));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.AllowHtmlString = true;
			this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
			this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
			this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
			this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
			this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
			this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl2, resources.GetString("labelControl2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelControl2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl2, resources.GetString("labelControl2.HelpString"));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// ProjectLicenseForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "ProjectLicenseForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._grpDetails)).EndInit();
			this._grpDetails.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
    }
}
