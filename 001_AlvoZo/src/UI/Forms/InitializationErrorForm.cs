/*
 * A dialog that lets the user send feedback and ends the whole application once it closes.
 * InitializeComponent loads layout and text from the form's resources and wires the button click
 * and FormClosed handlers.
 */
namespace AlvoZo.UI.Forms
{
    using System;
    #region Using directives

    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;
    using DevExpress.XtraEditors;
    using log4net;
    using global::Shared.FeedbackClient.Forms;
    using global::Shared.UI.Forms;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    #endregion Using directives

    #region Code

    [ComVisible(false)]
    public class InitializationErrorForm : TemplateDialogForm
    {
        private IContainer components;

        #region Constructors and Destructors
        #region Public Constructors

        public InitializationErrorForm()
        {
            this.InitializeComponent();
        }

        #endregion Public Constructors
        #endregion Constructors and Destructors

        #region Event Handling Functions

        /// <summary>
        /// Any close of this form exits the application; if Exit throws, the error is logged under
        /// this form's type and an attached debugger breaks instead of the exception propagating.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Application.Exit();
            }
            catch (Exception x)
            {
                ILog log = LogManager.GetLogger(this.GetType());
                log.Error(x.Message, x);
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }

        /// <summary>
        /// Product, version and revision come from the entry assembly, meaning the running
        /// executable rather than this library, and the feedback form opens modally with this
        /// dialog as owner.
        /// </summary>
        private void OnSubmitErrorBtnClick(object sender, EventArgs e)
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            string strTitle = global::Shared.Assembly.Paths.GetAssemblyProduct(entryAssembly);
            string strVersion = global::Shared.Assembly.Paths.GetAssemblyVersion(entryAssembly, false);
            var iRevision = global::Shared.Assembly.Paths.GetAssemblyRevision(entryAssembly);
            var frmFeedback = new FeedbackForm(strTitle, strVersion, iRevision, false, null);
            frmFeedback.ShowDialog(this);
        }

        #endregion Event Handling Functions

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private functions
        #region Private Functions

        /// <summary>
        /// The labels and help provider are inherited from the base form. The final SetChildIndex
        /// calls put _gmlError at the front, ahead of the button.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (InitializationErrorForm));
            this._btnSubmitError = new SimpleButton();
            this._gmlError = new GFramework.WinForm.GMarkupLabel();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("_lblDescription.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool) (resources.GetObject("_lblDescription.ShowHelp"))));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("_lblTitle.Appearance.Font")));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool) (resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            // 
            // _btnSubmitError
            // 
            this._btnSubmitError.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this._btnSubmitError, "_btnSubmitError");
            this._btnSubmitError.Name = "_btnSubmitError";
            this._hlpProvider.SetShowHelp(this._btnSubmitError, ((bool) (resources.GetObject("_btnSubmitError.ShowHelp"))));
            this._btnSubmitError.Click += new System.EventHandler(this.OnSubmitErrorBtnClick);
            // 
            // _gmlError
            // 
            resources.ApplyResources(this._gmlError, "_gmlError");
            this._gmlError.Name = "_gmlError";
            this._hlpProvider.SetShowHelp(this._gmlError, ((bool) (resources.GetObject("_gmlError.ShowHelp"))));
            // 
            // InitializationErrorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._gmlError);
            this.Controls.Add(this._btnSubmitError);
            this.Name = "InitializationErrorForm";
            this._hlpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Controls.SetChildIndex(this._btnSubmitError, 0);
            this.Controls.SetChildIndex(this._gmlError, 0);
            this.ResumeLayout(false);
        }

        private SimpleButton _btnSubmitError;
        private GFramework.WinForm.GMarkupLabel _gmlError;
        #endregion Private Functions
        #endregion Private functions
    }

    #endregion Code
}
