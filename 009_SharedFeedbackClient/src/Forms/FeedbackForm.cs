using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Shared;
using System.Net;
using System.IO;
using DevExpress.XtraEditors.Repository;
using System.Text.RegularExpressions;
using System.Drawing;
using Shared.XML;
using System.Xml.Serialization;
using Shared.UI.Forms;
using Shared.ProxyClient.Forms;
using Shared.ProxyClient.XML;
using System.Threading;
using Shared.FeedbackClient.XML;
using SystemInformation = Shared.FeedbackClient.XML.SystemInformation;

namespace Shared.FeedbackClient.Forms
{
    /// <summary>
    /// Form for sending feedback 
    /// </summary>
    public partial class FeedbackForm : TemplateDialogForm
    {

        #region Members

        /// <summary>
        /// The URL that is used for sending the message: the setting FeedbackBaseUrl of the
        /// program's app.config, else the service's own address
        /// </summary>
        public static readonly string FeedbackBaseUrl = System.Configuration.ConfigurationManager.AppSettings["FeedbackBaseUrl"] ?? "http://www.feedback.example/Services/FeedbackService.ashx?action=submit";



        /// <summary>
        /// Precreated XML-Feedback message
        /// </summary>
        private readonly CompactFeedbackMessage _msgFeedback;

        /// <summary>
        /// Exception that can be attached to this feedback class
        /// </summary>
        private readonly System.Exception _exError;


        /// <summary>
        /// Error text
        /// </summary>
        private readonly string _strError;

        /// <summary>
        /// Owner for the message boxes
        /// </summary>
        private readonly IWin32Window _owner;


        /// <summary>
        /// Defines if the development mode is active
        /// </summary>
        private readonly bool _bDevMode;

        #endregion

        #region Construction

        /// <summary>
        /// Main constructor, which the others chain to: fills the product details, shows the
        /// server field in development mode and takes the sender from the saved settings
        /// </summary>
        public FeedbackForm(string strProductId, string strVersion, int iBuild, bool bStandalone, bool bDevMode, IWin32Window owner)
        {
            _msgFeedback = new CompactFeedbackMessage();
            InitializeComponent();

            _bDevMode = bDevMode;
            _owner = owner;
            ShowInTaskbar = bStandalone;

            m_txtProduct.Text = strProductId;
            m_txtVersion.Text = strVersion;
            m_txtBuild.Text = iBuild.ToString();

            _lblServer.Visible = _textServer.Visible = bDevMode;
            _textServer.Text = FeedbackBaseUrl;
            _lblLogfile.Visible = _lblLogfilePath.Visible = LogfileAccess.IsLogFileAvailable;
            _lblLogfilePath.Text = LogfileAccess.LogFile;

            // Enabled again once the system information is gathered (UpdateSystemInfo)
            m_btnSend.Enabled = false;

            FeedbackSettings s = FeedbackSettings.GetInstance();
            m_txtName.Text = s.Name;
            m_txtMail.Text = s.Mail;
            m_cmbType.SelectedIndex = s.Type;
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        public FeedbackForm(string strProductId, string strVersion, int iBuild, bool bStandalone, IWin32Window owner = null)
            : this(strProductId, strVersion, iBuild, bStandalone, false, owner)
        {
        }

        /// <summary>
        /// Constructor for an feedback object containing an exception
        /// </summary>
        public FeedbackForm(string strProductId, string strVersion, int iBuild, bool bStandalone, Exception ex, IWin32Window owner = null)
            : this(strProductId, strVersion, iBuild, bStandalone, false, owner)
        {
            // The chained constructor runs first, so the exception is stored before the form is
            // shown.
            _exError = ex;
        }


        /// <summary>
        /// Constructor for an feedback object containing an error text
        /// </summary>
        public FeedbackForm(string strProductId, string strVersion, int iBuild, bool bStandalone, string strError, Exception ex, IWin32Window owner = null)
            : this(strProductId, strVersion, iBuild, bStandalone, false, owner)
        {

            // Both the text and the exception are kept. On load the text goes first, then the
            // exception chain.
            _strError = strError;
            _exError = ex;
        }

        #endregion

        #region Propterties

        /// <summary>
        /// Member access to the inner text field
        /// </summary>
        public string MessageText
        {
            // This replaces the whole description, so set it before load adds error and exception
            // text.
            set { m_txtDescription.Text = value; }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Gets the inner textbox refernece
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        private TextBox GetInnerTextBox(DevExpress.XtraEditors.TextEdit editor)
        {
            if (editor == null)
                return null;

            // The editor hosts its own TextBox as a child control. The first one found is used;
            // without one, the editor is its own text box.
            foreach (Control ctrl in editor.Controls)
            {
                if (ctrl is TextBox)
                    return ctrl as TextBox;
            }

            return editor;
        }

        /// <summary>
        /// Check if all fields are valid
        /// </summary>
        /// <returns>true, if all is fine</returns>
        private bool CheckInputFields()
        {
            if( string.IsNullOrEmpty(m_txtName.Text) || string.IsNullOrEmpty( m_txtMail.Text ) ||
                !Regex.IsMatch(m_txtMail.Text, @"^(?("")(""[^""]+?""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6}))$")) 
            {
                TemplateMessageBox.ShowDialog(_owner, Properties.Resources.strInvalidInput, Properties.Resources.strValidNameAndMail, SystemIcons.Warning, MessageBoxButtons.OK);
               
                return false;
            }

            // Subject and description are checked only after name and mail, so the user sees one
            // message at a time.
            if (string.IsNullOrEmpty(m_txtTagline.Text) || string.IsNullOrEmpty(m_txtDescription.Text))
            {
                TemplateMessageBox.ShowDialog(_owner, Properties.Resources.strInvalidInput, Properties.Resources.strTaglineAndDescription, SystemIcons.Warning, MessageBoxButtons.OK);
                return false;
            }

            else
                return true;
                  
        }

        /// <summary>
        /// Button click on the form
        /// Generates the input
        /// </summary>
        private void OnSendBtnClick(object sender, EventArgs e)
        {
            if (!CheckInputFields())
                return;

            //// Get all the input ///////////////////
            _msgFeedback.Description    = "<![CDATA[" + m_txtDescription.Text + "]]>";
            _msgFeedback.ProductBuild   = Convert.ToInt16(m_txtBuild.Text);
            _msgFeedback.ProductId      = m_txtProduct.Text;
            _msgFeedback.ProductVersion = m_txtVersion.Text;
            _msgFeedback.SenderMail     = m_txtMail.Text;
            _msgFeedback.SenderName     = m_txtName.Text;
            _msgFeedback.Tagline        = "<![CDATA[" + m_txtTagline.Text + "]]>";
            // SelectedIndex is -1 when no type is chosen, and that is sent as is.
            _msgFeedback.Type           = System.Convert.ToInt16(m_cmbType.SelectedIndex);

            /////////////////////////////////////// 

            try
            {
                ///// Prepare the HttpWebRequest

                WebRequest request = null;
                // In development mode the target URL is taken from the server field instead of the
                // fixed service URL.
                if (_bDevMode)
                    request = ProxySettings.GetInstance().GetWebRequest(_textServer.Text);
                else
                    request = ProxySettings.GetInstance().GetWebRequest(FeedbackBaseUrl);

                // The cast assumes an HTTP request. Any other request type throws here and ends up
                // in the catch below.
                var req         = (HttpWebRequest)request;
                // With chunking off and HTTP/1.0, the body is sent in one piece with a
                // Content-Length header instead of chunked transfer encoding.
                req.SendChunked = false;
                req.ProtocolVersion = HttpVersion.Version10;

                request.Method      = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                
                ///// Serialize XML 
                ////////////////////////////////////////
                Stream s                     = request.GetRequestStream();
                var serializer       = new XmlSerializer(typeof(CompactFeedbackMessage));
                serializer.Serialize(s, _msgFeedback);
                s.Close();
                //////////////////////////////////////// 

                //////////////////////////////////////// 
                // Handle response
                HttpStatusCode status = ((HttpWebResponse)request.GetResponse()).StatusCode;

                // Error status codes usually make GetResponse throw, so those also reach the catch
                // block. This branch only covers other non-OK successes.
                if (status == HttpStatusCode.OK)
                {
                    TemplateMessageBox.ShowDialog(_owner, Properties.Resources.strTransmissionOk, Properties.Resources.strThanks, SystemIcons.Information, MessageBoxButtons.OK);
                }
                else
                {
                    TemplateMessageBox.ShowDialog(_owner, Properties.Resources.strTransmissionError, Properties.Resources.strFailedToTransmit, SystemIcons.Error, MessageBoxButtons.OK);
                }

            }
            catch (Exception)
            {
                TemplateMessageBox.ShowDialog(_owner, Properties.Resources.strTransmissionError, Properties.Resources.strFailedToTransmit, System.Drawing.SystemIcons.Error, MessageBoxButtons.OK);
            }
            // The dialog closes after every send attempt, successful or not. Closing triggers
            // OnFormClosing, which saves the sender settings.
            Close();
        }


        /// <summary>
        /// Returns at form load
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            
            var gatherthread        = new Thread(GatheringFunction);
            // A background thread does not keep the process alive if the dialog closes before the
            // query ends.
            gatherthread.IsBackground = true;
            gatherthread.Name       = "Gathering system info in thread " + Thread.CurrentThread.ManagedThreadId;
            gatherthread.Start();

            if (!String.IsNullOrEmpty(_strError))
            {
                // AppendText on the inner box adds to the existing text rather than replacing it.
                GetInnerTextBox(m_txtDescription).AppendText(_strError + Environment.NewLine);
            }                    

            // An Exception object was attached
            if (_exError != null)
            {
                // Select type of report -> Bug report
                m_cmbType.SelectedIndex = 0;
                // With an exception attached, the report type is fixed to the first entry and
                // cannot be changed.
                m_cmbType.Enabled = false;

                // All exceptions as long as inner exceptions are found 
                Exception tmp = _exError;
                // This walks from the outer exception to the innermost one, appending one "Caused
                // by" block per level.
                while (tmp != null)
                {
                    GetInnerTextBox(m_txtDescription).AppendText( Environment.NewLine + "Caused by: " + Environment.NewLine + Environment.NewLine);

                    if( !String.IsNullOrEmpty(tmp.Message))
                        GetInnerTextBox(m_txtDescription).AppendText(tmp.Message + Environment.NewLine);
                  
                    GetInnerTextBox(m_txtDescription).AppendText(tmp.GetType().ToString());
                    
                    // StackTrace is null for an exception that was never thrown, so that part is
                    // skipped.
                    if( tmp.StackTrace != null)
                        GetInnerTextBox(m_txtDescription).AppendText(tmp.StackTrace + Environment.NewLine);

                    tmp = tmp.InnerException;
                }
            

            }                
        }

        /// <summary>
        /// Gathering system information in another thread
        /// </summary>
        void GatheringFunction()
        {
            SystemInformation tmp = null;

            try
            {
                // Any exception leaves tmp null, so the message goes out without system
                // information.
                tmp = SystemInformation.Query();
            }
            catch (Exception)
            {
                // This breaks only when a debugger is attached; otherwise the failure is silently
                // ignored.
                if (Debugger.IsAttached) 
                    Debugger.Break();

                // Ignore
            }

            // This is called with null too, so the Send button is still enabled after a failed
            // query.
            UpdateSystemInfo(tmp);
        }


        /// <summary>
        /// Updates the system information.
        /// Is thread safe and can be invoked
        /// </summary>
        /// <param name="info"></param>
        void UpdateSystemInfo(SystemInformation info)
        {
            if (InvokeRequired)
            {
                // The gathering thread must not touch controls, so the call is posted to the UI
                // thread and repeated there. BeginInvoke does not block, so the worker thread can
                // end right away.
                BeginInvoke(new MethodInvoker(delegate() { UpdateSystemInfo(info); }));
                return;
            }

            try
            {

                if (info != null)
                {
                    _msgFeedback.SystemInformation = info;

                    m_txtProcessor.Text = _msgFeedback.SystemInformation.Processor.Name + " (" + _msgFeedback.SystemInformation.Processor.Count + " Cores) @ " + _msgFeedback.SystemInformation.Processor.Speed;
                    m_txtOS.Text = _msgFeedback.SystemInformation.OperatingSystem.Name + " " + _msgFeedback.SystemInformation.OperatingSystem.Version + " " + _msgFeedback.SystemInformation.OperatingSystem.ServicePack;
                    m_txtDisplay.Text = _msgFeedback.SystemInformation.Graphics.Name + " @ " + _msgFeedback.SystemInformation.Graphics.VerticalResolution + " x " + _msgFeedback.SystemInformation.Graphics.HorizontalResolution +
                                        " x " + _msgFeedback.SystemInformation.Graphics.Colors + " and " + _msgFeedback.SystemInformation.Graphics.Memory;
                    m_txtRuntime.Text = _msgFeedback.SystemInformation.DotNETRuntime.Version;
                    m_txtMemory.Text = "T_v: " + _msgFeedback.SystemInformation.Memory.TotalVirtual + "; F_v: " + _msgFeedback.SystemInformation.Memory.FreeVirtual +
                                       "; T_p: " + _msgFeedback.SystemInformation.Memory.TotalVisible + "; F_p: " + _msgFeedback.SystemInformation.Memory.FreePhysical;

                }

                else
                {
                    m_txtProcessor.Text = m_txtOS.Text = m_txtDisplay.Text = m_txtRuntime.Text = m_txtMemory.Text = "";
                }

                // Send stays usable only from here on, even when gathering failed. This way a
                // successful query has already stored SystemInformation in the message before any
                // send.
                m_btnSend.Enabled = true;
            }
            catch (Exception e)
            {
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, e, true);
            }

        }


        /// <summary>
        /// Opens the proxy settings dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProxyBtnClick(object sender, EventArgs e)
        {
            TemplateDialogForm proxyDlg = new ProxyForm();
            proxyDlg.ShowDialog(this);
        }

        /// <summary>
        /// Calles at form closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            

            FeedbackSettings s = FeedbackSettings.GetInstance();
            s.Name = m_txtName.Text;
            s.Mail = m_txtMail.Text;
            // The type index is stored as is, including -1 when nothing is selected.
            s.Type = m_cmbType.SelectedIndex;
            s.Save();

        }

        #endregion

        #region Events

        private void OnLabelLogfilePathClick(object sender, EventArgs e)
        {
            LogfileAccess.OpenLogFileInExplorer(this);
        }

        #endregion

    }
}
