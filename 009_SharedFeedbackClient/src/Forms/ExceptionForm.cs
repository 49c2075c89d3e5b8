/*
 * Shows a read-only dialog with an error message and the flattened exception chain. It has a send
 * button that closes the dialog with an OK result and a button that opens the log file. Three
 * static fields, shared by all instances, remember the last error and when it was first seen.
 * IsSameAsLastError compares a new error with them without storing it, while the constructor
 * stores every error it shows through _IsSameAsLastError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Shared.Assembly;
using Shared.FeedbackClient.Properties;
using Shared.FeedbackClient.XML;
using Shared.UI;
using Shared.UI.Forms;

namespace Shared.FeedbackClient.Forms
{
	public partial class ExceptionForm : TemplateDialogForm
	{
		/// <summary>
		/// Null until the first form is built, so a first check with no message and no exception
		/// already counts as the same error.
		/// </summary>
		private static string s_lastStrError;

		private static Exception s_lastException;

		private static DateTime s_lastTime;

		private IContainer components;

		private SimpleButton m_btnSend;

		private MemoEdit m_textError;

		private SimpleButton _btnLogfile;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private TextBox GetInnerTextBox(TextEdit editor)
		{
			if (editor != null)
			{
				foreach (Control control in editor.Controls)
				{
					if (control is TextBox)
					{
						return (TextBox)control;
					}
				}
			}
			// Without a hosted TextBox the editor is its own text box.
			return editor;
		}

		/// <summary>
		/// Main constructor, which the others chain to: shows the error text and the exception
		/// chain and remembers the error, so a repeat within a minute is not shown again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExceptionForm(string strError, Exception ex)
		{
			InitializeComponent();
			// Only the recording of this error as the last one matters here; the result is not
			// used.
			_IsSameAsLastError(strError, ex);
			if (!string.IsNullOrEmpty(strError))
			{
				// The message goes first on its own line, followed by the exception text.
				GetInnerTextBox(m_textError).AppendText(strError + Environment.NewLine);
			}
			if (ex != null)
			{
				GetInnerTextBox(m_textError).AppendText(LastChanceExceptionHandler.FlattenException(ex));
			}
			_btnLogfile.Visible = LogfileAccess.IsLogFileAvailable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExceptionForm(string strError)
			: this(strError, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExceptionForm(Exception ex)
			: this(null, ex)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsSameAsLastError(string strError, Exception ex)
		{
			bool isSame = strError == s_lastStrError;
			if (isSame)
			{
				isSame = false;
				if (ex == null && s_lastException == null)
				{
					isSame = true;
				}
				else if (ex != null && s_lastException != null && ex.GetType() == s_lastException.GetType() && ex.StackTrace == s_lastException.StackTrace)
				{
					isSame = true;
				}
			}
			// Ticks is zero only before any time was stored. A match within 60 seconds keeps the
			// old time, so the window runs from the first showing: seen at 0 s, a repeat at 30 s
			// is the same, while one at 61 s is new and the stored time becomes 61 s.
			if (isSame && s_lastTime.Ticks > 0)
			{
				if ((DateTime.Now - s_lastTime).TotalSeconds > 60.0)
				{
					isSame = false;
					s_lastTime = DateTime.Now;
				}
			}
			else
			{
				s_lastTime = DateTime.Now;
			}
			return isSame;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool _IsSameAsLastError(string strError, Exception ex)
		{
			bool result = IsSameAsLastError(strError, ex);
			// Stored after comparing, so the next call is compared with this error.
			s_lastStrError = strError;
			s_lastException = ex;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSendBtnClick(object sender, EventArgs e)
		{
			// Lets the code that shows the dialog tell the send button apart from a plain close.
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewLogFileClick(object sender, EventArgs e)
		{
			LogfileAccess.OpenLogFileInExplorer(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ExceptionForm));
			m_btnSend = new SimpleButton();
			m_textError = new MemoEdit();
			_btnLogfile = new SimpleButton();
			((ISupportInitialize)m_textError.Properties).BeginInit();
			SuspendLayout();
			_lblDescription.Appearance.Font = (Font)componentResourceManager.GetObject("_lblDescription.Appearance.Font");
			componentResourceManager.ApplyResources(_lblDescription, "_lblDescription");
			_hlpProvider.SetShowHelp(_lblDescription, (bool)componentResourceManager.GetObject("_lblDescription.ShowHelp"));
			_lblTitle.Appearance.Font = (Font)componentResourceManager.GetObject("_lblTitle.Appearance.Font");
			_hlpProvider.SetShowHelp(_lblTitle, (bool)componentResourceManager.GetObject("_lblTitle.ShowHelp"));
			componentResourceManager.ApplyResources(_lblTitle, "_lblTitle");
			componentResourceManager.ApplyResources(m_btnSend, "m_btnSend");
			m_btnSend.Name = "m_btnSend";
			_hlpProvider.SetShowHelp(m_btnSend, (bool)componentResourceManager.GetObject("m_btnSend.ShowHelp"));
			m_btnSend.Click += OnSendBtnClick;
			componentResourceManager.ApplyResources(m_textError, "m_textError");
			m_textError.Name = "m_textError";
			m_textError.Properties.ReadOnly = true;
			_hlpProvider.SetShowHelp(m_textError, (bool)componentResourceManager.GetObject("m_textError.ShowHelp"));
			componentResourceManager.ApplyResources(_btnLogfile, "_btnLogfile");
			_btnLogfile.Name = "_btnLogfile";
			_hlpProvider.SetShowHelp(_btnLogfile, (bool)componentResourceManager.GetObject("_btnLogfile.ShowHelp"));
			_btnLogfile.Click += OnViewLogFileClick;
			base.AcceptButton = m_btnSend;
			AutoScaleMode = AutoScaleMode.Inherit;
			componentResourceManager.ApplyResources(this, "$this");
			Controls.Add(m_textError);
			Controls.Add(_btnLogfile);
			Controls.Add(m_btnSend);
			Name = "ExceptionForm";
			_hlpProvider.SetShowHelp(this, (bool)componentResourceManager.GetObject("$this.ShowHelp"));
			Controls.SetChildIndex(m_btnSend, 0);
			Controls.SetChildIndex(_btnLogfile, 0);
			Controls.SetChildIndex(m_textError, 0);
			((ISupportInitialize)m_textError.Properties).EndInit();
			ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCloseClick(object sender, EventArgs args)
		{
			base.Close();
		}
	}
}
