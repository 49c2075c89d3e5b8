// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	/// <summary>Message boxes, shown with the WinForms MessageBox; the answer is the user's.</summary>
	public static class XtraMessageBox
	{
		public static DialogResult Show(string text) { return MessageBox.Show(text ?? ""); }
		public static DialogResult Show(string text, string caption) { return MessageBox.Show(text ?? "", caption ?? ""); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text ?? "", caption ?? "", buttons); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon, defaultButton); }
		public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text ?? ""); }
		public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text ?? "", caption ?? ""); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon, defaultButton); }
	}
}
