// Stands in for DevExpress (DevExpress.XtraWizard): the plain stand-in over WinForms (see shared/DESIGN.md).
// The wizard shows one page at a time above a row of Back/Next/Finish/Cancel buttons. Next and Back raise the
// page's PageValidating (an invalid page stays, showing its ErrorText), then SelectedPageChanging (which may
// cancel or send to another page) and SelectedPageChanged; Finish and Cancel raise FinishClick and CancelClick.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
	/// <summary>The way the wizard moves.</summary>
	public enum Direction { Forward, Backward }

	/// <summary>The look of a wizard.</summary>
	public enum WizardStyle { Wizard97, WizardAero }

	/// <summary>A wizard of pages.</summary>
	public class WizardControl : Control, ISupportInitialize
	{
		private readonly WizardPageCollection _pages;
		private readonly Panel _panelButtons = new Panel();
		private readonly Label _labelTitle = new Label();
		private readonly Button _btnBack = new Button();
		private readonly Button _btnNext = new Button();
		private readonly Button _btnCancel = new Button();
		private BaseWizardPage _selectedPage;

		public WizardControl()
		{
			_pages = new WizardPageCollection(this);
			_labelTitle.Dock = DockStyle.Top;
			_labelTitle.Height = 28;
			_labelTitle.Font = new Font(Font, FontStyle.Bold);
			_labelTitle.TextAlign = ContentAlignment.MiddleLeft;
			_panelButtons.Dock = DockStyle.Bottom;
			_panelButtons.Height = 40;
			_btnBack.Text = "< Back";
			_btnNext.Text = "Next >";
			_btnCancel.Text = "Cancel";
			foreach (Button b in new[] { _btnCancel, _btnNext, _btnBack })
			{
				b.Size = new Size(80, 26);
				b.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
				_panelButtons.Controls.Add(b);
			}
			_btnBack.Click += delegate { SelectPrevPage(); };
			_btnNext.Click += delegate { if (IsLastPage(_selectedPage)) PerformFinish(); else SelectNextPage(); };
			_btnCancel.Click += delegate { PerformCancel(); };
			Controls.Add(_panelButtons);
			Controls.Add(_labelTitle);
			Dock = DockStyle.Fill;
		}

		#region Events

		public event WizardPageChangingEventHandler SelectedPageChanging;
		public event WizardPageChangedEventHandler SelectedPageChanged;
		public event CancelEventHandler FinishClick;
		public event CancelEventHandler CancelClick;
		public event EventHandler HelpClick;

		#endregion

		#region Properties

		public WizardPageCollection Pages { get { return _pages; } }
		public WizardStyle WizardStyle { get; set; }
		public Image Image { get; set; }
		public bool UseCancelButton { get { return _btnCancel.Visible; } set { _btnCancel.Visible = value; } }
		public string NextText { get { return _btnNext.Text; } set { _btnNext.Text = value; } }
		public string PreviousText { get { return _btnBack.Text; } set { _btnBack.Text = value; } }
		public string CancelText { get { return _btnCancel.Text; } set { _btnCancel.Text = value; } }
		public string FinishText { get; set; } = "Finish";

		/// <summary>The page shown.</summary>
		public BaseWizardPage SelectedPage
		{
			get { return _selectedPage; }
			set { if (value != null && value != _selectedPage) ShowPage(value); }
		}

		public int SelectedPageIndex
		{
			get { return _pages.IndexOf(_selectedPage); }
			set { if (value >= 0 && value < _pages.Count) SelectedPage = _pages[value]; }
		}

		#endregion

		#region Navigation

		/// <summary>Moves to the next page, where the shown page is valid.</summary>
		public bool SelectNextPage() { return Move(Direction.Forward); }

		/// <summary>Moves to the page before.</summary>
		public bool SelectPrevPage() { return Move(Direction.Backward); }

		private bool Move(Direction direction)
		{
			BaseWizardPage current = _selectedPage;
			if (current == null) return false;
			int idx = _pages.IndexOf(current);
			BaseWizardPage target = null;
			for (int i = direction == Direction.Forward ? idx + 1 : idx - 1; i >= 0 && i < _pages.Count; i += direction == Direction.Forward ? 1 : -1)
				if (_pages[i].PageVisible) { target = _pages[i]; break; }
			if (target == null || !ValidatePage(current, direction)) return false;
			if (direction == Direction.Forward) current.RaisePageCommit();
			else current.RaisePageRollback();
			WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(current, target, direction);
			SelectedPageChanging?.Invoke(this, changing);
			if (changing.Cancel || changing.Page == null) return false;
			ShowPage(changing.Page);
			SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(current, changing.Page, direction));
			return true;
		}

		/// <summary>Raises the page's PageValidating; shows the error of an invalid page.</summary>
		private bool ValidatePage(BaseWizardPage page, Direction direction)
		{
			WizardPageValidatingEventArgs e = new WizardPageValidatingEventArgs(direction);
			page.RaisePageValidating(e);
			if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText))
				MessageBox.Show(FindForm(), e.ErrorText, Text, MessageBoxButtons.OK, e.ErrorIconType);
			return e.Valid;
		}

		/// <summary>Finishes the wizard: validates the page and raises FinishClick.</summary>
		private void PerformFinish()
		{
			if (_selectedPage != null && !ValidatePage(_selectedPage, Direction.Forward)) return;
			CancelEventArgs e = new CancelEventArgs();
			FinishClick?.Invoke(this, e);
			// In a modal dialog Finish closes the window with OK, unless the handler cancelled.
			Form form = FindForm();
			if (!e.Cancel && form != null && form.Modal) form.DialogResult = DialogResult.OK;
		}

		private void PerformCancel()
		{
			CancelClick?.Invoke(this, new CancelEventArgs());
		}

		private bool IsLastPage(BaseWizardPage page)
		{
			if (page == null) return false;
			if (page.IsFinishPage || page is CompletionWizardPage) return true;
			for (int i = _pages.IndexOf(page) + 1; i < _pages.Count; i++)
				if (_pages[i].PageVisible) return false;
			return true;
		}

		/// <summary>Shows a page and sets the buttons for it.</summary>
		private void ShowPage(BaseWizardPage page)
		{
			_selectedPage = page;
			foreach (BaseWizardPage p in _pages)
				if (p != page) p.Visible = false;
			if (page.Parent != this) Controls.Add(page);
			page.Dock = DockStyle.Fill;
			page.Visible = true;
			page.BringToFront();
			_labelTitle.Text = page.Text;
			UpdateButtons();
			page.RaisePageInit();
		}

		/// <summary>Enables and names the buttons for the shown page.</summary>
		internal void UpdateButtons()
		{
			BaseWizardPage page = _selectedPage;
			int idx = _pages.IndexOf(page);
			_btnBack.Enabled = page != null && idx > 0 && page.AllowBack;
			_btnNext.Text = IsLastPage(page) ? FinishText : "Next >";
			_btnNext.Enabled = page != null && (IsLastPage(page) ? page.AllowFinish : page.AllowNext);
			_btnCancel.Enabled = page == null || page.AllowCancel;
		}

		/// <summary>Takes a page added to the collection, showing the first one.</summary>
		internal void OnPageAdded(BaseWizardPage page)
		{
			page.Owner = this;
			if (page.Parent != this) Controls.Add(page);
			page.Dock = DockStyle.Fill;
			if (_selectedPage == null) ShowPage(page);
			else page.Visible = false;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int x = _panelButtons.ClientSize.Width - 8;
			foreach (Button b in new[] { _btnCancel, _btnNext, _btnBack })
			{
				if (!b.Visible) continue;
				x -= b.Width;
				b.Location = new Point(x, (_panelButtons.ClientSize.Height - b.Height) / 2);
				x -= 6;
			}
		}

		#endregion

		public void BeginInit() { }

		/// <summary>The first page was shown as it was added, before its text and the later pages came: show them.</summary>
		public void EndInit()
		{
			if (_selectedPage != null) _labelTitle.Text = _selectedPage.Text;
			UpdateButtons();
		}
	}

	/// <summary>The pages of a wizard.</summary>
	public class WizardPageCollection : CollectionBase
	{
		private readonly WizardControl _owner;

		internal WizardPageCollection(WizardControl owner) { _owner = owner; }

		public BaseWizardPage this[int index] { get { return (BaseWizardPage)List[index]; } }

		public int Add(BaseWizardPage page) { return List.Add(page); }
		public void AddRange(BaseWizardPage[] pages) { foreach (BaseWizardPage p in pages) Add(p); }
		public void Remove(BaseWizardPage page) { List.Remove(page); }
		public int IndexOf(BaseWizardPage page) { return page == null ? -1 : List.IndexOf(page); }
		public bool Contains(BaseWizardPage page) { return List.Contains(page); }

		protected override void OnInsertComplete(int index, object value) { _owner.OnPageAdded((BaseWizardPage)value); }
	}

	/// <summary>A page of a wizard.</summary>
	public class BaseWizardPage : Panel
	{
		private bool _bAllowNext = true;
		private bool _bAllowBack = true;
		private bool _bAllowFinish = true;
		private bool _bAllowCancel = true;

		public event WizardPageValidatingEventHandler PageValidating;
		public event EventHandler PageCommit;
		public event EventHandler PageRollback;
		public event EventHandler PageInit;

		internal WizardControl Owner { get; set; }

		public bool AllowNext { get { return _bAllowNext; } set { _bAllowNext = value; Owner?.UpdateButtons(); } }
		public bool AllowBack { get { return _bAllowBack; } set { _bAllowBack = value; Owner?.UpdateButtons(); } }
		public bool AllowFinish { get { return _bAllowFinish; } set { _bAllowFinish = value; Owner?.UpdateButtons(); } }
		public bool AllowCancel { get { return _bAllowCancel; } set { _bAllowCancel = value; Owner?.UpdateButtons(); } }
		public bool PageVisible { get; set; } = true;
		public bool IsFinishPage { get; set; }
		public string DescriptionText { get; set; }

		internal void RaisePageValidating(WizardPageValidatingEventArgs e) { PageValidating?.Invoke(this, e); }
		internal void RaisePageCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
		internal void RaisePageRollback() { PageRollback?.Invoke(this, EventArgs.Empty); }
		internal void RaisePageInit() { PageInit?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>An inner page of a wizard.</summary>
	public class WizardPage : BaseWizardPage
	{
	}

	/// <summary>The first page of a wizard, with an introduction.</summary>
	public class WelcomeWizardPage : BaseWizardPage
	{
		private readonly Label _labelIntroduction = new Label();

		public WelcomeWizardPage()
		{
			_labelIntroduction.Dock = DockStyle.Fill;
			Controls.Add(_labelIntroduction);
		}

		public string IntroductionText { get { return _labelIntroduction.Text; } set { _labelIntroduction.Text = value; } }
		public string ProceedText { get; set; }
	}

	/// <summary>The last page of a wizard.</summary>
	public class CompletionWizardPage : BaseWizardPage
	{
		private readonly Label _labelFinish = new Label();

		public CompletionWizardPage()
		{
			_labelFinish.Dock = DockStyle.Fill;
			Controls.Add(_labelFinish);
		}

		public string FinishText { get { return _labelFinish.Text; } set { _labelFinish.Text = value; } }
		public string ProceedText { get; set; }
	}

	/// <summary>Raised to check a page before the wizard leaves it.</summary>
	public class WizardPageValidatingEventArgs : EventArgs
	{
		public WizardPageValidatingEventArgs(Direction direction) { Direction = direction; Valid = true; }

		public Direction Direction { get; private set; }
		public bool Valid { get; set; }
		public string ErrorText { get; set; }
		public MessageBoxIcon ErrorIconType { get; set; } = MessageBoxIcon.Warning;
	}

	public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

	/// <summary>Raised before the wizard shows another page; Page may be changed, Cancel keeps the page.</summary>
	public class WizardPageChangingEventArgs : CancelEventArgs
	{
		public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }

		public BaseWizardPage PrevPage { get; private set; }
		public BaseWizardPage Page { get; set; }
		public Direction Direction { get; private set; }
	}

	public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

	/// <summary>Raised after the wizard shows another page.</summary>
	public class WizardPageChangedEventArgs : EventArgs
	{
		public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }

		public BaseWizardPage PrevPage { get; private set; }
		public BaseWizardPage Page { get; private set; }
		public Direction Direction { get; private set; }
	}

	public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
}
