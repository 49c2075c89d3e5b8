/*
 * Shows a modal dialog that downloads one URL to a file the user picks. When the form is shown, a
 * WebClient takes its proxy and credentials from ProxySettings, the user chooses a save path in a
 * dialog, and an asynchronous download starts. If the WebClient reports an error, a background
 * thread retries with a plain HTTP request and streams the body into the same file. Every callback
 * moves itself to the UI thread with BeginInvoke before it touches the progress bar or
 * DialogResult. Setting DialogResult to OK or Cancel ends the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using Shared.UpdateClient.Properties;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Shared.UpdateClient.Forms
{
	public class DownloadProgressForm : TemplateDialogForm
	{
		#region Fields

		/// <summary>
		/// Set once in the constructor. Both download paths use it, and its last path segment
		/// becomes the suggested file name.
		/// </summary>
		private readonly string _strUrl;		
		private WebClient _client;
        /// <summary>
        /// Holds the fallback thread while it runs. It is started in the WebClient completion
        /// handler and cleared in the thread's own finally block.
        /// </summary>
        private Thread _threadDownload;
		private IContainer components;
		private DevExpress.XtraEditors.MarqueeProgressBarControl _pbDownload;
		#endregion

		#region Properties
		/// <summary>
		/// Set in OnFormShown only after the user confirms the save dialog. The fallback thread
		/// writes to this same path.
		/// </summary>
		public string Filename { get; private set; }
		#endregion

		#region Constructors
		#region DownloadProgressForm(string strUrl)
		public DownloadProgressForm(string strUrl)
		{			
			InitializeComponent();				
			_strUrl = strUrl;			
		}
		#endregion
		#endregion

        #region Methods

        /// <summary>
        /// Runs on a background thread only after the WebClient reported an error. A status other
        /// than 200 fails, and so does a ContentLength of 0. A length of -1 (unknown) means reading
        /// until the stream ends. Success and every exception end in OnDownloadFileCompleted, with
        /// ex set to null on success.
        /// </summary>
        private void DownloadingThreadProcedure()
        {
            try
            {
                HttpWebResponse response = (HttpWebResponse)ProxySettings.GetInstance().GetWebRequest(_strUrl).GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    long iFileSize = response.ContentLength;
                    if (iFileSize == 0)
                        throw new Exception(Resources.strDownloadHasFailed);

                    // FileMode.Create truncates any partial file the failed asynchronous attempt
                    // left behind.
                    using (FileStream fs = new FileStream(Filename, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            byte[] byBuffer = new byte[4096];
                            long iDownloadedBytes = 0;
                            Stream str = response.GetResponseStream();

                            do
                            {
                                // Read may return fewer bytes than the buffer holds; only the
                                // count it returns is copied and written. A zero-byte read marks
                                // the end of the stream and ends the loop.
                                long iByteReaded = str.Read(byBuffer, 0, byBuffer.Length);
                                if (iByteReaded == 0)
                                    break;
                                byte[] byBufferToWrite = new byte[iByteReaded];
                                Array.Copy(byBuffer, byBufferToWrite, iByteReaded);
                                fs.Write(byBufferToWrite, 0, byBufferToWrite.Length);

                                iDownloadedBytes += iByteReaded;

                                // Progress here is in megabytes, not percent. For example,
                                // 3,145,728 bytes / 1024 / 1024 = 3.0, which is shown as "3MB".
                                float fPercentage = (iDownloadedBytes / 1024f / 1024f);
                                OnDownloadProgressChanged(fPercentage);
                            } while (iFileSize < 0 || iDownloadedBytes < iFileSize);

                            // The stream ended short of the announced length. For example,
                            // ContentLength 10000 with only 8192 bytes read counts as a failure.
                            if (iFileSize > 0 && iDownloadedBytes < iFileSize)
                                throw new Exception(Resources.strDownloadHasFailed);

                        }
                    }
                    OnDownloadFileCompleted(null);
                }
                else
                {
                    throw new Exception(Resources.strDownloadHasFailed);
                }

            }
            catch (Exception ex)
            {
                OnDownloadFileCompleted(ex);
            }
            finally
            {
                _threadDownload = null;
            }
        }

		#region OnFormShown(object sender, EventArgs e)
		/// <summary>
		/// Runs after the form is visible, so the save dialog can be owned by it. The WebClient
		/// copies Proxy, Credentials and UseDefaultCredentials from the request that ProxySettings
		/// builds. Cancelling the save dialog or any exception closes the form with Cancel.
		/// </summary>
		private void OnFormShown(object sender, EventArgs e)
		{
			try
			{
                _client = new WebClient();
                _client.DownloadProgressChanged += OnDownloadProgressChanged;			
                _client.DownloadFileCompleted += OnDownloadFileCompleted;
                WebRequest wr = ProxySettings.GetInstance().GetWebRequest(_strUrl);
                _client.Proxy=wr.Proxy;
                _client.Credentials =  wr.Credentials;
                _client.UseDefaultCredentials = wr.UseDefaultCredentials;

				// A URL ending in /files/setup.exe suggests "setup.exe".
				SaveFileDialog sfdDownloadHere = new SaveFileDialog { FileName = Path.GetFileName(_strUrl) };
				if (sfdDownloadHere.ShowDialog(this) == DialogResult.OK)
				{
                    Filename = sfdDownloadHere.FileName;
					if (File.Exists(sfdDownloadHere.FileName))
						File.Delete(sfdDownloadHere.FileName);

				    _client.DownloadFileAsync(new Uri(_strUrl), sfdDownloadHere.FileName);
					
				}
				else 
					DialogResult = DialogResult.Cancel;
					
				
			}
			catch (Exception ex)
			{
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
				DialogResult = DialogResult.Cancel;
			}
		}
		#endregion

		#region OnFormLoad(object sender, EventArgs e)
		private void OnFormLoad(object sender, EventArgs e)
		{

		}
		#endregion

		#region OnDownloadProgressChanged(float fSize)
		/// <summary>
		/// Displays fallback progress with at most two decimals in the invariant culture, so 2.5
		/// becomes "2.5MB".
		/// </summary>
		private void OnDownloadProgressChanged(float fSize)
		{

			// This is called in a different thread
			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)(() =>
				{
					OnDownloadProgressChanged(fSize);
				}));
				return;
			}

		    _pbDownload.Text = fSize.ToString("0.##", CultureInfo.InvariantCulture) + "MB";
		}
		#endregion

		#region OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// This is called in a different thread
			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)(() =>
				{
					OnDownloadProgressChanged(sender, e);
				}));
				return;
			}

		    // Leaves the previous text in place while the reported percentage is 0.
		    if (e.ProgressPercentage > 0)
		    {
                _pbDownload.Text = e.ProgressPercentage + "%";
		    }
		}
		#endregion

		#region OnDownloadFileCompleted(Exception ex)
		/// <summary>
		/// The last step of the fallback path. An error shows its message plus the
		/// download-from-web hint and sets Cancel. Otherwise it sets OK.
		/// </summary>
		private void OnDownloadFileCompleted(Exception ex)
		{
			// This is called in a different thread
			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)(() =>
				{
					OnDownloadFileCompleted(ex);
				}));
				return;
			}

			if (ex != null)
			{
			    TemplateMessageBox.ShowDialog(this, Resources.strError, ex.Message + Environment.NewLine + Environment.NewLine + Resources.strDownloadFromWeb
                , null, MessageBoxButtons.OK, null, null, true);
                DialogResult = DialogResult.Cancel;
			}
			else
				DialogResult = DialogResult.OK;
		}
		#endregion

		#region OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)

		/// <summary>
		/// Handles completion of the WebClient download. An error does not close the form but
		/// starts the fallback thread, and the dialog stays open until that thread reports back.
		/// </summary>
		private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// This is called in a different thread
			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)(() =>
				{
					OnDownloadFileCompleted(sender, e);
				}));
				return;
			}
            if (e.Error != null)
            {
                // IsBackground keeps this thread from holding the process open once the
                // application exits.
                _threadDownload = new Thread(DownloadingThreadProcedure) { IsBackground = true };
                _threadDownload.Start();
            }
            else
                DialogResult = DialogResult.OK;
			
		}
		#endregion

		#region Dispose(bool disposing)
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent()
		/// <summary>
		/// Builds the layout from resources and hooks Load and Shown. ControlBox is false, so the
		/// window has no close button and only a set DialogResult ends it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgressForm));
			this._pbDownload = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this._pbDownload.Properties)).BeginInit();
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
			// _pbDownload
			// 
			resources.ApplyResources(this._pbDownload, "_pbDownload");
			this._hlpProvider.SetHelpKeyword(this._pbDownload, resources.GetString("_pbDownload.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._pbDownload, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pbDownload.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._pbDownload, resources.GetString("_pbDownload.HelpString"));
			this._pbDownload.Name = "_pbDownload";
			this._pbDownload.Properties.AccessibleDescription = resources.GetString("_pbDownload.Properties.AccessibleDescription");
			this._pbDownload.Properties.AccessibleName = resources.GetString("_pbDownload.Properties.AccessibleName");
			this._pbDownload.Properties.AutoHeight = ((bool)(resources.GetObject("_pbDownload.Properties.AutoHeight")));
			this._pbDownload.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._pbDownload.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
			this._pbDownload.Properties.ShowTitle = true;
			// 
			// DownloadProgressForm
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this._pbDownload);
			this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "DownloadProgressForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += OnFormLoad;
			this.Shown += OnFormShown;
			this.Controls.SetChildIndex(this._pbDownload, 0);
			((System.ComponentModel.ISupportInitialize)(this._pbDownload.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
