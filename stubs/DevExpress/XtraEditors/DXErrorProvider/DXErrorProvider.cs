// Stands in for DevExpress (DevExpress.XtraEditors.DXErrorProvider): the plain stand-in over WinForms (see shared/DESIGN.md).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	/// <summary>The kind of an error shown beside a control.</summary>
	public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

	/// <summary>Shows error icons beside controls (through a WinForms ErrorProvider) and keeps their texts.</summary>
	public class DXErrorProvider : Component, ISupportInitialize
	{
		private readonly ErrorProvider _provider = new ErrorProvider();
		private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();

		public DXErrorProvider() { _provider.BlinkStyle = ErrorBlinkStyle.NeverBlink; }
		public DXErrorProvider(IContainer container) : this() { container?.Add(this); }
		public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }

		public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }

		/// <summary>Whether any control has an error.</summary>
		public bool HasErrors { get { return _errors.Count > 0; } }

		/// <summary>Sets (or, with an empty text, clears) the error of a control.</summary>
		public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }

		public void SetError(Control control, string errorText, ErrorType errorType)
		{
			if (control == null) return;
			if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) _errors.Remove(control);
			else _errors[control] = errorText;
			_provider.SetError(control, errorType == ErrorType.None ? "" : errorText ?? "");
		}

		/// <summary>The error text of a control ("" where it has none).</summary>
		public string GetError(Control control)
		{
			string text;
			return control != null && _errors.TryGetValue(control, out text) ? text : "";
		}

		/// <summary>Clears the errors of all controls.</summary>
		public void ClearErrors()
		{
			foreach (Control c in new List<Control>(_errors.Keys)) _provider.SetError(c, "");
			_errors.Clear();
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing) _provider.Dispose();
			base.Dispose(disposing);
		}
	}
}
