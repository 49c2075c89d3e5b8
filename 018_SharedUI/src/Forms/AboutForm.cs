/*
 * Shows an about dialog built on TemplateDialogForm, filling its labels and memo from the caller's
 * strings. The longer constructor also sets the logo image and a URL. A left click on the logo
 * opens that URL, or a fixed default when none was given. Double-clicking the product label raises
 * OnProductDoubleClick with the form as sender.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.UI.Properties;

namespace Shared.UI.Forms
{
	public partial class AboutForm : TemplateDialogForm
	{
		private readonly String _strUrl;
		private IContainer components;
		private PictureEdit _pbLogo;
		private LabelControl _lblVersion;
		private MemoEdit _textBoxDescription;
		private LabelControl _lblCompanyName;
		private LabelControl _lblCopyright;
		private LabelControl _lblProduct;

		/// <summary>
		/// Fills the product, version and build, copyright, company and description; the title is
		/// the product's name.
		/// </summary>
		public AboutForm(String strProduct, String strVersion, String strCopyright, String strCompany, String strDescription, Int16 siBuild)
		{
			InitializeComponent();
			Text = strProduct;
			_lblProduct.Text = strProduct;
			// For example, "2.1" with build 7 gives "2.1 (Build 7)".
			_lblVersion.Text = String.Format("{0} (Build {1})", strVersion, siBuild);
			_lblCopyright.Text = strCopyright;
			_lblCompanyName.Text = strCompany;
			_textBoxDescription.Text = strDescription;
		}

		/// <summary>
		/// Runs the six-argument constructor first, then replaces the designer's logo. With the
		/// shorter constructor _strUrl stays null, so the click uses the default.
		/// </summary>
		public AboutForm(String strProduct, String strVersion, String strCopyright, String strCompany, String strDescription, Int16 siBuild, Image imgLogo, String strUrl) : this(strProduct, strVersion, strCopyright, strCompany, strDescription, siBuild)
		{
			_pbLogo.Image = imgLogo;
			_strUrl = strUrl;
		}

		/// <summary>
		/// The empty delegate lets the event be raised without a null check.
		/// </summary>
		public event EventHandler OnProductDoubleClick = delegate { };

		private void OnLabelProductDoubleClick(Object sender, EventArgs e)
		{
			OnProductDoubleClick(this, e);
		}

		private void OnLogoMouseClick(Object sender, MouseEventArgs e)
		{
			// Tests the Left flag only, so other buttons do nothing.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				try
				{
					// Any exception from starting the process is ignored, and the dialog stays
					// open.
					Process.Start(String.IsNullOrEmpty(_strUrl) ? "http://www.cam.gov.pt" : _strUrl);
				}
				catch (Exception) { }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(AboutForm));
			_pbLogo = new PictureEdit();
			_lblVersion = new LabelControl();
			_textBoxDescription = new MemoEdit();
			_lblCompanyName = new LabelControl();
			_lblCopyright = new LabelControl();
			_lblProduct = new LabelControl();
			((ISupportInitialize)_pbLogo.Properties).BeginInit();
			((ISupportInitialize)_textBoxDescription.Properties).BeginInit();
			SuspendLayout();
			// 
			// _lblDescription
			// 
			_lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
			resources.ApplyResources(_lblDescription, "_lblDescription");
			_hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
			// 
			// _lblTitle
			// 
			_lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
			_hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
			resources.ApplyResources(_lblTitle, "_lblTitle");
			// 
			// _pbLogo
			// 
			resources.ApplyResources(_pbLogo, "_pbLogo");
			_pbLogo.Cursor = Cursors.Hand;
			_pbLogo.EditValue = Resources.img3dis;
			_pbLogo.Name = "_pbLogo";
			_pbLogo.Properties.AllowFocused = false;
			_pbLogo.Properties.ReadOnly = true;
			_pbLogo.Properties.ShowMenu = false;
			_hlpProvider.SetShowHelp(_pbLogo, (bool)resources.GetObject("_pbLogo.ShowHelp"));
			_pbLogo.MouseClick += OnLogoMouseClick;
			// 
			// _lblVersion
			// 
			resources.ApplyResources(_lblVersion, "_lblVersion");
			_lblVersion.Name = "_lblVersion";
			_hlpProvider.SetShowHelp(_lblVersion, (bool)resources.GetObject("_lblVersion.ShowHelp"));
			// 
			// _textBoxDescription
			// 
			resources.ApplyResources(_textBoxDescription, "_textBoxDescription");
			_textBoxDescription.Name = "_textBoxDescription";
			_textBoxDescription.Properties.ReadOnly = true;
			_hlpProvider.SetShowHelp(_textBoxDescription, (bool)resources.GetObject("_textBoxDescription.ShowHelp"));
			_textBoxDescription.TabStop = false;
			// 
			// _lblCompanyName
			// 
			resources.ApplyResources(_lblCompanyName, "_lblCompanyName");
			_lblCompanyName.Name = "_lblCompanyName";
			_hlpProvider.SetShowHelp(_lblCompanyName, (bool)resources.GetObject("_lblCompanyName.ShowHelp"));
			// 
			// _lblCopyright
			// 
			resources.ApplyResources(_lblCopyright, "_lblCopyright");
			_lblCopyright.Name = "_lblCopyright";
			_hlpProvider.SetShowHelp(_lblCopyright, (bool)resources.GetObject("_lblCopyright.ShowHelp"));
			// 
			// _lblProduct
			// 
			_lblProduct.Appearance.Font = (Font)resources.GetObject("_lblProduct.Appearance.Font");
			resources.ApplyResources(_lblProduct, "_lblProduct");
			_lblProduct.Name = "_lblProduct";
			_hlpProvider.SetShowHelp(_lblProduct, (bool)resources.GetObject("_lblProduct.ShowHelp"));
			_lblProduct.DoubleClick += OnLabelProductDoubleClick;
			// 
			// AboutForm
			// 
			resources.ApplyResources(this, "$this");
			Controls.Add(_lblProduct);
			Controls.Add(_lblCopyright);
			Controls.Add(_lblCompanyName);
			Controls.Add(_textBoxDescription);
			Controls.Add(_pbLogo);
			Controls.Add(_lblVersion);
			_hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			_hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
			Name = "AboutForm";
			_hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			Controls.SetChildIndex(_lblVersion, 0);
			Controls.SetChildIndex(_pbLogo, 0);
			Controls.SetChildIndex(_textBoxDescription, 0);
			Controls.SetChildIndex(_lblCompanyName, 0);
			Controls.SetChildIndex(_lblCopyright, 0);
			Controls.SetChildIndex(_lblProduct, 0);
			((ISupportInitialize)_pbLogo.Properties).EndInit();
			((ISupportInitialize)_textBoxDescription.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
