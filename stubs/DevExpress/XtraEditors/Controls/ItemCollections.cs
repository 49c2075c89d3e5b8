// Stands in for DevExpress (DevExpress.XtraEditors.Controls): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The items of a combo box: those of the WinForms ComboBox of its editor, where it has one.</summary>
	public class ComboBoxItemCollection : IList
	{
		private IList _list = new ArrayList();

		/// <summary>Hands the items over to the list the editor shows, and keeps them there.</summary>
		internal void Bind(IList target)
		{
			foreach (object o in _list) target.Add(o);
			_list = target;
		}

		public object this[int index] { get { return _list[index]; } set { _list[index] = value; } }
		public int Count { get { return _list.Count; } }
		public bool IsReadOnly { get { return false; } }
		public bool IsFixedSize { get { return false; } }
		public object SyncRoot { get { return this; } }
		public bool IsSynchronized { get { return false; } }

		public int Add(object item) { return _list.Add(item); }
		public void AddRange(object[] items) { foreach (object o in items) _list.Add(o); }
		public void AddRange(ICollection items) { foreach (object o in items) _list.Add(o); }
		public void Clear() { _list.Clear(); }
		public bool Contains(object item) { return _list.Contains(item); }
		public int IndexOf(object item) { return _list.IndexOf(item); }
		public void Insert(int index, object item) { _list.Insert(index, item); }
		public void Remove(object item) { _list.Remove(item); }
		public void RemoveAt(int index) { _list.RemoveAt(index); }
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void CopyTo(Array array, int index) { _list.CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	/// <summary>An item of a checked list box: a value and whether it is checked.</summary>
	public class CheckedListBoxItem
	{
		public CheckedListBoxItem() { }
		public CheckedListBoxItem(object value) { Value = value; }
		public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; }
		public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }

		public object Value { get; set; }
		public string Description { get; set; }
		public System.Windows.Forms.CheckState CheckState { get; set; }
		public bool Enabled { get; set; } = true;

		public override string ToString() { return Description ?? (Value == null ? "" : Value.ToString()); }
	}
}
