/*
 * Loads the proxy settings object returned by ProxySettings.GetInstance into the dialog's
 * controls, keeps the controls' enabled state in line with the selected proxy and authentication
 * modes through UpdateUi, and writes the edited values back when the dialog closes with any result
 * other than Cancel. OnFormClosing validates the input, parses the port, host and bypass lines,
 * copies them into the settings object, marks it dirty and saves it. If any check or parse fails,
 * it cancels the close so the user can correct the input. The test button runs the same validation
 * and parsing into local variables and hands them to ProxyConfigTestForm without touching the
 * stored settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.ProxyClient.Properties;
using Shared.UI.Forms;
using Shared.ProxyClient.XML;
using System.Drawing;

namespace Shared.ProxyClient.Forms
{
    /// <summary>
    /// Form for the proxy settings.
    /// </summary>
    public class ProxyForm : TemplateDialogForm
    {
        #region Private Members

        /// <summary>
        /// Set while UpdateUi is running; a call that arrives while it is set returns at once
        /// instead of recomputing the enabled states.
        /// </summary>
        private bool _bUpdating = false;

        /// <summary>
        /// Holds the designer components and is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The _radio fields are CheckEdits drawn as radio buttons: RadioGroupIndex 1 groups None,
        /// Default and Manual, and RadioGroupIndex 2 groups NoAuth, WindowsAuth and
        /// CustomCredentials, so each group has one checked member.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit _radioManual;
        private DevExpress.XtraEditors.CheckEdit _radioDefault;
        private DevExpress.XtraEditors.TextEdit _textPassword;
        private DevExpress.XtraEditors.TextEdit _textUser;
        private DevExpress.XtraEditors.LabelControl _lblPassword;
        private DevExpress.XtraEditors.LabelControl _lblUser;
        private DevExpress.XtraEditors.LabelControl _lblPort;
        private DevExpress.XtraEditors.TextEdit _textPort;
        /// <summary>
        /// Bypass list editor with one entry per line; its Lines are parsed as URIs when saving or
        /// testing.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit _textLocal;
        private DevExpress.XtraEditors.CheckEdit _checkBypass;
        private DevExpress.XtraEditors.TextEdit _textHost;
        private DevExpress.XtraEditors.LabelControl _lblAddress;
        private DevExpress.XtraEditors.CheckEdit _checkDontSegment;
        private DevExpress.XtraEditors.GroupControl _grpAuthentification;
        private DevExpress.XtraEditors.GroupControl _grpProxyServer;
        private DevExpress.XtraEditors.LabelControl _lblBypassList;
        private DevExpress.XtraEditors.CheckEdit _radioCustomCredentials;
        private DevExpress.XtraEditors.CheckEdit _radioWindowsAuth;
        private DevExpress.XtraEditors.CheckEdit _radioNoAuth;
        private DevExpress.XtraEditors.CheckEdit _radioNone;
        private DevExpress.XtraEditors.GroupControl _grpStreaming;
        private DevExpress.XtraEditors.TextEdit _textAutoconfigUrl;
        private DevExpress.XtraEditors.CheckEdit _checkAutoconfig;
        private DevExpress.XtraEditors.LabelControl _lblLine;
        private DevExpress.XtraEditors.SimpleButton _btnTest;

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the dialog on the saved settings.
        /// </summary>
        public ProxyForm()
        {
            // Must run first because it creates the controls and wires their CheckedChanged
            // handlers, so each Checked assignment below can already fire
            // OnProxyModeCheckedChanged or OnAuthenticationModeCheckedChanged and thus UpdateUi.
            InitializeComponent();

            // Settings are read from this object here; OnFormClosing writes to the object returned
            // by its own GetInstance call.
            ProxySettings proxyConfig = ProxySettings.GetInstance();
            // Any settings type other than None and SystemDefault, such as Custom, selects the
            // manual radio button.
            if (proxyConfig.SettingsType == ProxySettings.ProxySettingsType.None)
                this._radioNone.Checked = true;
            else if (proxyConfig.SettingsType == ProxySettings.ProxySettingsType.SystemDefault)
                this._radioDefault.Checked = true;
            else
                this._radioManual.Checked = true;

            this._checkAutoconfig.Checked = proxyConfig.UsePac;
            this._textAutoconfigUrl.Text = proxyConfig.PacUrl;
            this._textHost.Text = proxyConfig.Host;
            // A port of 0 or less is shown as an empty box, so on closing it counts as a missing
            // port unless autoconfig is checked.
            this._textPort.Text = proxyConfig.Port > 0 ? proxyConfig.Port.ToString() : "";
            this._checkBypass.Checked = proxyConfig.BypassLocal;
            // A null exclude list is shown as an empty memo rather than failing on ToArray.
            this._textLocal.Lines = (proxyConfig.ExcludeList ?? new List<string>()).ToArray();

            // Any authentication type other than None and WindowsCredentials selects the custom
            // credentials radio button.
            if (proxyConfig.AuthenticationType == ProxySettings.ProxyAuthenticationType.None)
                this._radioNoAuth.Checked = true;
            else if (proxyConfig.AuthenticationType == ProxySettings.ProxyAuthenticationType.WindowsCredentials)
                this._radioWindowsAuth.Checked = true;
            else
                this._radioCustomCredentials.Checked = true;

            this._textUser.Text = proxyConfig.User;
            this._textPassword.Text = proxyConfig.Password;
            this._checkDontSegment.Checked = proxyConfig.DontSegment;
            // Applies the enabled states once all values are loaded, whatever handler calls
            // happened during the assignments above.
            this.UpdateUi();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Updates the display. 
        /// </summary>
        private void UpdateUi()
		{
            // Guards against a nested call made while the states below are being changed.
            if (this._bUpdating)
                return;
            this._bUpdating = true;

			try
			{
                // Autoconfig is only offered in manual mode, and its URL box only when autoconfig
                // is also checked; for example manual with autoconfig unchecked leaves the URL box
                // disabled.
                this._checkAutoconfig.Enabled = this._radioManual.Checked;
                this._textAutoconfigUrl.Enabled = this._radioManual.Checked && this._checkAutoconfig.Checked;

				// Host, port and bypass controls depend only on manual mode. This also overwrites
				// the _textLocal state set by OnBypassCheckedChanged, so the memo ends up matching
				// whichever of the two ran last.
				this._lblPort.Enabled = this._radioManual.Checked;
				this._lblAddress.Enabled = this._radioManual.Checked;
				this._textLocal.Enabled = this._radioManual.Checked;
				this._checkBypass.Enabled = this._radioManual.Checked;
				this._textHost.Enabled = this._radioManual.Checked;
				this._textPort.Enabled = this._radioManual.Checked;
				this._textLocal.Enabled = this._radioManual.Checked;
                this._lblBypassList.Enabled = this._radioManual.Checked;

                // User and password fields are editable only when custom credentials are chosen.
                this._lblUser.Enabled = this._radioCustomCredentials.Checked;
                this._lblPassword.Enabled = this._radioCustomCredentials.Checked;
                this._textUser.Enabled = this._radioCustomCredentials.Checked;
                this._textPassword.Enabled = this._radioCustomCredentials.Checked;

                // With the None proxy mode the whole authentication group is disabled.
                this._grpAuthentification.Enabled = (this._radioManual.Checked || this._radioDefault.Checked);
			}
			catch (Exception e)
			{
				// Errors are shown to the user instead of propagating out of an event handler.
				TemplateMessageBox.ShowDialog(this, Resources.strError, e, true);
			}
			finally
			{
				// Reset in finally so an exception does not leave the flag set and make every
				// later UpdateUi call return early.
				this._bUpdating = false;
			}

		}

        /// <summary>
        /// Method for handling the necessary actions before closing the form.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Instance containing the event data.</param>
        private	void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Cancel closes without validating or storing anything; any other dialog result goes
			// through validation and saving.
			if (this.DialogResult == DialogResult.Cancel)
				return;
            // Values below are written to this object only after all validation checks pass.
            ProxySettings proxyConfig = ProxySettings.GetInstance();

			try
			{
                //validation
                if (this._radioManual.Checked)
                {
                    // In manual mode an autoconfig URL is required once autoconfig is checked;
                    // setting e.Cancel keeps the dialog open.
                    if (this._checkAutoconfig.Checked && string.IsNullOrEmpty(this._textAutoconfigUrl.Text))
                    {
                        e.Cancel = true;
                        TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strProxyConfigurationUrlMissing, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                        return;
                    }

                    // Host and port are both needed unless autoconfig is checked. For example, an
                    // empty host with autoconfig on passes this check.
                    if (string.IsNullOrEmpty(this._textHost.Text) || string.IsNullOrEmpty(this._textPort.Text))
                    {
                        if (!this._checkAutoconfig.Checked)
                        {
                            e.Cancel = true;
                            TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strProxyHostOrPortMissing, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                            return;
                        }
                    }
                }

                // Credentials are checked only when authentication can apply (Default or Manual)
                // and custom credentials are selected.
                if (this._radioDefault.Checked || this._radioManual.Checked)
                {
                    if (this._radioCustomCredentials.Checked)
                    {
                        if (string.IsNullOrEmpty(this._textUser.Text) || string.IsNullOrEmpty(this._textPassword.Text))
                        {
                            e.Cancel = true;
                            TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strUsernameOrPasswordMissing, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                            return;
                        }
                    }
                }

                // Maps the proxy radio buttons to the settings type; the manual button is stored
                // as Custom.
                if (this._radioNone.Checked )
                {
                    proxyConfig.SettingsType = ProxySettings.ProxySettingsType.None;
                }
                else if (this._radioDefault.Checked)
                {
                    proxyConfig.SettingsType = ProxySettings.ProxySettingsType.SystemDefault;
                }
                else
                {
                    proxyConfig.SettingsType = ProxySettings.ProxySettingsType.Custom;
                }

                // Host, port, PAC and bypass values are stored only in manual mode; with None or
                // Default the previously stored values stay as they are.
                if (this._radioManual.Checked)
                {
                    // Convert.ToInt32 throws on text such as "80a" or on a value outside the int
                    // range; the outer catch then cancels the close.
                    int port = string.IsNullOrEmpty(this._textPort.Text) ? 0 : Convert.ToInt32(this._textPort.Text);
                    if (!string.IsNullOrEmpty(this._textHost.Text) && !this._textHost.Text.StartsWith("http://"))
                    {
                        this._textHost.Text = this._textHost.Text.Insert(0, "http://");
                    }

                    // validate host and port and throw an exception if not successful
                    try
                    {
                        Uri uri = new Uri(this._textHost.Text + ":" + port);
                    }
                    catch (Exception)
                    {
                        //if pac, the proxy can be invalid.
                        if (!this._checkAutoconfig.Checked)
                            //if autoconfig is off throw the exception.
                        throw;
                    }

                    string password = this._textPassword.Text;
                    string user = this._textUser.Text;
                    
                    List<string> excList = new List<string>();
                    foreach (string s in this._textLocal.Lines)
                        if (!string.IsNullOrEmpty(s))
                        {
                            Uri uri = new Uri(s);
                            excList.Add(uri.ToString());
                        }

                    //store
                    proxyConfig.UsePac = this._checkAutoconfig.Checked;
                    proxyConfig.PacUrl = this._textAutoconfigUrl.Text;

                    proxyConfig.Host = this._textHost.Text;
                    proxyConfig.Port = port;
                    proxyConfig.BypassLocal = this._checkBypass.Checked;
                    proxyConfig.Password = password;
                    proxyConfig.User = user;
                    proxyConfig.ExcludeList = excList;
                }

                // The authentication type is stored in every proxy mode, including None.
                if (this._radioNoAuth.Checked )
                {
                    proxyConfig.AuthenticationType = ProxySettings.ProxyAuthenticationType.None;
                }
                else if (this._radioWindowsAuth.Checked)
                {
                    proxyConfig.AuthenticationType = ProxySettings.ProxyAuthenticationType.WindowsCredentials;
                }
                else
                {
                    proxyConfig.AuthenticationType = ProxySettings.ProxyAuthenticationType.Custom;
                }

                // User and password are stored whatever the modes are, so the text in the disabled
                // fields is also kept.
                proxyConfig.User = this._textUser.Text;
                proxyConfig.Password = this._textPassword.Text;
                proxyConfig.DontSegment = this._checkDontSegment.Checked;

                //This must be set if a proxy was configured for this session, otherwise you dont get the right proxy in your session! 
                proxyConfig.Dirty = true;
                //save
                proxyConfig.Save();
			}
			catch (Exception ex)
			{
				// Any exception from parsing, URI checks or Save keeps the dialog open and shows
				// the error.
				e.Cancel = true;
				TemplateMessageBox.ShowDialog(this, Resources.strInputError, ex, true);
            }
		}

        /// <summary>
        /// Event handler for the bypass button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The dataset.</param>
        private	void OnBypassCheckedChanged(object sender, System.EventArgs e)
		{
			// Enables the bypass memo from this checkbox alone; the next UpdateUi resets it
			// according to manual mode.
			this._textLocal.Enabled = this._checkBypass.Checked;
		}

        /// <summary>
        /// Event handler for the proxy radio buttons.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The dataset.</param>
        private void OnProxyModeCheckedChanged(object sender, System.EventArgs e)
        {
            // Also wired to the autoconfig checkbox, so toggling it refreshes the URL box's
            // enabled state.
            this.UpdateUi();
        }

        /// <summary>
        /// Event handler for the authentication radio buttons.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The dataset.</param>
        private void OnAuthenticationModeCheckedChanged(object sender, System.EventArgs e)
        {
            // All three authentication radio buttons route here to refresh the credential fields.
            this.UpdateUi();
        }

        /// <summary>
        /// Event handler for the test configuration button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The dataset.</param>
        private	void OnTestConfigurationBtnClick(object sender, System.EventArgs e)
        {
            // Repeats the closing validation but returns after showing the message instead of
            // cancelling a close, and collects values into locals so the stored settings are
            // unchanged.
            try
            {
                ProxySettings.ProxySettingsType ptType;
                ProxySettings.ProxyAuthenticationType paType;
                string strUser;
                string strPassword;
                // Port 0 and an empty bypass list are what the test form receives for the None and
                // Default modes.
                int iPort = 0;
                List<string> stlBypass = new List<string>();

                //validation
                if (this._radioManual.Checked)
                {
                    if(this._checkAutoconfig.Checked && string.IsNullOrEmpty(this._textAutoconfigUrl.Text))
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strProxyConfigurationUrlMissing, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                        return;
                    }
                    
                    if (string.IsNullOrEmpty(this._textHost.Text) || string.IsNullOrEmpty(this._textPort.Text))
                    {
                        if (!this._checkAutoconfig.Checked)
                        {
                            TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strProxyHostOrPortMissing, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                            return;
                        }
                    }
                }

                if (this._radioDefault.Checked || this._radioManual.Checked)
                {
                    if (this._radioCustomCredentials.Checked)
                    {
                        if (string.IsNullOrEmpty(this._textUser.Text) || string.IsNullOrEmpty(this._textPassword.Text))
                        {
                            TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strUsernameOrPasswordMissing, SystemIcons.Error, MessageBoxButtons.OK, null, null, true);
                            return;
                        }
                    }
                }

                if (this._radioNone.Checked)
                {
                    ptType = ProxySettings.ProxySettingsType.None;
                }
                else if (this._radioDefault.Checked)
                {
                    ptType = ProxySettings.ProxySettingsType.SystemDefault;
                }
                else
                {
                    ptType = ProxySettings.ProxySettingsType.Custom;
                }

                if (this._radioManual.Checked)
                {
                    //parse
                    iPort = string.IsNullOrEmpty(this._textPort.Text) ? 0 : Convert.ToInt32(this._textPort.Text);
                    if (!string.IsNullOrEmpty(this._textHost.Text) && !this._textHost.Text.StartsWith("http://"))
                    {
                        this._textHost.Text = this._textHost.Text.Insert(0, "http://");
                    }
                    
                    //validate host and port and throw an exception if not successful 
                    try
                    {
                        Uri uri = new Uri(this._textHost.Text + ":" + iPort);
                    }
                    catch (Exception)
                    {
                        //if pac, the proxy can be invalid.
                        if (!this._checkAutoconfig.Checked)
                            //if autoconfig is off throw the exception.
                            throw;
                    }

                    // Same URI rule as when saving: a non-empty line that is not an absolute URI
                    // throws and is reported by the catch below.
                    stlBypass = new List<string>();
                    foreach (string s in this._textLocal.Lines)
                        if (!string.IsNullOrEmpty(s))
                        {
                            Uri uri = new Uri(s);
                            stlBypass.Add(uri.ToString());
                        }
                }

                if (this._radioNoAuth.Checked)
                {
                    paType = ProxySettings.ProxyAuthenticationType.None;
                }
                else if (this._radioWindowsAuth.Checked)
                {
                    paType = ProxySettings.ProxyAuthenticationType.WindowsCredentials;
                }
                else
                {
                    paType = ProxySettings.ProxyAuthenticationType.Custom;
                }

                // User and password are passed as typed, even when they are not used by the
                // selected authentication mode.
                strUser = this._textUser.Text;
                strPassword = this._textPassword.Text;

                //Show Testform
                ProxyConfigTestForm frm = new ProxyConfigTestForm(ptType, paType, strUser, strPassword, this._checkAutoconfig.Checked, this._textAutoconfigUrl.Text, this._checkBypass.Checked, stlBypass, this._textHost.Text, iPort);
                frm.ShowDialog(this);
            }
            catch (Exception exp)
            {
                // Parse and URI errors from the test path are shown here; the dialog stays open in
                // every case.
                TemplateMessageBox.ShowDialog(this, Resources.strInputError, exp, true);
            }

		}

        #endregion

        #region Cleanup

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called with disposing true; the base class
			// is disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

        #region Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyForm));
            this._radioManual = new DevExpress.XtraEditors.CheckEdit();
            this._radioDefault = new DevExpress.XtraEditors.CheckEdit();
            this._textPassword = new DevExpress.XtraEditors.TextEdit();
            this._textUser = new DevExpress.XtraEditors.TextEdit();
            this._lblPassword = new DevExpress.XtraEditors.LabelControl();
            this._lblUser = new DevExpress.XtraEditors.LabelControl();
            this._lblPort = new DevExpress.XtraEditors.LabelControl();
            this._textPort = new DevExpress.XtraEditors.TextEdit();
            this._textLocal = new DevExpress.XtraEditors.MemoEdit();
            this._checkBypass = new DevExpress.XtraEditors.CheckEdit();
            this._textHost = new DevExpress.XtraEditors.TextEdit();
            this._lblAddress = new DevExpress.XtraEditors.LabelControl();
            this._checkDontSegment = new DevExpress.XtraEditors.CheckEdit();
            this._grpAuthentification = new DevExpress.XtraEditors.GroupControl();
            this._radioCustomCredentials = new DevExpress.XtraEditors.CheckEdit();
            this._radioWindowsAuth = new DevExpress.XtraEditors.CheckEdit();
            this._radioNoAuth = new DevExpress.XtraEditors.CheckEdit();
            this._grpProxyServer = new DevExpress.XtraEditors.GroupControl();
            this._lblLine = new DevExpress.XtraEditors.LabelControl();
            this._textAutoconfigUrl = new DevExpress.XtraEditors.TextEdit();
            this._checkAutoconfig = new DevExpress.XtraEditors.CheckEdit();
            this._radioNone = new DevExpress.XtraEditors.CheckEdit();
            this._lblBypassList = new DevExpress.XtraEditors.LabelControl();
            this._grpStreaming = new DevExpress.XtraEditors.GroupControl();
            this._btnTest = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._radioManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLocal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkDontSegment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpAuthentification)).BeginInit();
            this._grpAuthentification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioCustomCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioWindowsAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioNoAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpProxyServer)).BeginInit();
            this._grpProxyServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textAutoconfigUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkAutoconfig.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioNone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpStreaming)).BeginInit();
            this._grpStreaming.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _radioManual
            // 
            resources.ApplyResources(this._radioManual, "_radioManual");
            this._radioManual.Name = "_radioManual";
            this._radioManual.Properties.Caption = resources.GetString("_radioManual.Properties.Caption");
            this._radioManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioManual.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioManual, ((bool)(resources.GetObject("_radioManual.ShowHelp"))));
            this._radioManual.TabStop = false;
            this._radioManual.CheckedChanged += new System.EventHandler(this.OnProxyModeCheckedChanged);
            // 
            // _radioDefault
            // 
            resources.ApplyResources(this._radioDefault, "_radioDefault");
            this._radioDefault.Name = "_radioDefault";
            this._radioDefault.Properties.Caption = resources.GetString("_radioDefault.Properties.Caption");
            this._radioDefault.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioDefault.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioDefault, ((bool)(resources.GetObject("_radioDefault.ShowHelp"))));
            this._radioDefault.TabStop = false;
            this._radioDefault.CheckedChanged += new System.EventHandler(this.OnProxyModeCheckedChanged);
            // 
            // _textPassword
            // 
            resources.ApplyResources(this._textPassword, "_textPassword");
            this._textPassword.Name = "_textPassword";
            this._textPassword.Properties.UseSystemPasswordChar = true;
            this._hlpProvider.SetShowHelp(this._textPassword, ((bool)(resources.GetObject("_textPassword.ShowHelp"))));
            // 
            // _textUser
            // 
            resources.ApplyResources(this._textUser, "_textUser");
            this._textUser.Name = "_textUser";
            this._hlpProvider.SetShowHelp(this._textUser, ((bool)(resources.GetObject("_textUser.ShowHelp"))));
            // 
            // _lblPassword
            // 
            resources.ApplyResources(this._lblPassword, "_lblPassword");
            this._lblPassword.Name = "_lblPassword";
            this._hlpProvider.SetShowHelp(this._lblPassword, ((bool)(resources.GetObject("_lblPassword.ShowHelp"))));
            // 
            // _lblUser
            // 
            resources.ApplyResources(this._lblUser, "_lblUser");
            this._lblUser.Name = "_lblUser";
            this._hlpProvider.SetShowHelp(this._lblUser, ((bool)(resources.GetObject("_lblUser.ShowHelp"))));
            // 
            // _lblPort
            // 
            resources.ApplyResources(this._lblPort, "_lblPort");
            this._lblPort.Name = "_lblPort";
            this._hlpProvider.SetShowHelp(this._lblPort, ((bool)(resources.GetObject("_lblPort.ShowHelp"))));
            // 
            // _textPort
            // 
            resources.ApplyResources(this._textPort, "_textPort");
            this._textPort.Name = "_textPort";
            this._hlpProvider.SetShowHelp(this._textPort, ((bool)(resources.GetObject("_textPort.ShowHelp"))));
            // 
            // _textLocal
            // 
            resources.ApplyResources(this._textLocal, "_textLocal");
            this._textLocal.Name = "_textLocal";
            this._hlpProvider.SetShowHelp(this._textLocal, ((bool)(resources.GetObject("_textLocal.ShowHelp"))));
            // 
            // _checkBypass
            // 
            resources.ApplyResources(this._checkBypass, "_checkBypass");
            this._checkBypass.Name = "_checkBypass";
            this._checkBypass.Properties.Caption = resources.GetString("_checkBypass.Properties.Caption");
            this._hlpProvider.SetShowHelp(this._checkBypass, ((bool)(resources.GetObject("_checkBypass.ShowHelp"))));
            this._checkBypass.CheckedChanged += new System.EventHandler(this.OnBypassCheckedChanged);
            // 
            // _textHost
            // 
            resources.ApplyResources(this._textHost, "_textHost");
            this._textHost.Name = "_textHost";
            this._hlpProvider.SetShowHelp(this._textHost, ((bool)(resources.GetObject("_textHost.ShowHelp"))));
            // 
            // _lblAddress
            // 
            resources.ApplyResources(this._lblAddress, "_lblAddress");
            this._lblAddress.Name = "_lblAddress";
            this._hlpProvider.SetShowHelp(this._lblAddress, ((bool)(resources.GetObject("_lblAddress.ShowHelp"))));
            // 
            // _checkDontSegment
            // 
            resources.ApplyResources(this._checkDontSegment, "_checkDontSegment");
            this._checkDontSegment.Name = "_checkDontSegment";
            this._checkDontSegment.Properties.Caption = resources.GetString("_checkDontSegment.Properties.Caption");
            this._hlpProvider.SetShowHelp(this._checkDontSegment, ((bool)(resources.GetObject("_checkDontSegment.ShowHelp"))));
            // 
            // _grpAuthentification
            // 
            this._grpAuthentification.Controls.Add(this._radioCustomCredentials);
            this._grpAuthentification.Controls.Add(this._radioWindowsAuth);
            this._grpAuthentification.Controls.Add(this._radioNoAuth);
            this._grpAuthentification.Controls.Add(this._lblUser);
            this._grpAuthentification.Controls.Add(this._textUser);
            this._grpAuthentification.Controls.Add(this._lblPassword);
            this._grpAuthentification.Controls.Add(this._textPassword);
            resources.ApplyResources(this._grpAuthentification, "_grpAuthentification");
            this._grpAuthentification.Name = "_grpAuthentification";
            this._hlpProvider.SetShowHelp(this._grpAuthentification, ((bool)(resources.GetObject("_grpAuthentification.ShowHelp"))));
            // 
            // _radioCustomCredentials
            // 
            resources.ApplyResources(this._radioCustomCredentials, "_radioCustomCredentials");
            this._radioCustomCredentials.Name = "_radioCustomCredentials";
            this._radioCustomCredentials.Properties.Caption = resources.GetString("_radioCustomCredentials.Properties.Caption");
            this._radioCustomCredentials.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioCustomCredentials.Properties.RadioGroupIndex = 2;
            this._hlpProvider.SetShowHelp(this._radioCustomCredentials, ((bool)(resources.GetObject("_radioCustomCredentials.ShowHelp"))));
            this._radioCustomCredentials.TabStop = false;
            this._radioCustomCredentials.CheckedChanged += new System.EventHandler(this.OnAuthenticationModeCheckedChanged);
            // 
            // _radioWindowsAuth
            // 
            resources.ApplyResources(this._radioWindowsAuth, "_radioWindowsAuth");
            this._radioWindowsAuth.Name = "_radioWindowsAuth";
            this._radioWindowsAuth.Properties.Caption = resources.GetString("_radioWindowsAuth.Properties.Caption");
            this._radioWindowsAuth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioWindowsAuth.Properties.RadioGroupIndex = 2;
            this._hlpProvider.SetShowHelp(this._radioWindowsAuth, ((bool)(resources.GetObject("_radioWindowsAuth.ShowHelp"))));
            this._radioWindowsAuth.TabStop = false;
            this._radioWindowsAuth.CheckedChanged += new System.EventHandler(this.OnAuthenticationModeCheckedChanged);
            // 
            // _radioNoAuth
            // 
            resources.ApplyResources(this._radioNoAuth, "_radioNoAuth");
            this._radioNoAuth.Name = "_radioNoAuth";
            this._radioNoAuth.Properties.Caption = resources.GetString("_radioNoAuth.Properties.Caption");
            this._radioNoAuth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioNoAuth.Properties.RadioGroupIndex = 2;
            this._hlpProvider.SetShowHelp(this._radioNoAuth, ((bool)(resources.GetObject("_radioNoAuth.ShowHelp"))));
            this._radioNoAuth.CheckedChanged += new System.EventHandler(this.OnAuthenticationModeCheckedChanged);
            // 
            // _grpProxyServer
            // 
            this._grpProxyServer.Controls.Add(this._lblLine);
            this._grpProxyServer.Controls.Add(this._textAutoconfigUrl);
            this._grpProxyServer.Controls.Add(this._checkAutoconfig);
            this._grpProxyServer.Controls.Add(this._radioNone);
            this._grpProxyServer.Controls.Add(this._lblBypassList);
            this._grpProxyServer.Controls.Add(this._textLocal);
            this._grpProxyServer.Controls.Add(this._radioDefault);
            this._grpProxyServer.Controls.Add(this._lblAddress);
            this._grpProxyServer.Controls.Add(this._radioManual);
            this._grpProxyServer.Controls.Add(this._textHost);
            this._grpProxyServer.Controls.Add(this._checkBypass);
            this._grpProxyServer.Controls.Add(this._lblPort);
            this._grpProxyServer.Controls.Add(this._textPort);
            resources.ApplyResources(this._grpProxyServer, "_grpProxyServer");
            this._grpProxyServer.Name = "_grpProxyServer";
            this._hlpProvider.SetShowHelp(this._grpProxyServer, ((bool)(resources.GetObject("_grpProxyServer.ShowHelp"))));
            // 
            // _lblLine
            // 
            resources.ApplyResources(this._lblLine, "_lblLine");
            this._lblLine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this._lblLine.Name = "_lblLine";
            this._hlpProvider.SetShowHelp(this._lblLine, ((bool)(resources.GetObject("_lblLine.ShowHelp"))));
            // 
            // _textAutoconfigUrl
            // 
            resources.ApplyResources(this._textAutoconfigUrl, "_textAutoconfigUrl");
            this._textAutoconfigUrl.Name = "_textAutoconfigUrl";
            this._hlpProvider.SetShowHelp(this._textAutoconfigUrl, ((bool)(resources.GetObject("_textAutoconfigUrl.ShowHelp"))));
            // 
            // _checkAutoconfig
            // 
            resources.ApplyResources(this._checkAutoconfig, "_checkAutoconfig");
            this._checkAutoconfig.Name = "_checkAutoconfig";
            this._checkAutoconfig.Properties.Caption = resources.GetString("_checkAutoconfig.Properties.Caption");
            this._hlpProvider.SetShowHelp(this._checkAutoconfig, ((bool)(resources.GetObject("_checkAutoconfig.ShowHelp"))));
            this._checkAutoconfig.CheckedChanged += new System.EventHandler(this.OnProxyModeCheckedChanged);
            // 
            // _radioNone
            // 
            resources.ApplyResources(this._radioNone, "_radioNone");
            this._radioNone.Name = "_radioNone";
            this._radioNone.Properties.Caption = resources.GetString("_radioNone.Properties.Caption");
            this._radioNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._radioNone.Properties.RadioGroupIndex = 1;
            this._hlpProvider.SetShowHelp(this._radioNone, ((bool)(resources.GetObject("_radioNone.ShowHelp"))));
            this._radioNone.CheckedChanged += new System.EventHandler(this.OnProxyModeCheckedChanged);
            // 
            // _lblBypassList
            // 
            resources.ApplyResources(this._lblBypassList, "_lblBypassList");
            this._lblBypassList.Name = "_lblBypassList";
            this._hlpProvider.SetShowHelp(this._lblBypassList, ((bool)(resources.GetObject("_lblBypassList.ShowHelp"))));
            // 
            // _grpStreaming
            // 
            this._grpStreaming.Controls.Add(this._checkDontSegment);
            resources.ApplyResources(this._grpStreaming, "_grpStreaming");
            this._grpStreaming.Name = "_grpStreaming";
            this._hlpProvider.SetShowHelp(this._grpStreaming, ((bool)(resources.GetObject("_grpStreaming.ShowHelp"))));
            // 
            // _btnTest
            // 
            resources.ApplyResources(this._btnTest, "_btnTest");
            this._btnTest.Name = "_btnTest";
            this._hlpProvider.SetShowHelp(this._btnTest, ((bool)(resources.GetObject("_btnTest.ShowHelp"))));
            this._btnTest.Click += new System.EventHandler(this.OnTestConfigurationBtnClick);
            // 
            // ProxyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnTest);
            this.Controls.Add(this._grpStreaming);
            this.Controls.Add(this._grpProxyServer);
            this.Controls.Add(this._grpAuthentification);
            this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ProxyForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Controls.SetChildIndex(this._grpAuthentification, 0);
            this.Controls.SetChildIndex(this._grpProxyServer, 0);
            this.Controls.SetChildIndex(this._grpStreaming, 0);
            this.Controls.SetChildIndex(this._btnTest, 0);
            ((System.ComponentModel.ISupportInitialize)(this._radioManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLocal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkDontSegment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpAuthentification)).EndInit();
            this._grpAuthentification.ResumeLayout(false);
            this._grpAuthentification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioCustomCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioWindowsAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioNoAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpProxyServer)).EndInit();
            this._grpProxyServer.ResumeLayout(false);
            this._grpProxyServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textAutoconfigUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkAutoconfig.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioNone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpStreaming)).EndInit();
            this._grpStreaming.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
