// Stands in for DevExpress (DevExpress.XtraSplashScreen): the plain stand-in over WinForms (see shared/DESIGN.md).
// The wait form is made from the given type and shown, without a thread of its own, over its parent form.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
	/// <summary>What the wait form is shown over.</summary>
	public enum ParentType { Form, UserControl }

	/// <summary>Shows and closes a wait form over a form or control.</summary>
	public class SplashScreenManager : Component
	{
		private readonly Control _parent;
		private readonly Type _formType;
		private Form _waitForm;

		public SplashScreenManager() { }
		public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) : this((Control)parentForm, splashFormType, useFadeIn, useFadeOut, ParentType.Form) { }
		public SplashScreenManager(Control parent, Type splashFormType, bool useFadeIn, bool useFadeOut, ParentType parentType)
		{
			_parent = parent;
			_formType = splashFormType;
			ParentType = parentType;
		}

		public ParentType ParentType { get; private set; }
		public Type ActiveSplashFormTypeInfo { get { return _formType; } }

		/// <summary>Whether the wait form is shown.</summary>
		public bool IsSplashFormVisible { get { return _waitForm != null && !_waitForm.IsDisposed && _waitForm.Visible; } }

		/// <summary>Makes the wait form of the given type and shows it over the parent.</summary>
		public void ShowWaitForm()
		{
			if (IsSplashFormVisible) throw new InvalidOperationException("The wait form is already shown.");
			_waitForm = _formType != null ? (Form)Activator.CreateInstance(_formType) : new StandardWaitForm();
			_waitForm.ShowInTaskbar = false;
			_waitForm.TopMost = true;
			Form owner = _parent == null ? null : _parent.FindForm();
			if (owner != null && !owner.IsDisposed)
			{
				_waitForm.StartPosition = FormStartPosition.Manual;
				System.Drawing.Rectangle r = _parent.RectangleToScreen(_parent.ClientRectangle);
				_waitForm.Location = new System.Drawing.Point(r.Left + (r.Width - _waitForm.Width) / 2, r.Top + (r.Height - _waitForm.Height) / 2);
				_waitForm.Show(owner);
			}
			else
			{
				_waitForm.StartPosition = FormStartPosition.CenterScreen;
				_waitForm.Show();
			}
			_waitForm.Refresh();
		}

		/// <summary>Closes the wait form.</summary>
		public void CloseWaitForm()
		{
			if (_waitForm == null) return;
			Form form = _waitForm;
			_waitForm = null;
			if (!form.IsDisposed)
			{
				// Hidden first and disposed as well: under Mono a form closed while shown keeps its window.
				MethodInvoker close = () => { form.Hide(); form.Close(); form.Dispose(); };
				if (form.InvokeRequired) form.Invoke(close);
				else close();
			}
		}

		/// <summary>Sets the caption of the shown wait form.</summary>
		public void SetWaitFormCaption(string caption)
		{
			WaitForm wf = _waitForm as WaitForm;
			if (wf != null) OnForm(() => wf.SetCaption(caption));
			else if (_waitForm != null) OnForm(() => _waitForm.Text = caption);
		}

		/// <summary>Sets the description of the shown wait form.</summary>
		public void SetWaitFormDescription(string description)
		{
			WaitForm wf = _waitForm as WaitForm;
			if (wf != null) OnForm(() => wf.SetDescription(description));
		}

		/// <summary>Sends a command to the shown wait form.</summary>
		public void SendCommand(Enum cmd, object arg)
		{
			WaitForm wf = _waitForm as WaitForm;
			if (wf != null) OnForm(() => wf.ProcessCommand(cmd, arg));
		}

		private void OnForm(MethodInvoker action)
		{
			Form form = _waitForm;
			if (form == null || form.IsDisposed) return;
			if (form.InvokeRequired) form.Invoke(action);
			else { action(); form.Refresh(); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) CloseWaitForm();
			base.Dispose(disposing);
		}
	}
}
