using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.UI.Properties;

namespace Shared.UI.Wizard
{
	/// <summary>
	/// Wizard control: shows one of its Pages at a time above a Back / Next / Cancel bar.
	/// Next and Back raise CloseFromNext / CloseFromBack on the page they leave, whose handlers
	/// may redirect or stop the step. Next on a finish page (or the last page) closes the form
	/// with OK, Cancel closes it with Cancel unless a CloseFromCancel handler cancels.
	/// </summary>
	public class Wizard : UserControl
	{
		#region Private Data
		private readonly PageCollection _pages;
		private WizardPage _pageActive;
		private FlowLayoutPanel _pnlButtons;
		private SimpleButton _btnBack;
		private SimpleButton _btnNext;
		private SimpleButton _btnCancel;
		#endregion

		#region Public Data
		/// <summary>
		/// Raised by the Cancel button; setting Cancel keeps the wizard open.
		/// </summary>
		public event CancelEventHandler CloseFromCancel;

		/// <summary>
		/// The pages in the order Next walks through them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageCollection Pages
		{
			get { return _pages; }
		}

		/// <summary>
		/// The page shown.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardPage Page
		{
			get { return _pageActive; }
		}
		#endregion

		#region Constructors
		public Wizard()
		{
			_pages = new PageCollection(this);
			InitializeComponent();
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Goes to the next page, or finishes the wizard on a finish page.
		/// </summary>
		public void Next()
		{
			if (_pageActive == null)
				return;
			int iIndex = _pages.IndexOf(_pageActive);
			bool bFinish = _pageActive.IsFinishPage || iIndex >= _pages.Count - 1;
			PageEventArgs e = new PageEventArgs(bFinish ? null : _pages[iIndex + 1]);
			_pageActive.OnCloseFromNext(e);
			if (e.Cancel)
				return;
			if (e.Page != null)
			{
				ActivatePage(e.Page);
				return;
			}
			Form form = FindForm();
			if (form != null)
			{
				form.DialogResult = DialogResult.OK;
				// A modal form closes by its DialogResult alone.
				if (!form.Modal)
					form.Close();
			}
		}

		/// <summary>
		/// Goes to the previous page.
		/// </summary>
		public void Back()
		{
			if (_pageActive == null)
				return;
			int iIndex = _pages.IndexOf(_pageActive);
			if (iIndex <= 0)
				return;
			PageEventArgs e = new PageEventArgs(_pages[iIndex - 1]);
			_pageActive.OnCloseFromBack(e);
			if (e.Cancel || e.Page == null)
				return;
			ActivatePage(e.Page);
		}

		/// <summary>
		/// Asks the CloseFromCancel handlers and closes the form with Cancel unless one cancels.
		/// </summary>
		public void Cancel()
		{
			CancelEventArgs e = new CancelEventArgs();
			if (CloseFromCancel != null)
				CloseFromCancel(this, e);
			if (e.Cancel)
				return;
			Form form = FindForm();
			if (form != null)
			{
				form.DialogResult = DialogResult.Cancel;
				if (!form.Modal)
					form.Close();
			}
		}
		#endregion

		#region Protected
		/// <summary>
		/// Shows the page, hides the others and sets the buttons for it.
		/// </summary>
		protected internal void ActivatePage(WizardPage page)
		{
			if (!Controls.Contains(page))
				Controls.Add(page);
			_pageActive = page;
			foreach (WizardPage p in _pages)
			{
				p.Visible = p == page;
			}
			page.Dock = DockStyle.Fill;
			// In front of the button bar, so it fills only the space left above the bar.
			page.BringToFront();

			_btnBack.Enabled = _pages.IndexOf(page) > 0;
			_btnNext.Text = (page.IsFinishPage || _pages.IndexOf(page) >= _pages.Count - 1) ? Resources.strFinish : Resources.strNext;
		}

		private void OnBackBtnClick(object sender, EventArgs e)
		{
			Back();
		}

		private void OnNextBtnClick(object sender, EventArgs e)
		{
			Next();
		}

		private void OnCancelBtnClick(object sender, EventArgs e)
		{
			Cancel();
		}
		#endregion

		#region Component designer generated code
		private void InitializeComponent()
		{
			_pnlButtons = new FlowLayoutPanel();
			_btnBack = new SimpleButton();
			_btnNext = new SimpleButton();
			_btnCancel = new SimpleButton();
			_pnlButtons.SuspendLayout();
			SuspendLayout();
			// 
			// _btnCancel
			// 
			_btnCancel.Name = "_btnCancel";
			_btnCancel.Size = new System.Drawing.Size(75, 23);
			_btnCancel.Text = Resources.strCancel;
			_btnCancel.Click += OnCancelBtnClick;
			// 
			// _btnNext
			// 
			_btnNext.Name = "_btnNext";
			_btnNext.Size = new System.Drawing.Size(75, 23);
			_btnNext.Text = Resources.strNext;
			_btnNext.Click += OnNextBtnClick;
			// 
			// _btnBack
			// 
			_btnBack.Enabled = false;
			_btnBack.Name = "_btnBack";
			_btnBack.Size = new System.Drawing.Size(75, 23);
			_btnBack.Text = "< Back";
			_btnBack.Click += OnBackBtnClick;
			// 
			// _pnlButtons
			// 
			_pnlButtons.Controls.Add(_btnCancel);
			_pnlButtons.Controls.Add(_btnNext);
			_pnlButtons.Controls.Add(_btnBack);
			_pnlButtons.Dock = DockStyle.Bottom;
			_pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			_pnlButtons.Padding = new Padding(4);
			_pnlButtons.Height = 40;
			_pnlButtons.Name = "_pnlButtons";
			// 
			// Wizard
			// 
			Controls.Add(_pnlButtons);
			Name = "Wizard";
			Size = new System.Drawing.Size(450, 300);
			_pnlButtons.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		#region Nested type: PageCollection
		/// <summary>
		/// The wizard's pages; the first page added is shown.
		/// </summary>
		public class PageCollection : Collection<WizardPage>
		{
			private readonly Wizard _wizard;

			internal PageCollection(Wizard wizard)
			{
				_wizard = wizard;
			}

			public void AddRange(WizardPage[] pages)
			{
				foreach (WizardPage page in pages)
					Add(page);
			}

			protected override void InsertItem(int index, WizardPage item)
			{
				base.InsertItem(index, item);
				if (_wizard._pageActive == null)
					_wizard.ActivatePage(item);
				else
					_wizard.ActivatePage(_wizard._pageActive);
			}

			protected override void RemoveItem(int index)
			{
				WizardPage page = this[index];
				base.RemoveItem(index);
				if (_wizard._pageActive == page)
				{
					_wizard._pageActive = null;
					if (Count > 0)
						_wizard.ActivatePage(this[Math.Min(index, Count - 1)]);
				}
			}
		}
		#endregion
	}
}
