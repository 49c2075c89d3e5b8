/*
 * Shows a license status dialog: whether the product is licensed, when the license expires and
 * which features it grants. It also lets the user request a license or load one from a .lic or
 * zipped file. UpdateLicenseStatus re-reads the state from the license client and CompactLicense
 * on form load and again after each button action, so the display follows any change those actions
 * make. The constructor flags decide whether the window appears in the taskbar, which request form
 * opens and whether that form shows its proxy button. Errors from the client are shown in message
 * boxes rather than passed to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using Shared.LicenseClient.Client;
using Shared.LicenseClient.Properties;
using Shared.LicenseClient.XML;
using Shared.UI.Forms;

namespace Shared.LicenseClient.Forms
{
	public class LicenseForm : TemplateDialogForm
	{
		/// <summary>
		/// Shared with the request forms this dialog opens, so a license they install is seen by
		/// the next status refresh.
		/// </summary>
		private readonly LicenseClient.Client.LicenseClient _licClient;
		
#region Ctor
		
		public LicenseForm(LicenseClient.Client.LicenseClient licClient, bool bProxyBtnVisible = false,
														bool bUseExtendedRequestForm = false, bool bStandalone = false)
														
		{
			ShowInTaskbar = bStandalone;
			_licClient = licClient;
			InitializeComponent();	
			// These flags are stored after InitializeComponent, which is fine because they are
			// only read when the request button is clicked.
			_bProxyBtnVisible = bProxyBtnVisible;										
			_bUseExtendedRequestForm = bUseExtendedRequestForm;
		}

#endregion		
	
#region Methods

		/// <summary>
		/// If the status check or CompactLicense.GetInstance throws, the error is shown and the
		/// method carries on. A throw from the check leaves bValid false and licData null, so the
		/// dialog shows the unlicensed state with the expiration hidden.
		/// </summary>
		private void UpdateLicenseStatus()
        {
            bool bValid = false;
            CompactLicense licData = null;

            try
			{
			    bValid = _licClient.CheckLicenseStatusEx(false);
			    licData = CompactLicense.GetInstance(_licClient.ProductId);
			}

			catch (Exception e)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);		
			}

			if (licData != null)
			{
			    // DateTime.MaxValue's date marks a license with no end, so "Unlimited" is the
			    // default text and is replaced only for a real date.
			    _lblExpiration.Text = Resources.strExpiration +
			                          ": " + Resources.strUnlimited;
			    if (licData.Expiration.Date != DateTime.MaxValue.Date)
			    {
			        _lblExpiration.Text =
			            Resources.strExpiration +
			            ": " + licData.Expiration.ToString(CultureInfo.InvariantCulture);
			    }
			    
			}

            if (bValid && licData != null)
			{
				_pbStatus.Image = Resources.imgCertificate32;
				_lblStatus.Text = Resources.strLicensed;
				// The label starts with the strFeatures text. The empty-text branch therefore runs
				// only if that resource is empty; otherwise each feature is appended after ", ".
				_lblFeatures.Text = Resources.strFeatures;

				var features = licData.GetFeatures();
                if (features != null)
				    foreach (string feature in features)
				    {
				        if (String.IsNullOrEmpty(_lblFeatures.Text))
				        {
				            _lblFeatures.Text = feature;
				        }
				        else
				        {
				            _lblFeatures.Text += ", " + feature;
				        }
				    }

			    _lblExpiration.Visible = true;
			    _lblFeatures.Visible = true;
			}
			else
			{
				_pbStatus.Image = Resources.imgCertificateBroken32;
				_lblStatus.Text = Resources.strUnlicensed;
			    // For an invalid license the expiration stays visible only when a finite date is
			    // known, so an expired license still shows its end date.
			    _lblExpiration.Visible = licData != null
			                             && licData.Expiration.Date != DateTime.MaxValue.Date;
			    _lblFeatures.Visible = false;
				
			}
		}
#endregion
	
#region Events

        private void OnFormLoad(object sender, EventArgs e)
        {
            UpdateLicenseStatus();
        }

		private void OnRequestBtnClick(object sender, EventArgs e)
		{
            if (_bUseExtendedRequestForm)
				new LicenseRequestFormEx(_licClient, _bProxyBtnVisible).ShowDialog(this);
			else
				new LicenseRequestForm(_licClient, _bProxyBtnVisible).ShowDialog(this);

			// Refreshes after the modal request form closes, because that form may have installed
			// a license through the shared client.
			UpdateLicenseStatus();
		}

		private void OnReadBtnClick(object sender, EventArgs e)
		{
			var dialog = new OpenFileDialog {Filter = Resources.strXmlFileFilter};

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
                    // ToLower makes the extension check case-insensitive, so "LIC.ZIP" is treated
                    // as a zip.
                    if (dialog.FileName.ToLower().EndsWith(".zip")) //support for zipped license files
                    {
                        using (ZipFile z = ZipFile.Read(dialog.FileName))
                        {
                            string sTempFileName = Path.GetTempFileName();
                            // GetTempFileName creates an empty file such as "tmp1A2B.tmp" in the
                            // temp directory; the archive is extracted into a sibling folder named
                            // "tmp1A2B".
                            string unzippedFolder = Path.Combine(Path.GetDirectoryName(sTempFileName), Path.GetFileNameWithoutExtension(sTempFileName));

                            if (!Directory.Exists(unzippedFolder))
                            {
                                Directory.CreateDirectory(unzippedFolder);
                            }

                            z.ExtractAll(unzippedFolder);
                            // Only the top level of the extracted folder is searched, and only the
                            // first .lic file found is processed. An archive with no .lic file is
                            // reported as an invalid license.
                            string[] licFiles = Directory.GetFiles(unzippedFolder, "*.lic");
                            if (licFiles.Length > 0)
                            {
                                string licFile = licFiles[0];
                                bool bLicRestored = _licClient.ProcessLicenseFile(licFile);
                                if (bLicRestored)
                                {
                                    TemplateMessageBox.ShowDialog(this, Resources.strSuccess,
                                        Resources.strLicensingSuccessful);
                                }
                                else TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strLicenseInvalid,
                                                                    SystemIcons.Error);
                            }
                            else
                                TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strLicenseInvalid,
                                       SystemIcons.Error);
                        }


                    }
                    else
                    {
                        bool bLicRestored = _licClient.ProcessLicenseFile(dialog.FileName);

                        if (bLicRestored)
                        {
                            TemplateMessageBox.ShowDialog(this, Resources.strSuccess,
                                Resources.strLicensingSuccessful);
                        }
                        else
                            TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strLicenseInvalid,
                                SystemIcons.Error);

                    }
             
				}

				catch (Exception ex)
				{
					// Covers failures in reading the archive, extracting it and processing the
					// file, for both the zip and plain paths.
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
			}

			// Runs even when the file dialog was cancelled, which simply redisplays the current
			// state.
			UpdateLicenseStatus();
		}
		
#endregion	
#region Win Form Designer generated code
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Applies the layout and texts from the form's resources and wires the Load and button
		/// Click events to the handlers above; _hlpProvider, _lblTitle and _lblDescription are
		/// inherited from TemplateDialogForm.
		/// </summary>
		private void InitializeComponent()
		{
		    ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseForm));
            this._grpRequest = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this._btnRead = new DevExpress.XtraEditors.SimpleButton();
            this._btnRequest = new DevExpress.XtraEditors.SimpleButton();
            this._grpStatus = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._lblStatus = new DevExpress.XtraEditors.LabelControl();
            this._lblFeatures = new DevExpress.XtraEditors.LabelControl();
            this._lblExpiration = new DevExpress.XtraEditors.LabelControl();
            this._pbStatus = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this._grpRequest)).BeginInit();
            this._grpRequest.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpStatus)).BeginInit();
            this._grpStatus.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _hlpProvider
            // 
            this._hlpProvider.HelpNamespace = "";
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("_lblDescription.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("_lblTitle.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _grpRequest
            // 
            resources.ApplyResources(this._grpRequest, "_grpRequest");
            this._grpRequest.Controls.Add(this.tableLayoutPanel1);
            this._grpRequest.Name = "_grpRequest";
            this._hlpProvider.SetShowHelp(this._grpRequest, ((bool)(resources.GetObject("_grpRequest.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._btnRead, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._btnRequest, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Name = "label1";
            this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // _btnRead
            // 
            resources.ApplyResources(this._btnRead, "_btnRead");
            this._btnRead.Name = "_btnRead";
            this._hlpProvider.SetShowHelp(this._btnRead, ((bool)(resources.GetObject("_btnRead.ShowHelp"))));
            this._btnRead.Click += new System.EventHandler(this.OnReadBtnClick);
            // 
            // _btnRequest
            // 
            resources.ApplyResources(this._btnRequest, "_btnRequest");
            this._btnRequest.Name = "_btnRequest";
            this._hlpProvider.SetShowHelp(this._btnRequest, ((bool)(resources.GetObject("_btnRequest.ShowHelp"))));
            this._btnRequest.Click += new System.EventHandler(this.OnRequestBtnClick);
            // 
            // _grpStatus
            // 
            resources.ApplyResources(this._grpStatus, "_grpStatus");
            this._grpStatus.Controls.Add(this.tableLayoutPanel2);
            this._grpStatus.Controls.Add(this._pbStatus);
            this._grpStatus.Name = "_grpStatus";
            this._hlpProvider.SetShowHelp(this._grpStatus, ((bool)(resources.GetObject("_grpStatus.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._lblStatus, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._lblFeatures, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this._lblExpiration, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // _lblStatus
            // 
            resources.ApplyResources(this._lblStatus, "_lblStatus");
            this._lblStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblStatus.Appearance.Font")));
            this._lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._lblStatus.Name = "_lblStatus";
            this._hlpProvider.SetShowHelp(this._lblStatus, ((bool)(resources.GetObject("_lblStatus.ShowHelp"))));
            // 
            // _lblFeatures
            // 
            this._lblFeatures.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblFeatures.Appearance.Font")));
            this._lblFeatures.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._lblFeatures.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this._lblFeatures, "_lblFeatures");
            this._lblFeatures.Name = "_lblFeatures";
            this._hlpProvider.SetShowHelp(this._lblFeatures, ((bool)(resources.GetObject("_lblFeatures.ShowHelp"))));
            // 
            // _lblExpiration
            // 
            resources.ApplyResources(this._lblExpiration, "_lblExpiration");
            this._lblExpiration.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblExpiration.Appearance.Font")));
            this._lblExpiration.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._lblExpiration.Name = "_lblExpiration";
            this._hlpProvider.SetShowHelp(this._lblExpiration, ((bool)(resources.GetObject("_lblExpiration.ShowHelp"))));
            // 
            // _pbStatus
            // 
            resources.ApplyResources(this._pbStatus, "_pbStatus");
            this._pbStatus.Name = "_pbStatus";
            this._pbStatus.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pbStatus.Properties.Appearance.BackColor")));
            this._pbStatus.Properties.Appearance.Options.UseBackColor = true;
            this._pbStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pbStatus.Properties.ShowMenu = false;
            this._pbStatus.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this._hlpProvider.SetShowHelp(this._pbStatus, ((bool)(resources.GetObject("_pbStatus.ShowHelp"))));
            // 
            // LicenseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._grpRequest);
            this.Controls.Add(this._grpStatus);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "LicenseForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this._lblTitle, 0);
            this.Controls.SetChildIndex(this._lblDescription, 0);
            this.Controls.SetChildIndex(this._grpStatus, 0);
            this.Controls.SetChildIndex(this._grpRequest, 0);
            ((System.ComponentModel.ISupportInitialize)(this._grpRequest)).EndInit();
            this._grpRequest.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpStatus)).EndInit();
            this._grpStatus.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbStatus.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.GroupControl _grpRequest;
		private DevExpress.XtraEditors.GroupControl _grpStatus;
		private DevExpress.XtraEditors.SimpleButton _btnRequest;
		private DevExpress.XtraEditors.SimpleButton _btnRead;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl _lblExpiration;
		private DevExpress.XtraEditors.PictureEdit _pbStatus;
		private DevExpress.XtraEditors.LabelControl _lblStatus;
		private DevExpress.XtraEditors.LabelControl _lblFeatures;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private readonly bool _bProxyBtnVisible;
        private readonly bool _bUseExtendedRequestForm;
        #endregion
    }
}
