/*
 * Lets the user check for updates on demand, edit the automatic update settings and download a
 * found update. The constructor copies the shared UpdateClient settings into the controls, the
 * search button starts a check with this form as listener, and both listener callbacks funnel into
 * SetFormTexts, which marshals onto the UI thread before showing the result. Clicking the download
 * link runs DownloadProgressForm and then either closes the form or records the downloaded file in
 * TerminationRequester for the caller to act on. Closing writes the settings back unless the form
 * runs standalone.
 */
using System;
using System.Windows.Forms;
using Shared.UpdateClient.Client;
using Shared.UpdateClient.XML;
using Shared.UI.Forms;
using Shared.UpdateClient.Properties;
using Shared.ProxyClient.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace Shared.UpdateClient.Forms
{
	/// <summary>
 /// Formular für eine Benutzer-initiierte Suche nach Updates bzw. die Konfiguration der Download-Einstellungen.
 /// </summary>
	public partial class UpdateForm : TemplateDialogForm, IUpdateListener
	{
		/// <summary>
  /// Gets the assembly path of the requested termination.
  /// </summary>
		public string TerminationRequester { get; private set; }
		/// <summary>
		/// When true, OnFormClosed leaves the shared settings untouched.
		/// </summary>
		private readonly bool _bStandalone;
		/// <summary>
		/// When true, the download link is rewritten to an architecture-specific file name before
		/// downloading.
		/// </summary>
		private readonly bool _bMultiArchitectureMode;
		/// <summary>
		/// When true, a successful download only tells the user to run the setup themselves; no
		/// exit prompt is shown.
		/// </summary>
		private readonly bool _bManualSetupRequired;

		/// <summary>
  /// Initializes a new instance of the <see cref="UpdateForm"/> class.
  /// </summary>
  /// <param name="bStandalone">if set to <c>true</c>, the settings are not saved on closing.</param>
  /// <param name="strProductId">The string product id, shown as the window caption.</param>
  /// <param name="bWebViewerMode">Special mode for the web viewer.</param>
  /// <param name="bMultiArchitectureMode">Special mode for differentiation between processor architectures.</param>
  /// <param name="bManualSetupRequired">The downloaded setup is run by the user, not on exit.</param>
		public UpdateForm(bool bStandalone, string strProductId, bool bWebViewerMode, bool bMultiArchitectureMode, bool bManualSetupRequired)
		{
			InitializeComponent();
			_bStandalone = bStandalone;
			_bMultiArchitectureMode = bMultiArchitectureMode;
			_bManualSetupRequired = bManualSetupRequired;
			Text = strProductId;

			// Controls are filled from the shared settings; they are written back only in
			// OnFormClosed.
			m_checkAuto.IsOn = UpdateClient.Client.UpdateClient.Settings.AutomaticUpdate;
			m_udInterval.Value = UpdateClient.Client.UpdateClient.Settings.UpdateInterval;
			// DateTime.MinValue marks that no check has happened yet, shown as the never text
			// instead of a date.
			m_lblLastUpdate.Text = UpdateClient.Client.UpdateClient.Settings.LastUpdate == DateTime.MinValue
				? Resources.strNever : UpdateClient.Client.UpdateClient.Settings.LastUpdate.ToLocalTime().ToShortDateString();
			// Status and link stay hidden until a check result arrives through SetFormTexts.
			m_lblStatus.Visible = m_lblLink.Visible = false;
			// Called directly so the interval controls match the switch state on first display.
			OnAutoUpdateSwitchToggled(this, EventArgs.Empty);
		}

		/// <summary>
  /// Initializes a new instance of the <see cref="UpdateForm"/> class.
  /// </summary>
  /// <param name="bStandalone">if set to <c>true</c> [b standalone].</param>
  /// <param name="msgUpdate">The MSG update.</param>
  /// <param name="strProductId">The string product id.</param>
  /// <param name="bWebViewerMode">Special mode for the web viewer.</param>
  /// <param name="bMultiArchitectureMode">Special mode for differentiation between processor architectures.</param>
		public UpdateForm(bool bStandalone, CompactUpdateResponse msgUpdate, string strProductId, bool bWebViewerMode, bool bMultiArchitectureMode, bool bManualSetupRequired = false)
   : this(bStandalone, strProductId, bWebViewerMode, bMultiArchitectureMode, bManualSetupRequired)
		{
			// Shows an already known response at once, without starting a new search.
			SetFormTexts(msgUpdate, null);
		}

		/// <summary>
		/// Lets BeginInvoke re-enter SetFormTexts on the UI thread with the same arguments.
		/// </summary>
		private delegate void SetTextDelegate(CompactUpdateResponse msgResponse, Exception e);

		/// <summary>
  /// Setzt den Text des Response.
  /// </summary>
  /// <param name="msgResponse">Response-Objekt.</param>
  /// <param name="e">Exception-Objekt.</param>
		public void SetFormTexts(CompactUpdateResponse msgResponse, Exception e)
		{
			// Listener callbacks may arrive off the UI thread; those calls are queued with
			// BeginInvoke and handled on the next pass.
			if (!InvokeRequired)
			{
				try
				{
					// Re-enables the button that OnSearchBtnClick disabled, whatever the outcome.
					m_btnSearch.Enabled = true;
					m_lblStatus.Visible = true;
					if (e != null)
					{
						m_lblProductInfo.Visible = m_lblLink.Visible = false;
						// An error hides product info and link and shows the exception message
						// plus a connectivity hint in red.
						m_lblStatus.Text = e.Message + Environment.NewLine + Environment.NewLine + Resources.strErrorCheckConnectivity;
						m_lblStatus.ForeColor = Color.Red;
					}
					else
					{
						m_lblLastUpdate.Text = UpdateClient.Client.UpdateClient.Settings.LastUpdate.ToLocalTime().ToShortDateString();
						if (msgResponse != null)
						{
							// Replaces the existing first link with one covering the whole label
							// text and carrying the download address as LinkData, which
							// OnDownloadLinkClicked reads.
							m_lblLink.Links.Remove(m_lblLink.Links[0]);
							m_lblLink.Links.Add(0, m_lblLink.Text.Length, msgResponse.DownloadLink);
							m_lblLink.Visible = true;
							m_lblStatus.Text = Resources.strNewUpdate;
							m_lblProductInfo.Text = "Version " + msgResponse.ProductVersion
							 + ", Build " + msgResponse.ProductBuild + ", "
							 + msgResponse.ReleaseDate
							 + ".";
						}
						else
						{
							// A null response without an exception means the installed version is
							// current.
							m_lblProductInfo.Visible = m_lblLink.Visible = false;
							m_lblStatus.Text = Resources.strLatestVersion;
						}
					}
				}
				catch (Exception ex)
				{
					TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				}
			}
			else
				BeginInvoke(new SetTextDelegate(SetFormTexts), msgResponse, e);

		}

		/// <summary>
  /// Behandelt das Umschalten des Switch.
  /// </summary>
  /// <param name="sender">Quelle des Events.</param>
  /// <param name="e">EventArgs.</param>
		private void OnAutoUpdateSwitchToggled(object sender, EventArgs e)
		{
			m_lblDays.Enabled = m_udInterval.Enabled = m_lblSearch.Enabled = m_checkAuto.IsOn;
		}

		/// <summary>
  /// Behandelt das Clicken des Links zum Update-Package.
  /// </summary>
  /// <param name="sender">Quelle des Events.</param>
  /// <param name="e">LinkLabelLinkClickedEventArgs.</param>
		private void OnDownloadLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// LinkData holds the address set in SetFormTexts.
				string strLink = e.Link.LinkData.ToString();
				if (_bMultiArchitectureMode)
				{
					var uri = new Uri(strLink);
					var f = Path.GetFileNameWithoutExtension(uri.Segments[uri.Segments.Length - 1]);
					var ext = Path.GetExtension(uri.Segments[uri.Segments.Length - 1]);
					// The architecture comes from the entry assembly, lower-cased; for example
					// Amd64 becomes amd64 and is then mapped to x64.
					var strArchitecture = AssemblyName.GetAssemblyName(System.Reflection.Assembly.GetEntryAssembly().Location).ProcessorArchitecture.ToString().ToLower();
					if (strArchitecture.Equals("amd64"))
						strArchitecture = "x64";
					// For example setup.exe with an Amd64 entry assembly becomes setup_x64.exe.
					var newFilename = f + "_" + strArchitecture + ext;
					// Replace swaps every occurrence of the last segment's text in the whole
					// address, not only the final one.
					strLink = strLink.Replace(uri.Segments[uri.Segments.Length - 1], newFilename);
				}
				using (var dlg = new DownloadProgressForm(strLink))
				{
					// Any result other than OK falls through to opening the link in the browser.
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						if (_bManualSetupRequired)
						{
							TemplateMessageBox.ShowDialog(this, Resources.strInformation, Resources.strManualUpdateRequired, SystemIcons.Information);
							Close();
						}
						else
						{
							// The result is nullable; null means the box was dismissed without
							// choosing, which just closes the form.
							var dlgRes = TemplateMessageBox.ShowDialog(this, Resources.strNeedToExitTitle, Resources.strNeedToExit, SystemIcons.Question, MessageBoxButtons.YesNo);
							if (dlgRes.HasValue && dlgRes.Value == DialogResult.Yes)
							{
								try
								{
									// Set before Close so whoever shows this form can read the
									// downloaded file's path after it closes.
									TerminationRequester = dlg.Filename;
									Close();
								}
								catch (Exception) // intentionally
								{ // Intentionally
									if (Debugger.IsAttached)
										Debugger.Break(); // Intentionally
								}
							}
							else if (dlgRes.HasValue)
							{
								// Declining the exit shows the downloaded file's path so the user
								// can run it later.
								TemplateMessageBox.ShowDialog(this, Resources.strInformation, Resources.strManualUpdate + Environment.NewLine + Environment.NewLine + dlg.Filename);
								Close();
							}
							else
							{
								Close();
							}
						}
					}
					else
					{
						try
						{
							Uri target;
							// Only absolute http or https addresses are handed to Process.Start,
							// so other schemes are never launched.
							if (Uri.TryCreate(strLink, UriKind.Absolute, out target)
							 && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
								Process.Start(target.AbsoluteUri);
						}
						catch (Exception)
						{ // Intentionally
							if (Debugger.IsAttached)
								Debugger.Break(); // Intentionally
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure in the download flow, including a malformed link, ends in an error
				// box instead of escaping the handler.
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}


		/// <summary>
  /// Behandelt das Closen des Formulars.
  /// </summary>
  /// <param name="sender">Quelle des Events.</param>
  /// <param name="e">FormClosedEventArgs.</param>
		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// In standalone mode the edits are discarded.
			if (!_bStandalone)
			{
				UpdateClient.Client.UpdateClient.Settings.AutomaticUpdate = m_checkAuto.IsOn;
				// The spin edit allows only whole numbers from 1 to 14, so the conversion does not
				// lose a fraction.
				UpdateClient.Client.UpdateClient.Settings.UpdateInterval = Convert.ToInt32(m_udInterval.Value);
				// Persists the settings right away, since the form is closing.
				UpdateClient.Client.UpdateClient.SaveSettings();
			}
		}

		/// <summary>
  /// Handle update failure.
  /// </summary>
  /// <param name="e">The exception.</param>
		public void OnUpdateRequestFailed(Exception e)
		{
			// Routes the failure through SetFormTexts, which handles the thread switch.
			SetFormTexts(null, e);
		}

		/// <summary>
  /// Handle update success.
  /// </summary>
  /// <param name="response">The update response.</param>
		public void OnUpdateRequestSucceeded(CompactUpdateResponse response)
		{
			// A non-null response is shown as an available update with its download link.
			SetFormTexts(response, null);
		}

		/// <summary>
  /// Behandelt das ClickEvent des Updatebuttons.
  /// </summary>
  /// <param name="sender">Quelle des Events.</param>
  /// <param name="e">EventArgs.</param>
		private void OnSearchBtnClick(object sender, EventArgs e)
		{
			// Passes this form as listener, so the result comes back through
			// OnUpdateRequestSucceeded or OnUpdateRequestFailed.
			UpdateClient.Client.UpdateClient.CheckUpdates(true, this);
			// Stays disabled until SetFormTexts re-enables it, preventing overlapping searches.
			m_btnSearch.Enabled = false;
		}

		/// <summary>
  /// Behandelt das ClickEvent des Bearbeiten Button.
  /// </summary>
  /// <param name="sender">Quelle des Events.</param>
  /// <param name="e">EventArgs.</param>
		private void OnProxyBtnClick(object sender, EventArgs e)
		{
			var dlg = new ProxyForm();
			// Proxy settings are edited modally; this form reads nothing back from the dialog.
			dlg.ShowDialog(this);
		}
	}
}
