// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>A list box (its items, selection and events are those of the WinForms ListBox).</summary>
	public class ListBoxControl : ListBox, ISupportInitialize
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();

		public ListBoxControl() { IntegralHeight = false; }

		public AppearanceObject Appearance { get { return _appearance; } }
		public object StyleController { get; set; }
		public bool HotTrackItems { get; set; }
		public object MenuManager { get; set; }

		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }
	}

	/// <summary>A list box whose items have check boxes; its items are CheckedListBoxItems.</summary>
	public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
	{
		private readonly CheckedListBoxItemCollection _items;

		public CheckedListBoxControl()
		{
			IntegralHeight = false;
			CheckOnClick = true;
			_items = new CheckedListBoxItemCollection(this);
		}

		/// <summary>The items, each a CheckedListBoxItem.</summary>
		public new CheckedListBoxItemCollection Items { get { return _items; } }

		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }


		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			base.OnItemCheck(ice);
			CheckedListBoxItem item = base.Items[ice.Index] as CheckedListBoxItem;
			if (item != null) item.CheckState = ice.NewValue;
		}

		/// <summary>Adds items to the WinForms list with their check states.</summary>
		internal void AddItem(CheckedListBoxItem item) { base.Items.Add(item, item.CheckState); }
		internal ObjectCollection BaseItems { get { return base.Items; } }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The items of a checked list box.</summary>
	public class CheckedListBoxItemCollection : IEnumerable
	{
		private readonly CheckedListBoxControl _owner;

		internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { _owner = owner; }

		public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)_owner.BaseItems[index]; } }
		public int Count { get { return _owner.BaseItems.Count; } }

		public int Add(object value) { return Add(value, false); }
		public int Add(object value, bool isChecked) { return Add(value is CheckedListBoxItem ? (CheckedListBoxItem)value : new CheckedListBoxItem(value, isChecked)); }
		public int Add(object value, CheckState state) { return Add(new CheckedListBoxItem(value) { CheckState = state }); }
		public int Add(CheckedListBoxItem item) { _owner.AddItem(item); return _owner.BaseItems.Count - 1; }
		public void AddRange(CheckedListBoxItem[] items) { foreach (CheckedListBoxItem i in items) Add(i); }
		public void Clear() { _owner.BaseItems.Clear(); }
		public void Remove(CheckedListBoxItem item) { _owner.BaseItems.Remove(item); }
		public void RemoveAt(int index) { _owner.BaseItems.RemoveAt(index); }
		public IEnumerator GetEnumerator() { return _owner.BaseItems.GetEnumerator(); }
	}
}
