/*
 * Shows a customizable message box that can be opened modeless with Show or modal with ShowDialog,
 * and that can optionally offer a feedback button for reporting an exception. Calls made from a
 * worker thread are moved to the owner control's UI thread, with BeginInvoke for Show and Invoke
 * for ShowDialog. In FireFoxMode, ShowDialog shows the box modelessly and returns null. The static
 * _lastBrowserBox holds the last box shown this way so that an identical box is not stacked on top
 * of it; OnBoxOnClosed clears it. OnLoad sizes the form to fit its text, and OnShown centers it
 * when it opens at the origin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Shared.UI.Properties;

namespace Shared.UI.Forms
{
	public partial class TemplateMessageBox : XtraForm
	{
		private string m_Description;

		/// <summary>
		/// Window the box was shown for; it picks the screen used for centering and owns the
		/// feedback form, and a null owner disables the feedback button.
		/// </summary>
		private readonly IWin32Window _owner;

		private readonly bool _bAutoTextSize;

		private readonly MessageBoxButtons _buttons;

		private readonly OnMessageBoxClosed _delOnClosed;

		/// <summary>
		/// Box last shown through the FireFoxMode path of ShowDialog; while it is set, an equal new
		/// box is dropped instead of shown.
		/// </summary>
		private static TemplateMessageBox _lastBrowserBox;

		/// <summary>
		/// Feedback form built by InitFeedbackButton and reused on every click of the middle
		/// button.
		/// </summary>
		private Form _FeedBackForm;

		private IContainer components;

		private PanelControl _pnlIcon;

		private FlowLayoutPanel flowLayoutPanel1;

		private PictureEdit _pbImage;

		protected SimpleButton _btnRight;

		protected SimpleButton _btnMiddle;

		private MemoEdit _textDescription;

		private PanelControl _pnlTop;

		private PanelControl _pnlMiddle;

		protected SimpleButton _btnLeft;

		private CheckEdit _checkConfirm;

		private LabelControl _lblTitle;

		public delegate void OnMessageBoxClosed(object sender, DialogResultArgs result);

		/// <summary>
		/// When set, modal boxes from ShowDialog are made TopMost.
		/// </summary>
		public static bool BrowserMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// When set, ShowDialog on the owner's own thread shows a modeless TopMost box and returns
		/// null instead of a result.
		/// </summary>
		public static bool FireFoxMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HandleException(IWin32Window owner, Exception ex)
		{
			// Shows the exception's message modally with the error icon and the report button
			// enabled.
			TemplateMessageBox.ShowDialog(owner, Resources.strError, ex, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Show(IWin32Window owner, string strTitle, string strDescription, Icon icon = null, MessageBoxButtons buttons = MessageBoxButtons.OK, OnMessageBoxClosed delOnClosed = null, string[] arrButtonsText = null, bool bAutoTextSize = true, Exception ex = null)
		{
			if (icon == null)
			{
				icon = SystemIcons.Information;
			}
			TemplateMessageBox box = new TemplateMessageBox(owner, strTitle, strDescription, icon, buttons, delOnClosed, arrButtonsText, false, bAutoTextSize, ex);
			// The non-modal box with no owner is shown without an owner window; for a control
			// owned by another thread, BeginInvoke queues the show and this method returns at
			// once.
			if (owner == null)
			{
				box.Show();
			}
			else if (owner is Control)
			{
				Control control = (Control)owner;
				if (control.InvokeRequired)
				{
					control.BeginInvoke(new MethodInvoker(() => box.Show(owner)));
				}
				else
				{
					box.Show(owner);
				}
			}
			else
			{
				box.Show(owner);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Show(IWin32Window owner, string strTitle, Exception ex, bool bShowErrorReportButton = true)
		{
			// The exception is passed on only when the report button is wanted, so a false flag
			// forwards null while the message text still comes from the exception.
			TemplateMessageBox.Show(owner, strTitle, (ex != null) ? ex.Message : null, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, (!bShowErrorReportButton) ? null : ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DialogResult? ShowDialog(IWin32Window owner, string strTitle, string strDescription, Exception ex, bool bShowErrorReportButton = true)
		{
			return TemplateMessageBox.ShowDialog(owner, strTitle, strDescription, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, (!bShowErrorReportButton) ? null : ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DialogResult? ShowDialog(IWin32Window owner, string strTitle, Exception ex, bool bShowErrorReportButton = true)
		{
			return TemplateMessageBox.ShowDialog(owner, strTitle, (ex != null) ? ex.Message : null, SystemIcons.Error, MessageBoxButtons.OK, null, null, true, (!bShowErrorReportButton) ? null : ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DialogResult? ShowDialog(IWin32Window owner, string strTitle, string strDescription, Icon icon = null, MessageBoxButtons buttons = MessageBoxButtons.OK, OnMessageBoxClosed delOnClosed = null, string[] arrButtonsText = null, bool bAutoTextSize = true)
		{
			return TemplateMessageBox.ShowDialog(owner, strTitle, strDescription, icon, buttons, delOnClosed, arrButtonsText, bAutoTextSize, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DialogResult? ShowDialog(IWin32Window owner, string strTitle, string strDescription, Icon icon, MessageBoxButtons buttons, OnMessageBoxClosed delOnClosed, string[] arrButtonsText, bool bAutoTextSize, Exception ex)
		{
			// An owner whose handle does not exist yet cannot parent a window, so the box falls
			// back to being unowned.
			if (owner is Control)
			{
				owner = (((Control)owner).IsHandleCreated ? owner : null);
			}
			else if (owner is Form)
			{
				owner = (((Form)owner).IsHandleCreated ? owner : null);
			}
			if (icon == null)
			{
				icon = SystemIcons.Information;
			}
			TemplateMessageBox box;
			// The FireFoxMode path runs only on the owner's thread; cross-thread calls first go
			// through the Invoke branch below, and the recursive call then reaches this path on
			// the UI thread.
			if (FireFoxMode && !(owner is Control && ((Control)owner).InvokeRequired))
			{
				box = new TemplateMessageBox(owner, strTitle, strDescription, icon, buttons, delOnClosed, arrButtonsText, false, bAutoTextSize, ex);
				// Two boxes are equal when their auto-size flag, buttons, description, title and
				// icon match, so repeating the same message while it is still open shows nothing.
				if (_lastBrowserBox != null && _lastBrowserBox.Equals(box))
				{
					return null;
				}
				if (BrowserMode)
				{
					box.TopMost = true;
				}
				_lastBrowserBox = box;
				// Clears _lastBrowserBox when this box closes, so the same message can be shown
				// again later.
				box.Closed += new EventHandler(TemplateMessageBox.OnBoxOnClosed);
				box.TopMost = true;
				if (owner == null)
				{
					box.Show();
				}
				else
				{
					box.Show(owner);
				}
				return null;
			}
			// Invoke blocks until the recursive call finishes on the UI thread; an exception
			// thrown there is captured and thrown again on the calling thread.
			if (owner is Control && ((Control)owner).InvokeRequired)
			{
				DialogResult? res = null;
				Exception exInner1 = null;
				((Control)owner).Invoke(new MethodInvoker(() =>
				{
					try
					{
						res = TemplateMessageBox.ShowDialog(owner, strTitle, strDescription, icon, buttons, delOnClosed, arrButtonsText, bAutoTextSize, ex);
					}
					catch (Exception exInner2)
					{
						exInner1 = exInner2;
					}
				}));
				if (exInner1 != null)
				{
					throw exInner1;
				}
				return res;
			}
			box = new TemplateMessageBox(owner, strTitle, strDescription, icon, buttons, delOnClosed, arrButtonsText, false, bAutoTextSize, ex);
			if (BrowserMode)
			{
				box.TopMost = true;
			}
			// Modal path: the result is the button's DialogResult, wrapped as nullable to match
			// the null returned by the FireFoxMode path.
			return (owner == null) ? new DialogResult?(box.ShowDialog()) : new DialogResult?(box.ShowDialog(owner));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return this.Equals(obj as TemplateMessageBox);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(TemplateMessageBox other)
		{
			// Matches by reference first; otherwise compares the auto-size flag, buttons,
			// description, title (Text) and Icon.
			return other != null && (this == other || ((other._bAutoTextSize.Equals(this._bAutoTextSize) && object.Equals(other._buttons, this._buttons) && object.Equals(other.Description, this.Description)) && object.Equals(other.Text, base.Text) && object.Equals(other.Icon, base.Icon)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Uses only three of the fields that Equals compares, so boxes that are equal always
			// get the same hash; the multiplier 397 spreads the bits of the combined values.
			return ((this._bAutoTextSize.GetHashCode() * 397) ^ this._buttons.GetHashCode()) * 397 ^ ((this.Description == null) ? 0 : this.Description.GetHashCode());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnBoxOnClosed(object sender, EventArgs eventArgs)
		{
			TemplateMessageBox box = sender as TemplateMessageBox;
			if (box != null)
			{
				// Unsubscribes so the static handler does not keep a reference to the closed box.
				box.Closed -= new EventHandler(TemplateMessageBox.OnBoxOnClosed);
			}
			// Equals compares by value, so closing any box equal to the stored one also clears the
			// stored one.
			if (sender != null && sender.Equals(TemplateMessageBox._lastBrowserBox))
			{
				TemplateMessageBox._lastBrowserBox = null;
			}
		}

		[Localizable(true)]
		[DefaultValue(null)]
		[Browsable(true)]
		[Category("Appearance")]
		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return m_Description;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
                m_Description = value;
			}
		}

		[Localizable(true)]
		[DefaultValue(false)]
		[Browsable(true)]
		[Category("Behavior")]
		public bool AutoConfirmChecked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads and writes the confirm check box directly, so the value is only available
				// once InitializeComponent has run.
				return this._checkConfirm.Checked;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._checkConfirm.Checked = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TemplateMessageBox()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TemplateMessageBox(IWin32Window owner, string strTitle, string strDescription, Icon icon, MessageBoxButtons buttons, OnMessageBoxClosed delOnClosed, bool bAutoConfirmVisible, bool bAutoTextSize, Exception ex)
			: this(owner, strTitle, strDescription, icon, buttons, delOnClosed, null, bAutoConfirmVisible, bAutoTextSize, ex)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ResizeButton(Graphics cg, SimpleButton btn, IList<Control> listOther)
		{
			// The button grows by the amount its text exceeds its width, plus 16 pixels of
			// padding, and each control in listOther moves left by the same amount. Example: text
			// 90 wide, button 75 gives ceil(15)+16=31, so the button becomes 106 wide. Text 50
			// wide gives -25+16=-9, so nothing changes and false is returned.
			SizeF textSize = cg.MeasureString(btn.Text, btn.Font);
			int width = (int)Math.Ceiling((double)textSize.Width - (double)btn.Width);
			width += 16;
			if (width <= 0)
			{
				return false;
			}
			btn.Width += width;
			if (listOther != null)
			{
				foreach (Control other in listOther)
				{
					other.Left -= width;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitFeedbackButton(Exception ex)
		{
			try
			{
				// With no owner there is no assembly to report on, so the feedback button is not
				// set up.
				if (this._owner != null)
				{
					string strPath = Path.GetDirectoryName(base.GetType().Assembly.Location);
					string strFeedbackInterfacePath = Path.Combine(strPath, "Feedback.Interface.dll");
					string strBugreporterInterfacePath = Path.Combine(strPath, "Bugreporter.Interface.dll");
					// Both interface assemblies must sit next to this assembly; if either is
					// missing, the middle button keeps its default setup.
					if (File.Exists(strFeedbackInterfacePath) && File.Exists(strBugreporterInterfacePath))
					{
						//调用方法来反射检测是否存在反馈系统
						Type type = System.Reflection.Assembly.Load("Feedback.Interface").GetType("Feedback.Interface.BugreportInterface");
						System.Reflection.Assembly assembly = this._owner.GetType().Assembly;
						// The three static methods are called with the owner's assembly, and their
						// results supply the application name, version and build number for the
						// feedback form.
						string str_ApplicationName = (string)type.GetMethod("CC47Ei9bvChUlAQyD2").Invoke(null, new object[]
						{
							assembly,
							false
						});
						string str_Version = (string)type.GetMethod("eR5vczpjF").Invoke(null, new object[]
						{
							assembly
						});
						int num_BuildNumber = (int)type.GetMethod("c2WQ3phFC").Invoke(null, new object[]
						{
							assembly
						});
						bool featureCode = false;
						ConstructorInfo[] constructors = System.Reflection.Assembly.Load("Feedback.Interface").GetType("Feedback.Interface.UI.Forms.FeedbackForm").GetConstructors();
						Form feedbackForm = null;
						// Each public constructor is tried with the same six arguments; the first
						// that accepts them wins, and a constructor that throws is skipped.
						for (int i = 0; i < constructors.Length; i++)
						{
							ConstructorInfo constructor = constructors[i];
							try
							{
								object[] objects = new object[]
								{
									str_Version,
									str_ApplicationName,
									num_BuildNumber,
									featureCode,
									ex,
									this._owner
								};
								feedbackForm = (Form)constructor.Invoke(objects);
								break;
							}
							catch
							{
							}
						}
						// If no constructor worked, _FeedBackForm stays null and OnDialogBtnClick
						// closes the box as usual when the middle button is clicked.
						if (feedbackForm != null)
						{
							this._FeedBackForm = feedbackForm;
							this._btnMiddle.Visible = true;
							this._btnMiddle.Text = Resources.strFeedback;
							this._btnMiddle.AutoSize = true;
							// DialogResult.None keeps the form open when the button sets the box's
							// DialogResult in OnDialogBtnClick.
							this._btnMiddle.DialogResult = DialogResult.None;
							this._btnMiddle.Click += new EventHandler(this.OpenFeedbackForm);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenFeedbackForm(object sender, EventArgs eventArgs)
		{
			if (this._FeedBackForm != null)
			{
				if (FireFoxMode)
				{
					// In FireFoxMode the feedback form is modeless and TopMost, matching the
					// message box itself. A modeless form is disposed when it closes, so the
					// user's close only hides it, as it does a modal one, and the button can show
					// it again.
					this._FeedBackForm.TopMost = true;
					// Removing the handler before adding it keeps one subscription, however often
					// the button is clicked.
					this._FeedBackForm.FormClosing -= new FormClosingEventHandler(this.OnFeedBackFormClosing);
					this._FeedBackForm.FormClosing += new FormClosingEventHandler(this.OnFeedBackFormClosing);
					if (this._owner != null)
					{
						this._FeedBackForm.Show(this._owner);
					}
					else
					{
						this._FeedBackForm.Show();
					}
				}
				else if (this._owner != null)
				{
					this._FeedBackForm.ShowDialog(this._owner);
				}
				else
				{
					this._FeedBackForm.ShowDialog();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeedBackFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close made by the user is turned into a hide; closes for other reasons, such
			// as the application exiting, go ahead and dispose the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				((Form)sender).Hide();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnClosed(object sender, EventArgs eventArgs)
		{
			if (this._delOnClosed != null)
			{
				// When called, reports the DialogResult set by the clicked button, or the form's
				// current DialogResult if the box was closed another way.
				this._delOnClosed(this, new DialogResultArgs(base.DialogResult));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this._lblTitle.Text = base.Text;
			this._textDescription.Text = this.Description;
			if (this._bAutoTextSize)
			{
				int nNewLineCount = 0;
				// Counts the newline characters at the end of the description, because measuring
				// the text leaves them out. Example: "abc\r\n\r\n" trims to "abc", and splitting
				// the 4-character tail on '\n' gives 3 parts, so the count is 2.
				string strTrim = this.Description.TrimEnd(Environment.NewLine.ToCharArray());
				if (strTrim.Length != this.Description.Length)
				{
					nNewLineCount = this.Description.Substring(strTrim.Length).Split(new char[]
					{
						'\n'
					}).Length - 1;
				}
				using (Graphics cg = base.CreateGraphics())
				{
					// The height of one line is added as a margin, and each trailing newline adds
					// one font size.
					SizeF realTextSize = cg.MeasureString("Z", this._textDescription.Font, this._textDescription.Width);

					SizeF textSize = cg.MeasureString(this._textDescription.Text, this._textDescription.Font, this._textDescription.Width);
					// A positive value means the text is taller than the memo; the form grows by
					// that amount.
					int nHeight = (int)(textSize.Height - (float)this._textDescription.Height + realTextSize.Height + (float)nNewLineCount * this._textDescription.Font.Size);
					if (nHeight > 0)
					{
						// Growth is capped at three quarters of the primary monitor's height,
						// unless the form is already taller. Example: on a 1080-pixel monitor the
						// cap is 810, so a 200-pixel form that needs 100 more becomes 300.
						int nMaxSize = Math.Max(3 * SystemInformation.PrimaryMonitorSize.Height / 4, base.Height);
						base.Height = Math.Min(nMaxSize, base.Height + nHeight);
					}
				}
			}
			if (base.Icon != null)
			{
				this._pbImage.Image = base.Icon.ToBitmap();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// A position of (0,0) is taken to mean the form was not placed; it is then centered on
			// the owner's screen, or on the primary screen. Example: a 1920x1080 screen at the
			// origin with a 400x300 form gives Left 760, Top 390.
			if (base.Left == 0 && base.Top == 0)
			{
				Rectangle rect;
				if (this._owner != null)
				{
					rect = Screen.FromHandle(this._owner.Handle).Bounds;
				}
				else
				{
					rect = Screen.PrimaryScreen.Bounds;
				}
				base.Left = rect.Left + rect.Width / 2 - base.Width / 2;
				base.Top = rect.Top + rect.Height / 2 - base.Height / 2;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDialogBtnClick(object sender, EventArgs e)
		{
			SimpleButton dialogBtn = (SimpleButton)sender;
			// The form takes the clicked button's result; the feedback button is left out so the
			// box stays open while the feedback form is shown.
			base.DialogResult = dialogBtn.DialogResult;
			if (this._FeedBackForm != null && this._btnMiddle == sender)
			{
				return;
			}
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: positions, sizes and texts come from the form's resources. All three
		/// buttons share OnDialogBtnClick, the middle button is the Accept button, and the right
		/// button, whose result is Cancel, is the Cancel button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateMessageBox));
			this._pnlIcon = new PanelControl();
			this._pbImage = new PictureEdit();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this._btnRight = new SimpleButton();
			this._btnMiddle = new SimpleButton();
			this._btnLeft = new SimpleButton();
			this._textDescription = new MemoEdit();
			this._pnlTop = new PanelControl();
			this._lblTitle = new LabelControl();
			this._pnlMiddle = new PanelControl();
			this._checkConfirm = new CheckEdit();
			((ISupportInitialize)this._pnlIcon).BeginInit();
			this._pnlIcon.SuspendLayout();
			((ISupportInitialize)this._pbImage.Properties).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			((ISupportInitialize)this._textDescription.Properties).BeginInit();
			((ISupportInitialize)this._pnlTop).BeginInit();
			this._pnlTop.SuspendLayout();
			((ISupportInitialize)this._pnlMiddle).BeginInit();
			this._pnlMiddle.SuspendLayout();
			((ISupportInitialize)this._checkConfirm.Properties).BeginInit();
			base.SuspendLayout();
			this._pnlIcon.BorderStyle = BorderStyles.NoBorder;
			this._pnlIcon.Controls.Add(this._pbImage);
			resources.ApplyResources(this._pnlIcon, "_pnlIcon");
			this._pnlIcon.Name = "_pnlIcon";
			resources.ApplyResources(this._pbImage, "_pbImage");
			this._pbImage.Name = "_pbImage";
			this._pbImage.Properties.AllowFocused = false;
			this._pbImage.Properties.Appearance.BackColor = (Color)resources.GetObject("_pbImage.Properties.Appearance.BackColor");
			this._pbImage.Properties.Appearance.Options.UseBackColor = true;
			this._pbImage.Properties.BorderStyle = BorderStyles.NoBorder;
			this._pbImage.Properties.ReadOnly = true;
			this._pbImage.Properties.ShowMenu = false;
			this.flowLayoutPanel1.Controls.Add(this._btnRight);
			this.flowLayoutPanel1.Controls.Add(this._btnMiddle);
			this.flowLayoutPanel1.Controls.Add(this._btnLeft);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this._btnRight.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this._btnRight, "_btnRight");
			this._btnRight.Name = "_btnRight";
			this._btnRight.Click += new EventHandler(this.OnDialogBtnClick);
			resources.ApplyResources(this._btnMiddle, "_btnMiddle");
			this._btnMiddle.Name = "_btnMiddle";
			this._btnMiddle.Click += new EventHandler(this.OnDialogBtnClick);
			resources.ApplyResources(this._btnLeft, "_btnLeft");
			this._btnLeft.Name = "_btnLeft";
			this._btnLeft.Click += new EventHandler(this.OnDialogBtnClick);
			resources.ApplyResources(this._textDescription, "_textDescription");
			this._textDescription.Name = "_textDescription";
			this._textDescription.Properties.BorderStyle = BorderStyles.NoBorder;
			this._textDescription.Properties.ReadOnly = true;
			this._pnlTop.BorderStyle = BorderStyles.NoBorder;
			this._pnlTop.Controls.Add(this._lblTitle);
			resources.ApplyResources(this._pnlTop, "_pnlTop");
			this._pnlTop.Name = "_pnlTop";
			this._lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Name = "_lblTitle";
			this._pnlMiddle.BorderStyle = BorderStyles.NoBorder;
			this._pnlMiddle.Controls.Add(this._checkConfirm);
			this._pnlMiddle.Controls.Add(this._textDescription);
			resources.ApplyResources(this._pnlMiddle, "_pnlMiddle");
			this._pnlMiddle.Name = "_pnlMiddle";
			resources.ApplyResources(this._checkConfirm, "_checkConfirm");
			this._checkConfirm.Name = "_checkConfirm";
			this._checkConfirm.Properties.Caption = resources.GetString("_checkConfirm.Properties.Caption");
			base.AcceptButton = this._btnMiddle;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this._btnRight;
			base.ControlBox = false;
			base.Controls.Add(this._pnlMiddle);
			base.Controls.Add(this._pnlTop);
			base.Controls.Add(this.flowLayoutPanel1);
			base.Controls.Add(this._pnlIcon);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "TemplateMessageBox";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			((ISupportInitialize)this._pnlIcon).EndInit();
			this._pnlIcon.ResumeLayout(false);
			((ISupportInitialize)this._pbImage.Properties).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			((ISupportInitialize)this._textDescription.Properties).EndInit();
			((ISupportInitialize)this._pnlTop).EndInit();
			this._pnlTop.ResumeLayout(false);
			((ISupportInitialize)this._pnlMiddle).EndInit();
			this._pnlMiddle.ResumeLayout(false);
			((ISupportInitialize)this._checkConfirm.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
