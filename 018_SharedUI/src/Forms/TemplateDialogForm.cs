/*
 * A fixed-border dialog base whose top panel holds an image box and a text panel with title and
 * description labels, all laid out from the form's resources. On load, the labels take the form's
 * caption and Description, and the form may widen so the title fits. A tooltip then repeats the
 * description, and the form's icon is copied into the image box. On close, that bitmap and the
 * tooltip are released. ShowDialog drops an owner control that has no handle yet.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Shared.UI.Forms
{
    /// <summary>
    ///  Template dialog box.
    ///  Derive from this form when you need dialog boxes, rather than going th traditional route.
    /// </summary>
    public class TemplateDialogForm : DevExpress.XtraEditors.XtraForm
    {
        #region Private Data
        private DevExpress.XtraEditors.PictureEdit _pbImage;
        protected DevExpress.XtraEditors.LabelControl _lblDescription;
        protected DevExpress.XtraEditors.LabelControl _lblTitle;       
        #endregion

        #region Public Data
        protected ToolTip			_tip				 = null;        
        protected SizeF				_scaleFactor		 = SizeF.Empty;
        protected BoundsSpecified	_boundsSpecified		 = BoundsSpecified.None;
        protected HelpProvider _hlpProvider;
        private DevExpress.XtraEditors.PanelControl _pnlTop;
        private DevExpress.XtraEditors.PanelControl _pnlText;
        /// <summary>
        /// Only the bool constructor sets this; OnLoad reads it to decide whether to widen the form
        /// for a long title.
        /// </summary>
        protected bool _bScaleTitle = false;
        #endregion

        #region Helper Functions
        private string _description;
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Appearance")]
        [Localizable(true)]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        #endregion

        #region Component designer generated code
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateDialogForm));
            this._pbImage = new DevExpress.XtraEditors.PictureEdit();
            this._lblDescription = new DevExpress.XtraEditors.LabelControl();
            this._lblTitle = new DevExpress.XtraEditors.LabelControl();
            this._hlpProvider = new System.Windows.Forms.HelpProvider();
            this._pnlTop = new DevExpress.XtraEditors.PanelControl();
            this._pnlText = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this._pbImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pnlTop)).BeginInit();
            this._pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pnlText)).BeginInit();
            this._pnlText.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pbImage
            // 
            resources.ApplyResources(this._pbImage, "_pbImage");
            this._pbImage.Name = "_pbImage";
            this._pbImage.Properties.AllowFocused = false;
            this._pbImage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_pbImage.Properties.Appearance.BackColor")));
            this._pbImage.Properties.Appearance.Options.UseBackColor = true;
            this._pbImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pbImage.Properties.ReadOnly = true;
            this._pbImage.Properties.ShowMenu = false;
            this._hlpProvider.SetShowHelp(this._pbImage, ((bool)(resources.GetObject("_pbImage.ShowHelp"))));
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Name = "_lblDescription";
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this._lblTitle.Name = "_lblTitle";
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, "_hlpProvider");
            // 
            // _pnlTop
            // 
            this._pnlTop.Controls.Add(this._pnlText);
            this._pnlTop.Controls.Add(this._pbImage);
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Name = "_pnlTop";
            this._hlpProvider.SetShowHelp(this._pnlTop, ((bool)(resources.GetObject("_pnlTop.ShowHelp"))));
            // 
            // _pnlText
            // 
            this._pnlText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._pnlText.Controls.Add(this._lblDescription);
            this._pnlText.Controls.Add(this._lblTitle);
            resources.ApplyResources(this._pnlText, "_pnlText");
            this._pnlText.Name = "_pnlText";
            // 
            // TemplateDialogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateDialogForm";
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._pbImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pnlTop)).EndInit();
            this._pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pnlText)).EndInit();
            this._pnlText.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region Constructors
        public TemplateDialogForm() : base()
		{
			InitializeComponent();
		}

        public TemplateDialogForm(bool bScaleTitle)
            : base()
        {
            // Set before InitializeComponent; it is not read until OnLoad.
            _bScaleTitle = bScaleTitle;
            InitializeComponent();
        }
        #endregion

        #region Public Interface
        public new DialogResult ShowDialog(IWin32Window owner) 
        { 
            // prevent it from going to ActiveForm if its handle isn't created
            if (owner is Control)
                owner = ((Control)owner).IsHandleCreated ? owner : null;

            return base.ShowDialog(owner); 
        }
        #endregion

        #region Protected
        override protected void OnLoad(EventArgs e)
        {
            base.OnLoad(e);  
            // In the designer the labels keep their designed text, and no widening, tooltip or
            // icon copy happens.
            if ( (Site!=null) && Site.DesignMode)
                return;
        
            // form's title
            _lblTitle.Text = this.Text;
            // Description defaults to null, which leaves the label empty.
            _lblDescription.Text = Description;

            // rescale the form based on size of title
            if (_bScaleTitle)
            {
                int nTitleWidth = _lblTitle.Width;
                int nTextLen = TextRenderer.MeasureText(_lblTitle.Text, _lblTitle.Font).Width;

                // Example: a label 200 wide with measured text 260 and margins 3 and 3 widens the
                // form by 6 + 60 = 66.
                if (nTextLen > nTitleWidth)
                {
                    // widen form to fit the title
                    this.Width = this.Width + ((_lblTitle.Margin.Left + _lblTitle.Margin.Right) + (nTextLen - nTitleWidth));
                }
            }

            _tip				= new ToolTip(); 

	        // The tooltip shows the text just placed in the description label.
	        _tip.SetToolTip(_lblDescription, _lblDescription.Text);            

            // set form's icon
            if ( Icon!=null )
                _pbImage.Image = Icon.ToBitmap();		
        }

        override protected void OnClosed(EventArgs e)
        {
            if ( _pbImage.Image!=null )
            {
                _pbImage.Image.Dispose();
                // The reference is cleared so the image box no longer holds the disposed bitmap.
                _pbImage.Image = null;
            }

            if ( _tip!=null )
            {
                _tip.Dispose(); _tip = null;
            }
            base.OnClosed( e );
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call disposes the child controls, such as the panels and labels.
			base.Dispose( disposing );
		}
        #endregion
    }
}
