using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.UI.Properties;

namespace Shared.UI.Forms
{
	public partial class TemplateMessageBox
	{
		/// <summary>
		/// Builds the box: title, description and icon, the buttons that <paramref name="buttons"/>
		/// asks for (from left to right, the last one on the right, which is also the cancel
		/// button), their texts (<paramref name="arrButtonsText"/> overrides them in the same
		/// order), the confirm check box and, for an exception, the feedback button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TemplateMessageBox(IWin32Window owner, string strTitle, string strDescription, Icon icon, MessageBoxButtons buttons, OnMessageBoxClosed delOnClosed, string[] arrButtonsText, bool bAutoConfirmVisible, bool bAutoTextSize, Exception ex)
			: this()
		{
			this._owner = owner;
			this._buttons = buttons;
			this._delOnClosed = delOnClosed;
			this._bAutoTextSize = bAutoTextSize;
			base.Text = strTitle;
			this.Description = strDescription;
			base.Icon = icon;
			this._checkConfirm.Visible = bAutoConfirmVisible;

			// The buttons in use, left to right, with their results and default texts.
			List<SimpleButton> listButtons = new List<SimpleButton>();
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					SetButton(listButtons, this._btnLeft, DialogResult.OK, Resources.strOk);
					SetButton(listButtons, this._btnRight, DialogResult.Cancel, Resources.strCancel);
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					SetButton(listButtons, this._btnLeft, DialogResult.Abort, Resources.strAbort);
					SetButton(listButtons, this._btnMiddle, DialogResult.Retry, Resources.strRetry);
					SetButton(listButtons, this._btnRight, DialogResult.Ignore, Resources.strIgnore);
					break;
				case MessageBoxButtons.YesNoCancel:
					SetButton(listButtons, this._btnLeft, DialogResult.Yes, Resources.strYes);
					SetButton(listButtons, this._btnMiddle, DialogResult.No, Resources.strNo);
					SetButton(listButtons, this._btnRight, DialogResult.Cancel, Resources.strCancel);
					break;
				case MessageBoxButtons.YesNo:
					SetButton(listButtons, this._btnLeft, DialogResult.Yes, Resources.strYes);
					SetButton(listButtons, this._btnRight, DialogResult.No, Resources.strNo);
					break;
				case MessageBoxButtons.RetryCancel:
					SetButton(listButtons, this._btnLeft, DialogResult.Retry, Resources.strRetry);
					SetButton(listButtons, this._btnRight, DialogResult.Cancel, Resources.strCancel);
					break;
				default:
					SetButton(listButtons, this._btnRight, DialogResult.OK, Resources.strOk);
					break;
			}
			this._btnLeft.Visible = listButtons.Contains(this._btnLeft);
			this._btnMiddle.Visible = listButtons.Contains(this._btnMiddle);
			// Enter presses the first button.
			base.AcceptButton = listButtons[0];

			if (arrButtonsText != null)
			{
				for (int i = 0; i < arrButtonsText.Length && i < listButtons.Count; i++)
				{
					if (arrButtonsText[i] != null)
					{
						listButtons[i].Text = arrButtonsText[i];
					}
				}
			}
			// Each button too narrow for its text grows, and the buttons left of it move over.
			using (Graphics cg = base.CreateGraphics())
			{
				for (int i = 0; i < listButtons.Count; i++)
				{
					this.ResizeButton(cg, listButtons[i], listButtons.GetRange(0, i).ConvertAll(b => (Control)b));
				}
			}

			if (ex != null)
			{
				this.InitFeedbackButton(ex);
			}
			base.Closed += new EventHandler(this.OnClosed);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetButton(List<SimpleButton> listButtons, SimpleButton btn, DialogResult result, string strText)
		{
			btn.DialogResult = result;
			btn.Text = strText;
			listButtons.Add(btn);
		}

		/// <summary>
		/// Shows the box modally and, once it is on screen, runs <paramref name="delOnShown"/> with it (the
		/// panorama tool's wait box: the work runs while the box shows and closes it when done). Generic, so that
		/// a null last argument still means the exception of the other overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DialogResult? ShowDialog<TBox>(IWin32Window owner, string strTitle, string strDescription, Icon icon, MessageBoxButtons buttons, OnMessageBoxClosed delOnClosed, string[] arrButtonsText, bool bAutoTextSize, Func<TBox, System.Threading.Tasks.Task> delOnShown) where TBox : TemplateMessageBox
		{
			TemplateMessageBox box = new TemplateMessageBox(owner, strTitle, strDescription, icon ?? SystemIcons.Information, buttons, delOnClosed, arrButtonsText, false, bAutoTextSize, null);
			box.Shown += async delegate { await delOnShown((TBox)box); };
			return (owner == null) ? new DialogResult?(box.ShowDialog()) : new DialogResult?(box.ShowDialog(owner));
		}

		/// <summary>
		/// Shows a non-modal information box that closes itself after <paramref name="tsDuration"/>,
		/// unless the user closes it first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShowToast(IWin32Window owner, TimeSpan tsDuration, string strTitle, string strText)
		{
			TemplateMessageBox box = new TemplateMessageBox(owner, strTitle, strText, SystemIcons.Information, MessageBoxButtons.OK, null, null, false, true, null);
			Timer timer = new Timer();
			timer.Interval = (int)Math.Max(1.0, Math.Min(int.MaxValue, tsDuration.TotalMilliseconds));
			timer.Tick += delegate
			{
				timer.Stop();
				box.Close();
			};
			// The time runs from when the box is on screen; a box closed early takes its timer along.
			box.Shown += delegate { timer.Start(); };
			box.FormClosed += delegate { timer.Dispose(); };
			if (owner == null)
			{
				box.Show();
			}
			else
			{
				box.Show(owner);
			}
		}
	}
}
